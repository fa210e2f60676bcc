namespace Velsavex.BTS.SysSetup
{
    public partial class BugLevelManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtBugLevelName;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView gvBugLevel;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
    }
}
