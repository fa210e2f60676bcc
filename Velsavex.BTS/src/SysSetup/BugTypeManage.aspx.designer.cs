namespace Velsavex.BTS.SysSetup
{
    public partial class BugTypeManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtBugTypeName;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView gvBugType;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
    }
}
