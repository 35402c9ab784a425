<%@ Page Language="C#" AutoEventWireup="true" Inherits="To_Login" %>
<html>
<head><meta charset="utf-8" /><title>后台登录</title></head>
<body>
<form id="form1" runat="server">
<p>用户名: <asp:TextBox ID="u_name" runat="server" /></p>
<p>密码: <asp:TextBox ID="u_pass" runat="server" TextMode="Password" /></p>
<p>验证码: <asp:TextBox ID="UserCode" runat="server" /> <img src="/SCard/CheckCode.aspx" alt="验证码" onclick="this.src='/SCard/CheckCode.aspx?'+Math.random()" /></p>
<p><asp:ImageButton ID="Login" runat="server" ImageUrl="skin/login.gif" AlternateText="登录" OnClick="Login_Click" /></p>
</form>
</body>
</html>
