<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_art_column_tree" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>栏目树</title></head>
<body>
<form id="form1" runat="server">
<asp:RadioButtonList ID="RadioSelect" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">添加子栏目</asp:ListItem>
<asp:ListItem Value="1">修改栏目</asp:ListItem>
<asp:ListItem Value="2">删除栏目</asp:ListItem>
<asp:ListItem Value="3">添加文章</asp:ListItem>
</asp:RadioButtonList>
<asp:TreeView ID="ColumnTree" runat="server" OnSelectedNodeChanged="ColumnTree_SelectedNodeChanged" />
</form>
</body>
</html>
