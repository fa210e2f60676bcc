<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProjManage.aspx.cs" Inherits="Velsavex.BTS.ProjManage.ProjManage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>项目管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="项目信息">
                <ContentTemplate>
                    <p>
                        项目名称：<asp:TextBox ID="txtProjName" runat="server" />
                        <asp:ImageButton ID="imgBtnSearch" runat="server" AlternateText="查询" />
                        <asp:ImageButton ID="imgBtnAdd" runat="server" AlternateText="添加项目" OnClick="imgBtnAddProj_Click" />
                    </p>
                    <asp:GridView ID="gvProjInfo" runat="server" AutoGenerateColumns="false" DataKeyNames="projID" OnRowCommand="gvProjInfo_RowCommand">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="projName" HeaderText="项目名称" />
                            <asp:BoundField DataField="projEdition" HeaderText="版本" />
                            <asp:BoundField DataField="projDesp" HeaderText="描述" />
                            <asp:BoundField DataField="userName" HeaderText="项目经理" />
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <asp:Button ID="btnEdit" runat="server" Text="编辑" CommandName="a" CommandArgument='<%# Eval("projID") %>' />
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:ImageButton ID="imgBtnDelete" runat="server" AlternateText="删除选中" OnClick="imgBtnDelete_Click" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="项目成员">
                <ContentTemplate>
                    <p>
                        项目：<asp:DropDownList ID="ddlProj" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProj_SelectedIndexChanged1" />
                        用户：<asp:DropDownList ID="ddlUser" runat="server" />
                        角色：<asp:DropDownList ID="ddlRole" runat="server" />
                        <asp:ImageButton ID="imgBtnAddUser" runat="server" AlternateText="添加成员" OnClick="imgBtnAddUser_Click" />
                    </p>
                    <p>项目：<asp:Label ID="lblProjName" runat="server" /></p>
                    <asp:GridView ID="gvMemberProj" runat="server" AutoGenerateColumns="false" DataKeyNames="mpID">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate><asp:CheckBox ID="chb" runat="server" /></ItemTemplate>
                            </asp:TemplateField>
                            <asp:BoundField DataField="userName" HeaderText="成员" />
                            <asp:BoundField DataField="roleName" HeaderText="角色" />
                            <asp:BoundField DataField="projName" HeaderText="项目" />
                        </Columns>
                    </asp:GridView>
                    <asp:ImageButton ID="imgBtnDelete2" runat="server" AlternateText="删除选中成员" OnClick="imgBtnDelete2_Click" />
                    <asp:HiddenField ID="hfProjID" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </form>
</body>
</html>
