<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_sys_affiche_add" ValidateRequest="false" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<html>
<head><meta charset="utf-8" /><title>添加公告</title></head>
<body>
<form id="form1" runat="server">
标题 <asp:TextBox ID="aff_title" runat="server" /><br />
发布人 <asp:TextBox ID="aff_user" runat="server" /><br />
<FCKeditorV2:FCKeditor ID="aff_content" runat="server" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
