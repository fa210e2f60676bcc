namespace Velsavex.BTS.ProjManage
{
    public partial class ProjSum
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField hfProjID;
    }
}
