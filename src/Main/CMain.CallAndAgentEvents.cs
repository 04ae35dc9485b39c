/*
 * Reacts to PBX call-status, logout, system-data, line-status, alarm, ring and ICD agent events
 * for the main form. Several event entry points only push a CallEvent onto m_CallEventQueue, and
 * their On-prefixed counterparts, which take the same event types, do the actual work. The other
 * handlers act on the event directly. All handlers share static state in CDataBuffer, the active
 * and incoming call tables in CClsCallControl, and the htCallBack and htActiveCalls hashtables.
 * Most call handlers follow one order: record the call state, let the CClsCallControl instance
 * apply the event to its tables, then refresh the UI through UpdateCallControlInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using AxWMPLib;
using System.Net.Mail;

using CA.DataStructure;
using CA.Main;
using CA.Login;
using CA.Logout;
using CA.Function_Key;
using CA.Chat;
using CA.CRM;
using CA.Common;
using CA.ICDGroup;
using CA.CAConsole;
using CA.Outside_Line_Setting;

using ClientEngine.Controller;
using ClientEngine.DataStructure;

using Components.CForm;
using Components.CDialog;


using GlobalData.DataStructure;

using Ldap.LdapCommunicationsHelper;

using LoggerIF;

using CA.CallControl;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {

        #region CA_PBX_Event
        
        /// <summary>
        /// Handles an originated call in one of two ways. During a consultation transfer, the new
        /// call only completes the transfer. Otherwise it updates call state, the web pop-up and
        /// any open callback forms.
        /// </summary>
        public void OnCallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result) 
        {
            // The transfer path runs only when a hold is pending and a transfer is ongoing. In
            // that case the originated call is taken to be the consultation leg.
            if (CClsCallControl.isExistHoldPending() && CDataBuffer.bTrasferOnGoing)
            {
                foreach (DataRow dtrow in CClsCallControl.dtblActiveCall.Rows)
                {
                    // Only the first active row marked as a Consultation hold is transferred. The
                    // break stops any further rows from being used.
                    if (dtrow["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        string strCallID = dtrow["id"].ToString();
                        // The held call (strCallID) and the newly originated call are joined with
                        // the own extension as the transferring party on both sides.
                        CClientEngineClientIF.TransferCall(CDataBuffer.strExt, strCallID, CDataBuffer.strExt, result.originConCallID);
                        break;
                    }
                }
				if(myCA != null)
				{
					myCA.ClearDialBox();
				}
                // Returning here skips the start and end log lines, the call-state update, the web
                // pop-up and the callback-form cleanup below.
                return;
            }
            CDebugLog.writeInfo("[Start] CallStatusOriginated_Event called.");
            
			
			// A non-zero conference or broadcast group number adds conference handling. Normal
			// processing still continues afterwards.
			if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
                Conference_OriginatedEvent(result);

            CDataBuffer.strCallState = result.callStatus.ToString();

            CClsCallControl.GetCallControlInstance().CallStatusOriginatedResult(result);

            UpdateCallControlInfo(result.originConCallID, false);

            // Rows.Find searches by the table's primary key, here the call ID. If no row is found,
            // the web pop-up and callback cleanup are skipped, but the dial box is still cleared.
            DataRow drCallDetail = CClsCallControl.dtblActiveCall.Rows.Find(result.originConCallID);

			if( drCallDetail != null)
			{
				string caller = drCallDetail["dcCallExtension"].ToString();
				string strCallType = drCallDetail["dcCallType"].ToString();
				string strCallZoneType = drCallDetail["dcCallTrunkUsed"].ToString(); //get the trunk type of the ongoing call

				// The web pop-up opens only for calls on a trunk whose type is exactly "External".
				// Internal calls never open it.
				if (strCallZoneType == "External")
				{
					CClsCallControl.GetCallControlInstance().OpenWebPopUp(caller, strCallType, result.originConCallID);
				}

				
				if(htCallBack.Count>0)
				{						
					// A callback being dialled from a form is tracked by iCallBackID, where -1
					// means none. That form is closed and removed, and the ID is reset. The early
					// return skips ClearDialBox and the end log line.
					if(CDataBuffer.iCallBackID != -1 && htCallBack.Contains(CDataBuffer.iCallBackID))
					{
						CWindowsMediaPlayer.GetPlayerInstance().CloseCallBackBalloon( CWindowsMediaPlayer.QueueType.CALLBACK);
						(htCallBack[CDataBuffer.iCallBackID] as CCallControl_CallBack).Close();
						htCallBack.Remove(CDataBuffer.iCallBackID);
						CDataBuffer.iCallBackID = -1;
						return;
					}
					//Close the CallBack form of the called number
					foreach (CCallControl_CallBack  objCallBackForm   in htCallBack.Values)
					{
						// The second condition does not depend on the form being checked. When
						// associatedCalledDevice is not "0", the first form enumerated is closed
						// whatever its number.
						if(objCallBackForm.StrCallBackNumber.Equals(result.calledDevice.ToString()) //Incase of CIC-VM
							|| result.associatedCalledDevice.ToString()!="0")//Incase of PBX VM
						{							
							CWindowsMediaPlayer.GetPlayerInstance().CloseCallBackBalloon( CWindowsMediaPlayer.QueueType.CALLBACK);
							// The ID is read before Close and Dispose because it is the hashtable
							// key needed for the removal. The break is needed because removing an
							// entry while the foreach is still running would invalidate the
							// enumerator.
							int iMaxTime = objCallBackForm.ID;
							objCallBackForm.Close();
							objCallBackForm.Dispose();
							htCallBack.Remove(iMaxTime);
							break;
						}
					}
				}
			}
            if(myCA != null)
			{
				myCA.ClearDialBox();
			}
            CDebugLog.writeInfo("[End] CallStatusOriginated_Event called.");
        }
        
        /// <summary>
        /// Stops the conference sequence check right away, before the retrieve event is queued for
        /// OnCallStatusRetrieved_Event.
        /// </summary>
        public void CallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
            StopConfSequenceCheckOnRetrieveEvent();
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.RetrievedEvent, result));            
        }
        
        public void OnCallStatusRetrieved_Event(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
             CDebugLog.writeInfo("[Start] CallStatusRetrieved_Event called.");
             string callingorvm;

             // The filtered caller or VM number is used only further down, by IsFromVM on the
             // non-own-extension path.
             callingorvm = CClsCallControl.GetCallControlInstance().FilterVMCallerID(result.retrievingDevice); //Retrieve Event has different order than Established event

             DataRow dr = null;
            // dr is assigned inside the first condition, so it keeps the found row even when the
            // later conditions fail. The UT hold logic below reuses it. All three conditions must
            // hold for the event to count as a retrieve by another extension on a call this client
            // tracks.
            if ((dr = CClsCallControl.dtblActiveCall.Rows.Find(result.retrieveConCallID)) != null && //If a call that is not part of res.retrieveConCallID and from someone who is transferring a call but the CA of the person transferring is still listening to the event, in that case state the UpdateCallControlInfo called would mess up with the actual call with CallId same as result.primaryOldCallID
                !result.retrievingDevice.Equals(CDataBuffer.strExt) && //retrievingDevice should not be equal to own extension
                result.retrievingDevice.Equals(result.retrieveConDiallingNumber))//When ongoing call is retrieved by non-ownextension, retrievingDevice is dialling number of non-own extension 
            {
                CDebugLog.writeInfo("RetrievedEvent of non-own extension ("+ result.retrievingDevice +") received.");
                // Only the held flag is cleared, stored as the string form of false. AcceptChanges
                // commits the edit so the row is not left marked as modified.
                dr["dcIsHeld"] = false.ToString();
                dr.AcceptChanges();
                if (htActiveCalls.Contains(result.retrieveConCallID))
                {
                    // The talking window is refreshed only when the call has an entry in
                    // htActiveCalls. The console row is refreshed only when the console form
                    // exists.
                    UpdateTalkingWindow(result.retrieveConCallID, dr["dcCallState"].ToString(), true, CClsCallControl.GetCallControlInstance().IsFromVM(callingorvm));
                    if (myConsole != null)
                    {
                        myConsole.UpdateCallRow(dr);
                    }
                }
                // Returning here skips the call-state update, UnHoldCallEvent and strLastCHold
                // handling, which apply only when the own extension retrieves the call.
                return;
            }
            CDataBuffer.strCallState = result.callStatus.ToString();
             if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Siemens4000UT1 || CDataBuffer.Port_Type == CDataStrucMain.PortType.Siemens4000UT2)
             {
                 if (dr != null) 
                 {
                     // The column value is cast straight to UTHoldType. Only NormalHoldByCA has
                     // extra handling; other values fall through to the common code.
                     CEnum.UTHoldType uTHoldType = (CEnum.UTHoldType)dr["dcUTHoldType"];
                     switch (uTHoldType)
                     {
                         case CEnum.UTHoldType.NormalHoldByCA:

                             // Every other row still in the "Hold" state takes the retrieved
                             // call's UT hold type and is marked as a Normal hold. The retrieved
                             // call itself is excluded by its ID.
                             foreach (DataRow dr1 in CClsCallControl.dtblActiveCall.Rows)
                             {
                                 if (dr1["dcCallState"].ToString() == "Hold" && (string)dr1["id"] != result.retrieveConCallID)
                                 {

                                     SetUTHoldType((string)dr1["id"], uTHoldType);
                                     dr1["dcExtraInfo"] = CEnum.HoldType.Normal.ToString();
                                     dr1.AcceptChanges();
                                 }
                             }
                             break;
                     }
                 }
                 
             }

             CClsCallControl.GetCallControlInstance().UnHoldCallEvent(result);
             UpdateCallControlInfo(result.retrieveConCallID.ToString(), false, true);

             // strLastCHold is cleared only when the retrieved call is the one it recorded. A
             // retrieve of any other call leaves it unchanged.
             if (result.retrieveConCallID == CDataBuffer.strLastCHold)
             {
                 CDataBuffer.strLastCHold = String.Empty;
             }

             CDebugLog.writeInfo("[End] CallStatusRetrieved_Event called.");
        }
        
        /// <summary>
        /// Conference bookkeeping runs here, before queuing. The sequence check is reset if a
        /// conference is starting, and any unexpected-end flag is cleared. The event is then
        /// recorded in the conference sequence with its call ID.
        /// </summary>
        public void CallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusServiceInitiated_Event]");
            
            if (CDataBuffer.m_ConferenceData.IsConfCallStart)
            {
                ResetConfSequenceCheck();
            }
            
            if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected)
            {
                CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected = false;
            }

            CDataBuffer.m_ConferenceData.ConferenceCallData.AddSequenceInfo(CDataStrucCallStatusEvent.CallStatusEvent.ServiceInitiatedEvent, result.initiatedConnectCallID);
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.ServiceInitiatedEvent, result));
            
        }
        
        /// <summary>
        /// Handles a newly initiated connection on the own extension. It may clear the connection
        /// at once to complete a pending hold or VM-transfer action, or else treat it as a normal
        /// outgoing call.
        /// </summary>
        public void OnCallStatusServiceInitiated_Event(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusInitiated_Event called.");

            if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
                Conference_ServiceInitiatedEvent(result);

            // After a hold on any port except HicomIntegrated, the initiated connection is
            // cleared. At most one follow-up then runs, in this priority: answer a waiting call,
            // retrieve a held call, or fetch pickup call info.
            if ((CDataBuffer.bIsHold) && (CDataBuffer.Port_Type != CDataStrucMain.PortType.HicomIntegrated))
            {
                CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, result.initiatedConnectCallID);
                CDebugLog.writeInfo("[CMain-CallStatusServiceInitiated_Event] End initiated call after hold");
                if (!String.IsNullOrEmpty(CDataBuffer.strAnswerCallID))
                {
                    CDebugLog.writeInfo("[CallStatusServiceInitiated_Event] AnswerCall with CallID=" + CDataBuffer.strAnswerCallID + " after HoldCall");
                    CCallControl.AnswerCall(CDataBuffer.strExt, CDataBuffer.strAnswerCallID);
                    CDataBuffer.strAnswerCallID = String.Empty;
                }
                else if (!String.IsNullOrEmpty(CDataBuffer.strRetrieveCallID))
                {
                    // Blocks the calling thread for 200 ms before the retrieve request.
                    System.Threading.Thread.Sleep(200);
                    CDebugLog.writeInfo("[CallStatusServiceInitiated_Event] RetrieveCall with CallID=" + CDataBuffer.strRetrieveCallID + " after HoldCall");
                    CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, CDataBuffer.strRetrieveCallID);
                    CDataBuffer.strRetrieveCallID = String.Empty;
                }
                else if (CDataBuffer.bIsPickUpCall)
                {
                    if (!string.IsNullOrEmpty(CDataBuffer.SelectedPickupContact))
                    {
                        // Only SelectedPickupContact is cleared after the request.
                        // SelectedPickupAsscID keeps its value.
                        CClientEngineClientIF.GetCallInfo(CDataBuffer.SelectedPickupContact, CDataBuffer.SelectedPickupAsscID);                        
                        CDataBuffer.SelectedPickupContact = string.Empty;
                    }
                }
                // bIsHold is not reset here. This path runs again for each initiated connection
                // until that flag is cleared elsewhere.
                return;
            }

            if (CDataBuffer.bIsVMTranfer)
            {
                // HicomIntegrated ports keep the initiated connection, while all other ports clear
                // it. The VM-transfer flags are reset in both cases.
                if (CDataBuffer.Port_Type != CDataStrucMain.PortType.HicomIntegrated)
                {
                    CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, result.initiatedConnectCallID);
                }
                CDebugLog.writeInfo("[CMain-CallStatusServiceInitiated_Event] End initiated call after VM Transfer");
                CDataBuffer.bIsVMTranfer = false;
                CDataBuffer.strVMTransfer = String.Empty;
                return;
            }

            if (m_CATspCRM != null)
            {
                // The CRM object receives the initiated call ID only on the normal outgoing path.
                m_CATspCRM.MakeCallResult(result.initiatedConnectCallID);
            }

            CDataBuffer.strCallState = result.callStatus.ToString();

            string callid = result.initiatedConnectCallID.ToString();
            
            CClsCallControl.GetCallControlInstance().CallStatusServiceInitiated_Result(result);
            
            UpdateCallControlInfo(callid, false);

            // Digits still to dial are sent on the new call, except on Siemens 4000 UT ports. They
            // are cleared in every case, so they are never sent on a later call.
            if (!String.IsNullOrEmpty(CDataBuffer.strDialRemain))
            {
                if (((CDataBuffer.Port_Type != CDataStrucMain.PortType.Siemens4000UT1) && (CDataBuffer.Port_Type != CDataStrucMain.PortType.Siemens4000UT2)))
                {
                    CClsCallControl.GetCallControlInstance().PreDialDigits(callid, CDataBuffer.strDialRemain, false);
                }
                CDataBuffer.strDialRemain = String.Empty;
            }
            
            CDebugLog.writeInfo("[End] CallStatusInitiated_Event called.");
        }
        
        public void CallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.TransferredEvent, result));
        }
        
        /// <summary>
        /// Splits a transfer into three cases by the own extension's role: it transferred the call
        /// away, it is the transfer target, or it is neither.
        /// </summary>
        public void OnCallStatusTransferred_Event(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            try
            {
                CDebugLog.writeInfo("[Start] CallStatusTransferred_Event called.");
                CDataBuffer.strCallState = result.callStatus.ToString();

                CClsCallControl.GetCallControlInstance().CallStatusTransferredResult(result);

                // The own extension transferred the call to another device. Both of its old calls
                // are refreshed and their pop-ups closed.
                if (result.transferingDevice == CDataBuffer.strExt && result.transferToDevice != CDataBuffer.strExt)
                {
                    UpdateCallControlInfo(result.primaryOldCallID, false); 
                    
                    //Need to close the webpopup to prevent it from getting shown prematurely when opening a new call from the transferring target number side
                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID); 
                    
                    UpdateCallControlInfo(result.secondaryOldCallID, false);
                    
                    //Need to close the webpopup to prevent it from getting shown prematurely when opening a new call from the transferring target number side
                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.secondaryOldCallID);

                    // The tool strip is updated with true only once no active or incoming call
                    // rows remain.
                    if (CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0)
                    {
                        myCA.UpdateOperationToolStrip(true);
                    }
                }
                else if (result.transferToDevice == CDataBuffer.strExt)
                {
                    /*To find process of accepted call [No OutgoingCallID] or Consultation Call from the one that place the call*/
                    DataRow dr = CClsCallControl.dtblIncomingCall.Rows.Find(result.transferConnections.newConnectCallID1);

                    if (dr == null)
                    {
                        UpdateCallControlInfo(result.primaryOldCallID, false);

                        if (result.transferringDeviceNumber.ToString() != "0")
                        {   
                            // When the transferring device number is non-zero, the pop-up stays
                            // open only if IsDISA returns "15500". A zero number always closes it.
                            if (!(CClsCallControl.GetCallControlInstance().IsDISA(result.transferringDeviceNumber) == "15500"))
                            {
                                CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID);
                            }                          
                        }
                        else
                        {
                            CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID);
                        }

                        UpdateCallControlInfo(result.transferConnections.newConnectCallID1, false, true);                        
                    }
                    else
                    {
                        UpdateCallControlInfo(result.primaryOldCallID, "");
                        // The old call's media playback is stopped and its pop-up closed. The
                        // pop-up is then reopened for the new call, using the caller and call type
                        // from its incoming row.
                        CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.primaryOldCallID);
                        CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.primaryOldCallID);

                        UpdateCallControlInfo(result.transferConnections.newConnectCallID1, "");

                        string caller = dr["dcCallExtension"].ToString();
                        string strCallType = dr["dcCallType"].ToString();
                        CClsCallControl.GetCallControlInstance().OpenWebPopUp(caller, strCallType, result.transferConnections.newConnectCallID1);
                    }
                    
                }
                else
                {
                    // The own extension is neither the transferring nor the target party. The old
                    // primary call and the second new connection are refreshed instead.
                    UpdateCallControlInfo(result.primaryOldCallID, false, true);
                    UpdateCallControlInfo(result.transferConnections.newConnectCallID2, false, true);
                }
                
                // An idle status after any of the three cases resets the call mode to none.
                if (result.callStatus == CDataStrucCallStatusEvent.CallStatus.CALL_IDLE)
                {
                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
                
            }
            catch (Exception Ex)
            {
                // Exceptions are only logged. The end log line below is still written.
                CErrorLog.writeError("[CMain-CallStatusTransferred_Event]" + Ex.Message.ToString());
            }
            CDebugLog.writeInfo("[End] CallStatusTransferred_Event called.");
        }
        
        public void CallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.UnconferencedEvent, result));
        }
        
        /// <summary>
        /// Both calls leave the conference, and the call mode returns to pre-conference, so a new
        /// conference can be set up from them.
        /// </summary>
        public void OnCallStatusUnconferenced_Event(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusUnconferenced_Event called.");
            CClsCallControl.GetCallControlInstance().UnconferencedEvent(result);
            UpdateCallControlInfo(result.primaryCallID, false); 
            UpdateCallControlInfo(result.secondaryCallID, false);
            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
            CDebugLog.writeInfo("[End] CallStatusUnconferenced_Event called.");
        }
        
        /// <summary>
        /// Reacts to a logout or abort from the server. It may re-login through the PBX interface
        /// or close the application.
        /// </summary>
        public void CALogoutEvent_Event(CDataStrucPBXControl.CALogoutEvent result)
        {
            // An ascId greater than the own server's comes from a network server and is ignored.
            // Acquisition state is not touched in that case.
            if (result.ascId > CDataBuffer.OwnServerAscId)
            {
                CDebugLog.writeInfo("[CALogoutEvent_Event] Network Server logout Event");
                return;
            }

            CDebugLog.writeInfo("[CALogoutEvent_Event] Own Server logout Event");
            CClientEngineClientIF.IsAcquisitionState = true;
            CDebugLog.writeInfo("[CALogoutEvent_Event] CClientEngineClientIF.IsAcquisitionState = true");
            myCA.CloseProgressBar();

            // In server mode with abortType 0, the client logs in again through the PBX interface
            // using its stored address, extension, port and password. It returns without closing.
            if (CALogin.getCAServerAPILoginState() && result.abortType == 0)
            {
                CDebugLog.writeInfo("[CMain - CALogoutEvent_Event] Login to server mode return abort, login to PBX interface");
                CALogin.CertificationOfLogin(CALogin.getCAIPAddress(), CALogin.getCAExtNumber(), CALogin.PortNo, CALogin.getCAUserPassword(), false);
                return;
            }

            // abortType 1 shows an acquisition-failure message box and then falls through to the
            // close below.
            if (result.abortType == 1)
            {
                CDebugLog.writeInfo("[CMain][CALogoutEvent_Event] Receive p-type abort(1), prompt error message and close");
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.PB_CA_ACQ_FAIL, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.ERROR);
            }

            CDebugLog.writeInfo("[CMain - CALogoutEvent_Event] Logout Event Received");
            // If the client is already closed, nothing more is done. Otherwise bForceLogout is set
            // before CAClose(true) runs.
            if (bIsCAClosed)
            {
                return;
            }
            CDataBuffer.bForceLogout = true;			
            CAClose(true); 
        }
        
        /// <summary>
        /// Refreshes cached PBX data when the server reports a change. Events are ignored while
        /// boAcquisitionPBXInfo is set. Dispatch goes by changed type, then by device or system
        /// data subtype.
        /// </summary>
        public void SystemDataChangedEvent_Event(CDataStrucPBXEvent.SystemDataChangedEvent result)
        {
            if (boAcquisitionPBXInfo)
                return;

            switch (result.changedType)
            {
                case CDataStrucMain.SystemDataChangedType.DeviceData:
                {
                    switch (result.deviceData)
                    {
                        case CDataStrucMain.DeviceDatatype.AbsentMessage:
                        {
                            CDebugLog.writeInfo("[SystemDataChangedEvent_Event] AbsentMessage");
                            // Only own-server changes reach the chat callback filter.
                            if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                            {   //Chat
                                myCA.ChatCallBackFilter(result.dialingNumber);
                            }
							// In server mode the absent message is not requested again. This break
							// exits only the AbsentMessage case.
							if(CDataBuffer.boIsServerMode)
							{										
								break;
							}
                            CClientEngineClientIF.GetAbsentMessage(result.dialingNumber, result.ascId);
                            break;
                        }

                        case CDataStrucMain.DeviceDatatype.CallLocked:
                            {
                                // The call-lock log is requested only when the extension-setting
                                // feature exists and the change came from the own server.
                                if (CDataBuffer.IsExtSettingFeatureExist)
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)     //For Call Lock/UnLock DSS Action
                                        CClientEngineClientIF.GetSystemDataInfoCallLockLog(result.dialingNumber);

                                break;
                            }

                        case CDataStrucMain.DeviceDatatype.ForwardDND:
                        {
                            CDebugLog.writeInfo("[SystemDataChangedEvent_Event] ForwardDND");
                            CClientEngineClientIF.GetFwdDnd(result.dialingNumber, result.ascId);
                            break;
                        }

                        case CDataStrucMain.DeviceDatatype.RemoteHoldStatus:
                            {
                                if (CDataBuffer.IsExtSettingFeatureExist)   //For Remote Hold DSS Action
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                        CClientEngineClientIF.GetSystemDataInfoRemoteLock(result.dialingNumber);

                                break;
                            }

                        case CDataStrucMain.DeviceDatatype.SymphonySXDPMaster:
                            {
                                if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                {
                                    // The master-to-slave extension mapping is updated with an
                                    // empty first argument before the SXDP master info is
                                    // requested.
                                    CClsCallControl.UpdateMasterExtToSlaveExt("", result.dialingNumber);
                                    CClientEngineClientIF.GetSystemDataInfoSxdpMaster(result.dialingNumber);
                                    CDebugLog.writeInfo(string.Format("[SystemDataChangedEvent_Event] - {0}", result.dialingNumber));
                                }

                                break;
                            }

                        case CDataStrucMain.DeviceDatatype.WakeUpCall:
                            {
                                if (CDataBuffer.IsExtSettingFeatureExist)   //For WakeUp DSS Action
                                    if (result.ascId == CDataStrucServerInfor.serverType.ownServer)
                                        CClientEngineClientIF.GetSystemDataInfoWakeUp(result.dialingNumber);

                                break;
                            }
                    }
                    break;
                }
                case CDataStrucMain.SystemDataChangedType.SystemData:
                {
                    switch (result.systemData)
                    {
                        case CDataStrucMain.SystemDataType.ServiceStatusLockButton:
                        {
                            CFunctionKeyActions.SetTimeService_Validation();
                            break;
                        }

                        case CDataStrucMain.SystemDataType.TrunkGroupInfo:
                        {
                            // Trunk group lists are refreshed only in console or consoletrial mode
                            // and only for own-server changes.
                            if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial) && result.ascId == CDataStrucServerInfor.serverType.ownServer)     //use own server data only
                            {
                                CClientEngineClientIF.GetTrunkGroupList();
                            }

                            break;
                        }

                        case CDataStrucMain.SystemDataType.TrunkGroupMemberInfo:
                            {
                                if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial) && result.ascId == CDataStrucServerInfor.serverType.ownServer)     //use own server data only
                                {
                                    // Only the members of the last selected outside-line group are
                                    // requested.
                                    CClientEngineClientIF.GetTrunkGroupMember(COutsideLineGroupDataManager.GetInstance.LastSelectedGroup);
                                }
                                break;
                            }
                    }
                    break;
                }

            }//switch (result.changedType)
        }
        
        /// <summary>
        /// Passes line-status batches either to the contact status view or to the outside-line
        /// view.
        /// </summary>
        public void DeviceLineStatusEvent_Event(CDataStrucPBXEvent.DeviceLineStatusEvent result)
        {
            CDebugLog.writeInfo("[CMain]-DeviceLineStatusEvent_Received");
            try
            {
                // A network-server batch is dropped whole when its first entry has a non-zero
                // device ID but no extension number. Only that first entry is checked.
                if (result.lineStatusAscId == CDataStrucServerInfor.serverType.networkServer &&
                    result.listLineStatusEvent.Count > 0 &&
                    result.listLineStatusEvent[0].deviceID != 0 &&
                    result.listLineStatusEvent[0].extNumber == null)
                    return;

                if (result.lineStatusSegment != CDataStrucMain.SegmentType.OutsideLine)
                {
                    // Contact status is updated first, so the supervisor counters and the
                    // conference refresh both read the updated table.
                    myCA.phoneStatus(result.listLineStatusEvent, result.lineStatusAscId);

                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }

                    //[Conference Management] Refresh conference status on every GetContactStatusRespond
                    UpdateConferenceManagementOperation(DataStructure.ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                }
                else if (result.lineStatusSegment == CDataStrucMain.SegmentType.OutsideLine)
                {
                    myCA.OutsideLineStatus(result.listLineStatusEvent, false);
                    CDebugLog.writeInfo("[CMain] [DeviceLineStatusEvent]");
                }
            }
            catch (Exception Ex)
            {
                CErrorLog.writeError("[CMain-DeviceLineStatusEvent_Event]" + Ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Only message-waiting changes for the own extension are acted on. The calling thread
        /// sleeps one second before the status is requested.
        /// </summary>
        public void MessageWaitingEvent_Event(CDataStrucPBXEvent.MessageWaitingEvent result)
        {
            
            if (result.targetCallNo == CDataBuffer.strExt)
            {
                System.Threading.Thread.Sleep(1000);
                CClientEngineClientIF.GetMessageWaiting(CDataBuffer.strExt);
            }
        }
        
        public void LocalAlarmEvent_Event(CDataStrucPBXEvent.LocalAlarmEvent result)
        {
            // Settings come from the first row of dtblOption. A DBNull checkbox is treated as off,
            // so no email is sent.
            if (CDataBuffer.dtblOption.Rows[0]["PBX_Chkbox"] != System.DBNull.Value && (bool)(CDataBuffer.dtblOption.Rows[0]["PBX_Chkbox"]))
            {
                String strAddress = CDataBuffer.dtblOption.Rows[0]["PBX_Email"].ToString();
                String strSubject = CDataBuffer.dtblOption.Rows[0]["PBX_MailTitle"].ToString();
                // The email body is the localized local-alarm label, a space, then the PBX
                // message. The alarm is written to the error log in every case.
                MailerInterface.GetInstance.SendEmail(strAddress, strSubject, CConstant.GetInstance.LB_LOCALALARMMSG + " " + result.message);
            }
            
            CErrorLog.writeError("[PBX Local Alarm] " + result.message);
        }
        
        public void RingStatusEvent_Event(CDataStrucPBXEvent.RingStatusEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.RingStatusEvent, null, result));
        }
        
        public void OnRingStatusEvent_Event(CDataStrucPBXEvent.RingStatusEvent result)
        {
            // A null or empty call ID plays nothing. strPlayCallID is set before PlaySoundFile
            // runs.
            if (result.callID != "" && result.callID != null)
            {
                CWindowsMediaPlayer.strPlayCallID = result.callID;
                CCallControl_IncomingCall.PlaySoundFile(result.callID);
            }
        }
        
        /// <summary>
        /// Updates ICD group login state for one agent. strUpdateICDNumber is set first, before any
        /// branch runs.
        /// </summary>
        public void AgentLoginStatusEvent_Event(CDataStrucPBXEvent.AgentLoginStatusEvent result)
        {
            ICD_Group.strUpdateICDNumber = result.extensionNo;
            // Statuses other than login and logout skip the validation but still reach the
            // supervisor or wrap-up handling below.
            if (result.status == CDataStrucMain.AgentLoginStatus.AgentLogout)
            {
                CDebugLog.writeInfo(String.Format("Logout event of ICD Group is returned for Extension :{0} and ICD Group :{1}", result.extensionNo, result.icdGroupDialNumber));
                myCA.ICDGroupLoginLogoutValidation(false, result.icdGroupDialNumber);
            }
            else if (result.status == CDataStrucMain.AgentLoginStatus.AgentLogin)
            {
                CDebugLog.writeInfo(String.Format("Login event of ICD Group is returned for Extension :{0} and ICD Group :{1}", result.extensionNo, result.icdGroupDialNumber));
                myCA.ICDGroupLoginLogoutValidation(true, result.icdGroupDialNumber);
            }
            if (result != null)
            {
                // A supervisor watching this ICD group gets the login status and refreshed
                // counters. In every other case, wrap-up logout validation runs with true as its
                // last argument.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && result.icdGroupDialNumber == CDataBuffer.strICDExt)
                {
                    myCA.ICDGroupLoginStatus(result);
                    if (mySupervisor != null)
                    {
                        mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                    }
                }
                else
                {
                    myCA.ICDWrapUpLogoutValidation(result.icdGroupDialNumber, result.extensionNo, result.status, true);
                }
            }

        }
        
        /// <summary>
        /// Applies the full ICD agent state table. Supervisors get the group extension status. Any
        /// active mode except none also gets a group status check while PBX info is not being
        /// acquired.
        /// </summary>
        public void AllAgentLoginStatusEvent_Event(CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            CDebugLog.writeInfo("[CScreen] - AllAgentLoginStatusEvent_Event- Received");
            try
            {
                if (result.htAgentState != null && result.htAgentState.Count > 0)
                {
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                    {
                        myCA.ICDGroupExtStatus(result);

                        if (mySupervisor != null)
                        {
                            mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
                        }
                    }
                }
                // This second check runs in supervisor mode too, so supervisors get both updates.
                // Any exception is caught and logged below.
                if (result.htAgentState.Count > 0 && CDataBuffer.CurrentCAMode != CEnum.CAMode.none && !boAcquisitionPBXInfo)
                {
                    CDebugLog.writeInfo("[CMain - AllAgentLoginStatusEvent_Event] - ICD Group Check Status");
                    myCA.ICDGroupCheckStatus(result);

                }
                CDebugLog.writeInfo("[CScreen] - AllAgentLoginStatusEvent_Event- End");
            }
            catch (Exception Ex)
            {
                CErrorLog.writeError("[CScreen] - AllAgentLoginStatusEvent_Event " + Ex.Message.ToString());
            }

        }
        
        /// <summary>
        /// Group call monitoring is forwarded only when the supervisor form exists. Otherwise the
        /// event is dropped.
        /// </summary>
        public void ICDGroupMonitorEvent_Event(CDataStrucPBXEvent.ICDGroupMonitorEvent result)
        {
            if (mySupervisor != null)
                mySupervisor.UpdateGroupCallMonitor(result);
        }
        
        #endregion
    }
}
