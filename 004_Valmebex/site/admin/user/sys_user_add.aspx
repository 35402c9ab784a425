<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_sys_user_add" %>
<html>
<head><meta charset="utf-8" /><title>添加用户</title>
<script>
function checkName(box) {
  var x = new XMLHttpRequest();
  x.open("POST", "sys_user_add.aspx", true);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.onreadystatechange = function () {
    if (x.readyState == 4) document.getElementById("namecheck").innerHTML = x.responseText == "true" ? "可以使用" : "该用户名已存在";
  };
  x.send("value=" + encodeURIComponent(box.value));
}
</script>
</head>
<body>
<form id="form1" runat="server">
<p>用户名 <asp:TextBox ID="txt_name" runat="server" onblur="checkName(this)" /> <span id="namecheck"></span></p>
<p>密码 <asp:TextBox ID="txt_pass" runat="server" TextMode="Password" /></p>
<p>昵称 <asp:TextBox ID="txt_nichen" runat="server" /></p>
<p>邮箱 <asp:TextBox ID="txt_email" runat="server" /></p>
<p>角色 <asp:DropDownList ID="drop_role" runat="server" /></p>
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/admin/skin/save.gif" AlternateText="保存" OnClick="ImageButton1_Click" OnClientClick="return document.getElementById('namecheck').innerHTML != '该用户名已存在';" />
</form>
</body>
</html>
