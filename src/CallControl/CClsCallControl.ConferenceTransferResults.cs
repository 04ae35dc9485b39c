/*
 * Keeps the client's local call state in step with call-status events from the telephone switch:
 * conferenced, service-initiated, transferred, retrieved (unhold) and unconferenced. When the
 * switch gives a call a new id, the handlers rewrite the "id" key of its dtblActiveCall row, move
 * its entries in CMain.htActiveCalls, htWeb and CMain.htLongDistanceCall from the old key to the
 * new one, tell the console shadow, and then call UpdateCallList with the new id. The conferenced
 * handler writes row 0 of dtblConferenceCall. UnHoldCallEvent reads that row to decide whether a
 * retrieved call is the conference. UnconferencedEvent reads listConferenceList, then clears that
 * list and the table and sets CDataBuffer.iCallMode to preconference. Each handler catches every
 * exception and logs only its message, so steps that ran before a failure are not undone.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using IniFiles;
using ClientEngine;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using CA.CRM;
using CA.Main;
using LoggerIF;

//-------------
//
//  Name: CClsCallControl.cs 
//  GUID: 94DD0078-835E-49F9-BCE9-0ADBAB815EBB
//-------------
namespace CA.CallControl
{
	/// <summary>
	/// Class CClsCallControl Summary :
	/// Version : 4.00 
    /// </summary>
    internal partial class CClsCallControl
    {
        #region conferenced call handler
        /// <summary>
        /// Handle all conferenced event.
        /// </summary>
        /// <param name="result"></param>
        /// <param name="boInitiator"></param>
        /// <returns>bool</returns>
        public bool CallStatusConferencedResult(CDataStrucCallStatusEvent.ConferencedEvent result, bool boInitiator)
        {
            // Only the outgoing, non-initiator path sets this to true, when the primary old call's
            // window is re-keyed in htActiveCalls. Every other path returns false, including a
            // normal initiator run.
            bool boResult = false;
            // Holds the deviceNo of the first listConferenceList entry whose dialling number
            // matches the conferenced party. It stays empty when no entry matches, and is then
            // passed to UpdateCallList as an empty extension.
            string conferncingDeviceExtension = "";
            // Carries the long-distance entry's value while it is moved from an old call id to the
            // conference id at the end of the try block.
            string ldLogString = string.Empty;
            try
            {
                string callId = result.ConferenceCallID;
                string callStatus = result.callStatus.ToString();
                string primaryOldCallId = result.primaryOldCallID;
                string secondaryOldCallId = result.secondaryOldCallID;
                string dcDDIName = string.Empty;
                string strVM = string.Empty;
                // Runs first for both initiator and non-initiator events, before any table or
                // hashtable is changed.
                this.CreateCollection(result);
                // When this side is not the initiator, one existing call is renamed to the
                // conference id. When it is the initiator, both old call windows are closed and
                // the conference record in dtblConferenceCall is built.
                if (boInitiator == false)
                {
                    //Find out the other party's call id
                    string otherPartyCall = "";
                    // FindSpecificCallType returns "" when no call is in the wanted state, which
                    // is what the check below relies on. A talking call is preferred over one that
                    // is already conferenced.
                    otherPartyCall = FindSpecificCallType(CDataBuffer.CALL_STATE_TALKING);//Recevie or outgoing

                    if (otherPartyCall == "")
                    {
                        otherPartyCall = FindSpecificCallType(CDataBuffer.CALL_STATE_CONFERENCED);//Recevie or outgoing
                    }

                    // Rows.Find searches the table's primary key. A null result means no talking
                    // or conferenced call was found, and the event is treated as an outgoing call
                    // looked up by primaryOldCallID instead.
                    DataRow oldActiveRow = dtblActiveCall.Rows.Find(otherPartyCall);
                    if (oldActiveRow != null)//Incomming call
                    {
                        //Update call log
                        if ((CACallLog != null) && (result.eventCause == CDataStrucCallStatusEvent.EventCause.TONE_BYPASS))
                        {
                            // The call log's id is swapped only when the event cause is
                            // TONE_BYPASS. For any other cause the log keeps the old id, while the
                            // table and hashtables below still move to the new one.
                            CACallLog.SwapCallID(otherPartyCall, result.ConferenceCallID);
                        }

                        // The key column is rewritten and committed at once, so later Find calls
                        // with ConferenceCallID reach this row and the edit is not left as a
                        // pending change.
                        oldActiveRow["id"] = result.ConferenceCallID;
                        oldActiveRow.AcceptChanges();

                        // Read after the rename so the DDI name survives into the UpdateCallList
                        // call below, where it is the sixth argument.
                        dcDDIName = oldActiveRow["dcDDIName"].ToString();

                        //Update htActiveCalls
                        if (CMain.htActiveCalls.Contains(otherPartyCall))
                        {
                            // The window object is saved before its entry is removed so that the
                            // same object can be re-added under the conference id.
                            object activeObj = CMain.htActiveCalls[otherPartyCall];
                            // The window is told both ids and a talking status before it is
                            // re-keyed, so any lookup it makes during the event still finds it
                            // under the old id.
                            CCallControl.CallIDConnection strCallIDConnection = new CCallControl.CallIDConnection();
                            strCallIDConnection.newCallId = result.ConferenceCallID;
                            strCallIDConnection.primaryCallId = otherPartyCall;
                            strCallIDConnection.callStatus = CDataBuffer.CALL_STATE_TALKING;
                            ((CCallControl)CMain.htActiveCalls[otherPartyCall]).InvokeCallStatusChangedEvent(strCallIDConnection);
                            CMain.htActiveCalls.Remove(otherPartyCall);
                            // Hashtable.Add throws if the conference id is already a key. The
                            // exception lands in the catch and skips the htWeb move,
                            // UpdateCallList and the long-distance move.
                            CMain.htActiveCalls.Add(result.ConferenceCallID.ToString(), activeObj);

                            //Update Console
                            if (CMain.myConsoleShadow != null)
                            {
                                // The console row is renamed from the old id to the new one rather
                                // than removed and re-added.
                                CMain.myConsoleShadow.UpdateCallID(otherPartyCall, result.ConferenceCallID.ToString());
                            }
                        }

                        //Update htWeb
                        if (htWeb.Contains(otherPartyCall))
                        {
                            // The web entry is moved on its own, even when the call had no entry
                            // in htActiveCalls.
                            object webObj = htWeb[otherPartyCall];                            
                            htWeb.Remove(otherPartyCall);
                            htWeb.Add(result.ConferenceCallID.ToString(), webObj);
                        }
                        
                        // callId equals ConferenceCallID here, so the call list is updated under
                        // the new id. The DDI name read from the renamed row is the only party
                        // detail passed.
                        this.UpdateCallList(callId, callStatus, string.Empty, string.Empty, string.Empty, dcDDIName, string.Empty,
                                       CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty);
                        
                    }
                    else//Outgoing call
                    {
                        //Update callInProgressTable
                        DataRow callInProRow = dtblActiveCall.Rows.Find(result.primaryOldCallID);
                        // When neither a talking/conferenced call nor the primary old call has a
                        // row, nothing is renamed and boResult stays false. The code then takes
                        // the connection-number path below.
                        if (callInProRow != null)
                        {
                            callInProRow["id"] = result.ConferenceCallID;

                            // The start time is read as text and handed to DateTimeMinus together
                            // with the current time, formatted by the same converter. The result
                            // is stored as the ring end time.
                            string csTalkStartTime = callInProRow[CDataBuffer.CALL_LOG_START_TIME].ToString();
                            callInProRow[CDataBuffer.CALL_LOG_RING_END_TIME] = this.DateTimeMinus(csTalkStartTime, GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)).ToString();
                            // Commits the id and ring-end edits together, so the row is already
                            // keyed by the conference id before the hashtables move.
                            callInProRow.AcceptChanges();

                            // Same re-keying as the incoming path, but it keys on primaryOldCallID
                            // and the status event tells the window about the primary old id.
                            if (CMain.htActiveCalls.Contains(result.primaryOldCallID))
                            {
                                object activeObj = CMain.htActiveCalls[result.primaryOldCallID];

                                CCallControl.CallIDConnection strCallIDConnection = new CCallControl.CallIDConnection();
                                strCallIDConnection.newCallId = result.ConferenceCallID;
                                strCallIDConnection.primaryCallId = result.primaryOldCallID;
                                strCallIDConnection.callStatus = CDataBuffer.CALL_STATE_TALKING;
                                ((CCallControl)CMain.htActiveCalls[result.primaryOldCallID]).InvokeCallStatusChangedEvent(strCallIDConnection);

                                CMain.htActiveCalls.Remove(result.primaryOldCallID);
                                // callId and result.ConferenceCallID are the same string, so this
                                // matches the key that UpdateCallList receives below.
                                CMain.htActiveCalls.Add(callId, activeObj);

                                //Update Console
                                if (CMain.myConsoleShadow != null)
                                {
                                    CMain.myConsoleShadow.UpdateCallID(result.primaryOldCallID, callId);
                                }

                                // Set only when a window existed for the old call. This choice
                                // decides below whether the party is taken from conferencingDevice
                                // or from the connection numbers.
                                boResult = true;
                            }

                            // htWeb is moved whenever it has the old id, whether or not the window
                            // entry existed.
                            if (htWeb.Contains(result.primaryOldCallID))
                            {
                                object webObj = htWeb[result.primaryOldCallID];
                                htWeb.Remove(result.primaryOldCallID);
                                htWeb.Add(callId, webObj);
                            }
                        }

                        // With a re-keyed window, the conferenced party is
                        // result.conferencingDevice. Otherwise the party is taken from the two new
                        // connection numbers.
                        if (boResult == true)//party Thi was dialled
                        {
                            // Linear search that stops at the first entry whose dialling number
                            // matches. A device listed twice resolves to its first deviceNo.
                            foreach (ConferenceList confList in listConferenceList)
                            {
                                if (confList.diallingNo == result.conferencingDevice)
                                {
                                    conferncingDeviceExtension = confList.deviceNo.ToString();
                                    break;
                                }
                            }
                            // strVM is filled only for voicemail or voicemail-group numbers and
                            // goes in as UpdateCallList's last argument. For any other number it
                            // stays empty.
                            if (IsFromVM(result.conferencingDevice) || IsFromVMG(result.conferencingDevice))
                            {
                                strVM = result.conferencingDevice;
                            }
                            this.UpdateCallList(callId, callStatus, result.conferencingDevice, string.Empty, conferncingDeviceExtension, string.Empty, string.Empty,
                                        CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                        }
                        else
                        {
                            //Get extension info
                            string conferencedDeviceExtension = result.conferenceConnections.newConnectionDiallingNo2;
                            // Picks the connection that is not this extension. Example: with own
                            // extension "201", newConnectionDiallingNo2 "201" and
                            // newConnectionDiallingNo1 "305", the code uses "305".
                            if (conferencedDeviceExtension == CDataBuffer.strExt)
                            {
                                conferencedDeviceExtension = result.conferenceConnections.newConnectionDiallingNo1;
                            }

                            // Same first-match lookup as above, keyed on the chosen connection
                            // number instead of conferencingDevice.
                            foreach (ConferenceList confList in listConferenceList)
                            {
                                if (confList.diallingNo == conferencedDeviceExtension)
                                {
                                    conferncingDeviceExtension = confList.deviceNo.ToString();
                                    break;
                                }
                            }
                            if (IsFromVM(conferencedDeviceExtension) || IsFromVMG(conferencedDeviceExtension))
                            {
                                strVM = conferencedDeviceExtension;
                            }
                            // Unlike the branch above, the party number passed here is the chosen
                            // connection number, not conferencingDevice.
                            this.UpdateCallList(callId, callStatus, conferencedDeviceExtension, string.Empty, conferncingDeviceExtension, string.Empty, string.Empty,
                                        CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                        }
                    }
                }
                else if (boInitiator == true)// party2
                {
                    DataRow dr = null;
                    // Reassigned to the conference id; the value is already the same, and all
                    // table writes in this branch use callId.
                    callId = result.ConferenceCallID;
                    #region Update Main table

                    // The status change is sent to the primary window before the lookup below. If
                    // primaryOldCallID is not in htActiveCalls, no status change is sent.
                    CCallControl.CallIDConnection strCallIDConnection = new CCallControl.CallIDConnection();
                    // Unlike the non-initiator path, this status event carries both old ids and
                    // the conferenced state, not talking.
                    strCallIDConnection.newCallId = result.ConferenceCallID;
                    strCallIDConnection.primaryCallId = result.primaryOldCallID;
                    strCallIDConnection.secondaryCallId = result.secondaryOldCallID;
                    strCallIDConnection.callStatus = CDataBuffer.CALL_STATE_CONFERENCED;
                    if (CMain.htActiveCalls.Contains(result.primaryOldCallID))
                    {
                        ((CCallControl)CMain.htActiveCalls[result.primaryOldCallID]).InvokeCallStatusChangedEvent(strCallIDConnection);
                    }

                    //Primary -------------
                    if (CMain.htActiveCalls.Contains(primaryOldCallId))
                    {
                        ((CCallControl)CMain.htActiveCalls[primaryOldCallId]).CheckHandle();
                        ((Form)CMain.htActiveCalls[primaryOldCallId]).Close();
                        ((Component)CMain.htActiveCalls[primaryOldCallId]).Dispose();
                        // The window is checked, closed and disposed before its hashtable entry is
                        // removed. It is removed by primaryOldCallID, which holds the same string
                        // as primaryOldCallId.
                        CMain.htActiveCalls.Remove(result.primaryOldCallID);

                        //Update Console
                        if (CMain.myConsoleShadow != null)
                        {
                            // The console drops the row for the old id instead of renaming it,
                            // because the conference is shown under its own id.
                            CMain.myConsoleShadow.RemoveCallRow(result.primaryOldCallID);
                        }

                        // The row is looked up by the old primary id so its extension can be saved
                        // as the primary party of the conference.
                        dr = dtblActiveCall.Rows.Find(primaryOldCallId);
                        // This method adds a conference row only when the table is empty and reads
                        // and writes only row 0. The first of the two legs to be processed seeds
                        // the conference id and initiator.
                        if (dtblConferenceCall.Rows.Count == 0)
                        {
                            dtblConferenceCall.Rows.Add();
                            dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID] = callId;
                            dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR] = CDataBuffer.strExt;
                        }

                        // Only the primary leg's extension is recorded in CF_PRICALLNO. The
                        // secondary leg below stores no extension.
                        dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRICALLNO] = dr[CDataBuffer.CALL_EXTENTION].ToString();//Save primary call extention number
                    }

                    //Secondary ------------
                    if (CMain.htActiveCalls.Contains(secondaryOldCallId))
                    {
                        ((CCallControl)CMain.htActiveCalls[secondaryOldCallId]).CheckHandle();
                        ((Form)CMain.htActiveCalls[secondaryOldCallId]).Close();
                        ((Component)CMain.htActiveCalls[secondaryOldCallId]).Dispose();
                        // Same close, dispose and remove sequence as the primary leg, applied to
                        // the secondary old call.
                        CMain.htActiveCalls.Remove(result.secondaryOldCallID);

                        //Update Console
                        if (CMain.myConsoleShadow != null)
                        {
                            CMain.myConsoleShadow.RemoveCallRow(result.secondaryOldCallID);
                        }

                        dr = dtblActiveCall.Rows.Find(secondaryOldCallId);

                        // The secondary leg creates the conference row only if its call row exists
                        // and the primary leg has not already created one.
                        if ((dr != null) && (dtblConferenceCall.Rows.Count == 0))
                        {
                            dtblConferenceCall.Rows.Add();
                            dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID] = callId;
                            dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR] = CDataBuffer.strExt;  // party2
                        }
                    }
                    #endregion
                    // The call list gets the conference id with the event's status. No party
                    // number is passed, because both old legs were just closed.
                    this.UpdateCallList(callId, callStatus, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                    CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty);

                    //For party2 to add conference conn
                    this.ConferenceCallClient(primaryOldCallId, secondaryOldCallId, callId);

                    // If neither leg created a row and the table is still empty, the method
                    // returns false here. This skips the conference count and the long-distance
                    // move.
                    if (dtblConferenceCall.Rows.Count > 0)
                    {
                        // CF_CONFCOUNT counts conference participants. An empty value starts at 2.
                        // Otherwise the stored number is parsed and incremented, for example "2"
                        // becomes 3. Text that is not a number makes int.Parse throw into the
                        // catch.
                        if (!dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString().Equals(""))
                        {
                            int iCount = int.Parse(dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString()) + 1;
                            dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT] = iCount;
                        }
                        else
                        {
                            dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT] = 2;
                        }

                        // Always overwritten with the event's conference id and this extension as
                        // initiator, even when an older row was reused.
                        dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID] = result.ConferenceCallID;
                        dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR] = CDataBuffer.strExt; // party2
                    }
                    else
                    {
                        return boResult;
                    }
                }

                // Applies to both roles. The long-distance entry is moved to the conference id
                // from the primary old id, or from the secondary old id only when the primary has
                // no entry. An existing entry under the conference id makes Add throw into the
                // catch.
                if (CMain.htLongDistanceCall.ContainsKey(result.primaryOldCallID))
                {
                    ldLogString = CMain.htLongDistanceCall[result.primaryOldCallID].ToString();
                    CMain.htLongDistanceCall.Remove(result.primaryOldCallID);
                    CMain.htLongDistanceCall.Add(result.ConferenceCallID, ldLogString);
                }
                else if (CMain.htLongDistanceCall.ContainsKey(result.secondaryOldCallID))
                {
                    ldLogString = CMain.htLongDistanceCall[result.secondaryOldCallID].ToString();
                    CMain.htLongDistanceCall.Remove(result.secondaryOldCallID);
                    CMain.htLongDistanceCall.Add(result.ConferenceCallID, ldLogString);
                }
                
            }
            catch (Exception ex)
            {
                // Only the message is logged. The method still returns the boResult reached so
                // far, and changes made before the exception stay in place.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusConferencedResult]" + ex.Message);
            }
            return boResult;
        }
        #endregion

        #region Service Initiated Result
        /// <summary>
        /// Process all ServiceInitiated event.
        /// </summary>
        /// <param name="result"></param>
        /// <returns>void</returns>
        public void CallStatusServiceInitiated_Result(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            try
            {
                // A service-initiated call is flagged as originated by this client unless the
                // switch reports a conference or broadcast group.
                bool boOriginateCall_Service = true;
                string callId = result.initiatedConnectCallID;
                string talkingMsg = result.callStatus.ToString();
                string dcCallDirection = "OUT";
                // The conference group number wins when it is non-zero, otherwise the broadcast
                // group number is used. Example: confGroupNo 0 and broadcastGroupNo 7 give 7,
                // which clears the originate flag.
                int confGroupNo = result.confGroupNo != 0 ? result.confGroupNo : result.broadcastGroupNo;
                if (confGroupNo != 0)
                {
                    boOriginateCall_Service = false;
                }

                // The direction is always "OUT". The associated calling device is passed as the
                // fifth argument, and the chosen group number goes in the fourteenth position.
                this.UpdateCallList(callId, talkingMsg, string.Empty, dcCallDirection, result.AssociatedCallingDeviceID.ToString(), string.Empty, string.Empty,
                                 string.Empty, string.Empty, boOriginateCall_Service, false, string.Empty, string.Empty, confGroupNo, string.Empty, 0, string.Empty);
                            	
            }
            catch (Exception ex)
            {
                // Any failure in the call-list update is only logged. The call list is then not
                // updated for this event.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusServiceInitiated_Result] " + ex.Message);
            }

        }
        #endregion
        #region Transferred Result
        /// <summary>
        /// Handle all Transferred event.
        /// </summary>
        /// <param name="result"></param>
        /// <returns>void</returns>
        public void CallStatusTransferredResult(CDataStrucCallStatusEvent.TransferredEvent result)
        {
            // The row variable is reused for several lookups in turn, so each branch checks it for
            // null before writing.
            DataRow dr = null;
            string callStatus = result.callStatus.ToString();
            string priOldCallId = result.primaryOldCallID;
            string secOldCallId = result.secondaryOldCallID;
            // These locals carry fields from the old call row over to the new transferred call.
            // They stay empty when no row is found.
            string strConsultedDevice = string.Empty;
            string callfor = string.Empty;
            string ext = string.Empty;
            string brandName = string.Empty;
            string type = string.Empty;
            string voicemail = string.Empty;
            // Filled only when the new party number is a voicemail or voicemail-group number, and
            // passed to UpdateCallList last.
            string strVM = string.Empty;
            // Three cases by device. If this extension transferred the call to another device,
            // both old rows are marked and removed. If this extension is the destination, a new
            // call is built from the old row. In every other case the event is handled as a blind
            // transfer.
            try
            {               
                //handle consult Transfer
                if ((result.transferingDevice == CDataBuffer.strExt) &&
                    (result.transferToDevice != CDataBuffer.strExt))
                {
                    //Transfer Dest
                    dr = dtblActiveCall.Rows.Find(secOldCallId);
                    // The consultation leg is flagged "NotValid" and gets the feature number, so
                    // it is no longer treated as a live conference participant.
                    if (dr != null)
                    {
                        //Flag new Transfer conversion call
                        dr["dcConfMark"] = "NotValid";
                        // Add Feature Number
                        dr["dcFeatureNumber"] = result.featureNumber;
                        dr.AcceptChanges();
                    }
                    //Transfer
                    dr = dtblActiveCall.Rows.Find(priOldCallId);
                    if (dr != null)
                    {
                        // The held original call is marked as transferred, and the consultation
                        // call id is stored as its destination.
                        dr["dcCallDetail"] = CEnum.Call_Condition.Transfer;

                        //Save transfer dest
                        dr["dcTransferDest"] = secOldCallId;

                        // Add Feature Number
                        dr["dcFeatureNumber"] = result.featureNumber;
                        dr.AcceptChanges();
                    }
                    
                    // The non-empty check keeps an empty strVMTransfer from matching an empty
                    // secondary id and wrongly raising the voicemail-transfer flag.
                    if (CDataBuffer.strVMTransfer == result.secondaryOldCallID && result.secondaryOldCallID != "")
                    {
                        CDataBuffer.bIsVMTranfer = true;
                    }

                    // Both old calls are removed only after their rows have been marked and
                    // committed. The second argument is true for both calls.
                    GetCallControlInstance().RemoveActiveCallItem(result.primaryOldCallID, true);
                    GetCallControlInstance().RemoveActiveCallItem(result.secondaryOldCallID, true);
                }
                else if (result.transferToDevice == CDataBuffer.strExt)// Received or after consultation 
                {
                    #region Dealing with New call of Consult Transfer or Supervisor Assit
                    // Stays null when the old call is not in the active table, and is then written
                    // as null into the new row below.
                    string endRingTime = null;
                    // When IsLongDistanceCall reports a long-distance number, the first character
                    // is dropped and the result is written back into the event. Example: "0123"
                    // becomes "123", and every later use in this method sees "123".
                    result.transferConnections.newConnectNumber1 = this.IsLongDistanceCall(result.transferConnections.newConnectNumber1,
                        result.transferConnections.newConnectCallID1) ? result.transferConnections.newConnectNumber1.Remove(0, 1) : result.transferConnections.newConnectNumber1;
                    //Update main Table: First to find
                    dr = dtblActiveCall.Rows.Find(result.primaryOldCallID);
                    // With no active row, the transferred call must still be ringing, so the
                    // incoming table is searched instead.
                    if (dr == null)
                    {
                        //Update outgoing call table            
                        dr = dtblIncomingCall.Rows.Find(result.primaryOldCallID);
                        if (dr != null)
                        {
                            // The consulted device name and transfer DDI info are read before the
                            // old row is removed, because the new row needs them.
                            strConsultedDevice = dr["dcConsultedDeviceName"].ToString();
                            voicemail = dr["dcTransferDDIInfo"].ToString();

                            dtblIncomingCall.Rows.Remove(dr);
                            // The old incoming window is told about the change with true. Its
                            // entry is not removed from htIncomingCalls here.
                            if (CMain.htIncomingCalls.ContainsKey((string)result.primaryOldCallID))
                            {
                                ((CCallControl_IncomingCall)CMain.htIncomingCalls[result.primaryOldCallID]).InvokeCallStatusChangedEvent(true);
                            }                            

                            // The replacement ringing row is keyed by the new connection id. It
                            // starts now, has an empty end time, records "Ringing" as the previous
                            // state, and stores the possibly stripped number as its extension.
                            DataRow dNewRow = dtblIncomingCall.NewRow();
                            dNewRow["id"] = result.transferConnections.newConnectCallID1;
                            dNewRow[CDataBuffer.CALL_LOG_START_TIME] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                            dNewRow[CDataBuffer.CALL_LOG_END_TIME] = "";
                            dNewRow["dcCallType"] = CDataBuffer.CALL_CALL_TYPE_PHONE;
                            dNewRow[CDataBuffer.CALL_LOG_HISTORY_START_TIME] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                            dNewRow[CDataBuffer.CALL_LOG_PRV_STATE] = "Ringing";
                            dNewRow[CDataBuffer.CALL_EXTENTION] = result.transferConnections.newConnectNumber1;

                            dNewRow["dcCallfor"] = GetCallForInfo(result.transferingDevice.ToString(), result.transferConnections.newConnectCallID1, CDataBuffer.CALL_DIR_INCOMING);
                            dNewRow["dcAssociatedDevice"] = result.transferConnections.associatedNIDDeviceNo1;
                            dNewRow["dcTrunkGroupNo"] = GetCOLineInfo(result.transferConnections.associatedNIDDeviceNo1.ToString(), true);
                            dNewRow["dcCallTrunkUsed"] = GetTrunkUsed(result.transferConnections.associatedNIDDeviceNo1.ToString());
                            dNewRow["dcConsultedDeviceName"] = strConsultedDevice;
                            // The caller name and DDI name are both derived by IsConsultedDevice
                            // from the carried values and the new number.
                            dNewRow["dcOutsideCallerName"] = IsConsultedDevice(strConsultedDevice, result.transferConnections.newConnectNumber1);
                            dNewRow["dcDDIName"] = IsConsultedDevice(voicemail, result.transferConnections.newConnectNumber1);
                            dNewRow["dcConfGroupNo"] = result.confGroupNo.ToString();
                            dNewRow["dcConfGroupName"] = "";
                            dNewRow[CDataBuffer.CALL_FEATURE_NUMBER] = result.featureNumber;
                            // Rows.Add enforces the primary key, so a row that already has the new
                            // id throws into the catch before any subscriber is notified.
                            dtblIncomingCall.Rows.Add(dNewRow);

                            // Subscribers to IncomingCallNotificationEvent are told the new caller's number after the row is
                            // added.
                            if (IncomingCallNotificationEvent != null)
                                IncomingCallNotificationEvent(this, new EventArgs<string>(result.transferConnections.newConnectNumber1));
                        }
                    }
                    else
                    {
                        // Parsed from the old row's dcIsVMTransfer text. bool.TryParse leaves it
                        // false for anything other than "True" or "False".
                        bool BisVMTransfer = false;
                        string historyStartTime = null;

                        if (dr != null)
                        {
                            // The timing fields are read from the old row before
                            // RemoveActiveCallItem runs on it, so they can be carried over to the
                            // new call.
                            endRingTime = dr[CDataBuffer.CALL_LOG_RING_END_TIME].ToString();
                            historyStartTime = dr[CDataBuffer.CALL_LOG_HISTORY_START_TIME].ToString();
                            // Marks the old leg "NotValid" so it is not counted as a conference
                            // participant while it is being replaced.
                            dr["dcConfMark"] = "NotValid";
                            strConsultedDevice = dr["dcConsultedDeviceName"].ToString();
                            callfor = dr[CDataBuffer.CALL_CALL_FOR].ToString();
                            ext = dr[CDataBuffer.CALL_EXTENTION].ToString();
                            brandName = dr["dcOutsideCallerName"].ToString();
                            type = dr["dcCallType"].ToString();
                            // The voicemail name is computed from the old row's transfer DDI info
                            // and the new number.
                            voicemail = IsConsultedDevice(dr["dcTransferDDIInfo"].ToString(), result.transferConnections.newConnectNumber1);
                            bool.TryParse(dr["dcIsVMTransfer"].ToString(), out BisVMTransfer);
                            dr.AcceptChanges();

                        }
                        // The old call is removed first. Only when it was a voicemail transfer and
                        // its window is still keyed by the old id is that window moved to the new
                        // id with talking status.
                        GetCallControlInstance().RemoveActiveCallItem(result.primaryOldCallID, true);
                        if (BisVMTransfer && CMain.htActiveCalls.Contains(result.primaryOldCallID))
                        {
                                ((CCallControl)CMain.htActiveCalls[result.primaryOldCallID]).InvokeCallStatusChangedEvent(new CCallControl.CallIDConnection()
                                { newCallId = result.transferConnections.newConnectCallID1, primaryCallId = result.primaryOldCallID, secondaryCallId = string.Empty, callStatus = CDataBuffer.CALL_STATE_TALKING });
                        }                        

                        if (IsFromVM(result.transferConnections.newConnectNumber1) || IsFromVMG(result.transferConnections.newConnectNumber1))
                        {
                            strVM = result.transferConnections.newConnectNumber1;
                        }                       
                        // The new call is registered as incoming under newConnectCallID1. The
                        // carried callfor, voicemail name, consulted device, group number and
                        // feature number are passed along with it.
                        GetCallControlInstance().UpdateCallList(result.transferConnections.newConnectCallID1, result.callStatus.ToString(), result.transferConnections.newConnectNumber1, CDataBuffer.CALL_DIR_INCOMING.ToString(),
                            result.transferConnections.associatedNIDDeviceNo1.ToString(), voicemail, string.Empty, CDataBuffer.CALL_CALL_TYPE_PHONE, callfor, true,
                            false, string.Empty, strConsultedDevice, result.confGroupNo, string.Empty, result.featureNumber, strVM);

                        // Looked up only after UpdateCallList. If no row exists, the web popup,
                        // the carried timings and the caller-name fix-up are all skipped.
                        DataRow dNewRow = dtblActiveCall.Rows.Find(result.transferConnections.newConnectCallID1);
                        if (dNewRow != null)
                        {
                            // A popup opens only when the transferring device number is not "0",
                            // the old extension is non-empty, and IsDISA returns "15500" for the
                            // extension. An extension that is not a number parses as 0.
                            if (result.transferringDeviceNumber.ToString() != "0" && !String.IsNullOrEmpty(ext))
                            {
                                int intext = 0;
                                int.TryParse(ext, out intext);
                                if (GetCallControlInstance().IsDISA(intext) == "15500")
                                {
                                    GetCallControlInstance().OpenWebPopUp(dNewRow["dcCallExtension"].ToString(), dNewRow["dcCallType"].ToString(), result.transferConnections.newConnectCallID1);
                                }
                            }
                            // The new row keeps the original call's ring end and history start, so
                            // its history runs from the first call, not from the transfer.
                            dNewRow[CDataBuffer.CALL_LOG_RING_END_TIME] = endRingTime;
                            dNewRow[CDataBuffer.CALL_LOG_HISTORY_START_TIME] = historyStartTime;
                            // A DISA call with a known brand name keeps the old outside caller
                            // name. Every other call gets the name derived from the consulted
                            // device and the new number.
                            if (type == "DISA" && brandName != "" && brandName != null)
                            {
                                dNewRow["dcOutsideCallerName"] = brandName;
                            }
                            else
                            {
                                dNewRow["dcOutsideCallerName"] = IsConsultedDevice(strConsultedDevice, result.transferConnections.newConnectNumber1);
                            }
                            dNewRow.AcceptChanges();
                        }
                    }

                    #endregion

                }
                //Handle blind transfer
                else
                {
                    #region Dealing with New call for Blind Transfer
                    // In a blind transfer the party comes from connection 2, while the call id is
                    // connection 1's. The status is forced to talking regardless of the event's
                    // status.
                    if (IsFromVM(result.transferConnections.newConnectNumber2) || IsFromVMG(result.transferConnections.newConnectNumber2))
                    {
                        strVM = result.transferConnections.newConnectNumber2;
                    }
                    GetCallControlInstance().UpdateCallList(result.transferConnections.newConnectCallID1, CDataBuffer.CALL_STATE_TALKING, result.transferConnections.newConnectNumber2, CDataBuffer.CALL_DIR_INCOMING.ToString(),
                                      result.transferConnections.associatedNIDDeviceNo2.ToString(), string.Empty, string.Empty, CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true,
                                      false, string.Empty, string.Empty, result.confGroupNo, string.Empty, result.featureNumber, strVM);

                    //Update main Table: First to find
                    dr = dtblActiveCall.Rows.Find(result.primaryOldCallID);
                    // Both rows must exist before anything is carried over. Otherwise the new row
                    // keeps only what UpdateCallList wrote.
                    DataRow dNewRow = dtblActiveCall.Rows.Find(result.transferConnections.newConnectCallID1);

                    if ((dNewRow != null) && (dr != null))
                    {
                        // Ring end, history start, direction and memo are copied from the old
                        // call. The call start is reset to now.
                        dNewRow[CDataBuffer.CALL_LOG_RING_END_TIME] = dr[CDataBuffer.CALL_LOG_RING_END_TIME];
                        dNewRow["dcCallStartTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        dNewRow[CDataBuffer.CALL_LOG_HISTORY_START_TIME] = dr[CDataBuffer.CALL_LOG_HISTORY_START_TIME];
                        dNewRow["dcCallDirection"] = dr["dcCallDirection"];
                        dNewRow["dcCallMemo"] = dr["dcCallMemo"];

                        // The first transfer records the old call's direction; later transfers
                        // keep the first value. Example: empty dcTransfer with direction "IN"
                        // gives "IN", and the next transfer copies "IN" again.
                        if (string.IsNullOrEmpty(dr["dcTransfer"].ToString()))
                        {
                            dNewRow["dcTransfer"] = dr["dcCallDirection"].ToString();
                        }
                        else
                        {
                            dNewRow["dcTransfer"] = dr["dcTransfer"].ToString();
                        }

                        // Each transfer adds one "Z" prefix to a non-empty voicemail group number.
                        // Example: "3" becomes "Z3", and a second transfer of that call gives
                        // "ZZ3".
                        if (!string.IsNullOrEmpty(dr["dcVMGroupNo"].ToString()))
                        {
                            dNewRow["dcVMGroupNo"] = "Z" + dr["dcVMGroupNo"];
                        }

                        dNewRow.AcceptChanges();

                        // The old row is marked "NotValid" only after the new row is committed,
                        // and is then removed below.
                        dr["dcConfMark"] = "NotValid";
                        dr.AcceptChanges();
                    }
                    
                    // The old call is removed even when its row or the new row was not found.
                    GetCallControlInstance().RemoveActiveCallItem(result.primaryOldCallID, true);
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged. Edits made before the failure are kept, including
                // the first-character strip on the event's number.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusTransferredResult] " + ex.Message);
            }
        }
        #endregion
        #region UnHold Event --- Connection cleared
        /// <summary>
        /// This function used to handle UnHold event.
        /// </summary>
        /// <param name="result"></param>
        /// <returns>void</returns>
        public void UnHoldCallEvent(CDataStrucCallStatusEvent.RetrievedEvent result)
        {
            // The retrieved connection's call id is used as the call-list key for this event.
            string id = result.retrieveConCallID;
            string callStatus = result.callStatus.ToString();
            string strOutsideCallerName = string.Empty;
            string strType = string.Empty;
            string strVM = string.Empty;
            try
            {
                // A retrieved call whose id matches the stored conference id is shown as
                // "Conferenced", whatever status the event carried.
                if ((dtblConferenceCall.Rows.Count > 0) && (id.Equals(dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFID].ToString())))
                {
                    callStatus = "Conferenced";
                    // With several active rows, the mode becomes preconference only if some row's
                    // previous state is talking. With several rows and none talking, the mode is
                    // left unchanged. One row or none sets full conference mode.
                    if (dtblActiveCall.Rows.Count > 1)
                    {
                        for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                        {
                            // This reads the previous-state column, not dcCallState.
                            string strCSState = dtblActiveCall.Rows[i][CDataBuffer.CALL_LOG_PRV_STATE].ToString();
                            if (strCSState.Equals(CDataBuffer.CALL_STATE_TALKING))
                            {
                                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
                                break;
                            }
                        }
                    }
                    else
                    {
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                    }
                }
                else if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.FULLSUPERVISOR) || (CDataBuffer.Port_Type == CDataStrucMain.PortType.SUPERVISOR))
                {
                    //if supervising, Conference mode should not be set.
                    //ex. Port type is supervisor.
                    //Once they are supervisoring, no chance to be in conferencing mode.
                    DataRow drCR = dtblActiveCall.Rows.Find(result.retrieveConCallID);
                    if ((drCR != null) &&
                       (drCR["dcCallState"].ToString() == CDataBuffer.CALL_STATE_HOLD) &&
                       (drCR["dcPrevCallState"].ToString() == CDataBuffer.CALL_STATE_TALKING))
                    {
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                        drCR = null;
                    }
                }
                string strOtherPatyExtension = string.Empty;
                // The other party is recorded only when the dialling number is not this extension.
                // Otherwise the number and the call type stay empty, and the voicemail checks
                // below run on an empty string.
                if (result.retrieveConDiallingNumber != CDataBuffer.strExt)
                {
                    strOtherPatyExtension = result.retrieveConDiallingNumber;
                    strType = GetCallType(result.retrieveConDeviceNumber);
                }
                if (IsFromVM(strOtherPatyExtension) || IsFromVMG(strOtherPatyExtension))
                {
                    strVM = strOtherPatyExtension;
                }

                // strOutsideCallerName is never assigned, so the sixth argument is always empty.
                this.UpdateCallList(id, callStatus, strOtherPatyExtension, string.Empty, string.Empty, strOutsideCallerName, string.Empty,
                                    strType, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - UnHoldCallEvent] " + ex.Message);
            }
        }
        #endregion
        #region Unconferenced Result
        /// <summary>
        /// Handle all Unconferenced event.
        /// </summary>
        /// <param name="result"></param>
        /// <returns>void</returns>
        public void UnconferencedEvent(CDataStrucCallStatusEvent.UnconferencedEvent result)
        {
            try
            {
                // The local copies are used interchangeably with the result fields below; both
                // hold the same strings.
                string primaryCallId = result.primaryCallID;
                string secondaryCallId = result.secondaryCallID;
                string primaryConnectionInfo = result.primaryConnectionInfo.ToString();
                string secondaryConnectionInfo = result.secondaryConnectionInfo.ToString();
                string priNID = result.primaryNID;
                string secNID = result.secondaryNID;
                string strVM = string.Empty;
                DataRow dr = null;
                // A missing secondary number is filled from listConferenceList when it has at
                // least two entries. Example: entries A("0"), B("12"), C("0") with priNID "A":
                // entry 1 is B with deviceNo "12", so the loop skips A as equal to priNID and B as
                // non-zero, and picks "C".
                if (string.IsNullOrEmpty(secNID) && listConferenceList.Count > 1)
                {
                    if (listConferenceList[1].deviceNo == "0")
                    {
                        secNID = listConferenceList[1].diallingNo;
                    }
                    else
                    {
                        foreach (ConferenceList confList in listConferenceList)
                        {
                            if (confList.deviceNo == "0" && confList.diallingNo != priNID)
                            {
                                secNID = confList.diallingNo;
                                break;
                            }
                        }
                    }
                }
                //Updating Secondary call
                if (!string.IsNullOrEmpty(result.secondaryCallID))
                {
                    dr = dtblActiveCall.Rows.Find(result.secondaryCallID);
                    if (dr != null)
                    {
                        // secNID is replaced by the row's extension so that the primary-number
                        // search below excludes the right party.
                        secNID = dr[CDataBuffer.CALL_EXTENTION].ToString();
                        dr["dcCallState"] = CDataBuffer.CALL_STATE_TALKING;
                        dr.AcceptChanges();
                        this.UpdateCallList(result.secondaryCallID, CDataBuffer.CALL_STATE_TALKING, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                        CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                    }
                    else if (result.secondaryConnectionInfo.Equals(CDataStrucMain.LocalConnectionState.HOLD))//For PRIVATE END
                    {
                        // strVM is shared with the primary updates below, so a voicemail number
                        // found here is also passed for the primary call.
                        if (IsFromVM(secNID) || IsFromVMG(secNID))
                        {
                            strVM = secNID;
                        }
                        // UpdateCallList runs before the row lookup so that the hold-type marker
                        // can be written onto the row it produces.
                        this.UpdateCallList(secondaryCallId, CDataBuffer.CALL_STATE_HOLD, secNID, string.Empty, string.Empty, string.Empty, string.Empty,
                                        CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                        
                        dr = dtblActiveCall.Rows.Find(secondaryCallId);
                        dr[CDataBuffer.CALL_LOG_EXTRA_INFO] = CEnum.HoldType.Consultation.ToString();
                        dr.AcceptChanges();

                    }
                    else if (result.secondaryConnectionInfo.Equals(CDataStrucMain.LocalConnectionState.ESTABLISHED))
                    {
                        //After transfer the conferenced call will be in NULL connection state, so we use this to update Consult table.
                        string callListId = FindSpecificCallType(CDataBuffer.CALL_STATE_CONFERENCED);
                        
                        if (!string.IsNullOrEmpty(callListId))
                        {
                            dr = dtblActiveCall.Rows.Find(callListId);
                            dr["dcCallState"] = CDataBuffer.CALL_STATE_TALKING;
                            // The row is returned to talking and re-keyed under the secondary id.
                            // Its window entry and console row are moved the same way below.
                            dr["id"] = result.secondaryCallID;
                            dr.AcceptChanges();

                            if (CMain.htActiveCalls.Contains(callListId))
                            {
                                object callObj = CMain.htActiveCalls[callListId];
                                CMain.htActiveCalls.Remove(callListId);
                                CMain.htActiveCalls.Add(result.secondaryCallID, callObj);

                                //Update Console
                                if (CMain.myConsoleShadow != null)
                                {
                                    CMain.myConsoleShadow.UpdateCallID(callListId, result.secondaryCallID);
                                }
                            }
                        }
                    }
                }

                // A missing primary number takes the first listed party with deviceNo "0" whose
                // dialling number differs from the secondary number just resolved.
                if (string.IsNullOrEmpty(priNID) && listConferenceList.Count > 0)
                {
                    foreach (ConferenceList confList in listConferenceList)
                    {
                        if (confList.deviceNo == "0" && confList.diallingNo != secNID)
                        {
                            priNID = confList.diallingNo;
                            break;
                        }
                    }
                }

                //Updating Primary call
                if (!string.IsNullOrEmpty(result.primaryCallID))
                {
                    dr = dtblActiveCall.Rows.Find(result.primaryCallID);
                    if (dr != null)
                    {
                        dr["dcCallState"] = CDataBuffer.CALL_STATE_TALKING;
                        dr.AcceptChanges();
                        this.UpdateCallList(result.primaryCallID, CDataBuffer.CALL_STATE_TALKING, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, CDataBuffer.CALL_CALL_TYPE_PHONE,
                                   string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                    }
                    else if (result.primaryConnectionInfo.Equals(CDataStrucMain.LocalConnectionState.HOLD))//For PRIVATE END
                    {
                        if (IsFromVM(priNID) || IsFromVMG(priNID))
                        {
                            strVM = priNID;
                        }
                        this.UpdateCallList(primaryCallId, CDataBuffer.CALL_STATE_HOLD, priNID, string.Empty, string.Empty, string.Empty, string.Empty,
                                       CDataBuffer.CALL_CALL_TYPE_PHONE, string.Empty, true, false, string.Empty, string.Empty, 0, string.Empty, 0, strVM);
                        // As with the secondary, the row is looked up after UpdateCallList and
                        // marked as held by consultation.
                        dr = dtblActiveCall.Rows.Find(primaryCallId);
                        dr[CDataBuffer.CALL_LOG_EXTRA_INFO] = CEnum.HoldType.Consultation.ToString();
                        dr.AcceptChanges();

                    }
                    else if (result.primaryConnectionInfo.Equals(CDataStrucMain.LocalConnectionState.ESTABLISHED))
                    {
                        //After transfer the conferenced call will be in NULL connection state, so we use this to update Consult table.
                        string callListId = FindSpecificCallType(CDataBuffer.CALL_STATE_CONFERENCED);

                        if (!string.IsNullOrEmpty(callListId))
                        {
                            dr = dtblActiveCall.Rows.Find(callListId);
                            dr["dcCallState"] = CDataBuffer.CALL_STATE_TALKING;
                            dr["id"] = result.primaryCallID;
                            dr.AcceptChanges();

                            if (CMain.htActiveCalls.Contains(callListId))
                            {
                                object callObj = CMain.htActiveCalls[callListId];
                                CMain.htActiveCalls.Remove(callListId);
                                CMain.htActiveCalls.Add(result.primaryCallID, callObj);

                                //Update Console
                                if (CMain.myConsoleShadow != null)
                                {
                                    CMain.myConsoleShadow.UpdateCallID(callListId, result.primaryCallID);
                                }
                            }
                        }
                    }
                }
                // Cleanup runs only when nothing above threw. The participant list and conference
                // row are cleared and the mode returns to preconference, so the next conferenced
                // event starts a fresh row.
                listConferenceList.Clear();
                dtblConferenceCall.Rows.Clear();
                CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_PRECONFERENCE;
            }            
            catch (Exception ex)
            {
                // Only the message is logged. On failure the conference list, conference row and
                // call mode are left as they were.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - UnconferencedEvent]: " + ex.Message);
            }
        }
        #endregion

  
    }
}
