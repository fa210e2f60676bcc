/*
 * Maintains user roles in a paged grid. The first request binds all roles. Add, multi-delete,
 * paging, edit, cancel and update each change the grid state or the role table through a new
 * business-layer object, then rebind. Errors become alerts, and the finally blocks reload the grid
 * from the table whether or not the action succeeded.
 */
using System;
using System.Data;
using Velsavex.BTS.BLL;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using HE.Common;

namespace Velsavex.BTS.SysSetup
{
    public partial class RoleTypeManage : System.Web.UI.Page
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
                tblUserRole bllRoleType = new tblUserRole();
                DataTable dt = bllRoleType.GetData("");
                // roleID is the key column, so DataKeys holds each row's ID for RowUpdating.
                ControlBind.GridViewBind(gvRoleType, dt, "roleID", gvRoleType.PageSize, 0, false);
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // The name is only trimmed. An empty box still reaches Add.
            string roleTypeName = txtRoleTypeName.Text.Trim();
            try
            {
                tblUserRole bllRoleType = new tblUserRole();
                Velsavex.BTS.Model.tblUserRole modelRoleType = new Velsavex.BTS.Model.tblUserRole();
                modelRoleType.roleName = roleTypeName;
                bllRoleType.Add(modelRoleType);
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
            // CheckValue returns the keys of rows whose chb checkbox is ticked, and that string is
            // inserted unchanged into the IN list of the delete condition.
            string strIDs = ControlBind.CheckValue(gvRoleType, "chb");//获取选中项的id字符串
            try
            {
                tblUserRole bllRoleType = new tblUserRole();
                bllRoleType.Deletes("roleID in (" + strIDs + ")");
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

        protected void gvRoleType_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The page index is applied by the rebind that follows. Without it the grid would keep
            // showing the old page.
            gvRoleType.PageIndex = e.NewPageIndex;
            BindData();
        }


        protected void gvRoleType_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            // An EditIndex of -1 ends edit mode, and the rebind draws every row read-only again.
            gvRoleType.EditIndex = -1;
            BindData();

        }

        protected void gvRoleType_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // The edited row is rendered with its edit template after the rebind, which provides
            // the txtRoleName box read on update.
            gvRoleType.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void gvRoleType_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            try
            {
                Velsavex.BTS.Model.tblUserRole modelRoleType = new Velsavex.BTS.Model.tblUserRole();
                // The row's roleID comes from DataKeys filled in BindData. The new name is taken
                // untrimmed from txtRoleName.
                int id = int.Parse(gvRoleType.DataKeys[e.RowIndex].Values[0].ToString());
                modelRoleType.roleID = id;
                modelRoleType.roleName = ((TextBox)gvRoleType.Rows[e.RowIndex].FindControl("txtRoleName")).Text;
                tblUserRole bllRoleType = new tblUserRole();
                bllRoleType.Update(modelRoleType);
                // Edit mode is cleared only on success, so a failed update leaves the row open for
                // correction after the finally rebind.
                gvRoleType.EditIndex = -1;
                JScript.Alert("更新成功");
            }
            catch(Exception ex)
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
