/*
 * Turns CSTA call-status events into rows of the incoming-call and active-call tables and keeps an
 * optional call log in step with those tables. One shared instance comes from
 * GetCallControlInstance; its constructor builds the active-call table, sets up the park areas and
 * attaches row handlers to both tables, which pass adds, changes, commits and deletes to the
 * CCallLog. Delivered events enter CallStatusDeliveredResult, which chooses "IN" or "OUT" and
 * hands off to CallStatusDeliveredResult_DoWork. That method either adds a new incoming row and
 * raises IncomingCallNotificationEvent, or resolves the called device and hands it to
 * UpdateCallList. Originated events always go to UpdateCallList as outgoing calls. The row
 * handlers do nothing until InitCallLog or UpdateCallLog has created an enabled CCallLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Timers;
using System.Web.UI;
using System.Windows.Forms;
using ClientEngine.DataStructure;
using CA.CRM;
using GlobalData;
using LoggerIF;
using CA.DataBase;
using CA.Main;
using Components.CDialog;
using Components.CCustomItems;

using Debug = System.Diagnostics.Debug;
using Environment = System.Environment;

using ECallControlDisplay = CA.Main.CEnum.CAContactLstDisp;

namespace CA.CallControl
{
    #region Class CClsCallControl

    /// <summary>
    /// Claass CClsCallControl
    /// </summary>
    internal partial class CClsCallControl
    {
        #region Field

        /// <summary>
        /// Backing field for the shared instance returned by GetCallControlInstance; it stays null
        /// until the first request.
        /// </summary>
        private static CClsCallControl m_this;
        public string strTempCallID;
        public string strCalleeExtNum;
        public int iTrunkDeviceNum;
        public CMessageBox frmMessageBox;
        internal event EventHandler MainScreen;
        internal event EventHandler UpdateHistory;
        internal event EventHandler UpdateMissCall;
        public event EventHandler<EventArgs<string>> startchatevent;
        public event EventHandler<EventArgs<string>> IncomingCallNotificationEvent;
        public event EventHandler<EventArgs<string>> ConnectedCallNotificationEvent;

        public ECallControlDisplay CallControlDisplay;

        private CManualPark manualPark = null;
        private VMTransfer vmTransfer = null;
        private CSendDTMF sendDTMF = null;

        public static Process procShowWeb = null;

        public List<ConferenceList> listConferenceList = new List<ConferenceList>();

        /// <summary>
        /// Pairs whose First holds a connection call ID and whose Second holds a redirect device.
        /// The delivered handler looks up an entry only for a QSIG call-transfer cause and removes
        /// it once it is used, so each entry is read at most once.
        /// </summary>
        private List<Pair> lstQSIGCT = new List<Pair>();

        private DataTable m_dtblConfHistory;

        private UTPhoneDelayHandler _utPhoneDelayHandler;

        private static EventHandler<EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>> connectionClearedHandler;

        /// <summary>
        /// The conference calls of the conference data, as the main window reaches them.
        /// </summary>
        public static CA.DataAccess.clsConferenceCallData ConfCallData
        {
            // Read through CDataBuffer on every access; this class keeps no reference of its own.
            get { return CDataBuffer.m_ConferenceData.ConferenceCallData; }
        }

        /// <summary>
        /// The engine requests the main window sends through the call control.
        /// </summary>
        public static class clientEngine
        {
            public static bool ClearConnection(string extension, int device, string callId, ref int reqId)
            {
                // reqId is passed by reference straight through, so any value the engine call
                // assigns to it reaches the caller.
                return ClientEngine.Controller.CClientEngineClientIF.ClearConnection(extension, device, callId, ref reqId);
            }
        }

        #endregion

        //CRM
        CA.CRM.CCallLog CACallLog;

        #region Function

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// The constructor is public, so code that calls it directly gets a separate object that
        /// this method never returns.
        /// </summary>
        public static CClsCallControl GetCallControlInstance()
        {
            if (m_this == null)
            {
                m_this = new CClsCallControl();
            }
            return m_this;
        }

        #region Constructor function
        /// <summary>
        /// Default constructor
        /// </summary>
        public CClsCallControl()
        {

            // The active-call table is built before its RowChanged and RowDeleted handlers are
            // attached further down.
            CreateActiveCallDT();

            // Init all park area
            CA.Main.CDataBuffer.InitParkCalledTable();

            // From here on, every add, change, commit and delete in either table reaches the
            // call-log handlers. Each handler returns at once while CACallLog is null or
            // FeatureEnable is false.
            dtblIncomingCall.RowChanged += new DataRowChangeEventHandler(dtblIncomingCall_RowChanged);
            dtblIncomingCall.RowDeleted += new DataRowChangeEventHandler(dtblIncomingCall_RowDeleted);
            dtblActiveCall.RowChanged += new DataRowChangeEventHandler(dtblActiveCall_RowChanged);
            dtblActiveCall.RowDeleted += new DataRowChangeEventHandler(dtblActiveCall_RowDeleted);

            _utPhoneDelayHandler = new UTPhoneDelayHandler();
        }
        #endregion

        #region CTI CRM Message support

        #region =====Call Log=====
        /// <summary>
        /// Reads the first row of the option table, which must therefore exist. The log object is
        /// created only when the macro option is enabled, so CACallLog stays null otherwise and
        /// every call-log member below becomes a no-op.
        /// </summary>
        public void InitCallLog()
        {
            bool isCallLog = false;
            string macroPath = "";
            int macroWriteType = 0;

             // TryParse leaves isCallLog false when the stored text is empty or is not "True" or
             // "False", so a bad option value turns the log off instead of throwing.
             bool.TryParse(CA.Main.CDataBuffer.dtblOption.Rows[0]["bMacroEnable"].ToString(), out isCallLog);
             macroPath = CA.Main.CDataBuffer.dtblOption.Rows[0]["strMacroPath"].ToString();

            if (CA.Main.CDataBuffer.dtblOption.Rows[0]["iMacroWriteType"] != DBNull.Value)
            {
                // A DBNull write type keeps the default 0. Any other value is unboxed as int and
                // then cast to writeMode.
                macroWriteType = (int)CA.Main.CDataBuffer.dtblOption.Rows[0]["iMacroWriteType"];
            }

            if (isCallLog)
            {
                CACallLog = new CCallLog( macroPath , (writeMode)macroWriteType);
            }
        }


        /// <summary>
        /// Passes bFlag through unchanged; does nothing when no log object exists.
        /// </summary>
        public void DeleteCallLogFile(bool bFlag)
        {
            if (CACallLog != null)
            {
                CACallLog.DeleteCallLogFile(bFlag);
            }
        }

        /// <summary>
        /// Clears the call IDs held by the log, if one exists.
        /// </summary>
        public void RemoveCallLogContent()
        {
            if (CACallLog != null)
            {
                CACallLog.RemoveAllCallID();
            }
        }

        /// <summary>
        /// Reapplies the current options. With no log object, it creates one only if the option is
        /// enabled. With an existing log, it either updates the path and mode and enables the log,
        /// or deletes the log file and disables it. A disabled log object is kept, not discarded,
        /// so the table handlers see FeatureEnable false and skip their work.
        /// </summary>
        public void UpdateCallLog()
        {
           bool isCallLog = false;
           string macroPath = "";
           int macroWriteType = 0;

            bool.TryParse(CA.Main.CDataBuffer.dtblOption.Rows[0]["bMacroEnable"].ToString(), out isCallLog);
            macroPath = CA.Main.CDataBuffer.dtblOption.Rows[0]["strMacroPath"].ToString();

            if (CA.Main.CDataBuffer.dtblOption.Rows[0]["iMacroWriteType"] != DBNull.Value)
            {
                macroWriteType = (int)CA.Main.CDataBuffer.dtblOption.Rows[0]["iMacroWriteType"];
            }

            // A new log object is built with the path and mode just read, so nothing needs to be
            // reassigned after creating it.
            if (CACallLog == null)
            {
                if (isCallLog)
                {
                    CACallLog = new CCallLog(macroPath, (writeMode)macroWriteType);
                }
                return;
            }
            else
            {              
                if (isCallLog)
                {
                    CACallLog.StrPath = macroPath;                  
                    CACallLog.WmMode = (writeMode)macroWriteType;
                    CACallLog.FeatureEnable = true;
                }
                else
                {
                    // Disabling deletes the file with false first and only then clears
                    // FeatureEnable.
                    CACallLog.DeleteCallLogFile(false);
                    CACallLog.FeatureEnable = false;
                }
            }

        }

        public void CloseCallLogMessages()
        {
            if (CACallLog != null)
            {
                CACallLog.CloseMessageBoxes();
            }
        }
        #endregion


        #region ======In DataTable=========
        /// <summary>
        /// Any deletion from the incoming table refreshes the whole log, whichever row it was.
        /// </summary>
        private void dtblIncomingCall_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (CACallLog != null)
            {
                if (CACallLog.FeatureEnable)
                {
                    CACallLog.updateCallLog();
                }
            }
        }

        /// <summary>
        /// Only Add and Change actions are forwarded, each with the row's id; every other action,
        /// Commit among them, is ignored for the incoming table.
        /// </summary>
        private void dtblIncomingCall_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            
            if (CACallLog != null)
            {
                if (CACallLog.FeatureEnable)
                {

                    if (e.Action == DataRowAction.Add)
                    {
                        CACallLog.AddCall(e.Row["id"].ToString());
                    }

                    else if (e.Action == DataRowAction.Change)
                    {
                        CACallLog.ChangeCall(e.Row["id"].ToString());
                    }


                }
            }
        }

        #endregion

        #region ======Active DataTable======
        /// <summary>
        /// Any deletion from the active table refreshes the whole log, as the incoming-table delete
        /// handler does.
        /// </summary>
        void dtblActiveCall_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            
            if (CACallLog != null)
            {
                if (CACallLog.FeatureEnable)
                {
                    CACallLog.updateCallLog();
                }
            }
        }

        /// <summary>
        /// Reacts only to committed changes of rows still in the table. The branches are tried in
        /// order and the first match wins: conference rows, ended rows with voice-mail info, rows
        /// in the Conferenced state, then outgoing rows.
        /// </summary>
        private void dtblActiveCall_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (CACallLog != null)
            {
                if (CACallLog.FeatureEnable)
                {
                    // Detached rows are left out, so only rows that are still part of the active
                    // table are logged.
                    if (e.Action == DataRowAction.Commit
                        && e.Row.RowState != DataRowState.Detached
                        )
                    {
                        // A row belongs to a named conference when its group number is not "0" and
                        // its group name is set. Its id is dropped from the log, and the log is
                        // refreshed only if RemoveCallID reports that the id was actually present.
                        if (e.Row["dcConfGroupNo"].ToString() != "0" && !string.IsNullOrEmpty(e.Row["dcConfGroupName"].ToString()))
                        {
                            bool result = CACallLog.RemoveCallID(e.Row["id"].ToString());
                            if (result)
                            {
                                CACallLog.updateCallLog();
                            }
                        }
                        else if (!string.IsNullOrEmpty(e.Row["dcCallEndTime"].ToString())
                            && !string.IsNullOrEmpty(e.Row["dcVMCallInfo"].ToString()))
                        {
                            bool result = CACallLog.RemoveCallID(e.Row["id"].ToString());
                            if (result)
                            {
                                CACallLog.updateCallLog();
                            }
                        }
                        else if (e.Row["dcCallState"].ToString() == "Conferenced")                             
                        {
                            CACallLog.updateCallLog();
                        }
                        else if (e.Row["dcCallDirection"].ToString() == "OUT")
                        {
                            string id = e.Row["id"].ToString();
                            bool result = CACallLog.RemoveCallID(id);
                            if (result)
                            {                                
                                if (ExistInDtblIncomingCall(id))
                                {
                                    CACallLog.AddCall(id);
                                }

                                else
                                {
                                    CACallLog.updateCallLog();
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #endregion
        

        /// <summary>
        /// Deal with result of CSTA service DeliveredEvent
        /// </summary>
        /// <param name="result">Event's data</param>
        /// <returns>Determine does display control</returns>
        public bool CallStatusDeliveredResult_DoWork(CDataStrucCallStatusEvent.DeliveredEvent result, string callDirection)
        {
            string strOutsideCallerName = string.Empty, strLastRedirectDevice = string.Empty, strCallFor = string.Empty;
            string strCalledDevice = result.calledDevice;
            string strCallStatus = result.callStatus.ToString();
            string strCallID = result.connectionCallID.ToString();
            string strConnDeviceID = result.associatedCallingDevice.ToString();
            bool blnPop = true;
            bool blnDetChg = false;
            string strCallType = "Phone";
            // Uses the conference group when it is non-zero and falls back to the broadcast group.
            // Example: confGroupNo 0 and broadcastGroupNo 3 give 3, and 0 and 0 give 0, meaning no
            // group.
            int iConfNum = (result.confGroupNo != 0) ? result.confGroupNo : result.broadcastGroupNo;
            bool fromOutCall = false;
            bool bExternalCall = false;

            // fromOutCall is used only on the "OUT" path, where it goes to UpdateCallList.
            if (result.callDetails == CDataStrucCallStatusEvent.CallDetail.InterflowOut)
            {
                fromOutCall = true;
            }

            // callDirection is "IN" or "OUT" as chosen by the caller. Any other value matches
            // neither case, so nothing is done and false is returned.
            switch (callDirection)
            {
                case "IN":
                    {

                        // The incoming row is filled in step by step and added to the table only
                        // at the end of this case.
                        DataRow drICR = dtblIncomingCall.NewRow();
                        // At most one number loses its first character: the calling device, else
                        // the network calling number, else the called device, checked in that
                        // order. The result object itself is changed, so every later read in this
                        // method sees the shortened value.
                        if (IsLongDistanceCall(result.callingDevice, result.connectionCallID))
                        {
                            result.callingDevice = result.callingDevice.Remove(0, 1);
                        }
                        else if (IsLongDistanceCall(result.networkCallingNumber, result.connectionCallID))
                        {
                            result.networkCallingNumber = result.networkCallingNumber.Remove(0, 1);
                        }
                        else if (IsLongDistanceCall(result.calledDevice, result.connectionCallID))
                        {
                            result.calledDevice = result.calledDevice.Remove(0, 1);
                        }
                        drICR["dcCallType"] = strCallType;

                        string strExtNum = result.callingDevice.ToString();
                        string strLDR = string.Empty;

                        // When the last redirection device is this extension or empty, a pending
                        // CMain.pRedirect whose First matches this call ID supplies the redirect
                        // device instead.
                        strLDR = result.lastRedirectionDevice;

                        if (strLDR == CDataBuffer.strExt || strLDR == string.Empty)
                        {
                            if (CMain.pRedirect != null && CMain.pRedirect.First as string == result.connectionCallID.ToString())
                            {
                                strLDR = CMain.pRedirect.Second.ToString();
                            }
                        }

                        //check if recall by other line
                        if (result.callDetails.ToString() == "Recall" && !result.networkCallingNumber.Equals(string.Empty))
                        {
                            if (result.callingDeviceNumber != 0 || result.alertingDevice.Equals(result.callingDevice))
                            {
                                strExtNum = result.calledDevice;
                            }
                            else
                            {
                                strExtNum = result.callingDevice;
                            }
                        }
                        else if (result.callingDeviceNumber != 0)
                        {
                            if ((result.callDetails.ToString() == "Recall" || result.eventCause.ToString() == "Pbxdistributed")
                                && string.IsNullOrEmpty(result.consultedDeviceID))
                            {
                                if (IsDoorPhone(result.callingDeviceNumber) != null)
                                {
                                    strExtNum = result.callingDeviceNumber.ToString();
                                    drICR["dcCallType"] = "Doorphone";
                                }
                                else if (IsSensor(result.callingDeviceNumber) != null)
                                {
                                    strExtNum = result.callingDeviceNumber.ToString();
                                    drICR["dcCallType"] = "Sensor";
                                }
                                else
                                {
                                    strExtNum = result.calledDevice.ToString();
                                }
                            }
                            else
                            {
                                strExtNum = result.callingDeviceNumber.ToString();

                                // When IsDISA returns this fixed value, the consulted device and
                                // its name are shown instead. The row is also marked external, so
                                // the trunk column becomes "External" without a trunk lookup.
                                if (IsDISA(result.callingDeviceNumber) == "15500")
                                {
                                    strExtNum = result.consultedDeviceID.ToString();
                                    strOutsideCallerName = result.consultedDeviceName.ToString();
                                    drICR["dcOutsideCallerName"] = strOutsideCallerName;

                                    bExternalCall = true;
                                }
                                else if (GetParkAreaNum(result.callingDeviceNumber) != -1) // Check if it is in range of the park area, skipping return
                                {
                                    strExtNum = result.calledDevice.ToString();
                                }
                                else if (IsDoorPhone(Int32.Parse(strExtNum)) != null)
                                {
                                    drICR["dcCallType"] = "Doorphone";
                                }
                                else if (GetCallControlInstance().IsSensor(Int32.Parse(strExtNum)) != null)
                                {
                                    drICR["dcCallType"] = "Sensor";
                                }
                                else
                                {
                                    drICR["dcCallType"] = "Other";
                                }
                            }
                        }
                        else if (result.callingDevice == CDataBuffer.strExt || (!string.IsNullOrEmpty(strLDR) && result.callingDevice == strLDR))
                        {
                            if (!string.IsNullOrEmpty(result.calledDevice) && result.calledDevice != CDataBuffer.strExt)
                            {
                                strExtNum = result.calledDevice;
                            }
                        }
                        else if (IsFromVM(result.callingDevice) && !string.IsNullOrEmpty(result.consultedDeviceID.ToString()))
                        {
                            strExtNum = result.consultedDeviceID.ToString();
                            strOutsideCallerName = result.consultedDeviceName.ToString();
                            drICR["dcOutsideCallerName"] = strOutsideCallerName;
                            drICR["dcIsVMTransfer"] = true;
                        }
                        else if (result.eventCause == CDataStrucCallStatusEvent.EventCause.Qsigct)
                        {
                            Pair pFind = null;
                            pFind = lstQSIGCT.Find(delegate(Pair p)
                            {
                                return p.First.ToString() == result.connectionCallID;
                            });
                            if (pFind != null)
                            {
                                strLDR = pFind.Second.ToString();
                                lstQSIGCT.Remove(pFind);
                                pFind = null;
                            }
                        }

                        // A usable associated called device replaces the associated calling
                        // device. The chosen value drives both the trunk lookup and
                        // dcAssociatedDevice.
                        if (!string.IsNullOrEmpty(result.associatedCalledDevice.ToString()) && result.associatedCalledDevice.ToString() != "0")
                        {
                            strConnDeviceID = result.associatedCalledDevice.ToString();
                        }

                        string strCallDetails = result.callDetails.ToString();
                        drICR["id"] = strCallID;
                        drICR["dcCallExtension"] = strExtNum;
                        if (bExternalCall)
                        {
                            drICR["dcCallTrunkUsed"] = "External";
                        }
                        else
                        {
                            drICR["dcCallTrunkUsed"] = GetTrunkUsed(strConnDeviceID);
                        }
                        drICR["dcCallStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                        drICR["dcCallEndTime"] = "";
                        drICR["dcCallDetail"] = strCallDetails;
                        drICR["dcPrevCallState"] = strCallStatus;
                        drICR["dcAssociatedDevice"] = strConnDeviceID;
                        drICR["dcLastRedirectDev"] = strLDR;
                        drICR["dcHistoryStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);

                        // Stored as C<id>name. Example: consulted ID 201 and name Reception give
                        // "C<201>Reception". The DDI info further down uses the same layout with a
                        // D prefix.
                        if (!string.IsNullOrEmpty(result.consultedDeviceName))
                        {
                            drICR["dcConsultedDeviceName"] = "C<" + result.consultedDeviceID + ">" + result.consultedDeviceName;
                        }
                        if (!string.IsNullOrEmpty(result.consultedDeviceID.ToString()) && !string.IsNullOrEmpty(result.didName))
                        {
                            drICR["dcTransferDDIInfo"] = "D<" + result.consultedDeviceID + ">" + result.didName;
                        }

                        // Call-for information is built only when the call was redirected from
                        // another device. In that case an ICD group call is marked as not valid
                        // for history when bICDIncomingCall matches this call ID and the
                        // P_ICD_History option exists and is false.
                        if (strLDR == CDataBuffer.strExt || strLDR == string.Empty)
                        {
                            strCallFor = string.Empty;
                        }
                        else
                        {
                            strCallFor = GetCallForInfo(strLDR, strCallID, "IN");
                            if (bICDIncomingCall != null && bICDIncomingCall == strCallID
                                && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option)
                                && CWrapManager.Get("P_ICD_History") != DBNull.Value)
                            {
                                bool blnICDHistory = (bool)CWrapManager.Get("P_ICD_History");
                                if (!blnICDHistory)
                                {
                                    drICR["dcICDGroupCall"] = true;
                                    drICR["dcConfMark"] = "NotValid";
                                }
                            }
                        }
                        drICR["dcCallfor"] = strCallFor;

                        // External trunks also record the DDI name, the DDI number (skipped when
                        // featureNumber is 5) and the trunk group. The outside caller name is left
                        // empty only when a network called device is present and no extension
                        // number was found.
                        if (GetTrunkUsed(strConnDeviceID) == "External")
                        {
                            drICR["dcDDIName"] = result.networkCalledName;
                            if (result.featureNumber != 5)
                            {
                                drICR["dcDDINumber"] = result.networkCalledNumber;
                            }
                            drICR["dcOutsideCallerName"] = (!string.IsNullOrEmpty(result.networkCalledDevice) && string.IsNullOrEmpty(strExtNum))
                                ? string.Empty
                                : result.networkCallingName;
                            drICR["dcTrunkGroupNo"] = GetCOLineInfo(drICR["dcAssociatedDevice"].ToString(), true);
                        }

                        drICR["dcConfGroupNo"] = iConfNum.ToString();
                        drICR["dcConfGroupName"] = "";
                        drICR["dcFeatureNumber"] = result.featureNumber;
                        // Adding the row raises RowChanged with DataRowAction.Add, so an enabled
                        // call log receives AddCall for this id.
                        dtblIncomingCall.Rows.Add(drICR);

                        // Only the incoming path returns true, which tells the caller to show the
                        // display control.
                        blnDetChg = true;

                        if (IncomingCallNotificationEvent != null)
                        {
                            // Raised after the row is in the table, carrying the extension number
                            // chosen above.
                            IncomingCallNotificationEvent(this, new EventArgs<string>(strExtNum));
                        }
                        break;
                    }

                case "OUT":
                    {

                        // The direction passed on comes from the delivered-event overload further
                        // down. For a loopback on this extension with cause NotAccepted it is "IN"
                        // even on this path.
                        string _callDir = GetCallDirectionSpecialHandle(result);

                        // A non-zero called device number is preferred. When this extension
                        // dialled without a calling number and the called number differs from the
                        // connection device, the alerting device is shown instead. The call type
                        // is taken from whichever device was chosen.
                        if (result.calledDeviceNumber.ToString() != "0")
                        {
                            strCalledDevice = result.calledDeviceNumber.ToString();
                            if (result.callingDeviceNumber.ToString() == "0" &&
                                result.callingDevice.ToString() == CDataBuffer.strExt &&
                                result.calledDeviceNumber != result.connectionDeviceNo)
                            {
                                strCalledDevice = result.alertingDevice.ToString();
                            }
                            strCallType = GetCallType(strCalledDevice);
                        }
                        else if (result.callDetails.ToString() == "Recall"
                              || result.callingDevice.ToString() == CDataBuffer.strExt)
                        {
                            strCalledDevice = result.alertingDevice.ToString();

                            if (IsFromVM(FilterVMCallerID(strCalledDevice)) &&
                                !string.IsNullOrEmpty(result.lastRedirectionDevice.ToString()) &&
                                IsFromVMG(result.lastRedirectionDevice.ToString()))
                            {
                                strLastRedirectDevice = result.lastRedirectionDevice.ToString();
                            }

                            if (iConfNum != 0
                                && CDataBuffer.m_ConferenceData.IsConfRoomUIOpened
                                && CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == iConfNum)
                            {
                                blnPop = false;
                            }
                        }
                        else if (result.calledDeviceNumber.ToString() == "0"
                                 && result.calledDevice.ToString() == CDataBuffer.strExt)
                        {
                            strCalledDevice = result.alertingDevice.ToString();
                        }

                        // A non-empty IsSVM result sets the type to "SVM", replacing any type
                        // GetCallType produced.
                        if (GetCallControlInstance().IsSVM(strCalledDevice) != "")
                        {
                            strCallType = "SVM";
                        }

                        // No pop-up is shown while the conference room window is already showing
                        // this call's group.
                        if (iConfNum != 0
                            && CDataBuffer.m_ConferenceData.IsConfRoomUIOpened
                            && CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == iConfNum)
                        {
                            blnPop = false;
                        }

                        string strConsultedDeviceID, strNetworkCalledName;
                        strConsultedDeviceID = result.associatedCalledDevice.ToString();
                        strNetworkCalledName = result.networkCalledName;

                        // Voice-mail or voice-mail-group devices are also passed to UpdateCallList
                        // as its final argument.
                        string strFGCallInfoPTAM = string.Empty;
                        if (IsFromVM(strCalledDevice) || IsFromVMG(strCalledDevice))
                        {
                            strFGCallInfoPTAM = strCalledDevice;
                        }

                        // This path does not add an incoming row; it sends the resolved values to
                        // UpdateCallList and returns false.
                        UpdateCallList(strCallID, strCallStatus, strCalledDevice, _callDir, strConsultedDeviceID, strNetworkCalledName, "", strCallType, "", blnPop, fromOutCall, strLastRedirectDevice, "", iConfNum, string.Empty, result.featureNumber, strFGCallInfoPTAM);
                        blnDetChg = false;
                        break;
                    }
            }

            return blnDetChg;
        }
        /// <summary>
        /// Picks the direction for a delivered event. A loopback, where the alerting, calling and
        /// called devices all equal this extension, is "IN" for cause NotAccepted. Otherwise it is
        /// "OUT" if the call is already in the active table and "IN" if not. Other events are "IN"
        /// when this extension is alerting and "OUT" otherwise.
        /// </summary>
        public bool CallStatusDeliveredResult(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            bool blnDETD = false;
            try
            {
                #region Some of Delivered-Evt need to resolve to be processed in appropriate direction
                if (result.alertingDevice == CDataBuffer.strExt &&
                    result.calledDevice == result.callingDevice &&
                    result.callingDevice == result.alertingDevice)
                {
                    // Check the event cause is detected on "transfer".
                    if (result.eventCause == CDataStrucCallStatusEvent.EventCause.NotAccepted)
                    {
                        blnDETD = CallStatusDeliveredResult_DoWork(result, "IN");
                    }
                    else
                    {
                        DataRow drResult = null;
                        // The empty-table check skips the lookup. Rows.Find searches by the
                        // table's primary key using the connection call ID.
                        if (dtblActiveCall.Rows.Count > 0)
                        {
                            drResult = dtblActiveCall.Rows.Find(result.connectionCallID);
                        }

                        if (drResult != null)
                        {
                            blnDETD = CallStatusDeliveredResult_DoWork(result, "OUT");
                        }
                        else
                        {
                            blnDETD = CallStatusDeliveredResult_DoWork(result, "IN");
                        }
                    }
                }
                else if (result.alertingDevice == CDataBuffer.strExt)
                {
                    blnDETD = CallStatusDeliveredResult_DoWork(result, "IN");
                }
                else
                {
                    blnDETD = CallStatusDeliveredResult_DoWork(result, "OUT");
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the method name and not rethrown. If the work method
                // throws, blnDETD keeps its initial false.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CallStatusDeliveredResult] - " + ex.Message);
            }
            return blnDETD;
        }

        /// <summary>
        /// Always treated as an outgoing call keyed by originConCallID. A non-zero called device
        /// number sets both the device and the type; otherwise only an SVM check on the called
        /// device can change the type. UpdateCallList receives fromOutCall false and feature number
        /// 0.
        /// </summary>
        public void CallStatusOriginatedResult(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            bool blnPop = true;
            string strCallStatus = result.callStatus.ToString();
            string strCalledDevice = result.calledDevice;
            string strCallDirection = "OUT";
            string strCallIDOriginal = result.originConCallID;
            string strConsultedDeviceID = result.associatedCalledDevice.ToString();
            string strFGCallInfoPTAM = string.Empty;
            int iConfNum = (result.confGroupNo != 0) ? result.confGroupNo : result.broadcastGroupNo;
            string strCallType = "Phone";
            string strThirdParty = string.Empty;

            if (result.calledDeviceNumber.ToString() != "0")
            {
                strCallType = GetCallType(result.calledDeviceNumber.ToString());
                strCalledDevice = result.calledDeviceNumber.ToString();
            }
            else
            {
                if (GetCallControlInstance().IsFromSVM(strCalledDevice))
                {
                    strCallType = "SVM";
                }
            }

            // blnPop is still true here, so only the conference-room check can turn the pop-up
            // off.
            if (iConfNum != 0
                && blnPop
                && CDataBuffer.m_ConferenceData.IsConfRoomUIOpened
                && CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == iConfNum)
            {
                blnPop = false;
            }


            if (IsFromVM(strCalledDevice) || IsFromVMG(strCalledDevice))
            {
                strFGCallInfoPTAM = strCalledDevice;
            }

            UpdateCallList(strCallIDOriginal, strCallStatus, strCalledDevice, strCallDirection, strConsultedDeviceID,
                "", "", strCallType, strThirdParty, blnPop, false, "", "", iConfNum, string.Empty, 0, strFGCallInfoPTAM);
        }

        /// <summary>
        /// Same loopback rule as the delivered overload below, based on the answering device. For
        /// any other event the direction comes from GetCallDirectionInfo applied to the answering
        /// device.
        /// </summary>
        private string GetCallDirectionSpecialHandle(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            string strCallDirection = "OUT";
            if (result.answeringDevice == CDataBuffer.strExt &&
                result.calledDevice == result.callingDevice &&
                result.callingDevice == result.answeringDevice)
            {
                // Check the event cause is detected on "transfer".
                if (result.eventCause == CDataStrucCallStatusEvent.EventCause.NotAccepted)
                {
                    //Treat the event same as incoming DevEvent
                    strCallDirection = "IN";
                }
                else
                {
                    //Treat the event same as outgoing DevEvent
                    strCallDirection = "OUT";
                }
            }
            else
            {
                strCallDirection = GetCallDirectionInfo(result.answeringDevice);
            }

            return strCallDirection;
        }
        /// <summary>
        /// Unlike CallStatusDeliveredResult, a loopback without NotAccepted is always "OUT" here;
        /// the active table is not consulted.
        /// </summary>
        private string GetCallDirectionSpecialHandle(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            string strCallDirection = "OUT";
            if (result.alertingDevice == CDataBuffer.strExt &&
                result.calledDevice == result.callingDevice &&
                result.callingDevice == result.alertingDevice)
            {
                // Check the event cause is detected on "transfer".
                if (result.eventCause == CDataStrucCallStatusEvent.EventCause.NotAccepted)
                {
                    //Treat the event same as incoming DevEvent
                    strCallDirection = "IN";
                }
                else
                {
                    //Treat the event same as outgoing DevEvent
                    strCallDirection = "OUT";
                }
            }
            else
            {
                strCallDirection = GetCallDirectionInfo(result.alertingDevice);
            }

            return strCallDirection;
        }

        #endregion
    }
    #endregion
}
