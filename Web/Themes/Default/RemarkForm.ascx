<%@ Control Language="C#" Inherits="JaldaTec.Web.Controls.RemarkFormControl" %>
<jt:NormalContent runat="server">
    <form method="post" class="remark-form">
        <input type="hidden" name="Action" value="AddRemark" />
        <textarea name="Remark"></textarea>
        <input type="submit" value="补充说明" />
    </form>
</jt:NormalContent>
<jt:EmptyContent runat="server"></jt:EmptyContent>
