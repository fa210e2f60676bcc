/*
 * Admin grid for bug statuses: it adds a status from a textbox, edits a name in place and deletes
 * ticked rows. Every handler ends by calling BindData, which reloads all statuses and rebinds the
 * grid, because a code-bound GridView shows a new page or edit row only after rebinding. Each
 * method creates its own BLL instance, so no data object outlives a call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;

namespace Velsavex.BTS.SysSetup
{
    public partial class BugStatuManage : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }

        #region 绑定数据

        private void BindData()
        {
            try
            {
                BLL.tblBugStatu bllBugStatu = new BLL.tblBugStatu();
                System.Data.DataTable dt = bllBugStatu.GetData("");
                ControlBind.GridViewBind(gvBugStatu, dt, "bugStatuID", gvBugStatu.PageSize, 0, false);
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }
        #endregion
        #region 添加按钮触发事件

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            string bugStatuName = txtBugStatuName.Text.Trim();
            try
            {
                BLL.tblBugStatu bllBugStatu = new BLL.tblBugStatu();
                Model.tblBugStatu modelBugStatu = new Model.tblBugStatu();
                modelBugStatu.bugStatuName = bugStatuName;
                bllBugStatu.Add(modelBugStatu);
                JScript.Alert("添加成功");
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

        #region 编辑操作

        protected void gvBugStatu_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvBugStatu.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void gvBugStatu_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Setting EditIndex switches that row to its edit template on the next bind; -1, as in
            // the cancel handler, leaves no row in edit mode.
            gvBugStatu.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void gvBugStatu_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            gvBugStatu.EditIndex = -1;
            BindData();
        }

       

        protected void gvBugStatu_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                //记录修改后的值
                Model.tblBugStatu modelBugStatu = new Model.tblBugStatu();
                //获取更新的编码
                int bugStatuID = int.Parse(gvBugStatu.DataKeys[e.RowIndex].Values[0].ToString());
                // The ID comes from the edited row's first data key, so the grid's data keys must
                // hold the status ID.
                modelBugStatu.bugStatuID = bugStatuID;
                // The row's edit template must contain txtStatuName. If it is missing, FindControl
                // returns null and reading .Text throws, which the catch reports. Unlike in
                // btnAdd_Click, the name is not trimmed.
                modelBugStatu.bugStatuName = ((TextBox)gvBugStatu.Rows[e.RowIndex].FindControl("txtStatuName")).Text;                

                BLL.tblBugStatu bllBugStatu = new BLL.tblBugStatu();
                bllBugStatu.Update(modelBugStatu);

                // EditIndex resets only on success, so after a failed update the row stays in edit
                // mode when the grid rebinds.
                gvBugStatu.EditIndex = -1;
                JScript.Alert("更新成功");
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
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            string ids = ControlBind.CheckValue(gvBugStatu, "chb");
            try
            {
                BLL.tblBugStatu bllBugStatu = new BLL.tblBugStatu();
                // The ticked bugStatuID values from the chb column fill the IN list, so they must
                // be comma-separated.
                bllBugStatu.Deletes("bugStatuID in (" + ids + ")");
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
    }
}
