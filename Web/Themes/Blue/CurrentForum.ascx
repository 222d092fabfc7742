<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.CurrentForumControl" %>
<jt:NormalContent runat="server"><h2 class="forum blue" style="color: white; background: navy">【<%# DataElement["ForumName"] %>】</h2></jt:NormalContent>
<jt:EmptyContent runat="server"><h2 class="forum blue">没有这个板块</h2></jt:EmptyContent>
