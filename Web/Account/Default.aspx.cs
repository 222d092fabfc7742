/*
 * Renders the permission grid with forums as rows: permission names fill the header row, then each
 * descendant of the current forum, visited depth-first, adds a row with its name and one value per
 * permission for the current account.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AccessGrant;
using DTOFrameworks;
using FAQFrameworks;
using JaldaTec.GrantFrameworks;

public partial class Account_Default : System.Web.UI.Page
{
    protected HtmlTable aTable;
    protected HtmlForm form1;
    private int accountId;
    private PermissionQuery query;
    private IList<Permission> list;

    protected void Page_Load(object sender, EventArgs e)
    {
        query = new PermissionQuery();
        list = query.ListPermissions();
        
        HtmlTableCell cell;
        foreach (Permission p in list)
        {
            cell = new HtmlTableCell();
            cell.InnerText = "" + p.PermissionId + ":" + p.PermissionName;
            // Appends to an existing first row, so aTable must already have a row in markup.
            aTable.Rows[0].Cells.Add(cell);
        }

        int forumId = FAQContext.Current.ForumId;
        accountId = FAQContext.Current.AccountId;
        ITreeVisitor<Forum> visitor = ForumDataTableVisitor.CreateVisitor();
        Forum f = new Forum();
        f.ForumId = forumId;
        visitor.MoveTo(f);
        f = visitor.GetValue();
        AddChildForums(visitor);
    }

    private void AddForum(Forum f)
    {
        HtmlTableRow row = new HtmlTableRow();
        HtmlTableCell cell = new HtmlTableCell();
        cell.InnerText = "" + f.ForumId + ":" + f.ForumName;
        row.Cells.Add(cell);
        foreach (Permission p in list)
        {
            cell = new HtmlTableCell();
             // Cells follow list order, so they line up with the header cells added in Page_Load.
             cell.InnerText = "" + query[f.ForumId, accountId, p.PermissionId];
            row.Cells.Add(cell);
        }
        aTable.Rows.Add(row);
    }
    
    /// <summary>
    /// Visits each descendant in pre-order but never the start forum, and adds nothing when there
    /// are no children.
    /// </summary>
    private void AddChildForums(ITreeVisitor<Forum> visitor)
    {
        if (visitor.MoveFirstChild())
        {
            AddForum(visitor.GetValue());
            AddChildForums(visitor);
            while (visitor.MoveNext())
            {
                AddForum(visitor.GetValue());
                AddChildForums(visitor);
            }
            // Restores the visitor to the parent so the enclosing loop's MoveNext reaches its
            // siblings.
            visitor.MoveUp();
        }
    }
}
