<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.EventElementControl" %>
<jt:NormalContent runat="server"><span class="event"><jt:SkinedControl runat="server" Skin="User" DataElement='<%# DataElement["UserId"] %>' /> <span class="time"><%# DataElement["Time"] %></span></span></jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
