/*
 * Page whose Load handler is empty, so its code-behind adds no behaviour.
 */
using System;

namespace Velsavex.BTS.ProjManage
{
    public partial class ProjSum : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
