/*
 * Holds one server entry: a connect flag, a PBX name, a status string and an association ID, each
 * exposed through a plain get/set property over its backing field. The only constructor sets all
 * four.
 */
namespace CA.Options
{
    class CNetworkServerInfo
    {
        #region Member Variables

        /// <summary>
        /// The true initializer is always replaced by the constructor argument, since this class
        /// has only the one constructor.
        /// </summary>
        private bool _Connect = true;

        private string _PBXName;

        private string _Status;

        private int _ascId;
        #endregion Member Variables

        #region Properties

        public bool Connect
        {
            get { return _Connect; }
            set { _Connect = value; }
        }

        public string PBXName
        {
            get { return _PBXName; }
            set { _PBXName = value; }
        }

        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        public int PBXAssocId
        {
            get { return _ascId; }
            set { _ascId = value; }
        }
        #endregion Properties

        #region Constructor

        public CNetworkServerInfo(bool bConnect, string strPBXName, string status, int ascId)
        {
            this._Connect = bConnect;
            this._PBXName = strPBXName;
            this._Status = status;
            this._ascId = ascId;
        }
        #endregion Constructor
    }
}
