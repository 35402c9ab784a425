<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_sys_user_list" %>
<%@ Register Src="~/Controls/FormPaging.ascx" TagName="FormPaging" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>用户列表</title></head>
<body>
<form id="form1" runat="server">
<p><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="1">用户名</asp:ListItem><asp:ListItem Value="2">角色</asp:ListItem><asp:ListItem Value="3">用户组</asp:ListItem></asp:DropDownList>
<asp:TextBox ID="TextBox1" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
<asp:Button ID="Button3" runat="server" Text="全部" OnClick="Button3_Click" />
角色 <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList2_SelectedIndexChanged" />
用户组 <asp:DropDownList ID="DropDownList3" runat="server" AutoPostBack="True" OnSelectedIndexChanged="DropDownList3_SelectedIndexChanged" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="u_id" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="u_name" HeaderText="用户名" />
<asp:BoundField DataField="u_nc" HeaderText="昵称" />
<asp:BoundField DataField="u_mail" HeaderText="邮箱" />
<asp:BoundField DataField="r_name" HeaderText="角色" />
<asp:BoundField DataField="g_name" HeaderText="用户组" />
<asp:CommandField ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
<uc1:FormPaging ID="FormPaging1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
</form>
</body>
</html>
