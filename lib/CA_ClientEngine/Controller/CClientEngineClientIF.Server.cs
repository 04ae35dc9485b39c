/*
 * Wraps the server's data and conference-group operations as named requests that go to the own
 * server or to association assocId. Each wrapper passes its arguments as name and value pairs to
 * Request, RequestId or Notify. The reply then arrives at the callback slot of the same name.
 * Shorter overloads fill in OwnServer and reqId 0, and reqId 0 makes Request take a new id. The
 * only code here that touches shared state is the cancel method, which edits s_Pending under the
 * same lock that reply matching and timeout checks use.
 */
using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    /// <summary>
    /// The CA server's own data (user profiles, common contacts, function lists, schedules, the
    /// other servers of the network, licence) and the conference groups.
    /// </summary>
    public static partial class CClientEngineClientIF
    {
        public static bool GetGenericServerVersion()
        {
            // Returns false when the own server has no association, its link is down, or the send
            // fails; true only means the request left, and the answer or a timeout comes later
            // through the callback.
            return Request("GetGenericServerVersion", OwnServer, 0);
        }

        public static bool GetGenericNetworkServerID(int assocId)
        {
            // The arguments go in the order (reqId, assocId) to match the overload below, so
            // swapping them would send to the wrong association.
            return GetGenericNetworkServerID(0, assocId);
        }

        /// <summary>
        /// The unique id of a server; note the request id comes first here.
        /// </summary>
        public static bool GetGenericNetworkServerID(int reqId, int assocId)
        {
            return Request("GetGenericNetworkServerID", assocId, reqId);
        }

        public static bool GetCAServerLicenseInfo(int assocId)
        {
            // This pair takes (assocId, reqId), the opposite order from GetGenericNetworkServerID.
            return GetCAServerLicenseInfo(assocId, 0);
        }

        public static bool GetCAServerLicenseInfo(int assocId, int reqId)
        {
            return Request("GetCAServerLicenseInfo", assocId, reqId);
        }

        public static bool CAServerCOSManagerSetting(int cosNo, int assocId)
        {
            // The reply goes to the CAServerCOSManagerSetting slot, not to a profile or licence
            // slot.
            return Request("CAServerCOSManagerSetting", assocId, 0, "cosNo", cosNo);
        }

        public static bool GetCAServerUserProfile(string extension)
        {
            return Request("GetCAServerUserProfile", OwnServer, 0, "ext", extension);
        }

        /// <summary>
        /// The profile of extension on server assocId; returns the request id, or -1.
        /// </summary>
        public static int GetCAServerUserProfile(string extension, int assocId)
        {
            // RequestId gives the id that the reply will carry, or -1 when nothing was sent; for
            // example, with s_LastReqId at 41 and reqId 0, it returns 42. The caller can match
            // replies by this id.
            return RequestId("GetCAServerUserProfile", assocId, 0, "ext", extension);
        }

        public static bool GetCAServerUserProfile(string extension, CDataStrucServerInfor.extAreaType area)
        {
            // All three GetCAServerUserProfile overloads answer through one callback slot, so only
            // reqId and ascId on the reply tell them apart.
            return Request("GetCAServerUserProfile", OwnServer, 0, "ext", extension, "area", area);
        }

        public static bool SetCAServerUserProfile(string extension, CDataStrucServerInfor.GetCAServerUserProfile profile)
        {
            return Request("SetCAServerUserProfile", OwnServer, 0, "ext", extension, "profile", profile);
        }

        public static bool GetCAServerComContactList()
        {
            return GetCAServerComContactList(OwnServer, 0);
        }

        public static bool GetCAServerComContactList(int assocId)
        {
            return GetCAServerComContactList(assocId, 0);
        }

        public static bool GetCAServerComContactList(int assocId, int reqId)
        {
            return Request("GetCAServerComContactList", assocId, reqId);
        }

        public static bool GetCAServerNetworkDepartment()
        {
            return GetCAServerNetworkDepartment(OwnServer, 0);
        }

        public static bool GetCAServerNetworkDepartment(int assocId)
        {
            return GetCAServerNetworkDepartment(assocId, 0);
        }

        public static bool GetCAServerNetworkDepartment(int assocId, int reqId)
        {
            return Request("GetCAServerNetworkDepartment", assocId, reqId);
        }

        public static bool GetCAServerVMInfo()
        {
            return GetCAServerVMInfo(OwnServer, 0);
        }

        public static bool GetCAServerVMInfo(int assocId, int reqId)
        {
            return Request("GetCAServerVMInfo", assocId, reqId);
        }

        public static bool GetCAServerOtherCAServersInfo()
        {
            return Request("GetCAServerOtherCAServersInfo", OwnServer, 0);
        }

        public static bool GetCAServerDialModification()
        {
            return Request("GetCAServerDialModification", OwnServer, 0);
        }

        public static bool GetCAServerFunctionList(string extension)
        {
            return Request("GetCAServerFunctionList", OwnServer, 0, "ext", extension);
        }

        public static bool SetCAServerFunctionList(string extension, List<CDataStrucServerInfor.CAFunction> functions)
        {
            // The whole list travels as a single argument value; an empty list is sent as it is.
            return Request("SetCAServerFunctionList", OwnServer, 0, "ext", extension, "functions", functions);
        }

        public static bool GetCAServerFunctionName(string extension)
        {
            return Request("GetCAServerFunctionName", OwnServer, 0, "ext", extension);
        }

        public static bool SetCAServerFunctionName(string extension, string functionName, int locationNo)
        {
            return Request("SetCAServerFunctionName", OwnServer, 0, "ext", extension, "name", functionName, "locationNo", locationNo);
        }

        public static bool GetCAServerLdapInfo(string extension)
        {
            return Request("GetCAServerLdapInfo", OwnServer, 0, "ext", extension);
        }

        /// <summary>
        /// The calls that extension missed while no CA client was logged in.
        /// </summary>
        public static bool GetCAServerMissedCall(string extension)
        {
            return Request("GetCAServerMissedCall", OwnServer, 0, "ext", extension);
        }

        /// <summary>
        /// Lets the server forget the missed calls it has handed over.
        /// </summary>
        public static bool DeleteMissedCallReq()
        {
            // Notify records no pending entry, so this gets no reply and never times out; false
            // only when the own server has no association or the send fails.
            return Notify("DeleteMissedCall", OwnServer);
        }

        public static bool GetExchangeScheduleKeywordList(string extension)
        {
            return Request("GetExchangeScheduleKeywordList", OwnServer, 0, "ext", extension);
        }

        public static bool SetExchangeScheduleKeywordList(string extension, List<CDataStrucServerInfor.SetExchangeScheduleKeyword> keywords)
        {
            return Request("SetExchangeScheduleKeywordList", OwnServer, 0, "ext", extension, "keywords", keywords);
        }

        public static bool StartConfGroupMonitor(string extension)
        {
            return Request("StartConfGroupMonitor", OwnServer, 0, "ext", extension);
        }

        public static bool StopConfGroupMonitor(string extension)
        {
            return Request("StopConfGroupMonitor", OwnServer, 0, "ext", extension);
        }

        /// <summary>
        /// One conference group; group -1 gives every group.
        /// </summary>
        public static bool GetConfGroupList(int group)
        {
            return Request("GetConfGroupList", OwnServer, 0, "group", group);
        }

        public static bool GetConfGroupMemberList(int group)
        {
            return Request("GetConfGroupMemberList", OwnServer, 0, "group", group);
        }

        public static bool GetConfGroupAttendeeList(int group)
        {
            return Request("GetConfGroupAttendeeList", OwnServer, 0, "group", group);
        }

        public static bool SetConfGroupFunctionList(string extension, List<CDataStrucMain.ConfGroupFunction> functions)
        {
            return Request("SetConfGroupFunctionList", OwnServer, 0, "ext", extension, "functions", functions);
        }

        /// <summary>
        /// Gives up waiting for SetConfGroupFunctionList requests; their replies are dropped.
        /// </summary>
        public static void CancelSetConfGroupFunctionList()
        {
            // s_Pending is the same lock that RequestId, OnMessage and CheckTimeOuts take, so a
            // reply cannot be matched halfway through this removal.
            lock (s_Pending)
            {
                // The keys are copied first because removing from a Dictionary while enumerating
                // it throws InvalidOperationException.
                foreach (int reqId in new List<int>(s_Pending.Keys))
                {
                    // The match is on the request name alone, so waiting requests on every
                    // association are dropped. A later reply then finds no entry in OnMessage and
                    // is ignored, and CheckTimeOuts never reports a timeout for it.
                    if (s_Pending[reqId].Name == "SetConfGroupFunctionList")
                        s_Pending.Remove(reqId);
                }
            }
        }

        /// <summary>
        /// Sets how member extension takes part in conference group: talking, held or muted.
        /// </summary>
        public static bool SetConfGroupFlowStatus(int group, string extension, CDataStrucMain.ConfFlowStatus status)
        {
            // The member's extension goes under the argument name "member", not "ext" as in most
            // requests here.
            return Request("SetConfGroupFlowStatus", OwnServer, 0, "group", group, "member", extension, "status", status);
        }
    }
}
