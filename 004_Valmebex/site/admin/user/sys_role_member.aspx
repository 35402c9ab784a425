<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_sys_role_member" %>
<html>
<head><meta charset="utf-8" /><title>会员权限</title></head>
<body>
<form id="form1" runat="server">
<p><asp:CheckBox ID="Check_private" runat="server" ToolTip="1" Text="个人管理" /></p>
<asp:CheckBoxList ID="List_private" runat="server" RepeatDirection="Horizontal" />
<p><asp:CheckBox ID="Check_info" runat="server" ToolTip="2" Text="信息管理" /></p>
<asp:CheckBoxList ID="List_info" runat="server" RepeatDirection="Horizontal" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/admin/skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
