<%@ Page Language="C#" AutoEventWireup="true" Inherits="search_search" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索</title></head>
<body>
<form action="search.aspx" method="get"><input type="text" name="kw" /><input type="hidden" name="page" value="1" /><input type="submit" value="搜索" /></form>
<p>共 <asp:Label ID="searchtotal" runat="server" /> 条, 用时 <asp:Label ID="searchtime" runat="server" /></p>
<ul>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><li><a href="<%# Eval("url") %>"><%# Eval("title") %></a> <%# Eval("writertime") %></li>
</ItemTemplate></asp:Repeater>
</ul>
<div id="FormPage" runat="server"></div>
</body>
</html>
