<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BugEdit.aspx.cs" Inherits="Velsavex.BTS.BugInfo.BugEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑Bug</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Bug名称：</td><td><asp:TextBox ID="txtBugName" runat="server" /></td></tr>
            <tr><td>类型：</td><td><asp:DropDownList ID="ddlType" runat="server" /></td></tr>
            <tr><td>等级：</td><td><asp:DropDownList ID="ddlLevel" runat="server" /></td></tr>
            <tr><td>状态：</td><td><asp:DropDownList ID="ddlStatu" runat="server" /></td></tr>
            <tr><td>项目：</td><td><asp:DropDownList ID="ddlProj" runat="server" /></td></tr>
            <tr><td>描述：</td><td><asp:TextBox ID="txtBugDetail" runat="server" TextMode="MultiLine" Rows="8" /></td></tr>
        </table>
        <asp:ImageButton ID="imgBugSumbit" runat="server" AlternateText="提交" OnClick="imgBugSumbit_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
