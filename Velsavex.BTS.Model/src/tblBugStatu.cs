/*
 * Pairs an int status id with a display name; both accessors pass values through unchanged,
 * defaulting to 0 and null.
 */
namespace Velsavex.BTS.Model
{
    public class tblBugStatu
    {
        private int _bugstatuid;

        public int bugStatuID
        {
            get { return _bugstatuid; }
            set { _bugstatuid = value; }
        }
        private string _bugstatuname;

        public string bugStatuName
        {
            get { return _bugstatuname; }
            set { _bugstatuname = value; }
        }
    }
}
