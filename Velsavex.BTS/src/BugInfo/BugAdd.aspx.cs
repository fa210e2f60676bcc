/*
 * Lets a user file a new bug. On the first request it fills four drop-down lists from lookup
 * tables. On submit it copies the form and the session's user ID into a bug model, stores it
 * through the business layer and redirects to the bug list. Load and save errors are shown to the
 * user as script alerts.
 */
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
        /// <summary>
        /// GetDataToModel fills this model on submit and then passes it to Add. Each request gets a
        /// new page instance, so every postback starts with a fresh object even though the click
        /// handler sets this field to null.
        /// </summary>
        Model.tblBugInfo modelBugInfo = new Model.tblBugInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are bound only on the first request. On a postback the view state keeps
            // their items and the user's choices for the submit handler.
            if (!IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            try
            {
                // Each lookup table is fetched with an empty filter and disposed as soon as its
                // list is filled. The text and value column names must match the columns the
                // business layer returns.
                using (DataTable bugLevelTable = bllBugLevel.GetData(""))
                {
                    ControlBind.FillDropList(bugLevelTable, ddlLevel, "bugLevelName", "bugLevelID", 0);
                }

                using (DataTable bugStatuTable = bllBugStatu.GetData(""))
                {
                    ControlBind.FillDropList(bugStatuTable, ddlStatu, "bugStatuName", "bugStatuID", 0);
                }

                using (DataTable bugTypeTable = bllBugType.GetData(""))
                {
                    ControlBind.FillDropList(bugTypeTable, ddlType, "bugTypeName", "bugTypeID", 0);
                }

                using (DataTable projTable = bllProjInfo.GetData(""))
                {
                    ControlBind.FillDropList(projTable,ddlProj,"projName","projID",0);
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
            // The originator comes from the session. A missing userID entry makes ToString throw,
            // which the click handler shows as an alert, and nothing is saved.
            modelBugInfo.bugOriginator = Convert.ToInt32(Session["userID"].ToString());
            modelBugInfo.bugStatu = Convert.ToInt32(ddlStatu.SelectedItem.Value);
            modelBugInfo.bugTypeID = Convert.ToInt32(ddlType.SelectedItem.Value);
            modelBugInfo.bugProjID = Convert.ToInt32(ddlProj.SelectedItem.Value);
            // The report time is the server's local clock at submit, not a value taken from the
            // form.
            modelBugInfo.bugReTime = DateTime.Now;

        }

      
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("取消添加", "BugManage.aspx");
        }
    }
}
