/*
 * Describes a role with an int id, a name and an int level; all three are set and read without
 * checks.
 */
namespace Velsavex.BTS.Model
{
    public class tblUserRole
    {
        private int _roleid;

        public int roleID
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        private string _rolename;

        public string roleName
        {
            get { return _rolename; }
            set { _rolename = value; }
        }

        /// <summary>
        /// Defaults to 0 when unset.
        /// </summary>
        private int _rolelevel;

        public int roleLevel
        {
            get { return _rolelevel; }
            set { _rolelevel = value; }
        } 
    }
}
