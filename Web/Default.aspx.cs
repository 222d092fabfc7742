/*
 * Runs the home page's data-binding expressions on every load.
 */
using System;
using System.Web;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.DataBind();
    }
}
