<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.SealedQuestionControl" %>
<jt:NormalContent runat="server">
    <ul class="topics">
    <jt:EnumerableElementView runat="server" DataElement='<%# DataElement %>'>
        <ItemTemplate><li><a href='<%# ResolveUrl(SiteUrls.TopicView((int)Container.DataElement["TopicId"].Value)) %>'><%# StringEncoder.ContentToHtml(Container.DataElement["Title"].ToString()) %></a></li></ItemTemplate>
    </jt:EnumerableElementView>
    </ul>
</jt:NormalContent>
<jt:EmptyContent runat="server"><p class="no-topics">没有已解决的问题</p></jt:EmptyContent>
