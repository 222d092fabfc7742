/*
 * Logout page code-behind; its load handler is empty and adds no logic.
 */
using System;
using System.Web;

public partial class Logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
