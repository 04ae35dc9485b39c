/*
 * Pushes the state of one call from a row of call data onto the call-control window, and publishes
 * that state and the toolbar buttons to listeners of the static CallStatusChanged event. UpdateGUI
 * resolves the caller name, maps the call state to an image, status text and the CallOption field,
 * formats the shown number, and stamps the start time on certain state changes. It then calls the
 * private InvokeCallStatusChangedEvent, which turns the toolstrip items into a dictionary of
 * button properties keyed by CallControlButtonType. Static helpers answer or dial a call, start
 * transfers and automatic VM recording, and find rows. Every public entry point catches its own
 * exceptions and logs only the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using CA.Main;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System.Windows.Forms;
using CCustomItems = Components.CCustomItems;
using ClientEngine.Controller;
using GlobalData;
using Components;

namespace CA.CallControl 
{
    public partial class CCallControl: CBaseCallControl
    {
        #region Member(s)
        #endregion

        #region Event
        /// <summary>
        /// Static, so a subscriber hears changes from every CCallControl instance; the sender
        /// argument tells which window raised it.
        /// </summary>
        internal static event EventHandler<CCustomItems.EventArgs<CallControlInfo>> CallStatusChanged;
        #endregion

        #region Method(s)
        /// <summary>
        /// Any exception in the steps below, such as a missing column or a non-numeric doorphone or
        /// sensor number, jumps to the catch, so the later logging and the status event are skipped
        /// for that update.
        /// </summary>
        public void UpdateGUI(DataRow dr_CurrentCall, bool b2WayRec)
        {
            try
            {
                strTrunkUsed = dr_CurrentCall["dcCallTrunkUsed"].ToString();
                // Copies the trunk value to the global CData as well as this instance's field.
                CData.strTrunkUsed = dr_CurrentCall["dcCallTrunkUsed"].ToString();
                // If the feature number is not an integer, TryParse leaves featureNo at 0.
                int.TryParse(dr_CurrentCall["dcFeatureNumber"].ToString(), out featureNo);
                VMCallInfo = dr_CurrentCall["dcVMCallInfo"].ToString();               
                // A call counts as a VM call only when dcVMCallInfo has text; the flag chooses the
                // name-lookup key below.
                if (!string.IsNullOrEmpty(VMCallInfo))
                {
                    IsVMCall = true;                    
                }
                else
                {
                    IsVMCall = false;
                }
                strCallDirect = dr_CurrentCall["dcCallDirection"].ToString();
                string strDName;
                string strCallingNumber = dr_CurrentCall["dcCallExtension"].ToString();
                string strCallID = dr_CurrentCall["id"].ToString();
                strCallingNum = dr_CurrentCall["dcCallExtension"].ToString();
                strCallType = dr_CurrentCall["dcCallType"].ToString();
                // External calls look the name up by VM info for VM calls, or else by the calling
                // number with dcOutsideCallerName as the fallback when the lookup gives nothing.
                if (strTrunkUsed == @"External")
                {
                    if(IsVMCall)
                        strDName = CClsCallControl.GetCallerName(VMCallInfo, dr_CurrentCall["dcCallType"].ToString(), strCallID);
                    else 
                    {
                        strDName = CClsCallControl.GetCallerName(strCallingNumber, dr_CurrentCall["dcCallType"].ToString(), strCallID);
                        if (String.IsNullOrEmpty(strDName))
                        {
                            strDName = dr_CurrentCall["dcOutsideCallerName"].ToString();
                        }
                    }
                }                
                else if (!string.IsNullOrEmpty(dr_CurrentCall["dcVMGroupNo"].ToString()) && (!dr_CurrentCall["dcVMGroupNo"].ToString().StartsWith("Z")))
                {
                    
                    // Internal calls tied to a VM group whose number does not start with "Z" are
                    // named after that group instead of the calling extension.
                    strDName = CClsCallControl.GetCallerName(dr_CurrentCall["dcVMGroupNo"].ToString(), dr_CurrentCall["dcCallType"].ToString(), strCallID);
                }
                else
                {
                    strDName = CClsCallControl.GetCallerName(strCallingNumber, dr_CurrentCall["dcCallType"].ToString(), strCallID);
                }

                lblContactName.Text = strDName;

                string strCallStatus;
                // When GetCurrentState returns null the whole switch is skipped, so CallOption and
                // the status image keep their values from the previous update.
                if ((strCallStatus = GetCurrentState(dr_CurrentCall["dcCallState"].ToString())) != null)
                {
                    switch (strCallStatus)
                    {
                        case "Ringing":
                            // Each visible state first releases any photo shown in pbCallStatus
                            // before assigning a new image.
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            // A call of type Other whose number IsPagingGroup matches, giving a
                            // non-empty string, is a paging call; it keeps the duration visible,
                            // while a normal ringing call hides it.
                            if (strCallType == @"Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                            {
                                pbCallStatus.Image = Properties.Resources.img_Paging;
                                lblCallStatus.Text = CConstant.GetInstance.LB_PAGINGINPROGRESS;
                                duration.Visible = true;
                                lblCallDuration.Visible = true;
                            }
                            else
                            {
                                duration.Visible = false;
                                lblCallDuration.Visible = false;
                                pbCallStatus.Image = Properties.Resources.img_StatusRinging;
                                lblCallStatus.Text = CConstant.GetInstance.LB_RINGING;
                            }
                            CallOption = "Ringing";
                            break;
                        case "Talking":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            // Doorphone and ordinary talking calls set the same image and text;
                            // only the ordinary branch may start automatic VM recording and stops
                            // media playback for this CallID.
                            if (dr_CurrentCall["dcCallType"].ToString() == @"Doorphone")
                            {
                                UpdateCallerInfo(dr_CurrentCall);
                                // In a conference group the status image comes from the stored
                                // flow status rather than the plain on-the-phone image.
                                if (m_ConfGroupID != 0)
                                {
                                    UpdateConfGroupFlowStatus(m_FlowStatus);
                                    
                                }
                                else
                               {
                                    pbCallStatus.Image = Properties.Resources.img_StatusOnThePhone;
                               }
                                pbCallStatus.Visible = true;
                                lblCallStatus.Text = CConstant.GetInstance.LB_ONTHEPHONE;
                            }
                            else
                            {
                                UpdateCallerInfo(dr_CurrentCall);
                                if (m_ConfGroupID != 0)
                                {
                                    UpdateConfGroupFlowStatus(m_FlowStatus);
                                   
                                }
                                else
                                {

                                    pbCallStatus.Image = Properties.Resources.img_StatusOnThePhone;
                                }
                                pbCallStatus.Visible = true;
                                lblCallStatus.Text = CConstant.GetInstance.LB_ONTHEPHONE;

                                //Auto VM Recording
                                if (b2WayRec && (!CCallControl_IncomingCall.IsVMExist(dr_CurrentCall["dcVMGroupNo"].ToString())) &&
                                    (!CCallControl_IncomingCall.IsVMExist(dr_CurrentCall["dcCallExtension"].ToString())))
                                {
                                    AutoRecordVM();

                                }
                                CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(CallID, true);
                            }
                            CallOption = "Talking";
                            break;
                        case "DND":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            // Call DND Status
                            pbCallStatus.Image = Properties.Resources.img_StatusDND;
                            lblCallStatus.Text = CConstant.GetInstance.LB_DONOTDISTURB;
                            CallOption = "DND";
                            break;
                        case "Busy":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            if (dr_CurrentCall["dcCallType"].ToString() == @"Doorphone")
                            {
                                pbCallStatus.Image = Properties.Resources.img_StatusOnThePhone;
                                pbCallStatus.Visible = true;
                                lblCallStatus.Text = CConstant.GetInstance.LB_DOORPHONEBUSY;
                            }
                            else if (strCallType == @"Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                            {
                                pbCallStatus.Image = Properties.Resources.img_PagingBusy;
                                lblCallStatus.Text = CConstant.GetInstance.LB_PAGINGBUSY;
                                duration.Visible = false;
                                lblCallDuration.Visible = false;
                            }
                            else
                            {
                                // Call Busy Status
                                pbCallStatus.Image = Properties.Resources.img_StatusOnThePhone;
                                lblCallStatus.Text = CConstant.GetInstance.LBL_ONPHONE;
                            }
                            CallOption = "Busy";
                            break;
                        case "NotValid":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            // Call Not Valid Status
                            pbCallStatus.Image = Properties.Resources.img_StatusOnThePhone;
                            lblCallStatus.Text = CConstant.GetInstance.LB_DIALINCORRECT;
                            CallOption = "NotValid";
                            break;
                        case "Hold":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            // Set Held Status
                            lblCallStatus.Text = CConstant.GetInstance.LB_ONHOLD;
                            pbCallStatus.Image = Properties.Resources.ico_onHold;
                            // If Held, should show caller to calling party

                            if ((dr_CurrentCall[4]).ToString().Equals("IN"))
                            {
                                //Update Caller Info
                                UpdateCallerInfo(dr_CurrentCall);
                            }
                            CallOption = "Hold";
                            break;
                        case "Conferenced":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            //Update Caller Info
                            UpdateCallerInfo(dr_CurrentCall);
                            // Only the Conferenced state turns the duration timer on here.
                            timerCallDuration.Enabled = true;
                            pbCallStatus.Image = Properties.Resources.MakeConference;
                            pbCallStatus.Visible = true;
                            CallOption = "Conferenced";
                            lblCallStatus.Text = CConstant.GetInstance.LB_ONTHEPHONE;
                            break;                        
                        case "COBusy":
                            Release_pbCallStatusImage(); // Release Photo (if any)
                            pbCallStatus.Image = Properties.Resources.img_StatusOnThePhone;
                            lblCallStatus.Text = CConstant.GetInstance.LBL_ONPHONE;
                            CallOption = "COBusy";
                            break;
                        // Idle and OffHook change only CallOption and leave the image and labels
                        // as they were.
                        case "Idle":
                            CallOption = "Idle";
                            break;
                        case "OffHook":
                            CallOption = "OffHook";
                            break;
                        default:
                            break;
                    }

                }

                if(dr_CurrentCall["dcCallType"].ToString() == @"Doorphone")
                {
                    // Doorphone and sensor numbers are replaced by the first entry of their lookup
                    // list, padded to two digits: a lookup entry of "3" shows as "03", while "123"
                    // stays "123".
                    List<string> doorPhone = CClsCallControl.GetCallControlInstance().IsDoorPhone(int.Parse(strCallingNum));
                    strCallingNum = string.Format("{0:00}", int.Parse(doorPhone[0]));;
                }
                else if(dr_CurrentCall["dcCallType"].ToString() == @"Sensor")
                {
                    List<string> sensor = CClsCallControl.GetCallControlInstance().IsSensor(int.Parse(strCallingNum)); 
                    strCallingNum =string.Format("{0:00}",int.Parse(sensor[0]));;
                }
                else if(dr_CurrentCall["dcCallType"].ToString() == @"Other" && CClsCallControl.GetCallControlInstance().IsPagingGroup(strCallingNum) != "")
                {
                     // Paging groups show no extension number.
                     strCallingNum = "";
                }
                lblCallExtension.Text = strCallingNum;

                //CallHistory
                    if ((CallOption == "Talking" || CallOption == "Conferenced") && (dr_CurrentCall["dcPrevCallState"].ToString() == "Ringing" || dr_CurrentCall["dcPrevCallState"].ToString() == "Busy" || dr_CurrentCall["dcPrevCallState"].ToString() == "DND") || CallOption == "Ringing" && dr_CurrentCall["dcPrevCallState"].ToString() == "Talking")
                    {
                        dr_CurrentCall["dcCallStartTime"] = GlobalData.DateTimeFormatConvertor.ConvertDateTimeToString(System.DateTime.Now);
                        // AcceptChanges marks the row unchanged right after the new start time is
                        // written.
                        dr_CurrentCall.AcceptChanges();
                    }

                    // The last consultation-hold marker is cleared once it names this call and
                    // that call is no longer in consultation hold.
                    if (!string.IsNullOrEmpty(CDataBuffer.strLastCHold) && CallID == CDataBuffer.strLastCHold && !CClsCallControl.IsConsultationHold(CDataBuffer.strLastCHold))
                    {
                        CDataBuffer.strLastCHold = string.Empty;
                    }

                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] CallID={0}", strCallID));
                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] CallStatus={0}", CallOption));
                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] CallerName={0}", lblContactName.Text));
                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] CallerNum={0}", lblCallExtension.Text));
                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] DDIName={0}", lblDirectIn.Text));
                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] COLine={0}", lblCOLine.Text));
                LoggerIF.CDebugLog.writeInfo(string.Format(@"[CallControl] CallFor={0}", lblCallFor.Text));

                // Publishes the new state with the current toolstrip buttons; this runs even when
                // the state switch was skipped.
                InvokeCallStatusChangedEvent(tsOpCallControl.Items);

            } 
            catch (Exception ex) 
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CCallControl-UpdateGUI] {0}", ex.Message));
            }
        }
        #region CallControlAction
        /// <summary>
        /// Publishes a state built from a CallIDConnection, carrying the new, primary and secondary
        /// call IDs, with an empty button dictionary.
        /// </summary>
        public void InvokeCallStatusChangedEvent(CCallControl.CallIDConnection callIdConnection)
        {
            Dictionary<CallControlButtonType, ItemProperty> button = new Dictionary<CallControlButtonType, ItemProperty>();
            CallControlInfo callGenieCallControlInfo = new CallControlInfo();
            try
            {
                callGenieCallControlInfo.CallId = callIdConnection.newCallId;
                callGenieCallControlInfo.PrimaryCallId = callIdConnection.primaryCallId;
                callGenieCallControlInfo.SecondaryCallId = callIdConnection.secondaryCallId;
                callGenieCallControlInfo.CallStatus = callIdConnection.callStatus;
                callGenieCallControlInfo.CallControlButton = button;

                // The event is raised only when it has subscribers.
                if (CallStatusChanged != null)
                {
                    CallStatusChanged(this, new CCustomItems.EventArgs<CallControlInfo>(callGenieCallControlInfo));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CCallControl - InvokeCallStatusChangedEvent] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Public shortcut that publishes this window's current toolstrip state.
        /// </summary>
        public void InvokeCallStatusChangedEvent()
        {
            InvokeCallStatusChangedEvent(this.tsOpCallControl.Items);
        }
        /// <summary>
        /// An empty or null item collection is reported as Idle with no buttons, and that event is
        /// still raised.
        /// </summary>
        private void InvokeCallStatusChangedEvent(ToolStripItemCollection items)
        {
            Dictionary<CallControlButtonType, ItemProperty> button = new Dictionary<CallControlButtonType, ItemProperty>();
            CallControlInfo callGenieCallControlInfo = new CallControlInfo();
            DataRow currCall = null;
            try
            {
                callGenieCallControlInfo.CallId = CallID;
                callGenieCallControlInfo.CallerNumber = strCallingNum;
                if (items == null || items.Count == 0)
                {
                    callGenieCallControlInfo.CallStatus = "Idle";
                }
                else
                {
                    // Ringing is reported as OutgoingRinging, and Talking becomes Conferenced
                    // while m_ConfGroupID is non-zero; other states pass through unchanged.
                    switch (status)
                    {
                        case "Ringing":
                            callGenieCallControlInfo.CallStatus = "OutgoingRinging";
                            break;
                        case "Talking":
                            callGenieCallControlInfo.CallStatus = m_ConfGroupID == 0 ? status : "Conferenced";
                            break;
                        default:
                            callGenieCallControlInfo.CallStatus = status;
                            break;
                    }

                    // Rows.Find searches by primary key, so dtblActiveCall needs a key on the call
                    // ID or Find throws and the catch drops the event.
                    var dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                    currCall = dr;
                    // ClearConnectedButton runs whenever the active row is marked held or the
                    // reported status is anything other than Talking.
                    if ((dr != null && bool.TrueString.Equals(currCall["dcIsHeld"].ToString())) || callGenieCallControlInfo.CallStatus != "Talking")
                    {
                        ClearConnectedButton();
                        currCall = null;
                    }

                    // States outside these five return here without raising the event, so
                    // listeners keep their last state.
                    switch (callGenieCallControlInfo.CallStatus)
                    {
                        case "Idle":
                        case "Talking":
                        case "Hold":
                        case "Conferenced":
                        case "OutgoingRinging":
                            break;
                        default:
                            return;
                    }

                    // Each name in CMain.supportedButtons yields one dictionary entry; a name
                    // listed twice makes Add throw and the catch drops the event.
                    foreach (string b in CMain.supportedButtons)
                    {
                        ItemProperty property = new ItemProperty();
                        bool visible = false;
                        // A button missing from the toolstrip keeps a default ItemProperty and
                        // counts as not available.
                        if (items.ContainsKey(b))
                        {
                            property.Text = items[b].Text;
                            property.Enabled = items[b].Enabled;
                            visible = items[b].Available;
                        }

                        switch (b)
                        {
                            case "tsHangUp":
                                property.Visible = visible;
                                button.Add(CallControlButtonType.HangUp, property);
                                break;

                            case "tsHoldCall":
                                // The Hold, Park and TransferVM buttons are shown when the
                                // toolstrip item is available or when their instance flag is set.
                                property.Visible = (visible ? true : HoldCall);
                                button.Add(CallControlButtonType.Hold, property);
                                break;

                            case "tsParkCallAuto":
                                property.Visible = (visible ? true : ParkAuto);
                                button.Add(CallControlButtonType.Park, property);
                                break;

                            case "tsRecordVM":
                                // RecordVM shows only while CData.b2WayRec is false and
                                // StopRecording only while it is true, so at most one of the two
                                // is visible.
                                property.Visible = ((visible || TwoWayRec) && !GlobalData.CData.b2WayRec);
                                button.Add(CallControlButtonType.RecordVM, property);
                                break;

                            case "tsStopRecording":
                                // StopRecording mirrors the tsRecordVM item's text, enabled state
                                // and availability, not an item of its own.
                                if (items.ContainsKey("tsRecordVM"))
                                {
                                    property.Enabled = items["tsRecordVM"].Enabled;
                                    property.Text = items["tsRecordVM"].Text;
                                    visible = items["tsRecordVM"].Available;
                                }
                                property.Visible = ((visible || TwoWayRec) && GlobalData.CData.b2WayRec);
                                button.Add(CallControlButtonType.StopRecording, property);
                                break;

                            case "tsRetrieveCall":
                                property.Visible = visible;
                                button.Add(CallControlButtonType.Retrieve, property);
                                break;

                            case "tsTransferCall":
                                // Transfer is hidden whenever a hold is pending, whatever the item
                                // or TransferCall flag says.
                                property.Visible = (CClsCallControl.isExistHoldPending() ? false : (visible ? true : TransferCall));
                                button.Add(CallControlButtonType.Transfer, property);
                                break;

                            case "tsTransferVM":
                                property.Visible = (visible ? true : TransferToVM);
                                button.Add(CallControlButtonType.TransferVM, property);
                                break;

                            case "tsWriteMemo":
                                // WriteMemo is visible only during Talking or Conferenced, and
                                // then only if the item is available or WriteMemo is set.
                                visible = ((visible || WriteMemo) ? (callGenieCallControlInfo.CallStatus == "Talking" || callGenieCallControlInfo.CallStatus == "Conferenced") : false);
                                property.Visible = visible;
                                button.Add(CallControlButtonType.WriteMemo, property);
                                break;
                        }
                    }
                }

                callGenieCallControlInfo.CallControlButton = button;

                if (CallStatusChanged != null)
                {
                    CallStatusChanged(this, new CCustomItems.EventArgs<CallControlInfo>(callGenieCallControlInfo));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CCallControl - InvokeCallStatusChangedEvent] {0}", ex.Message));
            }
        }
        #endregion
        #region VM Recording UI

        //Start or Stop Recording UI
        public void StartOrStopVMRecording(bool bStopOnly)
        {
            // The current text of tsRecordVM acts as the recording state: starting needs the
            // record caption and bStopOnly false, stopping needs the stop caption and bStopOnly
            // true, and any other pairing does nothing.
            if (this.tsRecordVM.Text == CConstant.GetInstance.TS_RECORDVM && !bStopOnly)
            {
                LoggerIF.CDebugLog.writeInfo(@"[CCallControl] Record to VM");                
                // The menu item and the toolbar button are kept in step, each with its own image.
                tsRecordVM.Text = CConstant.GetInstance.TS_STOPRECORDVM;
                tsRecordVM.Image = Properties.Resources.imgCC_StopRecording;
                tsb_recordVM.Text = CConstant.GetInstance.TS_STOPRECORDVM;
                tsb_recordVM.Image = Properties.Resources.S_imgCC_StopRecording;
                // The VM group number is fetched when recording starts.
                this.VMGroupNumber = CClsCallControl.GetCallControlInstance().GetVMGroup();
                CDataBuffer.b2WayRec = true;
                InvokeCallStatusChangedEvent(tsOpCallControl.Items);
            }
            else
            {
                // Stopping restores both captions and images and clears CDataBuffer.b2WayRec
                // before publishing the state.
                if (this.tsRecordVM.Text == CConstant.GetInstance.TS_STOPRECORDVM && bStopOnly)
                {
                    LoggerIF.CDebugLog.writeInfo(@"[CCallControl] Stop recording");
                    tsRecordVM.Text = CConstant.GetInstance.TS_RECORDVM;
                    tsRecordVM.Image = Properties.Resources.imgCC_StartRecording;
                    tsb_recordVM.Text = CConstant.GetInstance.TS_RECORDVM;
                    tsb_recordVM.Image = Properties.Resources.S_imgCC_StartRecording;
                    CDataBuffer.b2WayRec = false;
                    InvokeCallStatusChangedEvent(tsOpCallControl.Items);
                }
            }

        }
        #endregion
        /// <summary>
        /// Does nothing unless call-control pop-ups are enabled.
        /// </summary>
        public void ShowActiveTopmost() {
            if(CDataBuffer.CallCtrlPopUpEnable)
            {
                // TopMost is set only around Show and Activate and then cleared, so the window
                // comes to the front once without staying above other windows.
                this.TopMost = true;
                this.Show();
                this.Activate();
                if (this.CanFocus)
                {
                    this.Focus();
                }
                this.TopMost = false;
            }
        }

        /// <summary>
        /// Answers an incoming call when one exists; otherwise dials strDialNum with follow-me, but
        /// only when bMakeCall is true.
        /// </summary>
        public static void AnswerOrDialCall(string strDialNum, bool bMakeCall)
        {
            try
            {
                string CallID = string.Empty;


                // An empty CallID after this block means no incoming call exists.
                if (CClsCallControl.dtblIncomingCall.Rows.Count > 0)
                {
                    LoggerIF.CDebugLog.writeInfo(string.Format("[Answer/Dial] (Contact Window Outlook) CallToBeAnswered = {0}", CDataBuffer.OutlookCallToBeAnswered));
                    // With no Outlook target, the first column of the first incoming row is taken
                    // as the call ID.
                    if (string.IsNullOrEmpty(CDataBuffer.OutlookCallToBeAnswered))
                    {
                        CallID = CClsCallControl.dtblIncomingCall.Rows[0][0].ToString();
                    }
                    else
                    {
                        // The filter matches dcCallExtension against the Outlook target with
                        // single quotes doubled, so a target of 12'3 gives the expression
                        // dcCallExtension = '12''3'.
                        DataRow[] incomingCallDataRow = CClsCallControl.dtblIncomingCall.Select(string.Format("{0} = '{1}'", CClsCallControl.dtblIncomingCall.Columns["dcCallExtension"].ColumnName, CDataBuffer.OutlookCallToBeAnswered.Replace("'", "''")));
                        if (incomingCallDataRow.Length > 0
                            && incomingCallDataRow[0]["id"] != System.DBNull.Value)
                        {
                            CallID = incomingCallDataRow[0]["id"].ToString();
                            LoggerIF.CDebugLog.writeInfo(string.Format("[Answer/Dial] incomingCallDataRow.GetUpperBound(0) = {0}, CallID = {1}", incomingCallDataRow.GetUpperBound(0), CallID));
                        }
                        incomingCallDataRow = null;

                        // When an Outlook target names no incoming call, nothing is answered or
                        // dialled.
                        if (string.IsNullOrEmpty(CallID))
                        {
                            return;
                        }
                    }

                    // For ports other than CACTICS and ECHO, a talking call with nothing on hold
                    // must be held first.
                    if ((CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.CACTICS) &&
                        (CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.ECHO))
                    {
                        string strTalking = CClsCallControl.FindSpecificCallType(@"Talking");
                        string strOnHold = CClsCallControl.FindSpecificCallType(@"Hold");

                        if (!string.IsNullOrEmpty(strTalking)
                            && string.IsNullOrEmpty(strOnHold))
                        {
                            LoggerIF.CDebugLog.writeInfo(@"[Answer/Dial] Hold Talk CallID=" + strTalking +
                                                                " before AnswerCall=" + CallID);
                            // The talking call is held and the call to answer is stored in
                            // CDataBuffer.strAnswerCallID instead of being answered now.
                            CClientEngineClientIF.HoldCall(CDataBuffer.strExt, strTalking, ref CCallControl.iGenericReqID);
                            CDataBuffer.strAnswerCallID = CallID;
                            return;
                        }
                    }
                }

                if (CallID.Equals(string.Empty))
                {
                    if (bMakeCall)
                    {
                        CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
                    }
                }
                else
                {
                    LoggerIF.CDebugLog.writeInfo(@"[Answer/Dial] AnswerCall with CallID=" + CallID);
                    CClsCallControl.GetCallControlInstance().AnswerCall(CDataBuffer.strExt, CallID);
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError(@"[CCallControl - AnswerOrDialCall]" + e.Message);
            }
            finally
            {
                // The Outlook target is cleared on every exit, so it applies to one attempt only.
                CDataBuffer.OutlookCallToBeAnswered = string.Empty;
            }
        }

        /// <summary>
        /// Static pass-through that returns the result of the shared CClsCallControl instance's
        /// AnswerCall.
        /// </summary>
        public static int AnswerCall(string strCalledNum, string strCallID)
        {
            return CClsCallControl.GetCallControlInstance().AnswerCall(strCalledNum, strCallID);
        }

        /// <summary>
        /// Passes this window's CallID with the number to transfer to.
        /// </summary>
        public void PrepareTransferCall(string strDialNum)
        {
            CClsCallControl.GetCallControlInstance().PrepareTransferCall(this.CallID,strDialNum);
        }
        /// <summary>
        /// Starts two-way recording for this call only when the VM_Auto option is set and true and
        /// no hold is pending; an empty option table throws and is logged.
        /// </summary>
        public void AutoRecordVM()
        {
            try
            {
                if (CDataBuffer.dtblOption.Rows[0]["VM_Auto"] != System.DBNull.Value && (bool)CDataBuffer.dtblOption.Rows[0]["VM_Auto"])
                {
                    if (!CClsCallControl.isExistHoldPending())
                        CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, this.CallID, GetVMGroupNumber);

                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(@"[CCallControl - AutoRecordVM]" + ex.Message);
            }

        }
        #endregion
        /// <summary>
        /// Returns the first row matching the filter after sorting by dataColumnName, in
        /// DataTable's default ascending order, or null when nothing matches.
        /// </summary>
        public static DataRow FindCurrentRecord(string expression,DataTable table,string dataColumnName)
        {
            DataRow[] rows = table.Select(expression, dataColumnName);
            if (rows.Length <= 0)
            {
                return null;
            }
            return rows[0];
        }
    }
}
