<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.FixAnswerControl" %>
<jt:NormalContent runat="server">
    <form method="post" class="fix-answer">
        <input type="hidden" name="Action" value="AddConclusion" />
        <input type="hidden" name="ReplyId" value='<%# DataElement["@eventId"] %>' />
        结论 <input type="text" name="Conclusion" />
        <input type="submit" value="采纳为答案" />
    </form>
</jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
