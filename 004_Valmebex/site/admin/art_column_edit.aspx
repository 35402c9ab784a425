<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_art_class_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改栏目</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>栏目ID</td><td><asp:Label ID="Lab_id" runat="server" /></td></tr>
<tr><td>上级栏目</td><td><asp:DropDownList ID="Drop_parent" runat="server" Enabled="false" /></td></tr>
<tr><td>栏目名称</td><td><asp:TextBox ID="cl_name" runat="server" /></td></tr>
<tr><td>允许投稿</td><td><asp:RadioButtonList ID="Radio_tg" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="true">是</asp:ListItem><asp:ListItem Value="false">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>导航显示</td><td><asp:RadioButtonList ID="Radio_xs" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="true">是</asp:ListItem><asp:ListItem Value="false">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>存放目录</td><td><asp:RadioButtonList ID="Radio_location" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="true">相对于</asp:ListItem><asp:ListItem Value="false">站点根目录</asp:ListItem></asp:RadioButtonList>
<asp:Label ID="parentpath" runat="server" /><asp:TextBox ID="cl_path" runat="server" /></td></tr>
<tr><td>栏目属性</td><td><asp:RadioButtonList ID="Radio_attribute" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">列表栏目</asp:ListItem><asp:ListItem Value="1">封面栏目</asp:ListItem><asp:ListItem Value="2">外部链接</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>栏目选项</td><td><asp:RadioButtonList ID="Radio_options" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">静态</asp:ListItem><asp:ListItem Value="1">动态</asp:ListItem><asp:ListItem Value="2">不生成文件</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>封面模板</td><td><asp:TextBox ID="txt_temp_index" runat="server" /></td></tr>
<tr><td>列表模板</td><td><asp:TextBox ID="txt_temp_list" runat="server" /></td></tr>
<tr><td>内容模板</td><td><asp:TextBox ID="txt_temp_cont" runat="server" /></td></tr>
<tr><td>默认页</td><td><asp:TextBox ID="def" runat="server"/></td></tr>
<tr><td>列表命名</td><td><asp:TextBox ID="txt_list" runat="server"/></td></tr>
<tr><td>文章命名</td><td><asp:TextBox ID="txt_content" runat="server"/></td></tr>
<tr><td>链接地址</td><td><asp:TextBox ID="cl_url" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="cl_keyword" runat="server" /></td></tr>
<tr><td>栏目说明</td><td><asp:TextBox ID="cl_intro" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="cl_px" runat="server"/></td></tr>
</table>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
