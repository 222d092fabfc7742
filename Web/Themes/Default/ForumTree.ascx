<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.ForumTreeControl" %>
<jt:NormalContent runat="server">
    <jt:TreeElement runat="server" DataElement='<%# DataElement %>'>
        <HeaderTemplate><ul class="forums"></HeaderTemplate>
        <ItemHeaderTemplate><li></ItemHeaderTemplate>
        <ItemTemplate><a href='<%# ResolveUrl(SiteUrls.ForumView(Container.DataElement["ForumId"])) %>'><%# Container.DataElement["ForumName"] %></a></ItemTemplate>
        <ItemFooterTemplate></li></ItemFooterTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </jt:TreeElement>
</jt:NormalContent>
