<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_model_document_attribute" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文档属性</title></head>
<body>
<form id="form1" runat="server">
<table>
<asp:Repeater ID="Repeater1" runat="server" ClientIDMode="AutoID">
<ItemTemplate>
<tr><td>文档 <span id="docid" runat="server" InnerText='<%# Eval("docid") %>' /></td>
<td><asp:CheckBoxList ID="CheckBoxList_Att" runat="server" RepeatDirection="Horizontal">
<asp:ListItem>头条</asp:ListItem><asp:ListItem>图片</asp:ListItem><asp:ListItem>幻灯</asp:ListItem><asp:ListItem>推荐</asp:ListItem>
</asp:CheckBoxList></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
