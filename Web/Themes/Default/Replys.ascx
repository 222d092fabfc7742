<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.ReplysViewControl" %>
<jt:NormalContent runat="server">
    <div class="top-answer"><jt:SkinedControl runat="server" Skin="ReplyContent" DataElement='<%# DataElement["TopAnswer"] %>' /></div>
    <jt:SkinedControl runat="server" Skin="SelfAnswer" DataElement='<%# DataElement["SelfAnswer"] %>' />
    <jt:EnumerableElementView runat="server" DataElement='<%# DataElement["OtherAnswers"] %>'>
        <ItemTemplate>
            <div class="answer">
                <jt:SkinedControl runat="server" Skin="ReplyContent" DataElement='<%# Container.DataElement %>' />
                <jt:SkinedControl runat="server" Skin="Event" DataElement='<%# Container.DataElement["@eventId"] %>' />
                <jt:SkinedControl runat="server" Skin="FixAnswer" DataElement='<%# Container.DataElement %>' />
            </div>
        </ItemTemplate>
    </jt:EnumerableElementView>
</jt:NormalContent>
<jt:EmptyContent runat="server"><p class="no-replies">还没有回复</p></jt:EmptyContent>
