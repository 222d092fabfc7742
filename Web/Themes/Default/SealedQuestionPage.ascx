<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.SealedQuestionPage" %>
<jt:NormalContent runat="server">
    <div class="pages">页：<% foreach (int i in ints) { %><a href="<%= ResolveUrl(SiteUrls.SealedQuestion) %>&amp;PageIndex=<%= i %>"><%= i + 1 %></a> <% } %></div>
</jt:NormalContent>
