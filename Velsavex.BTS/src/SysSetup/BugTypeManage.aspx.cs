/*
 * Admin grid for bug types, built like the status page: it adds from a textbox, edits in place and
 * deletes ticked rows. Every handler ends with a BindData rebind so that paging, edit mode and
 * stored changes show. A failure in any step appears as an alert, and the finally block still
 * rebinds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HE.Common;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;

namespace Velsavex.BTS.SysSetup
{
    public partial class BugTypeManage : System.Web.UI.Page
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
                BLL.tblBugType bllBugType = new BLL.tblBugType();
                DataTable dt = bllBugType.GetData("");
                // Load errors are shown as an alert instead of ending the page.
                ControlBind.GridViewBind(gvBugType, dt, "bugTypeID", gvBugType.PageSize, 0, false);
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
            string bugTypeName = txtBugTypeName.Text.Trim();
            try
            {
                BLL.tblBugType bllBugType = new BLL.tblBugType();
                Model.tblBugType modelBugType = new Model.tblBugType();
                modelBugType.bugTypeName = bugTypeName;
                // Add receives the trimmed name; the grid shows it only after BindData runs in the
                // finally block.
                bllBugType.Add(modelBugType);                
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
        #region 删除按钮触发事件

        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            string ids = ControlBind.CheckValue(gvBugType, "chb");
            try
            {
               BLL.tblBugType bllBugType = new Velsavex.BTS.BLL.tblBugType();
               // The ticked bugTypeID values from the chb column go inside the IN list.
               bllBugType.Deletes("bugTypeID in (" + ids + ")");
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
        #region 编辑操作

        protected void gvBugType_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging needs the rebind because the grid's data is set in code, not by a data source
            // control.
            gvBugType.PageIndex = e.NewPageIndex;
            BindData();
        }

        protected void gvBugType_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            // -1 means no row is in edit mode, so the cancelled row returns to its read-only
            // template.
            gvBugType.EditIndex = -1;
            BindData();
        }

        protected void gvBugType_RowEditing(object sender, GridViewEditEventArgs e)
        {
            gvBugType.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void gvBugType_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                //记录修改后的值
                Model.tblBugType modelBugType = new Model.tblBugType();
                //获取更新的编码
                int bugTypeID = int.Parse(gvBugType.DataKeys[e.RowIndex].Values[0].ToString());
                // The row key comes from DataKeys; for example, e.RowIndex 2 reads the third row's
                // key.
                modelBugType.bugTypeID = bugTypeID;
                // The edit template must contain a TextBox with ID txtBugTypeName, and its text is
                // stored untrimmed.
                modelBugType.bugTypeName = ((System.Web.UI.WebControls.TextBox)gvBugType.Rows[e.RowIndex].FindControl("txtBugTypeName")).Text ;

                BLL.tblBugType bllBugType = new BLL.tblBugType();
                bllBugType.Update(modelBugType);

                // Cleared only after Update succeeds, so a failed save keeps the row editable.
                gvBugType.EditIndex = -1;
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
    }
}
