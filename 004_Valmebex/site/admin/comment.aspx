<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_comment" %>
<%@ Register Src="~/Controls/FormPaging_Rep.ascx" TagName="FormPaging_Rep" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>评论管理</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><th>选择</th><th>文档</th><th>楼</th><th>用户</th><th>内容</th><th>时间</th><th>IP</th></tr>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate>
<tr><td><asp:CheckBox ID="Check_Select" runat="server" ToolTip='<%# Eval("comid") %>' /></td>
<td><a href='/comment.aspx?docid=<%# Eval("docid") %>' target="_blank"><%# Server.HtmlEncode(Eval("title").ToString()) %></a></td>
<td><%# Eval("lou") %></td><td><%# Server.HtmlEncode(Eval("username").ToString()) %></td>
<td><%# Server.HtmlEncode(Eval("content").ToString()) %></td><td><%# Eval("writetime") %></td><td><%# Eval("ip") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<uc1:FormPaging_Rep ID="FormPaging_Rep1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
文档ID <asp:TextBox ID="txtdocid" runat="server" Columns="6" /><asp:Button ID="Button2" runat="server" Text="删除该文档的全部评论" OnClick="Button2_Click" />
</form>
</body>
</html>
