/*
 * Checks and carries out posted forms before the page runs, and hands a request's unhandled error
 * to LoggerManager. On BeginRequest, a POST whose "Action" field is a key of requiredFields is
 * checked by a ValidateList built from that action's field and message pairs. A failure stores the
 * joined messages through MessageUtil and redirects back to the same URL. Otherwise the action
 * runs through UserManager or TopicManager and the request is redirected, so the page handler
 * never sees the form. Any other request passes through untouched.
 */
using System;
using System.Collections.Generic;
using System.Web;
using DTOFrameworks;

namespace FAQFrameworks
{
    /// <summary>
    /// The site's HTTP module: a request's unhandled error goes to LoggerManager, and a POST whose
    /// field "Action" is Login or a FAQActionEnum member is checked, carried out and redirected.
    /// </summary>
    public class FAQHttpModule : IHttpModule
    {
        // Each action's required fields, each followed by the message shown when it is empty.
        private static readonly Dictionary<string, string[]> requiredFields = new Dictionary<string, string[]>
        {
            { "Login", new[] { "LoginName", "请输入登录名", "Password", "请输入密码" } },
            { FAQActionEnum.AddTopic.ToString(), new[] { "Title", "请输入问题标题" } },
            { FAQActionEnum.AddReply.ToString(), new[] { "Reply", "请输入回复内容" } },
            { FAQActionEnum.AddRemark.ToString(), new[] { "Remark", "请输入补充说明" } },
            { FAQActionEnum.AddConclusion.ToString(), new[] { "Conclusion", "请输入结论", "ReplyId", "请选择答案" } },
        };

        /// <summary>
        /// Both handlers capture this HttpApplication, so each application instance wires its own.
        /// </summary>
        public void Init(HttpApplication application)
        {
            application.Error += (sender, e) => LoggerManager.Log(application.Server.GetLastError());
            // Runs before the page handler, so a handled form ends here through Redirect.
            application.BeginRequest += (sender, e) => TakeForm(application);
        }

        public void Dispose()
        {
        }

        private void TakeForm(HttpApplication application)
        {
            HttpRequest request = application.Request;
            string action = request.Form["Action"];
            // A GET, a POST without "Action", or an action with no entry, such as "Search", is
            // left to the page.
            if (request.HttpMethod != "POST" || action == null || !requiredFields.ContainsKey(action))
            {
                return;
            }
            FAQContext context = FAQContext.Current;
            // A form other than Login is taken only from a logged-in user; an anonymous one is left to its page.
            if (action != "Login" && context.User.UserId == 0)
            {
                return;
            }

            ValidateList validates = new ValidateList();
            string[] fields = requiredFields[action];
            // The array holds a field name then its message, so i steps by two. AddConclusion
            // gives two rules, for Conclusion and then ReplyId.
            for (int i = 0; i < fields.Length; i += 2)
            {
                RequiredValid valid = new RequiredValid(fields[i + 1]);
                valid.Value = request.Form[fields[i]];
                // With Continue set, the list goes on past a failed rule, so every empty field is
                // reported rather than only the first.
                valid.Continue = true;
                validates.AddValidate(valid.ValidateHandler);
            }
            if (!validates.IsValid)
            {
                // Messages are joined in table order with single spaces. An empty login form gives
                // both login messages.
                MessageUtil.SetMessage(string.Join(" ", validates.Message));
                Redirect(application, request.RawUrl);
                return;
            }

            TopicManager topics = new TopicManager();
            // The default target is the current topic's page, which AddReply, AddRemark and
            // AddConclusion keep.
            string url = SiteUrls.TopicView(context.TopicId);
            switch (action)
            {
                case "Login":
                    LoginUser user;
                    if (new UserManager().ValidateUser(request.Form["LoginName"], request.Form["Password"], out user))
                    {
                        // The cookie has no expiry, so it lasts for the browser session.
                        application.Response.Cookies.Add(new HttpCookie("ID", AuthenticationUtil.EncodeUserId(user.UserId)));
                        MessageUtil.SetMessage("登录成功");
                        // Params also searches the query string, so a ReturnUrl given in the
                        // address is honoured. Without one, the user goes to the home page.
                        url = request.Params["ReturnUrl"] ?? SiteUrls.Home;
                    }
                    else
                    {
                        MessageUtil.SetMessage("登录名或密码错误");
                        url = request.RawUrl;
                    }
                    break;
                case "AddTopic":
                    IDataElement topic = topics.CreateElement(request.Form["Title"], context.ForumId, request.Form["Remark"]);
                    // InsertElement returns the new topic's id, so the redirect lands on the new
                    // topic.
                    url = SiteUrls.TopicView(topics.InsertElement(topic));
                    break;
                case "AddReply":
                    topics.AddReply(request.Form["Reply"]);
                    break;
                case "AddRemark":
                    topics.AddRemark(request.Form["Remark"]);
                    break;
                case "AddConclusion":
                    topics.AddConclusion(context.TopicId, context.ReplyId, request.Form["Conclusion"]);
                    break;
            }
            Redirect(application, url);
        }

        private static void Redirect(HttpApplication application, string url)
        {
            // Passing false avoids ending the thread. CompleteRequest then skips the rest of the
            // pipeline, including the page, up to EndRequest.
            application.Response.Redirect(url, false);
            application.CompleteRequest();
        }
    }
}
