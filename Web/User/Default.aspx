<%@ Page Language="C#" Inherits="User_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("个人资料", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="UserProfile" />
</body>
</html>
