/*
 * Handles conference and transfer requests to the host, and turns finished calls into history and
 * dial-history records. PrepareTransferCall and PrepareConference first add any account code and
 * cut the dialed number to 32 characters, then call CClientEngineClientIF. A successful transfer
 * also adds or updates the destination in the dial history. ConferenceToTalking handles a party
 * leaving a conference: it edits the active-call row, listConferenceList, dtblConferenceCall and
 * the shared CDataBuffer call mode, and saves the original party's values in dcHis* columns.
 * SetupHistory later reads those columns to build one history row, which is either buffered with
 * other conference rows or written through UpdateHistoryToDB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.DataStructure;
using GlobalData;
using CA.Common;
using CA.DataBase;
using ClientEngine.Controller;
using Components.CDialog;
using LoggerIF;
using Constants = CA.Main.CConstant;
using System.Text.RegularExpressions;

namespace CA.CallControl
{
    partial class CClsCallControl
    {
        #region - Transferring function -

        /// <summary>
        /// Prepare a call transfer
        /// </summary>
        /// <param name="strCallID">Call ID</param>
        /// <param name="strCalledDest">Transfer destination</param>
        public void PrepareTransferCall(string strCallID, string strCalledDest)
        {
            //parse account from strCalledDest if have
            strCalledDest = AppendAccountCode(strCalledDest);

            //Cut off to the max key length before sending the request
            strCalledDest = (strCalledDest.Length > 32) ? strCalledDest.Substring(0, 32) : strCalledDest;

            //send Prepare Transfer request to host
            bool bResult = CClientEngineClientIF.PrepareTransfer(CDataBuffer.strExt, strCallID, strCalledDest);

            // The dial history is changed only after the host accepts the transfer request, so a
            // refused transfer leaves no history entry.
            if (bResult == true)
            {
                // Only destinations made solely of digits, P, # and * are recorded. The pattern
                // also matches the empty string, which is why emptiness is tested separately. A
                // destination with any other character is still transferred but is not stored.
                string strMatchPattern = "^[P0-9#*]*$";
                if (Regex.IsMatch(strCalledDest, strMatchPattern) && !string.IsNullOrEmpty(strCalledDest))
                {
                    // The lookup runs against the in-memory dial history held in CDataBuffer, so a
                    // number dialed before is updated rather than added a second time.
                    DataTable dtblTemp = CDataBuffer.dtblDialHistory;
                    string _Filter = "Phone_No = '";
                    _Filter += strCalledDest;
                    _Filter += "'";
                    DataRow[] drHistoryRow = dtblTemp.Select(_Filter);
                    // Zero matching rows means the destination is new and a row must be inserted.
                    // Otherwise the first match is refreshed.
                    if (drHistoryRow.Length == 0)
                    {
                        DataRow dr;
                        // A fresh schema table supplies one blank row that is filled here. Passing
                        // -1 as the ID to CWrapManager.DialHistory marks the insert case, while
                        // the update branch passes the existing row's ID.
                        DataTable SchemaDialHistory = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_dialhistory, false);
                        dr = SchemaDialHistory.Rows[0];
                        dr["Phone_No"] = strCalledDest;
                        dr["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        CWrapManager.DialHistory(SchemaDialHistory, -1, null);

                        // The temporary schema table is only needed for the DialHistory call, so
                        // it is emptied and disposed right after.
                        if (SchemaDialHistory != null)
                        {
                            SchemaDialHistory.Clear();
                            SchemaDialHistory.Dispose();
                        }
                    }
                    else
                    {
                        // Only the first matching row is refreshed and its date set to now.
                        // AcceptChanges marks the row unchanged before the whole buffered table,
                        // the row's ID and the row itself go to CWrapManager.DialHistory.
                        int iID = (int)drHistoryRow[0]["ID"];
                        drHistoryRow[0]["Phone_No"] = strCalledDest;
                        drHistoryRow[0]["Date"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        drHistoryRow[0].AcceptChanges();
                        CWrapManager.DialHistory(dtblTemp, iID, drHistoryRow[0]);
                    }
                }
            }
        }

        #endregion

        #region - Contorl functions for XML file -

        /// <summary>
        /// Prepare the specified extension number as a conference target.
        /// </summary>
        /// <param name="strCallID">Call ID</param>
        /// <param name="strDialNum">Dialing number</param>
        /// <returns>
        /// true  : the function succeeds.
        /// false : the function fails.
        /// </returns>
        public bool PrepareConference(string strCallID, string strDialNum, bool bShowMsg)
        {
            // On the two external PBX port types a conference is limited. Once listConferenceList
            // holds two entries, a further prepare request is refused and, if bShowMsg is set, a
            // make-call failure message box is shown. Other port types skip this limit.
            if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.EXTERNAL_PBX) ||
                (CDataBuffer.Port_Type == CDataStrucMain.PortType.EXTERNAL_PBX_EM))
            {
                if (listConferenceList.Count >= 2)
                {
                    if (bShowMsg)
                        CMessageBox.GetInstances().showMsg(Constants.GetInstance.MBX_FAILMAKECALL, CMessageBox.buttontype.OK, Constants.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                    return false;
                }
            }

            //parse account from strDialNum if have
            strDialNum = AppendAccountCode(strDialNum);

            //Cut off to the max key length before sending the request
            strDialNum = (strDialNum.Length > 32) ? strDialNum.Substring(0, 32) : strDialNum;

            // When the call is in CMain.htActiveCalls and its CheckAndStopListenIn accepts a
            // PrepareConference precondition built from the same call ID and number, no request is
            // sent from here and the method reports success. The number passed on already has the
            // account code added and is cut to 32 characters.
            if (CMain.htActiveCalls.Contains(strCallID) && ((CCallControl)CMain.htActiveCalls[strCallID]).CheckAndStopListenIn(CCallControl.SetPreCondition(CEnum.RQ_CALL.PrepareConference, strCallID, strDialNum, 0, string.Empty)))
            {
                return true;
            }

            //send Prepare Conference request to host
            bool bResult = CClientEngineClientIF.PrepareConference(CDataBuffer.strExt, strCallID, strDialNum);

            // Otherwise the result is exactly what the host interface returned for the
            // prepare-conference request.
            return bResult;
        }

        /// <summary>
        /// Notifies a user that he/she is in a 3-party conference call now.
        /// </summary>
        /// <param name="strCallID">call ID</param>
        public bool ConferenceToTalking(string strCallID, string strDropDeviceNo, out bool bCauseByListenIn)
        {
            // These defaults go to UpdateCallList when no branch below changes them: a plain
            // Talking state and no extra info. bUpdateView becomes the return value and tells the
            // caller whether the row or the call state changed.
            string strCallState = "Talking";
            string strExtraInfo = "";
            bool bUpdateView = false;
            // The out parameter must be assigned on every path, including the catch, so it starts
            // false here.
            bCauseByListenIn = false;
            string strAdditionalInfo = string.Empty;

            try
            {
                if (dtblActiveCall.Rows.Count > 0)
                {
                    // The row is found by primary key on the call ID. An empty table or an unknown
                    // ID makes the method return false without touching any state.
                    DataRow drTemp = dtblActiveCall.Rows.Find(strCallID);
                    if (drTemp != null)
                    {
                        string ddiname = drTemp["dcDDIName"].ToString();

                        string callstate = drTemp["dcCallState"].ToString();
                        string preState = drTemp["dcPrevCallState"].ToString();
                        // sCallID holds the number currently shown for the call (dcCallExtension),
                        // not the call ID. It is compared with the dropped device below.
                        string sCallID = drTemp["dcCallExtension"].ToString();
                        string sAssocDevice = "";

                        string sCallDirection = drTemp["dcCallDirection"].ToString();
                        strExtraInfo = drTemp["dcExtraInfo"].ToString();

                        // Drop handling runs only when the call is, or was just, in the
                        // Conferenced state, or when two-way recording is on. Otherwise the
                        // notification is ignored and nothing is updated.
                        if (callstate.Equals("Conferenced") || preState.Equals("Conferenced") || CDataBuffer.b2WayRec)
                        {
                            //Check to see if the drop device is new format or not
                            if (strDropDeviceNo.StartsWith("N"))
                            {
                                // A drop device in the N-prefixed form is reduced to the trimmed
                                // text between the leading N and the first '&', so it can be
                                // compared with plain numbers. For example "N205&7" becomes "205".
                                strDropDeviceNo = strDropDeviceNo.Substring(1, strDropDeviceNo.IndexOf("&") - 1);
                                strDropDeviceNo = strDropDeviceNo.Trim();
                            }

                            // The first pass finds the device number of the conference member
                            // whose dialed number is the one this row shows, ignoring entries with
                            // device "0". sAssocDevice stays empty if none matches.
                            if (listConferenceList.Count > 0)
                            {
                                foreach (ConferenceList conferenceInfo in listConferenceList)
                                {
                                    if ((conferenceInfo.diallingNo == sCallID) && (conferenceInfo.deviceNo != "0"))
                                    {
                                        sAssocDevice = conferenceInfo.deviceNo;
                                        break;
                                    }
                                }
                                // The second pass removes at most one member: the first whose
                                // dialed number or device equals the dropped device. Breaking
                                // right after Remove stops the foreach from going on over the
                                // changed list.
                                foreach (ConferenceList conferenceInfo in listConferenceList)
                                {
                                    if ((conferenceInfo.diallingNo == strDropDeviceNo) || (conferenceInfo.deviceNo == strDropDeviceNo))
                                    {
                                        listConferenceList.Remove(conferenceInfo);
                                        break;
                                    }
                                }
                            }

                            // The initiator branch is taken when a conference record exists and
                            // its initiator column equals this client's own extension
                            // (CDataBuffer.strExt). Every other case, including an empty
                            // dtblConferenceCall, goes to the participant branch below.
                            if (dtblConferenceCall.Rows.Count > 0 && dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString().Equals(CDataBuffer.strExt))
                            {
                                // The row only needs rewriting when the dropped party is the one
                                // it currently shows, matched either by number or by the
                                // associated device found above.
                                if (sCallID.Equals(strDropDeviceNo) || sAssocDevice.Equals(strDropDeviceNo))
                                {
                                    if (listConferenceList.Count > 0)
                                    {
                                        // Before the row is switched to the remaining member, the
                                        // original number, direction, call-for and trunk are saved
                                        // in dcConfOwnerName and the dcHis* columns. SetupHistory
                                        // later reads these so the history keeps the original
                                        // party.
                                        drTemp["dcConfOwnerName"] = drTemp["dcCallExtension"].ToString();
                                        drTemp["dcHisConfExtCallDirection"] = sCallDirection;
                                        drTemp["dcHisConfExtCallFor"] = drTemp["dcCallfor"].ToString();
                                        drTemp["dcHisConfExtCallTrunkUsed"] = drTemp["dcCallTrunkUsed"].ToString();

                                        // The row now shows the first remaining conference member.
                                        // If that number belongs to voice mail or a voice mail
                                        // group, it is passed to UpdateCallList as additional
                                        // info.
                                        drTemp["dcCallExtension"] = listConferenceList[0].diallingNo;
                                        if (IsFromVMG(listConferenceList[0].diallingNo) || IsFromVM(listConferenceList[0].diallingNo))
                                        {
                                            strAdditionalInfo = listConferenceList[0].diallingNo;
                                        }
                                        // dcFTrunkGroup keeps the device the row was associated
                                        // with before the switch. SetupHistory uses it to work out
                                        // the original party's trunk group.
                                        drTemp["dcFTrunkGroup"] = drTemp["dcAssociatedDevice"].ToString();

                                        drTemp["dcOutLookFlag"] = false;

                                        // When the new member has no device ("0") or a different
                                        // device from the old one, the old outside caller name no
                                        // longer fits and is cleared. If both values are present
                                        // it is folded into dcConfOwnerName as "A<owner>name"; for
                                        // example owner 201 and name Lobby give "A<201>Lobby",
                                        // which SetupHistory splits apart again.
                                        if (listConferenceList[0].deviceNo == "0" || !listConferenceList[0].deviceNo.Equals(drTemp["dcAssociatedDevice"]))
                                        {
                                            string strExt = drTemp["dcOutsideCallerName"].ToString();
                                            drTemp["dcOutsideCallerName"] = string.Empty;
                                            string strConfOwner = drTemp["dcConfOwnerName"].ToString();
                                            if (!string.IsNullOrEmpty(strConfOwner) && !string.IsNullOrEmpty(strExt))
                                            {
                                                drTemp["dcConfOwnerName"] = "A<" + strConfOwner + ">" + strExt;
                                            }
                                        }

                                        // The rest of the row is copied from the first remaining
                                        // member. AcceptChanges commits the edits so the row is
                                        // not left marked as modified.
                                        drTemp["dcAssociatedDevice"] = listConferenceList[0].deviceNo;
                                        drTemp["dcCallTrunkUsed"] = GetTrunkUsed(listConferenceList[0].deviceNo);
                                        drTemp["dcCallfor"] = listConferenceList[0].callFor;
                                        ddiname = listConferenceList[0].ddiName;
                                        sCallDirection = listConferenceList[0].callDirection;
                                        drTemp["dcOutsideCallerName"] = listConferenceList[0].networkName;
                                        drTemp.AcceptChanges();
                                        bUpdateView = true;
                                    }
                                }

                                // The conference member count is decremented only when the column
                                // has a value; an empty value leaves the call state and mode as
                                // they are. int.Parse throws on a non-numeric value, and the outer
                                // catch logs it.
                                if (dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString() != "")
                                {

                                    int iConfCount = int.Parse(dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString());

                                    iConfCount--;

                                    dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_CONFCOUNT] = iConfCount;

                                    // With more than one member left the call stays Conferenced,
                                    // for example a count of 3 becomes 2. At 1 the conference is
                                    // over: the call mode resets, and both listConferenceList and
                                    // dtblConferenceCall are emptied so the next conference starts
                                    // with no leftover members.
                                    if (iConfCount > 1)
                                    {
                                        // strCallState takes the row's state as it was before
                                        // being overwritten with Conferenced. UpdateCallList
                                        // therefore receives that earlier state, while the row
                                        // itself is marked Conferenced.
                                        strCallState = drTemp["dcCallState"].ToString();
                                        strExtraInfo = drTemp["dcExtraInfo"].ToString();

                                        drTemp["dcCallState"] = "Conferenced";
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                                    }
                                    else
                                    {
                                        strCallState = "Talking";
                                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                        listConferenceList.Clear();
                                        dtblConferenceCall.Rows.Clear();
                                    }

                                    bUpdateView = true;
                                }
                                
                            }
                            else
                            {
                                // The participant branch runs when this client is not the
                                // conference initiator. bDropHandled records whether the dropped
                                // party was the one shown on this row.
                                bool bDropHandled = false;

                                if (sCallID.Equals(strDropDeviceNo) || sAssocDevice.Equals(strDropDeviceNo))
                                {

                                    if (listConferenceList.Count > 0)
                                    {
                                        // The history columns are saved only outside takeover
                                        // mode. During a takeover the row's saved values are left
                                        // as they are.
                                        if (CDataBuffer.IsTakeOver != CEnum.CallMode.CALLMODE_TAKEOVER)
                                        {
                                            drTemp["dcConfOwnerName"] = drTemp["dcCallExtension"].ToString();
                                            drTemp["dcHisConfExtCallDirection"] = sCallDirection;
                                            drTemp["dcHisConfExtCallFor"] = drTemp["dcCallfor"].ToString();
                                            drTemp["dcHisConfExtCallTrunkUsed"] = drTemp["dcCallTrunkUsed"].ToString();
                                            drTemp["dcFTrunkGroup"] = drTemp["dcAssociatedDevice"].ToString();
                                        }

                                        // With two-way recording on, voice mail recording is
                                        // started again for this call through its CCallControl
                                        // instance in CMain.htActiveCalls.
                                        if (CDataBuffer.b2WayRec && CMain.htActiveCalls.Contains(strCallID))
                                        {
                                            ((CCallControl)CMain.htActiveCalls[strCallID]).StartOrStopVMRecording(true);
                                        }

                                        // While listen-in is active (pIsListenIn.First is true)
                                        // the shown number stays unchanged. Otherwise the row
                                        // switches to the first remaining member's number.
                                        if (!(bool)CDataBuffer.pIsListenIn.First)
                                        {
                                            string sNewExtension = listConferenceList[0].diallingNo;
                                            drTemp["dcCallExtension"] = sNewExtension;
                                            if (IsFromVM(sNewExtension) || IsFromVMG(sNewExtension))
                                            {
                                                strAdditionalInfo = sNewExtension;
                                            }
                                        }

                                        // Trunk and device follow the first remaining member,
                                        // while call-for and DDI name are cleared. The list is
                                        // then emptied, because for a participant the conference
                                        // ends once the shown party leaves.
                                        drTemp["dcCallTrunkUsed"] = GetTrunkUsed(listConferenceList[0].deviceNo);
                                        drTemp["dcAssociatedDevice"] = listConferenceList[0].deviceNo;
                                        drTemp["dcCallfor"] = string.Empty;
                                        ddiname = string.Empty;
                                        drTemp["dcOutLookFlag"] = false;
                                        drTemp.AcceptChanges();

                                        bUpdateView = true;
                                        listConferenceList.Clear();
                                        bDropHandled = true;
                                    }
                                }

                                // When the dropped party was not the one shown on this row, the
                                // list is cleared only if no conference record exists and one or
                                // no member remains. bCauseByListenIn reports whether listen-in
                                // was active, so the caller can treat the drop as caused by
                                // listen-in.
                                if (!bDropHandled && (!sCallID.Equals(strDropDeviceNo) || !sAssocDevice.Equals(strDropDeviceNo)))
                                {
                                    if (listConferenceList.Count > 0)
                                    {
                                        if (dtblConferenceCall.Rows.Count == 0 && listConferenceList.Count <= 1)
                                        {
                                            listConferenceList.Clear();
                                        }
                                        bCauseByListenIn = (bool)CDataBuffer.pIsListenIn.First; //Sometimes, conf end.  to talking not occur on A's client.
                                    }
                                }

                                // The call stays Conferenced only if more than one member remains;
                                // otherwise the call mode returns to none.
                                if (listConferenceList.Count > 1)
                                {
                                    strCallState = "Conferenced";
                                }
                                else
                                {
                                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                }

                                // Listen-in and the buffered call state are reset on every pass
                                // through the participant branch, whichever party dropped.
                                CDataBuffer.pIsListenIn.First = false;
                                CDataBuffer.strCallState = "Talking";
                            }


                            // Both branches end by pushing state, direction, DDI name, extra info
                            // and any voice mail number to the call list view.
                            UpdateCallList(strCallID, strCallState, "", sCallDirection, "", ddiname, strExtraInfo, "", "", true, false, "", "", 0, string.Empty, 0, strAdditionalInfo);
                        }
                    }
                }
            }

            catch (Exception excp)
            {
                // Any exception, such as a drop device without '&' or a bad conference count, is
                // logged, and the method returns whatever bUpdateView held at that point.
                CErrorLog.writeError("[CClsCallControl - ConferenceToTalking]" + excp.Message);
            }

            return bUpdateView;
        }

        /// <summary>
        /// Handle info for multiple call. Bug 9715, 9791, use calldin, extension and forid to identify call
        /// </summary>
        /// <param name="drTemp"></param> this call need to be handle
        /// <returns>True: need to handle</returns>
        bool MultipleCallHandle(DataRow drTemp)
        {
            //1. check whether same call with the handling call
            bool bReEnd = true;
            try
            {
                // The result is true when the row is the same call as the one last stored in
                // strMCallID, strMCallFor and strMCallExt, meaning id, call-for and extension all
                // match. Any difference gives false. A null row leaves the result true.
                if (drTemp != null)
                {
                    //different call
                    if (drTemp["id"].ToString() != strMCallID)
                        bReEnd = false;
                    else if (drTemp["dcCallfor"].ToString() != strMCallFor)
                        bReEnd = false;
                    else if (drTemp["dcCallExtension"].ToString() != strMCallExt)
                        bReEnd = false;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CClsCallControl - MultipleCallHandle] - " + ex.Message);
                // On an exception the row is treated as a different call, so SetupHistory goes on
                // to write history for it.
                bReEnd = false;
            }

            return bReEnd;
        }
        #endregion

        #region - Setup history -

        /// <summary>
        /// Set Hisotry data
        /// <param name="dtblCallActive">incoming or outgoing data row</param>
        /// <param name="strCallID">Call ID</param>
        /// <param name="dtblIncomingRow">incoming data row for no memo</param>
        /// </summary>
        void SetupHistory(DataTable dtblCallActive, string strCallID, DataTable dtblIncoming = null)
        {
            try
            {

                DataRow dr = null;
                // bContinueEnd gates the whole history write. It is false only when the incoming
                // row repeats the call already handled.
                bool bContinueEnd = true;
                string strCallDirection = null;
                string strName = null;
                DataTable SchemaHistory;

                string strCallDetail = string.Empty;
                string TransCallID = string.Empty;
                string strCallFor = string.Empty;
                string strFamilyName = string.Empty;
                string strGroupExt = string.Empty;
                
                string strVMCallInfo = string.Empty;
                // bIsConfCall later decides whether the row is buffered with other conference rows
                // instead of being written at once.
                bool bIsConfCall = false;
                // The schema table provides one blank history row (Rows[0]) that every step below
                // fills in.
                SchemaHistory = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);

                // An incoming table takes precedence over the active-call table. In that path the
                // direction is fixed to IN, and the memo and ring end time are not copied from the
                // row.
                if (dtblIncoming != null)
                {
                    dr = dtblIncoming.Rows.Find(strCallID);
                    // If this incoming row is the same call as the one last handled, no history is
                    // written. In both cases the strMCall* fields are set from this row, so the
                    // next repeat is recognised.
                    if (MultipleCallHandle(dr))
                    {
                        bContinueEnd = false;
                        strMCallID = dr["id"].ToString();
                        strMCallExt = dr["dcCallExtension"].ToString();
                        strMCallFor = dr["dcCallfor"].ToString();
                    }
                    else
                    {
                        strCallDirection = "IN";
                        strName = dr["dcOutLookName"].ToString();
                        strMCallID = dr["id"].ToString();
                        strMCallExt = dr["dcCallExtension"].ToString();
                        strMCallFor = dr["dcCallfor"].ToString();
                        bContinueEnd = true;
                    }
                }
                else if (dtblCallActive != null)
                {
                    dr = dtblCallActive.Rows.Find(strCallID);
                    // For active calls, a non-empty dcTransfer value replaces the recorded
                    // direction.
                    strCallDirection = dr["dcCallDirection"].ToString();

                    if (!string.IsNullOrEmpty(dr["dcTransfer"].ToString()))
                    {
                        strCallDirection = dr["dcTransfer"].ToString();
                    }
                    

                    strName = dr["dcOutLookName"].ToString();
                    strGroupExt = dr["dcVMGroupNo"].ToString();
                    strVMCallInfo = dr["dcVMCallInfo"].ToString();
                    bContinueEnd = true;
                    string strConfGroupNo = dr["dcConfGroupNo"].ToString();
                    // A conference group number that is neither empty nor "0" marks this as a
                    // conference call.
                    if (!string.IsNullOrEmpty(strConfGroupNo) && !strConfGroupNo.Equals("0"))
                    {
                        bIsConfCall = true;
                    }
                }

                // Nothing is recorded when the repeat check stopped it or no row was found.
                if ((bContinueEnd == true) && (dr != null))
                {
                    //Feature "5" is for network call
                    SchemaHistory.Rows[0]["NetworkCall"] = dr["dcFeatureNumber"].ToString().Equals("5") ? true : false;

                    strCallDetail = dr["dcCallDetail"].ToString();
                    // Call_Con encodes the call condition: 4 pickup, 3 transfer, 2 park, 1 no
                    // answer, 0 anything else.
                    if (strCallDetail.Equals(CEnum.Call_Condition.Pickup))
                    {
                        SchemaHistory.Rows[0]["Call_Con"] = 4;
                    }
                    else if (strCallDetail.Equals(CEnum.Call_Condition.Transfer))
                    {
                        SchemaHistory.Rows[0]["Call_Con"] = 3;
                        // For a transfer of an active call, any memo on the transfer destination's
                        // row is copied onto this row, so it ends up in the history record.
                        if (dtblCallActive != null)
                        {
                            TransCallID = dr["dcTransferDest"].ToString();
                            if (!TransCallID.Equals(string.Empty))
                            {
                                DataRow drTemp = null; 
                                drTemp = dtblCallActive.Rows.Find(TransCallID);

                                if (drTemp != null && !string.IsNullOrEmpty(drTemp["dcCallMemo"].ToString()))
                                {
                                    dr["dcCallMemo"] = drTemp["dcCallMemo"].ToString();
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(dr["dcTransfer"].ToString()))
                        {
                            strCallDirection = dr["dcTransfer"].ToString();
                        }
                    }
                    else if (strCallDetail.Equals(CEnum.Call_Condition.Park))
                    {
                        SchemaHistory.Rows[0]["Call_Con"] = 2;
                    }
                    else if (strCallDetail.Equals(CEnum.Call_Condition.NoAnswer))
                    {
                        SchemaHistory.Rows[0]["Call_Con"] = 1;
                    }
                    else
                    {
                        SchemaHistory.Rows[0]["Call_Con"] = 0;
                    }

                    string strCallerTrunkType = dr["dcCallTrunkUsed"].ToString();

                    // For a row rewritten by ConferenceToTalking (dcConfOwnerName set), the saved
                    // direction and trunk of the original party are used instead of the current
                    // ones.
                    if ((dtblIncoming == null) && (dr["dcConfOwnerName"].ToString() != string.Empty))
                    {
                        //get history of incoming call
                        strCallDirection = dr["dcHisConfExtCallDirection"].ToString();
                        strCallerTrunkType = dr["dcHisConfExtCallTrunkUsed"].ToString();
                    }

                    // Type combines direction and answer: IN unanswered 0, IN answered 1, OUT
                    // unanswered 2, OUT answered 3. Any other direction is recorded as 3.
                    if (strCallDirection.Equals("IN"))
                    {
                        if (strCallDetail.Equals(CEnum.Call_Condition.NoAnswer))
                        {
                            SchemaHistory.Rows[0]["Type"] = 0;
                        }
                        else
                        {
                            SchemaHistory.Rows[0]["Type"] = 1;
                        }
                    }
                    else if (strCallDirection.Equals("OUT"))
                    {
                        if (strCallDetail.Equals(CEnum.Call_Condition.NoAnswer))
                        {
                            SchemaHistory.Rows[0]["Type"] = 2;
                        }
                        else
                        {
                            SchemaHistory.Rows[0]["Type"] = 3;
                        }
                    }
                    else
                    {
                        SchemaHistory.Rows[0]["Type"] = 3;
                    }

                    // For external calls, Trunk_Group is set only when GetCOLineInfo on the
                    // associated device gives a positive integer. A result of "0" or a non-number
                    // leaves the column untouched.
                    if (strCallerTrunkType.Equals("External"))
                    {
                        string strExtraInfo = dr["dcAssociatedDevice"].ToString();
                        int iTrunkLine = -1;
                        if (int.TryParse(GetCOLineInfo(strExtraInfo), out iTrunkLine) && iTrunkLine > 0)
                        {
                            SchemaHistory.Rows[0]["Trunk_Group"] = GetCOLineInfo(strExtraInfo);
                        }
                    }

                    string strExt = null;
                    // For a conference-owner row the recorded number is the saved original number.
                    // An "A<owner>name" value is split so that strExt gets the owner and
                    // strFamilyName gets the caller name after '>'.
                    if ((dtblIncoming == null) && (dr["dcConfOwnerName"].ToString() != ""))
                    {
                        strExt = dr["dcConfOwnerName"].ToString();
                        SchemaHistory.Rows[0]["Call_for"] = dr["dcHisConfExtCallFor"].ToString();
                        if (strExt.StartsWith("A"))
                        {
                            strFamilyName = strExt.Substring(strExt.IndexOf(">") + 1);
                            strExt = strExt.Substring(2, strExt.IndexOf(">") - 2);
                        }

                        // From here strCallerTrunkType holds the saved device from dcFTrunkGroup
                        // instead of "External". The trunk group is recomputed from that device
                        // and cleared when it gives no positive line number. The later External
                        // check for the outside caller name compares against this new value.
                        if (strCallerTrunkType.Equals("External"))
                        {
                            strCallerTrunkType = dr["dcFTrunkGroup"].ToString();
                            int iTrunkLine = -1;
                            if (int.TryParse(GetCOLineInfo(strCallerTrunkType), out iTrunkLine) && iTrunkLine > 0)
                            {
                                SchemaHistory.Rows[0]["Trunk_Group"] = GetCOLineInfo(strCallerTrunkType);
                            }
                            else
                            {
                                SchemaHistory.Rows[0]["Trunk_Group"] = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        strExt = dr["dcCallExtension"].ToString();
                        SchemaHistory.Rows[0]["Call_for"] = dr["dcCallfor"].ToString();
                    }

                    //"Phone" is default.
                    string strCallType = dr["dcCallType"].ToString();
                    string strType = "Phone";

                    // Phone_No and Contact_Type start as the raw number and 0. They are overridden
                    // below when GetCallInformation recognises the number.
                    SchemaHistory.Rows[0]["Phone_No"] = strExt;

                    SchemaHistory.Rows[0]["Contact_Type"] = 0;
                    if (!string.IsNullOrEmpty(strExt))
                    {
                        // GetCallInformation returns the number, name and kind at indexes 0, 1 and
                        // 2, or null when the number is not recognised.
                        List<string> strResult = GetCallInformation(strExt);
                        if (strResult != null && !(strResult.Count == 0))
                        {
                            strType = strResult[2].ToString();
                            switch (strType)
                            {
                                case "Doorphone":
                                    // Doorphone and sensor numbers are stored with at least two
                                    // digits, for example "3" becomes "03"; paging and SVM numbers
                                    // are stored as returned. strType is what GetCallerName
                                    // receives later, and paging is passed as Other.
                                    SchemaHistory.Rows[0]["Phone_No"] = string.Format("{0:00}", int.Parse(strResult[0].ToString()));
                                    SchemaHistory.Rows[0]["Contact_Type"] = 1;
                                    strType = "Doorphone";
                                    break;
                                case "Paging":
                                    SchemaHistory.Rows[0]["Phone_No"] = strResult[0].ToString();
                                    SchemaHistory.Rows[0]["Contact_Type"] = 4;
                                    strType = "Other";
                                    break;
                                case "Sensor":
                                    SchemaHistory.Rows[0]["Phone_No"] = string.Format("{0:00}", int.Parse(strResult[0].ToString()));
                                    SchemaHistory.Rows[0]["Contact_Type"] = 2;
                                    strType = "Sensor";
                                    break;
                                case "SVM":
                                    SchemaHistory.Rows[0]["Phone_No"] = strResult[0].ToString();
                                    SchemaHistory.Rows[0]["Contact_Type"] = 3;
                                    strType = "SVM";
                                    break;
                                case "Other":
                                    SchemaHistory.Rows[0]["Phone_No"] = strResult[0].ToString();
                                    SchemaHistory.Rows[0]["Contact_Type"] = 0;
                                    strType = "Other";
                                    break;
                            }
                        }
                    }

                    // When there is no Outlook name, the lookup order is: a voice mail group
                    // number not starting with Z, then voice mail call info for rows that are not
                    // conference-owner rows, then the number itself. A name split from the
                    // conference owner value fills any gap that remains.
                    if (string.IsNullOrEmpty(strName))
                    {
                        if (!string.IsNullOrEmpty(strGroupExt) && !strGroupExt.StartsWith("Z"))
                        {
                            SchemaHistory.Rows[0]["Name"] = GetCallerName(strGroupExt, strType, strCallID);
                        }
                        else if (!string.IsNullOrEmpty(strVMCallInfo) && string.IsNullOrEmpty(dr["dcConfOwnerName"].ToString()))
                        {
                            SchemaHistory.Rows[0]["Name"] = GetCallerName(strVMCallInfo, strType, strCallID);
                        }
                        else
                        {
                            SchemaHistory.Rows[0]["Name"] = GetCallerName(strExt, strType, strCallID);
                        }

                        if (string.IsNullOrEmpty(SchemaHistory.Rows[0]["Name"].ToString()) && !string.IsNullOrEmpty(strFamilyName))
                        {
                            SchemaHistory.Rows[0]["Name"] = strFamilyName;
                        }
                    }
                    else
                    {
                        SchemaHistory.Rows[0]["Name"] = strName;
                    }

                    // For external calls on rows not rewritten by a conference drop, an empty name
                    // falls back to the outside caller name delivered with the call.
                    if (strCallerTrunkType == "External")
                    {
                        if (((dtblIncoming == null)
                             && (dr["dcConfOwnerName"].ToString() == string.Empty))
                            || (dtblIncoming != null))
                        {
                            if (SchemaHistory.Rows[0]["Name"].ToString() == "")
                            {
                                SchemaHistory.Rows[0]["Name"] = dr["dcOutsideCallerName"].ToString();
                            }
                        }
                    }
                    // A call without an end time or a history start time produces no history
                    // record; the method returns before anything is written.
                    if (string.IsNullOrEmpty(dr["dcCallEndTime"].ToString()))
                    {
                        return;
                    }
                    SchemaHistory.Rows[0]["End_Time"] = dr["dcCallEndTime"].ToString();

                    if (string.IsNullOrEmpty(dr["dcHistoryStartTime"].ToString()))
                    {
                        return;
                    }
                    SchemaHistory.Rows[0]["Start_Time"] = dr["dcHistoryStartTime"].ToString();

                    // Memo and ring end time are taken only for active calls. Incoming rows leave
                    // them as the schema row holds them.
                    if (dtblIncoming == null)
                    {
                        SchemaHistory.Rows[0]["Memo"] = dr["dcCallMemo"].ToString();
                        SchemaHistory.Rows[0]["Ring"] = dr["dcRingEndTime"].ToString();
                    }
                    string strEndTime = dr["dcCallEndTime"].ToString();
                    string strStartTime = dr["dcHistoryStartTime"].ToString();
                    string strRingtime = SchemaHistory.Rows[0]["Ring"].ToString();
                    TimeSpan differenceTime = new TimeSpan(0, 0, 0);

                    // An empty ring value counts as zero ring time unless the call was unanswered
                    // or picked up. For those two conditions an empty ring value is replaced by
                    // the whole start-to-end span, while strRingtime stays empty, so the duration
                    // falls to the zero default below.
                    if ((SchemaHistory.Rows[0]["Ring"].ToString().Equals("")) && !strCallDetail.Equals(CEnum.Call_Condition.NoAnswer) && !strCallDetail.Equals(CEnum.Call_Condition.Pickup))
                    {
                        strRingtime = differenceTime.ToString();
                        SchemaHistory.Rows[0]["Ring"] = differenceTime.ToString();
                    }
                    else if (strCallDetail.Equals(CEnum.Call_Condition.NoAnswer) || strCallDetail.Equals(CEnum.Call_Condition.Pickup))
                    {
                        if (SchemaHistory.Rows[0]["Ring"].ToString().Equals(""))
                        {
                            SchemaHistory.Rows[0]["Ring"] = DateTimeMinus(strStartTime, strEndTime);
                        }
                    }

                    // Duration is end minus start minus ring. For example, start 10:00:00, end
                    // 10:05:00 and ring 00:00:20 give 00:04:40. A negative result leaves Duration
                    // unset.
                    if (strStartTime != "" && strEndTime != "" && strRingtime != "")
                    {
                        differenceTime = DateTimeMinus(strStartTime, strEndTime).Subtract(TimeSpan.Parse(strRingtime));
                        if (differenceTime.TotalSeconds >= 0)
                        {
                            //Bug 53643 -[History]Don't calculate record if time is error 
                            SchemaHistory.Rows[0]["Duration"] = differenceTime.ToString();
                        }
                    }
                    else
                    {
                        SchemaHistory.Rows[0]["Duration"] = differenceTime.ToString();
                    }

                    //Remove extra characters from the caller name that may cause a run-time error in XML
                    string strCallerName = SchemaHistory.Rows[0]["Name"].ToString();
                    // The name is cut to 256 bytes in the default encoding, while the memo below
                    // is cut to 256 characters.
                    SchemaHistory.Rows[0]["Name"] = RemoveExtraCharacters(strCallerName, 256);

                    //Remove extra characters from the call memo that may cause a run-time error in XML
                    string strCallMemo = SchemaHistory.Rows[0]["Memo"].ToString();
                    if (strCallMemo.Length > 256)
                    {
                        strCallMemo = strCallMemo.Remove(256, (strCallMemo.Length - 256));
                        SchemaHistory.Rows[0]["Memo"] = strCallMemo;
                    }

                    // A leading 1 is added to the recorded number when CMain.htLongDistanceCall
                    // has an entry for this call ID and holds this number as a value.
                    if(CMain.htLongDistanceCall.Count>0 && CMain.htLongDistanceCall.ContainsKey(strCallID) && CMain.htLongDistanceCall.ContainsValue(strExt))
                    {
                        SchemaHistory.Rows[0]["Phone_No"] = "1" + SchemaHistory.Rows[0]["Phone_No"];
                    }

                    // HangupCallIDWithNoMemberAnswer suppresses exactly one history record: when
                    // it names this call, it is cleared and nothing is written.
                    if (!string.IsNullOrEmpty(CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer) && CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer.Equals(strCallID.Trim()))
                    {
                        CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer = string.Empty;
                        return;
                    }

                    // A conference call seen while more than one active call row exists is
                    // buffered in m_dtblConfHistory instead of being written. The buffer is
                    // created from the history schema and emptied on first use. UpdateHistoryToDB
                    // later writes the buffered rows together.
                    if (bIsConfCall && dtblActiveCall.Rows.Count>1)
                    {
                        if (m_dtblConfHistory == null)
                        {
                            m_dtblConfHistory = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_history, false);
                            m_dtblConfHistory.Rows.Clear();
                        }
                        DataRow importRow = SchemaHistory.Rows[0];
                        m_dtblConfHistory.ImportRow(importRow);
                        importRow = null;

                    }
                    else 
                    {
                        // Incoming records (Type 0 or 1) are written here. Outgoing ones (Type 2
                        // or 3) are written only when FollowMeType is ON_DUTY.
                        if (SchemaHistory.Rows[0]["Type"].ToString().Equals("0")
                        || SchemaHistory.Rows[0]["Type"].ToString().Equals("1")
                        || ((SchemaHistory.Rows[0]["Type"].ToString().Equals("2") ||
                             SchemaHistory.Rows[0]["Type"].ToString().Equals("3"))
                            && (int)CDataBuffer.FollowMeType == (int)CEnum.ON_OFF_DUTY.ON_DUTY))
                        {
                            UpdateHistoryToDB(SchemaHistory);
                        }
                    }
                    
                }
            }

            catch (Exception excp)
            {
                // A failure anywhere, such as a missing column, is logged and no history is
                // written.
                CErrorLog.writeError("[CClsCallControl - SetupHistory]" + excp.Message);
            }
        }

        /// <summary>
        /// update history to database
        /// </summary>
        /// <param name="m_dtbl"></param>
        public void UpdateHistoryToDB(DataTable m_dtbl)
        {
            // _bUpdate tracks whether anything was written; _iID receives the ID returned by
            // CWrapManager.History.
            bool _bUpdate = false;
            int _iID = -1;
            // A non-empty conference buffer takes priority. The given row is appended and the
            // whole buffer is written with the third argument true, then the buffer is dropped so
            // the next conference starts a fresh one.
            if (m_dtblConfHistory != null && m_dtblConfHistory.Rows.Count > 0)
            {
                if (m_dtbl !=null)
                {
                    DataRow importRow = m_dtbl.Rows[0];
                    m_dtblConfHistory.ImportRow(importRow);
                    importRow = null;
                }
                _iID = CWrapManager.History(m_dtblConfHistory, -1, true);
                m_dtblConfHistory = null;
                _bUpdate = true;
            }
            else if (m_dtbl != null)
            {
                // Without buffered rows, the single table is written with the flag false. A null
                // table writes nothing and raises no event.
                _iID = CWrapManager.History(m_dtbl, -1, false);
                _bUpdate = true;
            }

            if (_bUpdate)
            {
                // An open text memo form that has no history ID yet (-1) is linked to the record
                // just written.
                if (CCallControl.frmTextMemo != null && !CCallControl.frmTextMemo.IsDisposed && CCallControl.frmTextMemo.inthistory == -1)
                {
                    CCallControl.frmTextMemo.inthistory = _iID;
                }
                // UpdateHistory listeners are notified unless a held-call end is in progress.
                if (UpdateHistory != null && !CDataBuffer.bIsHoldingEnd)
                    UpdateHistory(this, new EventArgs());
            }            
        }

        /// <summary>
        /// (for xml file only) Since a DB engine supports only limitted number of letters for each field,
        /// this function works for cutting extra spaces from a text data.
        /// </summary>
        /// <param name="strText">
        /// a text field from history
        /// </param>
        /// <param name="intLength">
        /// available data length
        /// </param>
        /// <returns>
        /// a text data less than intLength
        /// </returns>
        string RemoveExtraCharacters(string strText, int intLength)
        {
            try
            {
                // Characters are removed one at a time from the end until the byte count fits. For
                // example, a 260-byte name of single-byte characters loses its last 4 characters.
                // If an exception occurs, the text comes back uncut, because strText is only
                // replaced after the loop.
                int byteLength = GetByteLength(strText);
                string strTemp = strText;

                while (byteLength > intLength)
                {
                    strTemp = strTemp.Remove(strTemp.Length - 1);
                    byteLength = GetByteLength(strTemp);
                }
                strText = strTemp;
            }

            catch (Exception excp)
            {
                CErrorLog.writeError("[CClsCallControl - RemoveExtraCharacters]" + excp.Message);
            }

            return strText;
        }

        /// <summary>
        /// (For xml file only) get byte length
        /// by using {Encoding.Default} method
        /// </summary>
        /// <param name="text">
        /// text data
        /// </param>
        /// <returns>
        /// length of text data in bytes value
        /// </returns>
        int GetByteLength(string text)
        {
            int result = 0;

            try
            {
                // Null or empty text counts as 0 bytes, so RemoveExtraCharacters returns such text
                // unchanged.
                if (!string.IsNullOrEmpty(text))
                {
                    //Remove CR/LF
                    //[Bug 22147] Replacing CR/LF with whitespace resulted in the truncation of a caller memo longer than 32783. 
                    text = text.Replace("\n", "");
                    text = text.Replace("\r", "");

                    // The count uses Encoding.Default, so the result depends on that encoding, and
                    // one character may count as several bytes. CR and LF are not counted.
                    result = System.Text.Encoding.Default.GetBytes(text).Length;
                }
            }

            catch (Exception excp)
            {
                CErrorLog.writeError("[CClsCallControl - GetByteLength]" + excp.Message);
            }

            return result;
        }

        /// <summary>
        /// (for xml file only) get phone number and phone type
        /// </summary>
        /// <param name="strPhoneNo">
        /// phone number
        /// </param>
        /// <returns>
        /// Type of caller
        /// </returns>
        List<string> GetCallInformation(string strPhoneNo)
        {
            List<string> strResult;
            try
            {
                // N-prefixed numbers skip all list lookups: the trimmed text between N and the
                // first '&' is returned with an empty name and kind Other.
                if (strPhoneNo.StartsWith("N"))
                {
                    strPhoneNo = strPhoneNo.Substring(1, strPhoneNo.IndexOf("&") - 1);
                    strPhoneNo = strPhoneNo.Trim();
                    strResult = new List<string>();
                    strResult.Add(strPhoneNo);
                    strResult.Add("");
                    strResult.Add("Other");
                    return strResult;
                }

                int iDeviceNo = -1;

                // A number that does not parse as an integer gets -1, which skips the doorphone,
                // sensor and paging lists because those match by device number. SVM entries are
                // matched on the dialing string and are still checked.
                if (!int.TryParse(strPhoneNo, out iDeviceNo))
                {
                    iDeviceNo = -1;
                }

                if (CDataBuffer.lstDoorphoneList != null && iDeviceNo != -1)
                {
                    // The lists are searched in the order doorphone, sensor, paging, SVM, and the
                    // first match wins.
                    foreach (CDataStructGetListMember.DoorphoneList doorphone in CDataBuffer.lstDoorphoneList)
                    {
                        if (doorphone.deviceNumber == iDeviceNo)
                        {
                            strResult = new List<string>();
                            strResult.Add(doorphone.doorPhoneNo);
                            strResult.Add(doorphone.memberName);
                            strResult.Add("Doorphone");
                            return strResult;
                        }
                    }
                }
                if (CDataBuffer.lstExternalSensorList != null && iDeviceNo != -1)
                {
                    foreach (CDataStructGetListMember.ExternalSensorList sensor in CDataBuffer.lstExternalSensorList)
                    {
                        if (sensor.deviceNumber == iDeviceNo)
                        {
                            strResult = new List<string>();
                            strResult.Add(sensor.sensorNo);
                            strResult.Add(sensor.memberName);
                            strResult.Add("Sensor");
                            return strResult;
                        }

                    }
                }
                if (CDataBuffer.lstPagingGroup != null && iDeviceNo != -1)
                {
                    foreach (CDataStructGetListMember.PagingGroup paging in CDataBuffer.lstPagingGroup)
                    {
                        if (paging.deviceNumber.Equals(iDeviceNo))
                        {
                            // The paging group number is the last two hex digits of the device
                            // number plus one, written as two decimal digits. For example, device
                            // 261 is 0x105; "05" gives 5, and adding one gives "06". Both name and
                            // kind are "Paging".
                            string strDeviceNum = String.Format("{0:x}", paging.deviceNumber);
                            strDeviceNum = strDeviceNum.Substring(strDeviceNum.Length - 2, 2);
                            int iGroup = int.Parse(strDeviceNum, System.Globalization.NumberStyles.HexNumber) + 1;
                            strDeviceNum = string.Format("{0:00}", iGroup);
                            strResult = new List<string>();
                            strResult.Add(strDeviceNum);
                            strResult.Add("Paging");
                            strResult.Add("Paging");
                            return strResult;
                        }
                    }
                }
                if (CDataBuffer.lstSVMList != null)
                {
                    foreach (CDataStructGetListMember.SVMList svmlist in CDataBuffer.lstSVMList)
                    {
                        if (svmlist.dialingNumber.Equals(strPhoneNo))
                        {
                            strResult = new List<string>();
                            strResult.Add(svmlist.dialingNumber);
                            strResult.Add(svmlist.memberName);
                            strResult.Add("SVM");
                            return strResult;
                        }
                    }
                }
            }

            catch (Exception excp)
            {
                CErrorLog.writeError("[CClsCallControl - GetCallInformation]" + excp.Message);
            }

            // null means no match or an error. SetupHistory then keeps the raw number and
            // Contact_Type 0.
            return null;
        }

        /// <summary>
        /// get the difference between end time and start time
        /// </summary>
        /// <param name="strEndTime">strEndTime</param>
        /// <param name="strStartTime">strStartTime</param>
        /// <returns>
        /// TimeSpan object
        /// </returns>
        TimeSpan DateTimeMinus(string strStartTime, string strEndTime)
        {
            // Returns end minus start, although start is the first parameter. A time that fails
            // DateTime.Parse gives a zero span after logging.
            TimeSpan result = new TimeSpan(0, 0, 0);
            try
            {
                DateTime endTime = DateTime.Parse(strEndTime);
                DateTime startTime = DateTime.Parse(strStartTime);
                result = endTime.Subtract(startTime);
            }

            catch (Exception excp)
            {
                CErrorLog.writeError("[CClsCallControl - DateTimeMinus]" + excp.Message);
            }

            return result;
        }

        #endregion - Setup history -

        /// <summary>
        /// Find specific contact temperary
        /// </summary>
        /// <param name="strExt"></param>
        /// <returns></returns>
        public DataRow FindSpecificContactRow(string strExt)
        {
            DataRow dr = null;
            // The lookup is passed to the contact list singleton, and its result, possibly null,
            // is returned as is.
            dr = clsContactListOperation.m_singleton.GetPersonalContactDataRow(strExt);

            return dr;
        }

        /// <summary>
        /// Removes an incoming call from the active call list when its selected state is Hold,
        /// returning true only then. Without an active call table it returns false.
        /// </summary>
        public bool CheckHeldCallStatus(string strIncomingID)
        {
            bool bResult = false;

            if (dtblActiveCall != null)
            {
                string strSelectedCallState = FindSelectedCallState(strIncomingID);
                if (strSelectedCallState == "Hold")
                {
                    RemoveActiveCallItem(strIncomingID, false);
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Handle called number with N,  for VMG call, caller do not want to show charater N on left bottom
        /// </summary>
        /// <param name="strCalledNum"></param>
        /// <returns></returns>
        public string FilterVMCallerID(string strCalledNum)
        {
            // Only an N-prefixed number with '&' after the first character is changed: the trimmed
            // text between them is kept, for example "N205&7" becomes "205". Without a '&' the
            // number is returned unchanged, N included.
            if (strCalledNum.StartsWith("N"))
            {
                int iIndex = strCalledNum.IndexOf("&");
                if (iIndex > 0)
                {
                    strCalledNum = strCalledNum.Substring(1, iIndex - 1);
                    strCalledNum = strCalledNum.Trim();
                }
            }
            return strCalledNum;
        }
    }
}
