<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_login" %>
<html>
<head><meta charset="utf-8" /><title>会员登录</title></head>
<body>
<form id="form1" runat="server">
<p>用户名: <asp:TextBox ID="username" runat="server" /></p>
<p>密码: <asp:TextBox ID="password" runat="server" TextMode="Password" /></p>
<p><asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" /> <a href="register.aspx">注册</a></p>
</form>
</body>
</html>
