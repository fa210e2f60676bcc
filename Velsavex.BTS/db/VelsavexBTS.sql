-- Velsavex BTS database for MariaDB (in place of SQL Server): tables, views and seed rows.
DROP DATABASE IF EXISTS VelsavexBTS;
CREATE DATABASE VelsavexBTS CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'bts'@'%' IDENTIFIED BY 'bts';
GRANT ALL PRIVILEGES ON VelsavexBTS.* TO 'bts'@'%';
USE VelsavexBTS;

CREATE TABLE tblUserRole (roleID INT PRIMARY KEY, roleName NVARCHAR(64), roleLevel INT);
CREATE TABLE tblUserInfo (userID INT PRIMARY KEY, userRole INT, userName NVARCHAR(64), userLoginName NVARCHAR(256),
  userLoginPass NVARCHAR(256), userDepart NVARCHAR(128), userPosition NVARCHAR(64));
CREATE TABLE tblProjectInfo (projID INT PRIMARY KEY, projName NVARCHAR(128), projPM INT, projDesp TEXT, projEdition NVARCHAR(64));
CREATE TABLE tblMemberProject (mpID INT PRIMARY KEY, mpUserID INT, mpProjID INT);
CREATE TABLE tblBugType (bugTypeID INT PRIMARY KEY, bugTypeName NVARCHAR(64));
CREATE TABLE tblBugLevel (bugLevelID INT PRIMARY KEY, bugLevelName NVARCHAR(64));
CREATE TABLE tblBugStatu (bugStatuID INT PRIMARY KEY, bugStatuName NVARCHAR(64));
CREATE TABLE tblBugInfo (bugID INT PRIMARY KEY, bugName NVARCHAR(64), bugTypeID INT, bugLevelID INT, bugOriginator INT,
  bugPrincipal INT, bugProjID INT, bugStatu INT, bugDetail TEXT, bugReTime DATETIME);

CREATE VIEW View_User_Proj_Role AS
  SELECT u.userID, u.userLoginName, m.mpProjID AS projID, u.userRole
  FROM tblUserInfo u JOIN tblMemberProject m ON m.mpUserID = u.userID;
CREATE VIEW View_User_Role AS
  SELECT u.userID, u.userName, u.userLoginName, u.userDepart, u.userPosition, r.roleName
  FROM tblUserInfo u LEFT JOIN tblUserRole r ON r.roleID = u.userRole;
CREATE VIEW View_Proj_User AS
  SELECT p.projID, p.projName, p.projEdition, p.projDesp, u.userID, u.userName
  FROM tblProjectInfo p LEFT JOIN tblUserInfo u ON u.userID = p.projPM;
CREATE VIEW View_Member_Project AS
  SELECT m.mpID, m.mpProjID, m.mpUserID, u.userName, r.roleName, p.projName
  FROM tblMemberProject m LEFT JOIN tblUserInfo u ON u.userID = m.mpUserID
  LEFT JOIN tblUserRole r ON r.roleID = u.userRole LEFT JOIN tblProjectInfo p ON p.projID = m.mpProjID;
CREATE VIEW View_BugInfo AS
  SELECT b.*, t.bugTypeName, l.bugLevelName, s.bugStatuName, p.projName
  FROM tblBugInfo b LEFT JOIN tblBugType t ON t.bugTypeID = b.bugTypeID LEFT JOIN tblBugLevel l ON l.bugLevelID = b.bugLevelID
  LEFT JOIN tblBugStatu s ON s.bugStatuID = b.bugStatu LEFT JOIN tblProjectInfo p ON p.projID = b.bugProjID;
CREATE VIEW View_BugInfo_Origin AS
  SELECT b.bugID, u.userID, u.userName FROM tblBugInfo b LEFT JOIN tblUserInfo u ON u.userID = b.bugOriginator;
CREATE VIEW View_BugInfo_Princi AS
  SELECT b.bugID, u.userID, u.userName FROM tblBugInfo b LEFT JOIN tblUserInfo u ON u.userID = b.bugPrincipal;

INSERT INTO tblUserRole VALUES (1, '管理员', 1), (2, '项目经理', 2), (3, '测试人员', 3), (4, '开发人员', 4);
INSERT INTO tblUserInfo VALUES (1, 1, '管理员', 'admin', 'admin', '', '');
