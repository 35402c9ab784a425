<%@ Page Language="C#" AutoEventWireup="true" Inherits="install_Default" %>
<html>
<head><meta charset="utf-8" /><title>安装向导</title></head>
<body>
<h3>安装向导</h3>
<p>安装前请准备好 MariaDB 数据库的地址、用户名、密码和数据库名。</p>
<p><a href="stall_1.aspx">开始安装</a></p>
</body>
</html>
