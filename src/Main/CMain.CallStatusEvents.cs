/*
 * Handles the call-status events Established, Failed, Held, Delivered and Originated for the main
 * form. Each event has two methods: a plain one that does conference bookkeeping and pushes a
 * CallEvent onto m_CallEventQueue, and an On* counterpart that takes the same event type and
 * updates call state, windows and toolbars. Both sides share the static CDataBuffer fields (own
 * extension, call state, voice-mail and transfer flags, conference data), the active and incoming
 * call tables in CClsCallControl, and the form's window tables htIncomingCalls and htActiveCalls.
 * Conference start is tracked through sequence entries: Originated re-adds the entry that
 * Delivered or Failed later removes, and Established or Delivered stop the check. Conference rows
 * get dcHistoryStartTime when Delivered or Originated arrives, and Established turns that into
 * dcRingEndTime.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using LoggerIF;
using GlobalData.DataStructure;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.DataAccess;
using CA.CallControl;
using CA.TextMemo;
using CA.CAConsole;
using CA.Common;
using CA.Ldap;
using Components.CForm;
using System.Linq;
using System.Web;
using GlobalData;

namespace CA.Main
{
    /// <summary>
    /// Purpose: Provide main interface for callcontrol module.
    /// </summary>
    public partial class CMain : CABaseForm
    {
        #region CallStatusEvent
        #region CallStatusEstablished
        #region Public Method
        /// <summary>
        /// Before queuing, a call with no conference or broadcast group stops the conference
        /// sequence check. A conference or broadcast call instead gets its ring duration written
        /// into its active-call row. GetRingTime receives the dcHistoryStartTime string stored by
        /// the Delivered or Originated method and the current time. The event is queued in both
        /// cases.
        /// </summary>
        public void CallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusEstablished_Event]");
            if (result.confGroupNo == 0 && result.broadcastGroupNo == 0)
            {
                StopConfSequenceCheckOnEstablishedEvent();
            }
            else
            {
                /// Bug 33439: set the conference ring time to "ring to establish".
                System.Data.DataRow newDataRow = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);
                // Rows.Find returns null when no active-call row has this connection ID, and then
                // no ring time is recorded.
                if (newDataRow != null)
                {
                    string strStartDT = newDataRow["dcHistoryStartTime"].ToString();
                    newDataRow["dcRingEndTime"] = CallControl.CClsCallControl.GetCallControlInstance().GetRingTime(strStartDT, DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now));
                    // AcceptChanges commits the new dcRingEndTime so the row does not stay in the
                    // Modified state.
                    newDataRow.AcceptChanges();
                    newDataRow = null;
                }
            }
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Established, result));
        }
        /// <summary>
        /// Runs in stages. It reports an LDAP make-call result when this extension placed the call.
        /// For calls not placed by the system ID, it updates call state, the web pop-up,
        /// incoming-call windows and conference flags. Finally it plays any pending
        /// leave-voice-mail or record-voice-mail DTMF sequence into the new connection. Any
        /// exception is logged, and the End log line is still written.
        /// </summary>
        public void OnCallStatusEstablished_Event(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusEstablished_Event called.");
            // Stays true unless the answered call's extension is reported by IsDISA with the
            // compared value. When it is cleared, no web pop-up opens for that answer.
            bool isCheckAvailableExtenion = true; //True - need check; False - not need check.
            try
            {
                // callingDevice matching our own extension means this client originated the call,
                // so the LDAP dial attempt is marked as successful.
                if (result.callingDevice.Equals(CDataBuffer.strExt))
                {
                    CDebugLog.writeInfo("[CallStatusEstablished_Event - LDAP Established call!");
                    CLdap.GetInstance().MakeCallResult(result.establishConnectCallID, true);
                }

                // Events whose calling device number is the system ID skip all UI and state work,
                // but the voice-mail DTMF blocks below still run for them.
                if (result.callingDeviceNumber != CDataBuffer.SystemID)
                {
                    CDataBuffer.strCallState = result.callStatus.ToString();
                    myCA.ICDGroupCheckStatus();

                    // Only when the call-control layer accepts the Established result is media
                    // playback stopped, the web pop-up offered, and the matching incoming-call
                    // window closed.
                    if (CClsCallControl.GetCallControlInstance().CallStatusEstablishedResult(result))
                    {
                        /// Stop media play when established UT Call
                        CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(result.establishConnectCallID, true);
                        System.Data.DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);

                        if (row != null)
                        {
                            string extension = row["dcCallExtension"].ToString();
                            string type = row["dcCallType"].ToString();
                            if (type == "Doorphone")
                            {
                                myCA.SetDoorphoneButton();
                            }
                            // The web pop-up is opened only for an answered call (cause
                            // AnswerCall), not for other reasons a connection becomes established.
                            if ((result.eventCause == CDataStrucCallStatusEvent.EventCause.AnswerCall))
                            {
                                if (!string.IsNullOrEmpty(extension))
                                {
                                    int deviceNo = 0;
                                    // A non-numeric extension leaves deviceNo at 0, which is what
                                    // IsDISA is then asked about.
                                    Int32.TryParse(extension, out deviceNo);
                                    if (CClsCallControl.GetCallControlInstance().IsDISA(deviceNo) == "15500")
                                        isCheckAvailableExtenion = false;
                                }
                                if (isCheckAvailableExtenion)
                                {
                                    CClsCallControl.GetCallControlInstance().OpenWebPopUp(extension, type, result.establishConnectCallID);
                                }
                            }
                        }
                        // The incoming-call window for the answered call is closed, disposed and
                        // removed, so later lookups by this connection ID no longer find a
                        // disposed form.
                        if (htIncomingCalls.Count > 0)
                        {
                            if (htIncomingCalls.Contains(result.establishConnectCallID))
                            {
                                ((CCallControl_IncomingCall)htIncomingCalls[result.establishConnectCallID]).Close();
                                ((CCallControl_IncomingCall)htIncomingCalls[result.establishConnectCallID]).Dispose();
                                if (htIncomingCalls.ContainsKey(result.establishConnectCallID))
                                {
                                    htIncomingCalls.Remove(result.establishConnectCallID);
                                }
                            }
                        }
                    }
                    // IsConfCallSucceed is set before UpdateCallControlInfo runs, and
                    // Conference_EstablishedEvent is called only after the call window has been
                    // refreshed.
                    if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
                    {
                        CDataBuffer.m_ConferenceData.IsConfCallSucceed = true;
                    }
                    UpdateCallControlInfo(result.establishConnectCallID, true, true);
                    UpdateRetrieveButton();

                    if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
                    {
                        Conference_EstablishedEvent(result);
                    }
                }

                // Leave-voice-mail flow. It sends "#6" and then the stored target extension as
                // DTMF on the established call. A row with a dcAssociatedDevice other than "0" or
                // "" is addressed by that device number with an empty extension; otherwise the
                // row's extension is used with pdn 0. For example, dcAssociatedDevice "1203" gives
                // _strExt "" and pdn 1203.
                if (CDataBuffer.bIsLeaveVM)
                {
                    System.Data.DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);
                    int pdn = 0;
                    if (row != null)
                    {
                        string _strExt = row["dcCallExtension"].ToString();
                        
                        if (row["dcAssociatedDevice"].ToString() != "0" && row["dcAssociatedDevice"].ToString() != "")
                        {
                            _strExt = "";
                            Int32.TryParse(row["dcAssociatedDevice"].ToString(), out pdn);
                        }
                        
                        CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, "#6"); 
                        CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, CDataBuffer.strLeaveVMExt);
                        // The flag is cleared only inside the row check, so it stays set when no
                        // active-call row is found for this connection.
                        CDataBuffer.bIsLeaveVM = false;
                    }
                }

                // Record-voice-mail flow. It sends the stored password and "#" when a password is
                // set. It then sends a two-digit menu choice that depends on the selected
                // voice-mail option. The device addressing follows the same dcAssociatedDevice
                // rule as the leave-voice-mail flow above.
                if (CDataBuffer.bIsRecordVM)
                {
                    System.Data.DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID);
                    int pdn = 0;
                    if (row != null)
                    {
                        string _strExt = row["dcCallExtension"].ToString();
                        
                        if (row["dcAssociatedDevice"].ToString() != "0" && row["dcAssociatedDevice"].ToString() != "")
                        {
                            _strExt = "";
                            Int32.TryParse(row["dcAssociatedDevice"].ToString(), out pdn);
                        }

                        if (!string.IsNullOrEmpty(CDataBuffer.strVMPassword))
                        {
                            CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, CDataBuffer.strVMPassword); ////enter password to start record VM
                            CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, "#");
                        }

                        VoiceMailController voiceMailController = new VoiceMailController();
                        VoiceMailGroup voiceMailOption;
                        // When no voice-mail option is selected, only the password digits (if any)
                        // are sent.
                        bool isVoiceMailSet = voiceMailController.TryGetSelectedVmOption(out voiceMailOption);
                        if (isVoiceMailSet)
                        {
                            // Only the UMGroup and VMGroup option types send extra digits.
                            // CentralizeVM, ManualInput and Empty send nothing after the password.
                            switch (voiceMailOption.Type)
                                {
                                    case VoiceMailController.VoiceMailType.CentralizeVM:
                                    break;
                                    case VoiceMailController.VoiceMailType.ManualInput:
                                    break;
                                    case VoiceMailController.VoiceMailType.Empty:
                                    break;
                                    case VoiceMailController.VoiceMailType.UMGroup:
                                        CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, "4"); //key4  record a new greeting, just check call whether or not to UM group
                                        CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, "1"); //key1  leave a standard greeting
                                    break;
                                    case VoiceMailController.VoiceMailType.VMGroup:
                                        CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, "3"); //key3  record a new audio message, just check call whether or not to SCGroup / PCGroup
                                        CClientEngineClientIF.SendDTMF(_strExt, pdn, result.establishConnectCallID, "1"); //key1  leave a voice mail 
                                    break;
                                }
                        }
                    }
                    
                    // Unlike bIsLeaveVM, this flag is cleared even when no active-call row was
                    // found.
                    CDataBuffer.bIsRecordVM = false;
                }
                // Refreshes the operation toolbar on every Established event that gets this far,
                // including system-originated calls.
                myCA.UpdateOperationToolStrip(false);
            }
            catch (Exception exception)
            {
                CErrorLog.writeError("[CMain -CallStatusEstablished_Event called]" + exception.Message.ToString());
            }
            CDebugLog.writeInfo("[End] CallStatusEstablished_Event called.");
        }
        #endregion
        #endregion
        #region CallStatusFailed
        #region Public Method
        /// <summary>
        /// Runs before queuing the Failed event. It feeds some failures on UnifiedTel
        /// MLT3B_P/MLT5B_P ports into the UT phone delay handler. While a conference has ended
        /// unexpectedly, it clears the failed connection. It also settles conference-start tracking
        /// when the failed call had a pending sequence entry. The event is queued only if none of
        /// this throws, because the push is inside the try block.
        /// </summary>
        public void CallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusFailed_Event]");
            try
            {
                // Failures where our own extension is the called device are not put into the UT
                // delay handler.
                if (CDataBuffer.strExt != result.calledDevice)
                {
                    if (CDataBuffer.Port_Type == CDataStrucMain.PortType.UnifiedTel_MLT3B_P || CDataBuffer.Port_Type == CDataStrucMain.PortType.UnifiedTel_MLT5B_P)
                    {
                        switch (result.callStatus)
                        {
                            case CDataStrucCallStatusEvent.CallStatus.ProgressIndication:
                            case CDataStrucCallStatusEvent.CallStatus.InvalidAddress:
                            case CDataStrucCallStatusEvent.CallStatus.Reorder:
                            case CDataStrucCallStatusEvent.CallStatus.NetworkReorder:
                                // Reorder is delayed only when no call is in the OffHook or
                                // Ringing state; the other three statuses are always delayed. For
                                // example, Reorder while another call is Ringing gives a non-empty
                                // FindSpecificCallType("Ringing"), so the item is not added;
                                // InvalidAddress is added regardless.
                                if (!(result.callStatus == CDataStrucCallStatusEvent.CallStatus.Reorder && (CClsCallControl.FindSpecificCallType("OffHook") != string.Empty || CClsCallControl.FindSpecificCallType("Ringing") != string.Empty)))
                                {
                                    CClsCallControl.GetCallControlInstance().UTPhoneDelayHandler.AddDelayItem(result.failedConnectCallID);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                int invokeIDNumber = 0;
                // Once a conference has been marked as ending unexpectedly, every later failed
                // connection is cleared from our extension. The ClearConnection invoke ID is
                // recorded in the conference data when the request is sent.
                if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected)
                {
                    invokeIDNumber = 0;
                    if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), ref invokeIDNumber))
                    {
                        CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(invokeIDNumber);
                    }
                }

                clsConferenceCallData.SequenceInfo seqInfo = new clsConferenceCallData.SequenceInfo();
                // RemoveSequenceInfo returns true only when this call ID had a pending sequence
                // entry, and it hands that entry back through seqInfo.
                if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.failedConnectCallID, ref seqInfo))
                {
                    /* Step 1: **************** Special handling start *******************
                       Special for a special situation,
                       Conference call successful, CM window should be opened automatically,
                       but because the conference call was started from Conf Management Dialog,
                       CM window will not be opened.
                       This is a bug of "Communication Assistant V3.0", record the related informations,
                       then call in Step 2. */
                    if (seqInfo.EventType == CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Originated &&
                        IsStartConfCallEventFromConfManagement())
                    {
                        // Setting IsConfCallStart here makes the Step 2 check below also true for
                        // this same event.
                        CDataBuffer.m_ConferenceData.IsConfCallStart = true;
                        ProcessConfCallOnFailedEvent(result);
                    }
                    /*  ******************** Special handling end **********************/
                    /* Step 2: 
                       if conference call start, handle info. */
                    if (CDataBuffer.m_ConferenceData.IsConfCallStart)
                    {
                        // With no sequence entries left, the conference start is treated as
                        // failed; otherwise the sequence check is reset for the entries that
                        // remain.
                        if (CDataBuffer.m_ConferenceData.ConferenceCallData.IsSequenceInfoEmpty())
                        {
                            /* No need to show confeence failed on remote failed event from conf management dialog.
                               Because this remote call is not loaded and will not be showen in CM window. */
                            if (!IsStartConfCallEventFromConfManagement())
                            {
                                /* CM may be closed after all ths calls are released.
                                   Need set flag "SysConferenceFailed == true" before CM is closed.
                                   So when conference call is release auto, CM is closed,
                                   then will not be reopen. */
                                CDataBuffer.m_ConferenceData.IsShowConfFailed = true;
                                CDataBuffer.m_ConferenceData.IsShowConfFailedID = result.failedConnectCallID;
                            }
                            ProcessConfCallOnFailedEvent(result);
                        }
                        else
                        {
                            ResetConfSequenceCheck();
                        }
                    }
                }

                m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Failed, result));
            }
            catch (Exception exception)
            {
                CErrorLog.writeError("[CMain] - CallStatusFailed_Event" + exception.Message.ToString());
            }
        }
        /// <summary>
        /// Resets the contact type and the transfer-ongoing flag, runs conference failure handling,
        /// and records the call state. It then filters Busy, COBusy and NotValid failures, many of
        /// which return early. Everything that gets through is passed to CallStatusFailedResult,
        /// the call window is refreshed, and the dial box is cleared.
        /// </summary>
        public void OnCallStatusFailed_Event(CDataStrucCallStatusEvent.FailedEvent result)
        {
            System.Data.DataRow rowbusy, rownvbusy;
            string MonitoringDevice;

            GlobalData.CData.strContactType = string.Empty;

            CDebugLog.writeInfo("[Start] CallStatusFailed_Event (" + result.callStatus.ToString() + ") called.");
            CDataBuffer.bTrasferOnGoing = false;
            try
            {
                Conference_FailedEvent(result);
                CDataBuffer.strCallState = result.callStatus.ToString();

                if (result.callingDeive.Equals(CDataBuffer.strExt))
                {
                    CDebugLog.writeInfo("[CallStatusFailed_Event] - LDAP Failed call!");
                    CLdap.GetInstance().MakeCallResult(result.failedConnectCallID, false);
                    ResetDialBoxFocus();
                }
                // Enum values are compared by their ToString names, which matches plain equality
                // for these members.
                if (result.callStatus.ToString() == CDataStrucCallStatusEvent.CallStatus.Busy.ToString())
                {
                    rowbusy = CClsCallControl.dtblActiveCall.Rows.Find(result.failedConnectCallID.ToString());
                    if (rowbusy != null)
                    {
                        // A Busy failure on a call whose row is already in COBusy is ignored
                        // completely, so the call window keeps its COBusy state.
                        if (rowbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.COBusy.ToString())//if previouly cobusy, then dont process
                        {
                            return;
                        }
                    }
                }
                // A COBusy failure on a row that exists and is not Ringing or OffHook only updates
                // the listen-in flag and returns. Otherwise it continues only when we are the
                // caller, the local connection is not Established, and the call ID is not the one
                // in ignoreListenInID; every other case returns.
                if (result.callStatus.ToString() == CDataStrucCallStatusEvent.CallStatus.COBusy.ToString())
                {
                    rownvbusy = CClsCallControl.dtblActiveCall.Rows.Find(result.failedConnectCallID.ToString());

                    if (rownvbusy != null && rownvbusy["dcCallState"].ToString() != CDataStrucCallStatusEvent.CallStatus.Ringing.ToString() && rownvbusy["dcCallState"].ToString() != CDataStrucCallStatusEvent.CallStatus.OffHook.ToString())
                    {
                        MonitoringDevice = string.Empty;
                        // GetMonitoringDevice returns an empty string when no device is being
                        // monitored, which skips the listen-in check.
                        if ((MonitoringDevice = CClsCallControl.GetMonitoringDevice()) != string.Empty)
                        {
                            if (rownvbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.Conferenced.ToString())
                            {
                                // The listen-in flag is cleared only when the failing party is the
                                // monitored device, matched by the called device or by the failed
                                // connection's device number.
                                if (result.calledDevice == MonitoringDevice || result.failedConnectDevNo.ToString() == MonitoringDevice)
                                {
                                    CDataBuffer.pIsListenIn.First = false;
                                }
                            }
                        }

                        // CancelEdit discards any uncommitted edit on the row; the row itself is
                        // left in the table.
                        rownvbusy.CancelEdit();
                        rownvbusy = null;   //bug392,not only send ECO, after 1.5s, will receive nonexist && changeintiatied news about candidate, then ignore is ok

                        return;
                    }
                    else
                    {
                        if (result.callingDeive == CDataBuffer.strExt)
                        {
                            if (result.localConnectionInfo == CDataStrucMain.LocalConnectionState.Establish || (!String.IsNullOrEmpty(ignoreListenInID) && ignoreListenInID.Equals(result.failedConnectCallID)))
                            {
                                return;
                            }
                        }
                        else
                        {
                            ///When other user is in conference(Broadcast), a external call is made simulaneously 
                            ///or the call is made to an inter-locked device
                            return;
                        }
                    }
                }
                else if (result.callStatus.ToString() == CDataStrucCallStatusEvent.CallStatus.NotValid.ToString())
                {
                    #region Relocate CM windows

                    // NotValid failures. An empty active-call table just logs and returns. A found
                    // row on a non-UTPhoneBasic port that is not OffHook or Ringing returns early:
                    // either from the synthetic-clear path below, or when the row is neither
                    // Conferenced nor in a consultation Hold. Rows not found, OffHook or Ringing
                    // rows, UTPhoneBasic ports, and Conferenced or consultation-Hold calls with no
                    // matching conference-list entry fall through to the generic handling.
                    if (CClsCallControl.dtblActiveCall.Rows.Count > 0)
                    {
                        /// If failed ConnID exists in active call, just check the call Remote Operation Treatment(ROT)
                        rownvbusy = CClsCallControl.dtblActiveCall.Rows.Find(result.failedConnectCallID);
                        if (rownvbusy != null)
                        {
                            // On the UTPhoneBasic port type the whole check is skipped and the
                            // failure is handled generically.
                            if (!(rownvbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.OffHook.ToString()) && !(rownvbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.Ringing.ToString())
                                && CDataBuffer.Port_Type != CDataStrucMain.PortType.UTPhoneBasic)
                            {
                                /// For Call which is performed ROT, MakeConference/ListenIn it will be failed, then part of CM windows may be showned funny
                                /// So make the call in active call(call is in "Conferenced" state) normally
                                if (rownvbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.Conferenced.ToString() ||
                                    (rownvbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.Hold.ToString() && 
                                     rownvbusy["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString()))
                                {
                                   MonitoringDevice = string.Empty;
                                    if ((MonitoringDevice = CClsCallControl.GetMonitoringDevice()) != string.Empty)
                                    {
                                        if (rownvbusy["dcCallState"].ToString() == CDataStrucCallStatusEvent.CallStatus.Conferenced.ToString())
                                        {
                                            if (result.calledDevice == MonitoringDevice || result.failedConnectDevNo.ToString() == MonitoringDevice)
                                            {
                                                CDataBuffer.pIsListenIn.First = false;
                                            }
                                        }
                                    }

                                    System.Collections.Generic.List<ConferenceList> findResult = null;
                                    
                                    // FindAll returns an empty list, not null, when no
                                    // conference-list entry dials the failing device.
                                    findResult = CClsCallControl.GetCallControlInstance().listConferenceList.FindAll(conferenceList => conferenceList.diallingNo == result.faillingDevice);

                                    if (findResult.Count > 0)
                                    {
                                        // A matching conference participant is turned into a
                                        // synthetic ConnectionCleared event and handled at once.
                                        // It gets device number 0, status CallStatus_Unknown and
                                        // local state Clear, and the failing device is set as the
                                        // releasing device.
                                        CDataStrucCallStatusEvent.ConnectionClearedEvent ConnectionCleared = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
                                        ConnectionCleared.dropCallID = result.failedConnectCallID;
                                        ConnectionCleared.dropDeviceNo = 0;
                                        ConnectionCleared.dropDiallingNumber = result.failedConnectDiallingNumber;
                                        ConnectionCleared.callStatus = CDataStrucCallStatusEvent.CallStatus.CallStatus_Unknown;
                                        ConnectionCleared.localConnectionInfo = CDataStrucMain.LocalConnectionState.Clear;
                                        ConnectionCleared.releasingDevice = result.faillingDevice;
                                        CallStatusConnectionCleared_Event(ConnectionCleared);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Calls in states other than Conferenced or consultation Hold
                                    // are left untouched here.
                                    CDebugLog.writeInfo("[Start] CallStatusFailed_Event-ROT called.");
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        CDebugLog.writeInfo("[Start] CallStatusFailed_Event-ROT called.");
                        return;
                    }
                    #endregion
                }

                // Reached by every status other than Busy-after-COBusy, by the COBusy cases that
                // passed the checks above, and by NotValid cases that fell through.
                CDebugLog.writeInfo("[Start] CallStatusFailed_Event-NotValid called.");
                
                CClsCallControl.GetCallControlInstance().CallStatusFailedResult(result);
                UpdateCallControlInfo(result.failedConnectCallID, false);
                
                CDebugLog.writeInfo("[End] CallStatusFailed_Event (" + result.callStatus.ToString() + ") called.");

                // myCA is checked for null here, unlike the other uses of myCA in this method.
                if (myCA != null)
                    myCA.ClearDialBox();
            }
            catch (Exception exception)
            {
                CErrorLog.writeError("[CMain] - CallStatusFailed_Event" + exception.Message.ToString());
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// When the conference was started from the conference-management dialog, the end is marked
        /// unexpected with this call ID. That makes CallStatusFailed_Event clear later failed
        /// connections as well. The sequence check is always stopped. For the listed causes, the
        /// failed connection is also cleared from our extension and the request's invoke ID is
        /// recorded. Other causes get no further action.
        /// </summary>
        private void ProcessConfCallOnFailedEvent(CDataStrucCallStatusEvent.FailedEvent result)
        {
            if (IsStartConfCallEventFromConfManagement())
            {
                CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected = true;
                CDataBuffer.m_ConferenceData.IsConfCallEndUnexpectedID = result.failedConnectCallID;
            }

            StopConfSequenceCheckOnFail();

            if (IsStartConfCallEventFromConfManagement())
            {
                int invokeIDNumber = 0;
                switch (result.eventCause)
                {
                    case CDataStrucCallStatusEvent.EventCause.DestinationBusy:
                    case CDataStrucCallStatusEvent.EventCause.DestinationNotObtainable:
                    case CDataStrucCallStatusEvent.EventCause.CallFailed:
                    case CDataStrucCallStatusEvent.EventCause.DestinationOutOfOrder:
                    case CDataStrucCallStatusEvent.EventCause.TimerExpiration:
                    case CDataStrucCallStatusEvent.EventCause.QueueFull:
                        // invokeIDNumber is reset before each request because ClearConnection
                        // returns the new ID through the ref parameter.
                        invokeIDNumber = 0;
                        if (CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), ref invokeIDNumber))
                        {
                            CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(invokeIDNumber);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #endregion
        #region CallStatusHeld
        #region Public Method
        /// <summary>
        /// Held events need no bookkeeping before queuing; all work happens in
        /// OnCallStatusHeld_Event.
        /// </summary>
        public void CallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result)
        {
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Held, result));
        }
        /// <summary>
        /// Logs the held details and upgrades transfer and conference holds made by this client to
        /// hold type CA. If the held party's dialling number is our own extension, call control
        /// records the hold and the window is refreshed. Otherwise it is a remote hold: the
        /// active-call row is marked held, the talking window's buttons are disabled and the
        /// console row is updated. In both cases a CA hold can bring up the main screen when pop-up
        /// is enabled.
        /// </summary>
        public void OnCallStatusHeld_Event(CDataStrucCallStatusEvent.HeldEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusHeld_Event called.");
            
            CDebugLog.writeInfo("[Held] HeldID: " + result.heldConnectionCallID);
            CDebugLog.writeInfo("[Held] HeldNo: " + result.heldConnectionDiallingNumber);
            CDebugLog.writeInfo("[Held] HeldDevice: " + result.heldConnectionDeviceNumber);
            CDebugLog.writeInfo("[Held] HeldType: " + result.holdType.ToString());
            CDebugLog.writeInfo("[Held] localConnectionInfo: " + result.localConnectionInfo.ToString());

            CEnum.UTHoldType utHoldType = CClsCallControl.GetCallControlInstance().GetUTHoldType(result.heldConnectionCallID);
            // For example, a UT hold type of ConferenceHoldByCA turns enumHoldType into CA, while
            // any other UT hold type keeps the value from the event.
            result.enumHoldType = (utHoldType == CEnum.UTHoldType.TransferHoldByCA || utHoldType == CEnum.UTHoldType.ConferenceHoldByCA)?
                                       CDataStrucCallStatusEvent.HoldType.CA : result.enumHoldType;

            if (result.heldConnectionDiallingNumber.Equals(CDataBuffer.strExt))
            {
                CDataBuffer.strCallState = "Hold";
                CClsCallControl.GetCallControlInstance().CallStatusHeldResult(result);
                UpdateCallControlInfo(result.heldConnectionCallID, false);
                if (result.enumHoldType.Equals(CDataStrucCallStatusEvent.HoldType.CA))
                {
                    // strLastCHold keeps the connection ID of the most recent CA hold on our own
                    // extension.
                    CDataBuffer.strLastCHold = result.heldConnectionCallID;
                    if (CDataBuffer.CallCtrlPopUpEnable)
                    {
                        // The main-screen handler is invoked directly with a null sender and empty
                        // event args to show the window.
                        this.MainScreen_Event(null, new System.EventArgs());
                        myCA.SetFocusToDialBox();
                    }
                }
            }
            else
            {
                System.Data.DataRow newDataRow = CClsCallControl.dtblActiveCall.Rows.Find(result.heldConnectionCallID);
                if (newDataRow != null)
                {
                    // The flag is stored as the string "True" (Boolean.TrueString) and committed
                    // at once.
                    newDataRow["dcIsHeld"] = Boolean.TrueString;
                    newDataRow.AcceptChanges();
                    if (htActiveCalls.Contains(result.heldConnectionCallID))
                    {
                        // bFlag false disables the talking-state buttons; UpdateTalkingWindow only
                        // acts when the row's state is "Talking".
                        UpdateTalkingWindow(result.heldConnectionCallID, newDataRow["dcCallState"].ToString(), false, false);
                        if (myConsole != null)
                            myConsole.UpdateCallRow(newDataRow);
                    }
                    /// Bug 264216 - If the call is transfer hold, the CM dialog should not be display.
                    if (myConsole != null && result.enumHoldType.Equals(CDataStrucCallStatusEvent.HoldType.CA))
                    {
                        if (CDataBuffer.CallCtrlPopUpEnable)
                            this.MainScreen_Event(null, new System.EventArgs());
                    }
                }
            }
            CDebugLog.writeInfo("[End] CallStatusHeld_Event called.");
        }
        /// <summary>
        /// Acts only when strCallStatus is "Talking"; any other status does nothing. bFlag enables
        /// or disables the talking-state buttons on the call's window in htActiveCalls. With bIsVM
        /// only SendDTMF is toggled. Otherwise the full set is toggled: WriteMemo is always
        /// enabled, the two voice-mail buttons follow CheckUTSupport(bFlag), and AutoRecordVM runs
        /// only when enabling. The status-changed event is raised in both cases. An absent window
        /// entry makes the cast call throw, which is caught and logged.
        /// </summary>
        public void UpdateTalkingWindow(string strCallID, string strCallStatus, bool bFlag, bool bIsVM)
        {
            try
            {
                    if (strCallStatus == "Talking")
                    {
                        ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.SendDTMF, bFlag);
                        if (!bIsVM)
                        {
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.SendEFA, bFlag);

                            //VM Auto Record
                            if (bFlag)
                                ((CCallControl)htActiveCalls[strCallID]).AutoRecordVM();

                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.RecToVM, CClsCallControl.CheckUTSupport(bFlag));
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.TransferToVM, CClsCallControl.CheckUTSupport(bFlag));

                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.ManualPark, bFlag);
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.AutoPark, bFlag);
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.MakeConference, bFlag);
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.HoldCall, bFlag);
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.TransferCall, bFlag);
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.WriteMemo, true);
                            ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlButton(CEnum.CallButton.CompactMode, bFlag);
                        }
                        ((CCallControl)htActiveCalls[strCallID]).InvokeCallStatusChangedEvent();
                    }
            }
            catch (Exception err)
            {
                CErrorLog.writeError("[CMain-UpdateTalkingWindow]" + err.Message.ToString());
            }

        }
        #endregion
        #endregion
        #region CallStatusDelivered
        #region Public Method
        /// <summary>
        /// call is ringing or opened for making an outbound call
        /// </summary>
        /// <param name="result"></param>
        public void CallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            // Before queuing, a Delivered event that removes this call's sequence entry while a
            // conference is starting stops the sequence check as successful. Conference or
            // broadcast calls also get dcHistoryStartTime stamped, which the Established method
            // later uses for the ring time.
            CDebugLog.writeInfo("[CMain][CallStatusDelivered_Event]");
            
            clsConferenceCallData.SequenceInfo seqInfo = new clsConferenceCallData.SequenceInfo();
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.connectionCallID, ref seqInfo) &&
                CDataBuffer.m_ConferenceData.IsConfCallStart)
            {
                /* Step 1: 
                   If Delivered event is the sequece is not the first event of sequece, stop sequence check. */
                StopConfSequenceCheckOnSuccess();
            }

            /* Step 2: 
             * begin recording the history call start time for Bug 33439 */
            if (result.confGroupNo !=0 || result.broadcastGroupNo !=0)
            {
                System.Data.DataRow newDataRow = CClsCallControl.dtblActiveCall.Rows.Find(result.connectionCallID);
                if (newDataRow != null)
                {
                    // The start time is stored with DateTime.Now.ToString(), so its format follows
                    // the current culture.
                    newDataRow["dcHistoryStartTime"] = System.DateTime.Now.ToString();
                    newDataRow.AcceptChanges();
                    newDataRow = null;
                }
            }

            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Delivered, result));
        }
        /// <summary>
        /// Clears a pending unscreened transfer that matches this call and records the call state.
        /// For calls not placed by the system ID, it takes one of two branches on
        /// CallStatusDeliveredResult. The true branch reads the incoming-call table, opens the web
        /// pop-up and may show a memo reminder. The false branch reads the active-call table,
        /// clears the dial box, reports LDAP success and suppresses the call-control pop-up. In
        /// console modes that suppression can restore the window from the system tray.
        /// </summary>
        public void OnCallStatusDelivered_Event(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            CDebugLog.writeInfo("[Start] CallStatusDelivered_Event called.");
            try
            {
                // The unscreened transfer is considered finished once its own connection reaches
                // Delivered.
                if (CDataBuffer.bTrasferOnGoing && CDataBuffer.strUnscreenedCallID.Equals(result.connectionCallID))
                {
                    CDataBuffer.bTrasferOnGoing = false;
                    CDataBuffer.strUnscreenedCallID = string.Empty;
                }
                CDataBuffer.strCallState = result.callStatus.ToString();
                DataRow row = null;
                string strExtension = "";
                string groupResult = "";
                string strType = "Phone";
                Point p = new Point();
                bool isNeedCallCtrlPopUp = true;
                if (result.callingDeviceNumber != CDataBuffer.SystemID)   // Call not originated by Cti server application
                {
                    if (CClsCallControl.GetCallControlInstance().CallStatusDeliveredResult(result))
                    {
                        // When CheckHeldCallStatus reports a held call, that call's window is
                        // refreshed and the buttons of the current Talking call are re-enabled,
                        // along with its console row.
                        if (CClsCallControl.GetCallControlInstance().CheckHeldCallStatus(result.connectionCallID))
                        {
                            UpdateCallControlInfo(result.connectionCallID, false);
                            System.Data.DataRow newDataRow = null;
                            string strCallId = CClsCallControl.FindSpecificCallType("Talking");
                            if (!String.IsNullOrEmpty(strCallId))
                            {
                                UpdateTalkingWindow(strCallId, "Talking", true, false);
                                if (myConsole != null)
                                {
                                    newDataRow = CClsCallControl.dtblActiveCall.Rows.Find(strCallId);
                                    myConsole.UpdateCallRow(newDataRow);
                                    newDataRow = null;
                                }
                            }
                        }
                        UpdateCallControlInfo(result.connectionCallID, result.eventCause.ToString());

                        row = CClsCallControl.dtblIncomingCall.Rows.Find(result.connectionCallID);
                        if (row != null)
                        {
                            strExtension = row["dcCallExtension"].ToString();
                            strType = row["dcCallType"].ToString();
                            CClsCallControl.GetCallControlInstance().OpenWebPopUp(strExtension, strType, result.connectionCallID);
                            DataRow dbLatestMemo = CClsCallControl.GetLatestMemo(strExtension);
                            // A reminder is created only when the extension's latest memo is
                            // non-empty and no reminder exists for that extension yet, so a repeat
                            // call from the same extension reuses nothing and shows nothing new.
                            if (dbLatestMemo != null && !String.IsNullOrEmpty(dbLatestMemo["Memo"].ToString()) &&
                                !htTxtMemoReminder.ContainsKey(strExtension))
                            {
                                txtMemoReminder = new CTextMemoReminder(dbLatestMemo);
                                htTxtMemoReminder.Add(strExtension, txtMemoReminder);

                                // When the text-memo form is already open for this extension, the
                                // new reminder is hidden instead of shown.
                                if (CCallControl.frmTextMemo != null && !CCallControl.frmTextMemo.IsDisposed &&
                                    CCallControl.frmTextMemo.strCallExt.Equals(strExtension))
                                {
                                    ((CTextMemoReminder)htTxtMemoReminder[strExtension]).Hide();
                                }
                                else
                                {
                                    p = this.GetWindowPosition(strExtension);
                                    if (myCA.m_FunctionKey != null)
                                    {
                                        Size tmpsize = ((CTextMemoReminder)htTxtMemoReminder[strExtension]).Size;
                                        // Size is a struct, so setting Height to 668 only affects
                                        // the size passed to the position adjustment; the reminder
                                        // form's own size is unchanged.
                                        tmpsize.Height = 668;
                                        myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref p, tmpsize);
                                    }
                                    ((CTextMemoReminder)htTxtMemoReminder[strExtension]).Location = p;
                                    ((CTextMemoReminder)htTxtMemoReminder[strExtension]).Show();
                                    // strLastTMRCallerID records the extension whose reminder was
                                    // shown last.
                                    CDataBuffer.strLastTMRCallerID = strExtension;
                                }
                            }
                        }
                        isNeedCallCtrlPopUp = true;
                    }
                    else
                    {
                        /// Remove from Test 6 part 3, per standard spec, "As soon as the Dial button is pressed, the Dial Box becomes clear"
                        ResetDialBoxFocus();
                        myCA.ICDGroup_CallChecked(true);
                        UpdateCallControlInfo(result.connectionCallID, false);
                        row = CClsCallControl.dtblActiveCall.Rows.Find(result.connectionCallID);
                        if (row != null)
                        {
                            strExtension = row["dcCallExtension"].ToString();
                            strType = row["dcCallType"].ToString();
                            groupResult = row["dcCallTrunkUsed"].ToString();
                            // Calls whose trunk is "External" get no web pop-up in this branch,
                            // but the LDAP result is still reported.
                            if (groupResult != "External")
                            {
                                CClsCallControl.GetCallControlInstance().OpenWebPopUp(strExtension, strType, result.connectionCallID);
                            }
                            CDebugLog.writeInfo("[CallStatusDelivered_Event] - LDAP Connected call!");
                            CLdap.GetInstance().MakeCallResult(result.connectionCallID, true);
                        }
                        isNeedCallCtrlPopUp = false;
                    }

                    if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
                    {
                        Conference_DeliveredEvent(result);
                    }
                    myCA.UpdateOperationToolStrip(false);
                }

                // In console and console-trial modes, only the false branch, where
                // isNeedCallCtrlPopUp is false, restores the window from the tray. This needs the
                // tray icon to be visible and pop-up to be enabled.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                {
                    if (!isNeedCallCtrlPopUp && newNotifyIcon.Visible && CDataBuffer.CallCtrlPopUpEnable)
                    {
                        restoreFromSysTray();
                    }
                }
            }
            catch (Exception exception)
            {
                CErrorLog.writeError("[CallStatusDelivered_Event] - " + exception.Message.ToString());
            }
            CDebugLog.writeInfo("[End] CallStatusDelivered_Event called.");
        }
        #endregion
        #endregion
        #region CallStatusOriginated
        #region Public Method
        /// <summary>
        /// When this call had a pending sequence entry and a conference is starting, the check is
        /// reset and the entry is re-added with type CallStatus_Originated. CallStatusFailed_Event
        /// looks for that type on a later failure of the same call. Conference or broadcast calls
        /// also get dcHistoryStartTime stamped before the event is queued.
        /// </summary>
        public void CallStatusOriginated_Event(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            CDebugLog.writeInfo("[CMain][CallStatusOriginated_Event]");

            clsConferenceCallData.SequenceInfo seqInfo = new clsConferenceCallData.SequenceInfo();
            if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveSequenceInfo(result.originConCallID, ref seqInfo) &&
                CDataBuffer.m_ConferenceData.IsConfCallStart)
            {
                ResetConfSequenceCheck();
                CDataBuffer.m_ConferenceData.ConferenceCallData.AddSequenceInfo(CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Originated, result.originConCallID);
            }

            if (result.confGroupNo != 0 || result.broadcastGroupNo != 0)
            {
                System.Data.DataRow newDataRow = CClsCallControl.dtblActiveCall.Rows.Find(result.originConCallID);
                if (newDataRow != null)
                {
                    newDataRow["dcHistoryStartTime"] = System.DateTime.Now.ToString();
                    newDataRow.AcceptChanges();
                    newDataRow = null;
                }
            }
            m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CallStatus_Originated, result));
        }
        #endregion
        #endregion
        #endregion
    }
}
