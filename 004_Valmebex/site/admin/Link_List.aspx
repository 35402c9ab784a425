<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Link_List" %>
<%@ Register Src="~/Controls/FormPaging_Rep.ascx" TagName="FormPaging_Rep" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>友情连接</title></head>
<body>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Eval("link_name") %></td><td><%# Eval("link_url") %></td><td><%# Eval("link_px") %></td>
<td><a href='Link_Update.aspx?lid=<%# Eval("link_id") %>'>修改</a> <asp:LinkButton ID="LinkButton1" runat="server" ToolTip='<%# Eval("link_id") %>' OnClick="LinkButton1_Click">删除</asp:LinkButton></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<uc1:FormPaging_Rep ID="FormPaging_Rep1" runat="server" />
</form>
</body>
</html>
