/*
 * Walks the forum table as a tree through a cursor into a DataView sorted by ParentId, so siblings
 * sit in adjacent rows. The cursor starts at the first row whose ParentId is 0. MoveUp, MoveNext,
 * MoveFirstChild and MoveTo change it only on success and return false otherwise. GetValue reads a
 * Forum from the current row, and CreateVisitor builds a visitor over all of t_Forums.
 */
using System;
using DTOFrameworks;
using System.Data;
namespace FAQFrameworks
{
    public class ForumDataTableVisitor : ITreeVisitor<Forum>, ITreeVisitor
    {
        public static ITreeVisitor<Forum> CreateVisitor()
        {
            return new ForumDataTableVisitor(PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Forums"));
        }

        //是有用数据库的数据，进行转化为内存中的树
        public ForumDataTableVisitor(DataTable dt)
        {
            dv = new DataView(dt);
            dv.Sort = "ParentId";
            // Needs at least one row with ParentId 0; otherwise index is -1, and the reads of the
            // current row in MoveUp, MoveNext, MoveFirstChild and GetValue throw.
            index = GetIndexByParentId(0);
        }

        DataView dv;
        int index;
        /// <summary>
        /// Because the view is sorted by ParentId, the first match is the first child of that
        /// parent; -1 means it has no children.
        /// </summary>
        private int GetIndexByParentId(int id)
        {
            int result = -1;
            //查找所有的id等于数组0并且得到最小索引数，返回数组
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView rv = dv[i];
                // Equals on the boxed column value matches only when the column holds an int equal
                // to id.
                if (rv["ParentId"].Equals(id))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike GetIndexByParentId, this scans every row without stopping, so if ForumIds repeat
        /// the last match wins.
        /// </summary>
        private int GetIndexById(int id)
        {
            int result = -1;
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView rv = dv[i];
                if (rv["ForumId"].Equals(id))
                {
                    result = i;
                }
            }
            return result;
        }

        public bool MoveTo(Forum f)
        {
            int newIndex = GetIndexById(f.ForumId);
            if (newIndex < 0)
            {
                return false;
            }
            index = newIndex;
            return true;
        }

        /// <summary>
        /// ParentId 0 marks a top-level forum, which has no parent; a ParentId with no matching row
        /// also returns false.
        /// </summary>
        public bool MoveUp()
        {
            int curId = (int)dv[index]["ParentId"];
            if (curId == 0)
            {
                return false;
            }
            else
            {
                int parentIndex = GetIndexById(curId);
                if (parentIndex == -1)
                {
                    return false;
                }
                else
                {
                    index = parentIndex;
                    return true;
                }
            }
        }

        /// <summary>
        /// Moves only when the next row in sort order has the same ParentId; e.g. with rows whose
        /// ParentIds are 0, 0, 3, the cursor can go from the first row to the second but not on to
        /// the third.
        /// </summary>
        public bool MoveNext()
        {
            //返回他的下一个兄弟结点
            int newIndex = index + 1;
            if (newIndex < dv.Count)
            {
                int parentId = (int)dv[index]["ParentId"];
                int newParentId = (int)dv[newIndex]["ParentId"];
                if (newParentId == parentId)
                {
                    index = newIndex;
                    return true;
                }
            }
            return false;
        }

        public bool MoveFirstChild()
        {
            int id = (int)dv[index]["ForumId"];
            int newIndex =GetIndexByParentId(id);
           if(newIndex>0)
            {
                index = newIndex;
                return true;
            }
            return false;
        }

        public Forum GetValue()
        {
            Forum f = new Forum();
            f.ForumId = (int)dv[index]["ForumId"];
            f.ForumName = (string)dv[index]["ForumName"];
            return f;
        }

        /// <summary>
        /// Explicit implementation so the non-generic ITreeVisitor returns the same Forum, typed as
        /// object.
        /// </summary>
        object ITreeVisitor.GetValue()
        {
            return GetValue();
        }

        /// <summary>
        /// Anything that is not a Forum, including null, returns false without moving the cursor.
        /// </summary>
        public bool MoveTo(object t)
        {
            Forum f = t as Forum;
            if (f == null)
            {
                return false;
            }
            return MoveTo(f);
        }
    }
}
