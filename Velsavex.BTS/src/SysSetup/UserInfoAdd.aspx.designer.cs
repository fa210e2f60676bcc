namespace Velsavex.BTS.SysSetup
{
    public partial class UserInfoAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.TextBox txtUserDept;
        protected global::System.Web.UI.WebControls.TextBox txtUserLoginName;
        protected global::System.Web.UI.WebControls.DropDownList ddlRole;
        protected global::System.Web.UI.WebControls.TextBox txtUserPass;
        protected global::System.Web.UI.WebControls.TextBox txtUserPosi;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
