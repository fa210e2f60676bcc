/*
 * Form that creates a user. The first load fills the role list with every role. OK copies the
 * trimmed text boxes and the chosen role into a model, passes it to Add, then returns to
 * UserManage.aspx.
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

namespace Velsavex.BTS.SysSetup
{
    public partial class UserInfoAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
             if (!IsPostBack)
                {
                RoleDDLBind();
                }
        }
        #region Declaration
        /// <summary>
        /// Field initializers run when each request's page is built, even though they appear below
        /// Page_Load.
        /// </summary>
        BLL.tblUserRole bllUserRole = new Velsavex.BTS.BLL.tblUserRole();
        Model.tblUserInfo modelUserInfo = new Model.tblUserInfo();
        BLL.tblUserInfo bllUserInfo = new Velsavex.BTS.BLL.tblUserInfo();
        #endregion 
        #region Bind DataBase
        /// <summary>
        /// 角色数据绑定至DropDownList
        /// </summary>
        private void RoleDDLBind()
        {
            System.Data.DataTable dt = bllUserRole.GetData("");
            ControlBind.FillDropList(dt, ddlRole, "roleName", "roleID", 0);
        }
        #endregion
        #region Click Event
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("取消修改", "UserManage.aspx");
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SetControlToModel();
                bllUserInfo.Add(modelUserInfo);
                JScript.AlertAndRedirect("添加成功！", "UserManage.aspx");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                // The model field belongs to this request's page instance, so clearing it does not
                // affect later postbacks, which build a new one.
                modelUserInfo = null;
            }

        }
        #endregion
        /// <summary>
        /// Set the Value Of Model
        /// </summary>
        private void SetControlToModel()
        {
            modelUserInfo.userDepart = txtUserDept.Text.Trim();
            modelUserInfo.userLoginName = txtUserLoginName.Text.Trim();
            // The password is trimmed too, so leading or trailing spaces are not kept.
            modelUserInfo.userLoginPass = txtUserPass.Text.Trim();
            modelUserInfo.userName = txtUserName.Text.Trim();
            modelUserInfo.userPosition = txtUserPosi.Text.Trim();
            // An empty role list leaves SelectedValue empty, and the resulting FormatException is
            // caught and shown by btnOK_Click.
            modelUserInfo.userRole = Convert.ToInt32(ddlRole.SelectedValue);
        }
    }
}
