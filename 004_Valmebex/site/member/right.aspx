<%@ Page Language="C#" %>
<html>
<head><meta charset="utf-8" /><title>会员中心</title></head>
<body>
<p>欢迎来到会员中心!</p>
</body>
</html>
