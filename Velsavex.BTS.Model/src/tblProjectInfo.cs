/*
 * Describes a project with an int id, a name, description and edition text, and an int for its PM;
 * every accessor stores and returns the value as given.
 */
namespace Velsavex.BTS.Model
{
    public class tblProjectInfo
    {
        private int _projid;

        public int projID
        {
            get { return _projid; }
            set { _projid = value; }
        }
        private string _projname;

        public string projName
        {
            get { return _projname; }
            set { _projname = value; }
        }
        /// <summary>
        /// The PM is kept as an int rather than a name, unlike the string fields around it.
        /// </summary>
        private int _projpm;

        public int projPM
        {
            get { return _projpm; }
            set { _projpm = value; }
        }
        private string _projdesp;

        public string projDesp
        {
            get { return _projdesp; }
            set { _projdesp = value; }
        }
        /// <summary>
        /// The edition is free text, so no format or ordering of editions is enforced here.
        /// </summary>
        private string _projedition;

        public string projEdition
        {
            get { return _projedition; }
            set { _projedition = value; }
        }
    }
}
