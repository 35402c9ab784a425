<%@ Page Language="C#" AutoEventWireup="true" Inherits="Admin_sys_login" %>
<%@ Register Src="~/Controls/FormPaging.ascx" TagName="FormPaging" TagPrefix="uc1" %>
<html>
<head><meta charset="utf-8" /><title>登录记录</title></head>
<body>
<form id="form1" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="lo_id">
<Columns>
<asp:TemplateField><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="lo_user" HeaderText="用户" />
<asp:BoundField DataField="lo_ip" HeaderText="IP" />
<asp:BoundField DataField="lo_time" HeaderText="时间" />
</Columns>
</asp:GridView>
<uc1:FormPaging ID="FormPaging1" runat="server" />
<asp:Button ID="Button1" runat="server" Text="删除所选" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="清空记录" OnClick="Button2_Click" OnClientClick="return confirm('确定清空全部登录记录?');" />
</form>
</body>
</html>
