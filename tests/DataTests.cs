/*
 * Exercises HESqlHelper and the business layer directly against the database, without the web
 * site: round trips through Add, GetModel, Update and Deletes, empty filters, concurrent inserts,
 * XML edits on a temporary file, error logging outside a request, and rollback in Executes.
 */
using System.Collections.Generic;
using HE.DBUtility;
using Xunit;

namespace Velsavex.BTS.Tests
{
    public class DataTests
    {
        [Fact]
        public void BugLevelAndUserRoundTripThroughTheBusinessLayer()
        {
            BLL.tblBugLevel levels = new BLL.tblBugLevel();
            Model.tblBugLevel level = new Model.tblBugLevel { bugLevelName = "严重-rt" };
            // Add must return 1 and fill the generated key into bugLevelID, which every later call
            // uses.
            Assert.Equal(1, levels.Add(level));
            Assert.Equal("严重-rt", levels.GetModel(level.bugLevelID).bugLevelName);
            level.bugLevelName = "一般-rt";
            levels.Update(level);
            Assert.Equal("一般-rt", levels.GetModel(level.bugLevelID).bugLevelName);

            BLL.tblUserInfo users = new BLL.tblUserInfo();
            Model.tblUserInfo user = new Model.tblUserInfo { userRole = 3, userName = "往返", userLoginName = "roundtrip", userLoginPass = "p'w" };
            users.Add(user);
            // The apostrophe checks that the password is stored and read back as a value.
            Assert.Equal("p'w", users.GetModel(user.userID).userLoginPass);
            // The view must turn role 3 into its name, and role 4 after Updates applies the raw
            // SET clause.
            Assert.Equal("测试人员", users.GetDataFromView("View_User_Role", "userID=" + user.userID).Rows[0]["roleName"]);
            users.Updates("userRole=4", "userID=" + user.userID);
            Assert.Equal("开发人员", users.GetDataFromView("View_User_Role", "userID=" + user.userID).Rows[0]["roleName"]);

            // Deletes takes a complete condition, here an IN list holding one key.
            levels.Deletes("bugLevelID in (" + level.bugLevelID + ")");
            users.Deletes("userID in (" + user.userID + ")");
            Assert.False(levels.Exist(level.bugLevelID));
            Assert.False(users.Exist(user.userID));
        }

        [Fact]
        public void EmptyWhereReadsEveryRow()
        {
            // An empty condition must add no WHERE, so the count and the rows read agree.
            Assert.Equal(HESqlHelper.Count("tblUserRole", ""), HESqlHelper.GetData("roleID", "tblUserRole", "", "roleID").Rows.Count);
            Assert.True(HESqlHelper.Count("tblUserRole", "") >= 4);
        }

        [Fact]
        public void ProjectsAndMembersAddedAtOnceAllGetTheirOwnKeys()
        {
            Model.tblUserInfo user = Given.User(3);
            Model.tblProjectInfo[] projects = new Model.tblProjectInfo[16];
            // Sixteen projects and memberships are added at once; every project needs a distinct
            // key and every membership must be stored.
            System.Threading.Tasks.Parallel.For(0, projects.Length, i =>
            {
                projects[i] = Given.Project(1);
                new BLL.tblMemberProject().Add(new Model.tblMemberProject { mpUserID = user.userID, mpProjID = projects[i].projID });
            });
            Assert.Equal(projects.Length, new HashSet<int>(System.Array.ConvertAll(projects, p => p.projID)).Count);
            Assert.Equal(projects.Length, new BLL.tblMemberProject().Count("mpUserID=" + user.userID));
        }

        [Fact]
        public void XmlKeepsPipesAndDeletesOnlyTheGivenID()
        {
            string file = System.IO.Path.GetTempFileName();
            // The one item written without an ID must survive the Delete.
            System.IO.File.WriteAllText(file, "<items><item><name>无ID</name></item></items>");
            HE.Common.XML.XmlOperate xml = new HE.Common.XML.XmlOperate();
            Assert.True(xml.Add(file, "item", new Dictionary<string, object> { { "name", "a|b" } }));
            xml.Load(file);
            System.Xml.XmlElement added = (System.Xml.XmlElement)xml.SelectSingleNode("//item[@ID]");
            Assert.Equal("a|b", added.InnerText);
            Assert.Equal(1, xml.Delete(file, added.GetAttribute("ID")));
            Assert.Contains("无ID", System.IO.File.ReadAllText(file));
        }

        [Fact]
        public void ErrorLogOutsideARequestDoesNotBreakTheClass()
        {
            // WriteLog may throw here, but not a TypeInitializationException, so the class's
            // static setup must not need an HTTP request.
            System.Exception first = Record.Exception(() => HE.Common.HEException.WriteLog("后台", new System.Exception("x")));
            Assert.IsNotType<System.TypeInitializationException>(first);
        }

        [Fact]
        public void ExecutesChangesNothingWhenOneStatementFails()
        {
            // The first insert is valid and the second names a missing table; once Executes
            // throws, the first insert must be rolled back as well.
            List<string> sql = new List<string> { "INSERT INTO tblBugType VALUES (9001, 'tx')", "INSERT INTO tblNoSuchTable VALUES (1)" };
            Assert.ThrowsAny<System.Exception>(() => HESqlHelper.Executes(sql));
            Assert.Equal(0, HESqlHelper.Count("tblBugType", "bugTypeID=9001"));
        }
    }
}
