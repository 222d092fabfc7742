<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.ReplyFormControl" %>
<jt:NormalContent runat="server">
    <form method="post" class="reply-form">
        <input type="hidden" name="Action" value="AddReply" />
        <textarea name="Reply"></textarea>
        <input type="submit" value="回复" />
    </form>
</jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
