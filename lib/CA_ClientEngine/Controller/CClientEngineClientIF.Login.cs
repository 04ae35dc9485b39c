using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using ClientEngine.UserInfoManager;

namespace ClientEngine.Controller
{
    /// <summary>
    /// Login, logout and monitoring: these open and close the links of the associations.
    /// </summary>
    public static partial class CClientEngineClientIF
    {
        /// <summary>
        /// Logs the extension in to the own server at ipAddress:portNo; the result comes as a
        /// CALogin reply. False when the server cannot be reached.
        /// </summary>
        public static bool CALogin(string extension, string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int portNo, string version)
        {
            return CALogin(extension, password, appTitle, ipAddress, portNo, version, OwnServer, 0);
        }

        public static bool CALogin(string extension, string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int portNo, string version, int assocId, int reqId)
        {
            if (!Connect(assocId, ipAddress, portNo, extension))
                return false;
            return Request("CALogin", assocId, reqId, "ext", extension, "password", password, "appTitle", appTitle, "version", version);
        }

        /// <summary>
        /// Logs this client in to another CA server of the network under association assocId;
        /// the result comes as a CALogin reply. A server that cannot be reached is answered as
        /// one that does not reply: the login times out.
        /// </summary>
        public static bool CAServerLogin(string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int portNo, string version, int assocId, int reqId)
        {
            if (!Connect(assocId, ipAddress, portNo, string.Empty))
            {
                CPendingRequest waiting = new CPendingRequest();
                waiting.Name = "CALogin";
                waiting.AscId = assocId;
                waiting.SentAt = DateTime.UtcNow;
                lock (s_Pending)
                    s_Pending[reqId > 0 ? reqId : NewReqId()] = waiting;
                return true;
            }
            return Request("CAServerLogin", assocId, reqId, "password", password, "appTitle", appTitle, "version", version);
        }

        public static bool CALogout(bool abort)
        {
            return CALogout(OwnServer, abort);
        }

        /// <summary>
        /// Logs out of one server and closes its link. Always ends with a CALogout reply: from the
        /// server, or at once when abort is set or the link is already down.
        /// </summary>
        public static bool CALogout(int assocId, bool abort)
        {
            if (!abort && Request("CALogout", assocId, 0))
                return true;
            Disconnect(assocId);
            CPendingRequest done = new CPendingRequest();
            done.Name = "CALogout";
            done.AscId = assocId;
            Complete(NewReqId(), done, CDataStrucMain.RequestCommonResult.SUCCESS);
            return true;
        }

        /// <summary>
        /// Changes the login password of extension from oldPassword to newPassword.
        /// </summary>
        public static bool ChangeLoginPassword(string extension, string oldPassword, string newPassword)
        {
            return Request("ChangeLoginPassword", OwnServer, 0, "ext", extension, "password", oldPassword, "newPassword", newPassword);
        }

        public static bool StartMonitor(string extension)
        {
            return Request("StartMonitor", OwnServer, 0, "ext", extension);
        }

        public static bool StopMonitor()
        {
            return Request("StopMonitor", OwnServer, 0);
        }

        public static bool StartCAMonitor(string extension)
        {
            return StartCAMonitor(extension, OwnServer, 0);
        }

        public static bool StartCAMonitor(string extension, int assocId, int reqId)
        {
            return Request("StartCAMonitor", assocId, reqId, "ext", extension);
        }

        /// <summary>
        /// Tells a server that this client has finished its login download.
        /// </summary>
        public static bool SentLoginCompleteGenericEvent(int assocId)
        {
            return Notify("LoginComplete", assocId);
        }

        /// <summary>
        /// Asks a server for the line status events of these devices.
        /// </summary>
        public static bool RegisterDeviceExtension(List<CDataStructGetListMember.ExtensionGroupMember> members, int assocId)
        {
            List<string> devices = new List<string>();
            foreach (CDataStructGetListMember.ExtensionGroupMember member in members)
                devices.Add(member.deviceNumber);
            return Notify("RegisterDeviceExtension", assocId, "devices", devices);
        }

        public static bool RegisterDeviceExtension(Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> members, int assocId)
        {
            return RegisterDeviceExtension(new List<CDataStructGetListMember.ExtensionGroupMember>(members.Values), assocId);
        }

        public static bool RegisterDeviceExtension(List<CDataStructGetListMember.TrunkGroupMember> members, int assocId)
        {
            List<string> devices = new List<string>();
            foreach (CDataStructGetListMember.TrunkGroupMember member in members)
                devices.Add(member.deviceNumber.ToString());
            return Notify("RegisterDeviceExtension", assocId, "devices", devices);
        }

        /// <summary>
        /// Asks which extensions are logged in to CA; an empty extension asks for all of them.
        /// </summary>
        public static bool GetCALoginState(string extension)
        {
            return GetCALoginState(extension, OwnServer, 0);
        }

        public static bool GetCALoginState(string extension, int assocId)
        {
            return GetCALoginState(extension, assocId, 0);
        }

        public static bool GetCALoginState(string extension, int assocId, int reqId)
        {
            return Request("GetCALoginState", assocId, reqId, "ext", extension, "oriAPICall", CDataStrucMain.APIFunctonList.APIGetCALoginState);
        }

        /// <summary>
        /// The same question for the basic-mode chat; its reply says APICheckLoginExt in oriAPICall.
        /// </summary>
        public static bool GetCALoginStateForBasicModeChat(string extension, int assocId)
        {
            return Request("GetCALoginState", assocId, 0, "ext", extension, "oriAPICall", CDataStrucMain.APIFunctonList.APICheckLoginExt);
        }

        /// <summary>
        /// Registers the chat address of this client with the CA server.
        /// </summary>
        public static bool SetCAIPAddress(string extension, string ipAddress, int portNo)
        {
            return Request("SetCAIPAddress", OwnServer, 0, "ext", extension, "ip", ipAddress, "port", portNo);
        }

        public static bool GetCAIPAddress(string extension, int assocId)
        {
            return Request("GetCAIPAddress", assocId, 0, "ext", extension);
        }

        public static bool GetExtDevData(string extension)
        {
            return Request("GetExtDevData", OwnServer, 0, "ext", extension);
        }
    }
}
