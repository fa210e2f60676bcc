<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BugManage.aspx.cs" Inherits="Velsavex.BTS.BugInfo.BugManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Bug管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>
            Bug等级：<asp:TextBox ID="txtBugLevelName" runat="server" />
            <asp:Button ID="btnSearch" runat="server" Text="查询" />
        </p>
        <asp:GridView ID="gvBugInfo" runat="server" AutoGenerateColumns="false" DataKeyNames="bugID" AllowPaging="true" PageSize="10"
            OnPageIndexChanging="gvBugInfo_PageIndexChanging" OnRowCommand="gvBugInfo_RowCommand">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="bugName" HeaderText="Bug名称" />
                <asp:BoundField DataField="bugTypeName" HeaderText="类型" />
                <asp:BoundField DataField="bugLevelName" HeaderText="等级" />
                <asp:BoundField DataField="bugStatuName" HeaderText="状态" />
                <asp:BoundField DataField="projName" HeaderText="项目" />
                <asp:BoundField DataField="bugReTime" HeaderText="时间" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:Button ID="btnDetail" runat="server" Text="详细" CommandName="Detail" CommandArgument='<%# Eval("bugID") %>' />
                        <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="Edit" CommandArgument='<%# Eval("bugID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
        <asp:ImageButton ID="imgBugCheck" runat="server" AlternateText="Bug跟踪" OnClick="imgBugCheck_Click" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:Panel ID="ModelPop" runat="server">
            <p>提交人：<asp:Label ID="lblOriginator" runat="server" /></p>
            <p>分配给：<asp:DropDownList ID="ddlPrincipal" runat="server" /></p>
            <asp:ImageButton ID="imgBtnTrans" runat="server" AlternateText="确定分配" OnClick="imgBtnTrans_Click" />
            <input type="button" value="关闭" onclick="this.parentNode.style.display='none'" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="ModelPop_ModalPopupExtender" runat="server" TargetControlID="HiddenField1" PopupControlID="ModelPop" />
    </form>
</body>
</html>
