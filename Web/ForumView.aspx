<%@ Page Language="C#" Inherits="ForumView" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.SiteName %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="Message" />
    <jt:SkinedControl runat="server" Skin="ForumPath" />
    <jt:SkinedControl runat="server" Skin="CurrentForum" />
    <jt:SkinedControl runat="server" Skin="ForumView" />
    <jt:SkinedControl runat="server" Skin="ForumViewPage" />
    <a href='<%# ResolveUrl(SiteUrls.AskQuestion) %>'>提问</a>
    <a href='<%# ResolveUrl(SiteUrls.SealedQuestion) %>'>已解决的问题</a>
</body>
</html>
