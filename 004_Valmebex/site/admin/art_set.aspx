<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_art_set" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>附件设置</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>上传目录</td><td><asp:TextBox ID="txt_path" runat="server" /></td></tr>
<tr><td>允许类型</td><td><asp:TextBox ID="txt_type" runat="server" /> (用 | 分隔)</td></tr>
<tr><td>大小上限</td><td><asp:TextBox ID="txt_size" runat="server" /> KB</td></tr>
<tr><td>水印</td><td><input type="radio" id="Radio8" name="tr_fs" value="true" runat="server" />开启 <input type="radio" id="Radio9" name="tr_fs" value="false" runat="server" />关闭</td></tr>
<tr><td>水印方式</td><td><input type="radio" id="Radio6" name="wz_tp" value="文字" runat="server" />文字 <input type="radio" id="Radio7" name="wz_tp" value="图片" runat="server" />图片</td></tr>
<tr><td>水印文字</td><td><asp:TextBox ID="txt_wenzi" runat="server" /></td></tr>
<tr><td>文字颜色</td><td><asp:DropDownList ID="DropColor" runat="server" onchange="if(this.value!='Null')document.getElementById('txtcolor').value=this.value;" /> <asp:TextBox ID="txtcolor" runat="server" /></td></tr>
<tr><td>文字大小</td><td><asp:TextBox ID="txtfontsize" runat="server" /></td></tr>
<tr><td>水印图片</td><td><asp:TextBox ID="txt_img" runat="server" /></td></tr>
<tr><td>水印位置</td><td><asp:RadioButtonList ID="RadioWz" runat="server" RepeatColumns="3" RepeatDirection="Horizontal">
<asp:ListItem Value="1">左上</asp:ListItem><asp:ListItem Value="2">中上</asp:ListItem><asp:ListItem Value="3">右上</asp:ListItem>
<asp:ListItem Value="4">左中</asp:ListItem><asp:ListItem Value="5">正中</asp:ListItem><asp:ListItem Value="6">右中</asp:ListItem>
<asp:ListItem Value="7">左下</asp:ListItem><asp:ListItem Value="8">中下</asp:ListItem><asp:ListItem Value="9">右下</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>缩略图</td><td>宽 <asp:TextBox ID="txt_width" runat="server" Columns="4" /> 高 <asp:TextBox ID="txt_height" runat="server" Columns="4" /></td></tr>
</table>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
