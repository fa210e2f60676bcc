namespace Velsavex.BTS.ProjManage
{
    public partial class ProjManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::AjaxControlToolkit.TabContainer TabContainer1;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.TextBox txtProjName;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnSearch;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAdd;
        protected global::System.Web.UI.WebControls.GridView gvProjInfo;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete;
        protected global::AjaxControlToolkit.TabPanel TabPanel2;
        protected global::System.Web.UI.WebControls.DropDownList ddlProj;
        protected global::System.Web.UI.WebControls.DropDownList ddlUser;
        protected global::System.Web.UI.WebControls.DropDownList ddlRole;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnAddUser;
        protected global::System.Web.UI.WebControls.Label lblProjName;
        protected global::System.Web.UI.WebControls.GridView gvMemberProj;
        protected global::System.Web.UI.WebControls.ImageButton imgBtnDelete2;
        protected global::System.Web.UI.WebControls.HiddenField hfProjID;
    }
}
