<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserDetails.aspx.cs" Inherits="Velsavex.BTS.SysSetup.UserDetails" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>个人信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>姓名：</td><td><asp:Label ID="lblUserName" runat="server" /></td></tr>
            <tr><td>部门：</td><td><asp:Label ID="lblDept" runat="server" /></td></tr>
            <tr><td>登录名：</td><td><asp:Label ID="lblLoginName" runat="server" /></td></tr>
            <tr><td>角色：</td><td><asp:Label ID="lblRole" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:Label ID="lblPassword" runat="server" /></td></tr>
            <tr><td>职位：</td><td><asp:Label ID="lblPosi" runat="server" /></td></tr>
        </table>
    </form>
</body>
</html>
