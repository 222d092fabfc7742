/*
 * Renders a permission grid for the current account into tbAccountTable. It builds a header row
 * with one column per permission value and one row per object value, then fills each row with the
 * query indexer's result for that object, account and permission. Nothing is added when AccountId
 * is zero or negative.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AccessGrant;
using FAQFrameworks;

public partial class AccountTable : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int acc = FAQContext.Current.AccountId;
        if(acc <= 0) return;
        PermissionQuery query = new PermissionQuery();
        var objlist = query.ListObject();
        var perlist = query.ListPermission();

        HtmlTableRow row=new HtmlTableRow ();
        HtmlTableCell cell = new HtmlTableCell();
        cell.InnerText = "板块\\权限";
        row.Cells.Add(cell);
        foreach(int pertitle in perlist)
        {
            cell = new HtmlTableCell();
            cell.InnerText = pertitle.ToString();
            row.Cells.Add(cell);
        }
        tbAccountTable.Rows.Add(row);
        foreach (int objtitle in objlist)
        {
            row = new HtmlTableRow();
            cell = new HtmlTableCell();
            cell.InnerText = objtitle.ToString();
            row.Cells.Add(cell);
            tbAccountTable.Rows.Add(row);
        }
        HtmlTableRow permissionRow;
        HtmlTableCell permissionCell;
        // Index 0 is the header row, so object rows start at 1. They were appended in objlist
        // order, which requires a second enumeration of objlist to yield the same sequence.
        int rowIndex = 1;
        foreach(int objtitle in objlist)
        {
            permissionRow = tbAccountTable.Rows[rowIndex++];
            foreach(int pertitle in perlist)
            {
                permissionCell = new HtmlTableCell();
                // Called once per cell, so three objects and four permissions make twelve lookups.
                var pset=query[objtitle,acc,pertitle];
                permissionCell.InnerText = pset.ToString();
                permissionRow.Cells.Add(permissionCell);
            }
        }
    }
}
