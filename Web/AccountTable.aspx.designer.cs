// Designer declaration of the controls that AccountTable.aspx declares.

public partial class AccountTable
{
    protected global::System.Web.UI.HtmlControls.HtmlTable tbAccountTable;
}
