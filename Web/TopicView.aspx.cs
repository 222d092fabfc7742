/*
 * Data-binds the topic page on every request, postbacks included, with no checks.
 */
using System;
using System.Web;

public partial class TopicView : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        this.Page.DataBind();
    }
}
