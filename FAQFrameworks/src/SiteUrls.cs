/*
 * Builds the application-relative URLs of the site's pages, many from the current request. Forum
 * links read FAQContext.Current.ForumId, and the login and logout links carry a return address, so
 * these members need an active HTTP context.
 */
using System.Web;
namespace FAQFrameworks
{
    public class SiteUrls
    {
        //询问一个问题
        public static string AskQuestion
        {
            get
            {
                string baseUrl = "~/AskQuestion.aspx";
                //如果url里面有板块的id号，那么就传递
                if (FAQContext.Current.ForumId > 0)
                {
                    // The forum id is added only when positive; e.g. ForumId 3 gives
                    // ~/AskQuestion.aspx?ForumId=3, while 0 leaves the bare page.
                    baseUrl += "?ForumId=" + FAQContext.Current.ForumId;
                }
                return baseUrl;
            }
        }

        //登录
        public static string Login
        {
            get
            {
                //有些页面，没有登录成功，但是会连接到ReturnUrl
                string returnUrl = HttpContext.Current.Request.Params["ReturnUrl"];
                // An incoming ReturnUrl is passed on in place of the current page, so chained
                // login redirects keep the first target. Request.Params also searches form, cookie
                // and server variables, not only the query string.
                if (returnUrl != null)
                {
                    return "~/Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(returnUrl);
                }
                //直接转到login页面，那么登录成功后，将跳转到当前页面
                string url = HttpContext.Current.Request.RawUrl;
                // Encoding stops the ?, & and = of the current URL from being read as parts of the
                // login URL's own query.
                return "~/Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(url);
            }
        }

        //注销：哪个地方都可以注销，注销后，应该跳转会当前页面
        public static string Logout
        {
            get
            {
                string url = HttpContext.Current.Request.RawUrl;
                return "~/Logout.aspx?ReturnUrl=" + HttpUtility.UrlEncode(url);
            }
        }

        public static string Home
        {
            get
            {
                return "~/Default.aspx";
            }
        }

        public static string TopicView(int topicId)
        {
            return "~/TopicView.aspx?TopicId=" + topicId;
        }

        public static string Register
        {
            get
            {
                return "~/Register.aspx";
            }
        }

        public static string ForumView(object forumId)
        {
            return "~/ForumView.aspx?ForumId=" + forumId;
        }

        //已提出问题的页面URL列表
        public static string AskedQuestion
        {
            get
            {
                // Unlike AskQuestion, the forum id is always appended here, so 0 gives ForumId=0.
                return "~/ForumView.aspx?ForumId=" + FAQContext.Current.ForumId;
            }
        }

        //已解决问题的页面URL列表
        public static string SealedQuestion
        {
            get
            {
                // Same forum query as AskedQuestion, but sent to ForumView2.aspx.
                return "~/ForumView2.aspx?ForumId=" + FAQContext.Current.ForumId;
            }
        }
    }
}
