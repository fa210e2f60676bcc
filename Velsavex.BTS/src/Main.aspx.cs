/*
 * Signed-in landing page: on the first load it asks FunCheck to show or hide menu items for the
 * session role, and its logout button ends the session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HE.Common;
using Velsavex.BTS.PowerCheckLib;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;

namespace Velsavex.BTS
{
    public partial class Main : BasePage
    {
        #region Declaration
        BLL.tblUserInfo bllUserInfo = new Velsavex.BTS.BLL.tblUserInfo();      
        #endregion
       
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    FunCheck.MenuShowOrNot("Main.aspx", this.Page, Session["roleID"].ToString());
                }
                catch (Exception ex)
                {
                    // A menu error is written into the response instead of stopping the page.
                    Response.Write(ex.Message);
                }
            }
        }
        #region Click Event BLock

        protected void iBtnUserInfo_Click(object sender, ImageClickEventArgs e)
        {
        }
        protected void iBtnLogOut_Click(object sender, ImageClickEventArgs e)
        {
            // With userID gone, BasePage sends any later request for its subclasses back to
            // Default.aspx.
            Session.RemoveAll();
            Response.Redirect("Default.aspx");
        }
        #endregion
    }
}
