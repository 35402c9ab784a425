<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_art_so_au_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>作者与来源</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>作者</td><td><asp:ListBox ID="List_author" runat="server" SelectionMode="Multiple" Rows="8" />
<asp:Button ID="Button1" runat="server" Text="删除所选作者" OnClick="Button1_Click" /></td>
<td>来源</td><td><asp:ListBox ID="List_source" runat="server" SelectionMode="Multiple" Rows="8" />
<asp:Button ID="Button3" runat="server" Text="删除所选来源" OnClick="Button3_Click" /></td></tr>
<tr><td>添加作者</td><td><asp:TextBox ID="TextBox1" runat="server" Columns="3" /> 个 <input type="submit" id="Button2" value="显示" runat="server" onserverclick="Button2_ServerClick" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate><div><asp:TextBox ID="txt_auname" runat="server" /></div></ItemTemplate></asp:Repeater></td>
<td>添加来源</td><td><asp:TextBox ID="TextBox2" runat="server" Columns="3" /> 个 <input type="submit" id="Button5" value="显示" runat="server" onserverclick="Button5_ServerClick" />
<asp:Repeater ID="Repeater2" runat="server"><ItemTemplate><div><asp:TextBox ID="txt_soname" runat="server" /></div></ItemTemplate></asp:Repeater></td></tr>
</table>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
