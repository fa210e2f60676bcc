namespace Velsavex.BTS
{
    public partial class Main
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.ImageButton iBtnLogOut;
        protected global::AjaxControlToolkit.Accordion Accordion1;
        protected global::AjaxControlToolkit.AccordionPane SystemSetup;
        protected global::AjaxControlToolkit.AccordionPane ProjInfo;
        protected global::AjaxControlToolkit.AccordionPane BugInfo;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor bugAdd;
    }
}
