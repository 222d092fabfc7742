<%@ Page Language="C#" Inherits="Account_AccountFrame" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.Join("账户权限", PageTitleUtil.SiteName) %></title>
</head>
<frameset cols="200,*">
    <frame name="accounts" src="Account.aspx" />
    <frame name="permissions" src="Default.aspx?ForumId=1" />
</frameset>
</html>
