<%@ Page Language="C#" Inherits="Account_DAOQueryPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("权限设置", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <table id="aTable" runat="server" border="1">
        <tr runat="server"><td runat="server">权限\板块</td></tr>
    </table>
</body>
</html>
