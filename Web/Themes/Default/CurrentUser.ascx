<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.CurrentUserControl" %>
<jt:NormalContent runat="server">
    <div class="user">欢迎，<%# DataElement["LoginName"] %>
    <a href='<%# ResolveUrl("~/User/Default.aspx?UserId=" + DataElement["Account"]["AccountId"]) %>'>个人资料</a>
    <a href='<%# ResolveUrl(SiteUrls.Logout) %>'>注销</a></div>
</jt:NormalContent>
<jt:EmptyContent runat="server">
    <div class="user"><a href='<%# ResolveUrl(SiteUrls.Login) %>'>登录</a></div>
</jt:EmptyContent>
