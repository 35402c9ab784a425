<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="Valmebex.Web.model_article_add" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>发布文章</title></head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>标题</td><td><asp:TextBox ID="doctitle" runat="server" Columns="50" /> 颜色 <asp:TextBox ID="getcolor" runat="server" Columns="8" /></td></tr>
<tr><td>属性</td><td><asp:CheckBox ID="head" runat="server" Text="头条" /><asp:CheckBox ID="map" runat="server" Text="图片" /><asp:CheckBox ID="flash" runat="server" Text="幻灯" /><asp:CheckBox ID="commend" runat="server" Text="推荐" /></td></tr>
<tr><td>栏目</td><td><asp:DropDownList ID="Drop_column" runat="server" /></td></tr>
<tr><td>缩略图</td><td><input type="text" id="thumbnail" runat="server" size="40" />
<a href="#" onclick="window.open('tupian_upload.aspx','up','width=500,height=400');return false;">上传</a>
<a href="#" onclick="window.open('tupian_select.aspx','sel','width=500,height=400');return false;">选择</a>
<a href="#" onclick="window.open('Image_upload.aspx','img','width=500,height=400');return false;">上传图片(水印)</a></td></tr>
<tr><td>作者</td><td><asp:TextBox ID="author" runat="server" /><asp:DropDownList ID="Drop_author" runat="server" onchange="document.getElementById('author').value=this.value;" /></td></tr>
<tr><td>来源</td><td><asp:TextBox ID="source" runat="server" /><asp:DropDownList ID="Drop_source" runat="server" onchange="document.getElementById('source').value=this.value;" /></td></tr>
<tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /></td></tr>
<tr><td>评论</td><td><asp:CheckBox ID="comment" runat="server" Text="允许评论" Checked="true" /></td></tr>
<tr><td>生成</td><td><input type="radio" id="html_true" name="html" value="1" runat="server" />静态 <input type="radio" id="html_false" name="html" value="0" runat="server" checked="true" />动态</td></tr>
<tr><td>点击数</td><td><asp:TextBox ID="click" runat="server" Text="0" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="click" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="keywords" runat="server" /></td></tr>
<tr><td>摘要</td><td><asp:TextBox ID="intro" runat="server" TextMode="MultiLine" /></td></tr>
</table>
<asp:ImageButton ID="bt_save" runat="server" ImageUrl="skin/save.gif" AlternateText="保存" OnClick="bt_save_Click" />
</form>
</body>
</html>
