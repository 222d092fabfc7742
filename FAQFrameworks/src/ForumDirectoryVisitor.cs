/*
 * Walks a folder tree as forums, using a list of sibling folders and an index into it as the
 * cursor. SetCurrentPath lists the subfolders of a path's parent and points at that path among
 * them. MoveFirstChild replaces the list with the current folder's subfolders, MoveUp runs
 * SetCurrentPath on the parent, and MoveNext steps along the list. GetValue turns the current
 * folder into a Forum, and MoveTo by Forum is not supported.
 */
using System;
using DTOFrameworks;
using System.IO;
namespace FAQFrameworks
{
    public class ForumDirectoryVisitor : ITreeVisitor<Forum>, ICloneable
    {
        public string[] fileList = null;//一个字符串数组
        int index;

        /// <summary>
        /// Matching is an exact string comparison with the given path's trailing separator removed,
        /// so the path must be written the way Directory.GetDirectories returns it; a relative path
        /// or different letter case finds nothing. fileList is replaced even when no match is found
        /// and false is returned.
        /// </summary>
        public bool SetCurrentPath(string currentPath)
        {
            //求出他的父目录
            string pfullPath = GetParentPath(currentPath);
            bool result = Directory.Exists(pfullPath);
            if (result)
            {
                string[] paths = Directory.GetDirectories(pfullPath);
                if (paths.Length > 0)
                {
                    fileList = paths;
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        if (fileList[i] == currentPath.TrimEnd(Path.DirectorySeparatorChar))
                        {
                            index = i;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public ForumDirectoryVisitor(string path)
        {
            SetCurrentPath(path);
        }
        //求父目录
        private string GetParentPath(string path)
        {
            //先去掉右结尾的反斜杠
            string mypath = path;
            mypath = mypath.TrimEnd(Path.DirectorySeparatorChar);
            //找到最后一个反斜杠
            int index = mypath.LastIndexOf(Path.DirectorySeparatorChar);
            // A path with no separator has no parent; the null return makes the Directory.Exists
            // check in SetCurrentPath fail.
            if (index < 0)
            {
                return null;
            }
            //父目录是根目录时保留它的反斜杠
            if (index == mypath.IndexOf(Path.DirectorySeparatorChar))
            {
                // When the last separator is also the first, the parent is a root and keeps its
                // separator: on Windows, C:\Forums gives C:\ while C:\A\B gives C:\A.
                index++;
            }
            string pfullPath = mypath.Substring(0, index);
            return pfullPath;
        }

        //清除数组
        private void ClearFileList()
        {
            fileList = null;
        }

        /// <summary>
        /// Checks the index against the list length before touching the disk, and also rejects a
        /// folder removed since the list was read.
        /// </summary>
        private bool TryCurrentPath()
        {
            if (index < fileList.Length && Directory.Exists(fileList[index]))
            {
                return true;
            }
            return false;
        }

        public bool MoveTo(Forum f)
        {
            throw new NotSupportedException();
        }

        public bool MoveUp()
        {
            //返回之后，向上移动
            string fullpath = fileList[index];
             string pfullPath = GetParentPath(fullpath);
            return SetCurrentPath(pfullPath);
        }

        /// <summary>
        /// Steps forward, then steps back if the next entry is past the end or gone, so a failed
        /// move leaves the cursor where it was.
        /// </summary>
        public bool MoveNext()
        {
            index++;
            bool result=TryCurrentPath();
            if (!result)
            {
                //回到原来的位置
                index--;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves only into a folder that has subfolders; otherwise the list and index stay as they
        /// were.
        /// </summary>
        public bool MoveFirstChild()
        {
           if(TryCurrentPath())
           {
               string path = fileList[index];
               //获得他的所有子文件
               string[] directorys = Directory.GetDirectories(path);
               if (directorys.Length > 0)
               {
                   fileList = directorys;
                   index = 0;
                   return true;
               }
           }
            return false;
        }

        public Forum GetValue()
        {
            string path = fileList[index];
            bool result = Directory.Exists(path);
            if (result)
            {
                // Null is returned when the current folder no longer exists. Otherwise the Forum
                // gets the folder name, an id from the hash of the full path string, and the full
                // path.
                Forum f = new Forum();
                //取得文件的名字
                f.ForumName = Path.GetFileName(path);
                //以文件夹的全名作为数据库的主键
                f.ForumId = path.GetHashCode();
                f.Path = path;
                return f;
            }
            return null;
        }

        /// <summary>
        /// The clone starts from the current folder's path and rebuilds its sibling list from disk,
        /// so it does not share this visitor's array.
        /// </summary>
        public object Clone()
        {
            string path = fileList[index];
            return new ForumDirectoryVisitor(path);
        }
    }
}
