<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.ForumViewPage" %>
<jt:NormalContent runat="server">
    <div class="pages">页：<% foreach (int i in ints) { %><a href="<%= ResolveUrl(SiteUrls.AskedQuestion) %>&amp;PageIndex=<%= i %>"><%= i + 1 %></a> <% } %></div>
</jt:NormalContent>
