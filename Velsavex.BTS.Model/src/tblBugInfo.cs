/*
 * Holds one bug record as a plain mutable object. It carries an id, a name and detail text, int
 * ids for type, level, status, project and two users, and a report time. Every property reads and
 * writes its backing field directly with no checks. Until they are set, each int is 0, each string
 * is null and the time is DateTime.MinValue.
 */
using System;

namespace Velsavex.BTS.Model
{
    public class tblBugInfo
    {
        private int _bugid;

        public int bugID
        {
            get { return _bugid; }
            set { _bugid = value; }
        }
        private string _bugname;

        public string bugName
        {
            get { return _bugname; }
            set { _bugname = value; }
        }
        private int _bugtypeid;

        public int bugTypeID
        {
            get { return _bugtypeid; }
            set { _bugtypeid = value; }
        }
        private int _buglevelid;

        public int bugLevelID
        {
            get { return _buglevelid; }
            set { _buglevelid = value; }
        }
        private int _bugoriginator;  //错误发起者，又叫测试者

        public int bugOriginator
        {
            get { return _bugoriginator; }
            set { _bugoriginator = value; }
        }
        private int _bugprincipal;  //错误责任者，又叫开发者

        public int bugPrincipal
        {
            get { return _bugprincipal; }
            set { _bugprincipal = value; }
        }
        private int _bugprojid;

        public int bugProjID
        {
            get { return _bugprojid; }
            set { _bugprojid = value; }
        }
        private int _bugstatu;

        /// <summary>
        /// The int has the same type as tblBugStatu.bugStatuID, but nothing here checks that a
        /// matching status exists.
        /// </summary>
        public int bugStatu
        {
            get { return _bugstatu; }
            set { _bugstatu = value; }
        }
        private string _bugdetail;

        public string bugDetail
        {
            get { return _bugdetail; }
            set { _bugdetail = value; }
        }

        /// <summary>
        /// If this is never assigned, it stays DateTime.MinValue, so reading it early returns that
        /// value rather than failing.
        /// </summary>
        private DateTime _bugretime;

        public DateTime bugReTime
        {
            get { return _bugretime; }
            set { _bugretime = value; }
        }
    }
}
