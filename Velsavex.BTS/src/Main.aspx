<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="Velsavex.BTS.Main" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Velsavex BTS</title>
</head>
<body>
    <form id="form1" runat="server" style="float: left; width: 180px">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <asp:ImageButton ID="iBtnLogOut" runat="server" AlternateText="退出登录" OnClick="iBtnLogOut_Click" />
        <p>
            <a href="SysSetup/UserDetails.aspx" target="main">个人信息</a><br />
            <a href="SysSetup/PassChange.aspx" target="main">修改密码</a>
        </p>
        <ajaxToolkit:Accordion ID="Accordion1" runat="server">
            <Panes>
                <ajaxToolkit:AccordionPane ID="SystemSetup" runat="server">
                    <Header><b>系统管理</b></Header>
                    <Content>
                        <a href="SysSetup/UserManage.aspx" target="main">用户管理</a><br />
                        <a href="SysSetup/RoleTypeManage.aspx" target="main">角色类型</a><br />
                        <a href="SysSetup/BugTypeManage.aspx" target="main">Bug类型</a><br />
                        <a href="SysSetup/BugLevelManage.aspx" target="main">Bug等级</a><br />
                        <a href="SysSetup/BugStatuManage.aspx" target="main">Bug状态</a>
                    </Content>
                </ajaxToolkit:AccordionPane>
                <ajaxToolkit:AccordionPane ID="ProjInfo" runat="server">
                    <Header><b>项目信息</b></Header>
                    <Content>
                        <a href="ProjManage/ProjManage.aspx" target="main">项目管理</a><br />
                        <a href="ProjManage/ProjSum.aspx" target="main">项目统计</a>
                    </Content>
                </ajaxToolkit:AccordionPane>
                <ajaxToolkit:AccordionPane ID="BugInfo" runat="server">
                    <Header><b>Bug信息</b></Header>
                    <Content>
                        <a id="bugAdd" runat="server" href="BugInfo/BugAdd.aspx" target="main">提交Bug</a><br />
                        <a href="BugInfo/BugManage.aspx" target="main">Bug管理</a>
                    </Content>
                </ajaxToolkit:AccordionPane>
            </Panes>
        </ajaxToolkit:Accordion>
    </form>
    <iframe name="main" src="SysSetup/UserDetails.aspx" style="width: 80%; height: 600px; border: 0"></iframe>
</body>
</html>
