/*
 * Shows one bug read-only. The bugID from the query string is read from three database views: the
 * bug's own fields, the View_BugInfo_Origin user name and the View_BugInfo_Princi user name, each
 * copied into labels. If the first view has no row for the ID, the user is alerted and sent back
 * to the bug list.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Velsavex.BTS.BLL;
using HE.Common;
using System.Data;

namespace Velsavex.BTS.BugInfo
{
    public partial class BugDetails : BasePage
    {
        tblBugInfo bllBugInfo=new tblBugInfo ();
        tblUserInfo bllUserInfo=new tblUserInfo ();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            // Converting to int and back means a missing bugID becomes "0" and non-numeric text
            // throws. Only digits reach the filter strings built below, e.g. "12" gives bugID=12.
            string bugID=Convert.ToInt32(Request.QueryString["bugID"]).ToString();
            using (DataTable tableBugInfo = bllBugInfo.GetDataFromView("View_BugInfo","bugID="+bugID))
            {
                if (tableBugInfo.Rows.Count == 0)
                {
                    JScript.AlertAndRedirect("该Bug不存在", "BugManage.aspx");
                    // The return skips the lookups below, which index Rows[0] and would throw on
                    // an empty result.
                    return;
                }
                lblBugLevel.Text = tableBugInfo.Rows[0]["bugLevelName"].ToString();
                lblBugName.Text = tableBugInfo.Rows[0]["bugName"].ToString();
                lblBugProj.Text =tableBugInfo .Rows [0]["projName"].ToString();
                lblBugStatu.Text =tableBugInfo.Rows [0]["bugStatuName"] .ToString();
                lblBugTime.Text =tableBugInfo.Rows[0]["bugReTime"].ToString();
                lblBugType.Text =tableBugInfo.Rows [0]["bugTypeName"].ToString();
                txtBugDetail.Text = tableBugInfo.Rows[0]["bugDetail"].ToString();
            }

            //certain user
            using (DataTable dtUserOrigin = bllUserInfo.GetDataFromView("View_BugInfo_Origin", "bugID='" + bugID + "'"))
            {
                // This assumes the origin view has a row for the bug. An empty table makes Rows[0]
                // throw, and nothing in this page catches it.
                lblBugOrigin.Text = dtUserOrigin.Rows[0]["userName"].ToString();
            }

            // This uses the same ID, quoted as a string here, against the second view. A DBNull
            // userName converts to an empty string, so the label is left blank.
            using (DataTable dtbugPrinci = bllUserInfo.GetDataFromView("View_BugInfo_Princi","bugID='"+bugID+"'"))
            {
                if (dtbugPrinci.Rows[0]["userName"].ToString() == "")
                {
                    lblBugPrinci.Text = "";
                }
                else
                {
                    lblBugPrinci.Text = dtbugPrinci.Rows[0]["userName"].ToString(); 
                }
            }

        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            JScript.AlertAndRedirect("返回","BugManage.aspx");
        }
    }
}
