<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_sys_role_admin" %>
<html>
<head><meta charset="utf-8" /><title>管理权限</title></head>
<body>
<form id="form1" runat="server">
<p><asp:CheckBox ID="Check_sys" runat="server" ToolTip="1" Text="系统管理" /></p>
<asp:CheckBoxList ID="List_sys" runat="server" RepeatDirection="Horizontal" />
<p><asp:CheckBox ID="Check_art" runat="server" ToolTip="2" Text="内容管理" /></p>
<asp:CheckBoxList ID="List_art" runat="server" RepeatDirection="Horizontal" />
<p><asp:CheckBox ID="Check_htm" runat="server" ToolTip="3" Text="生成管理" /></p>
<asp:CheckBoxList ID="List_htm" runat="server" RepeatDirection="Horizontal" />
<p><asp:CheckBox ID="Check_user" runat="server" ToolTip="4" Text="用户管理" /></p>
<asp:CheckBoxList ID="List_user" runat="server" RepeatDirection="Horizontal" />
<p><asp:CheckBox ID="Check_mb" runat="server" ToolTip="5" Text="模板管理" /></p>
<asp:CheckBoxList ID="List_mb" runat="server" RepeatDirection="Horizontal" />
<p><asp:CheckBox ID="Check_oh" runat="server" ToolTip="6" Text="其他管理" /></p>
<asp:CheckBoxList ID="List_oh" runat="server" RepeatDirection="Horizontal" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/admin/skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
