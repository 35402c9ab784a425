<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_singlepage" %>
<%@ Register Src="~/Controls/FormPaging_Rep.ascx" TagName="FormPaging_Rep" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>单页管理</title></head>
<body>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Eval("stitle") %></td><td><%# Eval("spath") %></td>
<td><a href='singlepage_edit.aspx?sid=<%# Eval("sid") %>'>编辑</a> <asp:LinkButton ID="WriteBtn" runat="server" ToolTip='<%# Eval("sid") %>' OnClick="HtmlWrite_Click">生成</asp:LinkButton> <asp:LinkButton ID="DeleteBtn" runat="server" ToolTip='<%# Eval("sid") %>' OnClick="DeleteBtn_Click">删除</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<uc1:FormPaging_Rep ID="FormPaging_Rep1" runat="server" />
</form>
</body>
</html>
