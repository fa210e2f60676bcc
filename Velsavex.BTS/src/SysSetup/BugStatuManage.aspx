<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BugStatuManage.aspx.cs" Inherits="Velsavex.BTS.SysSetup.BugStatuManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bug状态</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            Bug状态：<asp:TextBox ID="txtBugStatuName" runat="server" />
            <asp:Button ID="btnAdd" runat="server" Text="添加" OnClick="btnAdd_Click" />
        </p>
        <asp:GridView ID="gvBugStatu" runat="server" AutoGenerateColumns="false" DataKeyNames="bugStatuID" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvBugStatu_PageIndexChanging" OnRowEditing="gvBugStatu_RowEditing"
            OnRowCancelingEdit="gvBugStatu_RowCancelingEdit" OnRowUpdating="gvBugStatu_RowUpdating">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="bugStatuID" HeaderText="编号" ReadOnly="true" />
                <asp:TemplateField HeaderText="Bug状态">
                    <ItemTemplate><%# Eval("bugStatuName") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtStatuName" runat="server" Text='<%# Bind("bugStatuName") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ButtonType="Button" EditText="编辑" UpdateText="更新" CancelText="取消" />
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
    </form>
</body>
</html>
