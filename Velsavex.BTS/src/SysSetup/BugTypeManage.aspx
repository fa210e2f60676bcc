<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BugTypeManage.aspx.cs" Inherits="Velsavex.BTS.SysSetup.BugTypeManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bug类型</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            Bug类型：<asp:TextBox ID="txtBugTypeName" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="gvBugType" runat="server" AutoGenerateColumns="false" DataKeyNames="bugTypeID" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvBugType_PageIndexChanging" OnRowEditing="gvBugType_RowEditing"
            OnRowCancelingEdit="gvBugType_RowCancelingEdit" OnRowUpdating="gvBugType_RowUpdating">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="bugTypeID" HeaderText="编号" ReadOnly="true" />
                <asp:TemplateField HeaderText="Bug类型">
                    <ItemTemplate><%# Eval("bugTypeName") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtBugTypeName" runat="server" Text='<%# Bind("bugTypeName") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ButtonType="Button" EditText="编辑" UpdateText="更新" CancelText="取消" />
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
    </form>
</body>
</html>
