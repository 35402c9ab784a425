<%@ Page Language="C#" AutoEventWireup="true" Inherits="ApplicationError" %>
<html>
<head><meta charset="utf-8" /><title>出错了</title></head>
<body>
<form id="form1" runat="server">
<p>页面出错</p>
<p>地址: <asp:Label ID="Lab_url" runat="server" /></p>
<p>信息: <asp:Label ID="Lab_intro" runat="server" /></p>
</form>
</body>
</html>
