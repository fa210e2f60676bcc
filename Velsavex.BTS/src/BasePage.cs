/*
 * Base page for signed-in screens: during Load, a request whose session has no userID is
 * redirected to Default.aspx, which ends that response.
 */
using System;
using System.Web.UI;

namespace Velsavex.BTS
{
    public class BasePage : System.Web.UI.Page
    {
        public BasePage()
        {
            this.Load += new EventHandler(BasePage_Load);
        }

        private void BasePage_Load(object sender, EventArgs e)
        {
            if (Session["userID"] == null)
            {
                Response.Redirect("~/Default.aspx");
            }
        }
    }
}
