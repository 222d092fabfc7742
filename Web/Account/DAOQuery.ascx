<%@ Control Language="C#" Inherits="Account_DAOQuery" %>
<table id="aTable" runat="server" border="1" class="settings">
    <tr runat="server"><td runat="server">权限\板块</td></tr>
</table>
