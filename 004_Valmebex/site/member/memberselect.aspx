<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_memberselect" %>
<html>
<head><meta charset="utf-8" /><title>我的信息</title></head>
<body>
<table>
<tr><td>用户名</td><td><asp:Label ID="Lab_user" runat="server" /></td></tr>
<tr><td>昵称</td><td><asp:Label ID="Lab_nc" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:Label ID="Lab_mail" runat="server" /></td></tr>
<tr><td>角色</td><td><asp:Label ID="Lab_role" runat="server" /></td></tr>
<tr><td>登录次数</td><td><asp:Label ID="Lab_login" runat="server" /></td></tr>
<tr><td>投稿数</td><td><asp:Label ID="Lab_doc" runat="server" /></td></tr>
<tr><td>点击数</td><td><asp:Label ID="Lab_click" runat="server" /></td></tr>
<tr><td>顶</td><td><asp:Label ID="Lab_top" runat="server" /></td></tr>
<tr><td>踩</td><td><asp:Label ID="Lab_tread" runat="server" /></td></tr>
<tr><td>已审核</td><td><asp:Label ID="Lab_audit" runat="server" /></td></tr>
<tr><td>审核中</td><td><asp:Label ID="Lab_auditing" runat="server" /></td></tr>
</table>
</body>
</html>
