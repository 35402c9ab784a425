<%@ Page Language="C#" AutoEventWireup="true" Inherits="Left" %>
<html>
<head><meta charset="utf-8" /><title>menu</title></head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Rep_Menu" runat="server" OnItemDataBound="Rep_Menu_ItemDataBound">
<ItemTemplate>
<h4><%# Eval("m_name") %></h4>
<ul>
<asp:Repeater ID="Rep_sub" runat="server">
<ItemTemplate><li><a href="<%# Eval("m_url") %>" target="main"><%# Eval("m_name") %></a></li></ItemTemplate>
</asp:Repeater>
</ul>
</ItemTemplate>
</asp:Repeater>
</form>
</body>
</html>
