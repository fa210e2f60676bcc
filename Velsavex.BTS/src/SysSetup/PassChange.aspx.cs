/*
 * Changes the logged-in user's password. It first checks that the confirmation is not blank and
 * matches the new password. Then it updates userLoginPass for the session's userID, clears the
 * session and points the parent window at ../Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;



namespace Velsavex.BTS.SysSetup
{
    public partial class PassChange : BasePage
    {
        BLL.tblUserInfo bllUserInfo = new BLL.tblUserInfo();
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            if (txtUserPassConfire.Text.Trim() == "")
            {
                JScript.Alert("新密码不能为空");
                return;
            }
            if (txtNewPass.Text.Trim() != txtUserPassConfire.Text.Trim())
            {
                JScript.Alert("两次输入的密码不一致");
                return;
            }
            try
            {
                // Single quotes in the password are doubled before it goes inside the quoted SET
                // value. The session userID is quoted as it stands.
                bllUserInfo.Updates("userLoginPass='"+txtUserPassConfire.Text.Trim().Replace("'", "''")+"'","userID='"+Session["userID"].ToString()+"'");
                // Clearing the session after the update leaves later requests without a userID, so
                // the user must log in again.
                Session.RemoveAll();
                Session.Clear();

                JScript.Alert("修改成功,请重新登陆");
                JScript.RefreshParent("../Default.aspx");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }
    }
}
