<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.ForumLevelPath" %>
<jt:NormalContent runat="server">
    <div class="path">
    <jt:ReversalTree runat="server" DataElement='<%# DataElement %>'>
        <ItemTemplate>/ <a href='<%# ResolveUrl(SiteUrls.ForumView(Container.DataElement["ForumId"])) %>'><%# Container.DataElement["ForumName"] %></a></ItemTemplate>
    </jt:ReversalTree>
    </div>
</jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
