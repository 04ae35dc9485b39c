/*
 * Handles the replies the client engine returns for requests made by the main form. Each Response_
 * method reads the common result code in the returned structure, then passes the data on to the
 * contact view (myCA), the supervisor window, the call-control singleton, the CRM and LDAP
 * helpers, or the shared static fields in CDataBuffer. Several handlers also take part in PBX
 * information acquisition: while boAcquisitionPBXInfo is set, they report their outcome to
 * CAProgressingBar and call CAProgressingBar_acquiredFail when it returns false. Most failed
 * call-control operations end in the same generic error message box. Response_GetCallInfo only
 * queues its result on m_CallEventQueue; the handling of a GetCallInfo reply is in
 * Response_OnGetCallInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Media;
using System.Net.Sockets;
using System.Windows.Forms;
using AxWMPLib;
using CA.CallControl;
using CA.Chat;
using CA.Common;
using CA.CRM;
using CA.DataAccess;
using CA.DataBase;
using CA.Ldap;
using CA.Login;
using CA.Logout;
using CA.Main;
using Components.CDialog;
using Components.CForm;
using CSupervisor;
using GlobalData.DataStructure;
using LoggerIF;
using static ClientEngine.DataStructure.CDataStrucGetCAState;
using static ClientEngine.DataStructure.CDataStructGetListMember;
using static ClientEngine.DataStructure.CDataStrucMain;
using static ClientEngine.DataStructure.CDataStrucPBXControl;
using static ClientEngine.DataStructure.CDataStrucPBXEvent;
using static ClientEngine.DataStructure.CDataStrucPBXMngt;
using static CSupervisor.CSPMain;
using static ClientEngine.DataStructure.CDataStructCallControl;
using static CA.Main.CConstant;
using ClientEngine;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Ldap.LdapCommunicationsHelper;
using WMPLib;
using IniFiles;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Runs only on result code 2. The login/logout states are stored in the ContactStatusCtrl
        /// singleton before the "Main" and "MYList" master tables and the filtered list view are
        /// refreshed. The supervisor counters are pushed only when a supervisor window exists. Any
        /// exception is logged and also treated as an acquisition failure.
        /// </summary>
        public void Response_GetICDGroupLoginLogoutState(GetICDGroupLoginLogoutState result)
        {
            try
            {
                if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
                {
                    ContactStatusCtrl.m_singleton.SetLoginLogoutStatus(result.listICDGroupLoginLogoutState);
                    myCA.UpdateContactMasterTableICDGroup("Main");
                    myCA.UpdateContactMasterTableICDGroup("MYList");
                    myCA.UpdateFilteredContactListView();
                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-GetICDGroupLoginLogoutState]" + ex.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Forwards the report only on result code 2 and only when a supervisor window exists.
        /// Unlike the ICD group handler above, an exception here is only logged and does not fail
        /// the acquisition.
        /// </summary>
        public void Response_GetSupervisorReport(GetSupervisorReport result)
        {
            try
            {
                if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2) && mySupervisor != null)
                {
                    mySupervisor.UpdateSupervisorReport(result);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-GetSupervisorReport]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Every MakeCall reply reaches the conference management window. Only a nonzero result
        /// with request type 2 shows the error box.
        /// </summary>
        public void Response_MakeCall(MakeCall result)
        {
            if (!((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0) && result.requestType.Equals((RequestType)2))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
            OnConfManagementWindowMakeCallResult(result);
            // The CRM helper always gets an answer: the new CallID on result code 0, or an empty
            // string otherwise.
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                if (m_CATspCRM != null)
                {
                    m_CATspCRM.MakeCallResult(result.CallID);
                }
            }
            else if (m_CATspCRM != null)
            {
                m_CATspCRM.MakeCallResult(string.Empty);
            }
            // A failed call undoes the conference initiator state. Response_OnGetCallInfo sets
            // that state with CheckInitiatorMakeConfCall just before it issues a type 2 MakeCall.
            if (!((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CDataBuffer.m_ConferenceData.ResetInitiatorMakeConfCall();
            }

            // The call-control window gets the result only when the call did not start from
            // conference management, so one call is not handled twice.
            if (!IsMakeCallFromConfManagement())
            {
                CClsCallControl.GetCallControlInstance().MakeCallResult(result);
            }

            // On result code 0 the operation tool strip is updated; on any other code LDAP is told
            // the call failed, with an empty call ID.
            if (((CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
                myCA.UpdateOperationToolStrip(false);
            else
                CLdap.GetInstance().MakeCallResult(string.Empty, false);
        }

        /// <summary>
        /// A logout reported for another server's ascId never closes this client. If
        /// CLogin.logoutNetwork is set, the login form is hidden when it is still alive and the
        /// login-success path runs again. In either case the method then returns.
        /// </summary>
        public void Response_CALogout(CALogout result)
        {
            if (!((CDataStrucMain.BasePBX)result).ascId.Equals(CDataBuffer.OwnServerAscId))
            {
                if (CLogin.logoutNetwork)
                {
                    if (CALogin != null && !CALogin.IsDisposed)
                    {
                        CALogin.Hide();
                    }
                    CALogin_loginSuccess(this, new EventArgs());
                }
                return;
            }
            // After a resume from suspend, the flag is cleared and the network logout type is
            // reset. A LANDisconnectedEvent with abort type NotifiedOnly is then built for the own
            // server, so the normal disconnection handling starts the reconnection.
            if (bRecoverFromSuspend)
            {
                myCA.NetworkLogoutType = CEnum.NetworkLogoutType.None;
                bRecoverFromSuspend = false;
                LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] Dummy Reconnection started.");
                LANDisconnectedEvent LANDisconnectedEvent = new LANDisconnectedEvent();
                LANDisconnectedEvent.abortType = CDataStrucMain.AbortType.NotifiedOnly;
                LANDisconnectedEvent.ascId = CDataBuffer.OwnServerAscId;
                LANDisconnectedEvent_Event(LANDisconnectedEvent);
            }
            // In the normal logout case the main form is closed without asking and nothing
            // below runs.
            if (!CLogout.getCALogoutNonDispose())
            {
                CAClose(true);
                return;
            }
            // A logout that asked to keep the form alive returns to the login screen here, and
            // only once, because the waiting flag is cleared first.
            if (BIsWaitCALogoutNonDispose)
            {
                BIsWaitCALogoutNonDispose = false;
                DisplayLoginScreen();
            }
            CLogout.setCALogoutNonDispose();
        }

        /// <summary>
        /// Brings the main form to the front before the call-control singleton handles the reply.
        /// The DND override, callback and leave-message-waiting handlers follow the same pattern.
        /// </summary>
        public void Response_CallWaiting(CallWaiting result)
        {
            Focus();
            CClsCallControl.GetCallControlInstance().CallWaitingResult(result);
        }

        public void Response_DNDOverride(DNDOverride result)
        {
            Focus();
            CClsCallControl.GetCallControlInstance().DNDOverrideResult(result);
        }

        public void Response_CallBack(CallBack result)
        {
            Focus();
            CClsCallControl.GetCallControlInstance().CallBackResult(result);
        }

        /// <summary>
        /// Runs only on result code 2. The contact view gets the message after FilterPercentage,
        /// while the extension setting gets the raw text. The extension setting is updated only
        /// when the reply comes from the own server's ascId.
        /// </summary>
        public void Response_GetAbsentMessage(GetAbsentMessage result)
        {
            if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
            {
                string replaceMessage = Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(result.absentMessage);
                myCA.AbsentMessage(result.extensionNumber, replaceMessage, ((CDataStrucMain.BasePBX)result).ascId, result.umPresenceNo);
                if (((CDataStrucMain.BasePBX)result).ascId.Equals(CDataBuffer.OwnServerAscId))
                {
                    myCA.ExtSettingUpdateAbsentMessageInfor(result.extensionNumber, result.absentMessage, result.umPresenceNo);
                }
                if (myCA.m_FunctionKey != null)
                {
                    myCA.m_FunctionKey.UpdateExtensionDataInfo(result.extensionNumber);
                }
            }
        }

        /// <summary>
        /// During PBX acquisition each entry updates the contact view one by one, using the list's
        /// ascId for every item. Outside acquisition, the whole list goes to the extension setting
        /// in one call.
        /// </summary>
        public void Response_GetAllAbsentMessage(GetAllAbsentMessage result)
        {
            if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
            {
                if (boAcquisitionPBXInfo)
                {
                    foreach (GetAbsentMessage item in result.listAbsentMessage)
                    {
                        myCA.AbsentMessage(item.extensionNumber, Functionlist.AbsentMessageIcon.GetInstance.FilterPercentage(item.absentMessage), ((CDataStrucMain.BasePBX)result).ascId, item.umPresenceNo);
                        if (myCA.m_FunctionKey != null)
                        {
                            myCA.m_FunctionKey.UpdateExtensionDataInfo(item.extensionNumber);
                        }
                    }
                }
                else
                {
                    myCA.ExtSettingUpdateAbsentMessageInfor(result.listAbsentMessage);
                }
                // While CDataBuffer.boUpdateAbsent is set, the network acquisition sequence moves
                // on past the GetAbsentMessage step.
                if (CDataBuffer.boUpdateAbsent)
                {
                    myCA.NextAPICall(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetAbsentMessage);
                }
            }
            else if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)1) && !boAcquisitionPBXInfo)
            {
                myCA.AcquisitionFailForExtSetting();
            }
            // During acquisition the outcome is reported under the GetSystemInformation entry
            // whatever the result code was, so a failed reply can still be judged by the progress
            // bar.
            if (boAcquisitionPBXInfo)
            {
                bool flag = false;
                flag = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, ((CDataStrucMain.CommonReturn)result).reqResult, null);
                if (!flag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Unlike the absent-message reply, the extension setting is updated for any ascId, not
        /// only the own server.
        /// </summary>
        public void Response_GetFwdDnd(GetFwdDnd result)
        {
            if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
            {
                myCA.ForwardSetting(result, ((CDataStrucMain.BasePBX)result).ascId);
                myCA.ExtSettingUpdateFwdDNDInfor(result.extensionNumber, result.intType, result.intFwdStatus, result.intFwdDiallingNo, result.extType, result.extFwdStatus, result.extFwdDiallingNo);
                if (myCA.m_FunctionKey != null)
                {
                    myCA.m_FunctionKey.UpdateExtensionDataInfo(result.extensionNumber);
                }
            }
        }

        /// <summary>
        /// Same flow as Response_GetAllAbsentMessage, but with forward/DND data. The next network
        /// step is GetFwdDnd, still gated on boUpdateAbsent.
        /// </summary>
        public void Response_GetAllFwdDnd(GetAllFwdDnd result)
        {
            if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
            {
                if (boAcquisitionPBXInfo)
                {
                    foreach (GetFwdDnd item in result.listFwdDnd)
                    {
                        myCA.ForwardSetting(item, ((CDataStrucMain.BasePBX)result).ascId);
                        if (myCA.m_FunctionKey != null)
                        {
                            myCA.m_FunctionKey.UpdateExtensionDataInfo(item.extensionNumber);
                        }
                    }
                }
                else
                {
                    myCA.ExtSettingUpdateFwdDNDInfor(result.listFwdDnd);
                }
                if (CDataBuffer.boUpdateAbsent)
                {
                    myCA.NextAPICall(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetFwdDnd);
                }
            }
            else if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)1) && !boAcquisitionPBXInfo)
            {
                myCA.AcquisitionFailForExtSetting();
            }
            if (boAcquisitionPBXInfo)
            {
                bool flag = false;
                flag = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, ((CDataStrucMain.CommonReturn)result).reqResult, null);
                if (!flag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        public void Response_SetCAIPAddress(SetCAIPAddress result)
        {
        }

        /// <summary>
        /// On result code 2, the shared message-waiting list is replaced by the returned list and
        /// the icon is redrawn when the contact view exists. The acquisition report below runs for
        /// any result code.
        /// </summary>
        public void Response_GetMessageWaiting(GetMessageWaiting result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
            {
                LoggerIF.CDebugLog.writeInfo("[Response_GetMessageWaiting] Count of listMessageWaiting: " + result.listMessageWaiting.Count.ToString());
                CDataBuffer.lstMessageWaiting = result.listMessageWaiting;
                if (myCA != null)
                {
                    myCA.UpdateMSWIcon();
                }
            }
            if (boAcquisitionPBXInfo)
            {
                bool flag = false;
                flag = CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, ((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult, null);
                if (!flag)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        public void Response_LeaveMessageWaiting(LeaveMessageWaiting result)
        {
            Focus();
            CClsCallControl.GetCallControlInstance().LeaveMessageWaitingResult(result);
        }

        /// <summary>
        /// The new password is saved only when the reply has result code 0 and the app-info record
        /// with key 1 is found. It is written to "L_Login_Password", the table is committed, and
        /// the login form's copy is updated. The login form and the contact view get the reply in
        /// every case.
        /// </summary>
        public void Response_ChangeLoginPassword(ChangeLoginPassword result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0) && CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                CA.DataBase.CWrapManager.Set("L_Login_Password", CDataBuffer.strNewPwd);
                CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                CALogin.setCAUserPassword(CDataBuffer.strNewPwd);
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PASSWORDCHANGED, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)0);
            }
            CALogin.Response_ChangeLoginPassword(result);
            myCA.Response_ChangeLoginPassword(result);
        }

        /// <summary>
        /// The idle-clear flag is reset before the result is checked, so it drops even when the set
        /// fails.
        /// </summary>
        public void Response_SetAbsentMessage(SetAbsentMessage result)
        {
            CDataBuffer.bIsIdleAbsentMessageClear = false;
            // On success, the new message is fed to Event_AbsentMessageEvent as an event for the
            // own server's ascId, with UMPresenceNo -1, so the local display changes at once.
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                AbsentMessageEvent AME = new AbsentMessageEvent();
                AME.AbsentMessage = result.AbsentMessage;
                AME.ExtensionNumber = result.ExtensionNumber;
                AME.ascId = CDataBuffer.OwnServerAscId;
                AME.UMPresenceNo = -1;
                Event_AbsentMessageEvent(AME);
            }
            // Only replies with request type 1 go back to the extension setting, and only when
            // that feature exists. The bIsload flag is passed along.
            if (CDataBuffer.IsExtSettingFeatureExist && result.requestType.Equals((RequestType)1))
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }

        /// <summary>
        /// Unlike Response_SetAbsentMessage, no local event is built here. Only the extension
        /// setting result is passed on, under the same conditions.
        /// </summary>
        public void Response_SetFwdDnd(SetFwdDnd result)
        {
            if (CDataBuffer.IsExtSettingFeatureExist && result.requestType.Equals((RequestType)1))
            {
                myCA.SetExtensionDataResult(result, bIsload);
            }
        }

        public void Response_SetSystemSpeedDial(SetSystemSpeedDial result)
        {
            myCA.Response_SystemSpeedDial(result);
        }

        public void Response_CallPickup(CallPickup result)
        {
            if (!((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        /// <summary>
        /// The reply is not handled here. It is wrapped as a CallEvent of type Response_GetCallInfo
        /// and pushed onto m_CallEventQueue.
        /// </summary>
        public void Response_GetCallInfo(GetCallInfo result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.Response_GetCallInfo, null, result));
        }

        /// <summary>
        /// Result code 2 takes one of three paths: a pending pickup, the first state check in basic
        /// PBX mode, or a plain summary of the phone state. A code 1 reply is handled only when no
        /// pickup is pending.
        /// </summary>
        public void Response_OnGetCallInfo(GetCallInfo result)
        {
            if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)2))
            {
                if (CDataBuffer.bIsPickUpCall)
                {
                    // Only the first call whose local state is 2 is picked up, and the loop stops
                    // after it. If no call matches, the pickup flag is still cleared after the
                    // if/else chain below.
                    for (int i = 0; i < result.listCallInfo.Count; i++)
                    {
                        if (result.listCallInfo[i].localCallState.Equals((LocalConnectionState)2))
                        {
                            // Feature number 15 of the network feature list for the call's server.
                            // When it is empty, the pickup falls back to a normal CallPickup.
                            string text = clsContactListOperation.m_singleton.GetNetworkFeatureNumber(((CDataStrucMain.BasePBX)result).ascId, 15);

                            // A call on a server whose ascId is above the own one, with the new
                            // MPR and enhanced features enabled both locally and for that network,
                            // is joined by dialing a conference call instead of a pickup.
                            if ((((CDataStrucMain.BasePBX)result).ascId > CDataBuffer.OwnServerAscId)
                                && CDataBuffer.IsNewMPR4_1
                                && CDataBuffer.IsEnhancedFeatureAvailable
                                && String.IsNullOrEmpty(text) == false
                                && clsNetworkOperationData.m_singleton.GetNetworkEnhancedFeature(((CDataStrucMain.BasePBX)result).ascId) == true)
                            {
                                string autoMixingDialNo = result.listCallInfo[i].deviceCallNo;
                                string featureNum = CDialModifier.GetInstance().GetFeatureNum(4);
                                string text2 = CDialModifier.GetInstance().GetPBXAccessCode(((CDataStrucMain.BasePBX)result).ascId);
                                // With no PBX number, the last digit is dropped and "*", the
                                // feature number and the full device number are appended. For
                                // example, device "2001" and feature "55" give "200*552001".
                                // Otherwise the parts are joined in order: feature number, access
                                // code, feature, device. So "8", "9", "55" and "2001" give
                                // "89552001".
                                if (string.IsNullOrEmpty(CDataBuffer.PbxNumber))
                                {
                                    autoMixingDialNo = autoMixingDialNo.Substring(0, autoMixingDialNo.Length - 1) + "*" + text + autoMixingDialNo;
                                }
                                else
                                {
                                    autoMixingDialNo = featureNum + text2 + text + autoMixingDialNo;
                                }
                                // Request type 2 means a failure of this MakeCall shows the error
                                // box in Response_MakeCall and resets the initiator data set here.
                                CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(autoMixingDialNo);
                                CDataBuffer.MakeCall((RequestType)2, CDataBuffer.strExt, autoMixingDialNo);
                            }
                            else
                            {
                                CClientEngineClientIF.CallPickup(result.listCallInfo[i].deviceCallNo, result.listCallInfo[i].CallID, CDataBuffer.strExt);
                            }
                            CDataBuffer.bIsPickUpCall = false;
                            break;
                        }
                    }
                }
                else if (CDataBuffer.boBasicPBXModeFirstState && CDataBuffer.CurrentCAMode.Equals((CEnum.CAMode)0) && !CDataBuffer.boIsServerMode)
                {
                    if (result.listCallInfo.Count > 0)
                    {
                        List<string> busyCallIDs = GetBusyCallIDs();
                        foreach (CallInfo callInfo in result.listCallInfo)
                        {
                            if (callInfo.deviceCallNo == CDataBuffer.strExt)
                            {
                                CloseTalkingCallControlWindow(callInfo.CallID, callInfo.localCallState, busyCallIDs);
                                if (!callInfo.localCallState.Equals((LocalConnectionState)0))
                                {
                                    CDataBuffer.strLoginCallState = "Busy";
                                }
                                else
                                {
                                    CDataBuffer.strLoginCallState = "Idle";
                                }
                            }
                        }
                    }
                    else
                    {
                        CloseClearedTalkingCallControlWindow();
                        CDataBuffer.strLoginCallState = "Idle";
                    }
                    CDataBuffer.boBasicPBXModeFirstState = false;
                }
                else if (result.listCallInfo.Count > 0)
                {
                    List<string> busyCallIDs = GetBusyCallIDs();
                    LocalConnectionState localConnectionState = result.listCallInfo[0].localCallState;
                    foreach (CallInfo callInfo in result.listCallInfo)
                    {
                        if (callInfo.deviceCallNo == CDataBuffer.strExt)
                        {
                            CloseTalkingCallControlWindow(callInfo.CallID, callInfo.localCallState, busyCallIDs);
                        }
                        if (!localConnectionState.Equals(callInfo.localCallState))
                        {
                            localConnectionState = LocalConnectionState.NetWork;
                            break;
                        }
                    }
                    myCA.singlePhoneStatus(localConnectionState);
                }
                else
                {
                    myCA.singlePhoneStatus(LocalConnectionState.Idle);
                    CloseClearedTalkingCallControlWindow();
                }
                CDataBuffer.bIsPickUpCall = false;
            }
            else if (((CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)1) && !CDataBuffer.bIsPickUpCall)
            {
                if (CDataBuffer.boBasicPBXModeFirstState && CDataBuffer.CurrentCAMode.Equals((CEnum.CAMode)0) && !CDataBuffer.boIsServerMode)
                {
                    CDataBuffer.boBasicPBXModeFirstState = false;
                }
                else
                {
                    myCA.singlePhoneStatus(LocalConnectionState.Idle);
                }
            }
        }

        /// <summary>
        /// Only Success and Fail are handled; other result values do nothing. A failure resets the
        /// call mode, the transfer flag and the unscreened call ID before the error box is shown.
        /// </summary>
        public void Response_PrepareTransfer(PrepareTransfer result)
        {
            switch (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult)
            {
                case RequestCommonResult.Success:
                    SetUTHoldType(result.CallID, CEnum.UTHoldType.TransferHoldByCA);
                    break;
                case RequestCommonResult.Fail:
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                    CDataBuffer.bTrasferOnGoing = false;
                    CDataBuffer.strUnscreenedCallID = string.Empty;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
                    break;
            }
        }

        /// <summary>
        /// The transfer-in-progress flag is cleared for any result. Only result code 1 hangs up the
        /// transfer call through call control.
        /// </summary>
        public void Response_TransferCall(TransferCall result)
        {
            CDataBuffer.bTrasferOnGoing = false;
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)1))
            {
                CClsCallControl.GetCallControlInstance().HangUpTransferCall();
            }
        }

        /// <summary>
        /// On result code 0, the hold flag and the CA normal hold type are set and the hold timer
        /// starts. A failed hold shows the error box only when its request ID matches
        /// CCallControl.iGenericReqID; other failures are silent.
        /// </summary>
        public void Response_HoldCall(HoldCall result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CDataBuffer.bIsHold = true;
                SetUTHoldType(result.CallID, CEnum.UTHoldType.NormalHoldByCA);
                TimerHold_Start();
            }
            else if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqId == CCallControl.iGenericReqID)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        public void Response_PrepareConference(PrepareConference result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;
                SetUTHoldType(result.CallID, CEnum.UTHoldType.ConferenceHoldByCA);
            }
            else if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)1))
            {
                DataRow[] array = CClsCallControl.SearchForRow(CEnum.DataTableType.ActiveCallData, "dcCallState", "Hold");
                if (array != null)
                {
                    DataRow[] array2 = array;
                    foreach (DataRow dataRow in array2)
                    {
                        if (!dataRow["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()) || !dataRow["dcPrevCallState"].ToString().Equals("Conferenced"))
                        {
                            continue;
                        }
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                        break;
                    }
                }
                else
                {
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        public void Response_ConferenceCall(ConferenceCall result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CClsCallControl.GetCallControlInstance().ConferenceCallResult(result);
            }
            else if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)1))
            {
                DataRow[] array = CClsCallControl.SearchForRow(CEnum.DataTableType.ActiveCallData, "dcCallState", "Hold");
                if (array != null)
                {
                    DataRow[] array2 = array;
                    foreach (DataRow dataRow in array2)
                    {
                        if (CClsCallControl.ClearConferenceData(dataRow["id"].ToString()))
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain - Response_ConferenceCall] Success clear conference data");
                        }
                    }
                }
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        /// <summary>
        /// Result code 0 closes the manual park window; any other code shows the error box.
        /// </summary>
        public void Response_ParkCall(ParkCall result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CClsCallControl.GetCallControlInstance().CloseManualParkWin();
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        /// <summary>
        /// On success, the VM transfer window is closed and the CallID is stored in
        /// CDataBuffer.strVMTransfer.
        /// </summary>
        public void Response_TransferToVM(TransferToVM result)
        {
            if (((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CClsCallControl.GetCallControlInstance().CloseVMTransferWin();
                CDataBuffer.strVMTransfer = result.CallID;
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        public void Response_TwoWayRec(TwoWayRec result)
        {
            if (!((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        /// <summary>
        /// Unlike the other DTMF replies, a failure shows the error box only for request type 3.
        /// </summary>
        public void Response_SendDTMF(SendDTMF result)
        {
            if (!((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0) && result.requestType.Equals((RequestType)3))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        public void Response_SendFlash(SendFlash result)
        {
            if (!((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        public void Response_SplitCall(SplitCall result)
        {
            if (!((ClientEngine.DataStructure.CDataStrucMain.CommonReturn)result).reqResult.Equals((RequestCommonResult)0))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, (CMessageBox.buttontype)0, CConstant.GetInstance.CA_APPNAME, (CMessageBox.iconType)2);
            }
        }

        public void Response_RetrieveCall(RetrieveCall result)
        {
        }
    }
}
