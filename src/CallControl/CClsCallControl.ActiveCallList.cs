/*
 * Keeps the in-memory call tables behind the active call list. dtblActiveCall holds calls in
 * progress and dtblIncomingCall holds incoming entries; the conference and broadcast tables get
 * their columns here as well. CreateActiveCallDT has to run first, because Rows.Find and the
 * primary keys it sets are what the add, edit and remove paths rely on. UpdateCallList turns a
 * call state event into an add, an edit or a removal of the row keyed by call ID, and the removal
 * also writes history and missed-call notices. CreateCollection merges conference participants
 * into listConferenceList, and the static Find helpers search the tables for call IDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CA.Main;
using ClientEngine;
using ClientEngine.DataStructure;
using LoggerIF;
using System.Windows.Forms;
using CA.DataBase;
using CA.DataAccess;
using GlobalData;
using System.Reflection;

namespace CA.CallControl
{
    partial class CClsCallControl
    {
        /// <summary>
        /// Builds listConferenceList from the three new-connection slots of a conferenced event.
        /// Each slot is either skipped or added once, and an added slot is filled in from the first
        /// active call row whose extension matches its dialling number.
        /// </summary>
        public void CreateCollection(CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            // Two parallel arrays: index i pairs slot i's dialling number with its device number,
            // so both arrays must keep the same order and length.
            string[] sDialingNumbers = {result.conferenceConnections.newConnectionDiallingNo1, result.conferenceConnections.newConnectionDiallingNo2, result.conferenceConnections.newConnectionDiallingNo3};
            int[] iDeviceNumber = { result.conferenceConnections.associatedNIDDeviceDeviceNo1, result.conferenceConnections.associatedNIDDeviceDeviceNo2, result.conferenceConnections.associatedNIDDeviceDeviceNo3 };

            // The long-distance table is keyed by the primary old call ID, so the lookup below
            // uses the same key.
            bool bIsPreOccupiedByLongDistanceCall = CMain.htLongDistanceCall.ContainsKey(result.primaryOldCallID);

            for (int i = 0; i < sDialingNumbers.Length; i++)
            {
                // The user's own extension is never added as a conference member.
                if (sDialingNumbers[i] == CDataBuffer.strExt) continue;
                // A slot is treated as empty only when the number is empty and the device is 0; a
                // slot with just one of the two set is still processed.
                if (sDialingNumbers[i] == "" && iDeviceNumber[i] == 0) continue;


                // Defaults to true, so when the list is empty every valid slot is added.
                bool bIsNewMember = true;
                // For a long-distance call, a number equal to "1" followed by the stored
                // long-distance value loses that leading "1"; for example, a stored value of 200
                // turns "1200" into "200" before the duplicate check and the row lookup.
                if (bIsPreOccupiedByLongDistanceCall &&
                    sDialingNumbers[i] == string.Format("{0}{1}", "1", CMain.htLongDistanceCall[result.primaryOldCallID].ToString()))
                {
                    sDialingNumbers[i] = sDialingNumbers[i].Remove(0, 1);
                }

                // An empty list skips the scan and leaves bIsNewMember true.
                if (listConferenceList.Count != 0)
                {
                    foreach (ConferenceList conflst in listConferenceList)
                    {
                        // Entries stored with device "0" are matched by dialling number, and all
                        // others by device number compared as a decimal string; a device-"0" entry
                        // with a different number matches neither branch.
                        if (conflst.deviceNo == "0" && conflst.diallingNo == sDialingNumbers[i])
                        {
                            bIsNewMember = false;
                            break;
                        }
                        else if (conflst.deviceNo != "0" && conflst.deviceNo == iDeviceNumber[i].ToString())
                        {
                            bIsNewMember = false;
                            break;
                        }
                    }
                }

                if (bIsNewMember)
                {
                    // A new member gets a fresh ConferenceList; the null assignment before it has
                    // no effect.
                    ConferenceList conference = null;
                    conference = new ConferenceList();

                    // Fields are written by name through reflection. The names must match public
                    // fields of ConferenceList, because GetField returns null for an unknown name
                    // and the SetValue calls below would then throw.
                    FieldInfo dialling = conference.GetType().GetField("diallingNo");
                    FieldInfo device = conference.GetType().GetField("deviceNo");
                    FieldInfo ddiNum = conference.GetType().GetField("ddiName");
                    FieldInfo callDirect = conference.GetType().GetField("callDirection");
                    FieldInfo callFor = conference.GetType().GetField("callFor");
                    FieldInfo networkName = conference.GetType().GetField("networkName");

                    // These are the defaults used when no active call row matches: empty DDI name,
                    // direction "OUT", empty call-for and empty caller name.
                    string strDDIName = string.Empty;
                    string strCallDirection = "OUT";
                    string strCallfor = string.Empty, strOutsideCallerName = string.Empty;

                    // The first row whose dcCallExtension equals the slot number supplies the
                    // details, and the loop stops there.
                    for (int j = 0; j < dtblActiveCall.Rows.Count; j++)
                    {
                        if (dtblActiveCall.Rows[j]["dcCallExtension"].Equals(sDialingNumbers[i]))
                        {
                            strDDIName = dtblActiveCall.Rows[j]["dcDDIName"].ToString();
                            strCallDirection = dtblActiveCall.Rows[j]["dcCallDirection"].ToString();
                            strCallfor = dtblActiveCall.Rows[j]["dcCallfor"].ToString();
                            strOutsideCallerName = dtblActiveCall.Rows[j]["dcOutsideCallerName"].ToString();
                            break;
                        }
                    }

                    dialling.SetValue(conference, sDialingNumbers[i]);
                    // The device number is stored as its decimal string, which is the same form
                    // the duplicate check above compares against.
                    device.SetValue(conference, iDeviceNumber[i].ToString());
                    ddiNum.SetValue(conference, strDDIName);
                    callDirect.SetValue(conference, strCallDirection);
                    callFor.SetValue(conference, strCallfor);
                    // networkName receives the outside caller name taken from the matched row.
                    networkName.SetValue(conference, strOutsideCallerName);

                    // Adding to the shared list right away means a later slot in the same event
                    // that carries the same number or device is treated as a duplicate.
                    listConferenceList.Add(conference);
                }
            }
        }

        /// <summary>
        /// Maps one call state event onto the active call table. The called number is normalised
        /// first; Idle means removal, each listed state means an edit when a row with this call ID
        /// exists and an add otherwise, and any other state leaves the index at 0 so nothing
        /// happens.
        /// </summary>
        public void UpdateCallList(string strCallID, string strCallState, string strCalledNum,
            string sCallDirection, string strAssociatedDevice, string strDDIName,
            string strHoldType, string strCallType,
            string strLastRedirection, bool bIsShow, bool bIsRecall, string strVMGroupNo,
            string strConsultedDeviceName, int confGroupNo, string confGroupName,
            int featureNo, string vmCallInfo)
        {
            // 0 matches no case in the dispatch switch, so an unlisted state is ignored.
            int iMenuItemIndex = 0;

            //20130315_DCN-592 「個人着信」の情報のみを切って登録する
            //20130418_DCN_669 voicemail番号ではなく選択したIPがdcCallExtensionに登録される 
            strCalledNum = GetSxdpMasterExtension(FilterVMCallerID(strCalledNum));

            // The listed non-Idle states fall through to one shared branch, so each of them is
            // handled identically.
            switch (strCallState)
            {
                case "Idle":
                    iMenuItemIndex = CConstant.GetInstance.REMOVE_ACTIVECALLS;
                    break;

                case "OffHook":

                case "Hold":

                case "Busy":

                case "DND":

                case "Ringing":

                case "Talking":

                case "Conferenced":

                case "NotValid":

                case "COBusy":

                    // Rows.Find uses the "id" primary key that CreateActiveCallDT sets; without
                    // it, Find throws MissingPrimaryKeyException.
                    DataRow row = dtblActiveCall.Rows.Find(strCallID);

                    if (row != null)
                    {
                        iMenuItemIndex = CConstant.GetInstance.EDIT_ACTIVECALLS;
                    }

                    else
                    {
                        iMenuItemIndex = CConstant.GetInstance.ADD_ACTIVECALLS;
                    }

                    break;
            }


            // The dispatch uses the literals 1, 2 and 3, so ADD_ACTIVECALLS, EDIT_ACTIVECALLS and
            // REMOVE_ACTIVECALLS must have exactly those values for add, edit and remove.
            switch (iMenuItemIndex)
            {
                case 1:

                    // Only the add path takes the conference group number and name, so an edit
                    // keeps whatever group was stored when the row was created; bIsRecall and
                    // strVMGroupNo are passed only on edit.
                    AddActiveCallItem(strCallID, strCallState, strCalledNum,
                        sCallDirection, strAssociatedDevice,
                        strDDIName, strHoldType, strCallType,
                        strLastRedirection, bIsShow, strConsultedDeviceName, confGroupNo, confGroupName, featureNo, vmCallInfo);

                    break;

                case 2:

                    EditActiveCallItem(strCallID, strCallState, strCalledNum,
                        sCallDirection, strAssociatedDevice,
                        strDDIName, strHoldType, strCallType,
                        strLastRedirection, bIsShow, bIsRecall, strVMGroupNo, strConsultedDeviceName, featureNo, vmCallInfo);

                    break;

                case 3:

                    // false means a removal triggered by an Idle event never updates the
                    // long-distance table.
                    RemoveActiveCallItem(strCallID, false);

                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// DataRowを更新する
        /// </summary>
        /// <param name="strCallID">コールID</param>
        /// <param name="strCallState">コール状態</param>
        /// <param name="strCalledNum">電話番号/内線番号</param>
        /// <param name="sCallDirection">通信の向き(IN/OUT)</param>
        /// <param name="strAssociatedDevice">デバイス番号</param>
        /// <param name="strDDIName">DDI名</param>
        /// <param name="strHoldType">保留タイプ</param>
        /// <param name="strCallType">発信タイプ</param>
        /// <param name="strLastRedirection">リダイレクト時経由デバイス番号</param>
        /// <param name="bIsShown">コール化する際に何か情報を抜けるフラグ</param>
        /// <param name="bIsRecall">転送時に取消したとき</param>
        /// <param name="strVMGroupNo">VMグループ番号</param>
        /// <param name="strConsultedDeviceName">転送情報</param>
        /// <param name="featureNo">特番</param>
        /// <param name="vmCallInfo">VMコール情報</param>
        public void EditActiveCallItem(string strCallID, string strCallState, string strCalledNum,
                    string sCallDirection, string strAssociatedDevice,
                    string strDDIName, string strHoldType, string strCallType,
                    string strLastRedirection, bool bIsShown, bool bIsRecall, string strVMGroupNo, string strConsultedDeviceName, int featureNo, string vmCallInfo)
        {
            // row stays null when the call ID is missing; the first indexer access then throws,
            // and the catch block only logs it, so no row is created here.
            DataRow row = null;
            string strOldCallState = "";
            try
            {
                row = dtblActiveCall.Rows.Find(strCallID);

                strOldCallState = row["dcCallState"].ToString();
                // The old state is copied to dcPrevCallState before it is overwritten; the DDI
                // rule and the DTMF check below both rely on this pair.
                row["dcPrevCallState"] = strOldCallState;
                row["dcCallState"] = strCallState;

                // The end time column is refreshed from CCallControl.CallDuration on every edit,
                // not only when the call ends.
                row["dcCallEndTime"] = CCallControl.CallDuration;

                // Columns have no declared type, so dcIsShow holds the string form of the bool
                // ("True" or "False"), which bool.Parse below reads back.
                string strIsShown = row["dcIsShow"].ToString();

                // A recall clears the stored transfer information.
                if (bIsRecall)
                {
                    row["dcTransfer"] = string.Empty;
                }

                // dcIsShow is rewritten only while it is stored as true, so once it becomes false
                // no later edit sets it back to true.
                if (!string.IsNullOrEmpty(strIsShown) && bool.Parse(strIsShown) == true)
                {
                    row["dcIsShow"] = bIsShown;
                }

                // Trunk and associated device change only when a non-empty device arrives;
                // GetTrunkUsed marks any value other than "" or "0" as external.
                if (strAssociatedDevice != null && strAssociatedDevice != "")
                {
                    row["dcCallTrunkUsed"] = GetTrunkUsed(strAssociatedDevice);
                    row["dcAssociatedDevice"] = strAssociatedDevice;
                }

                // The DDI name is overwritten unless the call is entering, staying on or leaving
                // hold with an empty DDI name. For example, going from Talking to Hold with ""
                // keeps the stored name, while a non-empty name replaces it in every case.
                if ((!strOldCallState.Equals(CConstant.CT_HOLD) && !strCallState.Equals(CConstant.CT_HOLD)) || (strDDIName != null && strDDIName != ""))
                {
                    row["dcDDIName"] = strDDIName;
                }

                // Any state other than hold clears a held flag that is stored as "True".
                if (strCallState != CConstant.CT_HOLD)
                {
                    if (row[CConstant.DB_COL_DC_IS_HELD].ToString() == Boolean.TrueString)
                    {
                        row[CConstant.DB_COL_DC_IS_HELD] = Boolean.FalseString;
                    }
                }

                // dcExtraInfo is overwritten on every edit, even with an empty or null hold type.
                row["dcExtraInfo"] = strHoldType;

                if (strCalledNum != null && strCalledNum != "")
                {
                    // The number is mapped to its master extension. The Outlook flag and name are
                    // reset only when the stored extension equals neither the new number nor that
                    // master extension, so a change between a master extension and one of its
                    // members keeps them.
                    string strMasterExt = GetSxdpMasterExtension(strCalledNum);
                    //IPマスタ設定されている場合は、AscIDNoが変更になったら、Mail登録情報を再登録できるようにする。
                    if ((!row["dcCallExtension"].ToString().Equals(strCalledNum)) && (strMasterExt != row["dcCallExtension"].ToString()))
                    {
                        row["dcOutLookFlag"] = false;
                        row["dcOutLookName"] = "";
                    }

                    //20130315_DCN-592 「個人着信」の情報のみを切って登録する
                    row["dcCallExtension"] = strCalledNum;
                }

                // An empty direction keeps the stored direction.
                if (sCallDirection != null && sCallDirection != "")
                {
                    row["dcCallDirection"] = sCallDirection;
                }

                // The call type is set when the stored value is empty, or upgraded from "Other" to
                // "Phone"; in every other case the first stored type stays.
                if (row["dcCallType"].ToString() == null || row["dcCallType"].ToString() == ""
                    || (strCallType.Equals("Phone") && row["dcCallType"].Equals("Other")))
                {
                    row["dcCallType"] = strCallType;
                }

                // An empty redirection value keeps the stored call-for device.
                if (strLastRedirection != null && strLastRedirection != "")
                {
                    row["dcCallfor"] = strLastRedirection;
                }

                // An empty VM group number keeps the stored one.
                if (strVMGroupNo != null && strVMGroupNo != "")
                {
                    row["dcVMGroupNo"] = strVMGroupNo;
                }

                // An empty consulted device name keeps the stored one.
                if (strConsultedDeviceName != null && strConsultedDeviceName.Length != 0)
                {
                    row["dcConsultedDeviceName"] = strConsultedDeviceName;
                }

                // The feature number and VM call info are overwritten on every edit.
                row["dcFeatureNumber"] = featureNo;
                row["dcVMCallInfo"] = vmCallInfo;

                // The UT hold type goes back to Unknown whenever the new state is not hold.
                if (strCallState != CConstant.CT_HOLD)
                {
                    row["dcUTHoldType"] = CEnum.UTHoldType.Unknown;
                }

                // Commits the edits so the row's RowState returns to Unchanged.
                row.AcceptChanges();

                //hold時にdtmf接続の終了を検知
                if (row["dcPrevCallState"].ToString() == CConstant.CT_TALKING
                    && row["dcCallState"].ToString() != row["dcPrevCallState"].ToString()
                    && this.sendDTMF != null)
                {
                    this.sendDTMF.Close();
                    this.sendDTMF.Dispose();
                    this.sendDTMF = null;
                }

                LoggerIF.CDebugLog.writeInfo("[CClsCallControl][EditActiveCallItem] CallID: " + strCallID);
            }

            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - EditActiveCallItem] " + err.Message);
            }
        }



        /// <summary>
        /// DataRowを追加する（ActiveCall）
        /// </summary>
        /// <param name="strCallID">コールID</param>
        /// <param name="strCallState">コール状態</param>
        /// <param name="strCalledNum">電話番号/内線番号</param>
        /// <param name="sCallDirection">通信の向き(IN/OUT)</param>
        /// <param name="strAssociatedDevice">デバイス番号</param>
        /// <param name="strDDIName">DDI名</param>
        /// <param name="strHoldType">保留解除</param>
        /// <param name="strCallType">発信タイプ</param>
        /// <param name="strLastRedirection">リダイレクト時経由デバイス番号</param>
        /// <param name="bIsShown">コール作成時内部情報を抜けるかどうか</param>
        /// <param name="strConsultedDeviceName">相談先デバイス名</param>
        /// <param name="confGroupNo">会議グループ番号</param>
        /// <param name="confGroupName">会議グループ名</param>
        /// <param name="featureNo">特番</param>
        /// <param name="vmCallInfo">VMコール情報</param>
        public void AddActiveCallItem(string strCallID, string strCallState, string strCalledNum,
                    string sCallDirection, string strAssociatedDevice,
                    string strDDIName, string strHoldType, string strCallType,
                    string strLastRedirection, bool bIsShown, string strConsultedDeviceName,
                    int confGroupNo, string confGroupName, int featureNo, string vmCallInfo)
        {
            // Creates a new active call row keyed by call ID. Rows.Add throws ConstraintException
            // if that ID already exists, and nothing here catches it. strAssociatedDevice must not
            // be null, because GetTrunkUsed calls Equals on it.
            DataRow row = dtblActiveCall.NewRow();
            row["id"] = strCallID;
            row["dcCallState"] = strCallState;
            row["dcCallExtension"] = strCalledNum;
            row["dcCallTrunkUsed"] = GetTrunkUsed(strAssociatedDevice);

            row["dcCallDirection"] = sCallDirection;

            // The call start and history start are both stamped with the current time, formatted
            // by DateTimeFormatConvertor.
            row["dcCallStartTime"] =
                GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

            row["dcHistoryStartTime"] =
                GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

            // The end time starts empty; edits and removal fill it in later.
            row["dcCallEndTime"] = "";
            // The previous state starts equal to the current one, so the first edit records a real
            // transition.
            row["dcPrevCallState"] = strCallState;

            row["dcAssociatedDevice"] = strAssociatedDevice;
            row["dcDDIName"] = strDDIName;
            row["dcExtraInfo"] = strHoldType;
            row["dcCallType"] = strCallType;

            row["dcCallfor"] = strLastRedirection;

            // The bool is stored through an untyped column, so it is read back later as "True" or
            // "False".
            row["dcIsShow"] = bIsShown;

            row["dcConsultedDeviceName"] = strConsultedDeviceName;

            // The conference group number is stored as a string.
            row["dcConfGroupNo"] = confGroupNo.ToString();
            row["dcConfGroupName"] = confGroupName;
            row["dcFeatureNumber"] = featureNo;
            row["dcVMCallInfo"] = vmCallInfo;
            // The UT hold type starts as Unknown and is reset the same way by edits that are not
            // hold.
            row["dcUTHoldType"] = CEnum.UTHoldType.Unknown;

            dtblActiveCall.Rows.Add(row);

            LoggerIF.CDebugLog.writeInfo("[CClsCallControl][AddActiveCallItem] CallID: " + strCallID);
        }

        /// <summary>
        /// DataRowを削除する
        /// </summary>
        /// <param name="strCallID">コールID</param>
        /// <param name="bRemoveLongDistance">長距離かどうか</param>
        public void RemoveActiveCallItem(string strCallID, bool bRemoveLongDistance)
        {
            // Removes a call by ID, trying the active table first and then the incoming table.
            // Before the row is deleted, the call is marked as unanswered where that applies and
            // history is written; an ID found in neither table does nothing except the
            // long-distance update in finally.
            try
            {
                DataRow row = dtblActiveCall.Rows.Find(strCallID);

                if (row == null)
                {
                    // The incoming table is searched only when the active table has no row for
                    // this ID.
                    row = dtblIncomingCall.Rows.Find(strCallID);

                    if (row != null)
                    {
                        // 不在着信のとき
                        if (row["dcPrevCallState"].ToString().Equals("Ringing") && !row["dcCallDetail"].ToString().Equals(CEnum.Call_Condition.Pickup))
                        {
                            // The missed call is marked NoAnswer before history is written.
                            row[CConstant.DTBL_COL_CALL_DETAIL] = CEnum.Call_Condition.NoAnswer;
                            string bICDGroupCall = row["dcICDGroupCall"].ToString();

                            // 20120106 ICD着信の歴史は「カスタム履歴」に登録版

                            if (!string.IsNullOrEmpty(bICDGroupCall) && bICDGroupCall.Equals("True"))
                            {
                                // An ICD group call raises the missed-call event only when the
                                // P_ICD_History option is present, not DBNull and true;
                                // bICDIncomingCall is cleared only when the option is present.
                                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option) &&
                                    CWrapManager.Get("P_ICD_History") != DBNull.Value)
                                {
                                    bool result = (bool)CWrapManager.Get("P_ICD_History");

                                    if (result)
                                    {
                                        UpdateMissCall(this, new EventArgs());
                                    }

                                    bICDIncomingCall = null;
                                }

                            }

                            else
                            {
                                // A missed call that is not an ICD group call always raises the
                                // missed-call event.
                                UpdateMissCall(this, new EventArgs());
                            }
                        }

                        // Commits the detail change. Then, unless the row is conference-marked as
                        // not valid, SetupHistory gets the active table, the call ID and the
                        // incoming table before the row is removed.
                        row.AcceptChanges();
                        if (row["dcConfMark"].Equals(CEnum.DTBL_CALL_CONFMARK.CF_NOTVALID) != true)
                            SetupHistory(dtblActiveCall, strCallID, dtblIncomingCall);
                        dtblIncomingCall.Rows.Remove(row);



                    }
                }

                else
                {
                    // A call that ends while Ringing, Busy, DND or COBusy never connected, so it
                    // is recorded as NoAnswer.
                    if (row["dcCallState"].ToString().Equals(CConstant.CT_RINGING) ||
                        row["dcCallState"].ToString().Equals(CConstant.CT_BUSY) ||
                        row["dcCallState"].ToString().Equals(CConstant.CT_DND) ||
                        row["dcCallState"].ToString().Equals(CConstant.CT_COBUSY))
                    {
                        row["dcCallDetail"] = CEnum.Call_Condition.NoAnswer;
                    }

                    // The end time here is the current time formatted as a string, unlike the
                    // duration value that edits store.
                    row["dcCallEndTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                    // Commits the detail and end time so SetupHistory sees them before the row is
                    // removed.
                    row.AcceptChanges();

                    //NotValidで無い場合 Idleの場合は何もしない

                    if (!row["dcCallState"].Equals(CEnum.DTBL_CALLState.CT_IDLE) && !row["dcCallState"].Equals(CEnum.DTBL_CALLState.CT_NOTVALID) &&
                        !row["dcCallState"].Equals(CEnum.DTBL_CALLState.CT_OFFHOOK) && row["dcConfMark"].Equals(CEnum.DTBL_CALL_CONFMARK.CF_NOTVALID) != true)
                    {
                        this.SetupHistory(dtblActiveCall, strCallID);
                    }
                    else if(row["dcCallState"].Equals(CEnum.DTBL_CALLState.CT_NOTVALID) && 
                            row["dcPrevCallState"].Equals(CEnum.DTBL_CALLState.CT_CONFERENCED) &&
                            ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strCallId.Equals(strCallID) &&
                            ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.Equals(string.Format("{0}{1}", "L", CDataBuffer.strExt)))
                    {
                        this.SetupHistory(dtblActiveCall, strCallID);
                    }
                    else if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Third_Party_CSTAv2 && row["dcCallState"].Equals(CEnum.DTBL_CALLState.CT_NOTVALID) &&
                             !row["dcPrevCallState"].Equals(CEnum.DTBL_CALLState.CT_IDLE) && !row["dcPrevCallState"].Equals(CEnum.DTBL_CALLState.CT_OFFHOOK) &&
                             !row["dcPrevCallState"].Equals(CEnum.DTBL_CALLState.CT_NOTVALID) && row["dcConfMark"].Equals(CEnum.DTBL_CALL_CONFMARK.CF_NOTVALID) != true)
                    {
                        if (row["dcPrevCallState"].ToString().Equals(CConstant.CT_RINGING) ||
                            row["dcPrevCallState"].ToString().Equals(CConstant.CT_BUSY) ||
                            row["dcPrevCallState"].ToString().Equals(CConstant.CT_DND) ||
                            row["dcPrevCallState"].ToString().Equals(CConstant.CT_COBUSY))
                        {
                            row["dcCallDetail"] = CEnum.Call_Condition.NoAnswer;
                            row.AcceptChanges();
                        }
                        this.SetupHistory(dtblActiveCall, strCallID);
                    }

                    //20101217 stop DTMF
                    if (this.sendDTMF != null)
                    {
                        this.sendDTMF.Close();
                        this.sendDTMF.Dispose();
                        this.sendDTMF = null;
                    }

                    // The row is removed only after history is written, because SetupHistory reads
                    // it from the table by call ID.
                    dtblActiveCall.Rows.Remove(row);
                    LoggerIF.CDebugLog.writeInfo("[CClsCallControl][RemoveActiveCallItem] CallID: " + strCallID);

                }
            }

            catch (Exception err)
            {
                // Exceptions are logged and swallowed, so a failure part-way can leave the row in
                // its table.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - RemoveActiveCallItem]" + err.Message);
            }
            finally
            {
                // Runs even when an exception occurred or the ID was in neither table, so the
                // long-distance entry is always updated when the caller asks for it.
                if (bRemoveLongDistance)
                {
                    CMain.UpdateLongDistanceCall(strCallID);
                }
            }
        }

        /// <summary>
        /// Data Columnを作る
        /// </summary>
        public void CreateActiveCallDT()
        {
            // Defines the schemas of all four call tables and must run once before any other
            // method here uses them; a second call throws DuplicateNameException on the first
            // repeated column. Columns created without a type hold strings, and only dcUTHoldType
            // is typed, as the hold type enum.
            DataColumn _id = new DataColumn("id");
            DataColumn _dcCallState = new DataColumn("dcCallState");
            DataColumn _dcCallExtension = new DataColumn("dcCallExtension");
            DataColumn _dcCallTrunkUsed = new DataColumn("dcCallTrunkUsed");
            DataColumn _dcCallDirection = new DataColumn("dcCallDirection");

            DataColumn _dcCallStartTime = new DataColumn("dcCallStartTime");
            DataColumn _dcCallEndTime = new DataColumn("dcCallEndTime");
            DataColumn _dcPrevCallState = new DataColumn("dcPrevCallState");

            DataColumn _dcAssociatedDevice = new DataColumn("dcAssociatedDevice");

            DataColumn _dcCallDetail = new DataColumn("dcCallDetail");
            DataColumn _dcCallMemo = new DataColumn("dcCallMemo");
            DataColumn _dcCallfor = new DataColumn("dcCallfor");
            DataColumn _dcRingEndTime = new DataColumn("dcRingEndTime");

            DataColumn _dcDDIName = new DataColumn("dcDDIName");
            DataColumn _dcDDINumber = new DataColumn("dcDDINumber");

            DataColumn _dcTrunkGroupNo = new DataColumn("dcTrunkGroupNo");

            DataColumn _dcExtraInfo = new DataColumn("dcExtraInfo");

            DataColumn _dcConfMark = new DataColumn("dcConfMark");

            DataColumn _dcHistoryStartTime = new DataColumn("dcHistoryStartTime");

            DataColumn _dcOutsideCallerName = new DataColumn("dcOutsideCallerName");

            DataColumn _dcLastRedirectDev = new DataColumn("dcLastRedirectDev");

            DataColumn _dcCallType = new DataColumn("dcCallType");

            DataColumn _dcOutLookFlag = new DataColumn("dcOutLookFlag");

            DataColumn _dcOutLookName = new DataColumn("dcOutLookName");

            DataColumn _dcConfOwnerName = new DataColumn("dcConfOwnerName");

            DataColumn _dcIsShow = new DataColumn("dcIsShow");

            DataColumn _dcTransfer = new DataColumn("dcTransfer");

            DataColumn _dcTransferDest = new DataColumn("dcTransferDest");

            DataColumn _dcFTrunkGroup = new DataColumn("dcFTrunkGroup");

            DataColumn _dcVMGroupNo = new DataColumn("dcVMGroupNo");
            DataColumn _dcConsultedDeviceName = new DataColumn("dcConsultedDeviceName");
            DataColumn _dcIsHeld = new DataColumn("dcIsHeld");

            DataColumn _dcHisConfExtCallDirection = new DataColumn("dcHisConfExtCallDirection");
            DataColumn _dcHisConfExtCallFor = new DataColumn("dcHisConfExtCallFor");
            DataColumn _dcHisConfExtCallTrunkUsed = new DataColumn("dcHisConfExtCallTrunkUsed");
            DataColumn _dcTransferDDIInfo = new DataColumn("dcTransferDDIInfo");


            DataColumn _dcConfGroupNo = new DataColumn(CConstant.DTBL_COL_CONF_GROUP_NO);
            DataColumn _dcConfGroupName = new DataColumn(CConstant.DTBL_COL_CONF_GROUP_NAME);
            DataColumn _dcConfCallDirection = new DataColumn(CConstant.DTBL_COL_CONF_CALL_DIRECTION);
            DataColumn _dcFeatureNumber = new DataColumn(CConstant.DTBL_COL_FEATURE_NUMBER);
            DataColumn _dcVMCallInfo = new DataColumn("dcVMCallInfo");
            DataColumn _dcUTHoldType = new DataColumn("dcUTHoldType", typeof(CEnum.UTHoldType));

            DataColumn _dcIsVMTransfer = new DataColumn("dcIsVMTransfer");

            // The add order sets column indices, and the Find helpers read Rows[i][0] as the call
            // ID, so "id" must stay the first column added.
            dtblActiveCall.Columns.Add(_id);
            dtblActiveCall.Columns.Add(_dcCallState);
            dtblActiveCall.Columns.Add(_dcCallExtension);
            dtblActiveCall.Columns.Add(_dcCallTrunkUsed);
            dtblActiveCall.Columns.Add(_dcCallDirection);
            dtblActiveCall.Columns.Add(_dcCallStartTime);
            dtblActiveCall.Columns.Add(_dcCallEndTime);
            dtblActiveCall.Columns.Add(_dcPrevCallState);

            dtblActiveCall.Columns.Add(_dcAssociatedDevice);
            dtblActiveCall.Columns.Add(_dcCallDetail);
            dtblActiveCall.Columns.Add(_dcCallfor);
            dtblActiveCall.Columns.Add(_dcRingEndTime);
            dtblActiveCall.Columns.Add(_dcCallMemo);
            dtblActiveCall.Columns.Add(_dcDDIName);
            dtblActiveCall.Columns.Add(_dcDDINumber);
            dtblActiveCall.Columns.Add(_dcTrunkGroupNo);
            dtblActiveCall.Columns.Add(_dcExtraInfo);
            dtblActiveCall.Columns.Add(_dcConfMark);

            dtblActiveCall.Columns.Add(_dcOutsideCallerName);
            dtblActiveCall.Columns.Add(_dcLastRedirectDev);
            dtblActiveCall.Columns.Add(_dcCallType);
            dtblActiveCall.Columns.Add(_dcHistoryStartTime);

            dtblActiveCall.Columns.Add(_dcOutLookFlag);
            dtblActiveCall.Columns.Add(_dcOutLookName);

            dtblActiveCall.Columns.Add(_dcConfOwnerName);

            dtblActiveCall.Columns.Add(_dcIsShow);

            dtblActiveCall.Columns.Add(_dcTransfer);
            dtblActiveCall.Columns.Add(_dcTransferDest);
            dtblActiveCall.Columns.Add(_dcFTrunkGroup);
            dtblActiveCall.Columns.Add(_dcVMGroupNo);
            dtblActiveCall.Columns.Add(_dcConsultedDeviceName);
            dtblActiveCall.Columns.Add(_dcIsHeld);
            dtblActiveCall.Columns.Add(_dcHisConfExtCallDirection);
            dtblActiveCall.Columns.Add(_dcHisConfExtCallFor);
            dtblActiveCall.Columns.Add(_dcHisConfExtCallTrunkUsed);
            dtblActiveCall.Columns.Add(_dcTransferDDIInfo);
            dtblActiveCall.Columns.Add(_dcConfGroupNo);
            dtblActiveCall.Columns.Add(_dcConfGroupName);
            dtblActiveCall.Columns.Add(_dcConfCallDirection);
            dtblActiveCall.Columns.Add(_dcFeatureNumber);
            dtblActiveCall.Columns.Add(_dcVMCallInfo);
            dtblActiveCall.Columns.Add(_dcUTHoldType);
            dtblActiveCall.Columns.Add(_dcIsVMTransfer);

            DataTable dtblCall = dtblActiveCall;

            // The "id" primary key is what makes Rows.Find work and keeps call IDs unique in the
            // active table.
            dtblCall.PrimaryKey = new DataColumn[] {_id};

            // New DataColumn objects are needed because one column instance can belong to only one
            // table; adding the same instance again throws ArgumentException.
            _id = new DataColumn("id");
            _dcCallExtension = new DataColumn("dcCallExtension");
            _dcCallTrunkUsed = new DataColumn("dcCallTrunkUsed");
            _dcCallStartTime = new DataColumn("dcCallStartTime");
            _dcCallEndTime = new DataColumn("dcCallEndTime");
            _dcCallDetail = new DataColumn("dcCallDetail");
            _dcCallfor = new DataColumn("dcCallfor");
            _dcPrevCallState = new DataColumn("dcPrevCallState");
            _dcAssociatedDevice = new DataColumn("dcAssociatedDevice");
            _dcTrunkGroupNo = new DataColumn("dcTrunkGroupNo");

            _dcOutsideCallerName = new DataColumn("dcOutsideCallerName");
            _dcLastRedirectDev = new DataColumn("dcLastRedirectDev");

            _dcDDIName = new DataColumn("dcDDIName");
            _dcDDINumber = new DataColumn("dcDDINumber");
            _dcCallType = new DataColumn("dcCallType");
            _dcConfMark = new DataColumn("dcConfMark");
            _dcHistoryStartTime = new DataColumn("dcHistoryStartTime");
            _dcOutLookFlag = new DataColumn("dcOutLookFlag");
            _dcOutLookName = new DataColumn("dcOutLookName");
            _dcConsultedDeviceName = new DataColumn("dcConsultedDeviceName");

            _dcTransferDDIInfo = new DataColumn("dcTransferDDIInfo");

            // dcICDGroupCall exists only in the incoming table, and RemoveActiveCallItem reads it
            // there.
            DataColumn _dcICDGroupCall = new DataColumn("dcICDGroupCall");
            _dcConfGroupNo = new DataColumn(CConstant.DTBL_COL_CONF_GROUP_NO);
            _dcConfGroupName = new DataColumn(CConstant.DTBL_COL_CONF_GROUP_NAME);
            _dcFeatureNumber = new DataColumn(CConstant.DTBL_COL_FEATURE_NUMBER);
            _dcIsVMTransfer = new DataColumn("dcIsVMTransfer");

            // The incoming table is a subset of the active schema plus the ICD flag, with no
            // dcCallState column; "id" is again added first so that index 0 is the call ID.
            dtblIncomingCall.Columns.Add(_id);
            dtblIncomingCall.Columns.Add(_dcCallExtension);
            dtblIncomingCall.Columns.Add(_dcCallTrunkUsed);
            dtblIncomingCall.Columns.Add(_dcCallStartTime);
            dtblIncomingCall.Columns.Add(_dcCallEndTime);
            dtblIncomingCall.Columns.Add(_dcCallDetail);
            dtblIncomingCall.Columns.Add(_dcCallfor);
            dtblIncomingCall.Columns.Add(_dcPrevCallState);
            dtblIncomingCall.Columns.Add(_dcAssociatedDevice);
            dtblIncomingCall.Columns.Add(_dcTrunkGroupNo);

            dtblIncomingCall.Columns.Add(_dcOutsideCallerName);
            dtblIncomingCall.Columns.Add(_dcLastRedirectDev);

            dtblIncomingCall.Columns.Add(_dcDDIName);
            dtblIncomingCall.Columns.Add(_dcDDINumber);
            dtblIncomingCall.Columns.Add(_dcCallType);
            dtblIncomingCall.Columns.Add(_dcConfMark);
            dtblIncomingCall.Columns.Add(_dcHistoryStartTime);
            dtblIncomingCall.Columns.Add(_dcOutLookFlag);
            dtblIncomingCall.Columns.Add(_dcOutLookName);
            dtblIncomingCall.Columns.Add(_dcConsultedDeviceName);


            dtblIncomingCall.Columns.Add(_dcTransferDDIInfo);
            dtblIncomingCall.Columns.Add(_dcICDGroupCall);
            dtblIncomingCall.Columns.Add(_dcConfGroupNo);
            dtblIncomingCall.Columns.Add(_dcConfGroupName);
            dtblIncomingCall.Columns.Add(_dcFeatureNumber);
            dtblIncomingCall.Columns.Add(_dcIsVMTransfer);

            DataTable dtblICall = dtblIncomingCall;

            // The incoming table is also keyed by "id", which RemoveActiveCallItem's Rows.Find
            // relies on.
            dtblICall.PrimaryKey = new DataColumn[] { _id };


            // The conference table gets untyped columns named by CEnum constants and has no
            // primary key, so it can hold duplicate rows.
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFCOUNT);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_INITIATOR);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_PRIMARYID);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_SECONDARYID);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFID);

            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_PRICALLNO);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_SECALLNO);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFDEVICE);
            dtblConferenceCall.Columns.Add(CEnum.DTBL_CALLCOL.CF_CONFORIGINCALLNO);

            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLID);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLEDNO);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLEDNAME);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLSTATUS);
            dtblBroadCast.Columns.Add(CEnum.DTBL_CALLCOL.BC_CALLDEVICENO);

            DataTable dtblCast = dtblBroadCast;

            // The broadcast table is keyed by called number, so it holds at most one row per
            // number.
            dtblCast.PrimaryKey = new DataColumn[] {dtblBroadCast.Columns[CEnum.DTBL_CALLCOL.BC_CALLEDNO]};

        }


        /// <summary>
        /// トランク取得
        /// </summary>
        /// <param name="strAssociatedDevice">コールデバイス</param>
        /// <returns>外線か内線かはAssociatedDeviceに0が入るかどうかで判断する</returns>
        public static string GetTrunkUsed(string strAssociatedDevice)
        {
            // Classifies a call's trunk from its associated device: "" or "0" means internal and
            // any other value means external; a null argument throws when Equals is called on it.
            string strTrunkUsed;


            if (!strAssociatedDevice.Equals("") && !strAssociatedDevice.Equals("0") )
            {
                strTrunkUsed = CConstant.TRUNK_EXTERNAL;
            }

            else
            {
                strTrunkUsed = CConstant.TRUNK_INTERNAL;
            }

            return strTrunkUsed;
        }



        /// <summary>
        /// 着発信を確認する
        /// </summary>
        /// <param name="strCalledNum">電話番号</param>
        /// <returns>着発信</returns>
        private string GetCallDirectionInfo(string strCalledNum)
        {
            // Returns the inbound direction only when the number equals the user's own extension;
            // any other value, including empty, gives outbound.
            string strDirection = CConstant.DIRECTION_CALLOUT;

            if (strCalledNum == CDataBuffer.strExt)
            {
                strDirection = CConstant.DIRECTION_CALLIN;
            }

            return strDirection;
        }

        /// <summary>
        /// コールIDを取得
        /// </summary>
        /// <returns></returns>
        public string GetActiveCallIDForCHold()
        {
            // While listening in, an existing conference call takes priority; otherwise this
            // returns the Talking call ID, or "" when there is none.
            string conferenceCallId = FindSpecificCallType(CConstant.CT_CONFERENCED);

            if ((bool)CDataBuffer.pIsListenIn.First && !conferenceCallId.Equals(string.Empty))
            {
                return conferenceCallId;
            }

            return FindSpecificCallType(CConstant.CT_TALKING);
        }

        /// <summary>
        /// Monitoringしてるデバイスを取る
        /// </summary>
        /// <returns></returns>
        public static string GetMonitoringDevice()
        {
            // Returns "" unless listen-in is active.
            if (!(bool)CDataBuffer.pIsListenIn.First)
            {
                return string.Empty;
            }

            string strMonitoringDeviceNo = ((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice;
            // Drops the first character of the monitoring device, so "L200" becomes "200"; a value
            // shorter than two characters gives "".
            strMonitoringDeviceNo = strMonitoringDeviceNo.Length >= 2 ? strMonitoringDeviceNo.Substring(1, strMonitoringDeviceNo.Length - 1) : string.Empty;

            return strMonitoringDeviceNo;
        }

        //add - 20150707 - JCTSV-867 - Start
        /// <summary>
        /// Monitoringされている状態かどうかを返す
        /// </summary>
        /// <returns></returns>
        public static bool IsBeingListenedIn()
        {
            // True only when listen-in is active and the monitoring device starts with "L" or "N";
            // any other prefix gives false.
            if ((bool)CDataBuffer.pIsListenIn.First &&
                (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("L") ||
                (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("N"))))
            {
                return true;
            }

            return false;
        }
        //add - 20150707 - JCTSV-867 - End

        public static string FindSpecificCallType(string strCallType)
        {
            // Scans every active row without stopping, so with several matches the last row's ID
            // is returned; "" means no match or a logged error.
            string strCallID = "";

            try
            {
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {
                    if (dtblActiveCall.Rows[i][CConstant.DB_COL_DC_CALLSTATE].ToString() == strCallType)
                    {
                        strCallID = dtblActiveCall.Rows[i]["id"].ToString();
                    }
                }
            }

            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSpecificCallType]" + err.Message);
            }

            return strCallID;
        }

        /// <summary>
        /// Finds the first call ID whose extension matches, in the incoming table for CALLIN or the
        /// active table for CALLOUT; any other callType returns "". For a server other than the
        /// user's own, the PBX access code for that server is prefixed to the number before
        /// matching.
        /// </summary>
        public static string FindSpecificCallID(string strExtNum, string callType, int servertype)
        {
            string callID = string.Empty;
            DataRow[] row = null;

            try
            {
                //[DDI対応]
                string accessCode;
                if (servertype != CDataBuffer.OwnServerAscId)
                {
                    accessCode = clsNetworkOperationData.m_singleton.GetPBXAccessCode(servertype);
                    strExtNum = accessCode + strExtNum;
                }

                // Null becomes empty, and single quotes are doubled so the value stays inside the
                // quoted literal of the Select filter expression.
                string strFilterExt = (strExtNum ?? string.Empty).Replace("'", "''");

                switch (callType)
                {
                    case CConstant.DIRECTION_CALLIN:
                        row = dtblIncomingCall.Select("dcCallExtension = '" + strFilterExt + "'");
                        break;

                    case CConstant.DIRECTION_CALLOUT:
                        row = dtblActiveCall.Select("dcCallExtension = '" + strFilterExt + "'");
                        break;
                }

                // When several rows match, only the first row's ID is used.
                if (row != null && row.Length > 0)
                {
                    callID = row[0]["id"].ToString();
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CClsCallControl-FindSpecificCallID]{0}", err.Message.ToString()));
            }

            return callID;
        }

        /// <summary>
        /// Returns the ID of the first active row whose extension equals strExtNum exactly, reading
        /// it from column 0, or "" when none matches.
        /// </summary>
        public static string FindSpecificCallID(string strExtNum)
        {
            string strCallID = "";

            try
            {
                for (int i = 0; i < dtblActiveCall.Rows.Count; i++)
                {


                    if (dtblActiveCall.Rows[i]["dcCallExtension"].ToString() == strExtNum)
                    {
                        // Column 0 is "id" because of the column order that CreateActiveCallDT
                        // sets.
                        strCallID = dtblActiveCall.Rows[i][0].ToString();
                        break;
                    }

                }
            }

            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSpecificCallID]" + err.Message);
            }

            return strCallID;
        }


        /// <summary>
        /// The same exact-match lookup, run on the incoming table; it returns "" when none matches
        /// or on a logged error.
        /// </summary>
        public static string FindSpecificIncomingCallID(string strExtNum)
        {
            string strCallID = "";

            try
            {
                for (int i = 0; i < dtblIncomingCall.Rows.Count; i++)
                {


                    if (dtblIncomingCall.Rows[i]["dcCallExtension"].ToString() == strExtNum)
                    {
                        strCallID = dtblIncomingCall.Rows[i][0].ToString();
                        break;
                    }

                }
            }

            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - FindSpecificIncomingCallID]" + err.Message);
            }

            return strCallID;
        }

    }
}
