<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_sys_affiche_list" %>
<%@ Register Src="~/Controls/FormPaging.ascx" TagName="FormPaging" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>公告列表</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="aff_id" OnRowEditing="GridView1_RowEditing" OnRowDeleting="GridView1_RowDeleting">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox2" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="aff_title" HeaderText="标题" />
<asp:BoundField DataField="aff_user" HeaderText="发布人" />
<asp:BoundField DataField="aff_btime" HeaderText="时间" />
<asp:CommandField ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
<uc1:FormPaging ID="FormPaging1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
</form>
</body>
</html>
