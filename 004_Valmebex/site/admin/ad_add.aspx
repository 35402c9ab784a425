<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="admin_ad_add" %>
<html>
<head><meta charset="utf-8" /><title>添加广告</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
广告分类 <asp:DropDownList ID="Drop_adclass" runat="server" /><br />
文字 <asp:TextBox ID="txt_letter" runat="server" /><br />
图片 <asp:TextBox ID="txt_pic" runat="server" /> <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="btn_save" runat="server" Text="上传" OnClick="btn_save_Click" /><br />
JS代码 <asp:TextBox ID="txt_js" runat="server" TextMode="MultiLine" /><br />
链接地址 <asp:TextBox ID="txt_url" runat="server" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
