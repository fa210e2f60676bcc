using System;
using System.Data;
using Velsavex.BTS.Model;
using Velsavex.BTS.BLL;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using HE.Common;

namespace Velsavex.BTS.BugInfo
{
    public partial class BugAdd : BasePage
    {
        BLL.tblBugLevel bllBugLevel = new BLL.tblBugLevel();
        BLL.tblBugStatu bllBugStatu = new BLL.tblBugStatu();
        BLL.tblBugType bllBugType = new BLL.tblBugType();
        BLL.tblProjectInfo bllProjInfo = new BLL.tblProjectInfo();
        BLL.tblBugInfo bllBugInfo = new BLL.tblBugInfo();
        Model.tblBugInfo modelBugInfo = new Model.tblBugInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            try
            {
                DataTable bugLevelTable = bllBugLevel.GetData("");
                try
                {
                    ControlBind.FillDropList(bugLevelTable, ddlLevel, "bugLevelName", "bugLevelID", 0);
                }
                finally
                {
                    if (bugLevelTable != null)
                        bugLevelTable.Dispose();
                }

                DataTable bugStatuTable = bllBugStatu.GetData("");
                try
                {
                    ControlBind.FillDropList(bugStatuTable, ddlStatu, "bugStatuName", "bugStatuID", 0);
                }
                finally
                {
                    if (bugStatuTable != null)
                        bugStatuTable.Dispose();
                }

                DataTable bugTypeTable = bllBugType.GetData("");
                try
                {
                    ControlBind.FillDropList(bugTypeTable, ddlType, "bugTypeName", "bugTypeID", 0);
                }
                finally
                {
                    if (bugTypeTable != null)
                        bugTypeTable.Dispose();
                }

                DataTable projTable = bllProjInfo.GetData("");
                try
                {
                    ControlBind.FillDropList(projTable,ddlProj,"projName","projID",0);
                }
                finally
                {
                    if (projTable != null)
                        projTable.Dispose();
                }
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }

        protected void imgBugSumbit_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                GetDataToModel();
                bllBugInfo.Add(modelBugInfo);
                JScript.AlertAndRedirect("添加成功","BugManage.aspx");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                modelBugInfo = null;
            }
        }

        private void GetDataToModel()
        {
            modelBugInfo.bugDetail = txtBugDetail.Text.Trim();
            modelBugInfo.bugLevelID = Convert.ToInt32(ddlLevel.SelectedItem.Value);
            modelBugInfo.bugName = txtBugName.Text.Trim();
            modelBugInfo.bugOriginator = Convert.ToInt32(Session["userID"].ToString());
            modelBugInfo.bugStatu = Convert.ToInt32(ddlStatu.SelectedItem.Value);
            modelBugInfo.bugTypeID = Convert.ToInt32(ddlType.SelectedItem.Value);
            modelBugInfo.bugProjID = Convert.ToInt32(ddlProj.SelectedItem.Value);
            modelBugInfo.bugReTime = DateTime.Now;

        }

      
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("取消添加", "BugManage.aspx");
        }
    }
}
