/*
 * Lists users in a grid with search, multi-delete and row commands. Command "a" loads the user and
 * role name from View_User_Role into five labels and opens them in a modal popup. Any other
 * command redirects to UserInfoEdit.aspx with the row's user ID. Search rebinds the grid with a
 * name filter, and the add button goes to UserInfoAdd.aspx.
 */
using System;
using System.Data;
using Velsavex.BTS.BLL;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using HE.Common;

namespace Velsavex.BTS.SysSetup
{
    public partial class UserManage : System.Web.UI.Page
    {
        //实例化业务逻辑层
        tblUserInfo bllUserInfo = new tblUserInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindData();
            }
        }

        private void BindData()
        {
            try
            {
                DataTable userDT = bllUserInfo.GetData("");
                // userID is the key column. This binding lists every user and replaces any search
                // result.
                ControlBind.GridViewBind(gvUserInfo, userDT, "userID", gvUserInfo.PageSize, 0, false);
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
        }

        //删除按钮
        protected void imgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The keys of rows whose chb checkbox is ticked become the IN list for the delete.
            string strIDs = ControlBind.CheckValue(gvUserInfo, "chb");  
            try
            {
                bllUserInfo.Deletes("userID in (" + strIDs + ")");
                JScript.Alert("删除成功");
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }
            finally
            {
                BindData();
            }


        }

        //update事件
        protected void gvUserInfo_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Every command name other than "a" takes the edit branch, so a new grid command has
            // to be tested before the else.
            if (e.CommandName == "a")
            {
                string userID = e.CommandArgument.ToString();

                try
                {
                    // CommandArgument is converted to int before it joins the filter, so a
                    // non-numeric value throws and ends in an alert.
                    DataTable dt = bllUserInfo.GetDataFromView("View_User_Role", "userID=" + Convert.ToInt32(userID));
                    BindDetails(dt);
                    // The popup is shown from the server after the labels are filled, so it opens
                    // with this user's data.
                    ModelPop_ModalPopupExtender.Show();

                }
                catch (Exception ex)
                {
                    JScript.Alert(ex.Message);
                }
            }
            else
            {
                string userID = e.CommandArgument.ToString();
                Response.Redirect("UserInfoEdit.aspx?id=" + userID);
            }
        }



        /// <summary>
        /// Only the first row is used. An empty table makes Rows[0] throw, which the caller's catch
        /// shows as an alert.
        /// </summary>
        private void BindDetails(DataTable dt)
        {
            Label1.Text = dt.Rows[0]["userName"].ToString();
            Label2.Text = dt.Rows[0]["userLoginName"].ToString();
            Label3.Text = dt.Rows[0]["userDepart"].ToString();
            Label4.Text = dt.Rows[0]["userPosition"].ToString();
            Label5.Text = dt.Rows[0]["roleName"].ToString();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Single quotes in the search text are doubled inside the LIKE pattern, e.g. ab'c
                // gives userName like '%ab''c%'. An empty box matches every name.
                string sqlWhere = "userName like '%" + txtUserName.Text.Trim().Replace("'", "''") + "%'";
                DataTable dt = bllUserInfo.GetData(sqlWhere);
                // The filtered list stays only until BindData runs again, for example after a
                // delete.
                ControlBind.GridViewBind(gvUserInfo, dt, "userID", gvUserInfo.PageSize, 0, false);
            }
            catch (Exception ex)
            {
                JScript.Alert(ex.Message);
            }

        }
        protected void imgBtnAddUser_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("UserInfoAdd.aspx");
        }
    }
}
