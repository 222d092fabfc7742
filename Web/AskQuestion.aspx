<%@ Page Language="C#" Inherits="AskQuestion" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= PageTitleUtil.AskQuestion %></title>
</head>
<body>
    <jt:SkinedControl runat="server" Skin="Message" />
    <jt:SkinedControl runat="server" Skin="CurrentForum" />
    <form method="post">
        <input type="hidden" name="Action" value="AddTopic" />
        标题 <input type="text" name="Title" /><br />
        补充说明 <textarea name="Remark"></textarea><br />
        <input type="submit" value="提问" />
    </form>
</body>
</html>
