<%@ Page Language="C#" Inherits="Account_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("权限", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <form id="form1" runat="server">
        <table id="aTable" runat="server" border="1">
            <tr runat="server"><td runat="server">板块\权限</td></tr>
        </table>
    </form>
</body>
</html>
