<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="tougao" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head><meta charset="utf-8" /><title>投稿</title></head>
<body>
<form id="form1" runat="server">
<p>标题: <asp:TextBox ID="doctitle" runat="server" /></p>
<p>栏目: <asp:DropDownList ID="Drop_column" runat="server" /></p>
<p>作者: <asp:TextBox ID="author" runat="server" /> 来源: <asp:TextBox ID="source" runat="server" /></p>
<p>缩略图: <input type="text" id="thumbnail" runat="server" /></p>
<p>简介: <asp:TextBox ID="intro" runat="server" TextMode="MultiLine" /></p>
<FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" />
<p>验证码: <asp:TextBox ID="Check_code" runat="server" /> <img src="/SCard/CheckCode.aspx" alt="验证码" onclick="this.src='/SCard/CheckCode.aspx?'+Math.random()" /></p>
<p><asp:ImageButton ID="bt_save" runat="server" AlternateText="投稿" OnClick="bt_save_Click" /></p>
</form>
</body>
</html>
