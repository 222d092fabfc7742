<%@ Page Language="C#" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("登录", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="Message" />
    <form method="post">
        <input type="hidden" name="Action" value="Login" />
        登录名 <input type="text" name="LoginName" />
        密码 <input type="password" name="Password" />
        <input type="submit" value="登录" />
    </form>
</body>
</html>
