/*
 * Reply shapes for phone-system control requests, each a nested class of public fields that
 * callers fill and read, with no logic of their own. Most replies derive from
 * CDataStrucMain.CommonReturn and add only the fields of their own request, and several add none.
 * CALogoutEvent derives from CDataStrucMain.BasePBX instead. CALoginState is not a reply itself
 * but the element type of GetCALoginState's list.
 */
using System.Collections.Generic;

namespace ClientEngine.DataStructure
{
    /// <summary>
    /// Replies to the login, monitor and phone-system setting requests.
    /// </summary>
    public class CDataStrucPBXControl
    {
        /// <summary>
        /// Call mode used when the conference-group feature is on.
        /// </summary>
        public enum GroupCallMode
        {
            /// <summary>
            /// As the only member, and equal to 0, groupCall is also this enum's default, so a
            /// field of this type that was never set reads groupCall.
            /// </summary>
            groupCall = 0
        }

        /// <summary>
        /// enumLoginResult is an enum field and so a value type: a reply built without setting it
        /// holds the enum's zero value, not null.
        /// </summary>
        public class CALogin : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.CALoginError enumLoginResult;
        }

        /// <summary>
        /// Login state of one extension, in the answer to GetCALoginState. src reads the extension and
        /// its state under two spellings; both read the same value.
        /// </summary>
        public class CALoginState
        {
            public string kmeExtNumber;
            public CDataStrucMain.ExtensionStatus kmeCaType;
            /// <summary>
            /// These accessors have no storage of their own: setting solbetorExtNumber to "101"
            /// makes kmeExtNumber read "101", and setting kmeExtNumber changes what
            /// solbetorExtNumber returns.
            /// </summary>
            public string solbetorExtNumber
            {
                get
                {
                    return kmeExtNumber;
                }
                set
                {
                    kmeExtNumber = value;
                }
            }
            public CDataStrucMain.ExtensionStatus solbetorCaType
            {
                get
                {
                    return kmeCaType;
                }
                set
                {
                    kmeCaType = value;
                }
            }
        }

        /// <summary>
        /// Adds no fields, so a logout reply carries only the members it inherits from
        /// CommonReturn.
        /// </summary>
        public class CALogout : CDataStrucMain.CommonReturn
        {
        }

        public class CALogoutEvent : CDataStrucMain.BasePBX
        {
            /// <summary>
            /// abortType is a plain int here, while LANDisconnectedEvent types a field of the same
            /// name as CDataStrucMain.AbortType, so comparing the two needs a cast.
            /// </summary>
            public int abortType;
        }

        public class ChangeLoginPassword : CDataStrucMain.CommonReturn
        {
        }

        public class GetAllTenantSpeedDialRevisionResult : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// An array field with no initializer, so revision is null until the reply is filled;
            /// check it before reading Length.
            /// </summary>
            public int[] revision;
        }

        public class GetCAIPAddress : CDataStrucMain.CommonReturn
        {
            public string ipAddress;
            public int port;
            public string targetCallNo;
        }

        public class GetCALoginState : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Null until assigned; each element is one CALoginState, so a single reply can report
            /// several extensions.
            /// </summary>
            public List<CALoginState> listCALoginState;
            public CDataStrucMain.APIFunctonList oriAPICall;
        }

        public class GetConfGroupCallModeResult : CDataStrucMain.CommonReturn
        {
        }

        public class GetDeviceLocation : CDataStrucMain.CommonReturn
        {
            public int locationID;
        }

        public class GetSupervisorReport : CDataStrucMain.CommonReturn
        {
        }

        public class GetSystemDataInfoCOSResult : CDataStrucMain.CommonReturn
        {
            public int iCOSLevel;
        }

        public class GetSystemDataInfoSxdpMaster : CDataStrucMain.CommonReturn
        {
            public string ExtNumber;
            public string SxdpMasterExtNumber;
        }

        public class GetSystemID : CDataStrucMain.CommonReturn
        {
            public int systemID;
        }

        public class GetSystemInformation : CDataStrucMain.CommonReturn
        {
            public string ctiVersion;
            public CDataStrucMain.PBXType pbxType;
            public string regionCode;
            /// <summary>
            /// Same int[] shape as GetAllTenantSpeedDialRevisionResult.revision, and likewise null
            /// until filled.
            /// </summary>
            public int[] revision;
            public string softwareVersion;
            public CDataStrucMain.CATimeInfo timeInfor;
        }

        public class GetTimeService : CDataStrucMain.CommonReturn
        {
            public int mode;
        }

        public class SetAbsentMessage : CDataStrucMain.CommonReturn
        {
            public string AbsentMessage;
            public string ExtensionNumber;
            /// <summary>
            /// SetFwdDnd carries the same requestType field and nothing else beyond its inherited
            /// members.
            /// </summary>
            public CDataStrucMain.RequestType requestType;
        }

        public class SetCAIPAddress : CDataStrucMain.CommonReturn
        {
        }

        public class SetFwdDnd : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.RequestType requestType;
        }

        public class SetSystemSpeedDial : CDataStrucMain.CommonReturn
        {
        }

        public class SetTimeService : CDataStrucMain.CommonReturn
        {
        }

        public class StartCAMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class StartMonitor : CDataStrucMain.CommonReturn
        {
        }

        public class StopMonitor : CDataStrucMain.CommonReturn
        {
        }
    }
}
