/*
 * Turns named hotkeys into clicks on the call-control toolbar buttons and keeps this call window's
 * view in step with shared client state. Each hotkey name goes through KeyMapping_Function, which
 * checks the matching button in the current icon or list view before forwarding to
 * CallFunction_Click. In console modes it forwards without checking either view. Display setup,
 * the compact button and conference restructuring all use the display mode kept on the
 * CClsCallControl instance and the active-call table keyed by CallID. A timer polls CDataBuffer
 * until an Outlook name lookup has a result. Before some call requests, a running two-way
 * recording or listen-in connection is stopped first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;

using CA.TextMemo;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using MultipleWindowPrompt;
using CA.Main;

namespace CA.CallControl
{
    public partial class CCallControl : CBaseCallControl
    {

        #region KeyMapping - Hotkey
        /// <summary>
        /// Returns true only when a known key name passed its check and was forwarded. Unknown
        /// names fall through the switch, return false and are still logged. The mode is read once
        /// at entry, so a view change during the call does not affect it.
        /// </summary>
        public bool KeyMapping_Function(string KeyName)
        {
            CEnum.CAContactLstDisp display = CClsCallControl.GetCallControlInstance().CallControlDisplay;
            bool bIconView = display == CEnum.CAContactLstDisp.OP_ICON_VIEW;
            bool bListView = display == CEnum.CAContactLstDisp.OP_LIST_VIEW;
            // Console and console-trial modes have no toolbar to check, so in those modes every
            // known key is forwarded whatever state the buttons are in.
            bool bConsoleMode = CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial;
            bool bApplied = false;

            switch (KeyName)
            {
                case "Release":   //Release
                    // A key is applied only if the button for the active view is both enabled and
                    // visible. Example: in list view with tsHangUp hidden, Release does nothing
                    // and returns false even if tsb_hangup is enabled.
                    if ((bIconView && tsb_hangup.Enabled && tsb_hangup.Visible) || (bListView && tsHangUp.Enabled && tsHangUp.Visible) || bConsoleMode)
                    {
                        // The icon-view button is passed as sender here whichever view is active.
                        this.CallFunction_Click(tsb_hangup, new EventArgs());
                        // Set only for Release. btnCompact_Click checks this flag and skips the
                        // next compact toggle once, so the same key press does not also flip the
                        // compact mode.
                        m_bIsSpacePress = true;
                        bApplied = true;
                    }
                    break;
                // Both key names share one branch and do the same transfer.
                case "Transfer":
                case "Automatic Unscreened Transfer for Operator Console":     //Transfer
                    if ((bIconView && tsb_transferCall.Enabled && tsb_transferCall.Visible) || (bListView && tsTransferCall.Enabled && tsTransferCall.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_transferCall, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Hold":   //Hold
                    if ((bIconView && tsb_holdCall.Enabled && tsb_holdCall.Visible) || (bListView && tsHoldCall.Enabled && tsHoldCall.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_holdCall, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Conference":   //Conference
                    if ((bIconView && tsb_makeConference.Enabled && tsb_makeConference.Visible) || (bListView && tsMakeConference.Enabled && tsMakeConference.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_makeConference, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Auto Park":   //Auto Park
                    if ((bIconView && tsb_autoParkCall.Enabled && tsb_autoParkCall.Visible) || (bListView && tsParkCallAuto.Enabled && tsParkCallAuto.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_autoParkCall, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Manual Park":   //Manual Park
                    if ((bIconView && tsb_manualParkCall.Enabled && tsb_manualParkCall.Visible) || (bListView && tsParkCallManual.Enabled && tsParkCallManual.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_manualParkCall, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Message":   //Message Waiting
                    if ((bIconView && tsb_leaveMessageWaiting.Enabled && tsb_leaveMessageWaiting.Visible) || (bListView && tsLeaveMessageWaiting.Enabled && tsLeaveMessageWaiting.Visible) || bConsoleMode)
                    {
                        // The message-waiting click happens only when the trunk in use is
                        // "Internal". For any other trunk the key is still reported as applied,
                        // but nothing is clicked.
                        if (strTrunkUsed.Equals("Internal"))
                        {
                            this.CallFunction_Click(tsb_leaveMessageWaiting, new EventArgs());
                        }
                        bApplied = true;
                    }
                    break;
                case "Write Memo":   //Write Memo
                    if ((bIconView && tsb_writeMemo.Enabled && tsb_writeMemo.Visible) || (bListView && tsWriteMemo.Enabled && tsWriteMemo.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_writeMemo, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Transfer to Voice Mail":   //Transfer to Voice Mail
                    if ((bIconView && tsb_transferVM.Enabled && tsb_transferVM.Visible) || (bListView && tsTransferVM.Enabled && tsTransferVM.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_transferVM, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Split":   //Split
                    if ((bIconView && tsb_splitCall.Enabled && tsb_splitCall.Visible) || (bListView && tsSplitCall.Enabled && tsSplitCall.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_splitCall, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Record to Voice Mail":   //Record to Voice Mail
                    if ((bIconView && tsb_recordVM.Enabled && tsb_recordVM.Visible) || (bListView && tsRecordVM.Enabled && tsRecordVM.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_recordVM, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Send Flash (EFA)":   //Send Flash
                    if ((bIconView && tsb_sendFlash.Enabled && tsb_sendFlash.Visible) || (bListView && tsSendFlash.Enabled && tsSendFlash.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_sendFlash, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Send Tone (DTMF)":   //Send Tone
                    if ((bIconView && tsb_SendDTMF.Enabled && tsb_SendDTMF.Visible) || (bListView && tsSendDTMF.Enabled && tsSendDTMF.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_SendDTMF, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Set Call Back":   //Set Call Back
                    if ((bIconView && tsb_SetCallBack.Enabled && tsb_SetCallBack.Visible) || (bListView && tsSetCallBack.Enabled && tsSetCallBack.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_SetCallBack, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Call waiting tone":   //Call Waiting
                    if ((bIconView && tsb_callwaiting.Enabled && tsb_callwaiting.Visible) || (bListView && tsWaitSendCallWaiting.Enabled && tsWaitSendCallWaiting.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_callwaiting, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Listen in":   //Listen In
                    if ((bIconView && tsb_listenIn.Enabled && tsb_listenIn.Visible) || (bListView && tsListenIn.Enabled && tsListenIn.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_listenIn, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Override(Conference)":   //Override/Conference
                    if ((bIconView && tsb_conferenceOverride.Enabled && tsb_conferenceOverride.Visible) || (bListView && tsOverride.Enabled && tsOverride.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsb_conferenceOverride, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Take Over":   //Force Take Over
                    if ((bIconView && tsb_takeOver.Enabled && tsb_takeOver.Visible) || (bListView && tsTakeOver.Enabled && tsTakeOver.Visible) || bConsoleMode)
                    {
                        // This branch and Start Chat pass the list-view button as sender, while
                        // the other branches pass the icon-view button.
                        this.CallFunction_Click(tsTakeOver, new EventArgs());
                        bApplied = true;
                    }
                    break;
                case "Start Chat":   //Start Chat
                    if ((bListView && tsStartChat.Enabled && tsStartChat.Visible) || (bIconView && tsb_startChat.Enabled && tsb_startChat.Visible) || bConsoleMode)
                    {
                        this.CallFunction_Click(tsStartChat, new EventArgs());
                        bApplied = true;
                    }
                    break;
            }
            LoggerIF.CDebugLog.writeInfo("[CCallControl - Key Mapping : Key Apply] : " + KeyName);
            return bApplied;
        }
        #endregion

        #region Outlook
        /// <summary>
        /// Called once directly, then again by timerGetOutlook on each tick until
        /// CDataBuffer.OutlookResult becomes true. Starting the timer while no result is ready is
        /// what keeps the polling going. Any exception is logged and the timer is left in whatever
        /// state it had.
        /// </summary>
        public void GetOutlookName()
        {
            try
            {
                if (CDataBuffer.OutlookResult)
                {
                    // An empty result name skips the update but still stops the timer below, so a
                    // failed lookup ends the polling and leaves the buffers unchanged.
                    if (!string.IsNullOrEmpty(CDataBuffer.OutlookFindName))
                    {
                        // Rows.Find looks up by the table's primary key and returns null when
                        // CallID has no row.
                        DataRow dr = CClsCallControl.dtblActiveCall.Rows.Find(CallID) as DataRow;
                        // The name is applied only if this window's extension label matches the
                        // number the lookup was for. This keeps a result meant for another call
                        // window out of this one. On a mismatch the buffers are kept for the
                        // window they belong to.
                        if (dr != null && lblCallExtension.Text.Equals(CDataBuffer.OutlookFindNumber))
                        {
                            lblContactName.Text = CDataBuffer.OutlookFindName;
                            lblContactName.Visible = true;

                            LoggerIF.CDebugLog.writeInfo("[CallControl] GetOutlookName=" + lblContactName.Text);

                            if (CClsCallControl.dtblActiveCall != null && CClsCallControl.dtblActiveCall.Rows.Count > 0)
                            {
                                dr["dcOutLookFlag"] = true;
                                dr["dcOutLookName"] = CDataBuffer.OutlookFindName;
                                // Commits the two column writes at once, so the row does not stay
                                // marked as modified.
                                dr.AcceptChanges();
                            }

                            if (outlookNameObtain != null)
                            {
                                // Subscribers get the call ID and the found name, so other views
                                // can show the same contact.
                                outlookNameObtain(this, new Components.CCustomItems.EventArgs<string, string>(CallID, CDataBuffer.OutlookFindName));
                            }

                            // Clearing the shared result means a later poll, from this or another
                            // window, cannot apply the same name twice.
                            CDataBuffer.OutlookResult = false;
                            CDataBuffer.OutlookFindName = "";
                            CDataBuffer.OutlookFindNumber = "";
                        }
                    }
                    // Stops whenever a result is flagged, including when the number did not match
                    // this call.
                    timerGetOutlook.Stop();
                }
                else
                {
                    timerGetOutlook.Start();
                }
            }
            catch (Exception error)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl - GetOutlookName] - " + error.Message);
            }
        }

        private void timerGetOutlook_Tick(object sender, System.EventArgs e)
        {
            GetOutlookName();
        }
        #endregion

        #region WriteMemo
        /// <summary>
        /// Static, so it can be opened without a call window. Each call replaces the shared
        /// frmTextMemo reference with a new memo form. Errors are logged and not rethrown.
        /// </summary>
        public static void CallWriteMemo(string strExtNum, string strCallID, bool bLeaveMsgWaiting)
        {
            try
            {
                Point pt = new Point();
                // Used only as the window size when working out the next cascaded position.
                Size sz = new Size(420, 185);

                frmTextMemo = new CA.TextMemo.CTextMemo(strExtNum, strCallID, bLeaveMsgWaiting);
                pt = CDataBuffer.ptTMRLastPos;

                // The position is shifted only when the last memo position equals the buffered
                // location. The buffer is then reset to (0,0), so the shift happens once. Example:
                // if both are (200,150), the memo opens at the next computed spot and the buffer
                // becomes (0,0). A later memo with the last position still at (200,150) then opens
                // at (200,150).
                if (pt.X == CDataBuffer.P_BuffLocation.X && pt.Y == CDataBuffer.P_BuffLocation.Y)
                {
                    pt = CGetNextWindowLocation.CGetNextLocation(CDataBuffer.ptTMRLastPos, sz);
                    CDataBuffer.P_BuffLocation.X = 0;
                    CDataBuffer.P_BuffLocation.Y = 0;
                }
                frmTextMemo.Location = pt;
                frmTextMemo.Show();
                frmTextMemo.BringToFront();

                // Records which call the newest memo belongs to.
                CDataBuffer.strLastTMRCallerID = strCallID;
            }
            catch (Exception error)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl - CallWriteMemo] - " + error.Message);
            }
        }
        #endregion

        #region ActivateForm
        private void CallFunction_Activate(object sender, EventArgs e)
        {
        }
        #endregion

        private void CCallControl_Activated(object sender, EventArgs e)
        {

        }

        private void CCallControl_Deactivate(object sender, EventArgs e)
        {

        }

        private void CCallControl_LocationChanged(object sender, EventArgs e)
        {
            // Only the window whose call ID label matches the last call ID stores its position, so
            // moving an older call window does not change the saved position.
            if (CDataBuffer.strLastCallID == this.lblCallID.Text)
            {
                CDataBuffer.ptCallLastPos = this.Location;
            }
        }

        #region Space Bar Sense    
        /// <summary>
        /// Toggles CDataBuffer.iCCMode between 0 and 1. Any value other than 0 is treated as set
        /// and goes back to 0.
        /// </summary>
        private void btnCompact_Click(object sender, EventArgs e)
        {
            // Eats exactly one click after the Release hotkey set the flag, then clears it so
            // later clicks toggle normally.
            if( m_bIsSpacePress )
            {
                m_bIsSpacePress = false;
                return;
            }
            if (CDataBuffer.iCCMode == 0)
            {
                CDataBuffer.iCCMode = 1;
                // Buttons are cleared only when entering mode 1, not when leaving it.
                this.ClearConnectedButton();
            }
            else
            {
                CDataBuffer.iCCMode = 0;
            }
            // Only the "Talking" option is reassigned to itself. All other options leave the
            // property alone.
            switch (this.CallOption)
            {
                case "Talking":
                    CallOption = "Talking";
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Create the Call Control view (only in CTI Mode)

        /// <summary>
        /// Reads the saved display mode from the first options row, stores it on the shared
        /// call-control instance, and shows the matching toolbar. bModeChange only decides whether
        /// a "Talking" CallOption is assigned again.
        /// </summary>
        public void SetupCallControlView(bool bModeChange)
        {
            int iDisplayMode = 0;

            // Rows[0] requires the options table to have at least one row.
            DataRow dr = CDataBuffer.dtblOption.Rows[0];
            if (dr != null)
            {
                // A DBNull column leaves iDisplayMode at 0. The cast below then needs the column
                // to hold an Int32.
                if (dr["CC_DiplayMode"] != DBNull.Value)
                {
                    iDisplayMode = (int)dr["CC_DiplayMode"];
                }

                // Values that match neither case change nothing: no toolbar is shown or hidden,
                // and the stored display mode is not updated.
                switch ((CEnum.CAContactLstDisp)iDisplayMode)
                {
                    case CEnum.CAContactLstDisp.OP_ICON_VIEW:
                        #region OP_ICON_VIEW
                        CClsCallControl.GetCallControlInstance().CallControlDisplay = CEnum.CAContactLstDisp.OP_ICON_VIEW;

                        // Icon view hides the list toolbar and the compact button, because compact
                        // mode is only offered in list view.
                        tsOpCallControl.Visible = false;
                        btnCompact.Visible = false;
                        if (bModeChange)
                        {
                            if (CallOption == "Talking")
                            {
                                CallOption = "Talking";
                            }
                        }
                        //display the compact and small icons version
                        tsSmallIcon.Visible = true;

                        //creates the call control for a conference call
                        if (m_ConfGroupID != 0)
                        {
                            // A non-zero conference group ID means this window stands for a
                            // conference. Only chat and hang-up stay visible on the icon toolbar.
                            foreach (ToolStripButton btn in tsSmallIcon.Items)
                            {
                                if (!btn.Name.Equals("tsb_startChat") && !btn.Name.Equals("tsb_hangup"))
                                {
                                    if (btn.Visible)
                                        btn.Visible = false;
                                }
                            }

                            btnCompact.Visible = false;
                            // The row must exist for this CallID. Its dcConfGroupName fills the
                            // "call for" label, and both labels are shown only when that name is
                            // non-empty.
                            DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(CallID) as DataRow;
                            lblCallFor.Text = row["dcConfGroupName"].ToString();                            
                            if (!string.IsNullOrEmpty(lblCallFor.Text))
                            {
                                if (lblCallFor.Visible == false)
                                {
                                    lblCallFor.Visible = true;
                                    callFor.Visible = true;
                                }
                            }
                            // Drops any pending edit on the row. The local reference is then
                            // cleared.
                            row.CancelEdit();
                            row = null;
                        }
                        #endregion
                        break;
                    case CEnum.CAContactLstDisp.OP_LIST_VIEW:
                        #region OP_LIST_VIEW
                        CClsCallControl.GetCallControlInstance().CallControlDisplay = CEnum.CAContactLstDisp.OP_LIST_VIEW;

                        // List view shows the operator toolbar and hides the small-icon strip. The
                        // compact button keeps whatever visibility it already had.
                        tsOpCallControl.Visible = true;
                        if (bModeChange)
                        {
                            if (CallOption == "Talking")
                            {
                                CallOption = "Talking";
                            }
                        }

                        tsSmallIcon.Visible = false;

                        //shows the call control for a conference call
                        if (m_ConfGroupID != 0)
                        {
                            // Same conference restriction as icon view, but matched against the
                            // list toolbar's button names.
                            foreach (ToolStripButton btn in tsOpCallControl.Items)
                            {
                                if (!btn.Name.Equals("tsStartChat") && !btn.Name.Equals("tsHangUp"))
                                {
                                    if (btn.Visible)
                                        btn.Visible = false;
                                }
                            }

                            btnCompact.Visible = false;
                            DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(CallID) as DataRow;
                            lblCallFor.Text = row["dcConfGroupName"].ToString();
                            if (!string.IsNullOrEmpty(lblCallFor.Text))
                            {
                                if (lblCallFor.Visible == false)
                                {
                                    lblCallFor.Visible = true;
                                    callFor.Visible = true;
                                }
                            }
                            row.CancelEdit();
                            row = null;
                        }
                        #endregion
                        break;
                }
            }
        }

        #endregion

        #region Compact Button Display

        /// <summary>
        /// Picks which image the compact button shows.
        /// </summary>
        public enum CallControlMode { Compact, Expand };

        /// <summary>
        /// Changes the image only in list view. In icon view the button is hidden, so the image is
        /// left as it is.
        /// </summary>
        private void CompactButtonImage(CallControlMode mode)
        {
            if (CClsCallControl.GetCallControlInstance().CallControlDisplay == CEnum.CAContactLstDisp.OP_LIST_VIEW)
            {
                switch (mode)
                {
                    case CallControlMode.Compact:
                        this.btnCompact.Image = global::CA.Properties.Resources.compact2a_hide;
                        break;
                    case CallControlMode.Expand:
                        this.btnCompact.Image = global::CA.Properties.Resources.compact2a_expand;
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only. Setting true shows the button only in list view. Setting false, or any other
        /// view, hides it.
        /// </summary>
        private bool CompactButtonVisibility
        {
            set
            {
                if (value && CClsCallControl.GetCallControlInstance().CallControlDisplay == CEnum.CAContactLstDisp.OP_LIST_VIEW)
                {
                    btnCompact.Visible = value;
                }
                else
                {
                    btnCompact.Visible = false;
                }
            }
        }

        #endregion       

        #region MouseOverEvent for ToolTip
        private void CallItem_MouseEnter(object sender, EventArgs e)
        {
            // Exact type match, so a subclass of ToolStripButton is ignored.
            if (sender.GetType().Equals(typeof(ToolStripButton)))
            {
                ToolStripButton btnTsb = (ToolStripButton)sender;
                // The tooltip is always attached to tsSmallIcon, even for a button on another
                // strip. ToolTipText is used when AutoToolTip is on, otherwise the button text.
                this.ttips_button.SetToolTip(tsSmallIcon, btnTsb.AutoToolTip ? btnTsb.ToolTipText : btnTsb.Text);
            }
        }
        #endregion

        private void CCallControl_GotFocus(object sender, EventArgs e)
        {
            // Clears every tooltip set through ttips_button, including the one placed by
            // CallItem_MouseEnter.
            this.ttips_button.RemoveAll();
        }

        #region Conf
        /// <summary>
        /// Returns true only after a stop request is sent, which happens when either view's record
        /// button shows the stop label. Otherwise, or on an exception, it returns false.
        /// </summary>
        public bool CheckAndStop2WayRec()
        {
            try
            {
                // A record button showing the stop label is the only sign of recording this method
                // checks. Both toolbars are checked so it works in either view.
                if (this.tsRecordVM.Text == CA.Main.CConstant.GetInstance.TS_STOPRECORDVM || this.tsb_recordVM.Text == CA.Main.CConstant.GetInstance.TS_STOPRECORDVM)
                {
                    //if in 2 way rec mode, then will come here. stop the rec.
                    CClientEngineClientIF.TwoWayRec(CDataBuffer.strExt, this.CallID, this.GetVMGroupNumber);
                    // The same TwoWayRec call is used to stop recording here, with the voice-mail
                    // group chosen by GetVMGroupNumber.
                    LoggerIF.CDebugLog.writeInfo("[CCallControl-CheckAndStop2WayRec] Stop 2WayRec of call ID=" + this.CallID);
                    return true;
                }
            }
            catch (Exception exc)
            {
                LoggerIF.CErrorLog.writeError("[CCallControl-CheckAndStop2WayRec]" + exc.Message.ToString());
            }
            return false;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues itself with BeginInvoke and
        /// returns before the update has run.
        /// </summary>
        public void UpdateCallFor()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(UpdateCallFor));
            }
            else
            {
                if (m_ConfGroupID != 0)
                {
                    DataRow row = CClsCallControl.dtblActiveCall.Rows.Find(CallID) as DataRow;
                    // Assumes the active-call table still has a row for this CallID.
                    lblCallFor.Text = row["dcConfGroupName"].ToString();
                    // Adds the default-room prefix only when it is missing, so repeated calls do
                    // not stack it.
                    if (!this.callFor.Text.Trim().StartsWith(CConstant.GetInstance.CONF_DEFAULT_ROOM))
                    {
                        this.callFor.Text = CConstant.GetInstance.CONF_DEFAULT_ROOM + ":";
                    }
                    if (!string.IsNullOrEmpty(lblCallFor.Text))
                    {
                        if (lblCallFor.Visible == false)
                        {
                            lblCallFor.Visible = true;
                            callFor.Visible = true;
                        }
                    }

                    //update button visibility
                    RestructureUIForConference();
                }
            }
        }

        /// <summary>
        /// Hides all buttons except chat and hang-up on both toolbars, whichever view is active.
        /// This way a later view switch still shows the reduced conference set.
        /// </summary>
        private void RestructureUIForConference()
        {
            foreach (ToolStripButton btn in tsSmallIcon.Items)
            {
                if (!btn.Name.Equals("tsb_startChat") && !btn.Name.Equals("tsb_hangup"))
                {
                    if (btn.Visible)
                        btn.Visible = false;
                }
            }

            foreach (ToolStripButton btn in tsOpCallControl.Items)
            {
                if (!btn.Name.Equals("tsStartChat") && !btn.Name.Equals("tsHangUp"))
                {
                    if (btn.Visible)
                        btn.Visible = false;
                }
            }

            btnCompact.Visible = false;

        }

        /// <summary>
        /// Marshals to the UI thread through the stored delegate and returns at once when off that
        /// thread. m_FlowStatus is updated only on the UI thread.
        /// </summary>
        public void UpdateConfGroupFlowStatus(CDataStrucMain.ConfFlowStatus flowStatus)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelUpdateConfGroupFlowStatus, flowStatus);

                return;
            }

            // The image is released before any new one is set. A status with no case below leaves
            // the picture box without a new image.
            m_FlowStatus = flowStatus;
            //close the icon and release memory before set image
            Release_pbCallStatusImage();

            switch (flowStatus)
            {
                case CDataStrucMain.ConfFlowStatus.CONF_FLOW_STATUS_CONNECTED:
                    this.pbCallStatus.Image = global::CA.Properties.Resources.MakeConference;
                    break;
                case CDataStrucMain.ConfFlowStatus.CONF_FLOW_STATUS_ON_HOLD:
                    this.pbCallStatus.Image = global::CA.Properties.Resources.ico_onHold;
                    break;
                case CDataStrucMain.ConfFlowStatus.CONF_FLOW_STATUS_TALKING:
                    this.pbCallStatus.Image = global::CA.Properties.Resources.mic2;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Chooses the voice-mail group for a two-way recording request. It uses this window's own
        /// VMGroupNumber when CDataBuffer.b2WayRec is set, and otherwise the group from the shared
        /// call-control instance.
        /// </summary>
        private string GetVMGroupNumber
        {
            get
            {
                if (CDataBuffer.b2WayRec)
                {
                    return this.VMGroupNumber;
                }
                else
                {
                    return CClsCallControl.GetCallControlInstance().GetVMGroup();
                }
            }
        }

        /// <summary>
        /// Recording is checked before listen-in. If a recording stop was sent, listen-in is not
        /// checked and the result is false. The result is true only when a listen-in clear request
        /// was issued.
        /// </summary>
        public bool CheckPreCondition(bool b2WayRec, bool bListenIn, CCallControl.StCallControlReqAfterListenInParam st)
        {
            if (b2WayRec)
            {
                if (this.CheckAndStop2WayRec())
                {
                    return false;
                }
            }

            if (bListenIn)
            {
                return this.CheckAndStopListenIn(st);
            }

            return false;
        }

        /// <summary>
        /// Packs a call request into the struct that CheckAndStopListenIn stores. The enum is kept
        /// as its int value.
        /// </summary>
        public static StCallControlReqAfterListenInParam SetPreCondition(CEnum.RQ_CALL CallRequest, string strCallId, string strCallerId, int iParkDeviceNum, string strVMTransferDest)
        {
            return new StCallControlReqAfterListenInParam()
            {
                iCallRequest = (int)CallRequest,
                strCallId = strCallId,
                strCallerId = strCallerId,
                iParkDevice = iParkDeviceNum,
                strVMTransferDest = strVMTransferDest
            };
        }


        /// <summary>
        /// Clear listen in connection
        /// </summary>
        public bool CheckAndStopListenIn(CCallControl.StCallControlReqAfterListenInParam st)
        {
            // Both device forms start empty and zero. Only one of them is filled in before
            // ClearConnection.
            int iMonitorDevice = 0;
            int iRes = 0;
            string strDev = string.Empty;
            // An empty monitoring device means there is no listen-in to clear, so the method
            // returns false without calling the engine.
            if (!string.IsNullOrEmpty(strDev = CClsCallControl.GetMonitoringDevice()))
            {
                // The "N" check is made on the stored listen-in parameters, not on strDev. When it
                // matches, the device is sent as a number and the string is cleared. Otherwise the
                // device goes as a string and the number stays 0. If the parse fails, the number
                // stays 0.
                if (((CDataBuffer.StIsListenInParam)CDataBuffer.pIsListenIn.Second).strMonitoringDevice.StartsWith("N"))// is notify connection or not
                {
                    int.TryParse(strDev, out iMonitorDevice);
                    strDev = string.Empty;
                }

                // iRes receives the engine's result code through ref.
                CClientEngineClientIF.ClearConnection(strDev, iMonitorDevice, st.strCallId, ref iRes);

                pClearListenIn.First = iRes;
                // Stores the result code and the request together in pClearListenIn, which this
                // class keeps.
                pClearListenIn.Second = st;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only for the call marked as the failed conference: "Busy" and "COBusy" become "NotValid"
        /// and the caller labels are blanked. Example: "COBusy" on that call returns "NotValid",
        /// while "Busy" on any other call comes back unchanged.
        /// </summary>
        private string GetCurrentState(string callState)
        {
            string strState = callState;
            if (CallID.Equals(CDataBuffer.m_ConferenceData.IsShowConfFailedID))
            {
                if (strState.Equals("Busy") || strState.Equals("COBusy"))
                {
                    strState = "NotValid";
                    lblContactName.Text = "";
                    lblCallExtension.Text = "";
                    lblDirectIn.Text = "";
                    lblCallFor.Text = "";
                    lblCOLine.Text = "";
                }
            }
            return strState;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
