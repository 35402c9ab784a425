<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_adclass" %>
<%@ Register Src="~/Controls/FormPaging.ascx" TagName="FormPaging" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>广告分类</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GVad" runat="server" AutoGenerateColumns="False" OnRowEditing="GVad_RowEditing" OnRowDeleting="GVad_RowDeleting">
<Columns>
<asp:BoundField DataField="acid" HeaderText="编号" />
<asp:BoundField DataField="acname" HeaderText="分类名称" />
<asp:BoundField DataField="acintro" HeaderText="说明" />
<asp:CommandField ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
<uc1:FormPaging ID="FormPaging1" runat="server" />
<asp:RadioButton ID="actype_add" runat="server" GroupName="actype" Text="添加" Checked="True" />
<asp:RadioButton ID="actype_edit" runat="server" GroupName="actype" Text="修改" />
<asp:HiddenField ID="acid" runat="server" /><br />
分类名称 <asp:TextBox ID="acname" runat="server" /><br />
说明 <asp:TextBox ID="acintro" runat="server" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
