<%@ Page Language="C#" AutoEventWireup="true" Inherits="SCard.ValidateCode" %>
