<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BugDetails.aspx.cs" Inherits="Velsavex.BTS.BugInfo.BugDetails" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bug详细</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Bug名称：</td><td><asp:Label ID="lblBugName" runat="server" /></td></tr>
            <tr><td>类型：</td><td><asp:Label ID="lblBugType" runat="server" /></td></tr>
            <tr><td>等级：</td><td><asp:Label ID="lblBugLevel" runat="server" /></td></tr>
            <tr><td>状态：</td><td><asp:Label ID="lblBugStatu" runat="server" /></td></tr>
            <tr><td>提交人：</td><td><asp:Label ID="lblBugOrigin" runat="server" /></td></tr>
            <tr><td>负责人：</td><td><asp:Label ID="lblBugPrinci" runat="server" /></td></tr>
            <tr><td>项目：</td><td><asp:Label ID="lblBugProj" runat="server" /></td></tr>
            <tr><td>描述：</td><td><asp:TextBox ID="txtBugDetail" runat="server" TextMode="MultiLine" Rows="8" ReadOnly="true" /></td></tr>
            <tr><td>时间：</td><td><asp:Label ID="lblBugTime" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnCancel" runat="server" Text="返回" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
