/*
 * Drives the bug pages through Site under several roles and checks both the rendered HTML and the
 * rows read back through the business layer. Each test builds its own rows with Given under unique
 * names, so list assertions can find them by text among rows left by earlier tests.
 * Given.Member(3) supplies testers and Given.Member(4) developers; the admin logs in with fixed
 * credentials.
 */
using Xunit;

namespace Velsavex.BTS.Tests
{
    public class BugTests
    {
        [Fact]
        public void TesterReportsABugListedWithItsNames()
        {
            // A throwaway bug supplies a fresh type, level, status and project whose unique names
            // make the expected list row unambiguous.
            Model.tblBugInfo names = Given.Bug(1, 0);
            string type = new BLL.tblBugType().GetModel(names.bugTypeID).bugTypeName, level = new BLL.tblBugLevel().GetModel(names.bugLevelID).bugLevelName;
            string statu = new BLL.tblBugStatu().GetModel(names.bugStatu).bugStatuName, project = new BLL.tblProjectInfo().GetModel(names.bugProjID).projName;
            string name = Given.Unique("新Bug");
            Site site = Site.LogIn(Given.Member(3).userLoginName, "pw").Get("BugInfo/BugAdd.aspx");
            site.Post("imgBugSumbit", "txtBugName=" + name, "txtBugDetail=点击后崩溃", "ddlType=" + names.bugTypeID, "ddlLevel=" + names.bugLevelID,
                "ddlStatu=" + names.bugStatu, "ddlProj=" + names.bugProjID);
            // Success arrives as a script redirect inside the page body, not as an HTTP redirect.
            Assert.Contains("window.location.href='BugManage.aspx'", site.Html);
            // The list must show the bug's name followed by the names, not IDs, of its type,
            // level, status and project, in that column order.
            Assert.Contains("<td>" + name + "</td><td>" + type + "</td><td>" + level + "</td><td>" + statu + "</td><td>" + project + "</td>",
                site.Get("BugInfo/BugManage.aspx").Html);
        }

        [Fact]
        public void BugListFollowsTheRoleAndAdminDeletesChecked()
        {
            Model.tblUserInfo tester = Given.Member(3), developer = Given.Member(4);
            // reported has the tester as originator and principal 0; assigned has the developer as
            // principal, so each role should see exactly one of them.
            Model.tblBugInfo reported = Given.Bug(tester.userID, 0), assigned = Given.Bug(1, developer.userID);

            Site admin = Site.LogIn("admin", "admin").Get("BugInfo/BugManage.aspx");
            Assert.Contains(reported.bugName, admin.Html);
            Assert.Contains(assigned.bugName, admin.Html);

            Site testerSite = Site.LogIn(tester.userLoginName, "pw").Get("BugInfo/BugManage.aspx");
            Assert.Contains(reported.bugName, testerSite.Html);
            Assert.DoesNotContain(assigned.bugName, testerSite.Html);
            Assert.False(testerSite.Shows("imgBtnDelete") || testerSite.Shows("imgBugCheck"));

            Site developerSite = Site.LogIn(developer.userLoginName, "pw").Get("BugInfo/BugManage.aspx");
            Assert.Contains(assigned.bugName, developerSite.Html);
            Assert.DoesNotContain(reported.bugName, developerSite.Html);

            // RowField yields the posted name of the checkbox in the reported bug's row, and on is
            // what a checked box sends.
            admin.Post("imgBtnDelete", admin.RowField(reported.bugName, "chb") + "=on");
            Assert.Contains("alert('删除成功')", admin.Html);
            Assert.DoesNotContain(reported.bugName, admin.Html);
            Assert.Contains(assigned.bugName, admin.Html);
        }

        [Fact]
        public void AssignedBugReachesTheDeveloper()
        {
            Model.tblUserInfo tester = Given.Member(3), developer = Given.Member(4);
            Model.tblBugInfo bug = Given.Bug(tester.userID, 0);
            Site admin = Site.LogIn("admin", "admin").Get("BugInfo/BugManage.aspx");
            // The assign popup stays hidden until a check postback shows it.
            Assert.False(admin.Shows("ModelPop"));
            admin.Post("imgBugCheck", admin.RowField(bug.bugName, "chb") + "=on");
            Assert.True(admin.Shows("ModelPop"));
            Assert.Equal(tester.userName, admin.Text("lblOriginator"));

            admin.Post("imgBtnTrans", "ddlPrincipal=" + developer.userID);
            Assert.Contains("alert('分配成功!')", admin.Html);
            // The chosen user ID must land in bugPrincipal, which puts the bug on the developer's
            // list.
            Assert.Equal(developer.userID, new BLL.tblBugInfo().GetModel(bug.bugID).bugPrincipal);
            Assert.Contains(bug.bugName, Site.LogIn(developer.userLoginName, "pw").Get("BugInfo/BugManage.aspx").Html);

            Model.tblBugInfo first = Given.Bug(tester.userID, 0), second = Given.Bug(tester.userID, 0);
            admin.Get("BugInfo/BugManage.aspx");
            admin.Post("imgBugCheck", admin.RowField(first.bugName, "chb") + "=on", admin.RowField(second.bugName, "chb") + "=on");
            admin.Post("imgBtnTrans", "ddlPrincipal=" + developer.userID);
            Assert.Equal(new[] { developer.userID, developer.userID },
                new[] { new BLL.tblBugInfo().GetModel(first.bugID).bugPrincipal, new BLL.tblBugInfo().GetModel(second.bugID).bugPrincipal });
            // Posting assign from a freshly loaded page with nothing checked must not report
            // success.
            Assert.DoesNotContain("分配成功", admin.Get("BugInfo/BugManage.aspx").Post("imgBtnTrans").Html);
        }

        [Fact]
        public void AdminEditsEveryFieldAndTesterOnlyStatusAndDescription()
        {
            Model.tblUserInfo tester = Given.Member(3);
            Model.tblBugInfo bug = Given.Bug(tester.userID, 0), other = Given.Bug(1, 0);
            Site admin = Site.LogIn("admin", "admin").Get("BugInfo/BugManage.aspx");
            // Posting the row's btnEdit opens the edit form for that bug with its current type
            // preselected.
            admin.Post(admin.RowField(bug.bugName, "btnEdit"));
            Assert.Equal(bug.bugTypeID.ToString(), admin.Selected("ddlType"));
            admin.Post("imgBugSumbit", "txtBugName=改名", "txtBugDetail=新描述", "ddlType=" + other.bugTypeID, "ddlLevel=" + other.bugLevelID,
                "ddlStatu=" + other.bugStatu, "ddlProj=" + other.bugProjID);
            Assert.Contains("alert('修改成功')", admin.Html);
            Model.tblBugInfo saved = new BLL.tblBugInfo().GetModel(bug.bugID);
            Assert.Equal(new[] { "改名", "新描述" }, new[] { saved.bugName, saved.bugDetail });
            // The originator is not on the form and must remain the tester.
            Assert.Equal(new[] { other.bugTypeID, other.bugLevelID, other.bugStatu, other.bugProjID, tester.userID },
                new[] { saved.bugTypeID, saved.bugLevelID, saved.bugStatu, saved.bugProjID, saved.bugOriginator });

            Site site = Site.LogIn(tester.userLoginName, "pw").Get("BugInfo/BugEdit.aspx?bugID=" + bug.bugID);
            // For a tester the type list and name box are disabled, so Site leaves them out of the
            // post.
            Assert.Contains("disabled", Regex(site, "<select name=\"ddlType\"[^>]*>"));
            Assert.Contains("disabled", Regex(site, "<input[^>]*name=\"txtBugName\"[^>]*>"));
            // Only description and status are posted; the status returns to the bug's original one
            // while name, type, level and project keep the admin's values.
            site.Post("imgBugSumbit", "txtBugDetail=测试补充", "ddlStatu=" + bug.bugStatu);
            saved = new BLL.tblBugInfo().GetModel(bug.bugID);
            Assert.Equal(new[] { "改名", "测试补充" }, new[] { saved.bugName, saved.bugDetail });
            Assert.Equal(new[] { other.bugTypeID, other.bugLevelID, bug.bugStatu, other.bugProjID }, new[] { saved.bugTypeID, saved.bugLevelID, saved.bugStatu, saved.bugProjID });

            site.Get("BugInfo/BugEdit.aspx?bugID=" + other.bugID);
            // A tester opening another reporter's bug must not see it, and saving from there must
            // leave its description at the value Given.Bug wrote.
            Assert.DoesNotContain(other.bugName, site.Html);
            site.Post("imgBugSumbit", "txtBugDetail=越权修改");
            Assert.Equal("步骤", new BLL.tblBugInfo().GetModel(other.bugID).bugDetail);
        }

        [Fact]
        public void DetailsShowTheBugWithNoAssigneeYet()
        {
            Model.tblUserInfo tester = Given.Member(3);
            Model.tblBugInfo bug = Given.Bug(tester.userID, 0);
            Site site = Site.LogIn("admin", "admin").Get("BugInfo/BugManage.aspx");
            site.Post(site.RowField(bug.bugName, "btnDetail"));
            Assert.Equal(bug.bugName, site.Text("lblBugName"));
            Assert.Equal(tester.userName, site.Text("lblBugOrigin"));
            // Principal 0 shows as an empty label.
            Assert.Equal("", site.Text("lblBugPrinci"));
            Assert.Equal(new BLL.tblBugType().GetModel(bug.bugTypeID).bugTypeName, site.Text("lblBugType"));
            Assert.Equal(new BLL.tblBugLevel().GetModel(bug.bugLevelID).bugLevelName, site.Text("lblBugLevel"));
            Assert.Equal(new BLL.tblBugStatu().GetModel(bug.bugStatu).bugStatuName, site.Text("lblBugStatu"));
            Assert.Equal(new BLL.tblProjectInfo().GetModel(bug.bugProjID).projName, site.Text("lblBugProj"));
            // The description sits in a textarea, so its text is found before the closing tag.
            Assert.Contains("步骤</textarea>", site.Html);
        }

        static string Regex(Site site, string pattern)
        {
            // Returns the first match of pattern in the page, or an empty string when nothing
            // matches.
            return System.Text.RegularExpressions.Regex.Match(site.Html, pattern).Value;
        }
    }
}
