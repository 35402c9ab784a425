<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_articlelist" %>
<%@ Register Src="~/Controls/FormPaging_Rep.ascx" TagName="FormPaging_Rep" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>我的文章</title></head>
<body>
<form id="form1" runat="server">
<p>标题: <asp:TextBox ID="keyword" runat="server" /> <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" /></p>
<table>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Eval("docid") %></td><td><%# Eval("title") %></td><td><%# Eval("writertime") %></td><td><%# Convert.ToBoolean(Eval("audit")) ? "已审核" : "审核中" %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
<uc1:FormPaging_Rep ID="FormPaging_Rep1" runat="server" />
</form>
</body>
</html>
