namespace Velsavex.BTS.ProjManage
{
    public partial class ProjAddOrEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtProjName;
        protected global::System.Web.UI.WebControls.TextBox txtProjEdit;
        protected global::System.Web.UI.WebControls.DropDownList ddlProjPM;
        protected global::System.Web.UI.WebControls.TextBox txtProjDescrip;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnCancel;
    }
}
