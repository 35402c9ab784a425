<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_Link_Update" %>
<html>
<head><meta charset="utf-8" /><title>修改友情连接</title></head>
<body>
<form id="form1" runat="server">
名称 <asp:TextBox ID="TextBox2" runat="server" /><br />
地址 <asp:TextBox ID="TextBox3" runat="server" /><br />
排序 <asp:TextBox ID="TextBox5" runat="server" Text="0" /><br />
类型 <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="False">文字</asp:ListItem><asp:ListItem Value="True">图片</asp:ListItem></asp:RadioButtonList><br />
Logo <asp:TextBox ID="TextBox4" runat="server" /><br />
简介 <asp:TextBox ID="TextBox6" runat="server" TextMode="MultiLine" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
