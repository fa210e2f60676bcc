namespace Velsavex.BTS.SysSetup
{
    public partial class BugStatuManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtBugStatuName;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView gvBugStatu;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
    }
}
