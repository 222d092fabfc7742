/*
 * Builds an HTML grid when the control loads: one row per permission, labelled with its id and
 * name, then one column for each forum below the current forum. Forums are walked depth-first with
 * a tree visitor. For each forum, the forum's id and name go in row 0, and the permission query's
 * value for that forum and the current account goes in each permission row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using AccessGrant;
using JaldaTec.GrantFrameworks;
using DTOFrameworks;

public partial class Account_DAOQuery : System.Web.UI.UserControl
{
    protected HtmlTable aTable;

    protected void Page_Load(object sender, EventArgs e)
    {
        // List all permissions.
        query = DaoPermissionQuery.Init();
        // Kept in a field because AddForum walks this list again to find each permission's row.
        list = query.ListPermissions();
        foreach (Permission p in list)
        {
            HtmlTableRow tableRow = new HtmlTableRow();
            HtmlTableCell tableCell = new HtmlTableCell();
            tableCell.InnerText = p.PermissionId + ":" + p.PermissionName;
            tableRow.Cells.Add(tableCell);
            aTable.Rows.Add(tableRow);
        }

        // Recursively list all forums.
        int forumId = FAQFrameworks.FAQContext.Current.ForumId;
        accountId = FAQFrameworks.FAQContext.Current.AccountId;

        ITreeVisitor<Forum> visitor = FAQFrameworks.ForumDataTableVisitor.CreateVisitor();
        Forum forum = new Forum();
        forum.ForumId = forumId;
        // Starts at the current forum, so only its descendants become columns.
        visitor.MoveTo(forum);

        AddChildForums(visitor);
    }

    private void AddForum(Forum f)
    {
        HtmlTableCell tableCell = new HtmlTableCell();
       tableCell.InnerText = f.ForumId + ":" + f.ForumName;
        aTable.Rows[0].Cells.Add(tableCell);

        // Permission i sits in row i+1, one row below the forum label in row 0.
        for (int i = 0; i < list.Count; i++)
        {
            HtmlTableCell rightCell = new HtmlTableCell();

            rightCell.InnerText = query[f.ForumId, accountId, list[i].PermissionId].ToString();
            aTable.Rows[i + 1].Cells.Add(rightCell);    
        }
    }

    private void AddChildForums(ITreeVisitor<Forum> visitor)
    {
        // Each child is added before its own children. MoveUp returns the visitor to the parent so
        // the caller's MoveNext keeps stepping through siblings.
        if (visitor.MoveFirstChild())
        {
            AddForum(visitor.GetValue());
            AddChildForums(visitor);
            while (visitor.MoveNext())
            {
                AddForum(visitor.GetValue());
                AddChildForums(visitor);
            }
            visitor.MoveUp();
        }
    }

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }

    }

    protected HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }

    DaoPermissionQuery query;
    int accountId;

    IList<Permission> list;
}
