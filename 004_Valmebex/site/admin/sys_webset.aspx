<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.Admin_sys_webset" %>
<html>
<head><meta charset="utf-8" /><title>系统基本设置</title></head>
<body>
<form id="form1" runat="server">
网站名称 <asp:TextBox ID="webname" runat="server" /><br />
网站地址 <asp:TextBox ID="weburl" runat="server" /><br />
首页标题 <asp:TextBox ID="indexname" runat="server" /><br />
上传路径 <asp:TextBox ID="uppath" runat="server" /><br />
关键字 <asp:TextBox ID="web_keyword" runat="server" /><br />
网站简介 <asp:TextBox ID="web_intro" runat="server" TextMode="MultiLine" /><br />
版权信息 <asp:TextBox ID="banquan" runat="server" TextMode="MultiLine" /><br />
备案号 <asp:TextBox ID="beian" runat="server" /><br />
静态路径 <asp:TextBox ID="html" runat="server" /><br />
会员注册 <asp:RadioButtonList ID="member" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="true">开启</asp:ListItem><asp:ListItem Value="false">关闭</asp:ListItem></asp:RadioButtonList><br />
投稿 <asp:RadioButtonList ID="tougao" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="true">开启</asp:ListItem><asp:ListItem Value="false">关闭</asp:ListItem></asp:RadioButtonList><br />
<asp:ImageButton ID="btn_save" runat="server" AlternateText="保存" OnClick="btn_save_Click" />
</form>
</body>
</html>
