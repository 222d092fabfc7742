<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.SelfAnswerControl" %>
<jt:NormalContent runat="server"><div class="self-answer">我的回复：<jt:SkinedControl runat="server" Skin="ReplyContent" DataElement='<%# DataElement %>' /></div></jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
