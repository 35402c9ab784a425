<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索</title></head>
<body>
<form action="search.aspx" method="get"><input type="text" name="kw" /><input type="hidden" name="page" value="1" /><input type="submit" value="搜索" /></form>
</body>
</html>
