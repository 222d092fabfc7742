<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.TopicViewControl" %>
<jt:NormalContent runat="server">
    <jt:SkinedControl runat="server" Skin="TopicTitle" DataElement='<%# DataElement["Title"] %>' />
    <div class="asker">提问：<jt:SkinedControl runat="server" Skin="Event" DataElement='<%# DataElement["@eventId"] %>' /></div>
    <ul class="remarks">
    <jt:EnumerableElementView runat="server" DataElement='<%# DataElement["Remarks/Content[@eventId]"] %>'>
        <ItemTemplate><li class="remark"><%# StringEncoder.ContentToHtml(Container.DataElement.ToString()) %></li></ItemTemplate>
    </jt:EnumerableElementView>
    </ul>
    <jt:SkinedControl runat="server" Skin="RemarkForm" DataElement='<%# DataElement %>' />
    <jt:SkinedControl runat="server" Skin="Replys" DataElement='<%# DataElement["Replys"] %>' />
    <jt:SkinedControl runat="server" Skin="ReplyForm" DataElement='<%# DataElement %>' />
</jt:NormalContent>
<jt:EmptyContent runat="server"><p class="no-topic">没有这个问题</p></jt:EmptyContent>
