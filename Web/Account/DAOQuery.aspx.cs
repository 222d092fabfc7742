/*
 * Renders a permission grid for the current account, with one row per permission and one column
 * per descendant of the current forum. Each cell holds the query's value for that forum, account
 * and permission. Page_Load first lists the permissions, then walks the forum tree depth-first,
 * and each visited forum appends one cell to every row.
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

public partial class Account_DAOQueryPage : System.Web.UI.Page
{
    protected HtmlTable aTable;
    private DaoPermissionQuery query;
    private int accountId;
    private IList<Permission> list;

    protected void Page_Load(object sender, EventArgs e)
    {
        query = DaoPermissionQuery.Init();
        list = query.ListPermissions();

        HtmlTableRow row;
        HtmlTableCell cell;
        // These rows go after a header row from markup, so permission i ends up in row i+1, as
        // AddForum expects.
        foreach (Permission p in list)
        {
            row = new HtmlTableRow();
            cell = new HtmlTableCell();
            cell.InnerText = "" + p.PermissionId + ":" + p.PermissionName;
            row.Cells.Add(cell);
            aTable.Rows.Add(row);
        }

        int forumId = FAQContext.Current.ForumId;
        accountId = FAQContext.Current.AccountId;
        ITreeVisitor<Forum> visitor = ForumDataTableVisitor.CreateVisitor();
        Forum f = new Forum();
        f.ForumId = forumId;
        visitor.MoveTo(f);
        AddChildForums(visitor);
    }

    private void AddForum(Forum f)
    {
        HtmlTableCell cell = new HtmlTableCell();
        cell.InnerText = "" + f.ForumId + ":" + f.ForumName;
        aTable.Rows[0].Cells.Add(cell);
        for (int i = 0; i < list.Count; i++)
        {
            cell = new HtmlTableCell();
            cell.InnerText = "" + query[f.ForumId, accountId, list[i].PermissionId];
            aTable.Rows[i+1].Cells.Add(cell);
        }
    }

    /// <summary>
    /// Pre-order walk that skips the start forum: with children 7 and 9 under it and 8 under 7, the
    /// columns come out as 7, 8, 9.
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
            // Moves back to the parent so the caller's MoveNext continues among its siblings.
            visitor.MoveUp();
        }
    }
}
