/*
 * Builds requests to the phone system for its lists, group members and per-extension settings.
 * Each public method hands Request or RequestId a command name string, the server to ask, a
 * request id and then alternating parameter names and values. Shorter overloads fill in OwnServer
 * for the server and 0 for the request id, then chain to the fullest form, so only that form holds
 * the command string. Getters and two setters (SetTimeService, SetSystemSpeedDial) return
 * Request's bool, while the other setters return RequestId's int. No reply is handled here, and no
 * state is kept beyond what OwnServer supplies.
 */
using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    /// <summary>
    /// The phone system's lists and settings: the login download and the extension settings.
    /// An overload with assocId asks that server; one with reqId uses a request id from
    /// GenerateReqID.
    /// </summary>
    public static partial class CClientEngineClientIF
    {
        public static bool GetSystemID()
        {
            // Nothing follows the request id, so the command goes out with no parameters. Every
            // parameterless getter in this file has this same shape.
            return Request("GetSystemID", OwnServer, 0);
        }

        public static bool GetSystemInformation()
        {
            return Request("GetSystemInformation", OwnServer, 0);
        }

        public static bool GetTimeService(int tenantNo)
        {
            // Parameters follow as name, value pairs, here "tenantNo" and then its number. The
            // name string is what labels the value, so renaming it changes what is sent even if
            // the value is right.
            return Request("GetTimeService", OwnServer, 0, "tenantNo", tenantNo);
        }

        /// <summary>
        /// Sets the time service mode of the tenant (0 day, 1 night, 2 lunch, 3 break).
        /// </summary>
        public static bool SetTimeService(int tenantNo, int mode)
        {
            // Mode is passed through with no range check, so a value outside the summary's 0 to 3
            // reaches Request unchanged.
            return Request("SetTimeService", OwnServer, 0, "tenantNo", tenantNo, "mode", mode);
        }

        public static bool GetFeatureList()
        {
            // Fills in the own server and request id 0, then goes through the two-argument form so
            // the command name lives in one place.
            return GetFeatureList(OwnServer, 0);
        }

        public static bool GetFeatureList(int assocId, int reqId)
        {
            return Request("GetFeatureList", assocId, reqId);
        }

        public static bool GetExtensionGropList()
        {
            return GetExtensionGropList(OwnServer);
        }

        public static bool GetExtensionGropList(int assocId)
        {
            // The command string sent is "GetExtensionGroupList", spelled differently from this
            // method's name. Callers use the method name, but the string is what goes out. This
            // form has no request id parameter, so 0 is passed.
            return Request("GetExtensionGroupList", assocId, 0);
        }

        /// <summary>
        /// Members of one extension group; group -1 gives the members of every group.
        /// </summary>
        public static bool GetExtensionGroupMember(int group)
        {
            // Chains through the three-argument form. For example, GetExtensionGroupMember(-1)
            // ends as Request("GetExtensionGroupMember", OwnServer, 0, "group", -1).
            return GetExtensionGroupMember(group, OwnServer, 0);
        }

        public static bool GetExtensionGroupMember(int group, int assocId)
        {
            return GetExtensionGroupMember(group, assocId, 0);
        }

        public static bool GetExtensionGroupMember(int group, int assocId, int reqId)
        {
            // The group number goes under the name "group", the same name the trunk, incoming,
            // voice mail, unified messaging and broadcast member requests use for their own group
            // key.
            return Request("GetExtensionGroupMember", assocId, reqId, "group", group);
        }

        public static bool GetTrunkGroupList()
        {
            return Request("GetTrunkGroupList", OwnServer, 0);
        }

        /// <summary>
        /// Members of one trunk group; group -1 gives the members of every group.
        /// </summary>
        public static bool GetTrunkGroupMember(int group)
        {
            // There is no overload taking a server, so trunk group members are only ever asked of
            // the own server.
            return Request("GetTrunkGroupMember", OwnServer, 0, "group", group);
        }

        public static bool GetIncomingGroupList()
        {
            return Request("GetIncomingGroupList", OwnServer, 0);
        }

        public static bool GetIncomingGroupMember(string groupDeviceNumber)
        {
            // Incoming groups are chosen by a device number string rather than an int, though the
            // value is still sent under "group".
            return Request("GetIncomingGroupMember", OwnServer, 0, "group", groupDeviceNumber);
        }

        public static bool GetVMGroupList()
        {
            return Request("GetVMGroupList", OwnServer, 0);
        }

        public static bool GetVMGroupMember(string groupDialingNumber)
        {
            // Voice mail groups, like unified messaging groups, are chosen by a dialing number
            // string.
            return Request("GetVMGroupMember", OwnServer, 0, "group", groupDialingNumber);
        }

        /// <summary>
        /// The unified messaging groups, and the members of one of them by its dialing number.
        /// </summary>
        public static bool GetUMGroupList()
        {
            return Request("GetUMGroupList", OwnServer, 0);
        }

        public static bool GetUMGroupMember(string groupDialingNumber)
        {
            return Request("GetUMGroupMember", OwnServer, 0, "group", groupDialingNumber);
        }

        public static bool GetBroadcastGroupList()
        {
            return Request("GetBroadcastGroupList", OwnServer, 0);
        }

        public static bool GetBroadcastGroupMember(int group)
        {
            // Broadcast groups are chosen by an int group number, passed unchecked.
            return Request("GetBroadcastGroupMember", OwnServer, 0, "group", group);
        }

        public static bool GetPagingGroup()
        {
            return Request("GetPagingGroup", OwnServer, 0);
        }

        public static bool GetExternalPager()
        {
            return Request("GetExternalPager", OwnServer, 0);
        }

        public static bool GetParkDevice()
        {
            return Request("GetParkDevice", OwnServer, 0);
        }

        public static bool GetDoorPhoneList()
        {
            return GetDoorPhoneList(OwnServer, 0);
        }

        public static bool GetDoorPhoneList(int assocId)
        {
            return GetDoorPhoneList(assocId, 0);
        }

        public static bool GetDoorPhoneList(int assocId, int reqId)
        {
            // The command string is written "GetDoorphoneList", with a lower-case p, unlike the
            // method name.
            return Request("GetDoorphoneList", assocId, reqId);
        }

        public static bool GetExternalSensorList()
        {
            return GetExternalSensorList(OwnServer, 0);
        }

        public static bool GetExternalSensorList(int assocId)
        {
            // When the caller names only a server, request id 0 is passed on.
            return GetExternalSensorList(assocId, 0);
        }

        public static bool GetExternalSensorList(int assocId, int reqId)
        {
            return Request("GetExternalSensorList", assocId, reqId);
        }

        public static bool GetSVMList(int assocId)
        {
            // There is no parameterless form, so the caller must always choose the server to ask.
            return GetSVMList(assocId, 0);
        }

        public static bool GetSVMList(int assocId, int reqId)
        {
            return Request("GetSVMList", assocId, reqId);
        }

        /// <summary>
        /// count system speed dials from number start on, of the own tenant or of tenantNo.
        /// </summary>
        public static bool GetSystemSpeedDial(int start, int count)
        {
            // Passes tenantNo 0 as the own-tenant case the summary describes. For example,
            // GetSystemSpeedDial(10, 5) sends start 10, count 5, tenantNo 0.
            return GetSystemSpeedDial(start, count, 0);
        }

        public static bool GetSystemSpeedDial(int start, int count, int tenantNo)
        {
            // Start and count are not checked here, so a zero or negative count is sent as given.
            return Request("GetSystemSpeedDial", OwnServer, 0, "start", start, "count", count, "tenantNo", tenantNo);
        }

        /// <summary>
        /// The system speed dials of the tenants listed in tenants (comma separated).
        /// </summary>
        public static bool GetAllTenantSystemSpeedDial(string tenants)
        {
            // The tenants string goes through as one value and is not split or validated here.
            return Request("GetAllTenantSystemSpeedDial", OwnServer, 0, "tenants", tenants);
        }

        public static bool GetSystemSpeedDialRevision(int assocId)
        {
            // The command sent is "GetAllTenantSystemSpeedDialRevision", not the method name. It
            // takes a server but no tenant.
            return Request("GetAllTenantSystemSpeedDialRevision", assocId, 0);
        }

        public static bool SetSystemSpeedDial(string extension, int speedDialNo, string number, CDataStrucMain.CharacterType characterType, string name)
        {
            // The number is sent under "dest" and the extension under "ext". This setter returns
            // Request's bool rather than a request id.
            return Request("SetSystemSpeedDial", OwnServer, 0, "ext", extension, "speedDialNo", speedDialNo, "dest", number, "characterType", characterType, "name", name);
        }

        public static bool GetMessageWaiting(string extension)
        {
            return Request("GetMessageWaiting", OwnServer, 0, "ext", extension);
        }

        public static bool GetAbsentMessage(string extension)
        {
            // Defaults the server to OwnServer and reaches the same command as the two-argument
            // form.
            return GetAbsentMessage(extension, OwnServer);
        }

        public static bool GetAbsentMessage(string extension, int assocId)
        {
            return Request("GetAbsentMessage", assocId, 0, "ext", extension);
        }

        public static bool GetAllAbsentMessage(int assocId)
        {
            // Request id 0 is filled in when only a server is given.
            return GetAllAbsentMessage(assocId, 0);
        }

        public static bool GetAllAbsentMessage(int assocId, int reqId)
        {
            return Request("GetAllAbsentMessage", assocId, reqId);
        }

        /// <summary>
        /// Sets the absent message of extension; returns the request id, or -1.
        /// </summary>
        public static int SetAbsentMessage(string extension, CDataStrucMain.CharacterType characterType, string message, int umPresenceNo)
        {
            // Fills in RequestType.Normal and defers to the five-argument form, so both forms
            // return the same kind of id.
            return SetAbsentMessage(extension, characterType, CDataStrucMain.RequestType.Normal, message, umPresenceNo);
        }

        public static int SetAbsentMessage(string extension, CDataStrucMain.CharacterType characterType, CDataStrucMain.RequestType requestType, string message, int umPresenceNo)
        {
            // The request id argument is still 0 here, so any id returned comes from RequestId
            // itself. That id is what a caller keeps to match the later reply.
            return RequestId("SetAbsentMessage", OwnServer, 0, "ext", extension, "characterType", characterType, "requestType", requestType, "message", message, "umPresenceNo", umPresenceNo);
        }

        public static bool GetFwdDnd(string extension)
        {
            return GetFwdDnd(extension, OwnServer);
        }

        public static bool GetFwdDnd(string extension, int assocId)
        {
            // Asks about one extension. GetAllFwdDnd below covers every extension on a chosen
            // server.
            return Request("GetFwdDnd", assocId, 0, "ext", extension);
        }

        public static bool GetAllFwdDnd(int assocId)
        {
            return GetAllFwdDnd(assocId, 0);
        }

        public static bool GetAllFwdDnd(int assocId, int reqId)
        {
            return Request("GetAllFwdDnd", assocId, reqId);
        }

        /// <summary>
        /// Sets forward/do-not-disturb of extension for internal and external calls; returns
        /// the request id, or -1.
        /// </summary>
        public static int SetFwdDnd(string extension, CDataStrucMain.IntFwdDNDType intType, string intNumber, bool intStatus, CDataStrucMain.ExtFwdDNDType extType, string extNumber, bool extStatus)
        {
            // Fills in RequestType.Normal, as SetAbsentMessage does.
            return SetFwdDnd(extension, CDataStrucMain.RequestType.Normal, intType, intNumber, intStatus, extType, extNumber, extStatus);
        }

        public static int SetFwdDnd(string extension, CDataStrucMain.RequestType requestType, CDataStrucMain.IntFwdDNDType intType, string intNumber, bool intStatus, CDataStrucMain.ExtFwdDNDType extType, string extNumber, bool extStatus)
        {
            // Eight name, value pairs are always sent, internal and external together. The
            // external type, number and status therefore go out even when a caller means to change
            // only internal forwarding.
            return RequestId("SetFwdDnd", OwnServer, 0, "ext", extension, "requestType", requestType, "intType", intType, "intNumber", intNumber, "intStatus", intStatus, "extType", extType, "extNumber", extNumber, "extStatus", extStatus);
        }

        public static bool GetAllWakeup(int assocId)
        {
            // The "all" queries for wake-up, call lock log and remote lock take a server but no
            // request id, and pass 0.
            return Request("GetAllWakeup", assocId, 0);
        }

        public static bool GetAllCallLockLog(int assocId)
        {
            return Request("GetAllCallLockLog", assocId, 0);
        }

        public static bool GetAllRemoteLock(int assocId)
        {
            return Request("GetAllRemoteLock", assocId, 0);
        }

        public static bool GetSystemDataInfoWakeUp(string extension)
        {
            // The single-extension system data queries from here on always ask the own server and
            // send the extension under "ext".
            return Request("GetSystemDataInfoWakeUp", OwnServer, 0, "ext", extension);
        }

        public static bool GetSystemDataInfoCallLockLog(string extension)
        {
            return Request("GetSystemDataInfoCallLockLog", OwnServer, 0, "ext", extension);
        }

        public static bool GetSystemDataInfoRemoteLock(string extension)
        {
            return Request("GetSystemDataInfoRemoteLock", OwnServer, 0, "ext", extension);
        }

        public static bool GetSystemDataInfoSxdpMaster(string extension)
        {
            return Request("GetSystemDataInfoSxdpMaster", OwnServer, 0, "ext", extension);
        }

        public static bool GetSystemDataInfoCOS(string extension)
        {
            return Request("GetSystemDataInfoCOS", OwnServer, 0, "ext", extension);
        }

        /// <summary>
        /// The features that each class of service allows.
        /// </summary>
        public static bool GetCOSSettingList()
        {
            return Request("GetCOSSettingList", OwnServer, 0);
        }

        public static bool GetCentralizedVMList()
        {
            return Request("GetCentralizedVMList", OwnServer, 0);
        }

        /// <summary>
        /// The own phone system's number in the network; empty when it has none.
        /// </summary>
        public static bool GetPbxNumber()
        {
            return Request("GetPbxNumber", OwnServer, 0);
        }

        /// <summary>
        /// The location (site) of the extension's phone.
        /// </summary>
        public static bool GetDeviceLocation(string extension)
        {
            return Request("GetDeviceLocation", OwnServer, 0, "ext", extension);
        }

        /// <summary>
        /// The outside lines with their location and whether they are in service.
        /// </summary>
        public static bool GetNetworkInterfaceDeviceList()
        {
            return Request("GetNetworkInterfaceDeviceList", OwnServer, 0);
        }

        /// <summary>
        /// The master extension of every slave extension; the reply comes as GetAllSxdpMaster.
        /// </summary>
        public static bool GetAllSxdpMasterExtension()
        {
            return Request("GetAllSxdpMaster", OwnServer, 0);
        }

        /// <summary>
        /// Whether extension is logged in to each of its incoming-call (ICD) groups.
        /// </summary>
        public static bool GetAgentLoginStatus(string extension)
        {
            return Request("GetAgentLoginStatus", OwnServer, 0, "ext", extension);
        }

        public static int SetSystemDataInfoWakeUp(string extension, CDataStrucServerInfor.GetSystemDataInfoWakeUp wakeUp)
        {
            // The whole wakeUp value goes out as a single parameter named "wakeUp". Its type is
            // the one CDataStrucServerInfor names GetSystemDataInfoWakeUp.
            return RequestId("SetSystemDataInfoWakeUp", OwnServer, 0, "ext", extension, "wakeUp", wakeUp);
        }

        public static int SetSystemDataInfoRemoteLock(string extension, bool locked)
        {
            // The lock state goes as a bool under "locked". The id returned is how the caller
            // matches the reply.
            return RequestId("SetSystemDataInfoRemoteLock", OwnServer, 0, "ext", extension, "locked", locked);
        }

        /// <summary>
        /// Clears the passwords of the targets; returns the request id, or -1.
        /// </summary>
        public static int SetSystemDataPasswordClearList(string extension, List<string> targets)
        {
            // The command string drops the method name's List suffix. The targets list travels as
            // one value under "targets", next to the requesting extension under "ext".
            return RequestId("SetSystemDataPasswordClear", OwnServer, 0, "ext", extension, "targets", targets);
        }
    }
}
