using System;
using System.Collections.Generic;
using CA.NetworkDataStorage;
using ClientEngine.DataStructure;
using LoggerIF;
using LineStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus;
using ExtensionStatus = ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus;
using CDataStrucGetListMember = ClientEngine.DataStructure.CDataStructGetListMember;
using CA.Main;
namespace CA.Common
{
    internal class ContactStatusCtrl
    {
        /// <summary>
        /// One shared store for the whole client, created on first access of m_singleton.
        /// </summary>
        private static ContactStatusCtrl m_this = null;
        private readonly Dictionary<string, LineStatus> _deviceLineStatus = new Dictionary<string, LineStatus>();
        private readonly Dictionary<string, string> _absentMessages = new Dictionary<string, string>();
        private readonly Dictionary<string, ExtensionStatus> _CALoginStates = new Dictionary<string, ExtensionStatus>();
        private readonly Dictionary<string, string> _forwardDND = new Dictionary<string, string>();
        /// <summary>
        /// Created lazily by either SetLoginLogoutStatus overload. Until then, every login lookup
        /// gives -1 and AgentLoginState returns null.
        /// </summary>
        private Dictionary<string, CDataStrucMain.AgentLoginStatus> _agentLoginState = null;

        public static ContactStatusCtrl m_singleton
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new ContactStatusCtrl();
                }
                return m_this;
            }
        }

        #region Device Line Status
        /// <summary>
        /// SetPhoneStatus. This function will use to set phone status then can use for get more detail.
        /// Param user will input is list of line status events (extension and current status).
        /// </summary>
        /// <param name="devlist">line status events</param>
        public void SetPhoneStatus(List<CDataStrucPBXEvent.LineStatusEventMember> devlist)
        {
            lock (_deviceLineStatus)
            {
                foreach (CDataStrucPBXEvent.LineStatusEventMember lineEvent in devlist)
                {
                    // Events are applied in list order, so a later event for the same extension is
                    // checked against the status just stored by an earlier one.
                    if (!_deviceLineStatus.ContainsKey(lineEvent.extNumber) ||
                        (_deviceLineStatus.ContainsKey(lineEvent.extNumber) &&
                        CanChangePhoneStatus(_deviceLineStatus[lineEvent.extNumber], lineEvent.lineStatusInfo,
                                             lineEvent.extNumber)))
                    {
                        _deviceLineStatus[lineEvent.extNumber] = lineEvent.lineStatusInfo;
                        CDebugLog.writeInfo(string.Format("[PresenceStatusInfo- SetPhoneStatus] Extension :{0},Status:{1}",
                            lineEvent.extNumber, lineEvent.lineStatusInfo));
                    }
                }
            }
        }

        /// <summary>
        /// SetPhoneStatus. This function will use to set phone status then can use for get more detail.
        /// Param user will input is Extension and current Status.
        /// </summary>
        /// <param name="strExt">extension</param>
        /// <param name="status">current status of phone</param>
        /// <param name="isDeviceLineStatusEvent">whether the status comes from a device line status event</param>
        public bool SetPhoneStatus(string strExt, LineStatus status, bool isDeviceLineStatusEvent)
        {
            bool returnValue = true;
            lock (_deviceLineStatus)
            {
                string strOldStatus = string.Empty;
                if (_deviceLineStatus != null && _deviceLineStatus.ContainsKey(strExt))
                {
                    strOldStatus = _deviceLineStatus[strExt].ToString();
                }

                if (_deviceLineStatus.ContainsKey(strExt))
                {
                    // A device event that is refused leaves the status untouched and returns
                    // false. Every other path returns true, even when nothing was written.
                    if (isDeviceLineStatusEvent && !CanChangePhoneStatus(_deviceLineStatus[strExt], status, strExt))
                    {
                        returnValue = false;
                    }
                    else if (isDeviceLineStatusEvent || (!isDeviceLineStatusEvent
                        && (GetLoginLogoutStatus(strExt) == CDataStrucMain.AgentLoginStatus.Login
                            || GetLoginLogoutStatus(strExt) == CDataStrucMain.AgentLoginStatus.Logout)))
                    {
                        _deviceLineStatus[strExt] = status;
                        CDebugLog.writeInfo(string.Format("[PresenceStatusInfo- SetPhoneStatus] SetPhoneStatus(2) - Ext = {0}, New DeviceLineStatus = {1}", strExt, status));
                    }
                }
                else
                {
                    // The first status for an extension is stored from any source without checks.
                    _deviceLineStatus[strExt] = status;
                    CDebugLog.writeInfo(string.Format("[PresenceStatusInfo - SetPhoneStatus] Extension:{0}, Status:{1}", strExt, status));
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Get current status of input extension
        /// Param user will input is Extension.
        /// </summary>
        /// <param name="strExtension">Extension</param>
        /// <returns>status</returns>
        public LineStatus GetPhoneStatus(string strExtension)
        {
            LineStatus status;
            lock (_deviceLineStatus)
            {
                if (_deviceLineStatus.ContainsKey(strExtension))
                {
                    status = _deviceLineStatus[strExtension];
                    return status;
                }
            }
            // An extension with no recorded status reads back as LineIdleT, so an unknown
            // extension and an idle one look the same to callers.
            return CDataStrucMain.LineStatus.LineIdleT;
        }

        /// <summary>
        /// Decides whether a line status event may replace the stored status. The caller only asks
        /// when the extension already has a status, so the first event for an extension is always
        /// stored.
        /// </summary>
        private bool CanChangePhoneStatus(LineStatus currStatus, LineStatus newStatus, string strExt)
        {
            // Returning false for an unchanged status keeps the event path from rewriting and
            // relogging the same value, and makes the single-extension overload report no change.
            if (currStatus.Equals(newStatus))
            {
                return false;
            }
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                // In supervisor mode, a line held at the raw value -1 must not be moved to
                // LineIdleT or LineIdle by an event; any other new value is still allowed.
                if (currStatus.Equals((LineStatus)Enum.ToObject(typeof(LineStatus), -1)) &&
                    (newStatus == CDataStrucMain.LineStatus.LineIdleT ||
                     newStatus == CDataStrucMain.LineStatus.LineIdle)) //Should not change from -1 to 0,2
                {
                    return false;
                }

                // Also in supervisor mode, an event may not set -1 while the agent is logged out.
                // An extension with no login record reads back as -1 rather than Logout, so this
                // rule does not apply to it.
                if (newStatus.Equals((LineStatus)Enum.ToObject(typeof(LineStatus), -1))
                    && GetLoginLogoutStatus(strExt) ==
                    CDataStrucMain.AgentLoginStatus.Logout) //Should not change to -1 when Login State is Logout
                {
                    return false;
                }
            }
            return true;
        }
        #endregion Device Line Status

        #region Absent Message
        /// <summary>
        /// Set Absent Message Status. This function will use to set Absent Message status then can use for get more detail.
        /// Param user will input is list of absent messages.
        /// </summary>
        /// <param name="listAbsentMessage">absent messages per extension</param>
        public void SetAbsentMessageStatus(List<CDataStructGetListMember.GetAbsentMessage> listAbsentMessage)
        {
            lock (_absentMessages)
            {
                foreach (CDataStructGetListMember.GetAbsentMessage item in listAbsentMessage)
                {
                    _absentMessages[item.extensionNumber] = FilterPercentage(item.absentMessage);
                }
            }
        }

        /// <summary>
        /// Set Absent Message Status. This function will use to set Absent Message status then can use for get more detail.
        /// Param user will input is Extension and current Absent Message.
        /// </summary>
        /// <param name="strExt">extension</param>
        /// <param name="absentMessage">current Absent Message of device</param>
        public bool SetAbsentMessageStatus(string strExt, string absentMessage)
        {
            bool returnValue = true;
            lock (_absentMessages)
            {
                absentMessage = FilterPercentage(absentMessage);
                // The comparison is made after filtering, so "a%b" and "a b" count as the same
                // message and give false.
                if (_absentMessages.ContainsKey(strExt) && _absentMessages[strExt].Equals(absentMessage))
                {
                    returnValue = false;
                }
                else
                {
                    _absentMessages[strExt] = absentMessage;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Get current Absent Message status of input extension
        /// Param user will input is Extension.
        /// </summary>
        /// <param name="strExt">Extension</param>
        /// <returns>Absent message</returns>
        public string GetAbsentMessage(string strExt)
        {
            string absentMsg;
            lock (_absentMessages)
            {
                if (_absentMessages.ContainsKey(strExt))
                {
                    absentMsg = _absentMessages[strExt];
                    return absentMsg;
                }
            }
            // An extension with no absent message reads back as empty, the same as a cleared
            // message.
            return string.Empty;
        }

        /// <summary>
        /// This function is use to validate the AbsentMessage. If message contains % will replace it with a space and return. 
        /// Conflict with format when update using AbsentMessage for contact.
        /// </summary>
        /// <param name="strAbsentMessage">Absent Message</param>
        /// <returns>Absent Message String</returns>
        private string FilterPercentage(string strAbsentMessage)
        {
            // "%" is replaced with a space before storing, because it clashes with the format used
            // when the absent message is sent on for a contact. A null or empty message is stored
            // as is.
            if (!string.IsNullOrEmpty(strAbsentMessage) && strAbsentMessage.Contains("%"))
            {
                strAbsentMessage = strAbsentMessage.Replace("%", " ");
            }
            return strAbsentMessage;
        }
        #endregion Absent Message

        #region CALogin
        /// <summary>
        /// SetCALoginStatus. This function will use to set CA Login status then can use for get more detail.
        /// Param user will input is  list of CALoginState.
        /// </summary>
        public void SetCALoginStatus(List<CDataStrucPBXControl.CALoginState> caLogin_list)
        {
            lock (_CALoginStates)
            {
                foreach (CDataStrucPBXControl.CALoginState item in caLogin_list)
                {
                    // A later entry for the same extension overwrites an earlier one.
                    _CALoginStates[item.solbetorExtNumber] = item.solbetorCaType;
                }
            }
        }

        /// <summary>
        /// SetCALoginStatus. This function will use to set CA Login status then can use for get more detail.
        /// Param user will input is Phone Number and Extension login status.
        /// </summary>
        public void SetCALoginStatus(string strExt, ExtensionStatus status)
        {
            lock (_CALoginStates)
            {
                // A single update only changes an extension already present from the bulk list; an
                // unknown extension is not added and still reads back as CALogout.
                if (_CALoginStates.ContainsKey(strExt) && !_CALoginStates[strExt].Equals(status))
                {
                    _CALoginStates[strExt] = status;
                }
            }
        }

        /// <summary>
        /// Get current CA Login status of input extension
        /// Param user will input is Extension.
        /// </summary>
        /// <param name="strExt">Extension</param>
        /// <returns>CA Login status</returns>
        public ExtensionStatus GetCALoginStatus(string strExt)
        {
            ExtensionStatus extStatus;
            lock (_CALoginStates)
            {
                if (_CALoginStates.ContainsKey(strExt))
                {
                    extStatus = _CALoginStates[strExt];
                    return extStatus;
                }
            }
            return CDataStrucMain.ExtensionStatus.CALogout;
        }
        #endregion CALogin

        #region ForwardDND
        /// <summary>
        /// This function will use to set Forward Do Not Disturb status.
        /// Param user will input is list of forward DND.
        /// </summary>
        public void SetFwdDNDStatus(List<CDataStrucGetListMember.GetFwdDnd> fd_list)
        {
            lock (_forwardDND)
            {
                foreach (CDataStrucGetListMember.GetFwdDnd item in fd_list)
                {
                    // Lists are always checked against the own server, so forwards to another
                    // PBX's extensions show as "Forward".
                    _forwardDND[item.extensionNumber] = FwdDNDValidation(item, CDataStrucServerInfor.serverType.ownServer);
                }
            }
        }

        /// <summary>
        /// This function will use to set Forward Do Not Disturb status. 
        /// Param user will input is forward DND of an extension.
        /// </summary>
        /// <param name="fd">forward DND of an extension</param>
        public bool SetFwdDNDStatus(CDataStrucGetListMember.GetFwdDnd fd)
        {
            bool returnValue = true;
            lock (_forwardDND)
            {
                // The text is computed before comparing, so two raw records that map to the same
                // text count as unchanged and return false. For example, two forwards to different
                // external numbers both become "Forward".
                var strFwdDNDValue = FwdDNDValidation(fd, CDataStrucServerInfor.serverType.ownServer);
                if (_forwardDND.ContainsKey(fd.extensionNumber) && _forwardDND[fd.extensionNumber].Equals(strFwdDNDValue))
                {
                    returnValue = false;
                }
                else
                {
                    _forwardDND[fd.extensionNumber] = strFwdDNDValue;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// This function will use to get current Do Not Disturb status of input extension. 
        /// Param user will input is Extension.
        /// </summary>
        /// <param name="strExt">Extension</param>
        /// <returns>Forward DND</returns>
        public string GetFwdDNDStatus(string strExt)
        {
            string fwdDND;
            lock (_forwardDND)
            {
                if (_forwardDND.ContainsKey(strExt))
                {
                    fwdDND = _forwardDND[strExt];
                    return fwdDND;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// This function is use to validate the fwd. 
        /// ex if fwdstate is false it will return empty; if fwd if to in same PBX need to check extension id. 
        /// </summary>
        /// <param name="fd">forward DND of an extension</param>
        /// <param name="pbxId">PBX id</param>
        /// <returns>Forward DND String</returns>
        public string FwdDNDValidation(CDataStructGetListMember.GetFwdDnd fd, int pbxId)
        {
            // With forwarding off the result is empty. DND gives a fixed label. Forwarding shows
            // the target number only when that number is a known extension on the given PBX, and
            // otherwise shows "Forward". Any other type gives an empty string.
            string strFwdDND = string.Empty;
            if (!fd.intFwdStatus)
            {
                strFwdDND = "";
            }
            else if (fd.intType == CDataStrucMain.IntFwdDNDType.DND)
            {
                strFwdDND = "Do Not Disturb";
            }
            else if (fd.intType == CDataStrucMain.IntFwdDNDType.FWD)
            {
                strFwdDND = "Forward";
                if (IsExtensionExist(fd.intFwdDiallingNo, pbxId))
                {
                    strFwdDND = fd.intFwdDiallingNo;
                }
            }
            return strFwdDND;
        }

        private bool IsExtensionExist(string strExt, int pbxId)
        {
            bool ret = false;
            List<CDataStructGetListMember.ExtensionGroupMember> resultList;
            // For the own server the lookup uses the cached extension group dictionary; if that
            // dictionary has not been loaded, no extension is found.
            if (pbxId == CDataStrucServerInfor.serverType.ownServer)
            {
                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null && GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strExt))
                {
                    ret = true;
                }
                return ret;
            }
            // Other PBXs are looked up through the network data cache. A missing or wrongly typed
            // result counts as not found.
            resultList = CBaseNetworkDataInfo.m_Singleton.Get(pbxId, CstaAPICallType.ExtensionGroupMember) as List<CDataStructGetListMember.ExtensionGroupMember>;
            if (resultList != null)
            {
                foreach (CDataStructGetListMember.ExtensionGroupMember item in resultList)
                {
                    if (item.deviceNumber == strExt)
                    {
                        ret = true;
                        return ret;
                    }
                }
                resultList = null;
            }
            return ret;
        }
        #endregion ForwardDND

        public Dictionary<string, CDataStrucMain.AgentLoginStatus> AgentLoginState
        {
            get
            {
                if (_agentLoginState != null)
                {
                    lock (_agentLoginState)
                    {
                        // This returns the live dictionary, not a copy, so callers see later
                        // updates.
                        return _agentLoginState;
                    }
                }
                return null;
            }
        }
        #region Login/Logout State

        /// <summary>
        /// Set Login Logout Status. This function will use to set login logout status then can use for get more detail.
        /// Param user will input is list of extension and current Login/Logout state.
        /// </summary>
        /// <param name="list_loginLogout">Login Logout states</param>
        public void SetLoginLogoutStatus(List<CDataStrucGetListMember.ICDGroupLoginLogoutState> list_loginLogout)
        {
            // This is true, so the branch below maps every loginState of true to Login; each entry
            // becomes either Login or Logout.
            bool isStatusError = true;
            if (_agentLoginState == null)
            {
                _agentLoginState = new Dictionary<string, CDataStrucMain.AgentLoginStatus>();
            }
            // The bulk load replaces the whole table, so any extension missing from the list
            // afterwards reads back as -1.
            _agentLoginState.Clear();
            lock (_agentLoginState)
            {
                foreach (CDataStrucGetListMember.ICDGroupLoginLogoutState item in list_loginLogout)
                {
                    bool boLoginLogOutsStatus = item.loginState;

                    if (!boLoginLogOutsStatus)
                    {
                        _agentLoginState[item.extNumber] = CDataStrucMain.AgentLoginStatus.Logout;
                    }
                    else if (boLoginLogOutsStatus == isStatusError)
                    {
                        _agentLoginState[item.extNumber] = CDataStrucMain.AgentLoginStatus.Login;
                    }
                }
            }
        }

        /// <summary>
        /// Set Login Logout Status. This function will use to set login logout status then can use for get more detail.
        /// Param user will input is ICD group, extension and current Login/Logout state.
        /// </summary>
        /// <param name="ICDGroup">ICD group</param>
        /// <param name="strExt">Extension</param>
        /// <param name="agentLogin">Login Logout state</param>
        public bool SetLoginLogoutStatus(string ICDGroup, string strExt, CDataStrucMain.AgentLoginStatus agentLogin)
        {
            bool returnValue = false;
            // Updates are only kept for the ICD group held in CDataBuffer.strICDExt; events for
            // any other group are ignored and return false.
            if (ICDGroup.Equals(CDataBuffer.strICDExt))
            {
                if (_agentLoginState == null)
                {
                    _agentLoginState = new Dictionary<string, CDataStrucMain.AgentLoginStatus>();
                }
                lock (_agentLoginState)
                {
                    // Returns true only when the state is new or different, so callers can skip
                    // refreshing when nothing changed.
                    if (!_agentLoginState.ContainsKey(strExt) || _agentLoginState[strExt] != agentLogin)
                    {
                        returnValue = true;
                        _agentLoginState[strExt] = agentLogin;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Get current Login Logout status of input extension.
        /// Param user will input is extension number.
        /// </summary>
        /// <param name="strExt">Extension</param>
        public CDataStrucMain.AgentLoginStatus GetLoginLogoutStatus(string strExt)
        {
            // -1 is not a named login state. It means "no record", and it is what
            // CanChangePhoneStatus and SetPhoneStatus compare against Login and Logout.
            CDataStrucMain.AgentLoginStatus loginLogout = unchecked((CDataStrucMain.AgentLoginStatus)(-1));
            if (_agentLoginState != null)
            {
                lock (_agentLoginState)
                {
                    if (_agentLoginState.ContainsKey(strExt))
                    {
                        loginLogout = _agentLoginState[strExt];
                    }
                }
            }
            return loginLogout;
        }
        #endregion Login/Logout State

        /// <summary>
        /// Empties every table, after which all getters return their defaults: LineIdleT, empty
        /// strings, CALogout and -1.
        /// </summary>
        public void ClearAllStatus()
        {
            lock (_deviceLineStatus) { _deviceLineStatus.Clear(); }
            lock (_absentMessages) { _absentMessages.Clear(); }
            lock (_CALoginStates) { _CALoginStates.Clear(); }
            lock (_forwardDND) { _forwardDND.Clear(); }
            if (_agentLoginState != null)
                lock (_agentLoginState) { _agentLoginState.Clear(); }
        }

        public bool IsExtensionLogoutOrIdle(string extensionNumber)
        {
            bool logoutOrIdle = false;
            string absentMsg = GetAbsentMessage(extensionNumber);
            // An extension with no recorded CA login state reads back as CALogout, so an unknown
            // extension always counts as logged out or idle.
            if (GetCALoginStatus(extensionNumber) == CDataStrucMain.ExtensionStatus.CALogout)
            {
                logoutOrIdle = true;
            }
            else if (absentMsg.Length == 16 && absentMsg.EndsWith("*"))
            {
                logoutOrIdle = true;
            }
            else
            {
                logoutOrIdle = false;
            }
            return logoutOrIdle;
        }
    }
}
