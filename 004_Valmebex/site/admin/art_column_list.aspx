<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_art_class_list" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>栏目管理</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><th>ID</th><th>栏目名称</th><th>属性</th><th>排序</th><th>操作</th></tr>
<asp:Repeater ID="Rep_column" runat="server" OnItemDataBound="Rep_column_ItemDataBound">
<ItemTemplate>
<tr><td><asp:Label ID="Label1" runat="server" Text='<%# Eval("cl_id") %>' /></td>
<td><%# Eval("cl_name") %></td>
<td><asp:Label ID="Lab_attribute" runat="server" Text='<%# Eval("cl_attribute") %>' /></td>
<td><asp:TextBox ID="TextBox1" runat="server" Columns="4" Text='<%# Eval("cl_px") %>' /></td>
<td><a href='art_column_add.aspx?cl_id=<%# Eval("cl_id") %>'>添加子栏目</a>
<a href='art_column_edit.aspx?cl_id=<%# Eval("cl_id") %>'>修改</a>
<asp:LinkButton ID="Link_Del" runat="server" ToolTip='<%# Eval("cl_id") %>' OnClick="Link_Del_Click" OnClientClick="return confirm('删除该栏目及其子栏目?');">删除</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="skin/save.gif" AlternateText="保存排序" OnClick="ImageButton1_Click1" />
</form>
</body>
</html>
