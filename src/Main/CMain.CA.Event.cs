/*
 * Handles PBX location-status and call-status events (conferenced, connection cleared, diverted)
 * for the main form. The public *_Event entry points either act at once or push a CallEvent onto
 * m_CallEventQueue, and the matching On*_Event methods hold the handling logic. That logic reads
 * and changes shared state: CDataBuffer flags, the active, incoming and conference DataTables in
 * CClsCallControl, and the form's hashtables of call windows. It then refreshes call windows and
 * the console. Listen-in state is carried in CDataBuffer.pIsListenIn, whose First is a bool flag
 * and whose Second is a StIsListenInParam holding the call ID and monitoring device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Windows.Forms;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using GlobalData.DataStructure;
using CA;
using CA.Login;
using CA.CallControl;
using CA.DataAccess;
using LoggerIF;
using CEnum = CA.Main.CEnum;
using GlobalData;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Acts only on events with status 1, and ignores a null result. It first refreshes
        /// outside-line status, then reacts based on whether the event's location is this client's
        /// own extension location.
        /// </summary>
        public void Event_LocationStatusEvent(CDataStrucPBXEvent.LocationStatusEvent result)
        {
            if (result != null)
            {
                if (result.status == 1)
                {
                    UpdateOutsideLineStatus(result);

                    // For the own location, device data is either flagged for a later refresh
                    // through CDataBuffer.bUpdateDevInfo, when PBX info acquisition is active, or
                    // requested at once for the own extension.
                    if (ownExtLocationID == result.locationID)
                    {
                        if (boAcquisitionPBXInfo)
                        {
                            CDataBuffer.bUpdateDevInfo = true;
                        }
                        else
                        {
                            CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                        }
                    }
                    else if (ownExtLocationID == -1)
                    {
                        // An ownExtLocationID of -1 means the own location is not yet known, so
                        // each reported location ID is kept in checkLocationID. The list is
                        // created lazily on first use.
                        if (checkLocationID == null)
                        {
                            checkLocationID = new List<int>();
                        }
                        // The Contains check keeps the list free of duplicates. For example, two
                        // status events for location 4 leave a single 4 in the list.
                        if (!checkLocationID.Contains(result.locationID))
                        {
                            checkLocationID.Add(result.locationID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only in console mode for status 1. It maps one location ID to a list of line
        /// location IDs and reports each one as out of service. For example, if
        /// outsideLineLocationDic[5] is {7, 9}, OutsideLineOutServiceStatus is called for 7 and
        /// then for 9. A null map, a missing key or an empty list does nothing.
        /// </summary>
        private void UpdateOutsideLineStatus(CDataStrucPBXEvent.LocationStatusEvent result)
        {
            if (CLogin.CAUserMode == CEnum.CAMode.console && result.status == 1)
            {
                if (outsideLineLocationDic != null && outsideLineLocationDic.ContainsKey(result.locationID))
                {
                    List<int> oneLineIDLocationIDs = outsideLineLocationDic[result.locationID];
                    if (oneLineIDLocationIDs != null && oneLineIDLocationIDs.Count > 0)
                    {
                        foreach (int singleLocationID in oneLineIDLocationIDs)
                        {
                            myCA.OutsideLineOutServiceStatus(singleLocationID);
                        }
                    }
                }
            }
            return;
        }

        #region "Call Status Event"

        #region "Conferenced Event"
        public void CallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            // Handles nothing here. It only enqueues the event, tagged as a Conferenced
            // call-status event; the processing for this type is in OnCallStatusConferenced_Event.
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Conferenced, result));
        }

        /// <summary>
        /// Sorts a conferenced event into one of four cases: a failed listen-in, the start of
        /// two-way VM recording, a listen-in started from this client, or a normal conference or
        /// consultation. Only the last case updates the conference tables, call mode and windows,
        /// and it runs only while two-way recording is not active.
        /// </summary>
        public void OnCallStatusConferenced_Event(CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            bool bIsConsult = false;
            bool boNeedUpdateConsultedDevName = false;

            // A listen-in whose original call is not in the active-call table has failed. Its
            // conference call ID is kept in ignoreListenInID, and nothing else is processed.
            // OnCallStatusConnectionCleared_Event resets that field on every cleared event.
            if (result.eventCause == CDataStrucCallStatusEvent.EventCause.ListenIn)
            {
                System.Data.DataRow drListenIn = CClsCallControl.dtblActiveCall.Rows.Find(result.primaryOldCallID);
                if (drListenIn == null)//listenIn a target call, listen failed
                {
                    ignoreListenInID = result.ConferenceCallID;
                    return;
                }
            }

            // This case is the own extension conferencing in a VM party as the third connection,
            // which marks two-way recording. Recording is switched off on the call window and the
            // console only when the call's own extension is not itself a VM number.
            // CreateCollection then records the conference.
            if (result.conferencingDevice == CDataBuffer.strExt
                && result.conferenceConnections.newConnectionDiallingNo1 == CDataBuffer.strExt
                && CClsCallControl.GetCallControlInstance().IsFromVM(result.conferenceConnections.newConnectionDiallingNo3))
            {
                System.Data.DataRow drCallActive = null;

                drCallActive = CClsCallControl.dtblActiveCall.Rows.Find(result.ConferenceCallID);
                if (drCallActive != null && !CClsCallControl.GetCallControlInstance().IsFromVM(drCallActive["dcCallExtension"].ToString()))
                {
                    if (htActiveCalls.Contains(result.ConferenceCallID))
                    {
                        ((CCallControl)htActiveCalls[result.ConferenceCallID]).StartOrStopVMRecording(false);
                    }

                    if (myConsole != null)
                    {
                        this.myConsole.UpdateTwoWayRecord(result.ConferenceCallID, false);
                    }

                    CClsCallControl.GetCallControlInstance().CreateCollection(result);
                }
            }
            else if (CClsCallControl.GetCallControlInstance().IsFromVM(result.conferenceConnections.newConnectionDiallingNo3)//for listenIn in this CA
                     && !CClsCallControl.GetCallControlInstance().FindSelectedCallState(result.ConferenceCallID).Equals("Idle")
                     && result.eventCause != CDataStrucCallStatusEvent.EventCause.EmergencyCall)
            {
                CDataBuffer.pIsListenIn.First = true;
                CDataBuffer.StIsListenInParam stParam = new CDataBuffer.StIsListenInParam();
                // The "R" prefix marks the monitoring device as this client's own listen-in.
                // OnCallStatusConnectionCleared_Event checks for this prefix to recognise it.
                stParam.strMonitoringDevice = "R" + result.conferenceConnections.newConnectionDiallingNo3;
                stParam.strCallId = result.ConferenceCallID;
                CDataBuffer.pIsListenIn.Second = stParam;
                return;
            }

            // All remaining conference handling is skipped while CDataBuffer.b2WayRec is set.
            if (!CDataBuffer.b2WayRec)
            {
                LoggerIF.CDebugLog.writeInfo("[Start] CallStatusConferenced_Event called.");
                LoggerIF.CDebugLog.writeInfo("[Conferenced] ConferenceID: " + result.ConferenceCallID);
                LoggerIF.CDebugLog.writeInfo("[Conferenced] Conference ConnectionInfo: " + result.conferenceConnections.newConnectionDiallingNo1 + "," + result.conferenceConnections.newConnectionDiallingNo2 + "," + result.conferenceConnections.newConnectionDiallingNo3);
                LoggerIF.CDebugLog.writeInfo("[Conferenced] Conference ConnectionDevice: " + result.conferenceConnections.newConnectionDeviceNo1 + "," + result.conferenceConnections.newConnectionDeviceNo2 + "," + result.conferenceConnections.newConnectionDeviceNo3);
                String strCallId = "";
                strCallId = result.ConferenceCallID.ToString();
                CDataBuffer.strCallState = result.callStatus.ToString();

                // The conference counts as a consultation only when the own extension did the
                // conferencing and the cause is neither ListenIn nor ConferenceCall. In that case
                // the own extension is recorded as the initiator; in every other case the
                // initiator is cleared to null.
                if (result.conferencingDevice == CDataBuffer.strExt
                    && result.eventCause != CDataStrucCallStatusEvent.EventCause.ListenIn
                    && result.eventCause != CDataStrucCallStatusEvent.EventCause.ConferenceCall)
                {
                    bIsConsult = true;
                    CData.strInitiator = CDataBuffer.strExt;
                }
                else
                {
                    CData.strInitiator = null;
                }

                // CallStatusConferencedResult updates the call-control data and reports whether
                // the consulted device's display name must be refreshed later, at
                // UpdateConsoleCallerName.
                boNeedUpdateConsultedDevName = CClsCallControl.GetCallControlInstance().CallStatusConferencedResult(result, bIsConsult);

                // The call-control view is refreshed at this point only for a consultation, and
                // only when the conference table already has rows.
                if (CClsCallControl.dtblConferenceCall != null && CClsCallControl.dtblConferenceCall.Rows.Count > 0)
                {
                    if (bIsConsult)
                    {
                        this.UpdateCallControlInfo(strCallId, false);
                    }
                }

                // A call that is not in the active table leaves the call mode unchanged. A call
                // with an open window in htActiveCalls updates that window in place. A call
                // without a window gets a full refresh and the console's initiator is updated.
                // Both paths switch the mode to CALLMODE_CONFERENCE.
                DataRow drFind = CClsCallControl.dtblActiveCall.Rows.Find(strCallId);
                if (drFind != null)
                {
                    if (htActiveCalls.ContainsKey(strCallId))
                    {
                        ConferenceWindowUpdate(drFind, result);
                        if (boNeedUpdateConsultedDevName)
                        {
                            UpdateConsoleCallerName(drFind);
                        }
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                    }
                    else
                    {
                        this.UpdateCallControlInfo(result.ConferenceCallID, false);
                        if (myConsole != null)
                        {
                            this.myConsole.UpdateConfInitiator(strCallId, CData.strInitiator);
                        }
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                    }
                }
                LoggerIF.CDebugLog.writeInfo("[End] CallStatusConferenced_Event called.");
            }
        }

        /// <summary>
        /// Chooses which number to resolve into a caller name, then sends that name to the console.
        /// For an External trunk it uses the VM call info if set, otherwise the call extension,
        /// falling back to the stored outside caller name. Otherwise it uses a VM group number that
        /// is not empty and does not start with "Z", and failing that the call extension.
        /// </summary>
        private void UpdateConsoleCallerName(System.Data.DataRow dr_CurrentCall)
        {
            String strCallerName = "";

            if (dr_CurrentCall["dcCallTrunkUsed"].ToString() == "External")
            {
                String strVMCallInfo = dr_CurrentCall["dcVMCallInfo"].ToString();
                if (!string.IsNullOrEmpty(strVMCallInfo))
                {
                    strCallerName = CClsCallControl.GetCallerName(strVMCallInfo, dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
                }
                else
                {
                    strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcCallExtension"].ToString(), dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());

                    if (strCallerName == "")
                    {
                        strCallerName = dr_CurrentCall["dcOutsideCallerName"].ToString();
                    }
                }
            }
            else if (!string.IsNullOrEmpty(dr_CurrentCall["dcVMGroupNo"].ToString()) &&
                    !dr_CurrentCall["dcVMGroupNo"].ToString().StartsWith("Z"))
            {
                strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcVMGroupNo"].ToString(), dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
            }
            else
            {
                strCallerName = CClsCallControl.GetCallerName(dr_CurrentCall["dcCallExtension"].ToString(), dr_CurrentCall["dcCallType"].ToString(), dr_CurrentCall["id"].ToString());
            }

            String strConsultedDevName = dr_CurrentCall["dcConsultedDeviceName"].ToString();

            // When no name was resolved, the consulted device name, if present, is checked against
            // the call extension through IsConsultedDevice. The return value of that check becomes
            // the shown name.
            if (string.IsNullOrEmpty(strCallerName) && !string.IsNullOrEmpty(strConsultedDevName))
            {
                strCallerName = CClsCallControl.IsConsultedDevice(strConsultedDevName, dr_CurrentCall["dcCallExtension"].ToString());
            }

            if (myConsole != null)
            {
                myConsole.UpdateCallName(dr_CurrentCall["id"].ToString(), strCallerName);
            }
        }
        #endregion

        #region "ConnectionCleared Event"
        /// <summary>
        /// Does conference-sequence bookkeeping before the event is queued. If the UT phone delay
        /// handler asks for this call to be delayed, the method returns without queuing, and
        /// OnCallStatusConnectionCleared_Event is not fed from here.
        /// </summary>
        public void CallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][CallStatusConnectionCleared_Event]");
            if (CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.UTCallNeedToDelay(result.dropCallID))
            {
                return;
            }
            bool IsFinalAction = false;
            clsConferenceCallData.SequenceInfo oSequence = new CA.DataAccess.clsConferenceCallData.SequenceInfo();

            // The sequence entry for the dropped call is removed. If it existed and was
            // ServiceInitiated, the sequence check is started and treated as the final action, so
            // the fail/reset branch below is skipped.
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.dropCallID, ref oSequence)
                && oSequence.EventType == CDataStrucCallStatusEvent.CallStatusEvent.ServiceInitiated)
            {
                this.StartConfSequenceCheck();
                IsFinalAction = true;
            }

            if (!IsFinalAction)
            {
                // While a conference start is in progress and this drop was not the final step, an
                // empty sequence list means the conference failed. Otherwise the check is reset so
                // that it waits for the remaining steps.
                if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                {
                    if (CDataBuffer.m_ConferenceData.ConferenceCallData.IsSequenceInfoEmpty())
                    {
                        StopConfSequenceCheckOnFail();
                    }
                    else
                    {
                        this.ResetConfSequenceCheck();
                    }
                }
            }

            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Cleared, result));
        }

        /// <summary>
        /// Cleans up after a dropped connection. It clears stale conference and listen-in markers,
        /// and ends two-way VM recording when the VM leg leaves. If the own extension released the
        /// call, it removes windows, tables and conference data. If another device released it, it
        /// turns the conference back into a talking call. Any exception is caught and logged, so
        /// state changed before the failure stays changed.
        /// </summary>
        public void OnCallStatusConnectionCleared_Event(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            try
            {
                this.ignoreListenInID = "";
                // The conference-failure and unexpected-end markers are reset only when they
                // belong to the dropped call, so markers held for other calls survive.
                if (CDataBuffer.m_ConferenceData.IsShowConfFailed
                    && CDataBuffer.m_ConferenceData.IsShowConfFailedID.Equals(result.dropCallID))
                {
                    CDataBuffer.m_ConferenceData.IsShowConfFailed = false;
                    CDataBuffer.m_ConferenceData.IsShowConfFailedID = "";
                }
                if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected
                    && CDataBuffer.m_ConferenceData.IsConfCallEndUnexpectedID.Equals(result.dropCallID))
                {
                    CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected = false;
                    CDataBuffer.m_ConferenceData.IsConfCallEndUnexpectedID = "";
                }

                bool isReturn = false;
                #region ListenIn Clear Connection
                // This block runs when this client is being listened in, or when its own listen-in
                // is active (flag set and monitoring device starting with "R"). It acts only if
                // the dropped call is the listened call.
                if (CClsCallControl.IsBeingListenedIn() || ((bool)CDataBuffer.pIsListenIn.First &&
                    ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("R")))
                {
                    if (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strCallId.Equals(result.dropCallID))
                    {
                        // A follow-up call-control request saved for after a listen-in is sent
                        // only when neither the releasing device nor the dropped number is the own
                        // extension, and the request type is not None. It is sent after a 1 second
                        // pause, using the stored call ID, caller ID, park device and VM transfer
                        // destination.
                        if (result.releasingDevice != CDataBuffer.strExt
                            && result.dropDiallingNumber != CDataBuffer.strExt
                            && (CEnum.ClearCallAfterListenIn)CCallControl.pClearListenIn.First != CEnum.ClearCallAfterListenIn.None)
                        {
                            System.Threading.Thread.Sleep(1000);
                            this.myCA.DispatchSubsequentCallControlRequest((CEnum.RQ_CALL)((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).iCallRequest,
                            ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).strCallId,
                            ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).strCallerId,
                            ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).iParkDevice,
                            ((CCallControl.StCallControlReqAfterListenInParam)CCallControl.pClearListenIn.Second).strVMTransferDest);
                        }
                        // isReturn marks that this drop ended a listen-in. It is later passed
                        // negated as the third argument of UpdateCallControlInfo. The pending
                        // request is reset to None so it cannot be sent twice.
                        isReturn = true;
                        CCallControl.pClearListenIn.First = CEnum.ClearCallAfterListenIn.None;
                    }
                }
                #endregion

                // In personal-plus mode on a client that is not in server mode, the own extension
                // releasing a call sets the login call state back to Idle.
                if (result.releasingDevice.ToString() == CDataBuffer.strExt && CDataBuffer.CurrentCAMode == CEnum.CAMode.personalplus
                    && !CDataBuffer.boIsServerMode && CDataBuffer.strLoginCallState != "Idle")
                {
                    CDataBuffer.strLoginCallState = "Idle";
                }

                // A VM number that releases its own connection, on a call whose extension is not a
                // VM, ends two-way recording. The dialling number is filtered before the VM check.
                string diallingNo = CClsCallControl.GetCallControlInstance().FilterVMCallerID(result.dropDiallingNumber);
                if (CClsCallControl.GetCallControlInstance().IsFromVM(diallingNo))
                {
                    if (result.dropDiallingNumber == result.releasingDevice)
                    {
                        System.Data.DataRow drON = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                        if (drON != null && !CClsCallControl.GetCallControlInstance().IsFromVM(drON["dcCallExtension"].ToString()))
                        {
                            if (CClsCallControl.GetCallControlInstance().listConferenceList.Count != 0)
                            {
                                // Only the first conference entry with this dialling number is
                                // removed. The break is required because List.Remove inside a
                                // foreach over the same list would make the next iteration throw.
                                foreach (ConferenceList p in CClsCallControl.GetCallControlInstance().listConferenceList)
                                {
                                    if (p.diallingNo == diallingNo)
                                    {
                                        CClsCallControl.GetCallControlInstance().listConferenceList.Remove(p);
                                        break;
                                    }
                                }
                            }

                            // For a call with an open window, recording is switched back on, and
                            // the conference list and call mode are cleared.
                            if (htActiveCalls.Contains(result.dropCallID))
                            {
                                ((CCallControl)htActiveCalls[result.dropCallID]).StartOrStopVMRecording(true);
                                CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                            }

                            if (this.myConsole != null)
                            {
                                this.myConsole.UpdateTwoWayRecord(result.dropCallID, true);
                            }

                            // If this call was the two-way recording caller, the conference is
                            // prepared again for that caller and the stored ID is emptied.
                            if (result.dropCallID == CDataBuffer.str2WayRecCallerID)
                            {
                                CClsCallControl.GetCallControlInstance().PrepareConference(CDataBuffer.str2WayRecCallerID, "", true);
                                CDataBuffer.str2WayRecCallerID = string.Empty;
                            }
                            CDataBuffer.pIsListenIn.First = false;
                            // The early return skips all later cleanup, including the hang-up
                            // retrieval and the text memo refresh at the end.
                            return;
                        }
                    }
                }

                CDataBuffer.bIsCallBack = false;
                CDataBuffer.strCallBackNumber = "";

                // The last consultation-hold ID is forgotten when that call drops, so later logic
                // does not refer to a call that no longer exists.
                if (result.dropCallID == CDataBuffer.strLastCHold)
                {
                    CDataBuffer.strLastCHold = String.Empty;
                }

                // An ICD group call check in progress is ended for any drop that gets this far.
                if (myCA.getICDGroupCallStatus())
                {
                    myCA.ICDGroup_CallChecked(false);
                }

                // Cleanup for a connection released by the own extension.
                if (result.releasingDevice.ToString() == CDataBuffer.strExt)
                {
                    #region "Determine Call is Released by Own Extention"
                    LoggerIF.CDebugLog.writeInfo("[Start] CallStatusConnectionCleared_Event called.");
                    CDataBuffer.strCallState = result.callStatus.ToString();

                    CDataBuffer.bIsCalltoVM = false;
                    string strCallExtension = "";
                    string strParkDevice = null;

                    // The call is looked up in the incoming table first, then in the active table.
                    // The text memo reminder for its extension is closed with false for an
                    // incoming call and true for an active one.
                    DataRow drFind = CClsCallControl.dtblIncomingCall.Rows.Find(result.dropCallID);

                    if (drFind != null)
                    {
                        strCallExtension = drFind["dcCallExtension"].ToString();
                        CClsCallControl.GetCallControlInstance().CloseTextMemoReminder(strCallExtension, false);
                    }
                    else
                    {
                        drFind = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                        if (drFind != null)
                        {
                            strCallExtension = drFind["dcCallExtension"].ToString();
                            CClsCallControl.GetCallControlInstance().CloseTextMemoReminder(strCallExtension, true);

                            // When the dropped call was a consultation hold, or was on Hold on a
                            // System or OKina port, the current Talking call gets "Talking" as its
                            // previous state. Its ID is kept in strParkDevice so it is refreshed
                            // with the dropped call below.
                            if (drFind["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString())
                                || ((CDataBuffer.Port_Type == CDataStrucMain.PortType.System || CDataBuffer.Port_Type == CDataStrucMain.PortType.OKina)
                                && drFind["dcCallState"].Equals("Hold")))
                            {
                                strParkDevice = CClsCallControl.FindSpecificCallType("Talking");
                                if (!string.IsNullOrEmpty(strParkDevice))
                                {
                                    DataRow drCall = CClsCallControl.dtblActiveCall.Rows.Find(strParkDevice);
                                    drCall["dcPrevCallState"] = "Talking";
                                    drCall.AcceptChanges();
                                }
                            }
                        }
                    }

                    // bIsHoldingEnd records whether the drop ended a hold, and the hold flag is
                    // cleared.
                    if (CDataBuffer.bIsHold)
                    {
                        CDataBuffer.bIsHoldingEnd = true;
                        CDataBuffer.bIsHold = false;
                    }
                    else
                    {
                        CDataBuffer.bIsHoldingEnd = false;
                    }

                    CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.dropCallID);

                    // Web pop-ups are closed for every call whose state is now Idle. The IDs are
                    // gathered first and closed in a second loop, so htWeb is not being enumerated
                    // while the closes run.
                    if (CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID) != null)
                    {
                        if (CClsCallControl.htWeb.Count > 0)
                        {
                            List<string> checkCall = new List<string>();

                            foreach (DictionaryEntry p in CClsCallControl.htWeb)
                            {
                                String strState = CClsCallControl.GetCallControlInstance().FindSelectedCallState(p.Key.ToString());
                                if (strState.Equals("Idle"))
                                {
                                    checkCall.Add(p.Key.ToString());
                                }
                            }

                            foreach (String strID in checkCall)
                            {
                                CClsCallControl.GetCallControlInstance().CloseWebPopUp(strID);
                            }

                            checkCall.Clear();
                        }
                    }

                    // A false result refreshes the dropped call, plus the Talking call noted above
                    // if there is one. A true result tears down the incoming-call window: close,
                    // dispose, a status-changed notification, then removal from htIncomingCalls
                    // and from the console.
                    if (!CClsCallControl.GetCallControlInstance().CallStatusConnectionClearedResult(result))
                    {
                        this.UpdateCallControlInfo(result.dropCallID, false);
                        if (!string.IsNullOrEmpty(strParkDevice))
                        {
                            this.UpdateCallControlInfo(strParkDevice, false);
                        }
                    }
                    else
                    {
                        if (htIncomingCalls.Count > 0 && htIncomingCalls.ContainsKey(result.dropCallID))
                        {
                            ((CCallControl_IncomingCall)htIncomingCalls[result.dropCallID]).Close();
                            ((CCallControl_IncomingCall)htIncomingCalls[result.dropCallID]).Dispose();
                            ((CCallControl_IncomingCall)htIncomingCalls[result.dropCallID]).InvokeCallStatusChangedEvent(true);
                            htIncomingCalls.Remove(result.dropCallID);
                            if (this.myConsole != null)
                            {
                                this.myConsole.RemoveCallRow(result.dropCallID);
                            }
                        }
                    }


                    this.Conference_ConnectionClearedEvent(result);

                    if (CDataBuffer.strDoorphoneCallID == result.dropCallID)
                    {
                        myCA.UnsetDoorphoneButton();
                    }

                    if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
                    {
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                    }

                    CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.dropCallID);

                    // Conference data is cleared using the first Hold call for which
                    // ClearConferenceData succeeds. If the search returns null, the dropped call
                    // ID is used instead.
                    if (CClsCallControl.dtblConferenceCall.Rows.Count > 0)
                    {
                        if (CClsCallControl.dtblActiveCall.Rows.Count > 0)
                        {
                            DataRow[] drs = CClsCallControl.SearchForRow(CEnum.DataTableType.ActiveCallData,
                                             "dcCallState", "Hold");
                            if (drs != null)
                            {
                                foreach (DataRow dr in drs)
                                {
                                    if (CClsCallControl.ClearConferenceData(dr["id"].ToString()))
                                    {
                                        LoggerIF.CDebugLog.writeInfo("[CMain - CallStatusConnectionCleared_Event] Success clear conference data with using hold ID");
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (CClsCallControl.ClearConferenceData(result.dropCallID))
                                {
                                    LoggerIF.CDebugLog.writeInfo("[CMain - CallStatusConnectionCleared_Event] Success clear conference data with using hold ID");
                                }
                            }
                        }
                        else
                        {
                            CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                            CClsCallControl.dtblConferenceCall.Rows.Clear();
                        }
                    }
                    else
                    {
                        CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                        CDataBuffer.b2WayRec = false;
                    }


                    UpdateRetrieveButton();
                    UpdateSplitCallButton();

                    // The operation tool strip is re-enabled only once both the active and the
                    // incoming tables are empty.
                    if ((CClsCallControl.dtblActiveCall.Rows.Count == 0) && (CClsCallControl.dtblIncomingCall.Rows.Count == 0))
                    {
                        myCA.UpdateOperationToolStrip(true);
                    }

                    UpdateLongDistanceCall(result.dropCallID);

                    // This client's own listen-in flag is lowered when the listened call was the
                    // one that dropped.
                    if ((bool)CDataBuffer.pIsListenIn.First)
                    {
                        CDataBuffer.StIsListenInParam p = (CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second;
                        if (p.strCallId.Equals(result.dropCallID))
                        {
                            CDataBuffer.pIsListenIn.First = false;
                        }
                    }
                    #endregion
                }
                else
                {
                    // Cleanup for a connection released by a device other than the own extension.
                    bool isCallUpdated = false;
                    if (result.releasingDevice != CDataBuffer.strExt)
                    {
                        if (this.myConsole != null)
                        {
                            if (CDataBuffer.b2WayRec)
                            {
                                if (htActiveCalls.Contains(result.dropCallID))
                                {
                                    this.myConsole.UpdateTwoWayRecord(result.dropCallID, true);
                                }
                            }
                        }

                        bool isFinalAction = false;
                        // ConferenceToTalking matches the leaving party by dialling number, or by
                        // device number when the dialling number is empty. isFinalAction makes the
                        // method return at once, which also skips the end log after the catch.
                        if (result.dropDiallingNumber != "")
                        {
                            isCallUpdated = CClsCallControl.GetCallControlInstance().ConferenceToTalking(result.dropCallID, result.dropDiallingNumber, out isFinalAction);
                        }
                        else
                        {
                            isCallUpdated = CClsCallControl.GetCallControlInstance().ConferenceToTalking(result.dropCallID, result.dropDeviceNo.ToString(), out isFinalAction);
                        }

                        if (isFinalAction)
                        {
                            return;
                        }

                        // A successful conference-to-talking change does a partial refresh,
                        // passing false as the third argument when the drop ended a listen-in.
                        // Otherwise the call gets a full refresh and its console row is redrawn
                        // from the active table.
                        if (isCallUpdated)
                        {
                            this.UpdateCallControlInfo(result.dropCallID, false, !isReturn);
                        }
                        else
                        {
                            this.UpdateCallControlInfo(result.dropCallID, true);
                            if (this.myConsole != null)
                            {
                                DataRow drFind = CClsCallControl.dtblActiveCall.Rows.Find(result.dropCallID);
                                if (drFind != null)
                                {
                                    this.myConsole.UpdateCallRow(drFind);
                                }
                            }
                        }
                    }
                    else if ((CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE)
                            || (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE)
                            || (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE))
                    {
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                        CClsCallControl.dtblConferenceCall.Rows.Clear();
                        CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
                    }
                }

                // If the dropped call was marked for hang-up, the previous call is retrieved on
                // the own extension after a 500 ms pause, and the marker is emptied.
                if (result.dropCallID == CDataBuffer.HangUpCallerID)
                {
                    System.Threading.Thread.Sleep(500);
                    CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt, CDataBuffer.strPrevCallID);
                    CDataBuffer.HangUpCallerID = "";
                }
                // Any open text memo form is brought back to the front after the call windows
                // change.
                if (CCallControl.frmTextMemo != null)
                {
                    CCallControl.frmTextMemo.BringToFront();
                    CCallControl.frmTextMemo.Focus();
                    CCallControl.frmTextMemo.Show();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-CallStatusConnectionCleared_Event]" + ex.Message.ToString());
            }

            LoggerIF.CDebugLog.writeInfo("[End] CallStatusConnectionCleared_Event called.");
        }
        #endregion

        #region "Diverted Event"
        /// <summary>
        /// Only enqueues the diverted event; the processing for this type is in
        /// OnCallStatusDiverted_Event.
        /// </summary>
        public void CallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.Diverted, result));
        }

        /// <summary>
        /// Handles a diverted call in one of two ways. When the call was parked, it clears the
        /// off-hook call and, once the call is Idle, shows the park dialog and console entry.
        /// Otherwise it removes the incoming window and records where the call was redirected in
        /// pRedirect. Media playback stops first, and events with an empty connect call ID are
        /// ignored.
        /// </summary>
        public void OnCallStatusDiverted_Event(CDataStrucCallStatusEvent.DivertedEvent result)
        {
            try
            {
                CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.connectCallID);
                string strOutsideCallerName = string.Empty;
                string strDivertedDevice = result.lastRedirectionDevice;
                if (result.connectCallID.ToString() != "")
                {
                    LoggerIF.CDebugLog.writeInfo("[Start] CallStatusDiverted_Event called.");
                    CDataBuffer.strCallState = result.callStatus.ToString();

                    DataRow drFind = null;

                    // The outside caller name from the active row is kept for later use as the
                    // fallback name in the console park entry.
                    if (CClsCallControl.dtblActiveCall != null)
                    {
                        drFind = CClsCallControl.dtblActiveCall.Rows.Find(result.connectCallID);
                        if (drFind != null)
                        {
                            strOutsideCallerName = drFind["dcOutsideCallerName"].ToString();
                        }
                    }

                    // When the event carries no redirection device, the incoming row's last
                    // redirect device is used instead.
                    drFind = CClsCallControl.dtblIncomingCall.Rows.Find(result.connectCallID);
                    if (drFind != null && string.IsNullOrEmpty(strDivertedDevice))
                    {
                        strDivertedDevice = drFind["dcLastRedirectDev"].ToString();
                    }

                    // Outside UT park, a nonzero park number for which IsDISA returns "15500" is
                    // reset to 0. This stops the event from being handled as a park below.
                    if (result.eventCause != CDataStrucCallStatusEvent.EventCause.UTPark && result.parkedDevNo != 0
                        && CClsCallControl.GetCallControlInstance().IsDISA(result.parkedDevNo).Equals("15500"))
                    {
                        result.parkedDevNo = 0;
                    }

                    CClsCallControl.GetCallControlInstance().CallStatusDivertedResult(result);
                    // Because && binds tighter than ||, the refresh happens when the cause is not
                    // NewCall and the status is not RouteRequest, or when the cause is DSSD_CA.
                    // For example, a NewCall event in a Talking state is not refreshed, while a
                    // DSSD_CA event always is.
                    if (result.eventCause != CDataStrucCallStatusEvent.EventCause.NewCall
                        && result.callStatus != CDataStrucCallStatusEvent.CallStatus.RouteRequest
                        || result.eventCause == CDataStrucCallStatusEvent.EventCause.DSSD_CA)
                    {
                        this.UpdateCallControlInfo(result.connectCallID, false);
                    }

                    result.parkedDevNo.ToString();
                    if (result.parkedDevNo.ToString() != "0")
                    {
                        // On a park, any call in OffHook state on the own extension is cleared,
                        // except on SIP ports.
                        string strHoldingCallID = CClsCallControl.FindSpecificCallType("OffHook");
                        if (!string.IsNullOrEmpty(strHoldingCallID))
                        {
                            if (CDataBuffer.Port_Type != CDataStrucMain.PortType.SIP)
                            {
                                CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strHoldingCallID, ref iReqID);
                            }
                        }

                        // The park dialog and console entry are produced only once the diverted
                        // call has reached Idle.
                        if (result.callStatus.ToString() == "Idle")
                        {
                            CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.connectCallID);
                            CParkCall frmParkCall = new CParkCall(result.parkedDevNo);

                            // Each park dialog is keyed by the table's current count. For example,
                            // with two stored dialogs the new one gets key 2.
                            htParkedCall.Add(htParkedCall.Count, frmParkCall);

                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console ||
                                CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                            {
                                String strDiallingNo = "";
                                // The other party is taken as the caller when the own extension
                                // was called, and as the called device otherwise. It is then
                                // mapped through GetSxdpMasterExtension before the name lookup.
                                if (result.calledDevice == CDataBuffer.strExt)
                                {
                                    strDiallingNo = CClsCallControl.GetSxdpMasterExtension(result.callingDevice);
                                }
                                else
                                {
                                    strDiallingNo = CClsCallControl.GetSxdpMasterExtension(result.calledDevice);
                                }

                                if (this.myConsole != null)
                                {
                                    String strCallerName = CClsCallControl.GetCallerName(strDiallingNo, "Phone", null);
                                    if (string.IsNullOrEmpty(strCallerName))
                                    {
                                        strCallerName = strOutsideCallerName;
                                    }
                                    myConsole.AddParkCall(CClsCallControl.GetParkAreaNum(result.parkedDevNo),
                                                            strCallerName, strDiallingNo, result.connectCallID);
                                }
                            }

                            CDataBuffer.AddParkCalledItem(result.connectCallID, result.parkedDevNo.ToString());
                            UpdateLongDistanceCall(result.connectCallID);
                            // ShowDialog blocks here until the user closes the park dialog. Only
                            // then is the dialog disposed.
                            frmParkCall.ShowDialog();
                            frmParkCall.Dispose();
                            frmParkCall = null;
                        }
                    }
                    else
                    {
                        // For a diversion that is not a park, the incoming-call window is closed
                        // and disposed, its status change is signalled, and it is removed from
                        // htIncomingCalls, the console and the web pop-ups.
                        if (htIncomingCalls.Count > 0 && htIncomingCalls.ContainsKey(result.connectCallID))
                        {
                            CClsCallControl.GetCallControlInstance().CloseTextMemoReminder(result.callingDevice, false);
                            CCallControl_IncomingCall frmIncomingCall = (CCallControl_IncomingCall)htIncomingCalls[result.connectCallID];
                            frmIncomingCall.Close();
                            frmIncomingCall.Dispose();
                            frmIncomingCall.InvokeCallStatusChangedEvent(true);
                            htIncomingCalls.Remove(result.connectCallID);
                            if (this.myConsole != null)
                            {
                                this.myConsole.RemoveCallRow(result.connectCallID);
                            }
                            CClsCallControl.GetCallControlInstance().CloseWebPopUp(result.connectCallID);
                            UpdateLongDistanceCall(result.connectCallID);
                        }
                        // pRedirect is reset on every non-park diversion. It holds the pair (call
                        // ID, diverted device) only when a diverted device is known, and stays
                        // null otherwise.
                        pRedirect = null;
                        if (!string.IsNullOrEmpty(strDivertedDevice))
                        {
                            pRedirect = new Pair();
                            pRedirect.First = result.connectCallID;
                            pRedirect.Second = strDivertedDevice;
                        }
                    }

                    LoggerIF.CDebugLog.writeInfo("[End] CallStatusDiverted_Event called.");
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the debug log rather than the error log, and the event
                // is dropped without rethrowing.
                LoggerIF.CDebugLog.writeError("[CallStatusDiverted_Event]" + ex.Message.ToString());
            }
        }
        #endregion
        #endregion
    }
}
