/*
 * Exposes the current request's ASP.NET application cache through a string-keyed indexer.
 */
using System.Web.Caching;
using System.Web;

namespace FAQFrameworks {
    public class CacheManager {

        private Cache Cache {
            get {
                // Resolved on every access, so a live HttpContext is required; without one this
                // throws.
                return HttpContext.Current.Cache;
            }
        }

        public static CacheManager Init { 
            get {
                return new CacheManager();
            }
        }

        public object this[string key] { 
            get {
                return Cache[key];
            }

            set {
                Cache[key] = value;
            }
        }

    }
}
