<%@ Page Language="C#" Inherits="Account_Account" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("账户", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <asp:ObjectDataSource ID="Accounts" runat="server" TypeName="FAQFrameworks.AccountManager" SelectMethod="ListAllAccount" />
    <ul class="accounts">
    <asp:Repeater runat="server" DataSourceID="Accounts">
        <ItemTemplate><li><a target="permissions" href='Default.aspx?AccountId=<%# Eval("AccountId") %>&amp;ForumId=1'><%# Eval("AccountId") %>:<%# Eval("AccountName") %></a></li></ItemTemplate>
    </asp:Repeater>
    </ul>
</body>
</html>
