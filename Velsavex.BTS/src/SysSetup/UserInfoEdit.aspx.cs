/*
 * Edits the user chosen by the id query value. The first request fills the text boxes, including
 * the stored password, and preselects the user's role in a drop-down. OK copies every box and the
 * role into the model with that id, updates it and redirects to UserManage.aspx. Save errors
 * appear as alerts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;


namespace Velsavex.BTS.SysSetup
{
    public partial class UserInfoEdit : System.Web.UI.Page
    {
        BLL.tblUserInfo bllUserInfo = new BLL.tblUserInfo();
        Model.tblUserInfo modelUserInfo = new Model.tblUserInfo();
        BLL.tblUserRole bllUserRole = new BLL.tblUserRole();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                getDataToControl();
            }
        }

        private void RoleDDLBind(int seledid)
        {
            DataTable dt = bllUserRole.GetData("");
            // seledid is the role ID to preselect, taken from the user's row.
            ControlBind.FillDropList(dt, ddlRole, "roleName", "roleID", seledid);
        }

        private void getDataToControl()
        {
            // The id is converted to int before it joins the filter, so a missing id becomes 0. An
            // ID with no matching row makes Rows[0] throw here.
            DataTable dtuser = bllUserInfo.GetData("userID =" + Convert.ToInt32(Request.QueryString["id"]));

            txtUserDept.Text = dtuser.Rows[0]["userDepart"].ToString();
            txtUserLoginName.Text = dtuser.Rows[0]["userLoginName"].ToString();
            txtUserName.Text = dtuser.Rows[0]["userName"].ToString();
            // The stored password is loaded into txtUserPass, and SetControlToModel writes back
            // whatever that box holds.
            txtUserPass.Text = dtuser.Rows[0]["userLoginPass"].ToString();
            txtUserPosi.Text = dtuser.Rows[0]["userPosition"].ToString();
            RoleDDLBind(Convert.ToInt32(dtuser.Rows[0]["userRole"].ToString()));
        }


        protected void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SetControlToModel();
                bllUserInfo.Update(modelUserInfo);
                JScript.AlertAndRedirect("修改成功", "UserManage.aspx");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                modelUserInfo = null;
            }
        }

        private void SetControlToModel()
        {
            // The OK postback has a new page and model, so every field Update needs is set here,
            // with userID taken again from the query string.
            modelUserInfo.userID = Convert.ToInt32(Request.QueryString["id"]);
            modelUserInfo.userDepart = txtUserDept.Text.Trim();
            modelUserInfo.userLoginName = txtUserLoginName.Text.Trim();
            modelUserInfo.userLoginPass = txtUserPass.Text.Trim();
            modelUserInfo.userName = txtUserName.Text.Trim();
            modelUserInfo.userPosition = txtUserPosi.Text.Trim();
            modelUserInfo.userRole = Convert.ToInt32(ddlRole.SelectedValue);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("取消修改", "UserManage.aspx");
        }
    }
}
