<%@ Page Language="C#" Inherits="Logout" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("注销", PageTitleUtil.SiteName) %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="Logout" />
    <a href="<%= HttpUtility.HtmlAttributeEncode(Request.QueryString["ReturnUrl"] ?? ResolveUrl(SiteUrls.Home)) %>">返回</a>
</body>
</html>
