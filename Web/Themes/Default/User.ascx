<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.UserElementControl" %>
<jt:NormalContent runat="server"><a class="user" href='<%# ResolveUrl("~/User/Default.aspx?UserId=" + DataElement["Account"]["AccountId"]) %>'><%# DataElement["LoginName"] %></a></jt:NormalContent>
<jt:EmptyContent runat="server"><span class="user">匿名用户</span></jt:EmptyContent>
