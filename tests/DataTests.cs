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
            Assert.Equal(1, levels.Add(level));
            Assert.Equal("严重-rt", levels.GetModel(level.bugLevelID).bugLevelName);
            level.bugLevelName = "一般-rt";
            levels.Update(level);
            Assert.Equal("一般-rt", levels.GetModel(level.bugLevelID).bugLevelName);

            BLL.tblUserInfo users = new BLL.tblUserInfo();
            Model.tblUserInfo user = new Model.tblUserInfo { userRole = 3, userName = "往返", userLoginName = "roundtrip", userLoginPass = "p'w" };
            users.Add(user);
            Assert.Equal("p'w", users.GetModel(user.userID).userLoginPass);
            Assert.Equal("测试人员", users.GetDataFromView("View_User_Role", "userID=" + user.userID).Rows[0]["roleName"]);
            users.Updates("userRole=4", "userID=" + user.userID);
            Assert.Equal("开发人员", users.GetDataFromView("View_User_Role", "userID=" + user.userID).Rows[0]["roleName"]);

            levels.Deletes("bugLevelID in (" + level.bugLevelID + ")");
            users.Deletes("userID in (" + user.userID + ")");
            Assert.False(levels.Exist(level.bugLevelID));
            Assert.False(users.Exist(user.userID));
        }

        [Fact]
        public void EmptyWhereReadsEveryRow()
        {
            Assert.Equal(HESqlHelper.Count("tblUserRole", ""), HESqlHelper.GetData("roleID", "tblUserRole", "", "roleID").Rows.Count);
            Assert.True(HESqlHelper.Count("tblUserRole", "") >= 4);
        }

        [Fact]
        public void ProjectsAndMembersAddedAtOnceAllGetTheirOwnKeys()
        {
            Model.tblUserInfo user = Given.User(3);
            Model.tblProjectInfo[] projects = new Model.tblProjectInfo[16];
            System.Threading.Tasks.Parallel.For(0, projects.Length, i =>
            {
                projects[i] = Given.Project(1);
                new BLL.tblMemberProject().Add(new Model.tblMemberProject { mpUserID = user.userID, mpProjID = projects[i].projID });
            });
            Assert.Equal(projects.Length, new HashSet<int>(System.Array.ConvertAll(projects, p => p.projID)).Count);
            Assert.Equal(projects.Length, new BLL.tblMemberProject().Count("mpUserID=" + user.userID));
        }

        [Fact]
        public void ExecutesChangesNothingWhenOneStatementFails()
        {
            List<string> sql = new List<string> { "INSERT INTO tblBugType VALUES (9001, 'tx')", "INSERT INTO tblNoSuchTable VALUES (1)" };
            Assert.ThrowsAny<System.Exception>(() => HESqlHelper.Executes(sql));
            Assert.Equal(0, HESqlHelper.Count("tblBugType", "bugTypeID=9001"));
        }
    }
}
