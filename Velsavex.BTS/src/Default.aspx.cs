/*
 * Login page: when both boxes are filled, it checks the trimmed name and password with LoginValid.
 * On success it stores userID, projID and roleID in the session, where BasePage needs userID and
 * the other pages read roleID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using HE.Common;
using Velsavex.BTS.PowerCheckLib;

namespace Velsavex.BTS
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            // The empty test runs before trimming, so a password of only spaces passes it and is
            // then checked as an empty string.
            if (  txtUserLoginName.Text != "" && txtPass.Text != "" )
            {
                LoginValid lv = new LoginValid();
                try
                {
                    if (lv.IsLoginValid(txtUserLoginName.Text.Trim(), txtPass.Text.Trim()))
                    {
                        Session["userID"] = lv.userID;
                        Session["projID"] = lv.projID;
                        Session["roleID"] = lv.roleID;
                        JScript.AlertAndRedirect("登录成功，即将转入系统界面", @"Main.aspx");
                    }
                    else
                    {
                        JScript.Alert("用户名或密码错误");
                    }
                }
                catch (Exception ex)
                {
                    JScript.Alert(ex.Message);
                }
            }
        }
    }
}
