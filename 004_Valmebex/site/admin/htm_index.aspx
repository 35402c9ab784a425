<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_htm_index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成首页</title></head>
<body>
<form id="form1" runat="server">
首页模板: <asp:TextBox ID="temp_index" runat="server" /> <a href="#" onclick="window.open('temp_list.aspx?id=temp_index');return false;">选择</a>
<asp:Button ID="Button1" runat="server" Text="生成首页" OnClick="Button1_Click" />
<asp:Label ID="Lab_info" runat="server" />
</form>
</body>
</html>
