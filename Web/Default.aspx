<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Default %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="Message" />
    <jt:SkinedControl runat="server" Skin="CurrentUser" />
    <jt:SkinedControl runat="server" Skin="ForumTree" />
</body>
</html>
