<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Velsavex.BTS._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Velsavex BTS 登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Velsavex BTS 缺陷跟踪系统</h2>
        <p>用户名：<asp:TextBox ID="txtUserLoginName" runat="server" /></p>
        <p>密&nbsp;&nbsp;码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
        <p>
            <asp:ImageButton ID="ImageButton1" runat="server" AlternateText="登录" OnClick="ImageButton1_Click" />
            <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="重置" />
        </p>
    </form>
</body>
</html>
