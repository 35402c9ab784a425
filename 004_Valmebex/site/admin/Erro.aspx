<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Erro" %>
<html>
<head><meta charset="utf-8" /><title>提示</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Label ID="Lab" runat="server" /></p>
<p><a id="Href1" runat="server" href="#">3秒后自动返回, 或点此返回</a></p>
</form>
</body>
</html>
