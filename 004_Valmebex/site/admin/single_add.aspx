<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_single_add" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head><meta charset="utf-8" /><title>添加单页</title></head>
<body>
<form id="form1" runat="server">
标题 <asp:TextBox ID="stitle" runat="server" /><br />
关键字 <asp:TextBox ID="skeywords" runat="server" /><br />
简介 <asp:TextBox ID="sintro" runat="server" TextMode="MultiLine" /><br />
模板 <asp:TextBox ID="stemplates" runat="server" /><br />
路径 <asp:TextBox ID="spath" runat="server" /><br />
<FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
