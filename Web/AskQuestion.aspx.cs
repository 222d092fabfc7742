/*
 * Sends visitors whose user id is 0 to Default.aspx with a message; signed-in users get the page
 * data-bound.
 */
using System;
using System.Web;
using FAQFrameworks;

public partial class AskQuestion : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (FAQContext.Current.User.UserId == 0)
        {
            MessageUtil.SetMessage("提问问题前请先登录");
            Response.Redirect("Default.aspx");
            // Keeps DataBind from running on the redirected request.
            return;
        }
        this.Page.DataBind();
    }
}
