<%@ Control Language="C#" AutoEventWireup="true" Inherits="Controls_FormPaging_Rep" %>
共 <asp:Label ID="RowCount" runat="server" /> 条 第 <asp:Label ID="PeIndex" runat="server" />/<asp:Label ID="PageRowCount" runat="server" /> 页
<asp:LinkButton ID="Index" runat="server" OnClick="Index_Click">首页</asp:LinkButton>
<asp:LinkButton ID="OnIndex" runat="server" OnClick="OnIndex_Click">上一页</asp:LinkButton>
<asp:LinkButton ID="UnderIndex" runat="server" OnClick="UnderIndex_Click">下一页</asp:LinkButton>
<asp:LinkButton ID="FinallyIndex" runat="server" OnClick="FinallyIndex_Click">尾页</asp:LinkButton>
转到 <asp:TextBox ID="TurnIndex" runat="server" Columns="3" /> 页 <asp:Button ID="Button1" runat="server" Text="转" OnClick="Button1_Click" />
