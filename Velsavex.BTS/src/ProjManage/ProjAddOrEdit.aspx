<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProjAddOrEdit.aspx.cs" Inherits="Velsavex.BTS.ProjManage.ProjAddOrEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>项目信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>项目名称：</td><td><asp:TextBox ID="txtProjName" runat="server" /></td></tr>
            <tr><td>版本：</td><td><asp:TextBox ID="txtProjEdit" runat="server" /></td></tr>
            <tr><td>项目经理：</td><td><asp:DropDownList ID="ddlProjPM" runat="server" /></td></tr>
            <tr><td>描述：</td><td><asp:TextBox ID="txtProjDescrip" runat="server" TextMode="MultiLine" Rows="5" /></td></tr>
        </table>
        <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
