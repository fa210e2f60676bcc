namespace Velsavex.BTS.BugInfo
{
    public partial class BugDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblBugName;
        protected global::System.Web.UI.WebControls.Label lblBugType;
        protected global::System.Web.UI.WebControls.Label lblBugLevel;
        protected global::System.Web.UI.WebControls.Label lblBugStatu;
        protected global::System.Web.UI.WebControls.Label lblBugOrigin;
        protected global::System.Web.UI.WebControls.Label lblBugPrinci;
        protected global::System.Web.UI.WebControls.Label lblBugProj;
        protected global::System.Web.UI.WebControls.TextBox txtBugDetail;
        protected global::System.Web.UI.WebControls.Label lblBugTime;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
