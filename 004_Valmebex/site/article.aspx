<%@ Page Language="C#" AutoEventWireup="true" Inherits="article_view" %>
