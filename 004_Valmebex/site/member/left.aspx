<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_left" %>
<html>
<head><meta charset="utf-8" /><title>menu</title></head>
<body>
<asp:Repeater ID="Rep_parent" runat="server" OnItemDataBound="Rep_parent_ItemDataBound">
<ItemTemplate>
<h4><%# Eval("mname") %></h4>
<ul>
<asp:Repeater ID="Rep_sub" runat="server">
<ItemTemplate><li><a href="<%# Eval("murl") %>" target="right"><%# Eval("mname") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
</ItemTemplate>
</asp:Repeater>
</body>
</html>
