<%@ Page Language="C#" Inherits="AccountTable" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("权限表", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <table id="tbAccountTable" runat="server" border="1"></table>
</body>
</html>
