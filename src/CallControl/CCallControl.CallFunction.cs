/*
 * Routes clicks on the call-control window's toolbar buttons to telephony actions on the window's
 * call, and handles the window's closing, cleanup and keyboard shortcuts. CallFunction_Click looks
 * up the active-call row for CallID, then switches on the clicked button's name. Each action has
 * two button names, a "ts" one and a "tsb_" one, that share one case. Actions go either through
 * the CClsCallControl singleton or straight to CClientEngineClientIF with CDataBuffer.strExt, and
 * several write shared CDataBuffer fields such as iCallMode, HangUpCallerID, strPrevCallID and
 * strRetrieveCallID. ProcessCmdKey sets CDataBuffer.bCloseCallControl on Alt+F4, FormClosing uses
 * that flag to cancel one close, and FormClosed disposes toolbar images and saves the window
 * position.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CA;
using CA.DataAccess;
using CA.Main;
using CA.TextMemo;
using ClientEngine.DataStructure;
using Components.CDialog;
using GlobalData;
using GlobalData.DataStructure;
using LoggerIF;

#endregion

namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {
        #region 欄位


        #endregion

        #region CallFunction_Click

        /// <summary>
        /// Shared Click handler for every call-function toolbar button. It reads the current call's
        /// extension from the active-call table, then dispatches on the button's Name. Most cases
        /// log one info line and forward callID, sometimes after a precondition check that can take
        /// over the request instead of sending it directly.
        /// </summary>
        internal void CallFunction_Click(object sender, EventArgs e)
        {
            // Any exception thrown by any action, including a failed cast or parse below, is
            // caught at the end and only written to the error log. The user sees no dialog, except
            // for the record-VM failure message.
            try
            {
                // The cast assumes the sender is a ToolStripButton. Any other sender throws
                // InvalidCastException, which the outer catch logs, and no action runs.
                var btFunction = (ToolStripButton) sender;

                var callID = CallID;
                // Stays 0 unless the DTMF case finds an associated device on the call's row. No
                // other case reads it.
                var sTransferDeviceID = 0;

                // Rows.Find searches on the table's primary key. When callID has no row it returns
                // null, and strExtNum keeps whatever value an earlier click left in it.
                var sTalkingExtensions = CClsCallControl.dtblActiveCall.Rows.Find(callID);
                if (sTalkingExtensions != null)
                {
                    // strExtNum is a field, not a local, so this extension persists across clicks.
                    // The memo, DTMF, take-over and chat cases all read it.
                    strExtNum = sTalkingExtensions["dcCallExtension"].ToString();
                    var clsState = sTalkingExtensions["dcCallState"].ToString();
                }

                // Matching is on the exact, case-sensitive control name. A button whose name is
                // not listed falls through the switch and does nothing, not even a log line.
                switch (btFunction.Name)
                {
                    case "tsWriteMemo":
                    case "tsb_writeMemo":
                        CDebugLog.writeInfo("[CCallControl] Write memo");
                        // The memo form is opened only when none is open yet. A second click while
                        // a memo form exists only logs.
                        if (frmTextMemo == null)
                        {
                            CallWriteMemo(strExtNum, callID, false);
                        }
                        break;
                    case "tsSetCallBack":
                    case "tsb_SetCallBack":
                        CDebugLog.writeInfo("[CCallControl] Set call back");
                        CClsCallControl.SetCallBack(callID);
                        break;
                    case "tsCallByOverride":
                    case "tsb_callbyOverride":
                        CDebugLog.writeInfo("[CCallControl] Call by override");
                        CClsCallControl.CallByOverriden(callID);
                        break;
                    case "tsWaitSendCallWaiting":
                    case "tsb_callwaiting":
                        CDebugLog.writeInfo("[CCallControl] Wait and send call waiting tone");
                        CClsCallControl.CallWaitingTone(callID);
                        break;
                    case "tsHoldCall":
                    case "tsb_holdCall":
                        CDebugLog.writeInfo("[CCallControl] Put the call on hold");                        
                        // CheckPreCondition returns true when it has handled the request built by
                        // SetPreCondition. Only when it returns false is the hold sent directly,
                        // and iGenericReqID is passed by ref so the call can write a request id
                        // back into the field.
                        if (CheckPreCondition(true, true, SetPreCondition(CEnum.RQ_CALL.HoldCall, callID, string.Empty, 0, string.Empty)) == false)
                            ClientEngine.Controller.CClientEngineClientIF.HoldCall(CDataBuffer.strExt, callID, ref iGenericReqID);
                        break;
                    case "tsMakeConference":
                    case "tsb_makeConference":
                    
                        CDebugLog.writeInfo("[CCallControl] Make conference");
                        // The mode moves to initial-conference only from a non-conference mode.
                        // For example, TRANSFER becomes INTIALCONFERENCE, but a click while
                        // already in PRECONFERENCE or CONFERENCE keeps that mode, so a running
                        // conference setup is not restarted.
                        if (CDataBuffer.iCallMode != CEnum.CallMode.CALLMODE_PRECONFERENCE &&
                            CDataBuffer.iCallMode != CEnum.CallMode.CALLMODE_CONFERENCE)
                        {
                            CDataBuffer.iCallMode = (CEnum.CallMode.CALLMODE_INTIALCONFERENCE);
                        }

                        CClsCallControl.GetCallControlInstance().CallControlConferenceTask(callID);
                        break;
                    case "tsRetrieveCall":
                    case "tsb_retrieveCall":
                        CDebugLog.writeInfo("[CCallControl] Retrieve the call");
                        // Declared here for the whole retrieve case. It is assigned only in the
                        // non-consultation default branch further down.
                        string strTalkingCall;
                        // Retrieve takes one path when the call is in consultation hold and
                        // another when it is a plain held call. Within each path, the port type
                        // chooses the mechanism.
                        if (CClsCallControl.IsConsultationHold(callID))
                        {
                            // For these CSTA 3PCC and NEC port types, the way back to the held
                            // call depends on the call mode. It is either a phone button press or
                            // hanging up the other leg.
                            if (CDataBuffer.Port_Type == CDataStrucMain.PortType.CSTA_3PCC_4037 ||
                                CDataBuffer.Port_Type == CDataStrucMain.PortType.CSTA_3PCC_4035 ||
                                CDataBuffer.Port_Type == CDataStrucMain.PortType.CSTA_3PCC_4033 ||
                                CDataBuffer.Port_Type == CDataStrucMain.PortType.NEC_2400G ||
                                CDataBuffer.Port_Type == CDataStrucMain.PortType.NEC_9100G)
                            {
                                // In transfer or ready mode, retrieving is done by pressing the
                                // transfer button on the extension, not by a RetrieveCall request.
                                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER ||
                                    CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_READY)
                                {
                                    ClientEngine.Controller.CClientEngineClientIF.ButtonPress(CDataBuffer.strExt,
                                        ((int) ClientEngine.ClientEngine.BUTTON_PRESS.TRANSFER_BUTTON));
                                }
                                else if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE ||
                                         CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE ||
                                         CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE
                                    )
                                {
                                    // A conference mode with an empty conference list is treated
                                    // like transfer mode, so the transfer button is pressed as
                                    // well.
                                    if (CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0)
                                    {
                                        ClientEngine.Controller.CClientEngineClientIF.ButtonPress(
                                            CDataBuffer.strExt,
                                            ((int) ClientEngine.ClientEngine.BUTTON_PRESS.TRANSFER_BUTTON));
                                    }
                                    else
                                    {
                                        // With conference members present, the other leg is
                                        // dropped. Call states are searched in the fixed order
                                        // OffHook, Talking, Busy, NotValid, DND, and the first
                                        // match is hung up. For example, with no off-hook call but
                                        // a talking call "T1", T1 is hung up and callID is kept in
                                        // strPrevCallID.
                                        CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("OffHook");
                                        // An empty result means no call in this state exists, so
                                        // the next state in the order is tried.
                                        if (!CDataBuffer.HangUpCallerID.Equals(string.Empty))
                                        {
                                            CClsCallControl.GetCallControlInstance().HangUp(CDataBuffer.HangUpCallerID);
                                            // Records the held call being returned to, next to
                                            // HangUpCallerID, which names the call being dropped.
                                            CDataBuffer.strPrevCallID = callID;
                                        }
                                        else
                                        {
                                            CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Talking");
                                            if (!CDataBuffer.HangUpCallerID.Equals(string.Empty))
                                            {
                                                CClsCallControl.GetCallControlInstance()
                                                    .HangUp(CDataBuffer.HangUpCallerID);
                                                CDataBuffer.strPrevCallID = callID;
                                            }
                                            else
                                            {
                                                CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Busy");
                                                if (!CDataBuffer.HangUpCallerID.Equals(string.Empty))
                                                {
                                                    CClsCallControl.GetCallControlInstance()
                                                        .HangUp(CDataBuffer.HangUpCallerID);
                                                    CDataBuffer.strPrevCallID = callID;
                                                }
                                                else
                                                {
                                                    CDataBuffer.HangUpCallerID =
                                                        CClsCallControl.FindSpecificCallType("NotValid");
                                                    if (!CDataBuffer.HangUpCallerID.Equals(string.Empty))
                                                    {
                                                        CClsCallControl.GetCallControlInstance()
                                                            .HangUp(CDataBuffer.HangUpCallerID);
                                                        CDataBuffer.strPrevCallID = callID;
                                                    }
                                                    else
                                                    {
                                                        CDataBuffer.HangUpCallerID =
                                                            CClsCallControl.FindSpecificCallType("DND");
                                                        if (!CDataBuffer.HangUpCallerID.Equals(string.Empty))
                                                        {
                                                            CClsCallControl.GetCallControlInstance()
                                                                .HangUp(CDataBuffer.HangUpCallerID);
                                                            CDataBuffer.strPrevCallID = callID;
                                                        }
                                                        else
                                                        {
                                                            // Used only when no call in any of the five states
                                                            // was found. An idle extension gets a direct
                                                            // RetrieveCall, and any other state gets a
                                                            // conference button press.
                                                            if (CDataBuffer.strCallState == "Idle")
                                                            {
                                                                ClientEngine.Controller.CClientEngineClientIF
                                                                    .RetrieveCall(CDataBuffer.strExt, callID);
                                                            }
                                                            else
                                                            {
                                                                ClientEngine.Controller.CClientEngineClientIF
                                                                    .ButtonPress(CDataBuffer.strExt,
                                                                        ((int) ClientEngine.ClientEngine.BUTTON_PRESS.CONFERENCE_BUTTON));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (CDataBuffer.Port_Type == CDataStrucMain.PortType.IC_INNODE ||
                                     CDataBuffer.Port_Type == CDataStrucMain.PortType.IC_AVAYMATRIX)
                            {
                                // These IC port types use their own search order: Ringing,
                                // Talking, Busy, COBusy, NotValid, DND. OffHook is not part of it.
                                // The first call found is hung up, and when none is found the held
                                // call is retrieved directly.
                                CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Ringing");
                                if (!string.IsNullOrEmpty(CDataBuffer.HangUpCallerID))
                                {
                                    CClsCallControl.GetCallControlInstance().HangUp(CDataBuffer.HangUpCallerID);
                                    CDataBuffer.strPrevCallID = callID;
                                }
                                else
                                {
                                    CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Talking");
                                    if (!string.IsNullOrEmpty(CDataBuffer.HangUpCallerID))
                                    {
                                        CClsCallControl.GetCallControlInstance().HangUp(CDataBuffer.HangUpCallerID);
                                        CDataBuffer.strPrevCallID = callID;
                                    }
                                    else
                                    {
                                        CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("Busy");
                                        if (!string.IsNullOrEmpty(CDataBuffer.HangUpCallerID))
                                        {
                                            CClsCallControl.GetCallControlInstance()
                                                .HangUp(CDataBuffer.HangUpCallerID);
                                            CDataBuffer.strPrevCallID = callID;
                                        }
                                        else
                                        {
                                            CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("COBusy");
                                            if (!string.IsNullOrEmpty(CDataBuffer.HangUpCallerID))
                                            {
                                                CClsCallControl.GetCallControlInstance()
                                                    .HangUp(CDataBuffer.HangUpCallerID);
                                                CDataBuffer.strPrevCallID = callID;
                                            }
                                            else
                                            {
                                                CDataBuffer.HangUpCallerID =
                                                    CClsCallControl.FindSpecificCallType("NotValid");
                                                if (!string.IsNullOrEmpty(CDataBuffer.HangUpCallerID))
                                                {
                                                    CClsCallControl.GetCallControlInstance()
                                                        .HangUp(CDataBuffer.HangUpCallerID);
                                                    CDataBuffer.strPrevCallID = callID;
                                                }
                                                else
                                                {
                                                    CDataBuffer.HangUpCallerID =
                                                        CClsCallControl.FindSpecificCallType("DND");
                                                    if (!string.IsNullOrEmpty(CDataBuffer.HangUpCallerID))
                                                    {
                                                        CClsCallControl.GetCallControlInstance()
                                                            .HangUp(CDataBuffer.HangUpCallerID);
                                                        CDataBuffer.strPrevCallID = callID;
                                                    }
                                                    else
                                                    {
                                                        ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(
                                                            CDataBuffer.strExt, callID);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For all other port types, the first active call that is not on
                                // hold is the one to remove before returning to callID.
                                var removingCallID = string.Empty;
                                // The loop overwrites this with each row's state. If no non-held
                                // row exists, the value ends as the last row's state ("Hold"), or
                                // stays "Idle" when the table is empty.
                                var removingCallStatus = "Idle";

                                // Rows are scanned in table order and the loop stops at the first
                                // row whose state is not exactly "Hold". Only that row's id is
                                // used.
                                foreach (DataRow dtr in CClsCallControl.dtblActiveCall.Rows)
                                {
                                    removingCallStatus = dtr["dcCallState"].ToString();
                                    if (!removingCallStatus.Equals("Hold"))
                                    {
                                        removingCallID = dtr["id"].ToString();
                                        break;
                                    }
                                }

                                // On any port type except PHONELINE, the non-held call found is
                                // cleared, and no RetrieveCall is sent in this branch.
                                if (!string.IsNullOrEmpty(removingCallID) &&
                                    (CDataBuffer.Port_Type != CDataStrucMain.PortType.PHONELINE))
                                {
                                    ClientEngine.Controller.CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0,
                                        removingCallID);
                                }
                                else if (!string.IsNullOrEmpty(removingCallID) &&
                                         (CDataBuffer.Port_Type == CDataStrucMain.PortType.PHONELINE))
                                {
                                    // On PHONELINE, an off-hook row leads to retrieving callID
                                    // straight away, and any other non-held state is cleared
                                    // instead.
                                    if (removingCallStatus == "OffHook")
                                    {
                                        ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt,
                                            callID);
                                    }
                                    else
                                    {
                                        ClientEngine.Controller.CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0,
                                            removingCallID);
                                    }
                                }
                                else
                                {
                                    // Reached when every row is on hold or the table is empty, so
                                    // callID is simply retrieved.
                                    ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt,
                                        callID);
                                }
                            }
                        }
                        else
                        {
                            // Plain held call, not in consultation hold. IC port types retrieve
                            // directly, and every other type first deals with a call that is still
                            // talking.
                            switch (CDataBuffer.Port_Type)
                            {
                                case CDataStrucMain.PortType.IC_INNODE:
                                case CDataStrucMain.PortType.IC_AVAYMATRIX:
                                    ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(CDataBuffer.strExt,
                                        callID);
                                    break;
                                default:
                                    {
                                        // If a call is talking, it is put on hold and this branch
                                        // sends no RetrieveCall. callID is only stored in
                                        // CDataBuffer.strRetrieveCallID.
                                        if (!string.IsNullOrEmpty(strTalkingCall = CClsCallControl.FindSpecificCallType("Talking")))
                                        {
                                            ClientEngine.Controller.CClientEngineClientIF.HoldCall(CDataBuffer.strExt,
                                                strTalkingCall);

                                            // An empty callID leaves any earlier strRetrieveCallID
                                            // value in place.
                                            if (!string.IsNullOrEmpty(callID))
                                            {
                                                CDataBuffer.strRetrieveCallID = callID;
                                            }
                                        }
                                        else
                                        {
                                            // With no talking call, non-PHONELINE ports clear an
                                            // off-hook call first if there is one, recording
                                            // callID in strPrevCallID and sending no retrieve.
                                            // Otherwise they retrieve directly, and PHONELINE
                                            // always retrieves directly.
                                            if (CDataBuffer.Port_Type != CDataStrucMain.PortType.PHONELINE)
                                            {
                                                CDataBuffer.HangUpCallerID = CClsCallControl.FindSpecificCallType("OffHook");
                                                if (!CDataBuffer.HangUpCallerID.Equals(string.Empty))
                                                {
                                                    ClientEngine.Controller.CClientEngineClientIF.ClearConnection(
                                                        CDataBuffer.strExt, 0,
                                                        CDataBuffer.HangUpCallerID);
                                                    CDataBuffer.strPrevCallID = callID;
                                                }
                                                else
                                                {
                                                    ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(
                                                        CDataBuffer.strExt, callID);
                                                }
                                            }
                                            else
                                            {
                                                ClientEngine.Controller.CClientEngineClientIF.RetrieveCall(
                                                    CDataBuffer.strExt, callID);
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    case "tsLeaveMessageWaiting":
                    case "tsb_leaveMessageWaiting":
                        CDebugLog.writeInfo("[CCallControl] Leave message waiting");
                        // strMessagewaiting is updated only when the request reports success. A
                        // false return leaves the previous value and shows nothing.
                        if (ClientEngine.Controller.CClientEngineClientIF.LeaveMessageWaiting(CDataBuffer.strExt,
                                                                      callID))
                        {
                            CDataBuffer.strMessagewaiting = callID;
                        }
                        break;
                    case "tsSendDTMF":
                    case "tsb_SendDTMF":
                        CDebugLog.writeInfo("[CCallControl] Send DTMF");

                        // When the call's row names an associated device other than "0" or "",
                        // DTMF goes to that device and the extension is blanked. For example, a
                        // dcAssociatedDevice of "1234" gives sTransferDeviceID 1234 and strExtNum
                        // "". With no row, the extension and device 0 are used.
                        if (
                            (sTalkingExtensions != null &&
                             (!sTalkingExtensions["dcAssociatedDevice"].ToString()
                              .Equals("0") &&
                              !sTalkingExtensions["dcAssociatedDevice"].ToString()
                                  .Equals(""))))
                        {
                            strExtNum = "";
                            // A value that is not an integer makes int.Parse throw
                            // FormatException, which the outer catch logs, and no DTMF is sent.
                            sTransferDeviceID = int.Parse(sTalkingExtensions["dcAssociatedDevice"].ToString());
                        }

                        CClsCallControl.GetCallControlInstance().SendDTMF(callID, strExtNum, sTransferDeviceID,
                            parentForm);
                        break;
                    case "tsTransferCall":
                    case "tsb_transferCall":
                        CDebugLog.writeInfo("[CCallControl] Transfer the call");
                        // The transfer mode is set before either transfer path below runs, and
                        // whichever path is taken leaves it set.
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_TRANSFER;

                        // Only SPECIFIED_DEVICE and TRANSFER_TO_ACD are kept. Any other
                        // transfer-button value is replaced by TRANSFER_DIRECTLY.
                        if (CData.transferButton != CData.TransferButton.SPECIFIED_DEVICE &&
                            CData.transferButton != CData.TransferButton.TRANSFER_TO_ACD)
                        {
                            CData.transferButton = (CData.TransferButton.TRANSFER_DIRECTLY);
                        }

                        // If a hold is pending, the transfer completes through TransferCall with
                        // no call id. Otherwise a transfer is prepared for callID, unless the
                        // precondition check handles the request.
                        if (CClsCallControl.isExistHoldPending())
                        {
                            CClsCallControl.GetCallControlInstance().TransferCall();
                        }
                        else
                        {
                            if (CheckPreCondition(true, true, SetPreCondition(CEnum.RQ_CALL.PrepareTransfer, callID, string.Empty, 0, string.Empty)) == false)
                                CClsCallControl.GetCallControlInstance().PrepareTransferCall(callID, string.Empty);
                        }
                        break;
                    case "tsParkCallAuto":
                    case "tsb_autoParkCall":
                        CDebugLog.writeInfo("[CCallControl] Park the call (Auto)");

                        // This fixed value is given both to the precondition and to ParkCall, so
                        // either path parks with the same number.
                        var parkCallAuto = 27328767;

                        if (CheckPreCondition(true, true, SetPreCondition(CEnum.RQ_CALL.ParkCall, callID, string.Empty, parkCallAuto, string.Empty)) == false)
                            ClientEngine.Controller.CClientEngineClientIF.ParkCall(CDataBuffer.strExt, callID,
                                parkCallAuto);
                        break;
                    case "tsParkCallManual":
                    case "tsb_manualParkCall":
                        CDebugLog.writeInfo("[CCallControl] Park the call (Manual)");
                        CClsCallControl.GetCallControlInstance().ParkCallManual(callID, parentForm);
                        break;
                    case "tsTransferVM":
                    case "tsb_transferVM":
                        CDebugLog.writeInfo("[CCallControl] Transfer to VM");
                        CClsCallControl.GetCallControlInstance().VMTransfer(callID);
                        break;
                    case "tsRecordVM":
                    case "tsb_recordVM":
                        
                        // The precondition check runs only while the call is being listened in.
                        // Its first argument is false here, unlike in the other cases, and when it
                        // is not run the recording request goes straight out.
                        var bPreConditionHandled = false;

                        if (CClsCallControl.IsBeingListenedIn())
                        {
                            bPreConditionHandled = CheckPreCondition(false, true, SetPreCondition(CEnum.RQ_CALL.TwoWayRec, callID, GetVMGroupNumber, 0, string.Empty));
                        }

                        // Because of short-circuiting, TwoWayRec is called only when the
                        // precondition did not handle the request. A false result is the one
                        // failure in this handler that shows a message box.
                        if (!bPreConditionHandled &&
                            ClientEngine.Controller.CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, callID,
                                                                GetVMGroupNumber) == false)
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed,
                                CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME,
                                CMessageBox.iconType.Error);
                        break;
                    case "tsSendFlash":
                    case "tsb_sendFlash":
                        // Flash is sent only when strTrunkUsed is exactly "External". Otherwise
                        // the click does nothing and writes no log line.
                        if (strTrunkUsed == "External")
                        {
                            CDebugLog.writeInfo("[CCallControl] Send Flash");
                            ClientEngine.Controller.CClientEngineClientIF.SendFlash(CDataBuffer.strExt, callID);
                        }
                        break;
                    case "tsSplitCall":
                    case "tsb_splitCall":
                        CDebugLog.writeInfo("[CCallControl] Split the call");
                        CClsCallControl.GetCallControlInstance().SplitCall(callID);
                        break;
                    case "tsListenIn":
                    case "tsb_listenIn":
                        CDebugLog.writeInfo("[CCallControl] Listen in call");
                        CClsCallControl.GetCallControlInstance().ListenIn(callID);
                        break;
                    case "tsOverride":
                    case "tsb_conferenceOverride":
                        CDebugLog.writeInfo("[CCallControl] Overriden the call");
                        CClsCallControl.GetCallControlInstance().BusyOverride(callID);
                        break;
                    case "tsTakeOver":
                    case "tsb_takeOver":
                        CDebugLog.writeInfo("[CCallControl] Take Over call");
                        CClsCallControl.GetCallControlInstance().TakeOver(callID, strExtNum);
                        break;
                    case "tsStartChat":
                    case "tsb_startChat":
                        CDebugLog.writeInfo("[CCallControl] Start Chat");
                        CClsCallControl.GetCallControlInstance().startchat(strExtNum);
                        break;
                    case "tsHangUp":
                    case "tsb_hangup":
                        CDebugLog.writeInfo("[CCallControl] Hang up");
                        // Unlike the other cases, this call takes no call id or extension from
                        // this handler.
                        CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
                        break;
                    case "tsOpenDoor":
                    case "tsb_openDoor":
                        CDebugLog.writeInfo("[CCallControl] Open Door");
                        ClientEngine.Controller.CClientEngineClientIF.DoorOpen(CDataBuffer.strExt, callID);
                        break;
                }
            }
            catch (Exception err)
            {
                // Only the message is logged, with a fixed prefix. The stack trace and the button
                // that failed are not recorded.
                CErrorLog.writeError("[CCallControl-CallFunction]" + err.Message);
            }
        }

        #endregion // CallFunction_Click

        #region CCallControl_FormClosing

        /// <summary>
        /// Runs before the window closes. It can veto one close requested by Alt+F4, it stops
        /// conference-group monitoring tied to this window, and it empties the toolbar, reporting
        /// that through InvokeCallStatusChangedEvent.
        /// </summary>
        private void CCallControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ProcessCmdKey sets this flag on Alt+F4. The close is cancelled and the flag cleared,
            // so Alt+F4 leaves the window open and a later close attempt proceeds normally.
            if (CDataBuffer.bCloseCallControl)
            {
                e.Cancel = true;
                CDataBuffer.bCloseCallControl = false;
                return;
            }

            // Stop monitor for non consult call.	MPR#2450
            if (this.m_ConfGroupID != 0 && this.m_IsSupportMPR4_1)
            {
                // StopConfGroupMonitor is sent only when RemoveMonitor reports that it removed
                // this window's monitor entry for CallID. IsConfCallSucceed is reset either way.
                if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.RemoveMonitor(
                    clsConferenceGroupMonitorData.MonitorFrom.CallControlWindow, this.CallID))
                {
                    ClientEngine.Controller.CClientEngineClientIF.StopConfGroupMonitor(CDataBuffer.strExt);
                }
                CDataBuffer.m_ConferenceData.IsConfCallSucceed = false;
            }



            // RS#2323: fixed the call control windows is not closed after hung up call.
            CDataBuffer.bCloseCallControl = false;

            // This is the tool strip's own item collection, not a copy. Clearing it empties the
            // visible toolbar before the empty collection is passed to the event, and setting
            // tsNew to null only drops the local reference.
            var tsNew = tsOpCallControl.Items;
            tsNew.Clear();
            InvokeCallStatusChangedEvent(tsNew);
            tsNew = null;
        }


        #endregion

        /// <summary>
        /// After the window has closed, it frees toolbar and status images, then stores the window
        /// position for the next call window.
        /// </summary>
        private void CCallControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            GarbageCollect();

            // Save the last windows location.
            var location = Location;
            // The position is saved under WindowType.Call.
            CMain.SaveLastLocation(location.X, Location.Y, CEnum.WindowType.Call);
        }

        #region CheckHandle

        /// <summary>
        /// Makes sure the form has a native window handle, creating it when Handle reports zero.
        /// </summary>
        public void CheckHandle()
        {
            if (Handle == IntPtr.Zero)
            {
                CreateHandle();
            }
        }

        #endregion

        #region GarbageCollect

        /// <summary>
        /// Disposes both tooltips and the image of every button in the "ts" and "tsb_" sets, then
        /// the status picture. Each object is set to null after disposal, so the null checks make a
        /// second call skip what is already released.
        /// </summary>
        private void GarbageCollect()
        {
            if (toolTipCallControl != null)
            {
                toolTipCallControl.Dispose();
                toolTipCallControl = null;
            }

            if (ttips_button != null)
            {
                ttips_button.Dispose();
                ttips_button = null;
            }

            if (tsSetCallBack.Image != null)
            {
                tsSetCallBack.Image.Dispose();
                tsSetCallBack.Image = null;
            }

            if ((tsWaitSendCallWaiting.Image != null))
            {
                tsWaitSendCallWaiting.Image.Dispose();
                tsWaitSendCallWaiting.Image = null;
            }

            if ((tsLeaveMessageWaiting.Image != null))
            {
                tsLeaveMessageWaiting.Image.Dispose();
                tsLeaveMessageWaiting.Image = null;
            }

            if ((tsCallByOverride.Image != null))
            {
                tsCallByOverride.Image.Dispose();
                tsCallByOverride.Image = null;
            }

            if ((tsTransferCall.Image != null))
            {
                tsTransferCall.Image.Dispose();
                tsTransferCall.Image = null;
            }

            if ((tsHoldCall.Image != null))
            {
                tsHoldCall.Image.Dispose();
                tsHoldCall.Image = null;
            }

            if ((tsMakeConference.Image != null))
            {
                tsMakeConference.Image.Dispose();
                tsMakeConference.Image = null;
            }

            if ((tsParkCallAuto.Image != null))
            {
                tsParkCallAuto.Image.Dispose();
                tsParkCallAuto.Image = null;
            }

            if ((tsParkCallManual.Image != null))
            {
                tsParkCallManual.Image.Dispose();
                tsParkCallManual.Image = null;
            }

            if ((tsTransferVM.Image != null))
            {
                tsTransferVM.Image.Dispose();
                tsTransferVM.Image = null;
            }

            if ((tsRecordVM.Image != null))
            {
                tsRecordVM.Image.Dispose();
                tsRecordVM.Image = null;
            }

            if ((tsSendDTMF.Image != null))
            {
                tsSendDTMF.Image.Dispose();
                tsSendDTMF.Image = null;
            }

            if ((tsSendFlash.Image != null))
            {
                tsSendFlash.Image.Dispose();
                tsSendFlash.Image = null;
            }

            if ((tsListenIn.Image != null))
            {
                tsListenIn.Image.Dispose();
                tsListenIn.Image = null;
            }

            if ((tsOverride.Image != null))
            {
                tsOverride.Image.Dispose();
                tsOverride.Image = null;
            }

            if ((tsTakeOver.Image != null))
            {
                tsTakeOver.Image.Dispose();
                tsTakeOver.Image = null;
            }

            if ((tsStartChat.Image != null))
            {
                tsStartChat.Image.Dispose();
                tsStartChat.Image = null;
            }

            if ((tsWriteMemo.Image != null))
            {
                tsWriteMemo.Image.Dispose();
                tsWriteMemo.Image = null;
            }

            if ((tsSplitCall.Image != null))
            {
                tsSplitCall.Image.Dispose();
                tsSplitCall.Image = null;
            }

            if ((tsOpenDoor.Image != null))
            {
                tsOpenDoor.Image.Dispose();
                tsOpenDoor.Image = null;
            }

            if ((tsHangUp.Image != null))
            {
                tsHangUp.Image.Dispose();
                tsHangUp.Image = null;
            }

            if ((tsRetrieveCall.Image != null))
            {
                tsRetrieveCall.Image.Dispose();
                tsRetrieveCall.Image = null;
            }

            if ((tsb_SetCallBack.Image != null))
            {
                tsb_SetCallBack.Image.Dispose();
                tsb_SetCallBack.Image = null;
            }

            if ((tsb_callwaiting.Image != null))
            {
                tsb_callwaiting.Image.Dispose();
                tsb_callwaiting.Image = null;
            }

            if ((tsb_leaveMessageWaiting.Image != null))
            {
                tsb_leaveMessageWaiting.Image.Dispose();
                tsb_leaveMessageWaiting.Image = null;
            }

            if ((tsb_callbyOverride.Image != null))
            {
                tsb_callbyOverride.Image.Dispose();
                tsb_callbyOverride.Image = null;
            }

            if ((tsb_transferCall.Image != null))
            {
                tsb_transferCall.Image.Dispose();
                tsb_transferCall.Image = null;
            }

            if ((tsb_holdCall.Image != null))
            {
                tsb_holdCall.Image.Dispose();
                tsb_holdCall.Image = null;
            }

            if ((tsb_makeConference.Image != null))
            {
                tsb_makeConference.Image.Dispose();
                tsb_makeConference.Image = null;
            }

            if ((tsb_autoParkCall.Image != null))
            {
                tsb_autoParkCall.Image.Dispose();
                tsb_autoParkCall.Image = null;
            }

            if ((tsb_manualParkCall.Image != null))
            {
                tsb_manualParkCall.Image.Dispose();
                tsb_manualParkCall.Image = null;
            }

            if ((tsb_transferVM.Image != null))
            {
                tsb_transferVM.Image.Dispose();
                tsb_transferVM.Image = null;
            }

            if ((tsb_recordVM.Image != null))
            {
                tsb_recordVM.Image.Dispose();
                tsb_recordVM.Image = null;
            }

            if ((tsb_SendDTMF.Image != null))
            {
                tsb_SendDTMF.Image.Dispose();
                tsb_SendDTMF.Image = null;
            }

            if ((tsb_sendFlash.Image != null))
            {
                tsb_sendFlash.Image.Dispose();
                tsb_sendFlash.Image = null;
            }

            if ((tsb_listenIn.Image != null))
            {
                tsb_listenIn.Image.Dispose();
                tsb_listenIn.Image = null;
            }

            if ((tsb_conferenceOverride.Image != null))
            {
                tsb_conferenceOverride.Image.Dispose();
                tsb_conferenceOverride.Image = null;
            }

            if ((tsb_takeOver.Image != null))
            {
                tsb_takeOver.Image.Dispose();
                tsb_takeOver.Image = null;
            }

            if ((tsb_startChat.Image != null))
            {
                tsb_startChat.Image.Dispose();
                tsb_startChat.Image = null;
            }

            if ((tsb_writeMemo.Image != null))
            {
                tsb_writeMemo.Image.Dispose();
                tsb_writeMemo.Image = null;
            }

            if ((tsb_splitCall.Image != null))
            {
                tsb_splitCall.Image.Dispose();
                tsb_splitCall.Image = null;
            }

            if ((tsb_openDoor.Image != null))
            {
                tsb_openDoor.Image.Dispose();
                tsb_openDoor.Image = null;
            }

            if ((tsb_hangup.Image != null))
            {
                tsb_hangup.Image.Dispose();
                tsb_hangup.Image = null;
            }

            if ((tsb_retrieveCall.Image != null))
            {
                tsb_retrieveCall.Image.Dispose();
                tsb_retrieveCall.Image = null;
            }

            Release_pbCallStatusImage();
        }

        /// <summary>
        /// Disposes the call-status picture's image and clears it. The null check makes repeated
        /// calls harmless.
        /// </summary>
        private void Release_pbCallStatusImage()
        {
            if (pbCallStatus.Image != null)
            {
                pbCallStatus.Image.Dispose();
                pbCallStatus.Image = null;
            }
        }

        #endregion

        #region ProcessCmdKey

        /// <summary>
        /// Handles shortcut keys before normal key processing. Alt+F4 only arms the close veto, and
        /// any other key is looked up in the key-mapping table and may run a mapped function.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys.ToString on Alt combined with F4 yields "F4, Alt". This key skips the mapping
            // lookup and is passed to the base, after setting the flag that FormClosing checks.
            if (keyData.ToString() == "F4, Alt")
            {
                CDataBuffer.bCloseCallControl = true;
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // With modifiers the string carries them too, for example "A, Control", and that full
            // string is the lookup key.
            var strKey = keyData.ToString();
            // Return is renamed "Enter" so that the mapping table is searched under that name.
            if (keyData == Keys.Return)
            {
                strKey = "Enter";
            }

            var clsKeyMapping = new clsKeyMapping();
            // GetKeyMappingByKeyID fills the passed clsKeyMapping and returns true when a mapping
            // exists. When none is found, the key goes to the base handler unchanged.
            if (CData.KeyMappingData.GetKeyMappingByKeyID(strKey, clsKeyMapping))
            {


                // Returning true marks the key as handled so the base never sees it. If the mapped
                // function returns false, the key still reaches the base.
                if (KeyMapping_Function(clsKeyMapping.KeyName.Trim()))
                {
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion
    }
}
