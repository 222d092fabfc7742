<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.ReplyContentControl" %>
<jt:NormalContent runat="server">
    <div class="reply"><%# StringEncoder.ContentToHtml(DataElement.ToString()) %></div>
    <jt:EnumerableElementView runat="server" DataElement='<%# DataElement["Conclusion"] %>'>
        <ItemTemplate><div class="conclusion">结论：<%# StringEncoder.ContentToHtml(Container.DataElement.ToString()) %></div></ItemTemplate>
    </jt:EnumerableElementView>
</jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
