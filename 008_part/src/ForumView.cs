using System;
using System.Web.UI;
public partial class ForumView : Page {
	/// <summary>
	/// Runs on every request, postbacks included, so bindings re-evaluate each time.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
            // Binds the whole page, including every child control's expressions.
            this.Page.DataBind();
	}
}
