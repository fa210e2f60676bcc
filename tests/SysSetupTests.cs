/*
 * Exercises the administration pages as admin: searching, viewing, editing and deleting users,
 * adding a user with a role, and the add, in-row edit and delete cycle shared by four lookup
 * pages. Results are checked both in the returned HTML and directly through BLL.tblUserInfo, so a
 * page that reports success without saving would fail. Rows are located by their visible text
 * through Site.RowField, which returns the name of a control in that row.
 */
using Xunit;

namespace Velsavex.BTS.Tests
{
    public class SysSetupTests
    {
        [Fact]
        public void UsersSearchShowDetailsAndDeleteChecked()
        {
            Model.tblUserInfo user = Given.User(3);
            Site site = Site.LogIn("admin", "admin").Get("SysSetup/UserManage.aspx");
            Assert.False(site.Shows("ModelPop"));

            // Taking six characters from index 2 requires a user name at least eight long, or
            // Substring throws ArgumentOutOfRangeException. Using a middle fragment checks partial
            // matching.
            site.Post("btnSearch", "txtUserName=" + user.userName.Substring(2, 6));
            Assert.Contains(user.userName, site.Html);
            // The admin row is absent, so the list is actually filtered rather than merely
            // containing the match.
            Assert.DoesNotContain(">admin<", site.Html);

            // Posting the row's details button is expected to show the ModelPop dialog, which is
            // hidden on first load.
            site.Post(site.RowField(user.userName, "btnDetails"));
            Assert.True(site.Shows("ModelPop"));
            Assert.Equal("测试人员", site.Text("Label5"));
            Assert.Equal(user.userLoginName, site.Text("Label2"));

            site.Post(site.RowField(user.userName, "btnEdit"));
            Assert.Contains("value=\"" + user.userLoginName + "\"", site.Html);
            Assert.Contains("UserInfoEdit.aspx?id=" + user.userID, site.Html);

            // The Get on the receiver runs before the argument is evaluated, so RowField reads the
            // reloaded list. Appending =on posts that row's checkbox as checked.
            site.Get("SysSetup/UserManage.aspx").Post("imgBtnDelete", site.RowField(user.userName, "chb") + "=on");
            Assert.DoesNotContain(user.userName, site.Html);
            // Checking Exist against the store confirms a real delete, not just a hidden row.
            Assert.False(new BLL.tblUserInfo().Exist(user.userID));
        }

        [Fact]
        public void DeletingUsersWithNoneCheckedAlertsAndKeepsTheList()
        {
            Site site = Site.LogIn("admin", "admin").Get("SysSetup/UserManage.aspx").Post("imgBtnDelete");
            Assert.Matches("<script type=\"text/javascript\">alert\\('[^'<]+'\\);</script>", site.Html); // the error's quotes are escaped
            Assert.Contains(">admin<", site.Html);
        }

        [Fact]
        public void AddedUserIsListedWithItsRole()
        {
            string name = Given.Unique("新用户");
            Site site = Site.LogIn("admin", "admin").Get("SysSetup/UserInfoAdd.aspx");
            // The role value is looked up by its visible text, so the test does not depend on role
            // ids.
            site.Post("btnOK", "txtUserName=" + name, "txtUserLoginName=" + name, "txtUserPass=pw", "txtUserDept=测试部", "txtUserPosi=测试员",
                "ddlRole=" + site.OptionValue("ddlRole", "开发人员"));
            Assert.Contains("window.location.href='UserManage.aspx'", site.Html);
            Assert.Contains(name, site.Get("SysSetup/UserManage.aspx").Html);
            // Rows[0] throws IndexOutOfRangeException if the view has no row for the new name.
            Assert.Equal("开发人员", new BLL.tblUserInfo().GetDataFromView("View_User_Role", "userName='" + name + "'").Rows[0]["roleName"]);
        }

        [Fact]
        public void EditedUserKeepsTheChangedFields()
        {
            Model.tblUserInfo user = Given.User(3);
            Site site = Site.LogIn("admin", "admin").Get("SysSetup/UserInfoEdit.aspx?id=" + user.userID);
            // Selected returns the option value as a string, while the saved model compares
            // userRole as an int after 2 is posted.
            Assert.Equal("3", site.Selected("ddlRole"));
            site.Post("btnOK", "txtUserDept=质量部", "txtUserPosi=组长", "ddlRole=2");
            Model.tblUserInfo saved = new BLL.tblUserInfo().GetModel(user.userID);
            Assert.Equal("质量部", saved.userDepart);
            Assert.Equal("组长", saved.userPosition);
            Assert.Equal(2, saved.userRole);
            // The login name was not posted, so it must stay unchanged.
            Assert.Equal(user.userLoginName, saved.userLoginName);
        }

        /// <summary>
        /// Each case gives the page, its add textbox, its grid and the in-row edit textbox id,
        /// which differs from the add box on some pages.
        /// </summary>
        [Theory]
        [InlineData("RoleTypeManage", "txtRoleTypeName", "gvRoleType", "txtRoleName")]
        [InlineData("BugTypeManage", "txtBugTypeName", "gvBugType", "txtBugTypeName")]
        [InlineData("BugLevelManage", "txtBugLevelName", "gvBugLevel", "txtLevelName")]
        [InlineData("BugStatuManage", "txtBugStatuName", "gvBugStatu", "txtStatuName")]
        public void LookupPageAddsEditsInTheRowAndDeletes(string page, string nameBox, string grid, string editBox)
        {
            string name = Given.Unique("名称"), renamed = Given.Unique("改名");
            Site site = Site.LogIn("admin", "admin").Get("SysSetup/" + page + ".aspx").Post("btnAdd", nameBox + "=" + name);
            Assert.Contains("alert('添加成功')", site.Html);

            // The checkbox name is kept because it still identifies the row after renaming, when
            // RowField can no longer find it by the old name.
            string check = site.RowField(name, "chb");
            // The test expects the first post of the row's ctl00 control to open the row for
            // editing, and the second, with the edit box filled, to save it.
            site.Post(site.RowField(name, "ctl00"));
            // Swapping chb for the edit box id within the same naming prefix addresses that row's
            // textbox.
            site.Post(site.RowField(name, "ctl00"), check.Replace("chb", editBox) + "=" + renamed);
            Assert.Contains("alert('更新成功')", site.Html);
            Assert.Contains(renamed, site.Html);
            // Wrapping in > and < looks for a cell whose whole text is the old name.
            Assert.DoesNotContain(">" + name + "<", site.Html);

            // Posting the saved checkbox name as checked removes the renamed row.
            site.Post("imgBtnDelete", check + "=on");
            Assert.Contains("alert('删除成功')", site.Html);
            Assert.DoesNotContain(renamed, site.Html);
        }
    }
}
