<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BugLevelManage.aspx.cs" Inherits="Velsavex.BTS.SysSetup.BugLevelManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bug等级</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            Bug等级：<asp:TextBox ID="txtBugLevelName" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="gvBugLevel" runat="server" AutoGenerateColumns="false" DataKeyNames="bugLevelID" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvBugLevel_PageIndexChanging" OnRowEditing="gvBugLevel_RowEditing"
            OnRowCancelingEdit="gvBugLevel_RowCancelingEdit" OnRowUpdating="gvBugLevel_RowUpdating">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="bugLevelID" HeaderText="编号" ReadOnly="true" />
                <asp:TemplateField HeaderText="Bug等级">
                    <ItemTemplate><%# Eval("bugLevelName") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtLevelName" runat="server" Text='<%# Bind("bugLevelName") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ButtonType="Button" EditText="编辑" UpdateText="更新" CancelText="取消" />
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
    </form>
</body>
</html>
