/*
 * Adds or edits a project, chosen by the Edit query value. With Edit=1 it loads the project by
 * projID into the model, fills the text boxes and preselects the project's user in the PM list;
 * otherwise it only fills that list. On OK the same value chooses Add or Update after the form is
 * copied into the model, and success redirects to ProjManage.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;
using System.Data;

namespace Velsavex.BTS.ProjManage
{
    public partial class ProjAddOrEdit : System.Web.UI.Page
    {
        //实例化业务逻辑层
        BLL.tblProjectInfo bllProjInfo = new BLL.tblProjectInfo();
        BLL.tblUserInfo bllUserInfo = new BLL.tblUserInfo();
        /// <summary>
        /// On an edit's first request this is replaced by the model from GetModel. The OK postback
        /// runs on a new page instance with an empty model, so GetControlToModel sets projID again
        /// from the query string before Update.
        /// </summary>
        Model.tblProjectInfo modelProjInfo = new Model.tblProjectInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["Edit"] == "1")
                {
                    // Loading the model must come before ControlBind, which reads its fields.
                    GetDataToModel(Convert.ToInt32(Request.QueryString["projID"]));
                    ControlBind();
                    // Passing 1 only selects the edit branch in DropDownBind; the user to
                    // preselect comes from the project's own row.
                    DropDownBind(1);
                }
                else
                {
                    DropDownBind(0);
                }
                
            }

        }

        private void GetDataToModel(int id)
        {
            modelProjInfo = bllProjInfo.GetModel(id);
        }

        private void ControlBind()
        {
            txtProjDescrip.Text=modelProjInfo.projDesp;
            txtProjEdit.Text=modelProjInfo.projEdition;
            txtProjName.Text=modelProjInfo.projName;
        }

        private void GetControlToModel()
        {
            modelProjInfo.projDesp=txtProjDescrip.Text.Trim();
            modelProjInfo.projEdition=txtProjEdit.Text.Trim();
            modelProjInfo.projName=txtProjName.Text.Trim();
            modelProjInfo.projPM=Convert.ToInt32(ddlProjPM.SelectedValue);

            // Edit=0 leaves projID unset for Add, and any other value besides "1" also leaves it
            // unset.
            if(Request.QueryString["Edit"]=="0")
            {
                ;
            }
            else if(Request.QueryString["Edit"]=="1")
            {
                modelProjInfo.projID=Convert.ToInt32(Request.QueryString["projID"]);
            }
        }

        private void DropDownBind(int id)
        {
            using (DataTable dt = bllUserInfo.GetData(""))
            {
                // The id serves both as the branch flag and as the value to preselect, so an add
                // passes 0 as the selected value.
                if (id == 0)//添加时绑定
                {
                    HE.Common.ControlBind.FillDropList(dt, ddlProjPM, "userName", "userID", id);
                }
                else//编辑时绑定，读取projID,获取projPM
                {
                    using (DataTable dtProjUser = bllProjInfo.GetDataFromView("View_Proj_User", "projID=" + Convert.ToInt32(Request.QueryString["projID"])))
                    {
                        // The PM list holds all users, and the userID from the first
                        // View_Proj_User row for this project is preselected. A project with no
                        // row there makes Rows[0] throw, and Page_Load does not catch it.
                        HE.Common.ControlBind.FillDropList(dt, ddlProjPM, "userName", "userID", Convert.ToInt32(dtProjUser.Rows[0]["userID"].ToString()));
                    }
                }
            }
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            //根据edit参数判断添加还是修改
            if(Request.QueryString["Edit"]=="0")
            {
                // GetControlToModel runs outside the try block, so a failing conversion of
                // SelectedValue is not turned into an alert.
                GetControlToModel();
                try
                {
                    bllProjInfo.Add(modelProjInfo);
                    JScript.AlertAndRedirect("添加成功", "ProjManage.aspx");
                }
                catch(Exception ex)
                {
                    JScript.Alert(ex.Message);
                }

            }
            else if(Request.QueryString["Edit"]=="1")
            {
                GetControlToModel();
                try
                {
                    bllProjInfo.Update(modelProjInfo);
                    JScript.AlertAndRedirect("更新成功", "ProjManage.aspx");
                }
                catch(Exception ex)
                {
                    JScript.Alert(ex.Message);
                }
            
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("取消修改", "ProjManage.aspx");
        }
    }
}
