<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.TopicTitleControl" %>
<jt:NormalContent runat="server"><h1 class="title"><%# StringEncoder.ContentToHtml(DataElement["Content"].ToString()) %></h1></jt:NormalContent>
<jt:NamedContent runat="server" Name="Sealed"><h1 class="title sealed"><%# StringEncoder.ContentToHtml(DataElement["Content"].ToString()) %> [已解决]</h1></jt:NamedContent>
