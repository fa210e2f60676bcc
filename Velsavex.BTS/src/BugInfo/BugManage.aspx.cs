/*
 * Lists bugs in a paged grid filtered by the signed-in role and acts on the rows ticked in the chb
 * checkbox column. Ticked bugs can be deleted, or a modal panel can show the originator and a user
 * list and then reassign every ticked bug to the chosen principal. Each button click reads the
 * ticked IDs from the grid again and places them inside an SQL IN list, so they must form a
 * comma-separated list of bug IDs. BindData rebuilds the grid from View_BugInfo.
 */
using System;
using Velsavex.BTS.BLL;
using Velsavex.BTS.Model;
using HE.Common;
using System.Data;
using Velsavex.BTS.PowerCheckLib;
namespace Velsavex.BTS.BugInfo
{
    public partial class BugManage : BasePage
    {
       #region declaration 
        BLL.tblBugInfo bllBugInfo = new Velsavex.BTS.BLL.tblBugInfo();
        BLL.tblUserInfo bllUserInfo = new Velsavex.BTS.BLL.tblUserInfo();
        #endregion         
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();

                FunCheck.MenuShowOrNot("BugManage.aspx", this.Page, Session["roleID"].ToString());

            }
        }
        #region 绑定数据 Bind Data
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            // Role "3" sees the bugs it originated and role "4" the bugs assigned to it. For
            // example, role "4" with userID 12 gives the filter bugPrincipal='12'. Any other role
            // gets an empty filter and sees every bug.
            switch (Session["roleID"].ToString())
            {
                case "3":
                    using (DataTable dt = bllBugInfo.GetDataFromView("View_BugInfo", "bugOriginator='" + Session["userID"].ToString() + "'"))
                    {
                        ControlBind.GridViewBind(gvBugInfo, dt, "bugID", gvBugInfo.PageSize, 0, false);
                    }
                    break;
                case "4":
                    using (DataTable dt = bllBugInfo.GetDataFromView("View_BugInfo", "bugPrincipal='" + Session["userID"].ToString() + "'"))
                    {
                        ControlBind.GridViewBind(gvBugInfo, dt, "bugID", gvBugInfo.PageSize, 0, false);
                    }
                    break;
                default :
                    using (DataTable dt = bllBugInfo.GetDataFromView("View_BugInfo",""))
                    {
                        ControlBind.GridViewBind(gvBugInfo, dt, "bugID", gvBugInfo.PageSize, 0, false);
                    }
                    break;
            }
            
        }
        #endregion
        #region 分页改变

        protected void gvBugInfo_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // A grid bound in code must set the new page index and rebind itself, or the page
            // change does not show.
            gvBugInfo.PageIndex = e.NewPageIndex;
            BindData();

        }
        #endregion


        #region RowCommand Event
        protected void gvBugInfo_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Detail")
            {
                // CommandArgument carries the row's bugID to the detail or edit page.
                Response.Redirect("BugDetails.aspx?bugID="+ e.CommandArgument.ToString());
            }
            else if (e.CommandName == "Edit")
            {
               
                Response.Redirect("BugEdit.aspx?bugID=" + e.CommandArgument.ToString());
            }
        }
        #endregion

        protected void imgBtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
             string ids = ControlBind.CheckValue(gvBugInfo, "chb");
            try
            {
                bllBugInfo.Deletes("bugID in (" + ids + ")");
                JScript.Alert("删除成功");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                // Runs after both success and failure, so the grid matches the stored rows.
                BindData();
            }
        }
        #region BugCheck
        protected void imgBugCheck_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string ids = ControlBind.CheckValue(gvBugInfo, "chb");
            BindPanel(ids);
            
            // The popup opens whether or not BindPanel caught an error.
            ModelPop_ModalPopupExtender.Show();
        }
        /// <summary>
        /// 绑定panel中的数据
        /// </summary>
        /// <param name="ids"></param>
        private void BindPanel(string ids)
        {
           try
           {
          using (DataTable dt = bllUserInfo.GetDataFromView("View_BugInfo_Origin", "bugID in (" + ids + ")"))
          {
              // Only the first matching row's originator is shown, even when several bugs are
              // ticked. With no rows, Rows[0] throws and the catch shows the message.
              lblOriginator.Text = dt.Rows[0]["userName"].ToString();
          }
          // The principal list holds the users whose userRole is not like '1', with 0 as the last
          // argument.
          using (DataTable dt = bllUserInfo.GetData("userRole not like '1'"))
          {
              ControlBind.FillDropList(dt,ddlPrincipal,"userName","userID",0);
          }
           }
           catch(Exception ex)
           {
               JScript.Alert(ex.Message);
           }
        }
        #endregion
        #region Event
        protected void imgBtnTrans_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string id = ControlBind.CheckValue(gvBugInfo, "chb");
            try
            {
                // Every ticked bug gets the principal selected in the popup's list.
                bllBugInfo.Updates("bugPrincipal='" + ddlPrincipal.SelectedItem.Value + "'", "bugID in (" + id + ")");
                JScript.Alert("分配成功!");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }
        #endregion
    }
}
