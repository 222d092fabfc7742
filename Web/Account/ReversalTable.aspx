<%@ Page Language="C#" Inherits="Account_ReversalTable" %>
<%@ Register TagPrefix="account" TagName="DAOQuery" Src="~/Account/DAOQuery.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("权限", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <table id="aTable" runat="server" border="1" class="results">
        <tr runat="server"><td runat="server">权限\板块</td></tr>
    </table>
    <account:DAOQuery ID="DAOQuery1" runat="server" />
</body>
</html>
