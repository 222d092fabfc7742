/*
 * Code-behind for a user control that holds a Forum set by its host through the Forum property;
 * Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DTOFrameworks;

public partial class ForumLink : System.Web.UI.UserControl
{
    protected Forum f;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    public Forum Forum
    {
        get { return f; }
        set { f = value; }
    }

}
