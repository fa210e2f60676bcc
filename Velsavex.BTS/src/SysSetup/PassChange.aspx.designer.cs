namespace Velsavex.BTS.SysSetup
{
    public partial class PassChange
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtNewPass;
        protected global::System.Web.UI.WebControls.TextBox txtUserPassConfire;
        protected global::System.Web.UI.WebControls.Button btnOK;
    }
}
