/*
 * Runs the chain of server data requests made during login. Each step issues one request and shows
 * a progress label. ProcessCAServerAcquisitionCallBack is meant to be called with the API whose
 * request just completed. On success it stores the returned data in the shared CA.Main.CDataBuffer
 * and calls NextServerAcqInforAPICall, which maps that finished API to the next request. Steps
 * that do not apply in the current mode or setting are skipped by recursive calls. The chain ends
 * by handing control back to the PBX acquisition with StartMonitor, and the own-server details are
 * filled in along the way, partly on a background delegate.
 */
using System;
using System.Collections.Generic;

using ClientEngine.Controller;
using ClientEngine.DataStructure;
using System.Data;

namespace CA.Login
{
    class CAcqInfoFrmServer
    {

        /// <summary>
        /// Identifies each step of the server chain. The numbers in the trailing comments are the
        /// enum values, not the order of requests; the order is set by the switch in
        /// NextServerAcqInforAPICall.
        /// </summary>
        public enum CAServerAcqInfoAPIList
        {
            GetCAServerUserProfile, //0
            GetCAServerFunctionList, //1
            GetCAServerLdapInfo, //2
            GetCAServerScheduleList, //3
            GetCAServerMissedCall, //4
            GetCAServerFunctionName, //5
            GetCAServerComContactList, //6
            GetCAServerVMInfo, //7
            GetCAServerDialModification, //8
            GetCAServerNetworkDepartment, //9
            GetCAServerOtherCAServers, //10
            GetCAServerCOSManagerSetting, //11
            GetCAServerLicenseInfo, //12
            GetExchangeScheduleKeywordList,//13
            GetCAServerID,//14
            /// <summary>
            /// Used as the step before the COS manager setting, so passing it to the callback
            /// starts the server chain.
            /// </summary>
            FromAcqInforFrmPBX//15
        }

        /// <summary>
        /// Holds the lazily created shared instance returned by GetInstance.
        /// </summary>
        private static CAcqInfoFrmServer m_this = null;

        public CAcqInfoFrmServer()
        {

        }
        /// <summary>
        /// Creates the instance on first access and returns the same one afterwards. The
        /// constructor is public, so separate instances can still be made with new.
        /// </summary>
        public static CAcqInfoFrmServer GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new CAcqInfoFrmServer();
                }

                return m_this;
            }
        }

        /// <summary>
        /// Returns true when the progress display should keep going. It returns false when the PBX
        /// acquisition has been stopped, when the result is NotSuccess, or when the next step
        /// reports false. Result values other than the three handled here leave the result true and
        /// issue no further request.
        /// </summary>
        public bool ProcessCAServerAcquisitionCallBack(CAServerAcqInfoAPIList currAPI,
           CDataStrucMain.RequestCommonResult acqResult,
           object objReturnDataStruct)
        {
            // Starts true so that unhandled result values, and APINotExist for APIs other than the
            // COS setting, return true even though the chain does not advance.
            bool boShow = true;
          
            // Checked first so that a stopped acquisition neither stores late data nor issues
            // another request.
            if (AcqInfoFrmPBX.boStopAcqPBXInfo)
            {
                return false;
            }

            // The data is stored before the next request is sent, so the next step can read values
            // that this step just wrote.
            if (acqResult == CDataStrucMain.RequestCommonResult.Success)
            {
                //assign buffer
                AssignServerDataToDataBuffer(currAPI, objReturnDataStruct);

                boShow = NextServerAcqInforAPICall(currAPI);
            }
            else if (acqResult == CDataStrucMain.RequestCommonResult.Request_APINotExist)
            {
                // Only the COS manager setting may be missing on the server; the chain moves past
                // it. APINotExist for any other API ends the chain with no further request.
                if (currAPI == CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting)
                {
                    boShow = NextServerAcqInforAPICall(currAPI);
                }
                
            }
            else if (acqResult == CDataStrucMain.RequestCommonResult.NotSuccess)
            {
                boShow = false;
            }
            return boShow;
        }

        /// <summary>
        /// Issues the request that follows currentAPI and sets the matching label. A skipped step
        /// recurses with the skipped API, so one call can walk several steps. For example, with no
        /// ext setting and not MPR 4.1, FromAcqInforFrmPBX recurses to the COS setting and then to
        /// LicenseInfo, which sends the user profile request.
        /// </summary>
        private bool NextServerAcqInforAPICall(CAServerAcqInfoAPIList currentAPI)
        {
            bool boShow = true;
            // Runs on every entry, including recursive skips, so progress advances once per step
            // whether the step was requested or skipped.
            AcqInfoFrmPBX.GetInstance.NotifyAcqProgress();

            switch (currentAPI)
            {
                case CAServerAcqInfoAPIList.FromAcqInforFrmPBX:
                    // The COS setting is requested with the own extension's COS number only when
                    // the ext setting is in use; otherwise that step is skipped.
                    if (CA.Main.CDataBuffer.IsUseExtSetting)
                    {
                        CClientEngineClientIF.CAServerCOSManagerSetting(CA.Main.CDataBuffer.OwnExtCOSNo,
                                                        CA.Main.CDataBuffer.OwnServerAscId);
                        AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerCOSManagerSetting");
                    }
                    else
                    {
                        boShow = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting);
                    }
                    break;

                case CAServerAcqInfoAPIList.GetCAServerCOSManagerSetting:
                    // License info is only requested for MPR 4.1 servers; otherwise the chain goes
                    // straight to the user profile.
                    if (CA.Main.CDataBuffer.IsNewMPR4_1)
                    {
                        CClientEngineClientIF.GetCAServerLicenseInfo(CA.Main.CDataBuffer.OwnServerAscId);
                        AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerLicenseInfo");
                    }
                    else
                    {
                        boShow = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetCAServerLicenseInfo);
                    }
                    break;

                case CAServerAcqInfoAPIList.GetCAServerLicenseInfo:
                    // The profile is requested for the own extension with the In area type.
                    CClientEngineClientIF.GetCAServerUserProfile(CA.Main.CDataBuffer.strExt, (CDataStrucServerInfor.extAreaType.In));
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerUserProfile");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerUserProfile:
                    // In basic mode the keyword list is skipped and the chain goes on to the
                    // function list.
                    if (CA.Main.CDataBuffer.CurrentCAMode != CA.Main.CEnum.CAMode.basic)
                    {
                        CClientEngineClientIF.GetExchangeScheduleKeywordList(CA.Main.CDataBuffer.strExt);
                        AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExchangeScheduleKeywordList");
                    }
                    else
                    {
                        boShow = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetExchangeScheduleKeywordList);
                    }
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExchangeScheduleKeywordList");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerFunctionList:
                    if (CA.Main.CDataBuffer.CurrentCAMode != CA.Main.CEnum.CAMode.basic)
                    {
                        // Unlike the other steps, this one passes the request call's return value
                        // back as the result.
                        boShow = CClientEngineClientIF.GetCAServerMissedCall(CA.Main.CDataBuffer.strExt);
                        AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerMissedCall");
                    }
                    else
                    {
                        boShow = NextServerAcqInforAPICall(CAServerAcqInfoAPIList.GetCAServerMissedCall);
                    }
                    break;

                // LDAP info and schedule list completions both lead to the missed call request,
                // the same step that follows the function list.
                case CAServerAcqInfoAPIList.GetCAServerLdapInfo:
                    CClientEngineClientIF.GetCAServerMissedCall(CA.Main.CDataBuffer.strExt);
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerMissedCall");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerScheduleList:
                    CClientEngineClientIF.GetCAServerMissedCall(CA.Main.CDataBuffer.strExt);
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerMissedCall");
                    break;

                case CAServerAcqInfoAPIList.GetExchangeScheduleKeywordList:
                    CClientEngineClientIF.GetCAServerFunctionList(CA.Main.CDataBuffer.strExt);
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerFunctionList");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerMissedCall:
                    CClientEngineClientIF.GetCAServerFunctionName(CA.Main.CDataBuffer.strExt);
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerFunctionName");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerFunctionName:
                    CClientEngineClientIF.GetCAServerComContactList();
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerComContactList");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerComContactList:
                    CClientEngineClientIF.GetCAServerVMInfo();
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerVMInfo");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerVMInfo:
                    // The server ID is requested through GetGenericNetworkServerID. Its completion
                    // is expected under GetCAServerID, which the next case handles.
                    CClientEngineClientIF.GetGenericNetworkServerID(CA.Main.CDataBuffer.OwnServerAscId);
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerID");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerID:
                    CClientEngineClientIF.GetCAServerDialModification();
                    AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerDialModification");
                    break;

                case CAServerAcqInfoAPIList.GetCAServerDialModification:
                    // Outside basic mode the network department is fetched, and its completion
                    // then calls IsCAServerOtherCAServersRequire. Basic mode calls it directly.
                    if (CA.Main.CDataBuffer.CurrentCAMode != CA.Main.CEnum.CAMode.basic)
                    {
                        CClientEngineClientIF.GetCAServerNetworkDepartment();
                        AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerNetworkDept");
                    }
                    else
                    {                        
                        // In basic mode the network department is skipped.
                        IsCAServerOtherCAServersRequire();
                    }
                    break;

                case CAServerAcqInfoAPIList.GetCAServerNetworkDepartment:
                    IsCAServerOtherCAServersRequire();
                    break;

                case CAServerAcqInfoAPIList.GetCAServerOtherCAServers:
                    // Last step: control returns to the PBX acquisition as a successful
                    // StartMonitor with no data.
                    AcqInfoFrmPBX.GetInstance.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.StartMonitor,
                                                                       CDataStrucMain.RequestCommonResult.Success,
                                                                       null);
                    break;

                // All 16 enum values have a case above, so this is only reached by a value cast
                // from outside the enum.
                default:
                    LoggerIF.CErrorLog.writeError("[CAcqInfoFrmServer][NextServerAcqInforAPICall] Invalid Switch Case: " + currentAPI.ToString());
                    boShow = false;
                    break;
            }
            return boShow;
        }
        /// <summary>
        /// Casts the result object to the type for the finished API and copies the needed member
        /// into CDataBuffer. A result of another type throws InvalidCastException. The COS setting,
        /// license info, keyword list and FromAcqInforFrmPBX have no case, so their data is only
        /// logged through the default case.
        /// </summary>
        private void AssignServerDataToDataBuffer(CAServerAcqInfoAPIList currentAPI, object loginResult)
        {
            switch (currentAPI)
            {
                case CAServerAcqInfoAPIList.GetCAServerUserProfile:
                    CA.Main.CDataBuffer.g_CaServerUserProfile = (CDataStrucServerInfor.GetCAServerUserProfile)loginResult;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerFunctionList:
                    CA.Main.CDataBuffer.g_lstCAServerFunctionList = ((CDataStrucServerInfor.GetCAServerFunctionList)loginResult).serverFunctionList;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerLdapInfo:
                    CA.Main.CDataBuffer.g_lstCAServerLDAPInfor = ((CDataStrucServerInfor.LdapInfoListResult)loginResult).ldapInfoList;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerMissedCall:
                    CA.Main.CDataBuffer.g_lstCAServerMissedCallList = ((CDataStrucServerInfor.GetCAServerMissedCall)loginResult).listMissedCall;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerFunctionName:
                    CA.Main.CDataBuffer.g_lstCAServerFunctionNameList = ((CDataStrucServerInfor.GetCAServerFunctionName)loginResult).functionNameList;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerComContactList:
                    CA.Main.CDataBuffer.g_dtServerComContactList = ((CDataStrucServerInfor.GetCAServerComContactList)loginResult).dtTable;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerVMInfo:
                    CA.Main.CDataBuffer.lstServerVMInforList = ((CDataStrucServerInfor.GetCAServerVMInfo)loginResult).listServerVMInfo;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerDialModification:
                    CA.Main.CDataBuffer.g_ServerDialModification = ((CDataStrucServerInfor.GetCAServerDialModification)loginResult).dialMod;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerNetworkDepartment:
                    CA.Main.CDataBuffer.lstServerDepartment = ((CDataStrucServerInfor.GetCAServerNetworkDepartment)loginResult).serverDepartmentList;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerID:
                    CA.Main.CDataBuffer.OwnServerId = ((CDataStrucServerInfor.GetCAServerIDResult)loginResult).uniqueCAServerID;
                    break;

                case CAServerAcqInfoAPIList.GetCAServerOtherCAServers:
                    // Network mode stores the full server list and matches it against the saved
                    // server table in the background. Otherwise only the first entry's name is
                    // kept as the own server name.
                    if (CA.Main.CDataBuffer.boIsUseNetwork)
                    {
                        CA.Main.CDataBuffer.g_lstOtherCAServersInfoList = ((CDataStrucServerInfor.GetCAServerOtherCAServersInfo)loginResult).listOtherCAServers;
                        CAOthersCAServerEventHandler CAOthersCAServerEventHandler = 
                            new CAOthersCAServerEventHandler(CAOthersCAServer);
                        // The scan runs asynchronously, so this returns at once. The chain's next
                        // step, StartMonitor, can begin before CAOthersCAServer has finished
                        // updating the list.
                        CAOthersCAServerEventHandler.BeginInvoke(null, null);
                        CAOthersCAServerEventHandler = null;
                    }
                    else
                    {
                        List<CDataStrucServerInfor.OtherCAServersInfo> tempList = ((CDataStrucServerInfor.GetCAServerOtherCAServersInfo)loginResult).listOtherCAServers;
                        // An empty list leaves OwnServerName unchanged.
                        if (tempList.Count > 0)
                        {
                            CA.Main.CDataBuffer.OwnServerName = tempList[0].CAServerName;
                        }
                        tempList = null;

                        Main.CDataBuffer.AddLocation("MYList");
                        // The MYList index is built only once, keyed on PBXAssocId with
                        // PhoneOffice values. The network path builds the same index at the end of
                        // CAOthersCAServer.
                        if (Main.CDataBuffer.MyListPhoneOfficeIndex == null)
                        {
                            Main.CDataBuffer.MyListPhoneOfficeIndex = new Main.DataTableIndexer<DataRow, int, string>(
                                Main.CDataBuffer.g_dsContactListInfo.Tables["MYList"],
                                "PBXAssocId",
                                "PhoneOffice");
                        }
                    }
                    break;

                case CAServerAcqInfoAPIList.GetCAServerScheduleList:
                    // The schedule list needs nothing stored.
                    break;

                default:
                    LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmServer][AssignServerDataToDataBuffer] Default Case: " + currentAPI.ToString());
                    break;
            }
        }

        /// <summary>
        /// Fetches other servers unless the mode is basic. In that mode it goes straight to
        /// StartMonitor. The label text is the same on both paths.
        /// </summary>
        private void IsCAServerOtherCAServersRequire()
        {
            if (CA.Main.CDataBuffer.CurrentCAMode != CA.Main.CEnum.CAMode.basic)
            {
                CClientEngineClientIF.GetCAServerOtherCAServersInfo();
                AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerOtherCAServersInfo");
            }
            else
            {
                AcqInfoFrmPBX.GetInstance.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.StartMonitor,
                                                                   CDataStrucMain.RequestCommonResult.Success,
                                                                   null);
                AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetCAServerOtherCAServersInfo");
            }
        }
        /// <summary>
        /// Signature used to run CAOthersCAServer through BeginInvoke.
        /// </summary>
        delegate void CAOthersCAServerEventHandler();
        /// <summary>
        /// Marks the own server as shown, checked and connected. For every other server it copies
        /// the connected flag and contact list group from the matching row of dtblServer, then
        /// ensures the MYList index.
        /// </summary>
        private void CAOthersCAServer()
        {
            // With no list the loop is skipped, but the MYList index below is still ensured.
            if (CA.Main.CDataBuffer.g_lstOtherCAServersInfoList != null)
                foreach (CDataStrucServerInfor.OtherCAServersInfo lstCAServerMain
                    in CA.Main.CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    // The own server is found by comparing AscId with OwnServerAscId and also
                    // supplies OwnServerName.
                    if (lstCAServerMain.AscId == CA.Main.CDataBuffer.OwnServerAscId)
                    {
                        CA.Main.CDataBuffer.OwnServerName = lstCAServerMain.CAServerName;
                        lstCAServerMain.bIsShow = true;
                        lstCAServerMain.bIsChkboxChecked = true;
                        lstCAServerMain.Status = CDataStrucServerInfor.NetworkStatus.Connected;
                    }
                    else
                    {
                        bool m_boIsConnected = false;
                        // Produces a filter such as IP_Address ='<ip>' AND PortNo =<port>. The IP
                        // is quoted as a string and the port is left unquoted as a number.
                        string serverFilter = string.Format("{0} ='{1}' AND {2} ={3}", "IP_Address", lstCAServerMain.CAServerIPAddress,
                                                            "PortNo", lstCAServerMain.CAServerPortNo);

                        if (CA.Main.CDataBuffer.dtblServer != null)
                        {
                            if (CA.Main.CDataBuffer.dtblServer.Rows.Count > 0)
                            {
                                // Rows.Find looks up by the table's primary key and needs
                                // dtblServer to have one; here it is given the server's AscId.
                                DataRow server = CA.Main.CDataBuffer.dtblServer.Rows.Find(lstCAServerMain.AscId);

                                // When the row found by key is missing, or its IP or port differs,
                                // the row is searched again by address. If that search matches
                                // nothing, the row found by key, if any, is still used below.
                                if ((server != null && server["IP_Address"].ToString().Equals(lstCAServerMain.CAServerIPAddress) && server["PortNo"].ToString().Equals(lstCAServerMain.CAServerPortNo.ToString())) == false)
                                {
                                    DataRow[] serverRow = CA.Main.CDataBuffer.dtblServer.Select(serverFilter);
                                    if (serverRow.Length > 0)
                                    {
                                        server = serverRow[0];
                                    }
                                }

                                // A DBNull connected flag leaves the list entry's show and check
                                // flags and contact group unchanged.
                                if (server != null && !(server["BIsConnected"] == DBNull.Value))
                                {
                                    m_boIsConnected = (bool)server["BIsConnected"];

                                    lstCAServerMain.bIsShow = m_boIsConnected;
                                    lstCAServerMain.bIsChkboxChecked = m_boIsConnected;
                                    lstCAServerMain.strContactListGroup = server["ContactListGroup"].ToString();
                                }

                                // Cancels any pending edit on the matched row before the next
                                // server is processed.
                                if (server != null) server.CancelEdit();
                            }
                        }
                    }
                }

            // Runs after the scan on the background thread, so in network mode the MYList index
            // may appear only after the chain has moved on.
            Main.CDataBuffer.AddLocation("MYList");
            if (Main.CDataBuffer.MyListPhoneOfficeIndex == null)
            {
                Main.CDataBuffer.MyListPhoneOfficeIndex = new Main.DataTableIndexer<DataRow, int, string>(
                    Main.CDataBuffer.g_dsContactListInfo.Tables["MYList"],
                    "PBXAssocId",
                    "PhoneOffice");
            }
        }
    }
}
