<%@ Page Language="C#" AutoEventWireup="true" Inherits="install_stall_1" %>
<html>
<head><meta charset="utf-8" /><title>安装</title>
<script type="text/javascript">
function checkcon() {
    var f = function (id) { return encodeURIComponent(document.getElementById(id).value); };
    var x = new XMLHttpRequest();
    x.open("POST", "stall_1.aspx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () {
        if (x.readyState == 4) document.getElementById("conresult").innerHTML = x.responseText == "1" ? "连接成功" : "连接失败";
    };
    x.send("server=" + f("TextBox1") + "&uid=" + f("TextBox2") + "&pwd=" + f("TextBox3") + "&database=" + f("TextBox4"));
}
</script>
</head>
<body>
<form id="form1" runat="server">
<table id="tab_start" runat="server">
<tr><td>数据库服务器</td><td><asp:TextBox ID="TextBox1" runat="server" Text="127.0.0.1" /></td></tr>
<tr><td>数据库用户名</td><td><asp:TextBox ID="TextBox2" runat="server" /></td></tr>
<tr><td>数据库密码</td><td><asp:TextBox ID="TextBox3" runat="server" /></td></tr>
<tr><td>数据库名</td><td><asp:TextBox ID="TextBox4" runat="server" /> <input type="button" value="检测连接" onclick="checkcon()" /> <span id="conresult"></span></td></tr>
<tr><td>管理员用户名</td><td><asp:TextBox ID="TextBox5" runat="server" /></td></tr>
<tr><td>管理员密码</td><td><asp:TextBox ID="TextBox6" runat="server" /></td></tr>
<tr><td>管理员邮箱</td><td><asp:TextBox ID="TextBox7" runat="server" /></td></tr>
<tr><td>网站名称</td><td><asp:TextBox ID="TextBox8" runat="server" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="TextBox9" runat="server" /></td></tr>
<tr><td>网站标题</td><td><asp:TextBox ID="TextBox10" runat="server" /></td></tr>
<tr><td>备案号</td><td><asp:TextBox ID="TextBox11" runat="server" /></td></tr>
<tr><td></td><td><asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click">安装</asp:LinkButton></td></tr>
</table>
<table id="tab_end" runat="server">
<tr><td>安装完成。请删除 install 目录, 然后 <a href="../admin/login.aspx">登录后台</a>。</td></tr>
</table>
</form>
</body>
</html>
