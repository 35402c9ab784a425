<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valmebex.Web.admin_tupian_upload" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传缩略图</title>
<script>function ok(v) { if (v) { window.opener.document.getElementById('thumbnail').value = v; window.close(); } }</script></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:FileUpload ID="FileUpload1" runat="server" />
<div><input type="radio" name="size" value="default" checked="checked" />120x120
<input type="radio" id="Radio_Set" name="size" value="set" runat="server" />设置的大小
<input type="radio" id="Radio_Customize" name="size" value="custom" runat="server" />自定义 宽<input type="text" id="txt_width" runat="server" size="4" />高<input type="text" id="txt_height" runat="server" size="4" />
<input type="radio" id="Radio_cause" name="size" value="cause" runat="server" />原图大小</div>
<asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
<div><asp:Label ID="Label1" runat="server" /><img id="Image1" runat="server" src="skin/image.gif" alt="" /></div>
<input type="hidden" id="Hidden1" runat="server" />
<input type="button" value="确定" onclick="ok(document.getElementById('Hidden1').value)" />
</form>
</body>
</html>
