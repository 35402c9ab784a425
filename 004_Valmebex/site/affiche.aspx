<%@ Page Language="C#" AutoEventWireup="true" Inherits="affiche" %>
<html>
<head><meta charset="utf-8" /><title>公告</title></head>
<body>
<h3><asp:Label ID="afftitle" runat="server" /></h3>
<p><asp:Label ID="affuser" runat="server" /> <asp:Label ID="afftime" runat="server" /></p>
<div><asp:Label ID="affcontent" runat="server" /></div>
<ul>
<asp:Repeater ID="afflist" runat="server">
<ItemTemplate><li><a href="affiche.aspx?aid=<%# Eval("aff_id") %>"><%# Eval("aff_title") %></a> <%# Eval("aff_btime") %></li></ItemTemplate>
</asp:Repeater>
</ul>
</body>
</html>
