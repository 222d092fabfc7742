/*
 * Evaluates the page's data-binding expressions each time the page loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class User_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Called without an IsPostBack check, so bound values are re-evaluated on postbacks too.
        Page.DataBind();       
    }
}
