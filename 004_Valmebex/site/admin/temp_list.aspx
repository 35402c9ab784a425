<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.admin_temp_list" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择模板</title>
<script type="text/javascript">function ok(f, id) { window.opener.document.getElementById(id).value = f.replace(/^templates\//, ''); window.close(); }</script>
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
