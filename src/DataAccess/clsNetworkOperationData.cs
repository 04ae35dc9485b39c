/*
 * Answers lookups and updates about the other networked servers listed in
 * CDataBuffer.g_lstOtherCAServersInfoList, which are identified by AscId, by IP address and port,
 * or by ServerID. Callers reach it through one lazily created shared instance. Contact and
 * extension-group searches walk that server list and read each remote server's cached table or
 * list from CBaseNetworkDataInfo. When a server has an access code, the code is stripped from the
 * dialled number or passed along with it. The own server is recognised by
 * CDataBuffer.OwnServerAscId and is usually excluded or answered from its own data. Most members
 * return a neutral value such as false, empty, null, -1 or 0 when the list is null or nothing
 * matches, and status changes raise updateOptionNetworkServer.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Data;
using CA.Main;
using Ldap.LdapCommunicationsHelper;
using ClientEngine.DataStructure;
using CA.NetworkDataStorage;
using System.Linq;
using System.Drawing.Imaging;
using System.Collections.Concurrent;
using CA.DataStructure;
using LoggerIF;

namespace CA.DataAccess
{
    class clsNetworkOperationData
    {
        /// <summary>
        /// Event handler to update what server 
        /// for login/logout
        /// </summary>
        public event EventHandler updateOptionNetworkServer;

        private static clsNetworkOperationData m_this = null;
        /// <summary>
        /// The instance is created on the first read of this property and the same object is
        /// returned on every later read.
        /// </summary>
        public static clsNetworkOperationData m_singleton
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new clsNetworkOperationData();
                }
                return m_this;
            }
        }

        /// <summary>
        /// Mode for selection from Query with PBX Access Code or Query without PBX Access Code
        /// </summary>
        public enum PbxEnum
        {
            WithPBXCode = 0,
            NoPBXCode = 1
        }

        /// <summary>
        /// Returns true when strExt is a key in a common contact table. The table comes from
        /// CDataBuffer when pbxId is the own server, or from the cached network table for any other
        /// id. A null network list gives false even for the own server.
        /// </summary>
        public bool IsNetworkCommonContact(string strExt, int pbxId)
        {
            if (string.IsNullOrEmpty(strExt) || CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            if (pbxId == CDataBuffer.OwnServerAscId)
            {
                //Query primary server
                if (CDataBuffer.g_dtServerComContactList != null &&
                        CDataBuffer.g_dtServerComContactList.Rows.Find(strExt) != null)
                    return true;
            }
            else
            {
                //Query secondary server
                DataTable dtblRetrieveAllContactResult = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbxId, CstaAPICallType.CommonContactList);
                if (dtblRetrieveAllContactResult == null)
                    return false;

                // Readers in this file lock on the cached DataTable instance itself, so writers
                // that refresh the table elsewhere only serialize with these reads if they lock
                // the same instance.
                lock (dtblRetrieveAllContactResult)
                {
                    if (dtblRetrieveAllContactResult.Rows.Find(strExt) != null)
                        return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Search extension group by device number
        /// </summary>
        /// <returns></returns>
        public bool GetExtensionGroupMemberInfoByDeviceNo(PbxEnum pbxEnum, string DeviceNo, int ascId, ref string strExtName)
        {
            bool memberFound = false;

            if (string.IsNullOrEmpty(DeviceNo) || CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            // One member object is shared by all servers in the loop, and memberName is read from
            // it right after a successful GetInfoByDeviceNo.
            CDataStructGetListMember.ExtensionGroupMember member = new CDataStructGetListMember.ExtensionGroupMember();

            foreach (CDataStrucServerInfor.OtherCAServersInfo pbx in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (pbx.AscId != CDataBuffer.OwnServerAscId)
                {
                    List<CDataStructGetListMember.ExtensionGroupMember> list = CBaseNetworkDataInfo.m_Singleton.Get(pbx.AscId, CstaAPICallType.ExtensionGroupMember) as List<CDataStructGetListMember.ExtensionGroupMember>;
                    if (list != null)
                    {
                        clsExtensionGroupMembers egm = new clsExtensionGroupMembers(list);

                        switch (pbxEnum)
                        {
                            case PbxEnum.WithPBXCode:
                                // In this mode a server without an access code (bCAServerFeatureNo
                                // false) is skipped entirely and is never queried.
                                if(pbx.bCAServerFeatureNo && egm.GetInfoByDeviceNo(DeviceNo, pbx.CAServerFeatureNo, member)) //query with pbx access code
                                {strExtName = member.memberName;    memberFound = true; egm = null;}
                                break;
                            case PbxEnum.NoPBXCode:
                                if (egm.GetInfoByDeviceNo(DeviceNo, string.Empty, member)) //query without pbx access code
                                { memberFound = true; egm = null; }
                                break;
                            default:
                                break;
                        }

                        list = null;
                        egm = null;
                    }
                }
            }

            member = null;

            return memberFound;
        }

        
        /// <summary>
        /// Get extensiom group member name 
        /// </summary>
        /// <param name="DeviceNo">Search condition</param>
        /// <param name="strExtName">Search ret</param>
        /// <returns></returns>
        public bool GetNetworkExtensionGroupMemberName(string DeviceNo, ref string strExtName)
        {
            bool memberFound = false;

            if (string.IsNullOrEmpty(DeviceNo) || CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            CDataStructGetListMember.ExtensionGroupMember member = new CDataStructGetListMember.ExtensionGroupMember();

            foreach (CDataStrucServerInfor.OtherCAServersInfo pbx in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (pbx.AscId != CDataBuffer.OwnServerAscId && pbx.Status == CDataStrucServerInfor.NetworkStatus.Connected)
                {
                    List<CDataStructGetListMember.ExtensionGroupMember> list = (List<CDataStructGetListMember.ExtensionGroupMember>)CBaseNetworkDataInfo.m_Singleton.Get(pbx.AscId, CstaAPICallType.ExtensionGroupMember);
                    if (list != null)
                    {
                        clsExtensionGroupMembers egm = new clsExtensionGroupMembers(list);

                        // The two halves are exclusive on bCAServerFeatureNo, so each server gets
                        // exactly one GetInfoByDeviceNo call.
                        if (
                                (pbx.bCAServerFeatureNo && egm.GetInfoByDeviceNo(DeviceNo, pbx.CAServerFeatureNo, member))   //if using PBX Access Code
                                                             ||     //Otherwise
                                (!pbx.bCAServerFeatureNo && egm.GetInfoByDeviceNo(DeviceNo, string.Empty, member))
                           )
                        {
                            memberFound = true;
                            strExtName = string.IsNullOrEmpty(member.memberName) ? string.Empty : member.memberName;
                        }

                        //clear
                        egm = null;
                        list = null;
                    }
                }
            }
            member = null;
            return memberFound;
        }


        /// <summary>
        /// Search in all networked CA server due to duplicated extension number
        /// </summary>
        /// <returns></returns>
        public bool IsNetworkExtensionGroupMember(string DeviceNo)
        {
            bool memberFound = false;

            if (string.IsNullOrEmpty(DeviceNo) || CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            CDataStructGetListMember.ExtensionGroupMember member = new CDataStructGetListMember.ExtensionGroupMember();

            foreach (CDataStrucServerInfor.OtherCAServersInfo pbx in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (pbx.AscId != CDataBuffer.OwnServerAscId && pbx.Status == CDataStrucServerInfor.NetworkStatus.Connected)
                {
                    List<CDataStructGetListMember.ExtensionGroupMember> list = (List<CDataStructGetListMember.ExtensionGroupMember>)CBaseNetworkDataInfo.m_Singleton.Get(pbx.AscId, CstaAPICallType.ExtensionGroupMember);
                    if (list != null)
                    {
                        clsExtensionGroupMembers egm = new clsExtensionGroupMembers(list);

                        if (pbx.bCAServerFeatureNo && egm.GetInfoByDeviceNo(DeviceNo, pbx.CAServerFeatureNo, member))   //if using PBX Access Code
                        { memberFound = true; break; }
                        else if (!pbx.bCAServerFeatureNo && egm.GetInfoByDeviceNo(DeviceNo, string.Empty, member))
                        { memberFound = true; break; }

                        //clear
                        egm = null;
                        list = null;
                    }
                }
            }

            member = null;

            return memberFound;
        }

        #region Properties
        /// <summary>
        /// True as soon as any server other than the own one is Connected. A null or empty list, or
        /// a list holding only the own server, gives false.
        /// </summary>
        public bool IsNetworkLogin
        {
            get
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                    return false;

                foreach (CDataStrucServerInfor.OtherCAServersInfo pbx in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if (pbx.AscId != CDataBuffer.OwnServerAscId && pbx.Status == CDataStrucServerInfor.NetworkStatus.Connected)
                        return true;
                }
                return false;
            }
        }
        #endregion

        #region Common Contact List

        /// <summary>
        /// Get contact item from network common list
        /// </summary>
        /// <param name="DeviceNo">Searching condition - extension</param>
        /// <param name="OriExtensionNo">Searching ret - extension</param>
        /// <returns>true/false</returns>
        public bool GetContactExtensionByPBXCode(string DeviceNo, ref string OriExtensionNo, ref int iPBXAscID)
        {
            DataRow m_currentContact = null;
            if (GetContactDataRowByExtensionNoFilteredWithPBXCode(DeviceNo,ref m_currentContact, ref iPBXAscID))
            {
                OriExtensionNo = m_currentContact["phoneOffice"].ToString();
                // CancelEdit is called on the shared cached row after its value has been read.
                m_currentContact.CancelEdit();
                CDebugLog.writeInfo(string.Format("[clsNetworkOperationData-GetContactExtensionByPBXCode] Network Ext = {0}", OriExtensionNo));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get contact item from network common list
        /// </summary>
        /// <param name="ExtensionNo">Searching condition - extension</param>
        /// <param name="m_currentContact">Searching ret - contact</param>
        /// <returns>true/false</returns>
        public bool GetContactDataRowByExtensionNoFilteredWithPBXCode(string ExtensionNo, ref DataRow m_currentContact, ref int iPBXAscID)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            foreach (CDataStrucServerInfor.OtherCAServersInfo pbx in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (pbx.AscId != CDataBuffer.OwnServerAscId)
                {
                    string exten = ExtensionNo;
                    if (pbx.bCAServerFeatureNo) //search only bypass those with their PBX code
                    {
                        //get query string
                        if (!ExtensionNo.Trim().StartsWith(pbx.CAServerFeatureNo.Trim())) continue;
                        exten = ExtensionNo.Substring(pbx.CAServerFeatureNo.Trim().Length);
                    }

                    //find
                    DataTable dtblRetrieveAllContactResult = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbx.AscId, CstaAPICallType.CommonContactList);
                    if (dtblRetrieveAllContactResult != null)
                    {
                        lock (dtblRetrieveAllContactResult)
                        {
                            DataRow m_retContact = dtblRetrieveAllContactResult.Rows.Find(exten);
                            if (m_retContact != null)
                            {
                                m_currentContact = m_retContact;
                                iPBXAscID = pbx.AscId;
                                CDebugLog.writeInfo(string.Format("[clsNetworkOperationData-GetContactDataRowByExtensionNoFilteredWithPBXCode] IP Address = {0}", pbx.CAServerIPAddress));
                                CDebugLog.writeInfo(string.Format("[clsNetworkOperationData-GetContactDataRowByExtensionNoFilteredWithPBXCode] PBX Access Code = {0}", pbx.CAServerFeatureNo));
                                return true;
                            }
                        }
                    }
                }
            }
            
            return false;
        }

        /// <summary>
        /// Get contact list of the network server whose PBX access code prefixes the extension
        /// </summary>
        /// <param name="ExtensionNo">Searching condition - extension</param>
        /// <param name="m_dt">Searching ret - contact list</param>
        /// <returns>true/false</returns>
        public bool GetContactDataTableByExtensionNoFilteredWithPBXCode(ref string ExtensionNo, ref DataTable m_dt, ref int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            foreach (CDataStrucServerInfor.OtherCAServersInfo pbx in CDataBuffer.g_lstOtherCAServersInfoList)
            {
                if (pbx.AscId != CDataBuffer.OwnServerAscId && pbx.bCAServerFeatureNo && pbx.Status == CDataStrucServerInfor.NetworkStatus.Connected)
                {
                    //get query string
                    if (!ExtensionNo.Trim().StartsWith(pbx.CAServerFeatureNo.Trim())) continue;
                    // ExtensionNo is changed only on this path; when nothing matches, the caller's
                    // string is left as it was.
                    ExtensionNo = ExtensionNo.Substring(pbx.CAServerFeatureNo.Trim().Length);

                    //find
                    m_dt = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(pbx.AscId, CstaAPICallType.CommonContactList);
                    ascId = pbx.AscId;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// #2379 - Get server IP address based on Server ID
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetServerIPAddress(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || ascId == CDataBuffer.OwnServerAscId)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

            if (networkServer != null)
                return networkServer.CAServerIPAddress;

            return string.Empty;
        }

        /// <summary>
        /// Unlike the IP lookups, this one does not exclude the own server id. It returns the port
        /// of any listed server and -1 when the list is null or the id is absent.
        /// </summary>
        public int GetServerPort(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return -1;
            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
                return networkServer.CAServerPortNo;
            return -1;
        }

        /// <summary>
        /// Returns the IP address and writes the port into iportNo only when a non-own server is
        /// found. In every other case iportNo is left unchanged and the result is empty.
        /// </summary>
        public string GetServerIPAddress(int ascId, ref int iportNo)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || ascId == CDataBuffer.OwnServerAscId)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
            {
                iportNo = networkServer.CAServerPortNo;
                return networkServer.CAServerIPAddress;
            }

            return string.Empty;
        }

        /// <summary>
        /// Matches on both IP address and port. The access code is returned only when that server
        /// has bCAServerFeatureNo set; otherwise the result is empty.
        /// </summary>
        public string GetPBXAccessCode(string serverIP, int serverPortNo)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo server = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.CAServerIPAddress == serverIP && sev.CAServerPortNo == serverPortNo);

            if (server != null && server.bCAServerFeatureNo)
                return server.CAServerFeatureNo;

            return string.Empty;
        }


        /// <summary>
        /// #2383, #1086 - Call from; get server ID based on Server IP Address
        /// </summary>
        /// <returns></returns>
        public int GetPBXAscId(string serverIP, int serverport)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null) return CDataBuffer.OwnServerAscId;
            if (string.Empty.Equals(serverIP)) return CDataBuffer.OwnServerAscId;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.CAServerIPAddress == serverIP && sev.CAServerPortNo == serverport);

            if (networkServer != null)
                return networkServer.AscId;

            return CDataBuffer.OwnServerAscId;
        }

        /// <summary>
        /// Returns the server name for any listed id, the own id included, and an empty string when
        /// the list is null or the id is absent.
        /// </summary>
        public string GetPBXName(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            
            if (networkServer != null)
                return networkServer.CAServerName;

            return string.Empty;
        }

        /// <summary>
        /// The own server id and servers without bCAServerFeatureNo give an empty string.
        /// </summary>
        public string GetPBXAccessCode(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return string.Empty;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

            if (networkServer != null && networkServer.bCAServerFeatureNo)
                return networkServer.CAServerFeatureNo;

            return string.Empty;
        }

        /// <summary>
        /// With bIsOwnServer true, the own-id exclusion is skipped and ascId is looked up directly
        /// in the list, so a code comes back only if that list holds an entry with this id. With
        /// false, the call delegates to GetPBXAccessCode(int), which returns empty for the own id.
        /// </summary>
        public string GetPBXAccessCode(int ascId, bool bIsOwnServer)
        {
            CDataStrucServerInfor.OtherCAServersInfo networkServer;
            if (bIsOwnServer)
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                    return string.Empty;
                
                networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

                if (networkServer != null && networkServer.bCAServerFeatureNo)
                    return networkServer.CAServerFeatureNo;

                return string.Empty;
            }
            return GetPBXAccessCode(ascId);
        }

        /// <summary>
        /// Returns the list entry itself rather than a copy, so callers that change its fields
        /// change the shared server record. The own id, a missing id or a null list give null.
        /// </summary>
        public CDataStrucServerInfor.OtherCAServersInfo GetNetworkServer(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return null;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            {
                if (networkServer != null)
                    return networkServer;
            }
            return null;
        }

        /// <summary>
        /// Update networl login
        /// </summary>
        /// <param name="ascId">Network server index</param>
        /// <param name="status">Network login status</param>
        public void UpdateNetworkStatus(int ascId, CDataStrucServerInfor.NetworkStatus status)
        {
            try
            {
                if (CDataBuffer.g_lstOtherCAServersInfoList == null) return;

                CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

                if (networkServer != null)
                {
                    networkServer.Status = status;
                    if (updateOptionNetworkServer != null) updateOptionNetworkServer(this, new EventArgs()); // trigger event
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[clsNetworkOperationData-UpdateNetworkStatus]{0}", ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Get server connect
        /// </summary>
        /// <param name="ascId">Server id</param>
        /// <returns></returns>
        public bool bIsServerConnected(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return false;

            bool bFound = false;
            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            {
                if (networkServer != null && networkServer.Status == CDataStrucServerInfor.NetworkStatus.Connected)
                    bFound = true;
            }
            return bFound;
        }

        /// <summary>
        /// Update network checkbox state
        /// </summary>
        /// <param name="ascId">Network server id</param>
        /// <param name="value">True/False</param>
        public void ServerBooleanUpdate(int ascId, bool value)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null) return;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

            if (networkServer != null)
                networkServer.bIsChkboxChecked = value;
        }

        /// <summary>
        /// query name of a connected server
        /// </summary>
        /// <param name="ExtensionNo"></param>
        /// <param name="ascId"></param>
        /// <param name="m_contact"></param>
        /// <returns></returns>
        public bool GetNetworkContactNameByAscId(string ExtensionNo, int ascId, ref DataRow m_contact)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || ascId == CDataBuffer.OwnServerAscId)
                return false;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

            if (networkServer != null)
            {
                //find
                DataTable dtblRetrieveAllContactResult = (DataTable)CBaseNetworkDataInfo.m_Singleton.Get(networkServer.AscId, CstaAPICallType.CommonContactList);
                if (dtblRetrieveAllContactResult == null)
                    return false;

                lock (dtblRetrieveAllContactResult)
                {
                    DataRow m_retContact = dtblRetrieveAllContactResult.Rows.Find(ExtensionNo);
                    if (m_retContact != null)
                    {
                        m_contact = m_retContact;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// get network group name in secondary server on primary server
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public string GetNetworkContactGroup(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return null;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
            {
                return networkServer.strContactListGroup;
            }
            return null;
        }

        /// <summary>
        /// update network group name to secondary server on primary server
        /// only needs ascId and group name
        /// </summary>
        /// <param name="ascId"></param>
        public void UpdateNetworkContactGroup(int ascId, string strGroupName)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
            {
                networkServer.strContactListGroup = strGroupName;
            }
        }

        /// <summary>
        /// Update Network UUID
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="NetworkID"></param>
        public void UpdateNetworkServerID(int ascId, string NetworkID)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || CDataBuffer.OwnServerAscId == ascId)
                return;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
            {
                networkServer.ServerID = NetworkID;
            }
        }

        /// <summary>
        /// Get Network Server ID / UUID
        /// </summary>
        /// <param name="ascId"></param>
        public string GetNetworkServerID(int ascId)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return string.Empty;

            if (ascId == CDataBuffer.OwnServerAscId)
                return CDataBuffer.OwnServerId;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
            {
                return networkServer.ServerID;
            }
            return string.Empty;
        }

        /// <summary>
        /// Get Network AscId from Server ID / UUID
        /// </summary>
        /// <param name="strServerID"></param>
        public int GetNetworkAscId(string strServerID)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || string.IsNullOrEmpty(strServerID))
                return 0;

            if (strServerID.Equals(CDataBuffer.OwnServerId))
                return CDataBuffer.OwnServerAscId;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.ServerID == strServerID);
            if (networkServer != null)
            {
                return networkServer.AscId;
            }
            return 0;
        }

        /// <summary>
        /// Get Network AscId from UUID, whose connected only
        /// </summary>
        /// <param name="strServerID"></param>
        public int GetImportedNetworkAscId(string strServerID)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null || string.IsNullOrEmpty(strServerID) || strServerID.Equals(CDataBuffer.OwnServerId))
                return CDataBuffer.OwnServerAscId;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.ServerID == strServerID && sev.Status == CDataStrucServerInfor.NetworkStatus.Connected);
            if (networkServer != null)
            {
                return networkServer.AscId;
            }
            return 0;
        }

        /// <summary>
        /// IsExceedsDMMinDigit - OCD TR
        /// </summary>
        /// <param name="strExt"></param>
        public bool IsExceedsDMMinDigit(string strExt)
        {
            if (string.IsNullOrEmpty(strExt))
                return true;

            if (CDataBuffer.boIsServerMode)
            {
                if (CDataBuffer.g_ServerDialModification != null && strExt.Length >= CDataBuffer.g_ServerDialModification.minimumDigits)
                    return true;
            }
            else
            {
                // The cast unboxes the stored cell, so the DM_Min_Digit column must hold an Int32
                // and the option table must have at least one row.
                if (strExt.Length >= (Int32)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                    return true;
            }

            return false;
        }

        /// <summary>
        /// check if there is network enhanced licence
        /// include own server and from network server list
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetNetworkEnhancedFeature(int ascId)
        {
            if (ascId.Equals(CDataBuffer.OwnServerAscId))
                return CDataBuffer.IsEnhancedFeatureAvailable;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);
            if (networkServer != null)
            {
                return networkServer.bIsEnhancedFeatureAvailable;
            }
            return false;
        }

        /// <summary>
        /// update network enhanced feature info
        /// </summary>
        /// <param name="ascId"></param>
        /// <param name="bEnhancedFeatureAvailable"></param>
        public void UpdateNetworkLicenseInfo(int ascId, bool bEnhancedFeatureAvailable)
        {
            if (CDataBuffer.g_lstOtherCAServersInfoList == null)
                return;

            CDataStrucServerInfor.OtherCAServersInfo networkServer = CDataBuffer.g_lstOtherCAServersInfoList.Find(sev => sev.AscId == ascId);

            if (networkServer != null)
                networkServer.bIsEnhancedFeatureAvailable = bEnhancedFeatureAvailable;
        }
        #endregion
    }
}
