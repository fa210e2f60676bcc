namespace Velsavex.BTS.BugInfo
{
    public partial class BugEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtBugName;
        protected global::System.Web.UI.WebControls.DropDownList ddlType;
        protected global::System.Web.UI.WebControls.DropDownList ddlLevel;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatu;
        protected global::System.Web.UI.WebControls.DropDownList ddlProj;
        protected global::System.Web.UI.WebControls.TextBox txtBugDetail;
        protected global::System.Web.UI.WebControls.ImageButton imgBugSumbit;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
