<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_tupian_select" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>选择图片</title>
<script>function ok(v) { window.opener.document.getElementById('thumbnail').value = v; window.close(); }</script></head>
<body>
<form id="form1" runat="server">
<div>当前目录: /<asp:Label ID="Label1" runat="server" /></div>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><div><%# Eval("file") %></div></ItemTemplate></asp:Repeater>
</form>
</body>
</html>
