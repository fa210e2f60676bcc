/*
 * Drives the project page through Site as the admin and as a project manager, checking the project
 * list, adding, editing and deleting projects, and adding and removing project members.
 */
using Xunit;

namespace Velsavex.BTS.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void ProjectsListWithManagerAndDeleteChecked()
        {
            Model.tblUserInfo manager = Given.User(2);
            Model.tblProjectInfo project = Given.Project(manager.userID);
            Site site = Site.LogIn("admin", "admin").Get("ProjManage/ProjManage.aspx");
            // Searching from the project's name onward ties the manager's name to that row or a
            // later one.
            Assert.Contains(manager.userName, site.Html.Substring(site.Html.IndexOf(project.projName)));

            site.Post("imgBtnDelete", site.RowField(project.projName, "chb") + "=on");
            Assert.Contains("alert('删除成功')", site.Html);
            // The angle brackets match the name only as a rendered cell.
            Assert.DoesNotContain(">" + project.projName + "<", site.Html);
        }

        [Fact]
        public void ProjectManagerSeesNoAddOrDelete()
        {
            Site site = Site.LogIn(Given.Member(2).userLoginName, "pw").Get("ProjManage/ProjManage.aspx");
            Assert.False(site.Shows("imgBtnAdd") || site.Shows("imgBtnDelete"));
            // A project manager still gets the grid and the member delete button.
            Assert.True(site.Shows("gvProjInfo") && site.Shows("imgBtnDelete2"));
        }

        [Fact]
        public void AddedProjectIsEditedWithItsManagerSelected()
        {
            Model.tblUserInfo manager = Given.User(2), other = Given.User(2);
            string name = Given.Unique("新项目"), renamed = Given.Unique("改名项目");
            Site site = Site.LogIn("admin", "admin").Get("ProjManage/ProjManage.aspx").Post("imgBtnAdd");
            site.Post("btnOK", "txtProjName=" + name, "txtProjEdit=2.0", "txtProjDescrip=第一版",
                "ddlProjPM=" + site.OptionValue("ddlProjPM", manager.userName));
            Assert.Contains("alert('添加成功')", site.Html);
            site.Get("ProjManage/ProjManage.aspx");
            Assert.Contains(manager.userName, site.Html.Substring(site.Html.IndexOf(name)));

            site.Post(site.RowField(name, "btnEdit"));
            Assert.Equal(manager.userID.ToString(), site.Selected("ddlProjPM"));
            // The description is not among the changes, so the value loaded into the form is
            // posted back.
            site.Post("btnOK", "txtProjName=" + renamed, "txtProjEdit=2.1", "ddlProjPM=" + other.userID);
            Assert.Contains("alert('更新成功')", site.Html);
            string list = site.Get("ProjManage/ProjManage.aspx").Html;
            // Edition, description and the new manager's name must follow the renamed project in
            // that column order.
            Assert.Contains("<td>2.1</td><td>第一版</td><td>" + other.userName + "</td>", list.Substring(list.IndexOf(renamed)));
            Assert.DoesNotContain(">" + name + "<", list);
        }

        [Fact]
        public void MemberAddedWithRoleIsListedCanLogInAndIsDeleted()
        {
            Model.tblProjectInfo project = Given.Project(1);
            Model.tblUserInfo user = Given.User(3);
            Given.Project(1); // the newest project stands first and selected: choosing it raises no change
            Site site = Site.LogIn("admin", "admin").Get("ProjManage/ProjManage.aspx");
            // "ddlProj:" posts with ddlProj as event target and an empty argument, as the list's
            // automatic postback would.
            site.Post("ddlProj:", "ddlProj=" + project.projID);
            Assert.Equal(project.projName, site.Text("lblProjName"));
            Assert.DoesNotContain("<td>" + user.userName + "</td>", site.Html);

            site.Post("imgBtnAddUser", "ddlProj=" + project.projID, "ddlUser=" + user.userID, "ddlRole=4");
            Assert.Contains("alert('添加成功')", site.Html);
            Assert.Contains("<td>" + user.userName + "</td><td>开发人员</td><td>" + project.projName + "</td>", site.Html);
            // Adding a member with role 4 also sets the user's own role, and the user can then log
            // in.
            Assert.Equal(4, new BLL.tblUserInfo().GetModel(user.userID).userRole);
            Assert.Contains("window.location.href='Main.aspx'", Site.LogIn(user.userLoginName, "pw").Html);

            // Including the role cell picks the member row rather than another row showing the
            // same name.
            site.Post("imgBtnDelete2", site.RowField(user.userName + "</td><td>开发人员", "chb") + "=on");
            Assert.Contains("alert('删除成功')", site.Html);
            Assert.DoesNotContain(user.userName + "</td><td>开发人员", site.Html);
        }
    }
}
