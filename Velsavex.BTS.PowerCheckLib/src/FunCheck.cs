/*
 * Hides or disables controls on a known page according to the user's role ID. The caller passes
 * the page's file name, the control that holds the page's controls, and the role ID as a string.
 * Each control is looked up by ID with FindControl and changed in place. Pages and roles not named
 * in the switch leave every control as it was. Each control ID listed for a page must exist under
 * the container, because the lookup result is used directly.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace Velsavex.BTS.PowerCheckLib
{
    public class FunCheck
    {
        /// <summary>
        /// PageName and roleID are compared as exact, case-sensitive strings, so "main.aspx" or a
        /// role of " 2" matches no case and nothing is changed.
        /// </summary>
        public static void MenuShowOrNot(string PageName, Control mainpage, string roleID)
        {
            switch (PageName)
            {
                case "Main.aspx":
                    switch (roleID)
                    {
                        // Role "1" is listed but changes nothing here, the same as an unknown
                        // role.
                        case "1":
                            break;
                        case "2":
                            mainpage.FindControl("SystemSetup").Visible = false;//系统管理
                            break;
                        case "3":
                            mainpage.FindControl("SystemSetup").Visible = false;//系统管理
                            mainpage.FindControl("ProjInfo").Visible = false;//项目信息
                            break;
                        case "4":
                            mainpage.FindControl("SystemSetup").Visible = false;//系统管理
                            mainpage.FindControl("ProjInfo").Visible = false;//项目信息
                            // bugAdd is searched for under the BugInfo control, not directly under
                            // mainpage, so it is found only inside BugInfo.
                            mainpage.FindControl("BugInfo").FindControl("bugAdd").Visible = false;
                            break;
                        default:
                            break;
                    }
                    break;
                // On this page only role "2" loses the add and delete buttons; every other role
                // sees both.
                case "projManage.aspx":
                    switch (roleID)
                    {
                        case "1":
                            break;
                        case "2":
                            mainpage.FindControl("imgBtnAdd").Visible = false;//添加项目
                            mainpage.FindControl("imgBtnDelete").Visible = false;//删除项目
                            break;
                        default:
                            break;
                    }
                    break;
                // Roles "3" and "4" get the same result here; roles "1" and "2" fall through to
                // default and keep both buttons.
                case "BugManage.aspx":
                    switch (roleID)
                    {
                        case "3":
                            mainpage.FindControl("imgBtnDelete").Visible = false;//删除Bug
                            mainpage.FindControl("imgBugCheck").Visible = false;//Bug跟踪
                            break;
                        case "4":
                            mainpage.FindControl("imgBtnDelete").Visible = false;//删除Bug
                            mainpage.FindControl("imgBugCheck").Visible = false;//Bug跟踪
                            break;
                        default:
                            break;
                    }
                    break;

                // On this page controls are disabled rather than hidden, so they stay visible but
                // the user cannot edit them.
                case "BugEdit.aspx":
                    switch (roleID)
                    {
                        // Each control is cast before Enabled is set, so a control with one of
                        // these IDs that is not a DropDownList or TextBox throws
                        // InvalidCastException.
                        case "3":
                            ((DropDownList)mainpage.FindControl("ddlType")).Enabled = false;
                            ((DropDownList)mainpage.FindControl("ddlLevel")).Enabled = false;
                            ((DropDownList)mainpage.FindControl("ddlProj")).Enabled = false;
                            ((TextBox)mainpage.FindControl("txtBugName")).Enabled = false;
                            break;
                        // Role "4" gets the same four disabled fields as role "3", plus
                        // txtBugDetail.
                        case "4":
                            ((DropDownList)mainpage.FindControl("ddlType")).Enabled = false;
                            ((DropDownList)mainpage.FindControl("ddlLevel")).Enabled = false;
                            ((DropDownList)mainpage.FindControl("ddlProj")).Enabled = false;
                            ((TextBox)mainpage.FindControl("txtBugName")).Enabled = false;
                            ((TextBox)mainpage.FindControl("txtBugDetail")).Enabled = false;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
