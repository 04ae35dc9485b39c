using System;
using System.Collections.Generic;
using System.Data;

using ClientEngine.DataStructure;
using GlobalData.DataAccess;

namespace GlobalData
{
    /// <summary>
    /// Values the program shares between its parts. The setters of CA.Main.CDataBuffer copy
    /// most of them here, so code that only knows this library reads the same state.
    /// </summary>
    public static class CData
    {
        #region Enum

        /// <summary>
        /// Numbered like the program's CEnum.CAMode, whose value CDataBuffer copies into
        /// CurrentCAMode: the modes that may listen in, override and take over a call, that is
        /// supervisor (3), console (4) and console trial (5).
        /// </summary>
        public enum CAMode
        {
            AMode = 3,
            AAMode = 4,
            BMode = 5
        }

        /// <summary>
        /// Focus moves between the call items of the console. A key mapping raises Move_Up or
        /// Move_Down, and the call list handles them as Up and Down.
        /// </summary>
        public enum ConsoleMovement
        {
            Up,
            Down,
            Move_Up = Up,
            Move_Down = Down
        }

        /// <summary>
        /// Names of the port types the console compares Port_Type with.
        /// </summary>
        public static class PortType
        {
            public const string CTI = "CTI";
            public const string CTI_CONSOLE_JTAPI = "CTI_CONSOLE_JTAPI";
            public const string CTI_CONSOLE_TAPI = "CTI_CONSOLE_TAPI";
            public const string VPhone = "VPhone";
        }

        /// <summary>
        /// The transfer button last used. none and NONE both mean that no button was chosen. The
        /// console's Transfer button is the screened transfer and its automatic unscreened
        /// transfer key the unscreened one, which CDataBuffer.bTrasferOnGoing reads.
        /// </summary>
        public enum TransferButton
        {
            none = 0,
            NONE = none,
            Screen,
            Unscreen,
            TransferButtonOriginal = Screen,
            TransferButtonOPE = Unscreen,
            QD,
            QM,
            SPECIFIED_DEVICE,
            TRANSFER_TO_ACD,
            TRANSFER_DIRECTLY
        }

        #endregion

        #region Login and mode

        public static string strExt = string.Empty;
        public static string PbxNumber = string.Empty;
        public static CAMode CurrentCAMode;
        /// <summary>
        /// Name of the client engine's port type (CDataStrucMain.PortType) of the login.
        /// </summary>
        public static string Port_Type = CDataStrucMain.PortType.SOCKET.ToString();
        public static bool boIsServerMode = false;
        public static bool bIsDisconnected = false;

        /// <summary>
        /// Association id of the own CA server; as CDataBuffer.OwnServerAscId, 1.
        /// </summary>
        public static int iOwnServerAscId = 1;

        public static CDataStrucServerInfor.GetCAServerUserProfile g_CaServerUserProfile = null;
        public static List<CDataStrucServerInfor.OtherCAServersInfo> g_lstOtherCAServersInfoList = null;

        #endregion

        #region Options

        /// <summary>
        /// Limits of My List, read from the setting file: tabs 1 to 10, contacts 1 to 128.
        /// </summary>
        public static int MYLISTTABLIMIT = 5;
        public static int MYLISTCONTACTLIMIT = 128;

        /// <summary>
        /// Call popup option (0 = no popup on an incoming call).
        /// </summary>
        public static int iCallPopup = 0;

        public static string strVMExt = string.Empty;
        public static bool bIsOwnVM = false;

        /// <summary>
        /// Dial modification options: remove the leading zero, the minimum number of digits of
        /// an outside number, and the other rules.
        /// </summary>
        public static bool strRemoveZero = false;
        public static int iDMMinLength = 0;
        public static string strDMOther = string.Empty;
        public static DataTable dtblDialModification = null;

        /// <summary>
        /// The dial modification of the CA server, used in server mode.
        /// </summary>
        public static CDataStrucServerInfor.ServerDialMod LstServerDialModification = null;

        public static clsKeyMappingData KeyMappingData = new clsKeyMappingData();

        #endregion

        #region Call state

        public static string strTrunkUsed = string.Empty;
        public static string strContactType = string.Empty;
        public static string strInitiator = null;
        public static bool b2WayRec = false;
        public static bool bIsCOLine = false;
        public static bool bIsDialBoxFocus = false;
        public static bool bParkChgCursor = false;
        public static TransferButton transferButton = TransferButton.none;
        public static string strRedirectNumber = string.Empty;
        public static bool bRedirectVM = false;
        public static DataTable dtblRedirectHistory = null;

        #endregion

        #region Lists from the phone system

        public static List<CDataStructGetListMember.FeatureList> lstFeatureList = null;
        public static List<CDataStructGetListMember.TrunkGroupList> lstTrunkGroupList = null;
        public static List<CDataStructGetListMember.TrunkGroupMember> lstGetTrunkGroupMember = null;
        public static List<CDataStructGetListMember.VMGroupList> lstVMGroupList = null;
        public static List<CDataStructGetListMember.VMGroupMember> lstVMGroupMember = null;
        public static List<CDataStructGetListMember.DoorphoneList> lstDoorphoneList = null;
        public static List<CDataStructGetListMember.ExternalSensorList> lstExternalSensorList = null;
        public static List<CDataStructGetListMember.SVMList> lstSVMList = null;
        public static List<CDataStructGetListMember.ParkDevice> lstParkDevice = null;
        public static List<CDataStructGetListMember.PagingGroup> lstPagingGroup = null;
        public static List<CDataStructGetListMember.CentralizedVMList> lstGetCentralizedVMList = new List<CDataStructGetListMember.CentralizedVMList>();
        public static List<CDataStrucServerInfor.ServerVMInfo> lstServerVMInforList = new List<CDataStrucServerInfor.ServerVMInfo>();

        #endregion
    }
}
