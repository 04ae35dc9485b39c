/*
 * Decides which call-handling buttons a call-control panel shows, based on the call's state string
 * and on shared call, hold, conference and port data. Setting CallOption suspends layout and hides
 * every action except hang-up in both button sets: the toolstrip items (ts*) and the long-icon
 * items (tsb_*). It then turns on the actions that fit the new state, resumes layout and calls
 * SetupCallControlView. Several states run the chat check, which looks up the caller in the
 * contact sources and either queries the caller's status or pushes the result to the console
 * shadow or to a registered panel. The rest of the file keeps the panel current: a timer writes
 * the call duration, UpdateCallControlWin refreshes caller labels and visibility, and the
 * remaining members toggle single buttons, blink the status icon or start a drag of the transfer
 * button.
 */
using System;
using System.Windows.Forms;
using System.Data;

using CA.Common;
using CA.Main;
using static CA.Main.CEnum;
using CA.DataAccess;
using GlobalData;

namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {
        /// <summary>
        /// Call state string. The getter returns the stored status, and UpdateStartChatButton reads
        /// it back. The setter rebuilds the whole button layout for the new state, so assigning the
        /// same value twice repeats the full rebuild.
        /// </summary>
        public string CallOption
        {
            get
            {
                return status;
            }
            set
            {
                // Layout is suspended on each nested container before dozens of Visible changes,
                // so that the panel is laid out once at the end rather than after every change.
                // Each suspension is matched by the ResumeLayout/PerformLayout pair further down.
                this.gbCallerInfo.SuspendLayout();
                this.pnlCallerInfoContent.SuspendLayout();
                this.tableLayoutPanel2.SuspendLayout();
                this.tsOpCallControl.SuspendLayout();
                this.tableLayoutPanel3.SuspendLayout();
                this.SuspendLayout();
                // Each state starts from the expanded layout with the compact toggle hidden. Only
                // the Talking path can switch the toggle back on or switch the panel to the
                // compact image.
                CompactButtonVisibility = false;
                //Resize to Expand version
                CompactButtonImage(CallControlMode.Expand);
                this.DoubleBuffered = true;

                // The value must be stored before the switch runs, because StartChatChecking calls
                // CheckStartChatAvailability, which reads status.
                status = value;
                // Reset step: hang-up is the only action left visible. Every case below only turns
                // on what applies. A new button therefore needs a hide line here and in the
                // long-icon list, or it would carry its visibility over from the previous state.
                tsHangUp.Visible = true;
                tsTransferCall.Visible = false;
                tsHoldCall.Visible = false;
                tsMakeConference.Visible = false;
                tsParkCallAuto.Visible = false;
                tsParkCallManual.Visible = false;
                tsSendDTMF.Visible = false;
                tsSendFlash.Visible = false;
                tsListenIn.Visible = false;
                tsOverride.Visible = false;
                tsTakeOver.Visible = false;
                tsWriteMemo.Visible = false;
                tsSplitCall.Visible = false;
                tsSetCallBack.Visible = false;
                tsLeaveMessageWaiting.Visible = false;
                tsWaitSendCallWaiting.Visible = false;
                tsCallByOverride.Visible = false;
                tsRetrieveCall.Visible = false;
                tsStartChat.Visible = false;
                tsOpenDoor.Visible = false;
                tsTransferVM.Visible = false;
                tsRecordVM.Visible = false;
                //for long icon mode
                tsb_autoParkCall.Visible = false;
                tsb_callbyOverride.Visible = false;
                tsb_callwaiting.Visible = false;
                tsb_conferenceOverride.Visible = false;
                tsb_hangup.Visible = true;
                tsb_holdCall.Visible = false;
                tsb_leaveMessageWaiting.Visible = false;
                tsb_listenIn.Visible = false;
                tsb_makeConference.Visible = false;
                tsb_manualParkCall.Visible = false;
                tsb_openDoor.Visible = false;
                tsb_recordVM.Visible = false;
                tsb_retrieveCall.Visible = false;
                tsb_SendDTMF.Visible = false;
                tsb_sendFlash.Visible = false;
                tsb_SetCallBack.Visible = false;
                tsb_splitCall.Visible = false;
                tsb_startChat.Visible = false;
                tsb_takeOver.Visible = false;
                tsb_transferCall.Visible = false;
                tsb_transferVM.Visible = false;
                tsb_writeMemo.Visible = false;

                // The match is exact and case-sensitive. A state string that is not listed leaves
                // only hang-up visible.
                switch (status)
                {
                    case "Ringing":
                        // Doorphone calls and calls whose number IsFromVMG, IsFromVM or IsFromSVM
                        // report as such get no extra actions while ringing. Other calls run the
                        // chat check. Calls on an internal trunk or with featureNo 5, and with a
                        // call type other than "Other", also get write-memo and a
                        // leave-message-waiting button that is shown only when
                        // CheckUTSupport(true) allows it.
                        if ((strCallType != "Doorphone") && (CClsCallControl.GetCallControlInstance().IsFromVMG(strCallingNum) == false) && (CClsCallControl.GetCallControlInstance().IsFromVM(strCallingNum) == false) && (CClsCallControl.GetCallControlInstance().IsFromSVM(strCallingNum) == false))
                        {
                            StartChatChecking();
                            if (strTrunkUsed == "Internal" || this.featureNo == 5)
                            {
                                if (strCallType != "Other")
                                {
                                    bool enableFlag = CClsCallControl.CheckUTSupport(true);
                                    tsLeaveMessageWaiting.Visible = enableFlag;
                                    tsb_leaveMessageWaiting.Visible = enableFlag;
                                    tsWriteMemo.Visible = true;
                                    tsb_writeMemo.Visible = true;
                                }
                            }
                        }                       
                        // An empty CO line text is what later makes FilterDisplay hide both CO
                        // line labels.
                        this.lblCOLine.Text = string.Empty;
                        break;

                    case "Talking":
                        // Holds the active-call row for this CallID once a branch looks it up. It
                        // stays null for doorphone and sensor calls.
                        DataRow drInitialRow = null;                        
                        // Talking has three shapes: a doorphone call gets open-door, a sensor or
                        // SVM call keeps only hang-up, and any other call goes through the
                        // voice-mail or regular path.
                        if (strCallType == "Doorphone")
                        {
                            tsOpenDoor.Visible = true;
                            tsb_openDoor.Visible = true;
                        }
                        else if (strCallType == "Sensor" ||
                            CClsCallControl.GetCallControlInstance().IsFromSVM(strCallingNum) == true)                        
                        {
                        }
                        else
                        {                           
                            // Voice-mail call: the compact toggle stays hidden and write-memo is
                            // shown. DTMF is offered only when the call's row exists and its
                            // dcIsHeld text is not "True".
                            if (IsVMCall == true)
                            {
                                CompactButtonVisibility = false;
                                tsWriteMemo.Visible = true;
                                tsb_writeMemo.Visible = true;                               
                                // Rows.Find searches the table's primary key for CallID and
                                // returns null when no row matches. In that case DTMF stays
                                // hidden.
                                DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(this.CallID);
                                drInitialRow = dr;
                                if (dr != null)
                                {
                                    if (drInitialRow["dcIsHeld"].ToString() != bool.TrueString)
                                    {
                                        tsSendDTMF.Visible = true;
                                        tsb_SendDTMF.Visible = true;
                                    }
                                }
                                // When another call is waiting in a pending hold, conference is
                                // offered. Transfer is added only while the conference list is
                                // empty.
                                if (CClsCallControl.isExistHoldPending() == true)
                                {
                                    tsMakeConference.Visible = true;
                                    tsb_makeConference.Visible = true;
                                    if (CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0)
                                    {
                                        tsTransferCall.Visible = true;
                                        tsb_transferCall.Visible = true;
                                    }
                                }
                            }
                            else
                            {
                                 StartChatChecking();
                                // A zero m_ConfGroupID means the call is not a conference-group
                                // call. Nonzero values skip all Talking buttons here and rely on
                                // RestructureUIForConference at the end.
                                if (m_ConfGroupID == 0)
                                {                                   
                                    UTHoldType eHoldType = UTHoldType.Unknown;
                                    // The out parameter reports which kind of pending hold exists.
                                    // The port checks below use it to decide between transfer and
                                    // conference.
                                    if (CClsCallControl.GetCallControlInstance().isExistHoldPending(out eHoldType) == true)
                                    {
                                        if (CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0)
                                        {
                                            bool enableFlag = CClsCallControl.CheckUTSupport(true);
                                            tsSplitCall.Visible = enableFlag;
                                            tsb_splitCall.Visible = enableFlag;
                                            // Transfer is suppressed only when both conditions
                                            // hold: the port is UNITY or UNIVERGE_T100, and the
                                            // pending hold is ConferenceHoldByCA. For example,
                                            // UNITY with TransferHoldByCA shows transfer, UNITY
                                            // with ConferenceHoldByCA hides it, and any other port
                                            // shows it for every hold type.
                                            if (!(((CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.UNITY )|| (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.UNIVERGE_T100)))|| (eHoldType != UTHoldType.ConferenceHoldByCA))   
                                            {
                                                tsTransferCall.Visible = true;
                                                tsb_transferCall.Visible = true;
                                            }
                                        }
                                        // This mirrors the transfer rule: conference is hidden
                                        // only on UNITY or UNIVERGE_T100 when the pending hold is
                                        // TransferHoldByCA. Unlike transfer, conference does not
                                        // depend on the conference list being empty.
                                        if (!(((CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.UNITY)|| (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.UNIVERGE_T100)))|| (eHoldType != UTHoldType.TransferHoldByCA))  

                                        {
                                            tsMakeConference.Visible = true;
                                            tsb_makeConference.Visible = true;
                                        }
                                        // With a hold pending, write-memo is shown and the
                                        // voice-mail transfer and record actions stay hidden in
                                        // both sets.
                                        tsWriteMemo.Visible = true;
                                        tsTransferVM.Visible = false;
                                        tsRecordVM.Visible = false;
                                        tsb_writeMemo.Visible = true;
                                        tsb_transferVM.Visible = false;
                                        tsb_recordVM.Visible = false;

                                    }
                                    else
                                    {
                                        // No hold is pending. On UNITY or UNIVERGE_T100, when
                                        // CheckUTHoldType(Unknown) is true, the panel is forced
                                        // into compact mode by writing the shared
                                        // CDataBuffer.iCCMode. That static value is also read by
                                        // UpdateStartChatButton and by every other panel, so the
                                        // switch reaches beyond this control.
                                        if (((CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.UNITY) || (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.UNIVERGE_T100)) && CClsCallControl.GetCallControlInstance().CheckUTHoldType(UTHoldType.Unknown) == true)
                                        {
                                            CompactButtonVisibility = false;
                                            CDataBuffer.iCCMode = 1;
                                        }
                                        else
                                        {
                                            CompactButtonVisibility = true;
                                        }

                                        // Compact mode or the icon contact-list display: the
                                        // compact image is applied, the row is looked up, and the
                                        // buttons are rebuilt from a hidden state. If the row is
                                        // missing, every action except hang-up stays hidden.
                                        if (CDataBuffer.iCCMode == 1 || CClsCallControl.GetCallControlInstance().CallControlDisplay == CAContactLstDisp.OP_ICON_VIEW)
                                        {
                                            CompactButtonImage(CallControlMode.Compact);
                                            drInitialRow = CClsCallControl.dtblActiveCall.Rows.Find(this.CallID);
                                            if (drInitialRow != null)
                                            {
                                                tsTransferVM.Visible = false;
                                                tsRecordVM.Visible = false;
                                                tsHoldCall.Visible = false;
                                                tsParkCallAuto.Visible = false;
                                                tsParkCallManual.Visible = false;
                                                tsSendDTMF.Visible = false;
                                                tsSendFlash.Visible = false;
                                                tsTransferCall.Visible = false;
                                                tsMakeConference.Visible = false;
                                                tsWriteMemo.Visible = true;
                                                //for long icon mode
                                                tsb_transferVM.Visible = false;
                                                tsb_recordVM.Visible = false;
                                                tsb_holdCall.Visible = false;
                                                tsb_autoParkCall.Visible = false;
                                                tsb_manualParkCall.Visible = false;
                                                tsb_SendDTMF.Visible = false;
                                                tsb_sendFlash.Visible = false;
                                                tsb_transferCall.Visible = false;
                                                tsb_makeConference.Visible = false;
                                                tsb_writeMemo.Visible = true;
                                                // A held call shows only write-memo and hang-up, and
                                                // the compact toggle is hidden.
                                                if (drInitialRow["dcIsHeld"].ToString() == bool.TrueString)
                                                {
                                                    CompactButtonVisibility = false;
                                                }
                                                else
                                                {
                                                    // Not held: whether voice-mail transfer and two-way
                                                    // record are visible depends on CheckUTSupport.
                                                    // Whether they are enabled depends on GetVMGroup
                                                    // returning a non-empty group, so they can be
                                                    // visible but greyed out.
                                                    bool enableFlag = CClsCallControl.CheckUTSupport(true);
                                                    tsTransferVM.Visible = enableFlag;
                                                    tsb_transferVM.Visible = enableFlag;
                                                    bool enableFlag2 = CClsCallControl.CheckUTSupport(true);
                                                    tsRecordVM.Visible = enableFlag2;
                                                    tsb_recordVM.Visible = enableFlag2;
                                                    string strVMGroup = string.Empty;
                                                    strVMGroup = CClsCallControl.GetCallControlInstance().GetVMGroup();
                                                    if (strVMGroup == string.Empty)
                                                    {
                                                        tsTransferVM.Enabled = false;
                                                        tsRecordVM.Enabled = false;
                                                        tsb_transferVM.Enabled = false;
                                                        tsb_recordVM.Enabled = false;
                                                    }
                                                    else
                                                    {
                                                        tsTransferVM.Enabled = true;
                                                        tsRecordVM.Enabled = true;
                                                        tsb_transferVM.Enabled = true;
                                                        tsb_recordVM.Enabled = true;
                                                    }
                                                    // When CheckUTHoldType(Unknown) is true, the compact
                                                    // toggle is hidden and only conference is added, and
                                                    // only if the conference list already has entries.
                                                    // Otherwise the full set is shown: hold, both park
                                                    // modes, DTMF, flash, transfer and conference.
                                                    if (CClsCallControl.GetCallControlInstance().CheckUTHoldType(UTHoldType.Unknown) == true)
                                                    {
                                                        CompactButtonVisibility = false;
                                                        if (CClsCallControl.GetCallControlInstance().listConferenceList.Count > 0)
                                                        {
                                                            tsMakeConference.Visible = true;
                                                            tsb_makeConference.Visible = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        tsHoldCall.Visible = true;
                                                        tsParkCallAuto.Visible = true;
                                                        tsParkCallManual.Visible = true;
                                                        tsSendDTMF.Visible = true;
                                                        tsSendFlash.Visible = true;
                                                        tsTransferCall.Visible = true;
                                                        tsMakeConference.Visible = true;
                                                        //for long icon mode
                                                        tsb_holdCall.Visible = true;
                                                        tsb_autoParkCall.Visible = true;
                                                        tsb_manualParkCall.Visible = true;
                                                        tsb_SendDTMF.Visible = true;
                                                        tsb_sendFlash.Visible = true;
                                                        tsb_transferCall.Visible = true;
                                                        tsb_makeConference.Visible = true;
                                                    }
                                                }
                                            }
                                        }
                                        else if (CDataBuffer.iCCMode == 0)
                                        {
                                             drInitialRow = CClsCallControl.dtblActiveCall.Rows.Find(this.CallID);
                                            if (drInitialRow != null)
                                            {
                                                writeMemo = true;
                                                // Equals(true) is true only when the cell holds the
                                                // boolean value true. A DBNull cell therefore counts
                                                // as not held, whereas the compact path above
                                                // compares the cell's text with "True".
                                                if (drInitialRow["dcIsHeld"].Equals(true) == false)
                                                {
                                                    transferToVM = CClsCallControl.CheckUTSupport(true);
                                                    twoWayRec = CClsCallControl.CheckUTSupport(true);
                                                    if (string.IsNullOrEmpty(CClsCallControl.GetCallControlInstance().GetVMGroup()))
                                                    {
                                                        tsTransferVM.Enabled = false;
                                                        tsRecordVM.Enabled = false;
                                                    }
                                                    else
                                                    {
                                                        tsTransferVM.Enabled = true;
                                                        tsRecordVM.Enabled = true;
                                                    }
                                                    if (CClsCallControl.GetCallControlInstance().CheckUTHoldType(UTHoldType.Unknown) == false)
                                                    {
                                                        holdCall = true;
                                                        parkAuto = true;
                                                        transferCall = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }                                
                            }
                        }
                        // Every Talking branch shows the duration label and value. The duration
                        // text itself comes from timerCallDuration_tick.
                        this.lblCallDuration.Visible = true;
                        duration.Visible = true;
                        break;
                    case "Busy":
                    // Busy and COBusy share one path. The two differ only in the take-over check
                    // below.
                    case "COBusy":
                     
                        // Doorphone and voice-mail calls hide the duration display and get no
                        // extra actions.
                        if (strCallType == "Doorphone" || IsVMCall == true)
                        {
                            lblCallDuration.Visible = false;
                            duration.Visible = false;
                        }
                        else
                        {
                            // Only calls on an internal trunk or with featureNo 5, and with a call
                            // type other than "Other", get callback, call-waiting and
                            // message-waiting (each gated by CheckUTSupport), plus write-memo.
                            if ((strTrunkUsed == "Internal" || this.featureNo == 5) && strCallType != "Other")
                            {
                                StartChatChecking();
                                bool enableFlag = CClsCallControl.CheckUTSupport(true);
                                tsSetCallBack.Visible =  enableFlag;
                                tsb_SetCallBack.Visible = enableFlag;
                                tsWaitSendCallWaiting.Visible = enableFlag;
                                tsb_callwaiting.Visible = enableFlag;
                                tsLeaveMessageWaiting.Visible = enableFlag;
                                tsb_leaveMessageWaiting.Visible = enableFlag;
                                tsWriteMemo.Visible = true;
                                tsb_writeMemo.Visible = true;
                                // Listen-in and override need supervisor mode and a port other
                                // than UNITY or UNIVERGE_T100. The toolstrip override item pairs
                                // with the long-icon conference-override item.
                                if (CDataBuffer.CurrentCAMode == CAMode.supervisor)
                                {
                                    // with supervisor right, this option for from op is enabled
                                    if (((CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.UNITY)) && ((CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.UNIVERGE_T100)))
                                    {
                                        tsListenIn.Visible = true;
                                        tsOverride.Visible = true;
                                        //for long icon mode
                                        tsb_listenIn.Visible = true;
                                        tsb_conferenceOverride.Visible = true;
                                        // Take-over is offered only for "Busy", not "COBusy", and
                                        // never when featureNo is 5.
                                        if (status == "Busy" && this.featureNo != 5)
                                        {
                                            tsTakeOver.Visible = true;
                                            tsb_takeOver.Visible = true;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "DND":
                        // DND offers call-by-override to internal-trunk or featureNo 5 calls,
                        // subject to CheckUTSupport. Unlike Busy, there is no call-type check
                        // here.
                        if (strTrunkUsed == "Internal" || this.featureNo == 5)
                        {
                            StartChatChecking();
                            bool enableFlag = CClsCallControl.CheckUTSupport(true);
                            tsCallByOverride.Visible = enableFlag;
                            tsb_callbyOverride.Visible = enableFlag;
                        }
                        break;
                    // An invalid call clears and hides all caller details, so stale name,
                    // extension, CO line, direct-in and call-for values from an earlier state are
                    // not left on screen.
                    case "NotValid":
                        tsStartChat.Visible = false;
                        tsb_startChat.Visible = false;
                        lblContactName.Visible = false;
                        lblCallExtension.Visible = false;
                        lblContactName.Text = "";
                        lblCallExtension.Text = "";
                        lblCallDuration.Visible = false;
                        duration.Visible = false;
                        this.lblCOLine.Text = string.Empty;
                        outsideLine.Text = string.Empty;
                        lblDirectIn.Text = string.Empty;
                        directIn.Text = string.Empty;
                        lblCallFor.Text = string.Empty;
                        callFor.Text = string.Empty;
                        break;

                    // Disconnected and OffHook add nothing, so only hang-up remains from the
                    // reset.
                    case "Disconnected":
                        break;

                    // Hold swaps hang-up for retrieve in both button sets.
                    case "Hold":
                        StartChatChecking();
                        tsRetrieveCall.Visible = true;
                        tsHangUp.Visible = false;
                        //for long icon mode
                        tsb_retrieveCall.Visible = true;
                        tsb_hangup.Visible = false;
                        break;

                    case "Conferenced":
                        // Conference stays available only to the extension that started the
                        // conference, and not on the ALCATEL_Media_Server or EG ports.
                        if (GlobalData.CData.strInitiator == CDataBuffer.strExt && (CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.ALCATEL_Media_Server) && (CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.EG))
                        {
                            tsMakeConference.Visible = true;
                            tsb_makeConference.Visible = true;
                        }
                        StartChatChecking();
                        // A conferenced call keeps write-memo, hides the voice-mail transfer and
                        // record actions, and shows the duration.
                        tsWriteMemo.Visible = true;
                        tsTransferVM.Visible = false;
                        tsRecordVM.Visible = false;
                        tsb_writeMemo.Visible = true;
                        tsb_transferVM.Visible = false;
                        tsb_recordVM.Visible = false;
                        duration.Visible = true;
                        lblCallDuration.Visible = true;
                        break;

                    case "OffHook":
                        break;
                }

                // Conference-group calls get a further rebuild while layout is still suspended, so
                // their changes are included in the single layout pass.
                if (m_ConfGroupID != 0)
                    RestructureUIForConference();
                // Layout resumes in the same order the containers were suspended.
                // ResumeLayout(false) followed by PerformLayout gives each container one explicit
                // layout pass.
                this.gbCallerInfo.ResumeLayout(false);
                this.gbCallerInfo.PerformLayout();
                this.pnlCallerInfoContent.ResumeLayout(false);
                this.pnlCallerInfoContent.PerformLayout();
                this.tableLayoutPanel2.ResumeLayout(false);
                this.tableLayoutPanel2.PerformLayout();
                this.tsOpCallControl.ResumeLayout(false);
                this.tsOpCallControl.PerformLayout();
                this.tableLayoutPanel3.ResumeLayout(false);
                this.tableLayoutPanel3.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();
                // The final view setup runs only after every Visible change above and the layout
                // passes have been applied.
                SetupCallControlView(false);
            }

        }

        /// <summary>
        /// Runs the chat check for the current caller and routes the result. A per-call key is
        /// found from the calling number first, because the console shadow and htActiveCalls are
        /// both keyed by it.
        /// </summary>
        private void StartChatChecking()
        {
            bool isChatAvailable = false;
            string strKey = CClsCallControl.FindSpecificCallID(strCallingNum);

            // Availability decides the route. When the CA mode is known, or when it is unknown but
            // server mode is on, the caller's CA status is queried. Otherwise the positive result
            // goes to the console shadow if there is one, or else to the panel registered under
            // the key.
            isChatAvailable = CheckStartChatAvailability();
            if (isChatAvailable == true)
            {
                if (((CDataBuffer.CurrentCAMode != CAMode.Unknown))
                    || ((CDataBuffer.CurrentCAMode == CAMode.Unknown) && (CDataBuffer.boIsServerMode == true)))
                    CheckStartChatCondition();
                else if (CMain.myConsoleShadow != null)
                    CMain.myConsoleShadow.UpdateStartChat(strKey, true);
                else if (CMain.htActiveCalls.Contains(strKey))
                    ((CCallControl)CMain.htActiveCalls[strKey]).UpdateStartChatButton(true);

            }
            else
            {
                // When chat is not available, only the console shadow is told. The start-chat
                // buttons on this panel stay as the CallOption reset left them, which is hidden.
                if (CMain.myConsoleShadow != null)
                    CMain.myConsoleShadow.UpdateStartChat(strKey, false);
            }
        }

        /// <summary>
        /// Returns whether the current caller can be offered chat. It checks sources in a fixed
        /// order and returns on the first match: for internal calls, the server contact list
        /// (server mode only), then personal contacts, then extension-group members; for any call,
        /// a network lookup by PBX code. NotValid and Disconnected calls always give false.
        /// </summary>
        public bool CheckStartChatAvailability()
        {
            DataRow drFilterResult = null;
            DataRow drFilteredContactRow = null;
            bool bResult = false;
            int serverAscId = CDataBuffer.OwnServerAscId;

            // The do/while(false) loop runs exactly once. It serves only as a block that the early
            // returns leave.
            if (!(status.Equals("NotValid") || status.Equals("Disconnected")))
            {
                do
                {

                    if (strTrunkUsed == "Internal")
                    {
                        // The server contact list is used only in server mode, with a known CA
                        // mode and a loaded list. Contact types empty, "0", "1" and "2" all
                        // qualify, and its blChatAvailable column gives the answer.
                        if (CDataBuffer.boIsServerMode == true && CDataBuffer.CurrentCAMode != CAMode.Unknown && CDataBuffer.g_dtServerComContactList != null)
                        {
                            if (strCAContactType.Equals(string.Empty) == true
                                || string.Equals(strCAContactType, 1.ToString()) == true
                                || string.Equals(strCAContactType, 0.ToString()) == true
                                || string.Equals(strCAContactType, 2.ToString()) == true)
                            {
                                drFilteredContactRow = CScreen.SelectOwnOrNetworkComContact(strCallingNum, 1);
                                if (drFilteredContactRow != null)
                                {
                                    // bool.Parse accepts only "True" or "False" text. Any other
                                    // value, including the empty text of DBNull, raises a
                                    // FormatException that is not caught here and goes to the
                                    // caller.
                                    bResult = bool.Parse(drFilteredContactRow["blChatAvailable"].ToString());
                                    LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [2]Server Mode, IsChatAvailable:" + bResult + "CallFromContactList :" + strCAContactType);
                                    return bResult;
                                }
                            }
                        }

                        // Personal contacts are checked for contact types empty, "0" and "2", but
                        // not "1". Finding the number there is enough for true, without reading a
                        // chat column.
                        if ((CDataBuffer.dtblContactList != null && strCAContactType.Equals(string.Empty)
                           || (CDataBuffer.dtblContactList != null && strCAContactType.Equals(0.ToString())
                           || (CDataBuffer.dtblContactList != null && strCAContactType.Equals(2.ToString())))))
                        {
                            drFilterResult = clsContactListOperation.m_singleton.GetPersonalContactDataRow(strCallingNum);
                            if (drFilterResult != null)
                            {
                                bResult = true;
                                if (string.IsNullOrEmpty(strCAContactType))
                                {
                                    LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [1]Personal ContactCallFromContactList : NO");
                                }
                                else
                                {
                                    LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [1]Personal ContactCallFromContactList :" + strCAContactType);
                                }
                                return bResult;
                            }
                        }

                        // A number present in the extension-group dictionary is treated as a valid
                        // internal extension and gets chat.
                        if (CAcqInfo.ExtensionGroupMemberDictionary != null && CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strCallingNum))
                        {
                            bResult = true; // internal call always has chat function
                            LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [4]Valid Extension");
                            return bResult;
                        }
                    }

                    // Reached by every trunk type and by internal calls that matched nothing
                    // above. The lookup starts from the own server's id and, through its ref
                    // arguments, fills in the matching row and server id. When no contact matches,
                    // the result is false.
                    if (drFilterResult == null && clsNetworkOperationData.m_singleton.GetContactDataRowByExtensionNoFilteredWithPBXCode(this.strCallingNum, ref drFilterResult, ref serverAscId))
                    {
                        bResult = bool.Parse(drFilterResult["blChatAvailable"].ToString());
                        LoggerIF.CDebugLog.writeInfo("[CCallControl - CheckStartChatAvailability]: [3]Network Server, IsChatAvailable:" + bResult);
                        return bResult;
                    }
                    else
                    {
                        bResult = false;
                    }


                } while (false);
            }
            else
            {
                if (drFilterResult != null)
                    drFilterResult.CancelEdit();
                return bResult;
            }
            return bResult;
        }

        /// <summary>
        /// Starts a CA status query for the caller. Internal calls are queried on the own server by
        /// number. External calls are first mapped by PBX code to an extension and server id, and
        /// that server is queried. Calls of type "Other", or on any other trunk value, do nothing.
        /// </summary>
        private void CheckStartChatCondition()
        {
            if (strTrunkUsed == "Internal" && strCallType != "Other")
                CClsCallControl.GetCallControlInstance().CheckCAStatusList(strCallingNum, ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
            else if (strTrunkUsed == "External" && strCallType != "Other")
            {
                string strExt = string.Empty;
                int serverAscId = CDataBuffer.OwnServerAscId;

                if (clsNetworkOperationData.m_singleton.GetContactExtensionByPBXCode(this.strCallingNum, ref strExt, ref serverAscId))
                {
                    CClsCallControl.GetCallControlInstance().CheckCAStatusList(strExt, serverAscId);
                }
                else
                    LoggerIF.CDebugLog.writeInfo(" [CCallControl - CheckStartChatCondition2] No match is found.");
            }
        }

        /// <summary>
        /// Sets the start-chat buttons from a login flag. BeginInvoke queues the call on the UI
        /// thread and returns at once, so off-thread callers see the update later, not when this
        /// method returns.
        /// </summary>
        public void UpdateStartChatButton(bool bLogin)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateStartChatButton, new object[] { bLogin });
                return;
            }

            // A global chat-disable setting overrides the flag and hides both buttons.
            if (CDataBuffer.IsChatDisable == true)
            {
                tsStartChat.Visible = false;
                tsb_startChat.Visible = false;
                return;
            }

            switch (CallOption)
            {
                case "Talking":
                    // During Talking, start-chat appears only in compact mode or the icon display.
                    // The expanded Talking layout keeps it hidden whatever the flag is. All other
                    // states follow the flag directly.
                    if (CDataBuffer.iCCMode == 1 || CClsCallControl.GetCallControlInstance().CallControlDisplay == CAContactLstDisp.OP_ICON_VIEW)
                    {
                        tsStartChat.Visible = bLogin;
                        tsb_startChat.Visible = bLogin;
                    }
                    else
                    {
                        tsStartChat.Visible = false;
                        tsb_startChat.Visible = false;
                    }
                    break;
                default:
                    tsStartChat.Visible = bLogin;
                    tsb_startChat.Visible = bLogin;
                    break;
            }
        }

        /// <summary>
        /// Read-only access to the same status string that CallOption returns.
        /// </summary>
        public string CallStatus
        {
            get
            {
                return this.status;
            }
        }

        private void tsTransferCall_Click(object sender, EventArgs e)
        {
        }

        private void tsTransferCall_MouseDown(object sender, MouseEventArgs e)
        {
                // MouseDown arms a drag, MouseUp disarms it, and any mouse move while armed starts
                // a copy drag that carries the transfer button's text.
                bIsMouseMove = true;
        }

        private void tsTransferCall_MouseUp(object sender, MouseEventArgs e)
        {
                bIsMouseMove = false;
        }

        private void tsTransferCall_MouseMove(object sender, MouseEventArgs e)
        {
                // DoDragDrop does not return until the drop finishes or is cancelled. Each move
                // event fires again while the button is still held.
                if (bIsMouseMove == true)
                    tsTransferCall.DoDragDrop(tsTransferCall.Text, DragDropEffects.Copy);

        }

        /// <summary>
        /// Called by the duration timer. It finds this call's row by comparing column 0 with
        /// CallID, then writes the elapsed time as hh:mm:ss to CallDuration and TotalCallDuration.
        /// </summary>
        private void timerCallDuration_tick(object sender, EventArgs e)
        {
            int i;
            DataTable dt = CClsCallControl.dtblActiveCall;
            try
            {
                if (dt.Rows.Count > 0)
                {
                    for (i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i][0].ToString() == this.CallID)
                        {
                            string strDateTime = dt.Rows[i]["dcCallStartTime"].ToString();
                            DateTime callStartTime = DateTime.Parse(strDateTime);

                            // The current time goes through the same string conversion as the
                            // stored start time before it is parsed, so both sides of the
                            // subtraction come from the same text format.
                            DateTime callDuration = DateTime.Parse(DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now)); ;
                            TimeSpan difference = callDuration.Subtract(callStartTime);
                            string strActualCallDuration = "";
                            // At 100 hours or more, the stored start time in the shared table is
                            // reset to now and the display restarts at 00:00:00. This also keeps
                            // the hour field to at most two digits.
                            if (difference.TotalHours >= 100)
                            {
                                dt.Rows[i]["dcCallStartTime"] = DateTimeFormatConvertor.ConvertDateTimeToString(DateTime.Now);
                                difference = new TimeSpan(0, 0, 0);
                            }



                            int ihour = difference.Hours;
                            int imin = difference.Minutes;
                            int isec = difference.Seconds;
                            int iDay = difference.Days;
                            if (iDay > 0)
                            {
                                // Whole days are folded into the hour count. For example, 1 day 2
                                // h 3 min 4 s gives 26:03:04, and 0 h 5 min 7 s gives 00:05:07.
                                ihour = ihour + iDay * 24;
                            }

                            strActualCallDuration = (ihour < 10 ? ("0" + ihour.ToString()) : ihour.ToString());
                            strActualCallDuration += ":" + (imin < 10 ? ("0" + imin.ToString()) : imin.ToString());
                            strActualCallDuration += ":" + (isec < 10 ? ("0" + isec.ToString()) : isec.ToString());

                            CallDuration = strActualCallDuration.ToString();
                            TotalCallDuration = CallDuration;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A start time that cannot be parsed, or any other error, is only logged, and the
                // previous duration text stays on screen.
                LoggerIF.CErrorLog.writeError("[CCallControl - timerCallDuration_tick]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Each tick flips the status picture between shown and hidden, which makes it blink at the
        /// timer's interval.
        /// </summary>
        private void timerBlinking_tick(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;
            if (pbCallStatus.Visible == true)
                pbCallStatus.Visible = false;
            else
                pbCallStatus.Visible = true;
        }

        /// <summary>
        /// Switches one action in both button sets. Retrieve changes Enabled, CompactMode changes
        /// the compact toggle, and every other listed action changes Visible. Values not listed are
        /// only logged.
        /// </summary>
        public void UpdateCallControlButton(CallButton ts, bool boflag)
        {
            switch (ts)
            {
                case CallButton.Retrieve:
                    tsRetrieveCall.Enabled = boflag;
                    tsb_retrieveCall.Enabled = boflag;
                    break;

                case CallButton.SplitCall:
                    tsSplitCall.Visible = boflag;
                    tsb_splitCall.Visible = boflag;
                    break;

                case CallButton.AutoPark:
                    tsParkCallAuto.Visible = boflag;
                    tsb_autoParkCall.Visible = boflag;
                    break;

                case CallButton.ManualPark:
                    tsParkCallManual.Visible = boflag;
                    tsb_manualParkCall.Visible = boflag;
                    break;

                case CallButton.TransferCall:
                    tsTransferCall.Visible = boflag;
                    tsb_transferCall.Visible = boflag;
                    break;

                case CallButton.HoldCall:
                    tsHoldCall.Visible = boflag;
                    tsb_holdCall.Visible = boflag;
                    break;

                case CallButton.MakeConference:
                    tsMakeConference.Visible = boflag;
                    tsb_makeConference.Visible = boflag;
                    break;

                case CallButton.TransferToVM:
                    tsTransferVM.Visible = boflag;
                    tsb_transferVM.Visible = boflag;
                    break;

                case CallButton.RecToVM:
                    tsRecordVM.Visible = boflag;
                    tsb_recordVM.Visible = boflag;
                    break;

                case CallButton.SendDTMF:

                    tsSendDTMF.Visible = boflag;
                    tsb_SendDTMF.Visible = boflag;
                    break;

                case CallButton.SendEFA:
                    tsSendFlash.Visible = boflag;
                    tsb_sendFlash.Visible = boflag;
                    break;

                case CallButton.WriteMemo:
                    tsWriteMemo.Visible = boflag;
                    tsb_writeMemo.Visible = boflag;
                    break;
                case CallButton.CompactMode:
                    this.CompactButtonVisibility = boflag;
                    break;
            }
            LoggerIF.CDebugLog.writeInfo("[CCallControl - UpdateCallControlButton]: " + ts.ToString() + "-Enabled: " + boflag.ToString());
        }

        /// <summary>
        /// Refreshes the panel from an active-call row. Column 0 becomes CallID, which is the key
        /// later used by the duration timer and by Rows.Find. The timer starts, the GUI is updated
        /// when requested, and label visibility is filtered for the row's state.
        /// </summary>
        public void UpdateCallControlWin(DataRow dr_CurrentCall, bool boUpdatedGUI, bool b2WayRec)
        {
            try
            {
                this.CallID = dr_CurrentCall[0].ToString();
                timerCallDuration.Enabled = true;
                if (boUpdatedGUI == true)
                {
                    UpdateGUI(dr_CurrentCall, b2WayRec);
                }
                // An exception in any earlier step is logged and skips this filtering, so the
                // label visibility can then stay as it was.
                FilterDisplay(GetCurrentState(dr_CurrentCall["dcCallState"].ToString()));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl - UpdateCallControlWin]: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows each caller-information label only when it has text. Name and extension are also
        /// hidden for NotValid, whatever their text. Direct-in, CO line and call-for are shown or
        /// hidden together with their caption labels.
        /// </summary>
        private void FilterDisplay(string strCallStatus)
        {
            if (this.lblContactName.Text.Equals("") == true || strCallStatus == "NotValid")
            {
                this.lblContactName.Visible = false;
            }
            else
            {
                this.lblContactName.Visible = true;
            }
            if (this.lblCallExtension.Text.Equals("") == true || strCallStatus == "NotValid")
            {
                this.lblCallExtension.Visible = false;
            }
            else
            {
                this.lblCallExtension.Visible = true;
            }
            if (this.lblDirectIn.Text.Equals("") == true)
            {
                this.directIn.Visible = false;
                this.lblDirectIn.Visible = false; ;
            }
            else
            {
                this.directIn.Visible = true;
                this.lblDirectIn.Visible = true;
            }
            if (this.lblCOLine.Text.Equals("") == true)
            {
                this.lblCOLine.Visible = false;
                this.outsideLine.Visible = false;

            }
            else
            {
                this.lblCOLine.Visible = true;
                this.outsideLine.Visible = true; ;

            }
            if (this.lblCallFor.Text.Equals("") == true)
            {
                this.lblCallFor.Visible = false;
                this.callFor.Visible = false;

            }
            else
            {
                this.lblCallFor.Visible = true;
                this.callFor.Visible = true;

            }
        }

        /// <summary>
        /// Fills the direct-in, CO line and call-for labels from the call row. The first two are
        /// cleared before the trunk check, so internal calls always leave them empty, and
        /// FilterDisplay then hides them.
        /// </summary>
        private void UpdateCallerInfo(DataRow dr_CurrentCall)
        {
            try
            {
                string strDDI = "";
                string strCOLine = "";
                string strCallFor = "";

                string strCallingExtension = dr_CurrentCall["dcCallExtension"].ToString();
                string strAssociatedDevice = dr_CurrentCall["dcAssociatedDevice"].ToString();
                this.lblCOLine.Text = "";
                this.lblDirectIn.Text = "";
                if (strTrunkUsed == "External")
                {
                    // For external calls, the DDI name is shown only for incoming ("IN") calls.
                    // The CO line text always comes from the associated device.
                    strDDI = dr_CurrentCall["dcDDIName"].ToString();
                    strCOLine = CClsCallControl.GetCOLineInfo(strAssociatedDevice, true);

                    if (strCallDirect == "IN")
                        this.lblDirectIn.Text = strDDI;
                }
                this.lblCOLine.Text = strCOLine;
                // Conference-group calls show the group name in call-for. Other calls show the
                // row's dcCallfor value.
                if (m_ConfGroupID != 0)
                {
                    strCallFor = dr_CurrentCall["dcConfGroupName"].ToString();
                    this.lblCallFor.Text = strCallFor;
                }
                else
                {
                    strCallFor = dr_CurrentCall["dcCallfor"].ToString();
                    this.lblCallFor.Text = strCallFor;
                }
            }
            catch (Exception ex)
            {
                // A missing column or other error is logged, and any labels not yet written keep
                // their current text.
                LoggerIF.CErrorLog.writeError("[CCallControl - UpdateCallerInfo]: " + ex.Message);
            }
        }




    }
}
