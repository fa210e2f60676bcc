/*
 * Shows the logged-in user's own profile read-only. The user is loaded by the session's userID,
 * the password is masked with a fixed string, and the role name is looked up by the user's role
 * ID. Cancel returns to main.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;
using System.Data;

namespace Velsavex.BTS.SysSetup
{
    public partial class UserDetails : BasePage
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

        private void getDataToControl()
        {
            // A missing userID in the session makes ToString throw, and this method has no
            // handler.
            modelUserInfo=bllUserInfo.GetModel(Convert.ToInt32(Session["userID"].ToString ()));
            
            lblDept.Text = modelUserInfo.userDepart;
            lblLoginName.Text = modelUserInfo.userLoginName;
            // The stored password is not shown. The label always gets the same mask.
            lblPassword.Text = "******";
            lblPosi.Text = modelUserInfo.userPosition;

            using (DataTable dt = bllUserRole.GetData("roleID='" + modelUserInfo.userRole + "'"))
            {
                // This assumes the role exists. A role ID with no row in the role table makes
                // Rows[0] throw.
                lblRole.Text = dt.Rows[0]["roleName"].ToString();
            }

        

            lblUserName.Text = modelUserInfo.userName;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/main.aspx");
        }
    }
}
