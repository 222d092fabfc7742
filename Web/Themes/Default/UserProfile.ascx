<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.UserProfileControl" %>
<jt:NormalContent runat="server">
    <dl class="profile">
        <dt>登录名</dt><dd><%# DataElement["LoginName"] %></dd>
        <dt>账户名</dt><dd><%# DataElement["Account"]["AccountName"] %></dd>
    </dl>
</jt:NormalContent>
<jt:EmptyContent runat="server"><p class="no-user">没有这个用户</p></jt:EmptyContent>
