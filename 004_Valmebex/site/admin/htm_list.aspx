<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_htm_list" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>生成栏目页</title></head>
<body>
<form id="form1" runat="server">
<asp:ListBox ID="Column_List" runat="server" SelectionMode="Multiple" Rows="10" /><br />
<asp:RadioButtonList ID="Radio_Parent" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">仅所选栏目</asp:ListItem><asp:ListItem Value="1">包含子栏目</asp:ListItem></asp:RadioButtonList>
最多生成 <asp:TextBox ID="txtcount" runat="server" Text="100" /> 页<br />
<asp:Button ID="Button1" runat="server" Text="生成栏目页" OnClick="Button1_Click" />
<asp:Label ID="Lab_info" runat="server" />
</form>
</body>
</html>
