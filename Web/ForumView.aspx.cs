/*
 * Runs the forum page's data-binding expressions on every load, postbacks included.
 */
using System;
using System.Web;

public partial class ForumView : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        this.Page.DataBind();
    }
}
