/*
 * Holds one user: an int id and role, a display name, login name and login password, and
 * department and position text. Each property is a bare backing-field accessor, so strings start
 * null and ints 0 until assigned.
 */
namespace Velsavex.BTS.Model
{
    public class tblUserInfo
    {
        private int _userid;

        public int userID
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// This int has the same type as tblUserRole.roleID, but nothing in this class ties the two
        /// together.
        /// </summary>
        private int _userrole;

        public int userRole
        {
            get { return _userrole; }
            set { _userrole = value; }
        }
        private string _username;

        public string userName
        {
            get { return _username; }
            set { _username = value; }
        }
        private string _userloginname;

        public string userLoginName
        {
            get { return _userloginname; }
            set { _userloginname = value; }
        }
        private string _userloginpass;

        public string userLoginPass
        {
            get { return _userloginpass; }
            set { _userloginpass = value; }
        }
        private string _userdepart;

        public string userDepart
        {
            get { return _userdepart; }
            set { _userdepart = value; }
        }
        private string _userposition;

        public string userPosition
        {
            get { return _userposition; }
            set { _userposition = value; }
        }
    }
}
