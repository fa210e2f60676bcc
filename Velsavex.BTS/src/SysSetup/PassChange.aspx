<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PassChange.aspx.cs" Inherits="Velsavex.BTS.SysSetup.PassChange" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>新密码：<asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" /></p>
        <p>确认新密码：<asp:TextBox ID="txtUserPassConfire" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnOK" runat="server" Text="确定" OnClick="btnOK_Click" />
    </form>
</body>
</html>
