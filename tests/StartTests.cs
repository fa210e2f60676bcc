/*
 * Drives the web site end to end through Site, logging in as the built-in admin and as accounts
 * produced by Given, and asserts on the returned HTML. It covers login redirects and alerts, which
 * menu entries the main frame shows for each role, the current user's details, and a password
 * change. Each test opens its own session with Site.LogIn and chains Get and Post on it.
 */
using Xunit;

namespace Velsavex.BTS.Tests
{
    public class StartTests
    {
        [Fact]
        public void AdminAndProjectMemberLogIn()
        {
            // Success is detected only by the client-side redirect script in the returned HTML.
            Assert.Contains("window.location.href='Main.aspx'", Site.LogIn("admin", "admin").Html);
            Model.tblUserInfo member = Given.Member(3);
            Site site = Site.LogIn(member.userLoginName, "pw");
            Assert.Contains("window.location.href='Main.aspx'", site.Html);
            // Loading the details page shows that the session belongs to that member, not just
            // that a redirect was sent.
            Assert.Contains(member.userName, site.Get("SysSetup/UserDetails.aspx").Html);
        }

        [Fact]
        public void LogInRefusesWrongPasswordUserInNoProjectAndEmptyFields()
        {
            Assert.Contains("alert('用户名或密码错误')", Site.LogIn("admin", "wrong").Html);
            // The credentials are correct here, but the test expects Given.User to yield an
            // account without usage rights, unlike Given.Member.
            Assert.Contains("alert('用户帐号暂无使用权限')", Site.LogIn(Given.User(3).userLoginName, "pw").Html);
            // An empty password is expected to produce no alert at all.
            Assert.DoesNotContain("alert(", Site.LogIn("admin", "").Html);
        }

        [Fact]
        public void MainFrameShowsMenuByRoleAndLogOutEndsTheSession()
        {
            Site admin = Site.LogIn("admin", "admin").Get("Main.aspx");
            Assert.True(admin.Shows("SystemSetup") && admin.Shows("ProjInfo") && admin.Shows("BugInfo") && admin.Shows("bugAdd"));
            Assert.Contains("src=\"SysSetup/UserDetails.aspx\"", admin.Html);

            // The account from Given.Member(4) is expected to lack the system, project and add-bug
            // entries, yet still see the bug list and the password page link.
            Site developer = Site.LogIn(Given.Member(4).userLoginName, "pw").Get("Main.aspx");
            Assert.False(developer.Shows("SystemSetup") || developer.Shows("ProjInfo") || developer.Shows("bugAdd"));
            Assert.True(developer.Shows("BugInfo"));
            Assert.Contains("SysSetup/PassChange.aspx", developer.Html);

            // The returned Site is ignored because the test relies on Post and Get updating
            // developer itself. After logout, the details page must return the ImageButton1 page
            // instead of the user's details.
            developer.Post("iBtnLogOut").Get("SysSetup/UserDetails.aspx");
            Assert.Contains("ImageButton1", developer.Html);
        }

        [Fact]
        public void MyDetailsShowTheUserAndRoleName()
        {
            Model.tblUserInfo user = Given.Member(4);
            Site site = Site.LogIn(user.userLoginName, "pw").Get("SysSetup/UserDetails.aspx");
            Assert.Equal(user.userName, site.Text("lblUserName"));
            Assert.Equal("研发部", site.Text("lblDept"));
            Assert.Equal(user.userLoginName, site.Text("lblLoginName"));
            Assert.Equal("开发人员", site.Text("lblRole"));
            Assert.Equal("工程师", site.Text("lblPosi"));
            // This only asserts that the label does not show the plain password; what it does show
            // is left open.
            Assert.NotEqual("pw", site.Text("lblPassword"));
        }

        [Fact]
        public void ChangedPasswordLogsInAndTheOldOneNoLonger()
        {
            Model.tblUserInfo user = Given.Member(3);
            // The apostrophe checks that a password containing a quote survives saving and a later
            // login.
            Site site = Site.LogIn(user.userLoginName, "pw").Get("SysSetup/PassChange.aspx")
                .Post("btnOK", "txtNewPass=new'pw", "txtUserPassConfire=new'pv");
            // The confirmation differs in its last letter, so no parent-frame redirect is expected
            // and the old password must keep working.
            Assert.DoesNotContain("window.parent.location", site.Html);
            Assert.Contains("window.location.href='Main.aspx'", Site.LogIn(user.userLoginName, "pw").Html);
            // With matching fields the password is saved and the parent frame is sent back to
            // Default.aspx.
            site.Post("btnOK", "txtNewPass=new'pw", "txtUserPassConfire=new'pw");
            Assert.Contains("window.parent.location.href='../Default.aspx'", site.Html);
            Assert.Contains("alert('用户名或密码错误')", Site.LogIn(user.userLoginName, "pw").Html);
            Assert.Contains("window.location.href='Main.aspx'", Site.LogIn(user.userLoginName, "new'pw").Html);
        }
    }
}
