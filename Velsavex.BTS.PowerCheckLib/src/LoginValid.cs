/*
 * Checks a login name and password against the stored users through the BLL user object. On a
 * match it fills userID, projID and roleID for the caller to read afterwards. The name "admin"
 * takes its values from the user table, with projID fixed to "0". Other names take them from the
 * first row of a user, project and role view. Before a value is placed inside a quoted filter
 * string, each of its quotes is doubled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Velsavex.BTS.BLL;

namespace Velsavex.BTS.PowerCheckLib
{
    public class LoginValid
    {
        public string userID { get; set; }
        public string projID { get; set; }
        public string roleID { get; set; }

        Velsavex.BTS.BLL.tblUserInfo bllUserInfo = new Velsavex.BTS.BLL.tblUserInfo();

        /// <summary>
        /// Doubles each single quote so that O'Brien becomes O''Brien and stays inside the quoted
        /// literal; null is returned unchanged.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public bool IsLoginValid(string LoginName, string password)
        {
            if (bllUserInfo.Exists("userLoginName=" + "'" + SqlEscape(LoginName)+"' and userLoginPass=" +"'" +SqlEscape(password) +"'"))
            {
                if (LoginName == "admin")
                {
                    using (DataTable dt = bllUserInfo.GetData("userLoginName=" + "'" + SqlEscape(LoginName) + "' and userLoginPass=" + "'" + SqlEscape(password) + "'"))
                    {
                        userID = dt.Rows[0]["userID"].ToString();
                        projID = "0";
                        roleID = dt.Rows[0]["userRole"].ToString();
                        return true;
                    }
                }
                else 
                {
              
                    // The view is filtered by login name only, and just row 0 is read, so a user
                    // with several rows gets the project and role of the first one.
                    using (DataTable dt=bllUserInfo.GetDataFromView("View_User_Proj_Role","userLoginName='"+SqlEscape(LoginName)+"'"))
                    {
                        try
                        {
                            userID = dt.Rows[0]["userID"].ToString();
                            projID = dt.Rows[0]["projID"].ToString();
                            roleID = dt.Rows[0]["userRole"].ToString();
                            return true;
                        }
                        catch (Exception)
                        {
                            // An empty view has no row 0; the resulting error is replaced by an
                            // exception saying the account has no usage permission yet, instead of
                            // returning false.
                            throw new Exception("用户帐号暂无使用权限");
                        }
                    }
                }
            }
            else
            {
                // A wrong name or password returns false and leaves the three properties
                // unchanged.
                return false;
            }

        }
    }
}
