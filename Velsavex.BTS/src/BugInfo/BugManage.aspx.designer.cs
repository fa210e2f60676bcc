namespace Velsavex.BTS.BugInfo
{
    public partial class BugManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txtBugLevelName;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvBugInfo;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::System.Web.UI.WebControls.ImageButton imgBugCheck;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.Panel ModelPop;
        protected global::System.Web.UI.WebControls.Label lblOriginator;
        protected global::System.Web.UI.WebControls.DropDownList ddlPrincipal;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnTrans;
        protected global::AjaxControlToolkit.ModalPopupExtender ModelPop_ModalPopupExtender;
    }
}
