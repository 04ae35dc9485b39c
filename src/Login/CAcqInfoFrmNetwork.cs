/*
 * Runs the chained series of network-server requests that fill the CDataBuffer temporary lists and
 * the com contact table after a network login. Each request is issued through
 * CClientEngineClientIF, and its reply comes back through ProcessCANetworkAcquisitionCallBack.
 * That method stores the reply with AssignNetworkDataToDataBuffer and then issues the next request
 * with NextNetworkAcqInforAPICall, so only one request is outstanding at a time. The chain starts
 * in NetworkLoginValidation and ends either in NetworkSuccessLogin or, when the com contact table
 * is missing or has no rows, in NetworkComContactInfo. Any failure goes through AcquisitionFail,
 * which clears CDataBuffer.boIsNetworkAcq so that later callbacks stop advancing the chain. The
 * outcome is reported through the NetworkAcquiredSuccess event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.Main;
using Components.CDialog;
using LoggerIF;
using ClientEngine.Controller;
using ClientEngine;
using ClientEngine.DataStructure;
using Components.CCustomItems;
namespace CA.Login
{
    /// <summary>
    /// Get Extension Group List,(Get All) Extension Group Member List,(Get All) Com Contact List,Department List(Get All)
    /// </summary>
    internal class CAcqInfoFrmNetwork
    {
        #region Variables
        /// <summary>
        /// Single shared instance, created lazily by GetInstance; all callbacks and their state go
        /// through it.
        /// </summary>
        private static CAcqInfoFrmNetwork m_this=null;
        /// <summary>
        /// Progress form set from outside; AssignNetworkDataToDataBuffer, NetworkComContactInfo,
        /// NetworkExtDevInfoUpdate and NetworkSuccessLogin use it without a null check, so it must
        /// be assigned before the first request is sent.
        /// </summary>
        public NetworkModalProgressBar NetworkProgress;
        #endregion

        /// <summary>
        /// Event
        /// </summary>
        internal event EventHandler<Components.CCustomItems.EventArgs<Boolean>> NetworkAcquiredSuccess;

        /// <summary>
        /// Get Instance
        /// </summary>
        public static CAcqInfoFrmNetwork GetInstance
        {
            get
            {
                // The instance is created on first read and the same object is returned
                // afterwards.
                if (m_this == null)
                {
                    m_this = new CAcqInfoFrmNetwork();
                }
                return m_this;
            }
        }

        /// <summary>
        /// Get CANetwork API response from Callback process
        /// </summary>
        /// <param name="currAPI">The Current API</param>
        /// <param name="acqResult">The result of current API</param>
        /// <param name="objReturnDataStruct">The CReturnDataStructNetworkServer object return by the current API</param>
        public void ProcessCANetworkAcquisitionCallBack(CANetworkAcqInfoAPIList currAPI, CDataStrucMain.RequestCommonResult acqResult, object objReturnDataStruct)
        {
            switch (acqResult)
            {
                // On success the reply is stored first and then the next request is issued,
                // because the next step can read what was just stored, e.g. the extension group
                // list count.
                case CDataStrucMain.RequestCommonResult.RespSuccess:
                    AssignNetworkDataToDataBuffer(currAPI, objReturnDataStruct);
                    NextNetworkAcqInforAPICall(currAPI);
                    break;
                // Nothing is done for this result, so the chain neither advances nor fails from
                // this callback; request methods that return false are handled where they are
                // called, in NextNetworkAcqInforAPICall.
                case CDataStrucMain.RequestCommonResult.ParamCheckingFail:
                    break;
                case CDataStrucMain.RequestCommonResult.RespFail:
                // Any result other than success or parameter-check failure is treated like
                // RespFail and aborts the whole acquisition.
                default:
                    LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - ProcessCANetworkAcquisitionCallBack] - " + currAPI.ToString() + "Request Fail");
                    AcquisitionFail();
                    break;
            }
        }

        /// <summary>
        /// Call Back Process
        /// </summary>
        /// <param name="currentAPI">Current API</param>
        /// <param name="loginResult">Result</param>
        private void AssignNetworkDataToDataBuffer(CANetworkAcqInfoAPIList currentAPI, object loginResult)
        {
            // The progress bar is stepped here and again in NextNetworkAcqInforAPICall, so each
            // successful reply advances it by two steps.
            NetworkProgress.UpdateProgressBarStep();
            switch (currentAPI)
            {
                case CANetworkAcqInfoAPIList.GetDoorPhoneList:
                    // Each reply object is cast to the type that matches currentAPI; passing a
                    // reply of a different type throws InvalidCastException, which this method
                    // does not catch.
                    CDataBuffer.lstTempGetDoorPhoneList = (((CDataStructGetListMember.GetDoorphoneList)loginResult).listDoorphoneList);
                    break;
                case CANetworkAcqInfoAPIList.GetExternalSensorList:
                    CDataBuffer.lstTempGetExternalSensorList = ((CDataStructGetListMember.GetExternalSensorList)loginResult).listExternalSensorList;
                    break;
                case CANetworkAcqInfoAPIList.GetSVMList:
                    CDataBuffer.lstTempGetSVMList = ((CDataStructGetListMember.GetSVMList)loginResult).listSVMList;
                    break;
                case CANetworkAcqInfoAPIList.GetExtensionGroupList:
                    //!NOTE! This reassigning is needed for later confirmation for store API response into buffer.
                    CDataBuffer.lstTempGetExtensionGroupList = ((CDataStructGetListMember.GetExtensionGroupList)loginResult).listExtensionGroupList;
                    break;
                case CANetworkAcqInfoAPIList.GetExtensionGroupMember:
                    CDataBuffer.lstTempGetExtensionGroupMember = (((CDataStructGetListMember.GetExtensionGroupMember)loginResult).listExtensionGroupMemberList);
                    break;
                case CANetworkAcqInfoAPIList.GetCAServerNetworkDepartment:
                    CDataBuffer.lstTempServerDepartment = ((CDataStrucServerInfor.GetCAServerNetworkDepartment)loginResult).serverDepartmentList;
                    break;
                case CANetworkAcqInfoAPIList.GetCAServerComContactList:
                    CDataBuffer.g_dtTempServerComContactList = (((CDataStrucServerInfor.GetCAServerComContactList)loginResult).dtTable);
                    break;
                // These three replies do not replace a buffer; they fill columns of rows already
                // in the com contact table.
                case CANetworkAcqInfoAPIList.GetAbsentMessage:
                case CANetworkAcqInfoAPIList.GetFwdDnd:
                case CANetworkAcqInfoAPIList.GetCALoginState:
                    // Extension data can only be merged when the com contact table exists; when it
                    // is null these replies are dropped.
                    if (CDataBuffer.g_dtTempServerComContactList != null)
                    {
                        NetworkExtDevInfoUpdate(currentAPI, loginResult);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Next API Call
        /// </summary>
        /// <param name="currentAPI">Curernt API</param>
        private void NextNetworkAcqInforAPICall(CANetworkAcqInfoAPIList currentAPI)
        {
            try
            {
                // Once a failure has cleared this flag, late replies still get stored, but no
                // further request is issued.
                if (CDataBuffer.boIsNetworkAcq)
                {
                if ((NetworkProgress != null) && !NetworkProgress.IsDisposed)
                { NetworkProgress.UpdateProgressBarStep(); }
                
                switch (currentAPI)
                {
                    // Request order from here is DoorPhone, then ExternalSensor, then SVM, then CA
                    // login state. Each case sends the request that follows the reply just
                    // received, and it updates the label only when sending succeeded.
                    case CANetworkAcqInfoAPIList.GetDoorPhoneList:
                        
                        // A false return means the request was not sent; logging and
                        // AcquisitionFail end the acquisition. The break leaves the switch, so the
                        // label is not updated.
                        if (!CClientEngineClientIF.GetExternalSensorList(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetExternalSensorList");
                        break;

                    case CANetworkAcqInfoAPIList.GetExternalSensorList:

                        if (!CClientEngineClientIF.GetSVMList(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetSVMList");
                        break;

                    case CANetworkAcqInfoAPIList.GetSVMList:

                        // CA login state is requested with an empty string argument. Its reply is
                        // the last one of the chain and finishes it in NetworkExtDevInfoUpdate.
                        if (!CClientEngineClientIF.GetCALoginState("", CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        break;

                    // CAServerLogin is not a reply from this chain. NetworkLoginValidation passes
                    // it after a successful login, and it starts the sequence with the extension
                    // group list.
                    case CANetworkAcqInfoAPIList.CAServerLogin:

                        if (!CClientEngineClientIF.GetExtensionGropList(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetExtensionGroupList");
                        break;

                    case CANetworkAcqInfoAPIList.GetExtensionGroupList:
                        // When at least one group was returned, members are fetched next; with
                        // zero groups the member step is skipped and the com contact list is
                        // requested directly. Both paths then continue with the department list.
                        // This relies on the list stored from the group list reply being non-null.
                        if (CDataBuffer.lstTempGetExtensionGroupList.Count > 0)
                        {
                            // -1 is passed as the group argument.
                            if (!CClientEngineClientIF.GetExtensionGroupMember(-1, CDataStrucServerInfor.serverType.networkServer))
                            {
                                LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                                AcquisitionFail();
                                break;
                            }
                            GetInstance.NetworkProgress.UpdateLabel("Retrieving GetExtensionGroupMember");
                        }
                        else
                        {
                            if (!CClientEngineClientIF.GetCAServerComContactList(CDataStrucServerInfor.serverType.networkServer))
                            {
                                LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                                AcquisitionFail();
                                break;
                            }
                            GetInstance.NetworkProgress.UpdateLabel("Retrieving GetCAServerComContactList");
                        }
                        break;

                    case CANetworkAcqInfoAPIList.GetExtensionGroupMember:
                        // Reached only when the member step ran; it joins the same path as the
                        // zero-group case.
                        if (!CClientEngineClientIF.GetCAServerComContactList(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        break;

                    case CANetworkAcqInfoAPIList.GetCAServerComContactList:
                        if (!CClientEngineClientIF.GetCAServerNetworkDepartment(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetCAServerNetworkDepartment");
                        break;

                    case CANetworkAcqInfoAPIList.GetCAServerNetworkDepartment:
                        // After the department list, the com contact table is extended and the
                        // per-extension requests begin, starting with absent messages.
                        NetworkComContactInfo();
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetExtDevData");
                        break;

                    case CANetworkAcqInfoAPIList.GetAbsentMessage:
                        // Absent messages are followed by forward/DND settings, and those by the
                        // door phone list, so the per-extension data is collected before the
                        // device lists.
                        if (!CClientEngineClientIF.GetAllFwdDnd(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        break;

                    case CANetworkAcqInfoAPIList.GetFwdDnd:
                        if (!CClientEngineClientIF.GetDoorPhoneList(CDataStrucServerInfor.serverType.networkServer))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CAcqInfoFrmNetwork - NextNetworkAcqInforAPICall] - " + currentAPI.ToString() + " Param Checking Fail");
                            AcquisitionFail();
                            break;
                        }
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetDoorPhoneList");
                        break;
                    // GetCALoginState and any other value end up here. The chain was already
                    // closed by NetworkExtDevInfoUpdate, so nothing more is requested.
                    default:
                        break;
                }
                }//end boIxNetworkAcq
            }
            catch (Exception ex)
            {
                // Any exception while issuing a request aborts the acquisition the same way as a
                // refused request.
                AcquisitionFail();
                LoggerIF.CErrorLog.writeError("[NextNetworkAcqInforAPICall] " + currentAPI.ToString() + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Maps a CA login reply to an error text. A successful login instead starts the
        /// acquisition chain.
        /// </summary>
        public void NetworkLoginValidation(CDataStrucPBXControl.CALogin result)
        {
            String strMsg = null;
            switch (result.enumLoginResult)
            {
                case CDataStrucMain.CALoginError.InvalidLoginPassword:
                    strMsg = CConstant.GetInstance.ErrMsg_InvalidLoginPassword;
                    break;

                case CDataStrucMain.CALoginError.MaximumLoginNumber:
                    strMsg = CConstant.GetInstance.ErrMsg_MaxLoginNumber;
                    break;

                case CDataStrucMain.CALoginError.ServerBusy:
                    strMsg = CConstant.GetInstance.ErrMsg_ServerBusy;
                    break;

                case CDataStrucMain.CALoginError.LoginSuccess:
                    // Returning here skips the failure handling below, so a successful login never
                    // shows a message.
                    NextNetworkAcqInforAPICall(CANetworkAcqInfoAPIList.CAServerLogin);
                    return;

                // Every login error not named above gets the generic network-server login failure
                // text.
                default: // failed to login server
                    strMsg = CConstant.GetInstance.ErrMsg_FailToLoginNetworkServer;
                    break;
            }

            // Passing true cleans up without raising NetworkAcquiredSuccess, so a login failure is
            // reported only by the message box below. The progress form is hidden first so that it
            // does not sit over the box.
            NetworkAcquisitionFail(true);
            if (!String.IsNullOrEmpty(strMsg))
            {
                // A fresh message box is used here. Its owner is the progress form's owner, which
                // keeps the box centered over the main window even though the progress form itself
                // is hidden.
                CMessageBox msgPopUp = new CMessageBox();
                if ((NetworkProgress != null) && !NetworkProgress.IsDisposed)
                { msgPopUp.Owner = NetworkProgress.Owner; }
                msgPopUp.StartPosition = FormStartPosition.CenterParent;
                // showMsg is expected to block until OK is pressed; the box is closed and disposed
                // right after.
                msgPopUp.showMsg(strMsg, CMessageBox.buttontype.OK, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.ERROR);
                msgPopUp.Close();
                msgPopUp.Dispose();
                msgPopUp = null;
            }
        }

        /// <summary>
        /// Network Com Contact info
        /// </summary>
        private void NetworkComContactInfo()
        {
            try
            {
                // When the table is null, or has no rows below, the code skips the per-extension
                // requests and goes straight to success.
                if (CDataBuffer.g_dtTempServerComContactList != null)
                {
                    // Columns.Add throws when a column of that name already exists. This must
                    // therefore run once per freshly received table; a second run lands in the
                    // catch and fails the acquisition.
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("Ext_Flag", typeof(int));
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("ExtStatus", typeof(CDataStrucMain.LineStatus));
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("AbsentMsg", typeof(string));
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("FwdDND", typeof(string));
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("CAStatus", typeof(CDataStrucMain.ExtensionStatus));
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("IsICDGroup", typeof(bool));
                    CDataBuffer.g_dtTempServerComContactList.Columns.Add("IsICDLogin", typeof(CDataStrucMain.AgentLoginStatus));
                    if (CDataBuffer.g_dtTempServerComContactList.Rows.Count > 0)
                    {
                        // Each row gets defaults before any server data arrives, so rows with no
                        // matching absent, forward or login entry keep idle, empty and Enabling
                        // values.
                        for (int i = 0; i < CDataBuffer.g_dtTempServerComContactList.Rows.Count; i++)
                        {
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["ExtStatus"] = CDataStrucMain.LineStatus.LineIdle;
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["AbsentMsg"] = string.Empty;
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["FwdDND"] = string.Empty;
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["CAStatus"] = CDataStrucMain.ExtensionStatus.Enabling;
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["IsICDGroup"] = false;
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["IsICDLogin"] = CDataStrucMain.AgentLoginStatus.notApplicable;
                            string extNumber = CDataBuffer.g_dtTempServerComContactList.Rows[i]["phoneOffice"].ToString();
                            // Ext_Flag is 0 when the row's office phone is one of the extension
                            // group member devices and 1 otherwise; see
                            // IsExitsComContactExtension.
                            CDataBuffer.g_dtTempServerComContactList.Rows[i]["Ext_Flag"] = IsExitsComContactExtension(extNumber);
                        }
                        //Update Extension Information.
                        if (!CClientEngineClientIF.GetAllAbsentMessage(CDataStrucServerInfor.serverType.networkServer))
                        {
                            AcquisitionFail();
                        }
                        // The return skips the success path below. Success is reported later by
                        // NetworkSuccessLogin, after the CA login state reply.
                        return;
                    }
                }
                // Here the table is missing or empty. The progress form is closed and success is
                // raised without the per-extension data, and NetworkSuccessLogin is not reached on
                // this path.
                NetworkProgress.ProgressBar_FormClosing(true);
                NetworkAcquiredSuccess(null, new Components.CCustomItems.EventArgs<bool>(true));
            }
            catch (Exception ex)
            {
                AcquisitionFail();
                LoggerIF.CErrorLog.writeError("[CAcqInfoFrmNetwork - NetworkComContactInfo]  " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Is Exist Com Contact Extension
        /// </summary>
        /// <param name="strExt">Extension Number</param>
        /// <returns></returns>
        private int IsExitsComContactExtension(string strExt)
        {
            // The flag starts at 1 (not a member) and becomes 0 on the first deviceNumber that
            // equals strExt exactly. For example, with members "101" and "102", "102" gives 0 and
            // "0102" gives 1. A null member list also gives 1.
            int intExtFlag = 1;
            if (CDataBuffer.lstTempGetExtensionGroupMember == null)
            {
                return intExtFlag;
            }
            foreach (CDataStructGetListMember.ExtensionGroupMember extGrpMember in CDataBuffer.lstTempGetExtensionGroupMember)
            {
                if (strExt == extGrpMember.deviceNumber)
                {
                    intExtFlag = 0;
                    break;
                }
            }
            return intExtFlag;
        }

        /// <summary>
        /// Data Update
        /// </summary>
        /// <param name="currentAPI">Current API</param>
        /// <param name="loginResult">Result</param>
        private void NetworkExtDevInfoUpdate(CANetworkAcqInfoAPIList currentAPI, object loginResult)
        {
            try
            {
                if (CDataBuffer.boIsNetworkAcq)
                {
                DataRow[] drs = null;
                // Rows are found with a DataTable.Select filter built from the extension number,
                // e.g. "phoneOffice = '1001'".
                string strSearchExt = "phoneOffice = '";
                switch (currentAPI)
                {
                    case CANetworkAcqInfoAPIList.GetAbsentMessage:
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetAbsentMessage for Extension ");
                        CDataStructGetListMember.GetAllAbsentMessage gama = (CDataStructGetListMember.GetAllAbsentMessage)loginResult;
                        foreach (CDataStructGetListMember.GetAbsentMessage absMsg in gama.listAbsentMessage)
                        {
                            strSearchExt = "phoneOffice = '";
                            strSearchExt += absMsg.extensionNumber;
                            strSearchExt += "'";
                            // Only the first matching row is updated; an entry with no matching
                            // row is skipped.
                            drs = CDataBuffer.g_dtTempServerComContactList.Select(strSearchExt);
                            if (drs.Length != 0)
                            {
                                drs[0]["AbsentMsg"] = absMsg.absentMessage;
                                // AcceptChanges leaves the row Unchanged, so these server-filled
                                // values are not reported as pending edits.
                                drs[0].AcceptChanges();
                            }
                            // The progress bar steps for every absent message entry, whether or
                            // not a row matched.
                            NetworkProgress.UpdateProgressBarStep();
                        }
                        break;

                    case CANetworkAcqInfoAPIList.GetFwdDnd:
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetFwdDnd for Extension ");
                        CDataStructGetListMember.GetAllFwdDnd gafd = (CDataStructGetListMember.GetAllFwdDnd)loginResult;
                        foreach (CDataStructGetListMember.GetFwdDnd fwdDND in gafd.listFwdDnd)
                        {
                            string strFwdDND = string.Empty;
                            strSearchExt = "phoneOffice = '";
                            strSearchExt += fwdDND.extensionNumber;
                            strSearchExt += "'";

                            drs = CDataBuffer.g_dtTempServerComContactList.Select(strSearchExt);
                            if (drs.Length != 0)
                            {
                                // A disabled forward status clears the column whatever the type.
                                // Enabled DND shows a fixed text, and enabled forward-all shows a
                                // target. Every other type is left empty.
                                if (!fwdDND.intFwdStatus)
                                {
                                    strFwdDND = string.Empty;
                                }
                                else if (fwdDND.intType == CDataStrucMain.IntFwdDNDType.DoNotDistrub)
                                {
                                    strFwdDND = "Do Not Disturb";
                                }
                                else if (fwdDND.intType == CDataStrucMain.IntFwdDNDType.FwdAllCalls)
                                {
                                    String strExtPopup = "Forward";
                                    // The forward target number is shown only when it is an
                                    // extension group member device; otherwise the generic
                                    // "Forward" text is used. For example, a forward to member
                                    // "2001" shows "2001", and a forward to "0901234" shows
                                    // "Forward". A null member list is treated as empty.
                                    foreach(CDataStructGetListMember.ExtensionGroupMember egm in CDataBuffer.lstTempGetExtensionGroupMember ?? new List<CDataStructGetListMember.ExtensionGroupMember>())
                                    {
                                        if (egm.deviceNumber == fwdDND.intFwdDiallingNo)
                                        {
                                            strExtPopup = fwdDND.intFwdDiallingNo;
                                            break;    
                                        }
                                    }
                                    strFwdDND = strExtPopup;
                                }
                                else
                                {
                                    strFwdDND = string.Empty;
                                }
                                drs[0]["FwdDND"] = strFwdDND;
                                drs[0].AcceptChanges();
                                // Unlike the other two cases, this step only happens for entries
                                // that matched a row.
                                NetworkProgress.UpdateProgressBarStep();
                            }
                        }
                        break;

                    case CANetworkAcqInfoAPIList.GetCALoginState:
                        GetInstance.NetworkProgress.UpdateLabel("Retrieving GetCALoginState for Extension ");
                        CDataStrucPBXControl.GetCALoginState gtcl = (CDataStrucPBXControl.GetCALoginState)loginResult;
                        foreach(CDataStrucPBXControl.CALoginState cl in gtcl.listCALoginState)
                        {
                            strSearchExt = "phoneOffice = '";
                            strSearchExt += cl.solbetorExtNumber;
                            strSearchExt += "'";
                            drs = CDataBuffer.g_dtTempServerComContactList.Select(strSearchExt);
                            if (drs.Length != 0)
                            {
                                // The CA type reported for the extension replaces the Enabling
                                // default set in NetworkComContactInfo.
                                drs[0]["CAStatus"] = cl.solbetorCaType;
                                drs[0].AcceptChanges();
                            }
                            NetworkProgress.UpdateProgressBarStep();
                        }
                        // The CA login state reply is the last one of the chain, so the
                        // acquisition completes right after its rows are updated.
                        NetworkSuccessLogin();
                        break;

                    default:
                        break;
                }
                }
            }
            catch (Exception ex)
            {
                AcquisitionFail();
                LoggerIF.CErrorLog.writeError("[CAcqInfoFrmNetwork - NetworkExtDevInfoUpdate]  " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// After Login Success
        /// </summary>
        private void NetworkSuccessLogin()
        {
            // Passing true closes the progress form as a success, unlike the false passed in
            // NetworkAcquisitionFail.
            NetworkProgress.ProgressBar_FormClosing(true);
            if (CDataBuffer.lstTempGetExtensionGroupMember != null)
            {
                // Group member devices are registered with the client engine only when a member
                // list was received; with zero groups this step is skipped.
                CClientEngineClientIF.RegisterDeviceExtension(CDataBuffer.lstTempGetExtensionGroupMember, CDataStrucServerInfor.serverType.networkServer);
            }
            // Raised with sender null and true.
            NetworkAcquiredSuccess(null, new Components.CCustomItems.EventArgs<bool>(true));
        }

        /// <summary>
        /// Network acquisition fail
        /// </summary>
        /// <param name="bIsLoginFail">Login Fail</param>
        private void NetworkAcquisitionFail(bool bIsLoginFail)
        {
            try
            {
                LoggerIF.CDebugLog.writeError("[CAcqInfoFrmNetwork - NetworkAcquisitionFail]  ");
                // The progress form is hidden and closed as a failure only when it still exists.
                if ((NetworkProgress != null) && !NetworkProgress.IsDisposed)
                {
                    LoggerIF.CDebugLog.writeError("[CAcqInfoFrmNetwork - NetworkAcquisitionFail : ProgressBar_FormClosing]  ");
                    NetworkProgress.Hide();
                    NetworkProgress.ProgressBar_FormClosing(false);
                }
                
                // Clearing the flag stops NextNetworkAcqInforAPICall and NetworkExtDevInfoUpdate
                // from acting on replies that are still in flight.
                CDataBuffer.boIsNetworkAcq = false;
                // Requests still queued in the client engine are dropped so that they do not call
                // back into a failed acquisition.
                CClientEngineClientIF.ClearAllPendingAPIRequest();

                // For acquisition failures the listener is told false. Login failures skip this
                // because NetworkLoginValidation reports them with its own message.
                if (!bIsLoginFail)
                {
                    NetworkAcquiredSuccess(null, new Components.CCustomItems.EventArgs<bool>(false));
                }

                // Only these four buffers are reset. The door phone, external sensor and SVM lists
                // keep whatever was stored.
                CDataBuffer.lstTempGetExtensionGroupMember = null;
                CDataBuffer.lstTempGetExtensionGroupList = null;
                CDataBuffer.g_dtTempServerComContactList = null;
                CDataBuffer.lstTempServerDepartment = null;
            }
            catch (Exception ex)
            {
                // Even when cleanup throws, the flag is still cleared so that the chain stays
                // stopped.
                CDataBuffer.boIsNetworkAcq = false;
                LoggerIF.CErrorLog.writeError("[CAcqInfoFrmNetwork - NetworkAcquisitionFail]  " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// acquistion fail
        /// </summary>
        public void AcquisitionFail()
        {
            // The flag is read before NetworkAcquisitionFail clears it, so only the first failure
            // of a running acquisition shows the message. Later calls still clean up and raise the
            // event with false, but they show no second box.
            bool boWasNetworkAcq = CDataBuffer.boIsNetworkAcq;
            NetworkAcquisitionFail(false);
            if (boWasNetworkAcq)
            {
                // DoEvents lets pending window messages, such as hiding the progress form, be
                // processed before the modal box appears.
                Application.DoEvents();
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.PB_CA_ACQ_FAIL, CMessageBox.buttontype.OK, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.ERROR);
            }
        }

        /// <summary>
        /// Network Acquisition API nummeration
        /// </summary>
        public enum CANetworkAcqInfoAPIList
        {
            /// <summary>
            /// These names select the stored buffer and the next request. Their declared order is
            /// not the order in which requests are sent; that order is set by the cases in
            /// NextNetworkAcqInforAPICall.
            /// </summary>
            CAServerLogin = 0,
            GetExtensionGroupList,
            GetExtensionGroupMember,
            GetCAServerComContactList,
            GetCAServerNetworkDepartment,
            GetAbsentMessage,
            GetFwdDnd,
            GetCALoginState,
            GetDoorPhoneList,
            GetExternalSensorList,
            GetSVMList
        }

    }//end class
}//end namespace
