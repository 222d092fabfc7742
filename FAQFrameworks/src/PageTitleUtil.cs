/*
 * Builds page titles by joining a page-specific part and the site name with "-".
 */
using System.Linq;

namespace FAQFrameworks {
    public class PageTitleUtil {
        public static string Default { 
            get {
                return PageTitleUtil.Join("首页", PageTitleUtil.SiteName);
            }
        }
        public static string TopicTitle {
            get {
                var tm = new TopicManager();
                DTOFrameworks.IDataElement topicElement;
                try {                     
                    // Uses the current request's TopicId; any failure, such as a missing topic or
                    // missing Title/Content entries, falls back to the bare site name.
                    topicElement = tm.GetElement(FAQContext.Current.TopicId);                    
                    // A topic titled "X" gives "X-" followed by SiteName.
                    return PageTitleUtil.Join(topicElement["Title"]["Content"].ToString(), SiteName);
                }catch{
                    return SiteName;
                } 
            }
        }
        public static string SiteName {
            get {
                return "FAQ在线求助系统";
            }
        }

        public static string AskQuestion {
            get {
                return Join("提问问题", SiteName);
            }
        }

        /// <summary>
        /// Called with no arguments this returns an empty string.
        /// </summary>
        public static string Join(params string[] strs) {
            return string.Join("-", strs);
        }



    }
}
