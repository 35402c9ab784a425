<%@ Page Language="C#" AutoEventWireup="true" Inherits="comment" %>
<%@ Register Src="~/Controls/FormPaging_Rep.ascx" TagName="FormPaging_Rep" TagPrefix="uc1" %>
<html>
<head runat="server"><meta charset="utf-8" /><title>评论</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:HyperLink ID="cont_title" runat="server" /></h3>
<input type="hidden" id="Hiddendocid" runat="server" />
<p>评论数: <span id="num"></span></p>
<asp:Repeater ID="Rep_Comment" runat="server">
<ItemTemplate>
<p>第<%# Eval("lou") %>楼 <%# Server.HtmlEncode(Eval("username").ToString()) %> <%# Eval("writetime") %><br />
<%# Server.HtmlEncode(Eval("content").ToString()) %><br />
<a href="javascript:sa(<%# Eval("comid") %>,'s')">支持</a>(<span id="s<%# Eval("comid") %>"><%# Eval("support") %></span>)
<a href="javascript:sa(<%# Eval("comid") %>,'a')">反对</a>(<span id="a<%# Eval("comid") %>"><%# Eval("against") %></span>)</p>
</ItemTemplate>
</asp:Repeater>
<uc1:FormPaging_Rep ID="FormPaging_Rep1" runat="server" />
<p>昵称: <input id="c_name" /></p>
<p><textarea id="c_content" rows="5" cols="50"></textarea></p>
<p><input type="button" value="发表评论" onclick="add()" /></p>
<script>
function post(data, cb) { var x = new XMLHttpRequest(); x.open('POST', location.href, true); x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded'); x.onload = function () { cb(x.responseText); }; x.send(data); }
var docid = document.getElementById('Hiddendocid').value;
function count() { post('type=1&docid=' + docid, function (t) { document.getElementById('num').innerHTML = t; }); }
function add() { post('type=0&docid=' + docid + '&username=' + encodeURIComponent(document.getElementById('c_name').value) + '&content=' + encodeURIComponent(document.getElementById('c_content').value), function (t) { alert(t); location.reload(); }); }
function sa(id, s) { post('comid=' + id + '&sa=' + s, function (t) { document.getElementById(s + id).innerHTML = t; }); }
count();
</script>
</form>
</body>
</html>
