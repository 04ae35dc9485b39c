/*
 * Handles the replies to requests sent to the PBX and the CA server, with one public handler for
 * each request type, and each handler branches on result.reqResult. When a user operation fails,
 * the handler usually shows a message box. When it succeeds, the handler updates the static state
 * in CDataBuffer and refreshes the myCA view. While boAcquisitionPBXInfo is set, most Get handlers
 * first pass the reply to CAcqInfoFrmServer, or to CAcqInfoFrmNetwork for network-server replies,
 * and call CAProgressingBar_acquiredFail when that call returns false. The function-list handlers
 * keep a working DataTable and a committed copy in CDataBuffer: success copies working to
 * committed, and failure restores working from committed.
 */
namespace CA.Main
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;
    using System.Configuration;
    using System.Threading;
    using System.Media;
    using System.Text.RegularExpressions;
    using System.Web;
    using Microsoft.Win32;
    using IniFiles;
    using Functionlist;
    using Logout;
    using Components.CForm;
    using Components.CDialog;
    using LoggerIF;
    using Common;
    using Login;
    using CSupervisor;
    using Contact;
    using Chat;
    using Function_Key;
    using ClientEngine.DataStructure;
    using ClientEngine.Controller;
    using System.ServiceModel;
    using System.Xml.Schema;
    using System.Net.NetworkInformation;
    using System.Linq;
    using Microsoft.VisualBasic;
    using static ClientEngine.DataStructure.CDataStrucMain;
    using static ClientEngine.DataStructure.CDataStructCallControl;
    using static ClientEngine.DataStructure.CDataStrucPBXControl;
    using static ClientEngine.DataStructure.CDataStrucICDGroup;
    using static ClientEngine.DataStructure.CDataStrucServerInfor;

    /*
     * class CMain
     * main class of Communication Assistant
     */
    public partial class CMain : CABaseForm
    {
        #region Response Invoke

        /// <summary>
        /// On success, Park_Retrieve.ParkRetrieve_Validation runs before the outcome is reported.
        /// The flag reaches CFunctionKeyActions.ParkRetrieveResult only while myCA is assigned.
        /// Without a main view, validation still runs but no function-key result is sent.
        /// </summary>
        public void Response_ParkRetrieve(ParkRetrieve result)
        {
            bool blFlag = false;

            // blFlag is true only for Successful. Every other result value, not just Failed, is
            // reported as false.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                Park_Retrieve.ParkRetrieve_Validation();
                blFlag = true;
            }
            else
            {
                blFlag = false;
            }
            if (myCA != null)
            {
                CFunctionKeyActions.ParkRetrieveResult(blFlag);
            }

        }
        public void Response_DoorOpen(DoorOpen result)
        {
            _ = result.reqResult;
        }

        public void Response_TollChange(TollChange result)
        {
            // Only an explicit Failed shows the toll-change error. Any other non-Successful value
            // passes without a message or state change.
            if (result.reqResult == RequestCommonResult.Failed)
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.ErrMsg_TRSChange,
                    Components.CDialog.CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);
            }
        }


        /// <summary>
        /// [Function Description]
        /// This function is used by to response set time service process.
        /// [Arguments]
        /// SetTimeService result
        /// </summary> 
        public void Response_SetTimeService(SetTimeService result)
        {
            // On Failed, the illegal-request message is shown and the method returns before
            // re-querying. AcqInfoFrmPBX.callGetTimeService therefore runs only after a set that
            // did not fail, so the displayed time service is refreshed from the PBX rather than
            // from the request.
            if (result.reqResult == RequestCommonResult.Failed)
            {
                CMessageBox.GetInstances().showMsg(
                     CConstant.GetInstance.MBX_SD_ILLEGALREQ,
                     Components.CDialog.CMessageBox.buttontype.OK,
                     CConstant.GetInstance.CA_APPNAME,
                     CMessageBox.iconType.Information);
                return;

            }

            AcqInfoFrmPBX.callGetTimeService();
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response get caIPAddress process.
        /// [Arguments]
        /// GetCAIPAddress result
        /// </summary> 
        public void Response_GetCAIPAddress(GetCAIPAddress result)
        {
            // One reply type serves two callers, and m_IsRequestCAIPAddressFromConf chooses
            // between them. When false, the reply goes to chat through myCA and is dropped if myCA
            // is null. When true, it goes to the conference-room join flow. The flag must hold the
            // right value when the reply arrives, not only when the request is sent.
            if (m_IsRequestCAIPAddressFromConf == false)
            {
                if (myCA != null)
                {
                    myCA.Chat_GetIPAddressReturn(result);
                }
            }
            else
            {
                JoinConferenceRoom_GetCAIPAddressResult(result);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response delete message waiting process.
        /// [Arguments]
        /// DeleteMessageWaiting result
        /// </summary> 
        public void Response_DeleteMessageWaiting(DeleteMessageWaiting result)
        {
            // After a successful delete, the pending callback state is cleared: bIsCallBack
            // becomes false and the stored callback number becomes empty. On any other result,
            // both values stay as they were, so the callback still counts as outstanding.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                CDataBuffer.bIsCallBack = false;
                CDataBuffer.strCallBackNumber = "";
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response redirect call process.
        /// [Arguments]
        /// RedirectCall result
        /// </summary>
        public void Response_RedirectCall(RedirectCall result)
        {
            // Equals against Successful means every non-Successful value shows the generic failure
            // message. This is broader than the toll-change handler, which reacts only to Failed.
            if (!result.reqResult.Equals(RequestCommonResult.Successful))
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.ErrMsg_OperationFailed,
                    Components.CDialog.CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response ListenIn process.
        /// [Arguments]
        /// ListenIn result
        /// </summary> 
        public void Response_ListenIn(ListenIn result)
        {
            // A successful listen-in needs no action. On any other result, the main form is
            // focused before the failure message box is shown.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                return;
            }
            else
            {
                /// Exception Handling  
                this.Focus();
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.ErrMsg_OperationFailed,
                    Components.CDialog.CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Busy Override process.
        /// [Arguments]
        /// BusyOverride result
        /// </summary> 
        public void Response_BusyOverride(BusyOverride result)
        {
            // This follows the same pattern as listen-in. Success returns at once, and any other
            // result focuses the form and then shows the generic failure message.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                return;
            }
            else
            {
                /// Exception Handling
                this.Focus();
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.ErrMsg_OperationFailed,
                    Components.CDialog.CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response TakeOver process.
        /// [Arguments]
        /// TakeOver result
        /// </summary> 
        public void Response_TakeOver(TakeOver result)
        {
            // Success records CALLMODE_TAKEOVER in CDataBuffer.IsTakeOver, the only state this
            // handler changes. On failure, the call mode is left untouched and the form is focused
            // before the message.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                CDataBuffer.IsTakeOver = CEnum.CallMode.CALLMODE_TAKEOVER;
                return;
            }
            else
            {
                /// Exception Handling  
                this.Focus();
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.ErrMsg_OperationFailed,
                    Components.CDialog.CMessageBox.buttontype.OK,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Information);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response ICD Group Login process.
        /// [Arguments]
        /// ICDGroupLogin result
        /// </summary> 
        public void Response_ICDGroupLogin(ICDGroupLogin result)
        {
            // Only success is handled: it is logged and ICDGroupLoginLogoutValidation(true) is
            // called. A failed login is neither logged nor shown here. myCA is dereferenced
            // without a null check, so it must be assigned when this reply arrives.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                CDebugLog.writeInfo("ICDGroupLogin API called.");
                myCA.ICDGroupLoginLogoutValidation(true);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response ICD Group Logout process.
        /// [Arguments]
        /// ICDGroupLogout result
        /// </summary> 
        public void Response_ICDGroupLogout(ICDGroupLogout result)
        {
            // A successful logout is validated through myCA with false, the mirror of the login
            // handler. Failures are handled below only when an all-logout is running.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                CDebugLog.writeInfo("ICDGroupLogout API called.");
                myCA.ICDGroupLoginLogoutValidation(false);
            }

            else if (CA.ICDGroup.ICD_Group.boAllLogoutIsTriggered == true)
            {
                if (CA.ICDGroup.ICD_Group.listNonChangeIndexSeq == null)
                {
                    CA.ICDGroup.ICD_Group.listNonChangeIndexSeq = new List<int>();
                }
                CA.ICDGroup.ICD_Group.listNonChangeIndexSeq.Add(CA.ICDGroup.ICD_Group.IndexSeqNo);
                myCA.ICDGroupLoginLogoutNonChange(true);
            }

            // IndexSeqNo advances once per reply, whether it succeeded or failed, so it tracks the
            // position of the reply in a batch of logout requests. For example, if it is 4 when a
            // failed reply arrives during an all-logout, 4 is stored in the list and the counter
            // becomes 5. It stays aligned with the requests only if each request yields exactly
            // one reply here.
            CA.ICDGroup.ICD_Group.IndexSeqNo++;
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Monitor Group Start.
        /// [Arguments]
        /// ResponStartMonitor result
        /// </summary> 
        public void Response_StartMonitorICDGroup(StartMonitorICDGroup result)
        {
            // Any non-Successful reply to starting group monitoring ends the session. After the
            // supervisor-disabled message, the user is logged out through CLogout.CALogout and the
            // application is closed with CAClose(true).
            if (result.reqResult != RequestCommonResult.Successful)
            {
                CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.MBX_SUPERVISORDISABLE,
                    CMessageBox.buttontype.OK,
                    CConstant.GetInstance.MBX_HEADER,
                    CMessageBox.iconType.Information);

                CLogout.CALogout();
                CAClose(true);
                return;
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Monitor Group Stop.
        /// [Arguments]
        /// StopMonitorICDGroup result
        /// </summary> 
        public void Response_StopMonitorICDGroup(StopMonitorICDGroup result)
        {
            // The supervisor form, when it exists, receives the reply before anything else,
            // whatever the outcome. Only an explicit Failed leads to the forced-logout path.
            if (mySupervisor != null)
            {
                mySupervisor.ResponseStortMonitor(result);
            }
            if (result.reqResult == RequestCommonResult.Failed)
            {
                // bIsload is cleared only in supervisor mode, and before the login screen is shown
                // again. SetExtensionDataResult below later reads the same flag.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    bIsload = false;
                }
                CALogin.DisplayLoginAfterForceLogout();
            }
            // Both log lines run for every result, including after a forced logout, so the window
            // size is recorded at the end of each stop.
            CDebugLog.writeInfo("[Response_StopMonitorICDGroup] Result = " + result.reqResult);
            CDebugLog.writeInfo("[Response_StopMonitorICDGroup] Maximum Size: " + MaximumSize + " Minimum Size: " + MinimumSize + " Window Size: " + base.Size);
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Monitor ICD Group Reset.
        /// [Arguments]
        /// ResetReportICDGroup result
        /// </summary> 
        public void Response_ResetReportICDGroup(ResetReportICDGroup result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response SetWrapUp process.
        /// [Arguments]
        /// SetWrapUp result
        /// </summary> 
        public void Response_SetWrapUp(SetWrapUp result)
        {
            // Setting Result
            if (result.reqResult == RequestCommonResult.Successful)
            {
                // nothing to do because UI will be changed in progress event.   
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by cancel Wrap Up.
        /// [Arguments]
        /// CancelWrapUp result
        /// </summary> 
        public void Response_CancelWrapUp(CancelWrapUp result)
        {
            // Setting Result
            if (result.reqResult == RequestCommonResult.Successful)
            {
                // nothing to do because UI will be changed in progress event.
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server ComContactList.
        /// [Arguments]
        /// SetCAServerComContactList result
        /// </summary> 
        public void Response_SetCAServerComContactList(SetCAServerComContactList result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server FunctionList.
        /// [Arguments]
        /// SetCAServerFunctionList result
        /// </summary> 
        public void Response_SetCAServerFunctionList(SetCAServerFunctionList result)
        {
            // The function list and absent-message icon links each use two tables.
            // dtblFunctionList and dtblAbsentMsgIconLink hold the working data sent to the server.
            // currentFunctList and currentAMLinkList hold the last committed copy. Success copies
            // working to committed; Failed copies committed back to working.
            if (result.reqResult == RequestCommonResult.Successful)
            {
                // The Exchange keyword mapping is saved only if bSaveExchangeToServer was set. The
                // flag is cleared first, so one reply saves the mapping at most once.
                if (Common.MsExchangeKeywordFunctionList.bSaveExchangeToServer)
                {
                    Common.MsExchangeKeywordFunctionList.bSaveExchangeToServer = false;
                    Common.MsExchangeKeywordFunctionList.GetInstance().SaveMsExchangeKeyMapping();
                }
                // The icon sequence is written to the database from currentAMLinkList before that
                // list is replaced by a copy of dtblAbsentMsgIconLink. The database write
                // therefore uses the committed list as it was before this reply.
                CA.Functionlist.AbsentMessageIcon.GetInstance.UpdateAbsentMessageIconSeqIntoDb(CDataBuffer.currentAMLinkList);
                CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();
                // boUpdateAbMsgIcon is raised only for the three refresh calls that follow and
                // lowered straight after them. It reads true only while this commit is refreshing
                // the view.
                CDataBuffer.boUpdateAbMsgIcon = true;
                myCA.updateFunctionList();
                myCA.UpdateFunctionPresetManager();
                myCA.UpdateActiveAbsentMsgIcon(null);
                CDataBuffer.boUpdateAbMsgIcon = false;
                // DataTable.Copy gives an independent table, so later edits to dtblFunctionList
                // leave the committed snapshot alone until the next successful save or fetch.
                CDataBuffer.currentFunctList = CDataBuffer.dtblFunctionList.Copy();
            }
            else if (result.reqResult == RequestCommonResult.Failed)
            {
                // The working tables are restored from the committed copies before the view is
                // rebuilt, so the UI shows the last accepted state. Results other than Successful
                // and Failed change nothing at all.
                CDataBuffer.dtblAbsentMsgIconLink = CDataBuffer.currentAMLinkList.Copy();
                CDataBuffer.dtblFunctionList = CDataBuffer.currentFunctList.Copy();
                myCA.updateFunctionList();
                myCA.UpdateFunctionPresetManager();
                // The Exchange flag is cleared without saving, and its table is rolled back, so an
                // edit that failed on the server is not kept locally either.
                Common.MsExchangeKeywordFunctionList.bSaveExchangeToServer = false;
                Common.MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            }

        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server DataRevision.
        /// [Arguments]
        /// GetCAServerDataRevision result
        /// </summary> 
        public void Response_GetCAServerDataRevision(GetCAServerDataRevision result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server SystemAlarm.
        /// [Arguments]
        /// GetCAServerSystemAlarm result
        /// </summary> 
        public void Response_GetCAServerSystemAlarm(GetCAServerSystemAlarm result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server WebLogonSecurity.
        /// [Arguments]
        /// SetCAServerWebLogonSecurity result
        /// </summary> 
        public void Response_SetCAServerWebLogonSecurity(SetCAServerWebLogonSecurity result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server VerifyLogin.
        /// [Arguments]
        /// CAServerVerifyLogin result
        /// </summary> 
        public void Response_CAServerVerifyLogin(CAServerVerifyLogin result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server UserRreofile.
        /// [Arguments]
        /// SetCAServerUserProfile result
        /// </summary> 
        public void Response_SetCAServerUserProfile(SetCAServerUserProfile result)
        {
            // Both a successful result and a pending SetCommonContact are required. The pending
            // contact updates the common-contact entry keyed by its phoneOffice and then the user
            // profile. It is cleared afterwards so that a later reply cannot apply it a second
            // time.
            if ((result.reqResult == RequestCommonResult.Successful)
                && (CDataBuffer.SetCommonContact != null))
            {
                myCA.UpdateCommonContactInfo(
                    CDataBuffer.SetCommonContact.phoneOffice,
                    CDataBuffer.SetCommonContact);
                myCA.UpdateUserprofileInfo(CDataBuffer.SetCommonContact);
                CDataBuffer.SetCommonContact = null;
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server FunctionName.
        /// [Arguments]
        /// SetCAServerFunctionName result
        /// </summary> 
        public void Response_SetCAServerFunctionName(SetCAServerFunctionName result)
        {
            if (result.reqResult == RequestCommonResult.Successful)
            {
                // After a successful rename, the names are not updated from the request. They are
                // fetched again from the server for the user's own extension, CDataBuffer.strExt.
                CClientEngineClientIF.GetCAServerFunctionName(CDataBuffer.strExt);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server Schedule.
        /// [Arguments]
        /// SetCAServerScheduleList result
        /// </summary> 
        public void Response_SetCAServerScheduleList(SetCAServerScheduleList result)
        {
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server UserRreofile.
        /// [Arguments]
        /// GetCAServerUserProfile result
        /// </summary> 
        public void Response_GetCAServerUserProfile(GetCAServerUserProfile result)
        {
            // During acquisition, the reply goes to the server acquisition callback, tagged with
            // its API id. A false return marks the acquisition as failed on the progress bar.
            // Outside acquisition, the same reply type is handled as a lookup of a common
            // contact's profile.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;

                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerUserProfile,
                    result.reqResult, result);
                // The speed-dial restriction is updated only for a CallbackSuccessful reply about
                // the user's own extension. For example, a profile for another extension during
                // acquisition passes to the callback but leaves the restriction unchanged.
                if (result.reqResult == RequestCommonResult.CallbackSuccessful && result.phoneOffice == CDataBuffer.strExt)
                {
                    UpdateSpeedDialRestriction(result);
                }
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
            else
            {
                Response_GetCommonContactProfile(result);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server FunctionList.
        /// [Arguments]
        /// GetCAServerFunctionList result
        /// </summary> 
        public void Response_GetCAServerFunctionList(GetCAServerFunctionList result)
        {
            // The acquisition step is the same as for the user profile. A false callback result
            // calls CAProgressingBar_acquiredFail but does not stop the code below.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;

                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerFunctionList,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
            // This block runs on CallbackSuccessful whether or not acquisition is active. The
            // server list is stored, the view is refreshed, and then the committed snapshot is
            // taken. A later failed Set therefore rolls back to this fetched state.
            if (result.reqResult == RequestCommonResult.CallbackSuccessful)
            {
                SetCAServerFunctionList(result.serverFunctionList);
                myCA.updateFunctionList();
                myCA.UpdateFunctionPresetManager();
                CDataBuffer.currentFunctList = CDataBuffer.dtblFunctionList.Copy();
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server Schedule.
        /// [Arguments]
        /// GetCAServerScheduleList result
        /// </summary> 
        public void Response_GetCAServerScheduleList(GetCAServerScheduleList result)
        {
            // The schedule list is used only during acquisition. Outside it, the reply is ignored
            // here.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;
                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerScheduleList,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server MissedCall.
        /// [Arguments]
        /// GetCAServerMissedCall result
        /// </summary> 
        public void Response_GetCAServerMissedCall(GetCAServerMissedCall result)
        {
            // Missed-call data follows the same acquisition-only pattern. A false callback result
            // marks the acquisition as failed, and replies outside acquisition are ignored.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;
                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerMissedCall,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server FunctionName.
        /// [Arguments]
        /// GetCAServerFunctionName result
        /// </summary> 
        public void Response_GetCAServerFunctionName(GetCAServerFunctionName result)
        {
            // The acquisition step is separate from the update below, which also runs outside
            // acquisition whenever a non-empty name list comes back.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;

                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerFunctionName,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }

            // Only the first entry of functionNameList is used. Its Location is matched against
            // the Sequence column of the working function list. If dtblFunctionList is null,
            // nothing changes, not even currentFunctionSeq.
            if (result.reqResult == RequestCommonResult.CallbackSuccessful && result.functionNameList != null && result.functionNameList.Count > 0)
            {
                DataTable dt = CDataBuffer.dtblFunctionList;
                if (dt != null)
                {
                    int index = result.functionNameList[0].Location;
                    // For example, a Location of 3 builds the filter "Sequence = 3". The trailing
                    // empty-string append adds nothing.
                    string selectStr = "Sequence = ";
                    selectStr += index;
                    selectStr += "";
                    DataRow[] activeFunctRow = dt.Select(selectStr);
                    if (activeFunctRow != null && activeFunctRow.Length > 0)
                    {
                        // The matched row's Sequence becomes both the active function and
                        // currentFunctionSeq, so the two stay equal after this reply.
                        FunctionExecution.SetActiveFunction((int)activeFunctRow[0]["Sequence"]);

                        CDataBuffer.currentFunctionSeq = (int)activeFunctRow[0]["Sequence"];

                        // Casting with (bool) on a DBNull field throws InvalidCastException, so
                        // the three ChkBox_P columns must hold values on the matched row.
                        bool blHomeCtcAvailable = (bool)activeFunctRow[0]["ChkBox_P_Home"];
                        bool blMobileCtcAvailable = (bool)activeFunctRow[0]["ChkBox_P_Mobile"];
                        bool blSecCtcAvailable = (bool)activeFunctRow[0]["ChkBox_P_Sctry"];

                        // update contact avaibility
                        if (CDataBuffer.ownExtCommonContactDr != null)
                        {
                            // The own-extension contact row is updated only if
                            // Response_GetCAServerComContactList has already found it. The
                            // forward/DND menu is updated from the same three flags in either
                            // case.
                            CDataBuffer.ownExtCommonContactDr["blPHomeAvailable"] = blHomeCtcAvailable;
                            CDataBuffer.ownExtCommonContactDr["blPMobileAvailable"] = blMobileCtcAvailable;
                            CDataBuffer.ownExtCommonContactDr["blPSecretaryAvailable"] = blSecCtcAvailable;
                        }

                        myCA.UpdateFwdDndMenuBasedOnContactAvailability(blHomeCtcAvailable, blMobileCtcAvailable, blSecCtcAvailable);
                    }
                    else
                    {
                        // If no row has that Sequence, currentFunctionSeq becomes 0, but the
                        // active function and contact availability are left unchanged.
                        CDataBuffer.currentFunctionSeq = 0;
                    }
                }
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server Group.
        /// [Arguments]
        /// GetCAServerComContactList result
        /// </summary> 
        public void Response_GetCAServerComContactList(GetCAServerComContactList result)
        {
            // A network-server reply in any mode except basic goes to the network acquisition
            // callback and returns. It never touches g_dtServerComContactList or the copy-PBX
            // step. In basic mode, a network-server reply takes the local path instead.
            if (result.ascId == serverType.networkServer
                && !CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.basic))
            {
                CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(
                    CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerComContactList,
                    result.reqResult, result);
                return;
            }
            else
            {
                // If the acquisition callback returns false, the acquisition is marked as failed,
                // but the contact processing below still runs.
                if (boAcquisitionPBXInfo)
                {
                    bool blFlag = false;

                    blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                        CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerComContactList,
                        result.reqResult, result);
                    if (!blFlag)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
                if (result.reqResult == RequestCommonResult.CallbackSuccessful)
                {
                    // The own-extension row is looked up in a copy of the table, so
                    // ownExtCommonContactDr belongs to that copy. It stays valid after the global
                    // table is replaced or set to null. For example, with strExt "101" the filter
                    // is "phoneOffice = '101'". If no row matches, the previous row is kept.
                    if (CDataBuffer.g_dtServerComContactList != null)
                    {
                        DataTable dt = CDataBuffer.g_dtServerComContactList.Copy();
                        string selectStr = "phoneOffice = " + "'" + CDataBuffer.strExt + "'";
                        DataRow[] dtr = dt.Select(selectStr);
                        if (dtr.Length > 0)
                        {
                            CDataBuffer.ownExtCommonContactDr = dtr[0];
                        }
                        // In basic mode, only the own-extension row is needed. The full list is
                        // dropped and the method returns, which also skips filtering and the
                        // copy-PBX step.
                        if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.basic))
                        {
                            CDataBuffer.g_dtServerComContactList = null;
                            return;
                        }
                    }

                    // A null list ends processing here, which skips the copy-PBX step as well. A
                    // reply that is not CallbackSuccessful skips this block and goes straight to
                    // the copy-PBX check.
                    if (CDataBuffer.g_dtServerComContactList == null)
                    {
                        return;
                    }

                    // During acquisition, the table is replaced three times in a fixed order:
                    // filter, then add BLF(G) info, then parse. Each step receives the output of
                    // the previous one.
                    if (boAcquisitionPBXInfo)
                    {
                        // Server Mode.
                        // Get filtered contact info.
                        CDataBuffer.g_dtServerComContactList = myCA.FilterServerComContact(CDataBuffer.g_dtServerComContactList);
                        // Add BLF(G) info
                        CDataBuffer.g_dtServerComContactList = myCA.AddServerComContactInfo(CDataBuffer.g_dtServerComContactList);
                        // Parse ServerComContact info 
                        CDataBuffer.g_dtServerComContactList = myCA.ParseServerComContact(CDataBuffer.g_dtServerComContactList);
                    }
                }
            }

            // The copy-PBX step runs for every non-network reply that gets this far, including
            // non-successful ones. It receives the raw result, not the filtered table.
            if (CCpyPBXList.GetInstance().m_CopyPBX == true)
            {
                myCA.AddContactFromPBXExtensionServerMode(result);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server VMInfo.
        /// [Arguments]
        /// GetCAServerVMInfo result
        /// </summary> 
        public void Response_GetCAServerVMInfo(GetCAServerVMInfo result)
        {
            // Voice-mail info is used only during acquisition. A false callback result marks the
            // acquisition as failed.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;

                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerVMInfo,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server DialModification.
        /// [Arguments]
        /// GetCAServerDialModification result
        /// </summary> 
        public void Response_GetCAServerDialModification(GetCAServerDialModification result)
        {
            // Dial-modification data follows the same acquisition-only pattern as the voice-mail
            // info.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;

                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerDialModification,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server NetworkDepartment.
        /// [Arguments]
        /// GetCAServerNetworkDepartment result
        /// </summary> 
        public void Response_GetCAServerNetworkDepartment(GetCAServerNetworkDepartment result)
        {
            // A network-server reply always goes to the network callback, with no mode check,
            // unlike the contact list. On success, the temporary department list is filtered
            // against the temporary contact table.
            if (result.ascId == serverType.networkServer)
            {
                CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(
                    CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetCAServerNetworkDepartment,
                    result.reqResult, result);
                if (result.reqResult == RequestCommonResult.CallbackSuccessful)
                {
                    CDataBuffer.lstTempServerDepartment = myCA.FilterServerComContactGroup(
                        CDataBuffer.lstTempServerDepartment,
                        CDataBuffer.g_dtTempServerComContactList);
                }
            }
            else
            {
                if (boAcquisitionPBXInfo)
                {
                    bool blFlag = false;

                    blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                        CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerNetworkDepartment,
                        result.reqResult, result);
                    if (!blFlag)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
                // The local path filters lstServerDepartment against the current contents of
                // g_dtServerComContactList. The result therefore depends on the contact-list reply
                // having been handled first.
                if (result.reqResult == RequestCommonResult.CallbackSuccessful)
                {
                    CDataBuffer.lstServerDepartment = myCA.FilterServerComContactGroup(CDataBuffer.lstServerDepartment, CDataBuffer.g_dtServerComContactList);
                }
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to response Server LocalPhone.
        /// [Arguments]
        /// GetCAServerOtherCAServersInfo result
        /// </summary> 
        public void Response_GetCAServerOtherCAServersInfo(GetCAServerOtherCAServersInfo result)
        {
            // The reply is handed to the acquisition callback under the GetCAServerOtherCAServers
            // id, and only while acquisition is active.
            if (boAcquisitionPBXInfo)
            {
                bool blFlag = false;

                blFlag = CAcqInfoFrmServer.GetInstance.ProcessCAServerAcquisitionCallBack(
                    CAcqInfoFrmServer.CAServerAcqInfoAPIList.GetCAServerOtherCAServers,
                    result.reqResult, result);
                if (!blFlag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        public void Response_GetCAServerLdapInfo(LdapInfoListResult result)
        {
            // Both CallbackSuccessful and Failed store ldapInfoList and start a full search. On
            // Failed, a warning is logged and shown first, and the search then runs with whatever
            // list the failed reply carries. Other result values are ignored.
            if (result.reqResult == RequestCommonResult.CallbackSuccessful || result.reqResult == RequestCommonResult.Failed)
            {
                if (result.reqResult == RequestCommonResult.Failed)
                {
                    CDebugLog.writeInfo("[CMain] - GetCAServerLdapServerInfo API request failed!");
                    CMessageBox.GetInstances().showMsg(
                           CConstant.GetInstance.MBX_CALDAPFAILACQUISITION,
                           Components.CDialog.CMessageBox.buttontype.OK,
                           CConstant.GetInstance.CA_APPNAME,
                           CMessageBox.iconType.Warning);
                }
                CDebugLog.writeInfo("GetCAServerLdapInfo end");
                CDataBuffer.g_lstCAServerLDAPInfor = result.ldapInfoList;
                // Start Searching
                myCA.StartSearchAll();
            }
        }

        public void Response_GetSystemDataInfoWakeUp(GetSystemDataInfoWakeUp result)
        {
            // Extension wake-up data matters only in console and console-trial modes. A successful
            // reply passes the extension, the enable flag, the time and the schedule to the view.
            // A failed reply reports an extension-setting acquisition failure. Other results are
            // ignored.
            if (CLogin.CAUserMode == CEnum.CAMode.console ||
               CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == RequestCommonResult.CallbackSuccessful)
                {
                    myCA.ExtSettingUpdateWakeUpStatus(result.extNumber, result.bltime, result.hour, result.minute, result.schedule);
                }
                else if (result.reqResult == RequestCommonResult.Failed)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }

        public void Response_GetSystemDataInfoCallLockLog(GetSystemDataInfoCallLockLog result)
        {
            // The call-lock reply updates the display-lock state of the extension, under the same
            // console-mode gate and failure path as the wake-up reply.
            if (CLogin.CAUserMode == CEnum.CAMode.console ||
               CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == RequestCommonResult.CallbackSuccessful)
                {
                    myCA.ExtSettingUpdateDisplayLock(result.extNumber, result.bLock);
                }
                else if (result.reqResult == RequestCommonResult.Failed)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }

        public void Response_GetSystemDataInfoRemoteLock(GetSystemDataInfoRemoteLock result)
        {
            // The remote-lock reply updates the dial-lock state of the extension, again only in
            // console modes. Failures share AcquisitionFailForExtSetting with the other two.
            if (CLogin.CAUserMode == CEnum.CAMode.console ||
               CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (result.reqResult == RequestCommonResult.CallbackSuccessful)
                {
                    myCA.ExtSettingUpdateDialLock(result.extNumber, result.bLock);
                }
                else if (result.reqResult == RequestCommonResult.Failed)
                {
                    myCA.AcquisitionFailForExtSetting();
                }
            }
        }

        public void Response_SetSystemDataInfoWakeUp(SetSystemDataInfoWakeUp result)
        {
            // The three Set handlers share SetExtensionDataResult and pass the current bIsload.
            // They are gated on IsExtSettingFeatureExist, not on the user mode.
            if (CDataBuffer.IsExtSettingFeatureExist == true)
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }

        public void Response_SetSystemDataInfoRemoteLock(SetSystemDataInfoRemoteLock result)
        {
            if (CDataBuffer.IsExtSettingFeatureExist == true)
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }

        public void Response_SetSystemDataPasswordClear(SetSystemDataPasswordClear result)
        {
            if (CDataBuffer.IsExtSettingFeatureExist == true)
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }

        /// <summary>
        /// [Function Description]
        /// This function is used by to outside line group call
        /// </summary>
        public void OutsideLineGroupCall(string dialingNumber)
        {
            // The number is shown in the view first. A minimized window is then restored, so the
            // focus calls that follow act on a visible form, first the main view control and then
            // the dial box text.
            myCA.OutsideLineGroupCallDisplay(dialingNumber);

            if (WindowState == FormWindowState.Minimized)
            {
                RestoreWindowState();
            }

            ((Control)myCA).Focus();

            this.myCA.FocusAfterDialBoxText();

        }

        public void Response_SetCAServerLdapInfoList(SetCAServerLdapInfoList result) { }

        #endregion
    }
}
