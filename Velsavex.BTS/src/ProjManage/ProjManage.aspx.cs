/*
 * Two-tab project admin page. The first tab lists projects from View_Proj_User, with delete and
 * add/edit links. The second tab adds a user to a project with a role and lists that project's
 * members. hfProjID holds the chosen project across postbacks, so BindData2 can rebuild the member
 * grid after adds and deletes, while BindData refills the project grid and the three dropdowns.
 */
using System;
using Velsavex.BTS.PowerCheckLib;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;
using System.Data;

namespace Velsavex.BTS.ProjManage
{
    public partial class ProjManage : System.Web.UI.Page
    {
        #region Declaration
        BLL.tblProjectInfo bllProjInfo = new BLL.tblProjectInfo();
        BLL.tblUserInfo bllUserInfo = new BLL.tblUserInfo();
        BLL.tblUserRole bllUserRole = new BLL.tblUserRole();
        BLL.tblMemberProject bllMP = new BLL.tblMemberProject();
        Model.tblMemberProject modelMP = new Model.tblMemberProject();
        #endregion 

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
                // Menu visibility is checked against TabPanel1 rather than the whole page.
                FunCheck.MenuShowOrNot("projManage.aspx", this.TabPanel1, Session["roleID"].ToString());
                BindData();

             }
        }
        #region Bind Data
            private void BindData()
            {
                    DataTable dtProjInfo = bllProjInfo.GetDataFromView("View_Proj_User", "");
                    DataTable dtProj = bllProjInfo.GetData("");
                    DataTable dtUser = bllUserInfo.GetData("");
                    // Roles whose names match the filter string are left out of the role list.
                    DataTable dtRole = bllUserRole.GetData("roleName not like '管理员'");
                    ControlBind.GridViewBind(gvProjInfo, dtProjInfo,"projID" , gvProjInfo.PageSize, 0, false);
                    //绑定项目
                    ControlBind.FillDropList(dtProj, ddlProj, "projName", "projID", 0);
                    //绑定user
                    ControlBind.FillDropList(dtUser,ddlUser,"userName","userID",0);
                    //绑定角色
                    ControlBind.FillDropList(dtRole,ddlRole,"roleName","roleID",0);
            }
       #endregion
        #region 删除按钮触发事件

        protected void imgBtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The ticked rows in the chb column give the project IDs placed in the IN list below.
            string ids=ControlBind.CheckValue(gvProjInfo,"chb");

            try
            {
                bllProjInfo.Deletes("projID in (" + ids + ")");
                JScript.Alert("删除成功");

            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                BindData();
            }

        }
        #endregion 
        #region 编辑实现
        protected void gvProjInfo_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            
            if (e.CommandName == "a")
            {
                string projID = e.CommandArgument.ToString();

                // The same ProjAddOrEdit page receives Edit=1 plus projID here, and Edit=0 from
                // imgBtnAddProj_Click.
                Response.Redirect("ProjAddOrEdit.aspx?Edit=1&projID=" + projID);
            }
        }
        #endregion
        #region 添加项目
        protected void imgBtnAddProj_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("ProjAddOrEdit.aspx?Edit=0");
        }
        #endregion 

        protected void ddlProj_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is ignored, and the label keeps its text.
            if (ddlProj.SelectedIndex >0)
            {
                lblProjName.Text = ddlProj.SelectedItem.ToString();


            }
        }

        protected void imgBtnAddUser_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            modelMP.mpProjID = Convert.ToInt32(ddlProj.SelectedItem.Value);
            // Saving the project here lets BindData2 in the finally block show this project's
            // members.
            hfProjID.Value = ddlProj.SelectedItem.Value;
            modelMP.mpUserID = Convert.ToInt32(ddlUser.SelectedItem.Value);
            try
            {
                bllMP.Add(modelMP);
                // The role is stored on the user row, not on the membership, so it replaces the
                // user's role for every project.
                bllUserInfo.Updates("userRole=" + ddlRole.SelectedValue, "userID=" + ddlUser.SelectedValue);
                JScript.Alert("添加成功");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                BindData();
                BindData2();
            }

        }
        #region Box the gvMP
        private void BindData2()
        {
            int projID;
            // An empty or non-numeric hidden value fails TryParse and leaves projID at 0, giving
            // the filter mpProjID=0; a value of "5" gives mpProjID=5.
            int.TryParse(hfProjID.Value, out projID);
            DataTable dt = bllMP.GetDataFromView("View_Member_Project","mpProjID="+projID);
            ControlBind.GridViewBind(gvMemberProj, dt, "mpID", gvMemberProj.PageSize, 0, false);
        }
        #endregion

        protected void imgBtnDelete2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string ids = ControlBind.CheckValue(gvMemberProj, "chb");
            try
            {
                // ids must be a comma-separated list of mpID values to fit inside the IN list.
                bllMP.Deletes("mpID in (" + ids + ")");
                JScript.Alert("删除成功");

            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                // Both grids are rebound after success or failure.
                BindData();
                BindData2();
            }

        }

        protected void ddlProj_SelectedIndexChanged1(object sender, EventArgs e)
        {
            // Unlike the handler above, this one also records the project and rebinds the member
            // grid, and it has no index check.
            hfProjID.Value = ddlProj.SelectedItem.Value;
            lblProjName.Text = ddlProj.SelectedItem.Text;
            BindData2();
        }
    }
}
