/*
 * Links one user id to one project id under its own mpID, so a user in several projects takes one
 * instance per pair; each int starts at 0.
 */
namespace Velsavex.BTS.Model
{
    public class tblMemberProject
    {
        private int _mpid;

        public int mpID
        {
            get { return _mpid; }
            set { _mpid = value; }
        }
        private int _mpuserid;

        public int mpUserID
        {
            get { return _mpuserid; }
            set { _mpuserid = value; }
        }
        private int _mpprojid;

        public int mpProjID
        {
            get { return _mpprojid; }
            set { _mpprojid = value; }
        }
    }
}
