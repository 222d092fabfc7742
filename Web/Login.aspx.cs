/*
 * Login page code-behind whose load handler is empty and adds no logic.
 */
using System;
using System.Web;

public partial class Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
