<%@ Page Language="C#" AutoEventWireup="true" Inherits="member_register" %>
<html>
<head><meta charset="utf-8" /><title>会员注册</title></head>
<body>
<p>用户名: <input id="u_name" onblur="check('username', this.value, 'm_name')" /> <span id="m_name"></span></p>
<p>密码: <input type="password" id="u_pass" /></p>
<p>确认密码: <input type="password" id="u_pass2" /></p>
<p>昵称: <input id="nicheng" /></p>
<p>邮箱: <input id="u_mail" onblur="check('mail', this.value, 'm_mail')" /> <span id="m_mail"></span></p>
<p><input type="button" value="注册" onclick="reg()" /> <a href="login.aspx">登录</a></p>
<script>
function v(id) { return document.getElementById(id).value; }
function post(data, cb) { var x = new XMLHttpRequest(); x.open('POST', 'register.aspx', true); x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.onload = function () { cb(x.responseText); }; x.send(data); }
function check(name, value, span) { if (value) post(name + '=' + encodeURIComponent(value), function (t) { document.getElementById(span).innerHTML = t == 'true' ? '可以使用' : '已被使用'; }); }
function reg() {
  if (!v('u_name') || !v('u_pass') || !v('u_mail')) { alert('请填写用户名、密码和邮箱!'); return; }
  if (v('u_pass') != v('u_pass2')) { alert('两次输入的密码不一致!'); return; }
  var d = ['u_name', 'u_pass', 'nicheng', 'u_mail'].map(function (k) { return k + '=' + encodeURIComponent(v(k)); }).join('&');
  post('username=' + encodeURIComponent(v('u_name')), function (n) {
    if (n != 'true') { alert('用户名已被使用!'); return; }
    post('mail=' + encodeURIComponent(v('u_mail')), function (m) {
      if (m != 'true') { alert('邮箱已被使用!'); return; }
      post(d, function (t) { if (t == '1') { alert('注册成功!'); location.href = 'login.aspx'; } else alert('注册失败!'); });
    });
  });
}
</script>
</body>
</html>
