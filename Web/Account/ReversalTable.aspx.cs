/*
 * Renders a grid of the current account's permission values, with one row per permission and one
 * column per forum below the current forum. Page_Load builds the permission rows, then walks the
 * forum tree depth first, and AddForum appends a cell to every row for each forum.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using AccessGrant;
using DTOFrameworks;
using FAQFrameworks;
using JaldaTec.GrantFrameworks;

public class Account_ReversalTable : Page, IRequiresSessionState {

    protected Account_DAOQuery DAOQuery1;

    protected HtmlTable aTable;

    private int accountId;

    private PermissionQuery query;

    private IList<Permission> list;

    /// <summary>
    /// Permission rows must exist before the tree walk, because AddForum finds them by position.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        this.query = new PermissionQuery();
        this.list = this.query.ListPermissions();
        foreach (Permission permission in this.list) {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            cell.InnerText = permission.PermissionId + ":" + permission.PermissionName;
            row.Cells.Add(cell);
            this.aTable.Rows.Add(row);
        }
        int forumId = FAQContext.Current.ForumId;
        this.accountId = FAQContext.Current.AccountId;
        ITreeVisitor<Forum> visitor = ForumDataTableVisitor.CreateVisitor();
        Forum f = new Forum();
        f.ForumId = forumId;
        visitor.MoveTo(f);
        f = visitor.GetValue();
        this.AddChildForums(visitor);
    }

    /// <summary>
    /// Row 0 takes the forum header, so permission index i fills row i+1; for example, the third
    /// permission (index 2) goes in row 3.
    /// </summary>
    private void AddForum(Forum forum) {
        HtmlTableCell header = new HtmlTableCell();
        header.InnerText = forum.ForumId + ":" + forum.ForumName;
        this.aTable.Rows[0].Cells.Add(header);
        for (int index = 0; index < this.list.Count; index++) {
            HtmlTableCell cell = new HtmlTableCell();
            cell.InnerText = this.query[forum.ForumId, this.accountId, this.list[index].PermissionId].ToString();
            this.aTable.Rows[index + 1].Cells.Add(cell);
        }
    }

    /// <summary>
    /// Each child gets its column before its own descendants do, and the starting forum gets no
    /// column.
    /// </summary>
    private void AddChildForums(ITreeVisitor<Forum> visitor) {
        if (!visitor.MoveFirstChild()) {
            return;
        }
        this.AddForum(visitor.GetValue());
        this.AddChildForums(visitor);
        while (visitor.MoveNext()) {
            this.AddForum(visitor.GetValue());
            this.AddChildForums(visitor);
        }
        // Returns the visitor to the parent so the caller's MoveNext continues among the siblings.
        visitor.MoveUp();
    }
}
