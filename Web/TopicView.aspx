<%@ Page Language="C#" Inherits="TopicView" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.TopicTitle %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="Message" />
    <jt:SkinedControl runat="server" Skin="CurrentUser" />
    <jt:SkinedControl runat="server" Skin="TopicView" />
</body>
</html>
