<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_memberedit" %>
<html>
<head><meta charset="utf-8" /><title>修改资料</title></head>
<body>
<form id="form1" runat="server">
<p>用户名: <asp:Label ID="Lab_username" runat="server" /></p>
<p>昵称: <asp:TextBox ID="nicheng" runat="server" /></p>
<p>新密码: <asp:TextBox ID="password" runat="server" TextMode="Password" /> (不改请留空)</p>
<p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="修改" OnClick="ImageButton1_Click" /></p>
</form>
</body>
</html>
