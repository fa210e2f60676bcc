<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserInfoEdit.aspx.cs" Inherits="Velsavex.BTS.SysSetup.UserInfoEdit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑用户</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>姓名：</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
            <tr><td>部门：</td><td><asp:TextBox ID="txtUserDept" runat="server" /></td></tr>
            <tr><td>登录名：</td><td><asp:TextBox ID="txtUserLoginName" runat="server" /></td></tr>
            <tr><td>角色：</td><td><asp:DropDownList ID="ddlRole" runat="server" /></td></tr>
            <tr><td>密码：</td><td><asp:TextBox ID="txtUserPass" runat="server" /></td></tr>
            <tr><td>职位：</td><td><asp:TextBox ID="txtUserPosi" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
        <asp:Button ID="btnCancel" runat="server" Text="取消" OnClick="btnCancel_Click" />
    </form>
</body>
</html>
