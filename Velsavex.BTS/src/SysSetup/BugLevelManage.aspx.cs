/*
 * Maintains the list of bug levels in a paged grid. The first request binds all levels. Add,
 * multi-delete, paging, edit, cancel and update each change the grid state or the table through a
 * new business-layer object, then rebind. Failures are shown as alerts, and the finally blocks
 * reload the grid from the table even after an error.
 */
using System;
using System.Data;
using Velsavex.BTS.Model;
using Velsavex.BTS.BLL;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using HE.Common;


namespace Velsavex.BTS.SysSetup
{
    public partial class BugLevelManage : System.Web.UI.Page
    {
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
                BLL.tblBugLevel bllBugLevel = new BLL.tblBugLevel();
                DataTable dt = bllBugLevel.GetData("");
                // bugLevelID is the key column, which fills DataKeys so RowUpdating can find a
                // row's ID. The page size is taken from the grid's own setting.
                ControlBind.GridViewBind(gvBugLevel, dt, "bugLevelID", gvBugLevel.PageSize, 0, false);
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The name is trimmed but not checked, so an empty box is passed to Add as an empty
            // name.
            string bugLevelName = txtBugLevelName.Text.Trim();
            try
            {
                BLL.tblBugLevel bllBugLevel = new BLL.tblBugLevel();
                Model.tblBugLevel modelBugLevel = new Model.tblBugLevel();
                modelBugLevel.bugLevelName = bugLevelName;
                bllBugLevel.Add(modelBugLevel);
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
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // CheckValue collects the keys of rows whose checkbox with ID chb is ticked. Its
            // string is placed unchanged between the parentheses of the IN condition.
            string strIDs = ControlBind.CheckValue(gvBugLevel, "chb");//获取选中项的id字符串
            try
            {
                BLL.tblBugLevel bllBugLevel = new BLL.tblBugLevel();
                bllBugLevel.Deletes("bugLevelID in (" + strIDs + ")");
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
        protected void gvBugLevel_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index only takes effect once BindData rebinds the data source.
            gvBugLevel.PageIndex = e.NewPageIndex;
            BindData();
        }
        protected void gvBugLevel_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Setting EditIndex and rebinding renders that row with its edit template, which
            // supplies the txtLevelName box read in RowUpdating.
            gvBugLevel.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void gvBugLevel_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            gvBugLevel.EditIndex = -1;
            BindData();
        }

        protected void gvBugLevel_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                Model.tblBugLevel modelBugLevel = new Model.tblBugLevel();
                // DataKeys at this row index holds the bugLevelID bound in BindData. The new name
                // is read untrimmed from the row's txtLevelName box.
                int id = int.Parse(gvBugLevel.DataKeys[e.RowIndex].Values[0].ToString());
                modelBugLevel.bugLevelID = id;
                modelBugLevel.bugLevelName = ((TextBox)gvBugLevel.Rows[e.RowIndex].FindControl("txtLevelName")).Text;
                BLL.tblBugLevel bllBugLevel = new BLL.tblBugLevel();
                bllBugLevel.Update(modelBugLevel);
                // Edit mode is left only when the update succeeds. After a failure the finally
                // rebind keeps the row editable so the user can retry.
                gvBugLevel.EditIndex = -1;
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
    }
}
