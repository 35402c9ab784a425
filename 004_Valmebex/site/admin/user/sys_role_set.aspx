<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_sys_role_set" %>
<html>
<head><meta charset="utf-8" /><title>权限设置</title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButtonList ID="Radio_group" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" OnSelectedIndexChanged="Radio_group_SelectedIndexChanged">
<asp:ListItem Value="1" Selected="True">管理员组</asp:ListItem>
<asp:ListItem Value="2">会员组</asp:ListItem>
</asp:RadioButtonList>
<p>角色 <asp:DropDownList ID="Drop_role" runat="server" /> <asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">设置</asp:LinkButton></p>
</form>
</body>
</html>
