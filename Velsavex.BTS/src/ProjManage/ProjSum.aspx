<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProjSum.aspx.cs" Inherits="Velsavex.BTS.ProjManage.ProjSum" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>项目统计</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <h3>项目统计</h3>
        <asp:HiddenField ID="hfProjID" runat="server" />
    </form>
</body>
</html>
