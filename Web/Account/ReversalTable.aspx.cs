#pragma warning disable 1591

public class Account_ReversalTable : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {

    protected Account_DAOQuery DAOQuery1;

    protected global::System.Web.UI.HtmlControls.HtmlTable aTable;

    private int accountId;

    private global::AccessGrant.PermissionQuery query;

    private global::System.Collections.Generic.IList<JaldaTec.GrantFrameworks.Permission> list;

    protected void Page_Load(object sender, System.EventArgs e) {
        this.query = new global::AccessGrant.PermissionQuery();
        this.list = this.query.ListPermissions();
        foreach (JaldaTec.GrantFrameworks.Permission permission in this.list) {
            global::System.Web.UI.HtmlControls.HtmlTableRow row;
            global::System.Web.UI.HtmlControls.HtmlTableCell cell;
            row = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            cell = new global::System.Web.UI.HtmlControls.HtmlTableCell();
            cell.InnerText = (permission.PermissionId + (":" + permission.PermissionName));
            row.Cells.Add(cell);
            this.aTable.Rows.Add(row);
        }
        {
            int forumId;
            forumId = global::FAQFrameworks.FAQContext.Current.ForumId;
            this.accountId = global::FAQFrameworks.FAQContext.Current.AccountId;
            {
                global::DTOFrameworks.ITreeVisitor<global::DTOFrameworks.Forum> visitor;
                visitor = global::FAQFrameworks.ForumDataTableVisitor.CreateVisitor();
                {
                    global::DTOFrameworks.Forum f;
                    f = new global::DTOFrameworks.Forum();
                    f.ForumId = forumId;
                    // Only the descendants of the current forum become columns; the forum itself
                    // gets none.
                    visitor.MoveTo(f);
                    @f = visitor.GetValue();
                    this.AddChildForums(visitor);
                }
            }
        }
    }

    private void AddForum(global::DTOFrameworks.Forum forum) {
        global::System.Web.UI.HtmlControls.HtmlTableCell header;
        header = new global::System.Web.UI.HtmlControls.HtmlTableCell();
        header.InnerText = (forum.ForumId + (":" + forum.ForumName));
        this.aTable.Rows[0].Cells.Add(header);
        // Permission rows are matched to columns by position, so this loop relies on this.list
        // keeping the order in which Page_Load added the rows.
        for (int index = 0; index < this.list.Count; index++) {
            global::System.Web.UI.HtmlControls.HtmlTableCell cell;
            cell = new global::System.Web.UI.HtmlControls.HtmlTableCell();
            cell.InnerText = this.query[forum.ForumId, this.accountId, this.list[index].PermissionId].ToString();
            // The offset of one assumes aTable already holds a header row ahead of the permission
            // rows, which also receives the forum headers through Rows[0]; without it the last
            // index runs past the rows.
            this.aTable.Rows[index + 1].Cells.Add(cell);
        }
    }

    /// <summary>
    /// Depth-first, pre-order walk: each forum's column comes before its children's columns.
    /// </summary>
    private void AddChildForums(global::DTOFrameworks.ITreeVisitor<global::DTOFrameworks.Forum> visitor) {
        // With no child the visitor has not moved, so it returns without MoveUp.
        if (!visitor.MoveFirstChild()) {
            return;
        }
        this.AddForum(visitor.GetValue());
        this.AddChildForums(visitor);
        while (visitor.MoveNext()) {
            this.AddForum(visitor.GetValue());
            this.AddChildForums(visitor);
        }
        // Returns the visitor to the parent so the caller's MoveNext loop continues among the
        // parent's siblings.
        visitor.MoveUp();
    }
}

#pragma warning restore 1591
