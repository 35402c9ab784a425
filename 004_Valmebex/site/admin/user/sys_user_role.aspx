<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_user_sys_user_role" %>
<%@ Register Src="~/Controls/FormPaging.ascx" TagName="FormPaging" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>角色管理</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="r_id" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting">
<Columns>
<asp:BoundField DataField="r_id" HeaderText="编号" />
<asp:BoundField DataField="r_name" HeaderText="角色" />
<asp:BoundField DataField="g_name" HeaderText="用户组" />
<asp:CommandField ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
<uc1:FormPaging ID="FormPaging1" runat="server" />
<p><asp:RadioButton ID="Radio1" runat="server" GroupName="act" Text="添加" /> <asp:RadioButton ID="Radio2" runat="server" GroupName="act" Text="修改" />
<asp:HiddenField ID="hiddle_rid" runat="server" /></p>
<p>角色名 <asp:TextBox ID="txt_rname" runat="server" /> 用户组 <asp:DropDownList ID="DropDownList1" runat="server" /></p>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/admin/skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
