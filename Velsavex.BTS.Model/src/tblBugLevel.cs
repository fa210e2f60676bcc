/*
 * Pairs an int level id with a display name; both properties store and return values unchanged,
 * defaulting to 0 and null.
 */
namespace Velsavex.BTS.Model
{
    public class tblBugLevel
    {
        private int _buglevelid;

        public int bugLevelID
        {
            get { return _buglevelid; }
            set { _buglevelid = value; }
        }
        private string _buglevelname;

        public string bugLevelName
        {
            get { return _buglevelname; }
            set { _buglevelname = value; }
        }
    }
}
