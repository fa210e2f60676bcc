namespace Velsavex.BTS.SysSetup
{
    public partial class RoleTypeManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtRoleTypeName;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView gvRoleType;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
    }
}
