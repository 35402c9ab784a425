<%@ Page Language="C#" %>
<html>
<head><meta charset="utf-8" /><title>会员中心</title></head>
<frameset cols="180,*">
  <frame src="left.aspx" name="left" />
  <frame src="right.aspx" name="right" />
</frameset>
</html>
