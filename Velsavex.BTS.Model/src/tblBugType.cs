/*
 * Pairs an int type id with a display name; neither property validates its value, and both start 0
 * or null.
 */
namespace Velsavex.BTS.Model
{
    public class tblBugType
    {
        private int _bugtypeid;

        public int bugTypeID
        {
            get { return _bugtypeid; }
            set { _bugtypeid = value; }
        }
        private string _bugtypename;

        public string bugTypeName
        {
            get { return _bugtypename; }
            set { _bugtypename = value; }
        }
    }
}
