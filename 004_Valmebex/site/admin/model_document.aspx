<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_model_article_list" %>
<%@ Register Src="~/Controls/FormPaging_Rep.ascx" TagName="FormPaging_Rep" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>文档管理</title></head>
<body>
<form id="form1" runat="server">
<div>
<asp:DropDownList ID="Drop_attribute" runat="server" AutoPostBack="true" OnSelectedIndexChanged="Drop_attribute_SelectedIndexChanged">
<asp:ListItem Value="">按属性</asp:ListItem><asp:ListItem Value="head=1">头条</asp:ListItem><asp:ListItem Value="map=1">图片</asp:ListItem><asp:ListItem Value="flash=1">幻灯</asp:ListItem><asp:ListItem Value="commend=1">推荐</asp:ListItem><asp:ListItem Value="audit=0">未审核</asp:ListItem><asp:ListItem Value="html=1">静态</asp:ListItem>
</asp:DropDownList>
关键字 <asp:TextBox ID="keyword" runat="server" /><asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<asp:DropDownList ID="Drop_Cn1" runat="server" /><asp:Button ID="Button3" runat="server" Text="按栏目" OnClick="Button3_Click1" />
<input type="text" id="txt_time1" runat="server" size="10" />至<input type="text" id="txt_time2" runat="server" size="10" /><asp:Button ID="Button2" runat="server" Text="按时间" OnClick="Button2_Click" />
</div>
<table>
<tr><th>选择</th><th>ID</th><th>标题</th><th>栏目</th><th>时间</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
<ItemTemplate>
<tr><td><asp:CheckBox ID="Check_Select" runat="server" /><asp:HiddenField ID="Fielddocid" runat="server" Value='<%# Eval("docid") %>' /></td>
<td><%# Eval("docid") %></td><td><%# Server.HtmlEncode(Eval("title").ToString()) %></td>
<td><asp:Label ID="Lab_cname" runat="server" /></td><td><%# Eval("writertime") %></td>
<td><asp:HyperLink ID="proview" runat="server" Target="_blank">预览</asp:HyperLink>
<asp:LinkButton ID="LinkButton1" runat="server" ToolTip='<%# Eval("docid") %>' OnClick="LinkButton1_Click">修改</asp:LinkButton>
<asp:LinkButton ID="del" runat="server" ToolTip='<%# Eval("docid") %>' OnClick="del_Click" OnClientClick="return confirm('删除该文档?');">删除</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<uc1:FormPaging_Rep ID="FormPaging_Rep1" runat="server" />
<div>
<asp:Button ID="delete" runat="server" Text="删除所选" OnClick="delete_Click" OnClientClick="return confirm('删除所选文档?');" />
<asp:Button ID="bt_audit" runat="server" Text="审核所选" OnClick="bt_audit_Click" />
<asp:DropDownList ID="Drop_Col" runat="server" /><asp:Button ID="Bt_ColUp" runat="server" Text="移动到栏目" OnClick="Bt_ColUp_Click" />
<asp:Button ID="Button4" runat="server" Text="生成静态" OnClick="Button4_Click" />
<asp:Button ID="Button5" runat="server" Text="设置属性" OnClick="Button5_Click" />
</div>
</form>
</body>
</html>
