<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="admin_ad" %>
<%@ Register Src="~/Controls/FormPaging.ascx" TagName="FormPaging" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>广告管理</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:GridView ID="GridView_ad" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanging="GridView_ad_SelectedIndexChanging" OnRowEditing="GridView_ad_RowEditing" OnRowDeleting="GridView_ad_RowDeleting">
<Columns>
<asp:BoundField DataField="adid" HeaderText="编号" />
<asp:BoundField DataField="acname" HeaderText="分类" />
<asp:BoundField DataField="adletter" HeaderText="文字" />
<asp:BoundField DataField="adurl" HeaderText="链接" />
<asp:CommandField ShowSelectButton="True" SelectText="查看" ShowEditButton="True" ShowDeleteButton="True" />
</Columns>
</asp:GridView>
<uc1:FormPaging ID="FormPaging1" runat="server" />
<table id="edittab" runat="server"><tr><td>
<asp:HiddenField ID="adid" runat="server" />
广告分类 <asp:DropDownList ID="Drop_adclass" runat="server" /><br />
文字 <asp:TextBox ID="txt_letter" runat="server" /><br />
图片 <asp:TextBox ID="txt_pic" runat="server" /> <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="btn_save" runat="server" Text="上传" OnClick="btn_save_Click" /><br />
JS代码 <asp:TextBox ID="txt_js" runat="server" TextMode="MultiLine" /><br />
链接地址 <asp:TextBox ID="txt_url" runat="server" /><br />
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="保存" OnClick="ImageButton1_Click" />
</td></tr></table>
</form>
</body>
</html>
