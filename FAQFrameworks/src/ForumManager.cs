/*
 * Loads every forum into the cache as linked ForumDataElement nodes and resolves themes through
 * the parent chain. GetElement refills the cache from t_Forums on a miss, with keys of "Forum_"
 * plus ForumId. It returns an EmptyDataElement when the element equals 0 or the id is still
 * missing after the reload.
 */
using System;
using System.Data;
using DTOFrameworks;
namespace FAQFrameworks
{
    public class ForumManager
    {
        public void InitAllForumsFromDB()
        {
            DataTable dt = PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Forums");
            IDataElement de = new DataTableDataElement(dt);
            foreach (IDataElement child in de)
            {
                // Every node is built on the same table element de, so each one can find its
                // children among all forums.
                CacheManager.Init[GetKey(child["ForumId"])] = new ForumDataElement(child, de);
            }
        }

        private string GetKey(object forumId)
        {
           return "Forum_" + forumId;
        }

        public IDataElement GetElement(IDataElement forumId)
        {
            if (!forumId.Equals(0))
            {
                if (CacheManager.Init[GetKey(forumId)] == null)
                {
                    // A single miss reloads every forum, so an unknown id costs a full table read
                    // on each call.
                    InitAllForumsFromDB();
                }
                IDataElement result = CacheManager.Init[GetKey(forumId)] as IDataElement;
                if (result != null)
                {
                    return result;
                }
            }
            return new EmptyDataElement();
        }

        public IDataElement GetElement(int forumId)
        {
            return GetElement(new IntDataElement(forumId));
        }

        public string GetTheme(int forumId)
        {
            string theme=null;
            IDataElement de=GetElement(new IntDataElement(forumId));
            // Climbs through Parent until a non-empty Theme turns up; e.g. a subforum with no
            // theme under a forum themed Blue returns Blue. If no level sets one, the last value
            // read is returned.
            while (de != null && !de.IsEmpty)
            {
                theme = de["Theme"].Value as string;
                if (!string.IsNullOrEmpty(theme))
                {
                    return theme;
                }
                de = de.Parent;
            }
           
            return theme;
        }
    }
}
