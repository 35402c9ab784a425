<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="admin_htm_temp_edit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑模板</title></head>
<body>
<form id="form1" runat="server">
模板文件: <asp:TextBox ID="temppath" runat="server" /><br />
<asp:TextBox ID="tempcontent" runat="server" TextMode="MultiLine" Rows="30" Columns="100" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
