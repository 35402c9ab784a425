<%@ Page Language="C#" AutoEventWireup="true" Inherits="admin_htm_tags_intro" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>标签说明</title></head>
<body>
<form id="form1" runat="server">
<table border="1">
<tr><th>标签</th><th>说明</th></tr>
<tr><td>{fm:webname} {fm:weburl} {fm:banquan} {fm:beian}</td><td>网站名称、网址、版权、备案号(网站设置)</td></tr>
<tr><td>{fm:title} {fm:keyword} {fm:intro}</td><td>本页的标题、关键字、简介: 首页为网站的, 栏目页为栏目的, 内容页为文档的, 单页为单页的</td></tr>
<tr><td>{fm:content}</td><td>内容(内容页、单页)</td></tr>
<tr><td>{fm:author} {fm:source} {fm:time} {fm:docid} {fm:colname}</td><td>作者、来源、发布时间、文档ID、栏目名称(内容页)</td></tr>
<tr><td>{fm:list colid="N" count="M"}…{/fm:list}</td><td>栏目 N 最新 M 篇已审核文档(不写 colid 为所有栏目); 其中用 [title] [url] [time] [intro]</td></tr>
<tr><td>{fm:page count="N"}…{/fm:page}</td><td>列表页: 本页的已审核文档, 每页 N 篇; 其中用 [title] [url] [time] [intro]</td></tr>
<tr><td>{fm:pagelist}</td><td>列表页: 各列表页的链接</td></tr>
</table>
</form>
</body>
</html>
