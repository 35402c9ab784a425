<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_sys_user_edit" %>
<html>
<head><meta charset="utf-8" /><title>修改用户</title></head>
<body>
<form id="form1" runat="server">
<p>用户名 <asp:Label ID="Lab_uname" runat="server" /></p>
<p>原密码 <asp:TextBox ID="txt_pass" runat="server" TextMode="Password" /></p>
<p>新密码 <asp:TextBox ID="txt_newpass" runat="server" TextMode="Password" /></p>
<p>昵称 <asp:TextBox ID="txt_nichen" runat="server" /></p>
<p>邮箱 <asp:TextBox ID="txt_email" runat="server" /></p>
<p>角色 <asp:DropDownList ID="drop_role" runat="server" /></p>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/admin/skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
