/*
 * Holds a forum's id, name and path, with no checks in the setters; ObjectDataElement can read
 * these properties by name.
 */
namespace DTOFrameworks
{
    public class Forum
    {
        private int forumId;

        private string forumName;

        private string path;

        public int ForumId
        {
            get { return forumId; }
            set { forumId = value; }
        }

        public string ForumName
        {
            get { return forumName; }
            set { forumName = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }
    }
}
