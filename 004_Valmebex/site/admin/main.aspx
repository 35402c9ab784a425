<%@ Page Language="C#" AutoEventWireup="true" Inherits="Main" %>
<html>
<head><meta charset="utf-8" /><title>main</title></head>
<body>
<form id="form1" runat="server">
<p>昵称: <asp:Label ID="nicheng" runat="server" /> 角色: <asp:Label ID="role" runat="server" /></p>
<p>用户数: <asp:Label ID="UserCount" runat="server" /></p>
<p>文档数: <asp:Label ID="Document" runat="server" /></p>
<p>待审文档: <asp:Label ID="Audit" runat="server" /></p>
<p>评论数: <asp:Label ID="Comment" runat="server" /></p>
</form>
</body>
</html>
