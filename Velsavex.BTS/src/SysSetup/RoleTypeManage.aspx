<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoleTypeManage.aspx.cs" Inherits="Velsavex.BTS.SysSetup.RoleTypeManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>角色类型</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            角色名称：<asp:TextBox ID="txtRoleTypeName" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="gvRoleType" runat="server" AutoGenerateColumns="false" DataKeyNames="roleID" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvRoleType_PageIndexChanging" OnRowEditing="gvRoleType_RowEditing"
            OnRowCancelingEdit="gvRoleType_RowCancelingEdit" OnRowUpdating="gvRoleType_RowUpdating">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="roleID" HeaderText="编号" ReadOnly="true" />
                <asp:TemplateField HeaderText="角色名称">
                    <ItemTemplate><%# Eval("roleName") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtRoleName" runat="server" Text='<%# Bind("roleName") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ButtonType="Button" EditText="编辑" UpdateText="更新" CancelText="取消" />
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
    </form>
</body>
</html>
