/*
 * Reads per-request state: the signed-in user from the "ID" cookie and integer ids from
 * Request.Params, which covers query string, form, cookies and server variables. Current wraps
 * HttpContext.Current in a fresh instance on each access, and no property caches anything, so
 * every read goes back to the request. A missing or non-numeric parameter gives 0. ForumId alone
 * does more work, falling back to the forum of the requested topic.
 */
using System;
using System.Web;
using DTOFrameworks;

namespace FAQFrameworks {
    /// <summary>
    /// 用来表示系统运行时的上下文环境
    /// </summary>
    public class FAQContext {

        private FAQContext(HttpContext httpContext) {
            this.httpContext = httpContext;
        }

        /// <summary>
        /// Each access builds a new instance, so hold one in a local variable if reading several
        /// properties.
        /// </summary>
        public static FAQContext Current {
            get {
                return new FAQContext(HttpContext.Current);
            }

        }



        public LoginUser User {
            get {
                // A missing cookie or one that fails to decode gives AnonymousUser; a decoded user
                // carries only UserId.
                var cookie = httpContext.Request.Cookies["ID"];
                if (cookie != null) {
                    var id = 0;
                    var success = AuthenticationUtil.TryDecodeUserId(cookie.Value, out id);
                    if (success) {
                        var user = new LoginUser();
                        user.UserId = id;
                        return user;
                    }
                }

                return LoginUser.AnonymousUser;
            }
        }

        private HttpContext httpContext;

        public int ForumId {
            get {
                var forumId = 0;
                var params_ForumId = httpContext.Request.Params["ForumId"];
                // An explicit parameter wins: ForumId=7 returns 7 with no topic lookup.
                if (int.TryParse(params_ForumId,out forumId)) {

                    return forumId;
                }

                // Otherwise takes the topic's "@ForumId" attribute; any lookup or conversion
                // failure is swallowed, and forumId, already set to 0 by the failed TryParse, is
                // returned.
                if (TopicId > 0) {
                    try {
                        var tm = new TopicManager();
                        var element = tm.GetElement(TopicId);
                        forumId = Convert.ToInt32(element["@ForumId"]);
                        return forumId;
                    } catch {
                    }
                }

                return forumId;
            }
        }

 

        public int TopicId {
            get {
                var result = 0;
                var params_TopicID = httpContext.Request.Params["TopicId"];
                // TryParse leaves 0 on failure, so an absent or "abc" value reads as 0.
                int.TryParse(params_TopicID, out result);
                return result;
            }
        }

        public int ReplyId {
            get {
                var result = 0;
                var paramValue = httpContext.Request.Params["ReplyId"];
                int.TryParse(paramValue, out result);
                return result;
            }
        }

        public string ClientIP {
            get {
                return httpContext.Request.UserHostAddress;
            }
        }

        public int AccountId {
            get {
                var result = 0;
                var value = httpContext.Request.Params["AccountId"];
                int.TryParse(value, out result);
                return result;
            }
        }

        public int PageIndex {
            get {
                var result = 0;
                var value = httpContext.Request.Params["PageIndex"];
                int.TryParse(value, out result);
                return result;
            }
        }

        /// <summary>
        /// Same 0-on-failure parsing as the properties above, for any parameter name.
        /// </summary>
        private int GetIntFromParams(string key) {
            var result = 0;
            var value = httpContext.Request.Params[key];
            int.TryParse(value,out result);
            return result;
        }

        /// <summary>
        /// Taken from request parameters, not from the cookie-based User, so the two can differ.
        /// </summary>
        public int UserId {
            get {
                return GetIntFromParams("UserId");
            }
        }

    }
}
