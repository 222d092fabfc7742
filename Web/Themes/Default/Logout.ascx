<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.LogoutPageControl" %>
<jt:NormalContent runat="server"><p>您已注销。</p></jt:NormalContent>
