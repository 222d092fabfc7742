<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.MessageSpanControl" %>
<jt:NormalContent runat="server"><span class="message"><%= HttpUtility.HtmlEncode(DataElement.ToString()) %></span></jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
