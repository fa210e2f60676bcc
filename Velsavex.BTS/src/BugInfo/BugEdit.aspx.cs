/*
 * Edits one bug, chosen by the bugID query value. The first load reads the bug, checks that the
 * signed-in role may change it, and fills the name, the detail and four dropdowns. On submit, the
 * postback reads the bug again, repeats the ownership check, copies the form into the model and
 * passes it to Update. IsOwnBug reads the shared modelBugInfo field, so each caller must load the
 * model first.
 */
using System;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;
using Velsavex.BTS.PowerCheckLib;

namespace Velsavex.BTS.BugInfo
{
    public partial class BugEdit : BasePage
    {
        #region Declaration

        /// <summary>
        /// Page fields live for one request only, so both BindData and GetControlToData read bugID
        /// from the query string again.
        /// </summary>
        private string bugID;       //得到传值的 bugID

        BLL.tblBugLevel bllBugLevel = new BLL.tblBugLevel();
        BLL.tblBugStatu bllBugStatu = new BLL.tblBugStatu();
        BLL.tblBugType bllBugType = new BLL.tblBugType();
        BLL.tblProjectInfo bllProjInfo = new BLL.tblProjectInfo();

        Velsavex.BTS.BLL.tblBugInfo bllBugInfo = new Velsavex.BTS.BLL.tblBugInfo();
        Velsavex.BTS.Model.tblBugInfo modelBugInfo = new Velsavex.BTS.Model.tblBugInfo();
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                FunCheck.MenuShowOrNot("BugEdit.aspx", this.Page, Session["roleID"].ToString());
                BindData();

            }
        }
        #region Bind Data
        private void BindData()
        {
            bugID = Request.QueryString["bugID"];
            // A missing bugID converts to 0; a non-numeric one throws FormatException here, before
            // the try block.
            modelBugInfo = bllBugInfo.GetModel(Convert.ToInt32(bugID));
            if (!IsOwnBug())
            {
                JScript.AlertAndRedirect("无权修改此Bug", "BugManage.aspx");
                // Returning keeps the form controls from being filled with a bug the user may not
                // change.
                return;
            }
            txtBugDetail.Text = modelBugInfo.bugDetail;
            txtBugName.Text = modelBugInfo.bugName;
            try
            {
                using (System.Data.DataTable dt = bllBugLevel.GetData(""))
                {
                    // Each list receives the bug's current ID for that field as its last argument,
                    // for example bugLevelID for the level list.
                    ControlBind.FillDropList(dt, ddlLevel, "bugLevelName", "bugLevelID", modelBugInfo.bugLevelID);
                }
                using (System.Data.DataTable dt = bllBugStatu.GetData(""))
                {
                    ControlBind.FillDropList(dt, ddlStatu, "bugStatuName", "bugStatuID", modelBugInfo.bugStatu);
                }
                using(System.Data.DataTable dt =bllBugType.GetData(""))
                {
                    ControlBind.FillDropList(dt,ddlType,"bugTypeName","bugTypeID",modelBugInfo.bugTypeID);
                }
                using (System.Data.DataTable dt = bllProjInfo.GetData(""))
                {
                    ControlBind.FillDropList(dt, ddlProj, "projName", "projID", modelBugInfo.bugProjID);
                }
           }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
         }
        #endregion 

        private void GetControlToData()
        {
            bugID = Request.QueryString["bugID"];
            // Reloading the stored bug keeps the fields the form does not show, such as
            // bugOriginator and bugPrincipal, at their stored values when the model goes to
            // Update. The check runs again because BindData runs only on the first load.
            modelBugInfo = bllBugInfo.GetModel(Convert.ToInt32(bugID));
            if (!IsOwnBug())
            {
                throw new Exception("无权修改此Bug");
            }
            modelBugInfo.bugDetail = txtBugDetail.Text.Trim();
            modelBugInfo.bugID = Convert.ToInt32(bugID);
            modelBugInfo.bugLevelID = Convert.ToInt32(ddlLevel.SelectedItem.Value);
            modelBugInfo.bugProjID = Convert.ToInt32(ddlProj.SelectedItem.Value);
            modelBugInfo.bugStatu = Convert.ToInt32(ddlStatu.SelectedItem.Value);
            modelBugInfo.bugTypeID = Convert.ToInt32(ddlType.SelectedItem.Value);
            // Each save stamps the server's current local time.
            modelBugInfo.bugReTime=DateTime.Now;
            modelBugInfo.bugName = txtBugName.Text.Trim();           
            
        }
        /// <summary>
        /// 测试人员只能修改自己提交的Bug，开发人员只能修改分配给自己的Bug
        /// </summary>
        private bool IsOwnBug()
        {
            // Example: role "3" with userID 7 passes only when bugOriginator is 7; role "4"
            // compares bugPrincipal instead; any other role may edit every bug.
            switch (Session["roleID"].ToString())
            {
                case "3":
                    return modelBugInfo.bugOriginator.ToString() == Session["userID"].ToString();
                case "4":
                    return modelBugInfo.bugPrincipal.ToString() == Session["userID"].ToString();
                default:
                    return true;
            }
        }
        #region Click Event
        protected void imgBugSumbit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // The ownership exception thrown here skips Update, and its message reaches the
                // alert below.
                GetControlToData();
                bllBugInfo.Update(modelBugInfo);
                JScript.AlertAndRedirect("修改成功", "BugManage.aspx");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("返回", "BugManage.aspx");
        }
        #endregion
    }
}
