<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.Top" %>
<html>
<head><meta charset="utf-8" /><title>top</title></head>
<body>
<form id="form1" runat="server">
欢迎您, <asp:Label ID="lblSignIn" runat="server" /> | <a href="/" target="_blank">网站首页</a>
</form>
</body>
</html>
