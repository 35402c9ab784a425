<%@ Page Language="C#" %>
<%-- Test fixture, linked into the served output by test.sh only: sets the captcha code of this session. --%>
<% Session["CheckCode"] = Request.QueryString["code"]; Response.Write("ok"); %>
