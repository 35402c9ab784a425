<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.admin_Image_upload" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传图片</title>
<script>function ok(v) { if (v) { window.opener.document.getElementById('thumbnail').value = v; window.close(); } }</script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:FileUpload ID="imgupload" runat="server" /><asp:Button ID="upload" runat="server" Text="上传" OnClick="upload_Click" />
<div><img id="imglook" runat="server" src="skin/image.gif" alt="" /></div>
<input type="hidden" id="imgpath" runat="server" />
<input type="button" value="确定" onclick="ok(document.getElementById('imgpath').value)" />
</form>
</body>
</html>
