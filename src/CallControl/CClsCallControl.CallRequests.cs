/*
 * Turns the user's call actions into client-engine requests: dialling, answering, hang-up,
 * transfer, split, conference, parking, voicemail transfer, DTMF and supervisor features. The path
 * each request takes depends on shared state: the port type, own extension and call mode held in
 * CDataBuffer (aliased here as GlobalVar), plus the static dtblActiveCall and dtblConferenceCall
 * tables. Dialling runs through MakeCall or DialDigits, which cap a request at 32 characters and,
 * on success, record digit-only numbers in the dial history through CWrapManager. HangUpOrDropCall
 * picks a main call from the active-call table and then hangs up, transfers or shifts the
 * conference mode, based on that call's state and any pending consultation hold. Modal dialogs are
 * kept in fields, so the Close methods can shut them from elsewhere while ShowDialog is still
 * blocking.
 */
using System;
using System.Collections.Generic;
using GlobalData;
using System.Data;
using CA.DataAccess;

using CA.Main;
using CA.DataBase;
using System.Windows.Forms;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using GlobalVar = CA.Main.CDataBuffer;
using CDialog = Components.CDialog;
using CA.DataStructure;
using System.Text.RegularExpressions;
using Components.CCustomItems;

namespace CA.CallControl
{
    internal partial class CClsCallControl
    {        
        public void DialDigits(string strInitID, string strDialNum)
        {
            bool blnResult = false;

            // On ports other than the two UTPhone types, a request to dial the own extension with
            // no leftover digits pending is treated as invalid: the call is cleared and a message
            // is shown instead of dialling.
            if ((CDataBuffer.Port_Type != CDataStrucMain.PortType.UTPHONE_COMMUNICATION_PORT && CDataBuffer.Port_Type != CDataStrucMain.PortType.UTPHONE_PASSIVE_PORT) && strDialNum == CDataBuffer.strExt && String.IsNullOrEmpty(CDataBuffer.strDialRemain))
            {
                CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strInitID);
                CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM, CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CDialog.CMessageBox.iconType.Information);
                return;
            }

            // The engine takes at most 32 digits per request; here any extra is simply dropped,
            // unlike MakeCall, which keeps the remainder in strDialRemain.
            if (strDialNum.Length > 32)
            {                
                strDialNum = strDialNum.Substring(0, 32);
            }

            // UTPhone communication and passive ports dial through CDataBuffer.MakeCall, and every
            // other port sends the digits on the existing call through the client engine.
            if (CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPHONE_COMMUNICATION_PORT || CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPHONE_PASSIVE_PORT)
            {
                blnResult = CDataBuffer.MakeCall(CDataBuffer.strExt, strInitID, strDialNum);
            }
            else
            {
                blnResult = CClientEngineClientIF.DialDigits(CDataBuffer.strExt, strInitID, strDialNum);
            }
            // History is written only for a successful request when no leftover digits are queued,
            // so a number split over several requests is not recorded part by part.
            if (blnResult && String.IsNullOrEmpty(CDataBuffer.strDialRemain))
            {
                // Accepts only digits, '#', '*' and 'P'; for example "0123#" passes and "+44 12"
                // does not. An empty string matches the pattern, which is why the next check skips
                // it.
                string pattern = @"^[P0-9#*]*$";
                if (Regex.IsMatch(strDialNum, pattern))
                {
                    if (!string.IsNullOrEmpty(strDialNum))
                    {                        
                        DataTable dtblDialHistory = CDataBuffer.dtblDialHistory;
                        string strdbHistFilter = "Phone_No = '";
                        strdbHistFilter += strDialNum;
                        strdbHistFilter += "'";

                        // The filter is built by plain concatenation, for example "Phone_No =
                        // '0123'"; the pattern check above keeps quotes out of the number.
                        DataRow[] drowCS = dtblDialHistory.Select(strdbHistFilter);
                        // No existing entry: a one-row table from the dial-history schema is
                        // filled and handed over with record ID -1, which is the add path of
                        // CWrapManager.DialHistory.
                        if (drowCS.Length == 0)
                        {
                            DataTable dtbl1;
                            dtbl1 = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_dialhistory, false);                            
                            DataRow drow = dtbl1.Rows[0];

                            drow["Phone_No"] = strDialNum;
                            drow["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);                            
                            CWrapManager.DialHistory(dtbl1, -1, null);
                            
                        }
                        else
                        {                            
                            // Existing entry: its date is refreshed and committed locally with
                            // AcceptChanges, then the row and its ID are passed so the stored
                            // record is updated rather than duplicated.
                            int iRecordID = (int)drowCS[0]["ID"];                            
                            drowCS[0]["Phone_No"] = strDialNum;
                            drowCS[0]["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);                            
                            drowCS[0].AcceptChanges();
                            CWrapManager.DialHistory(dtblDialHistory, iRecordID, drowCS[0]);
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Returns MakeCall's result: 0 on success, -1 on failure.
        /// </summary>
        public int CClsCallControl_MakeCallWithFollowMe(string strDialNum)
        {
            int iResult;
            if (!CDataBuffer.IsEnableOfFollowMeBehavior())
            {
                iResult = MakeCall(strDialNum, "");
            }
            else
            {
                // When follow-me is enabled, the stored follow-me number is first run through
                // CDialModifier and then passed as MakeCall's second argument. MakeCall refuses
                // conference dialling whenever that argument is non-empty.
                var dialModifier = CDialModifier.GetInstance();
                string dial = dialModifier.ModifyPhoneNumber(CDataBuffer.strFollowMePhoneNumber, string.Empty, false);
                iResult = MakeCall(strDialNum, dial);                                        
            }
            return iResult;
        }

        /// <summary>
        /// Returns 0 when the request is accepted and -1 on empty input, own extension, a refused
        /// conference case or an engine failure. The chosen path depends on call mode and
        /// conference state.
        /// </summary>
        public int MakeCall(string strDialNum, string strFollowMeNumber)
        {
            string strCallID;
            string initiator = "";
            
            // A call already in the Conferenced state routes the dial into adding a conference
            // member instead of a plain call.
            string strCallID1 = FindSpecificCallType("Conferenced");
            int iResult = 0;
            bool blnCallResult = false;

            if (strDialNum.Length == 0)
                return -1;

            if (strDialNum == GlobalVar.strExt)
            {
                CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM, CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CDialog.CMessageBox.iconType.Information);
                return -1;
            }

            // An OffHook call, or failing that a Disconnected one, is hung up first so the line is
            // free for the new request.
            strCallID = FindSpecificCallType("OffHook");
            if (strCallID == "")
            {
                strCallID = FindSpecificCallType("Disconnected");
            }
            if (strCallID != "")
            {
                HangUp(strCallID);
            }

            // Initial-conference mode with a conference row present: the dialled number is added
            // as a conference party rather than called separately.
            if (GlobalVar.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE && dtblConferenceCall != null && dtblConferenceCall.Rows.Count > 0)
            {
                if (strFollowMeNumber.Length != 0)
                {
                    return -1;
                }
                initiator = (dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR]).ToString();
                // An empty initiator means no conference session exists yet, so the current
                // Talking call becomes the base of the new conference.
                if (initiator == "")
                {
                    // no conference session                    
                    strCallID = FindSpecificCallType("Talking");
                    blnCallResult = PrepareConference(strCallID, strDialNum, false);
                }
                else if (initiator == GlobalVar.strExt)
                {
                    // conference initiated by this extension                    
                    strCallID = dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID].ToString();
                    // Conference started by this extension: the stored conference ID is used, or
                    // the Talking call if none is stored yet. That ID is recorded as the primary
                    // call before the party is added.
                    if (strCallID == "")
                    {
                        strCallID = FindSpecificCallType("Talking");
                    }
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strCallID;
                    blnCallResult = PrepareConference(strCallID, strDialNum, false);
                }
            }
            else if (!string.IsNullOrEmpty(strCallID1) && dtblConferenceCall != null && dtblConferenceCall.Rows.Count != 0)
            {
                if (strFollowMeNumber.Length != 0)
                {
                    return -1;
                }
                // Only when this extension is the initiator is the Conferenced call used as
                // primary. Any other initiator leaves blnCallResult false, which ends in the
                // failure message below.
                initiator = (dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR]).ToString();
                if (!string.IsNullOrEmpty(initiator) && initiator == GlobalVar.strExt)
                {
                    // the extension is one of the conference participants
                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strCallID1;
                    blnCallResult = PrepareConference(strCallID1, strDialNum, false);
                }
            }
            else
            {
                // Plain call. The account code is appended before the 32-character split, so the
                // remainder may include it.
                strDialNum = AppendAccountCode(strDialNum);

                CDataBuffer.strLastDialedNum = strDialNum;
                
                // Example: a 40-character number sends its first 32 characters now and keeps the
                // last 8 in strDialRemain for later. That non-empty remainder is also what stops
                // DialDigits from writing history.
                if (strDialNum.Length > 32)
                {
                    CDataBuffer.strDialRemain = strDialNum.Remove(0, 32);
                    strDialNum = strDialNum.Substring(0, 32);
                }

                CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(strDialNum);
                blnCallResult = CClientEngineClientIF.MakeCall(GlobalVar.strExt, strDialNum, strFollowMeNumber, "");
            }
            // History uses strLastDialedNum, which only the plain-call branch above sets. After a
            // conference add, it still holds whatever was stored there earlier.
            if (blnCallResult)
            {
                string pattern = @"^[P0-9#*]*$";
                if (GlobalVar.strLastDialedNum != "" &&
                    Regex.IsMatch(GlobalVar.strLastDialedNum, pattern))
                {
                    DataTable dtblDialHistory = CDataBuffer.dtblDialHistory;
                    string strdbHistFilter = "Phone_No = '";
                    strdbHistFilter += GlobalVar.strLastDialedNum;
                    strdbHistFilter += "'";

                    DataRow[] drowCS = dtblDialHistory.Select(strdbHistFilter);
                    if (drowCS.Length == 0)
                    {
                        DataTable tbl;
                        tbl = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_dialhistory, false);
                        DataRow drow = tbl.Rows[0];

                        drow["Phone_No"] = GlobalVar.strLastDialedNum;
                        drow["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

                        CWrapManager.DialHistory(tbl, -1, null);

                        // The temporary schema table is cleared and disposed once CWrapManager has
                        // handled the insert.
                        if (tbl != null) 
                        {
                            tbl.Clear();
                            tbl.Dispose();
                        }
                    }
                    else
                    {                        
                        // The record ID is read as an int, so the ID column is expected to hold
                        // Int32 values.
                        int iRecordID = (int)drowCS[0]["ID"];                        
                        drowCS[0]["Phone_No"] = GlobalVar.strLastDialedNum;
                        GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        drowCS[0]["Date"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);                        
                        drowCS[0].AcceptChanges();
                        CWrapManager.DialHistory(dtblDialHistory, iRecordID, drowCS[0]);
                    }
                }
            }
            else
            {                
                // Every failed path that reaches here shows the same failure message and returns
                // -1.
                CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILMAKECALL, CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CDialog.CMessageBox.iconType.Information);
                iResult = -1;  // return -1 if fail.
            }

            return iResult;
        }

        /// <summary>
        /// Maps the engine's boolean answer result to 1 for success and -1 for failure.
        /// </summary>
        public int AnswerCall(string strCalledNum, string strCallID)
        {
            int iResult = 1;
            bool fResult = true;

            fResult = CClientEngineClientIF.AnswerCall(strCalledNum, strCallID);
            if (!fResult)
            {
                iResult = -1;
            }
            return iResult;
        }

        /// <summary>
        /// True when any active call row has dcExtraInfo equal to the name of
        /// HoldType.Consultation. On an empty table, or when reading a row throws (the error is
        /// logged), it returns false.
        /// </summary>
        static public bool isExistHoldPending()
        {
            int num;
            num = dtblActiveCall.Rows.Count;

            try
            {
                for (int i = 0; i < num; i++)
                {                    
                    if (dtblActiveCall.Rows[i]["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - isExistHoldPending] - " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Looks up the row by the table's primary key. An unknown call ID gives a null row and
        /// returns false.
        /// </summary>
        static public bool IsConsultationHold(string strCallID)
        {
            DataRow row = dtblActiveCall.Rows.Find(strCallID);

            try
            {
                if (row != null && row["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - IsConsultationHold] - " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Handles the single hang-up action. It picks a main call (the first row not on Hold, else
        /// the last row) and acts on that call's state, transferring instead of hanging up when a
        /// consultation hold is pending.
        /// </summary>
        public void HangUpOrDropCall()
        {
            int i;
            bool fMainCallFound = false;
            string strMainCallID = "";
            string strMainCallState = "Idle";

            try
            {
                if (dtblActiveCall.Rows.Count > 0)
                {
                    // While the conference room UI is open and the conference has started, the
                    // request is forwarded as a normal close to that UI, and no call is hung up
                    // here.
                    if (GlobalVar.m_ConferenceData.IsConfRoomUIOpened &&
			GlobalVar.m_ConferenceData.ConferenceStatus ==
		CA.DataAccess.clsConferenceData.CONFSTATUS.STARTED)
                    {
                        GlobalVar.m_ConferenceData.TriggerConfRoomUI(CA.DataStructure.ConfRoomStruct1.EVENTTYPE.NORMALCLOSECONF);

                        return;
                    }
                    
                    String strCallState;
                    // Example: rows [Hold with previous state Conferenced, Talking]. The first row
                    // switches the mode to pre-conference, and the second becomes the main call.
                    for (i = 0; i < dtblActiveCall.Rows.Count; i++)
                    {
                        strCallState = dtblActiveCall.Rows[i]["dcCallState"].ToString();
                        if (!strCallState.Equals("Hold"))
                        {
                            strMainCallID = dtblActiveCall.Rows[i][0].ToString();
                            strMainCallState = dtblActiveCall.Rows[i]["dcCallState"].ToString();
                            fMainCallFound = true;

                            break;
                        }
                        else
                        {                            
                            String s = dtblActiveCall.Rows[i]["dcPrevCallState"].ToString();
                            if (s == "Conferenced")
                            {
                                GlobalVar.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                            }
                        }
                    }

                    // With every call on Hold, the last row is taken. Its state is Hold, so the
                    // switch below does nothing.
                    if (!fMainCallFound)
                    {
                        strMainCallID = dtblActiveCall.Rows[dtblActiveCall.Rows.Count - 1][0].ToString();
                        strMainCallState = dtblActiveCall.Rows[dtblActiveCall.Rows.Count - 1]["dcCallState"].ToString();
                    }

                    switch (strMainCallState)
                    {
                        case "Hold":
                            break;
                        case "OffHook":
                        case "Disconnected":
                        case "Busy":
                        case "COBusy":
                        case "DND":
                        case "NotValid":
                            HangUp(strMainCallID);                            
                            break;
                        // Hanging up the conference also resets the local conference list, the
                        // conference table and the call mode.
                        case "Conferenced":                            
                            HangUp(strMainCallID);
                            listConferenceList.Clear();
                            dtblConferenceCall.Rows.Clear();
                            GlobalVar.iCallMode = CEnum.CallMode.CALLMODE_NONE;

                            break;
                        case "Ringing":
                        case "Talking":
                            CEnum.UTHoldType hType = CEnum.UTHoldType.Unknown;                            
                            // Outside pre-conference with a consultation hold pending, the out
                            // overload also reports the hold type used to choose between hang-up
                            // and transfer.
                            if ((CDataBuffer.iCallMode != CEnum.CallMode.CALLMODE_PRECONFERENCE) &&  isExistHoldPending(out hType))
                            {
                                if (CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPHONE_COMMUNICATION_PORT || CDataBuffer.Port_Type == CDataStrucMain.PortType.UTPHONE_PASSIVE_PORT)
                                {
                                    if (hType != CEnum.UTHoldType.TransferHoldByCA) //controlled by CA itselves, don't use transfer API
                                    {                                        
                                        HangUp(strMainCallID);
                                    }
                                    else
                                    {                                        
                                        TransferCall();
                                    }
                                }
                                else
                                {
                                    TransferCall();
                                }
                            }
                            else
                            {                                                            
                                // Pre-conference with more than one listed party: the mode moves
                                // to full conference before the current leg is dropped. Otherwise
                                // a pending consultation hold is transferred and the mode is
                                // cleared.
                                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE)
                                {
                                    if (listConferenceList.Count > 1)
                                    {
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                                        HangUp(strMainCallID);
                                    }
                                    else
                                    {
                                        if (isExistHoldPending())
                                        {                                            
                                            TransferCall();
                                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                        }
                                        else
                                        {                                            
                                            HangUp(strMainCallID);
                                        }
                                    }
                                }
                                else
                                {                                    
                                    HangUp(strMainCallID);
                                }
                            }

                            break;
                        // Any state not listed, such as Idle or an unexpected string, is hung up
                        // directly.
                        default:                            
                            HangUp(strMainCallID);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - HangUpOrDropCall] - " + ex.Message);
            }
        }

        /// <summary>
        /// When UTPhoneDelayHandler reports that it took the hang-up for this call, no
        /// clear-connection request is sent to the engine.
        /// </summary>
        public void HangUp(string strCallID)
        {
            if(this.UTPhoneDelayHandler.SendHangUpEvent(strCallID))
            {
                return;
            }

            CClientEngineClientIF.ClearConnection(CDataBuffer.strExt, 0, strCallID);
        }

        #region ConnectionClearedEvent

        /// <summary>
        /// Raises a locally built Cleared event for a call listed in CMain.htActiveCalls, with the
        /// own extension as both releasing device and dialling number. Unknown IDs raise nothing.
        /// </summary>
        public void DispatchConnectionClearedEvent(string callId)
        {
            if (CMain.htActiveCalls.Contains(callId))
            {
                CDataStrucCallStatusEvent.ConnectionClearedEvent evt = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
                evt.callStatus = CDataStrucCallStatusEvent.CallStatus.Cleared;
                evt.dropCallID = callId;
                evt.releasingDevice = CDataBuffer.strExt;
                evt.dropDiallingNumber = CDataBuffer.strExt;
                if (connectionClearedHandler != null)
                    connectionClearedHandler(this, new EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>(evt));
            }
        }

        /// <summary>
        /// Add and remove are marked Synchronized; because the event is static, subscription
        /// changes are serialised on the type's lock.
        /// </summary>
        internal static event EventHandler<EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>> ConnectionClearedEventHandler
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                connectionClearedHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                connectionClearedHandler -= value;
            }
        }

        #endregion
        /// <summary>
        /// While a consultation hold is pending, hangs up the first call that is not on hold.
        /// </summary>
        /// <remarks>Please don't change behavior of this method, because the volume bar, call button colour may base on this methods</remarks>
        public void HangUpTransferCall()
        {
            string strCallID = string.Empty;
            string tempstrCallState;

            bool fCalledFound = false;

            // Nothing is hung up unless a consultation hold exists and at least one call is not on
            // Hold. In that case the first non-held row is dropped and the call mode is cleared.
            if (isExistHoldPending())
            {
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {                    
                    tempstrCallState = dtblActiveCall.Rows[i]["dcCallState"].ToString();
                    if (!tempstrCallState.Equals("Hold"))
                    {                       
                        strCallID = dtblActiveCall.Rows[i][0].ToString();
                        fCalledFound = true;

                        break;
                    }
                }

                if (fCalledFound && !strCallID.Equals(string.Empty))
                {
                    HangUp(strCallID);

                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                }
            }
        }

        #region Parking

        /// <summary>
        /// The dialog is kept in manualPark so CloseManualParkWin can close it while ShowDialog
        /// blocks. The null check after ShowDialog covers the case where that method has already
        /// disposed it.
        /// </summary>
        public void ParkCallManual(string strCallID, Form form)
        {            
            Form parentForm = form;
            manualPark = new CManualPark(strCallID);
            manualPark.ShowDialog(parentForm);
            if (manualPark != null)
            {
                manualPark.Dispose();
                manualPark = null;
            }
        }

        public void CloseManualParkWin()
        {            
            if (manualPark != null)
            {
                manualPark.Close();
                manualPark.Dispose();
                manualPark = null;
            }
        }

        #endregion
      
        /// <summary>
        /// Splits only when the requested call is the current Talking call, or the Conferenced one
        /// if nothing is talking, and a consultation-held call exists. The two are then passed to
        /// the engine as the held and active legs.
        /// </summary>
        public void SplitCall(string strCallID)
        {
            string strAuxCallID = string.Empty;
            string strTalkingCallID = string.Empty;

            int iTalkingCount = dtblActiveCall.Rows.Count;

            try
            {
                for (int i = 0; i < iTalkingCount; i++)
                {                    
                    DataRow row = dtblActiveCall.Rows[i];

                    // The consultation-held ID is kept as each row is scanned. The split is sent
                    // at the first row where it is known and the requested call matches.
                    if (row["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        strTalkingCallID = row["id"].ToString();
                    }

                    strAuxCallID = FindSpecificCallType("Talking");
                    if (String.IsNullOrEmpty(strAuxCallID))
                    {
                        strAuxCallID = FindSpecificCallType("Conferenced");
                        if (!String.IsNullOrEmpty(strAuxCallID))
                        {
                            // Finding only a Conferenced call switches the mode to pre-conference,
                            // even if no split is sent afterwards.
                            CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                        }
                    }

                    if (strAuxCallID == strCallID && !String.IsNullOrEmpty(strAuxCallID) && !String.IsNullOrEmpty(strTalkingCallID))
                    {                        
                        CClientEngineClientIF.SplitCall(CDataBuffer.strExt, strTalkingCallID, CDataBuffer.strExt, strCallID);
                        break;
                    }

                    row.CancelEdit();
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CClsCallControl - SplitCall] {0}", ex.Message));
            }
        }

        
        #region Supervisor functions

        /// <summary>
        /// Supervisor requests act on another party's call from the own extension. Listen-in and
        /// busy-override pass an empty extension, while TakeOver passes the target extension.
        /// </summary>
        public void ListenIn(string strCallID)
        {            
            CClientEngineClientIF.ListenIn(CDataBuffer.strExt, true, "", strCallID);
        }

        public void BusyOverride(string strCallID)
        {            
            CClientEngineClientIF.BusyOverride(CDataBuffer.strExt, true, "", strCallID);
        }

        public void TakeOver(string strCallID, string strCallExt)
        {
            CClientEngineClientIF.TakeOver(CDataBuffer.strExt, true, strCallExt, strCallID);
        }

        #endregion

        #region VMTransfer

        public void CloseVMTransferWin()
        {            
            if (vmTransfer != null)
            {
                vmTransfer.Close();
                vmTransfer.Dispose();
                vmTransfer = null;
            }
        }

        /// <summary>
        /// Closes the voicemail-transfer dialog only if it was opened for the given call ID.
        /// </summary>
        public void CloseConsoleVMTransferWin(string strCallID)
        {            
            if (vmTransfer != null && (vmTransfer.strCallID != null && vmTransfer.strCallID.Equals(strCallID)))
            {
                CloseVMTransferWin();
            }
        }

        /// <summary>
        /// Same pattern as manual parking: the field lets CloseVMTransferWin end the modal dialog
        /// from elsewhere, and the null check covers that case.
        /// </summary>
        public void VMTransfer(string strCallID)
        {            
            vmTransfer = new VMTransfer(strCallID);
            vmTransfer.ShowDialog();
            if (vmTransfer != null)
            {
                vmTransfer.Dispose();
                vmTransfer = null;
            }
        }

        #endregion

        #region DTMF

        public void SendDTMF(string strCallID, string strExtNum, int iTrunkDevice, Form form)
        {            
            Form parentForm = form;
            // The target call, extension and trunk are kept in fields because
            // sendDTMF_setDTMFParam runs later from the dialog event and reads them there.
            strTempCallID = strCallID;
            strCalleeExtNum = strExtNum;
            iTrunkDeviceNum = iTrunkDevice;

            sendDTMF = new CSendDTMF();
            // The using block disposes the dialog once ShowDialog returns.
            using (sendDTMF)
            {
                sendDTMF.setDTMFParam += new EventHandler(sendDTMF_setDTMFParam);
                sendDTMF.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Runs each time the DTMF dialog raises setDTMFParam. It sends the dialog's current digits
        /// on the stored call as a Normal request.
        /// </summary>
        void sendDTMF_setDTMFParam(object sender, EventArgs e)
        {
            string callID = strTempCallID;
            string digitToSend = sendDTMF.strDigitToSent;

            CClientEngineClientIF.SendDTMF(strCalleeExtNum, iTrunkDeviceNum, callID, digitToSend, ClientEngine.DataStructure.CDataStrucMain.RequestType.Normal);
        }

        #endregion

        /// <summary>
        /// Transfers the consultation-held call to the Ringing call, or to the Talking call if none
        /// is ringing, and clears the call mode when the engine accepts. The held ID comes from the
        /// last consultation row scanned.
        /// </summary>
        public void TransferCall()
        {
            string strCallID = string.Empty;
            string strConsultCallID = string.Empty;

            try
            {
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {                    
                    if (dtblActiveCall.Rows[i]["dcExtraInfo"].ToString() == CEnum.HoldType.Consultation.ToString())
                    {
                        strConsultCallID = dtblActiveCall.Rows[i]["id"].ToString();
                    }

                    // The Ringing/Talking lookup does not depend on the row index, so its result
                    // is the same on every pass. With no rows, both IDs stay empty when the
                    // request is sent.
                    strCallID = FindSpecificCallType("Ringing");
                    if (String.IsNullOrEmpty(strCallID))
                    {
                        strCallID = FindSpecificCallType("Talking");
                    }
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - TransferCall] - " + ex.Message);
            }

            if (CClientEngineClientIF.TransferCall(CDataBuffer.strExt, strConsultCallID, CDataBuffer.strExt, strCallID))
            {
                GlobalVar.iCallMode = CEnum.CallMode.CALLMODE_NONE;
            }
        }                

        /// <summary>
        /// Decides what to do when a call changes during conference set-up. It first refreshes the
        /// call mode from the pre-conference and conference checks, then acts on the resulting
        /// mode.
        /// </summary>
        public void CallControlConferenceTask(string strCurrentCallID)
        {                     
            try
            {
                if (IsPreConferenceMode())
                {
                    GlobalVar.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                }
                else if(IsConferenceMode(strCurrentCallID))
                {                    
                    GlobalVar.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                }

                if (GlobalVar.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE)
                {                    
                    if (!isExistHoldPending())
                    {
                        // If this call is being two-way recorded, recording is stopped and its ID
                        // is stored in str2WayRecCallerID, and the conference is not prepared on
                        // this pass.
                        if (CMain.htActiveCalls.Contains(strCurrentCallID) &&
                           ((CCallControl)CMain.htActiveCalls[strCurrentCallID]).CheckAndStop2WayRec())
                        {
                            GlobalVar.str2WayRecCallerID = strCurrentCallID;

                            return;
                        }
                        
                        PrepareConference(strCurrentCallID, "", true);
                    }
                    else
                    {                        
                        // With a consultation hold pending, the call is only recorded as primary,
                        // adding the conference row first if the table is empty.
                        if (dtblConferenceCall.Rows.Count == 0)
                        {
                            dtblConferenceCall.Rows.Add();
                        }

                        dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strCurrentCallID;
                    }
                }
                else if (GlobalVar.iCallMode == CEnum.CallMode.CALLMODE_PRECONFERENCE)
                {                    
                    // Pre-conference needs at least two calls, one of them held for consultation,
                    // before any conference request is made.
                    if (dtblActiveCall.Rows.Count > 1)
                    {
                        string strPreConferenceCallID = FindSpecificCallType("Hold");
                        if (strPreConferenceCallID != "")
                        {                          
                            DataRow rowHold = dtblActiveCall.Rows.Find(strPreConferenceCallID);
                            DataRow rowCurrent = dtblActiveCall.Rows.Find(strCurrentCallID);
                            if (rowHold != null && rowHold["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()))
                            {
                                // A Conferenced current call, or an incoming Talking call whose
                                // held partner was previously Conferenced, is added through
                                // PrepareConference. Other cases join the two calls directly in
                                // the engine.
                                if ((rowCurrent != null && rowCurrent["dcCallState"].ToString() == "Conferenced")
                                    || (rowCurrent["dcCallState"].ToString()=="Talking" && rowCurrent["dcCallDirection"].ToString()=="IN" && rowHold["dcPrevCallState"].ToString() == "Conferenced"))
                                {                                    
                                    PrepareConference(strCurrentCallID, "", false);
                                }
                                else
                                {                                    
                                    // The last consultation-held call is preferred as the held leg
                                    // if it is still in the active table. Otherwise the Hold call
                                    // found above is used.
                                    if (!String.IsNullOrEmpty(GlobalVar.strLastCHold) && dtblActiveCall.Rows.Find(CDataBuffer.strLastCHold) != null)
                                    {                                        
                                        CClientEngineClientIF.ConferenceCall(GlobalVar.strExt, CDataBuffer.strLastCHold, GlobalVar.strExt, strCurrentCallID);                                    
                                    }
                                    else
                                    {                                        
                                        CClientEngineClientIF.ConferenceCall(GlobalVar.strExt, strPreConferenceCallID, GlobalVar.strExt, strCurrentCallID);                                    
                                    }
                                }
                            }
                        }
                    }
                }
                else if (GlobalVar.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE)
                {
                    if (dtblConferenceCall.Rows.Count != 0)
                    {                        
                        string initiator = (dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR]).ToString();
                        // In conference mode, only the initiator adds parties. For any other
                        // initiator the mode falls back to initial conference.
                        if (initiator == GlobalVar.strExt)
                        {
                            PrepareConference(strCurrentCallID, "", true);
                        }
                        else
                        {
                            GlobalVar.iCallMode = CEnum.CallMode.CALLMODE_INTIALCONFERENCE;
                        }
                    }
                    else if ((bool)GlobalVar.pIsListenIn.First)
                    {                      
                        // With no conference row, a pending listen-in (pIsListenIn.First) still
                        // starts conference preparation for this call.
                        PrepareConference(strCurrentCallID, "", true);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallControlConferenceTask]" + ex.Message);
            }
        }                                                                                                                                      
        
        /// <summary>
        /// When the engine reports a conference under a new call ID distinct from both legs, the
        /// primary leg's caller, timing, trunk, Outlook and memo data are copied onto the
        /// conference row. Both legs are then removed. If the conference ID matches either leg,
        /// nothing changes.
        /// </summary>
        public void ConferenceCallClient(string strprimaryID, string strsecondaryID, string strconfID)
        {            
            DataRow rowPrimary = null;
            DataRow rowSecondary = null;
            try
            {
                if (strconfID != strprimaryID && strconfID != strsecondaryID)
                {
                    rowPrimary = dtblActiveCall.Rows.Find(strprimaryID);
                    string tmpTrunkUsed = rowPrimary["dcCallTrunkUsed"].ToString();

                    if (rowPrimary != null)
                    {                        
                        string strprimaryTime = rowPrimary["dcCallStartTime"].ToString();
                        string strprimaryRingTime = rowPrimary["dcRingEndTime"].ToString();
                        string strprimaryExt = rowPrimary["dcCallfor"].ToString();
                        string strprimaryCallExt = rowPrimary["dcCallExtension"].ToString();
                        string strprimaryCallDir = rowPrimary["dcCallDirection"].ToString();
                        string strprimaryCallHistStartTime = rowPrimary["dcHistoryStartTime"].ToString();
                        string strprimaryOutLookFlag = rowPrimary["dcOutLookFlag"].ToString();
                        string strprimaryOutLookName = rowPrimary["dcOutLookName"].ToString();
                        string strprimaryAccDevice = rowPrimary["dcAssociatedDevice"].ToString();
                        string strprimaryTrunkUsed = rowPrimary["dcCallTrunkUsed"].ToString();

                        string strprimaryCallName = rowPrimary["dcOutsideCallerName"].ToString();
                        string strprimaryCallDDIName = rowPrimary["dcDDIName"].ToString();                                                                                                

                        // The memo of each listed party with a non-empty memo overwrites the
                        // primary's, so the last such party in listConferenceList wins.
                        if (listConferenceList.Count > 0)
                        {                                                        
                            foreach(ConferenceList confDetails in listConferenceList)
                            {                                
                                rowSecondary = dtblActiveCall.Rows.Find(FindSpecificCallID(confDetails.diallingNo));
                                if (rowSecondary != null)
                                {
                                    if (!string.IsNullOrEmpty(rowSecondary["dcCallMemo"].ToString()))
                                    {
                                        rowPrimary["dcCallMemo"] = rowSecondary["dcCallMemo"].ToString();
                                    }
                                }
                            }
                        }

                        string strPrimaryCallMemo = rowPrimary["dcCallMemo"].ToString();

                        // The primary leg is marked NotValid before its values move to the
                        // conference row and it is removed from the active list.
                        rowPrimary["dcConfMark"] = "NotValid";
                        
                        rowPrimary = dtblActiveCall.Rows.Find(strconfID);
                        rowPrimary["dcCallExtension"] = strprimaryCallExt;
                        if (IsFromVM(strprimaryCallExt) || IsFromVMG(strprimaryCallExt))
                        {
                            rowPrimary["dcVMCallInfo"] = strprimaryCallExt;
                        }
                        rowPrimary["dcCallfor"] = strprimaryExt;
                        rowPrimary["dcRingEndTime"] = strprimaryRingTime;
                        rowPrimary["dcCallStartTime"] = strprimaryTime;
                        rowPrimary["dcCallDirection"] = strprimaryCallDir;
                        rowPrimary["dcHistoryStartTime"] = strprimaryCallHistStartTime;
                        rowPrimary["dcCallTrunkUsed"] = tmpTrunkUsed;
                        rowPrimary["dcAssociatedDevice"] = strprimaryAccDevice;
                        rowPrimary["dcCallTrunkUsed"] = strprimaryTrunkUsed;
                        rowPrimary["dcCallMemo"] = strPrimaryCallMemo;
                        rowPrimary["dcOutsideCallerName"] = strprimaryCallName;
                        rowPrimary["dcDDIName"] = strprimaryCallDDIName;

                        rowPrimary["dcOutLookFlag"] = strprimaryOutLookFlag;
                        rowPrimary["dcOutLookName"] = strprimaryOutLookName;

                        // AcceptChanges commits the copied values as the conference row's current
                        // state.
                        rowPrimary.AcceptChanges();
                        
                        RemoveActiveCallItem(strprimaryID, false);                        
                        
                        rowSecondary = dtblActiveCall.Rows.Find(strsecondaryID);
                        if (rowSecondary != null)                        
                        {
                            rowSecondary["dcConfMark"] = "NotValid";
                            RemoveActiveCallItem(strsecondaryID, false);
                        }                                                    
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - ConferenceCallClient] - " + ex.Message);
            }
        }
        #region RaiseSetFocusNotification
        /// <summary>
        /// Raises MainScreen with the form name as sender when anything is subscribed.
        /// </summary>
        public void SetFocusToMain(string strFormName)
        {
            if (MainScreen != null)
                MainScreen(strFormName, new EventArgs());
        }
        #endregion

        /// <summary>
        /// Set CallBack functionality.
        /// </summary>
        /// <param name="strCallID">Call Identifier.</param>
        public static void SetCallBack(string strCallID)
        {
            CClsCallControl CallControlInstance = GetCallControlInstance();

            string strCallState = CallControlInstance.FindSelectedCallState(strCallID);

            // Call-back is requested only when the selected call is Busy or COBusy.
            if (strCallState.Equals("Busy") ||
                strCallState.Equals("COBusy"))
            {
                CClientEngineClientIF.CallBack(GlobalVar.strExt, strCallID);
            }
        }

        /// <summary>
        /// Set Call By Override functionality
        /// </summary>
        /// <param name="strCallID">Call Identifier.</param>
        public static void CallByOverriden(string strCallID)
        {
            CClsCallControl CallControlInstance = GetCallControlInstance();

            string strCallState = CallControlInstance.FindSelectedCallState(strCallID);     
     
            // The DND override is sent whatever the call's state; only an engine failure shows the
            // operation-failed message.
            if (!CClientEngineClientIF.DNDOverride(GlobalVar.strExt, strCallID))
            {
                CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CDialog.CMessageBox.iconType.Information);
            }            
        }

        /// <summary>
        /// Set Call Waiting Tone functionality.
        /// </summary>
        /// <param name="strCallID">Call Identifier.</param>
        public static void CallWaitingTone(string strCallID)
        {            
            CClsCallControl CallControlInstance = GetCallControlInstance();

            string strCallState = CallControlInstance.FindSelectedCallState(strCallID);

            if (strCallState.Equals("Busy") ||
                strCallState.Equals("COBusy"))
            {
                // On USB ports, call waiting is requested by dialling "1" on the call, and the
                // call ID is kept in strCWaitCallID. Other ports use the engine's call-waiting
                // request.
                if (CDataBuffer.Port_Type == CDataStrucMain.PortType.USB_PORT)
                {
                    CClientEngineClientIF.DialDigits(CDataBuffer.strExt, strCallID, "1");
                    CDataBuffer.strCWaitCallID = strCallID;
                }
                else
                {
                    CClientEngineClientIF.CallWaiting(GlobalVar.strExt, strCallID);
                }
            }
        }

        /// <summary>
        /// Redirect Call functionality.
        /// </summary>
        /// <param name="strCallID">Call Identifier</param>
        /// <param name="strPhoneNum">Phone Number</param>
        public static void RedirectCall(string strCallID, string strPhoneNum)
        {
            // Redirects the given call from the own extension to strPhoneNum through the client
            // engine.
            CClientEngineClientIF.RedirectCall(GlobalVar.strExt, strPhoneNum, true, strCallID);
        }        
    }
}
