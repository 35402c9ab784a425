<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.admin_htm_temp_default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>默认模板</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>首页模板</td><td><asp:TextBox ID="txtindex" runat="server" /> <a href="#" onclick="window.open('temp_list.aspx?id=txtindex');return false;">选择</a></td></tr>
<tr><td>封面模板</td><td><asp:TextBox ID="txtdefault" runat="server" /> <a href="#" onclick="window.open('temp_list.aspx?id=txtdefault');return false;">选择</a></td></tr>
<tr><td>列表模板</td><td><asp:TextBox ID="txtlist" runat="server" /> <a href="#" onclick="window.open('temp_list.aspx?id=txtlist');return false;">选择</a></td></tr>
<tr><td>内容模板</td><td><asp:TextBox ID="txtarticle" runat="server" /> <a href="#" onclick="window.open('temp_list.aspx?id=txtarticle');return false;">选择</a></td></tr>
<tr><td>搜索模板</td><td><asp:TextBox ID="txtsearch" runat="server" /> <a href="#" onclick="window.open('temp_list.aspx?id=txtsearch');return false;">选择</a></td></tr>
</table>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
