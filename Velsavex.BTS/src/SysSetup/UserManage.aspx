<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserManage.aspx.cs" Inherits="Velsavex.BTS.SysSetup.UserManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>
            姓名：<asp:TextBox ID="txtUserName" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
            <asp:ImageButton ID="imgBtnAdd" runat="server" AlternateText="添加用户" OnClick="imgBtnAddUser_Click" />
        </p>
        <asp:GridView ID="gvUserInfo" runat="server" AutoGenerateColumns="false" DataKeyNames="userID" OnRowCommand="gvUserInfo_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="userName" HeaderText="姓名" />
                <asp:BoundField DataField="userLoginName" HeaderText="登录名" />
                <asp:BoundField DataField="userDepart" HeaderText="部门" />
                <asp:BoundField DataField="userPosition" HeaderText="职位" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnDetails" runat="server" Text="详细" CommandName="a" CommandArgument='<%# Eval("userID") %>' />
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="b" CommandArgument='<%# Eval("userID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:Panel ID="ModelPop" runat="server">
            <table>
                <tr><td>姓名：</td><td><asp:Label ID="Label1" runat="server" /></td></tr>
                <tr><td>登录名：</td><td><asp:Label ID="Label2" runat="server" /></td></tr>
                <tr><td>部门：</td><td><asp:Label ID="Label3" runat="server" /></td></tr>
                <tr><td>职位：</td><td><asp:Label ID="Label4" runat="server" /></td></tr>
                <tr><td>角色：</td><td><asp:Label ID="Label5" runat="server" /></td></tr>
            </table>
            <input type="button" value="关闭" onclick="this.parentNode.style.display='none'" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="ModelPop_ModalPopupExtender" runat="server" TargetControlID="HiddenField1" PopupControlID="ModelPop" />
    </form>
</body>
</html>
