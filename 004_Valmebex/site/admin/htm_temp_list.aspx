<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.admin_htm_temp_list" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>模板管理</title>
<script type="text/javascript">function ok(f) { location.href = 'htm_temp_edit.aspx?file=' + encodeURIComponent(f); }</script>
</head>
<body>
<form id="form1" runat="server">
当前目录: <asp:Label ID="Label1" runat="server" />
<table>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><tr><td><%# Eval("file") %></td><td><%# Eval("intro") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
