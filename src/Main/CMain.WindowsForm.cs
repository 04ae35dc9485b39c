/*
 * Handles the main form's window-level behaviour: bringing it back from the tray or from
 * minimized, sending console button clicks to the matching call control, and recomputing the
 * Retrieve, Split and Transfer button states from the shared active-call table. It also intercepts
 * Windows messages (restore, suspend and resume, session end, system commands, the softphone
 * handle), localizes the menu text, turns the function-list table into server records, handles
 * contact-profile responses, and switches between the normal and left-window console layouts. The
 * call controls live in htActiveCalls and htIncomingCalls, keyed by extension number. Most
 * settings are read from and written to the static CDataBuffer. LocationChanged records the window
 * position in m_windowLeftLoc and m_windowTopLoc, and LeftWindowMode later shifts that position by
 * the ICD panel width.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LoggerIF;
using System.Drawing;
using Components.CCustomItems;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Data;
using System.Linq;
namespace CA.Main
{
    public partial class CMain
    {
        #region UI Layout

        #region CA UI Event
        /// <summary>
        /// Brings the main window to the front
        /// </summary>
        /// <param name="sender"> Object sender</param>
        /// <param name="e"> Event </param>
        private void MainScreen_Event(object sender, EventArgs e)
        {
            // Any exception is logged and swallowed, so this event handler never passes an error
            // up to whatever raised the event.
            try
            {
                // In tray mode the form is hidden and only the notify icon shows, so this reverses
                // that state. The redraw timer is stopped only when it exists and is still
                // running.
                if (this.bMinimizetoSysTray)
                {
                    this.Visible = true;
                    this.newNotifyIcon.Visible = false;

                    if (this.timerRedrawNotIcon != null && this.timerRedrawNotIcon.Enabled)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain] MainScreen_Event : newNotifyIcon = " + newNotifyIcon.Visible);
                        LoggerIF.CDebugLog.writeInfo("[CMain] MainScreen_Event : timerRedrawNotIcon.Stop");
                        this.timerRedrawNotIcon.Stop();
                    }
                }

                // The window is restored before the Show and Activate calls below, so a minimized
                // window is not shown while still iconic.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    RestoreWindowState();
                }

                // Setting TopMost and then clearing it pushes the window above other applications'
                // windows once. After that it can be covered again like a normal window.
                this.TopMost = true;
                this.Show();
                this.Activate();
                // Focus is attempted only when CanFocus is true. A form that is hidden or disabled
                // cannot take focus.
                if (this.CanFocus == true)
                {
                    this.Focus();
                }
                this.TopMost = false;
                this.BringToFront();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain - MainScreen_Event] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Asks myCA to refresh the missed-call display using the Normal value of CssInfo, passed
        /// as an int. The contact-list handler below passes the Contact value instead.
        /// </summary>
        private void UpdateMissCall_Event(object sender, EventArgs e)
        {
            myCA.UpdateMissedCall((int)CssInfo.Normal);
        }

        /// <summary>
        /// Updates the missed call display of the contact list
        /// </summary>
        /// <param name="sender"> Object sender</param>
        /// <param name="e"> Event </param>
        private void UpdateContactListMissedCall_Event(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            myCA.UpdateMissedCall((int)CssInfo.Contact);
        }

        #endregion

        #region UI function
        /// <summary>
        /// Handles the console button click events
        /// </summary>
        /// <param name="sender"> Object sender</param>
        /// <param name="e"> Event </param>
        private void myConsole_buttonClicked_Event(object sender, Components.CCustomItems.EventArgs<string, string> e)
        {
            ///02092019 Bug#55997
            ///To perform transfer, conference and retrieve button on call control, 
            ///Value1 = extnum of the current callcontrol, Value2 = "Incoming" means it is called from incomingcallscreen
            ///Value2 = "Normal" or "Hold" means it is from callcontrol

            try
            {
                // The lookup is by e.Value1 and is guarded with ContainsKey, so a click for an
                // extension that has no open control is ignored silently. The original sender is
                // passed on, so the call control's click handler receives the same button object.
                if (e.Value2.ToString() == "Incoming")
                {
                    if (htIncomingCalls.ContainsKey(e.Value1))
                    {
                        ((CallControl.CCallControl_IncomingCall)htIncomingCalls[e.Value1]).tsArrCallFunction_Click(sender, new EventArgs());
                    }
                }
                else
                {
                    if (htActiveCalls.ContainsKey(e.Value1))
                    {
                        ((CallControl.CCallControl)htActiveCalls[e.Value1]).CallFunction_Click(sender, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed cast or handler error is logged here, and nothing is performed for that
                // click.
                CErrorLog.writeError("[CMain][myConsole_buttonClicked_Event]" + ex.Message);
            }
        }

        /// <summary>
        /// Walks every row of the shared active-call table. For each row whose dcCallState is
        /// "Hold", it decides whether Retrieve may be enabled for that held call. It then sets the
        /// button on the call control, raises its status-changed event, and mirrors the result to
        /// the console when one exists. Micom and UTAPI ports use a stricter rule set than the
        /// other port types. Throughout, a non-empty result from FindSpecificCallType is treated as
        /// "a call in that state exists".
        /// </summary>
        public void UpdateRetrieveButton()
        {
            try
            {
                if (CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Count > 0)
                {
                    foreach (DataRow dr in CA.CallControl.CClsCallControl.dtblActiveCall.Rows)
                    {
                        if (dr["dcCallState"].ToString().Equals("Hold"))
                        {
                            // The row's "id" value is the extension number and the key into
                            // htActiveCalls. The lookups below index the table directly without a
                            // ContainsKey check.
                            string extNum = dr["id"].ToString();
                            if (CDataBuffer.Port_Type == CDataStrucMain.PortType.Micom || CDataBuffer.Port_Type == CDataStrucMain.PortType.UTAPI)
                            {
                                //micom case
                                bool isEnabled = false;
                                // Rule (1): a consultation hold with an empty conference list and
                                // a talking call is not retrievable.
                                if (dr["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()) //(1)
                                    && CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0
                                    && !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Talking")))
                                {
                                    isEnabled = false;
                                }
                                else if (CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count > 0
                                    && !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Ringing")))
                                {
                                    isEnabled = false;
                                }
                                else
                                {
                                    // The dcUTHoldType column is unboxed straight to
                                    // CEnum.UTHoldType. A hold made by CA is blocked while any
                                    // call is ringing, conferenced, busy, CO-busy, DND or not
                                    // valid. Talking is not in this list.
                                    if (((CEnum.UTHoldType)dr["dcUTHoldType"]).Equals(CEnum.UTHoldType.NormalHoldByCA)
                                        && (!String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Ringing")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Conferenced")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Busy")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("COBusy")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("DND")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("NotValid"))))
                                    {
                                        //(2)(3)(4)(5)(6)(7)
                                        isEnabled = false;
                                    }
                                    else if (((CEnum.UTHoldType)dr["dcUTHoldType"]).Equals(CEnum.UTHoldType.Unknown)
                                        && CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count == 0
                                        && (!String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Ringing")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Busy")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("COBusy")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("DND")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Talking")) ||
                                            !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("NotValid"))))
                                    {
                                        //(2)(3)(4)(5)(6)(7)
                                        isEnabled = false;
                                    }
                                    ///this is for TransferRinging. But it is possible that Conferenced also exist (eg. Sub11 →730 Conferenced, 690 onHold by CA, Go to Main5, TransferRinging to 690).
                                    ///progress can be continued if Conferenced is exist.
                                    else if (((CEnum.UTHoldType)dr["dcUTHoldType"]).Equals(CEnum.UTHoldType.Unknown)
                                        && !String.IsNullOrEmpty(CA.CallControl.CClsCallControl.FindSpecificCallType("Conferenced")))
                                    {
                                        // Reached only when no earlier test matched, so an Unknown
                                        // hold is still disabled whenever any conferenced call
                                        // exists.
                                        isEnabled = false;
                                    }
                                    else
                                    {
                                        // Example: a CA hold that is not a consultation, with only
                                        // a Talking call present and no ringing call, passes every
                                        // test above and ends here with Retrieve enabled.
                                        isEnabled = true;
                                    }
                                }

                                ((CallControl.CCallControl)htActiveCalls[extNum]).UpdateCallControlButton
                                    (CEnum.CallButton.Retrieve, isEnabled);
                                ((CallControl.CCallControl)htActiveCalls[extNum]).InvokeCallStatusChangedEvent();
                                // The console mirror is skipped when no console object is set. The
                                // call control itself has already been updated.
                                if (myConsole != null)
                                {
                                    myConsole.UpdateHoldCall(extNum, isEnabled);
                                }
                            }
                            else
                            {
                                //mpc case
                                if (dr["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()))
                                {
                                    ((CallControl.CCallControl)htActiveCalls[extNum]).UpdateCallControlButton
                                        (CEnum.CallButton.Retrieve, true);
                                    // On the other port types a consultation hold is always
                                    // retrievable, whatever other calls exist.
                                    if (myConsole != null)
                                    {
                                        myConsole.UpdateHoldCall(extNum, true);
                                    }
                                }
                                else if ((!CA.CallControl.CClsCallControl.FindSpecificCallType("Ringing").Equals("") ||
                                    !CA.CallControl.CClsCallControl.FindSpecificCallType("Conferenced").Equals("") ||
                                    !CA.CallControl.CClsCallControl.FindSpecificCallType("Busy").Equals("") ||
                                    !CA.CallControl.CClsCallControl.FindSpecificCallType("COBusy").Equals("") ||
                                    !CA.CallControl.CClsCallControl.FindSpecificCallType("DND").Equals("") ||
                                    !CA.CallControl.CClsCallControl.FindSpecificCallType("NotValid").Equals("")))
                                {

                                    ((CallControl.CCallControl)htActiveCalls[extNum]).UpdateCallControlButton
                                        (CEnum.CallButton.Retrieve, false);
                                    // A ringing, conferenced, busy, CO-busy, DND or not-valid call
                                    // blocks retrieval here. A talking call alone does not, so
                                    // Retrieve stays enabled next to an ongoing conversation.
                                    if (myConsole != null)
                                    {
                                        myConsole.UpdateHoldCall(extNum, false);
                                    }
                                }
                                else
                                {
                                    ((CallControl.CCallControl)htActiveCalls[extNum]).UpdateCallControlButton
                                        (CEnum.CallButton.Retrieve, true);
                                    // No blocking call state exists, so Retrieve is enabled on
                                    // both the call control and the console.
                                    if (myConsole != null)
                                    {
                                        myConsole.UpdateHoldCall(extNum, true);
                                    }
                                }
                                ((CallControl.CCallControl)htActiveCalls[extNum]).InvokeCallStatusChangedEvent();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception on any row ends the loop, so held rows after it keep their previous
                // button state.
                CErrorLog.writeError("[CScreen - UpdateRetrieveButton] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the Split and Transfer state for the talking call. It depends on whether a hold is
        /// pending and on whether a conference exists.
        /// </summary>
        public void UpdateSplitCallButton()
        {
            string extNum = "";
            // With no pending hold there is nothing to split with, so Split is disabled on the
            // talking call's control and on the console. This only happens when a talking call
            // exists and has a control in htActiveCalls.
            if (!CA.CallControl.CClsCallControl.isExistHoldPending())
            {
                extNum = CA.CallControl.CClsCallControl.FindSpecificCallType("Talking");
                if (!extNum.Equals("") && htActiveCalls.ContainsKey(extNum))
                {
                    ((CallControl.CCallControl)htActiveCalls[extNum]).UpdateCallControlButton
                        (CEnum.CallButton.SplitCall, false);
                    ((CallControl.CCallControl)htActiveCalls[extNum]).InvokeCallStatusChangedEvent();
                    if (myConsole != null)
                    {
                        myConsole.UpdateSplitCall(extNum, false);
                    }
                }
            }
            else
            {
                // A hold is pending. Here only the console buttons are changed, and the call
                // control's own Split button is left as it was.
                extNum = CA.CallControl.CClsCallControl.FindSpecificCallType("Talking");
                if (!extNum.Equals(""))
                {
                    // While the conference list has entries, the console disables both Split and
                    // Transfer for the talking call.
                    if (CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Count > 0)
                    {
                        if (myConsole != null)
                        {
                            myConsole.UpdateSplitCall(extNum, false);
                            myConsole.UpdateTransferCall(extNum, false);
                        }
                    }
                    else
                    {
                        //[6630] Transfer button in Call control and Console is permanently disabled
                        if (myConsole != null)
                        {
                            // The control's strExtNum is checked with IsFromVM. Split is enabled
                            // only when that returns false, while Transfer is enabled in either
                            // case.
                            bool isFromVM = CA.CallControl.CClsCallControl.GetCallControlInstance().
                                IsFromVM(((CallControl.CCallControl)htActiveCalls[extNum]).strExtNum);
                            if (!isFromVM)
                                myConsole.UpdateSplitCall(extNum, true);

                            myConsole.UpdateTransferCall(extNum, true);
                        }
                    }
                }
            }
        }


        #endregion

        #region Windows From Events

        #region Window Event: WndProc

        /// <summary>
        /// Custom and power messages are handled before base.WndProc. The system-command check runs
        /// after it, so it sees the window state the default handling has just produced.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {

                // WM_CARESTORE is this application's own restore message. It brings the window
                // back from the tray.
                if (m.Msg == WM_CARESTORE)
                {
                    restoreFromSysTray();
                    LoggerIF.CDebugLog.writeInfo("[Main - WM_CARESTORE] CA is restored.");
                }

                // Suspend is only logged. On resume, a logout without dispose is started unless a
                // LAN reconnection is already running. bRecoverFromSuspend marks that this logout
                // came from a resume.
                if (m.Msg == WM_POWERBROADCAST)
                {

                    if ((int)m.WParam == PBT_APMSUSPEND)
                    {
                        //machine suspending
                        LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMSUSPEND] PC is suspended.");
                    }
                    else if ((int)m.WParam == PBT_APMRESUMESUSPEND)
                    {
                        LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] PC Resume from suspend.");

                        // The guard keeps a resume from starting a second reconnection on top of
                        // one that LAN monitoring has already begun.
                        if (!bIsLANReconnectionStarted)
                        {
                            LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] CALogout is called.");

                            /// CALogout will be called after LANMonitor reconnect RSPManager to server

                            bRecoverFromSuspend = true;

                            CA.Logout.CLogout.CALogoutNonDispose();
                        }
                        else
                        {
                            LoggerIF.CDebugLog.writeInfo("[Main - PBT_APMRESUMESUSPEND] Dummy Reconnection not started. Another Reconnection is in progress.");
                        }
                    }
                }

                if (m.Msg == WM_QUERYENDSESSION)
                {
                    // Only a flag is set here. The message still goes to base.WndProc, so the
                    // default handling decides the reply to the session-end query.
                    bIsShuttingDown = true;
                }

                // Default processing happens here. This lets a maximize or restore command change
                // WindowState before the checks below read it.
                base.WndProc(ref m);

                if (m.Msg == WM_SYSCOMMAND)
                {
                    // Minimize returns right after default handling. Every other system command
                    // that leaves the window non-normal clears m_bSaveClientSize. Example: after
                    // SC_MAXIMIZE the state is Maximized, so the flag becomes false. Nothing here
                    // ever sets it back to true.
                    if ((int)(m.WParam) == SC_MINIMIZE)
                    {
                        return;
                    }
                    else
                    {
                        if (WindowState != FormWindowState.Normal)
                        {
                            //if the window is not in normal state, forbid saving window client size.
                            m_bSaveClientSize = false;
                        }
                    }
                }

                // When the message id equals the one held by CSoftphoneHandler, WParam carries a
                // sub-command. Only CURRENT_HANDLE is acted on: its LParam is stored as the
                // softphone window handle. Other values are ignored.
                if (CA.Softphone.CSoftphoneHandler.uCAWM_SOFTPHONECOMM.Equals(m.Msg))
                {
                    //softphone msg handle, for CA start up sequence
                    int nCaWParam = m.WParam.ToInt32();

                    switch (nCaWParam)
                    {
                        case (int)CEnum.SPWParamForCAMsg.CURRENT_HANDLE:
                            CA.Softphone.CSoftphoneHandler.softphoneWndId = m.LParam;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and base.WndProc may not have run if the failure came
                // before it.
                CErrorLog.writeError("[CMain WndProc] " + ex.Message);
            }
        }

        #endregion

        #region Window Event: INIT LANGUAGE

        /// <summary>
        /// base.InitLanguage runs first, then each menu item takes its text from the CConstant
        /// singleton. Calling this again after a language change therefore relabels every item set
        /// here.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            dialToolStripMenuItem.Text = CConstant.GetInstance.MB_DIAL;
            speedDialToolStripMenuItem.Text = CConstant.GetInstance.MB_SPEEDDIAL;
            lDAPLinkToolStripMenuItem.Text = CConstant.GetInstance.MB_LDAPLINK;
            copyDialToolStripMenuItem.Text = CConstant.GetInstance.MB_CALLCLIPBOARD;
            historyToolStripMenuItem.Text = CConstant.GetInstance.MB_HISTORY;
            allCallsToolStripMenuItem.Text = CConstant.GetInstance.MB_ALLCALL;
            incomingMissedCallsToolStripMenuItem.Text = CConstant.GetInstance.MB_INCOMINGMISSEDCALL;
            incomingReceivedCallsToolStripMenuItem.Text = CConstant.GetInstance.MB_INCOMINGRECEIVEDCALL;
            outgoingAnsweredCallsToolStripMenuItem.Text = CConstant.GetInstance.MB_OUTGOINGANSWEREDCALL;
            outgoingUnansweredCallsToolStripMenuItem.Text = CConstant.GetInstance.MB_OUTGOINGUNANSWEREDCALL;
            goToToolStripMenuItem.Text = CConstant.GetInstance.MB_GOTO;
            tsmOptions.Text = CConstant.GetInstance.MB_OPTION;
            functionKeysToolStripMenuItem.Text = CConstant.GetInstance.MB_FUNCTIONKEYS;
            // The outside-line menu only applies in console and console-trial modes. In other
            // modes it is blanked and hidden.
            if ((CDataBuffer.CurrentCAMode == CEnum.CAMode.console) ||
                (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial))
                outsideLineToolStripMenuItem.Text = CConstant.GetInstance.OLG_OUTSIDELINEGROUPONMENUSTRIP;
            else
            {
                outsideLineToolStripMenuItem.Text = "";
                outsideLineToolStripMenuItem.Visible = false;
            }
            // Whether the extension-setting menu shows depends on the buffered feature flag.
            UpdateExtSettingToolStripMenu(CDataBuffer.IsExtSettingFeatureExist);

            restoreToolStripMenuItem.Text = CConstant.GetInstance.ST_SHOW;
            exitToolStripMenuItem.Text = CConstant.GetInstance.ST_EXIT;
            conferenceToolStripMenuItem.Text = CConstant.GetInstance.MB_CONFERENCE;
        }
        #endregion

        #endregion

        #region Communication Assistant Component
        #region Function List
        /// <summary>
        /// Converts each function-list row into a CAFunction record. It then stores the table in
        /// CDataBuffer, optionally reports the active function, and sends the whole list to the
        /// server. If the send fails, the buffered table is restored from a copy of
        /// currentFunctList and the keyword function list is rolled back.
        /// </summary>
        public static void SaveFunctionListToServer(DataTable dtblFunctList, bool boSetActiveFunction)
        {
            List<CDataStrucServerInfor.CAFunction> listCAFunction = new List<CDataStrucServerInfor.CAFunction>();

            CDataStrucServerInfor.CAFunction caFunction;

            foreach (DataRow dr in dtblFunctList.Rows)
            {
                caFunction = new CDataStrucServerInfor.CAFunction();

                // Columns are read by name. The direct (int) and (bool) casts need the stored
                // values to be exactly those types, so a DBNull or a differently typed value
                // throws InvalidCastException.
                caFunction.functionName = dr["FN_Name"].ToString();
                caFunction.absentMsgType = (int)dr["AM_Mode"];
                caFunction.absentMessage = dr["AM_Message"].ToString();
                caFunction.changeForward = (bool)dr["FD_Mode"];
                caFunction.forwardingTypeExt = (int)dr["External_Mode"];
                caFunction.forwardDnExt = dr["External_Number"].ToString();
                caFunction.forwardingTypeInt = (int)dr["Internal_Mode"];
                caFunction.forwardDnInt = dr["Internal_Number"].ToString();
                caFunction.featureNumberSet = (bool)dr["FN_Mode"];
                caFunction.featureNumber = dr["FN_Number"].ToString();
                caFunction.locationNo = (int)dr["Sequence"];

                //Contact Availability Settings
                caFunction.blPHomeAvailable = (bool)dr["ChkBox_P_Home"];
                caFunction.blPMobileAvailable = (bool)dr["ChkBox_P_Mobile"];
                caFunction.blPOfficeAvailable = (bool)dr["ChkBox_P_Office"];
                caFunction.blPSecretaryAvailable = (bool)dr["ChkBox_P_Sctry"];
                caFunction.blChatAvailable = (bool)dr["ChkBox_P_Chat"];
                
                // An External_Mode of -1 means no external forwarding. The flag is cleared, the
                // number is emptied, and the type is replaced with a fixed value before sending.
                if (caFunction.forwardingTypeExt == -1)
                {
                    caFunction.blforwardingTypeExt = false;
                    caFunction.forwardDnExt = "";
                    caFunction.forwardingTypeExt = 8;
                }
                else
                {
                    caFunction.blforwardingTypeExt = (string.IsNullOrEmpty(caFunction.forwardingTypeExt.ToString())) ? false : true;
                }

                // The internal side follows the same rule as the external one, with its own fixed
                // replacement value.
                if (caFunction.forwardingTypeInt == -1)
                {
                    caFunction.blforwardingTypeInt = false;
                    caFunction.forwardDnInt = "";
                    caFunction.forwardingTypeInt = 7;
                }
                else
                {
                    caFunction.blforwardingTypeInt = (string.IsNullOrEmpty(caFunction.forwardingTypeInt.ToString())) ? false : true;
                    
                }

                //[6593] if the external and internal forward mode is same, then set forBothCalls to true. else set it to false.
                CDataStrucMain.ExtFwdDNDType extType = (CDataStrucMain.ExtFwdDNDType)((int)dr["External_Mode"]);
                // Both modes are read again from the row rather than from caFunction, because the
                // fields above may already have had -1 replaced. The -1 pair below still matches
                // this way.
                CDataStrucMain.IntFwdDNDType intType = (CDataStrucMain.IntFwdDNDType)((int)dr["Internal_Mode"]);
                // forBothCalls is true only when forwarding change is on, both modes are the same
                // pair from this list, and both numbers match as text. Example: both modes are -1
                // and both numbers are "" with FD_Mode true, which gives true.
                if (caFunction.changeForward &&
                    (((extType == CDataStrucMain.ExtFwdDNDType.CFUOnly) && (intType == CDataStrucMain.IntFwdDNDType.CFUOnly)) ||
                    ((extType == CDataStrucMain.ExtFwdDNDType.CFUOff) && (intType == CDataStrucMain.IntFwdDNDType.CFUOff)) ||
                    ((extType == CDataStrucMain.ExtFwdDNDType.DNDAloneOn_FLLinktoCFU) && (intType == CDataStrucMain.IntFwdDNDType.DNDAloneOn_FLLinktoCFU)) ||
                    ((extType == CDataStrucMain.ExtFwdDNDType.DNDAloneOff_FLLinktoCFU) && (intType == CDataStrucMain.IntFwdDNDType.DNDAloneOff_FLLinktoCFU)) ||
                    ((extType == CDataStrucMain.ExtFwdDNDType.CFBOnly) && (intType == CDataStrucMain.IntFwdDNDType.CFBOnly)) ||
                    ((extType == CDataStrucMain.ExtFwdDNDType.CFBOff) && (intType == CDataStrucMain.IntFwdDNDType.CFBOff)) ||
                    ((extType == (CDataStrucMain.ExtFwdDNDType)(-1)) && (intType == (CDataStrucMain.IntFwdDNDType)(-1)))))
                {
                    if (dr["Internal_Number"].ToString() == dr["External_Number"].ToString())
                        caFunction.forBothCalls = true;
                    else
                        caFunction.forBothCalls = false;
                }
                else
                {
                    caFunction.forBothCalls = false;
                }

                // Each presence flag is true when its text is non-empty. The change-forward,
                // feature-number-set and both-calls flags are always sent as true.
                caFunction.blabsentMessage = (string.IsNullOrEmpty(caFunction.absentMessage)) ? false : true;
                caFunction.blfeatureNumber = (string.IsNullOrEmpty(caFunction.featureNumber)) ? false : true;
                caFunction.blforwardDnExt = (string.IsNullOrEmpty(caFunction.forwardDnExt)) ? false : true;
                caFunction.blforwardDnInt = (string.IsNullOrEmpty(caFunction.forwardDnInt)) ? false : true;
                caFunction.blchangeForward = true;
                caFunction.blfeatureNumberSet = true;
                caFunction.blforBothCalls = true;

                //UMMode and UMNumber
                bool blUMMode = false;
                // TryParse yields false or 0 when the text cannot be parsed. For example, an empty
                // UM_Number sends 0.
                bool.TryParse(dr["UM_Mode"].ToString(), out blUMMode);
                caFunction.blUMMode = blUMMode;

                int umNumber = 0;
                int.TryParse(dr["UM_Number"].ToString(), out umNumber);
                caFunction.umPresenceNo = umNumber;


                listCAFunction.Add(caFunction);
            }

            // The new table becomes the buffered list before the server answers. A failed send
            // below overwrites it again.
            CDataBuffer.dtblFunctionList = dtblFunctList;

            if (boSetActiveFunction)
            {
                // Because a bool's text is "True", the filter becomes "Active = 'True'".
                string strBuilder = "Active = '";
                strBuilder += true;
                strBuilder += "'";

                DataRow[] drow = CDataBuffer.dtblFunctionList.Select(strBuilder);

                if (drow != null)
                {
                    if (drow.Length > 0)
                    {
                        // Only the first active row is reported, using its FN_Name and Sequence.
                        string functName = drow[0]["FN_Name"].ToString();
                        int locationNo = (int)drow[0]["Sequence"];
                        CClientEngineClientIF.SetCAServerFunctionName(CDataBuffer.strExt, functName, locationNo);
                    }
                }
            }

            // With zero rows the loop added nothing. The request then carries just this single
            // entry with location -1.
            if ((dtblFunctList==null) ||
                ((dtblFunctList!=null) && (dtblFunctList.Rows.Count==0)))
            {
                //force first preset updating, when server dont create default function list
                CDataStrucServerInfor.CAFunction cf = new CDataStrucServerInfor.CAFunction();
                cf.locationNo = -1;
                listCAFunction.Add(cf);
            }

            if (!CClientEngineClientIF.SetCAServerFunctionList(CDataBuffer.strExt, listCAFunction))
            {
                // Copy gives the buffer its own rows, so later edits do not change
                // currentFunctList.
                CDataBuffer.dtblFunctionList = CDataBuffer.currentFunctList.Copy();

                CA.Common.MsExchangeKeywordFunctionList.GetInstance().rollBackDataTable();
            }
        }
        #endregion 

        #region restriction
        /// <summary>
        /// blchangeSpeedial decides both the buffered restriction flag and whether the speed-dial
        /// menu is enabled, as opposites. The history view's restriction is refreshed in either
        /// case.
        /// </summary>
        private void UpdateSpeedDialRestriction(CDataStrucServerInfor.GetCAServerUserProfile userProfile)
        {
            if (!userProfile.blchangeSpeedial)
            {
                LoggerIF.CDebugLog.writeInfo("[CMain UpdateSpeedDialRestriction] - Speed dial restriction");

                CDataBuffer.boIsSpeedDialRestrict = true;
                speedDialToolStripMenuItem.Enabled = false;
            }
            else
            {
                CDataBuffer.boIsSpeedDialRestrict = false;
                speedDialToolStripMenuItem.Enabled = true;
            }

            myCA.UpdateHistorySpeedDialRestriction();

        }
        #endregion
        #endregion

        #region Communication Assistant Function

        #region Response

        /// <summary>
        /// Runs in order: reload the function list, refresh the preset manager, then apply the
        /// absent message from the event's list and flag. Last, it calls the presence handler with
        /// null arguments.
        /// </summary>
        public void UpdateFunctionList_Event(object sender, Components.CCustomItems.EventArgs<List<string>, bool> e)
        {
            //during reconnection, when update function list set active, ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer is not determined
            myCA.updateFunctionList();
            myCA.UpdateFunctionPresetManager();
            myCA.UpdateContactAbsentMsg(e.Value1, e.Value2);
            //plines not really updated from server, to update plines icon here
            this.PresenceController_PresenceStatusListUpdated(null, null);
        }

        /// <summary>
        /// null is passed, so myCA decides the icon on its own.
        /// </summary>
        public void UpdateActiveAbsentMsgIcon_Event(object sender, EventArgs e)
        {
            //refer to event at CFunctionList
            myCA.UpdateActiveAbsentMsgIcon(null);
        }

        public void UpdateContactAbsentMsg_Event(object sender, Components.CCustomItems.EventArgs<List<string>, bool> e)
        {
            myCA.UpdateContactAbsentMsg(e.Value1, e.Value2);
        }

        #region Dial request and call type queries
        /// <summary>
        /// Does nothing when myCA is not set. A null number becomes an empty string before the
        /// request is made.
        /// </summary>
        public void CATSP_MakeCallRequestDelegate(string m_DialNumber)
        {
            if (myCA != null)
            {
                if (m_DialNumber == null)
                {
                    m_DialNumber = String.Empty;
                }
                myCA.AutoTransferOrConfByOffhook(m_DialNumber, true, true, false);
            }
        }

        /// <summary>
        /// Returns the lowercase text "true" or "false" rather than a bool. Note this differs from
        /// bool.ToString, which gives "True".
        /// </summary>
        public string IsDialDigitCase(string strDialNumber)
        {
            bool resDigit = myCA.IsDialDigitCase(strDialNumber,true); 
            string res = "false";
            if (resDigit == true)
            {
                res = "true";
            }
            return res; 
        }

        /// <summary>
        /// Same string convention as above, based on IsFromVM for the caller number.
        /// </summary>
        public string IsVMCase(string strCallerNum)
        {
            bool res1 = CA.CallControl.CClsCallControl.GetCallControlInstance().IsFromVM(strCallerNum);
            string res = "false";
            if (res1 == true)
            {
                res = "true";
            }
            return res;
        }
        #endregion
        #region Response_GetCommonContactProfile
        public void Response_GetCommonContactProfile(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            try
            {
                
                // Success updates everything built from the profile. Response clears the pending
                // request and the my-contact view by passing null. Stop only lowers the export
                // counter. Other results are ignored.
                switch (result.reqResult)
                {
                    case CDataStrucMain.RequestCommonResult.Success:

                        #region for current network dept no extraction, for defining serach method (tree or plain)

                        try
                        {
                            // For the own server, the contact is found by primary key in the
                            // buffered list. Rows.Find needs a primary key on that table. A
                            // department number that cannot be parsed leaves lastNwkDeptNo at 0.
                            if(result.ascId == CDataStrucServerInfor.serverType.ownServer &&
                               CDataBuffer.g_dtServerComContactList != null)
                            {
                                DataRow drTmp = CDataBuffer.g_dtServerComContactList.Rows.Find(result.phoneOffice);
                                if (drTmp != null)
                                {
                                    int.TryParse(drTmp["nwkDepartmentNo"].ToString(), out CDataBuffer.lastNwkDeptNo);
                                    drTmp.CancelEdit();
                                }
                              
                            }
                            else if (result.ascId > CDataBuffer.OwnServerAscId)
                            {
                                DataRow drTmp = CScreen.SelectOwnOrNetworkComContact(result.phoneOffice, result.ascId);
                                if (drTmp != null)
                                {
                                    int.TryParse(drTmp["nwkDepartmentNo"].ToString(), out CDataBuffer.lastNwkDeptNo);
                                    drTmp.CancelEdit();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            // A failure in the department lookup is only logged, and the rest of
                            // the success handling still runs.
                            CErrorLog.writeError("[CMain - Response_GetCommonContactProfile ] " + exp.Message.ToString());
                        }
                        #endregion

                        // Only a profile for the user's own extension updates the my-contact
                        // options and the forward/DND menu.
                        if (result.phoneOffice == CDataBuffer.strExt)
                        {
                            myCA.Respond_OptionMyContact(result);
                            #region when changing common contact info will update the forward menu as well

                            DataRow dr = CDataBuffer.ownExtCommonContactDr;
                            if (dr != null)
                            {
                                // bool.Parse throws on any text other than True or False. The
                                // outer catch then skips every update that follows in this case.
                                bool blHome = bool.Parse(dr["blPHomeAvailable"].ToString());
                                bool blMobile = bool.Parse(dr["blPMobileAvailable"].ToString());
                                bool blSecretary = bool.Parse(dr["blPSecretaryAvailable"].ToString());

                                myCA.UpdateFwdDndMenuBasedOnContactAvailability(blHome, blMobile, blSecretary);
                            }
                            #endregion
                        }

                        // Every successful profile then updates the stored contact info, answers
                        // the request by its reqId, refreshes talking info, and notifies the
                        // phonebook search popup.
                        myCA.UpdateCommonContactInfo(result.phoneOffice, result);
                        myCA.Response_CommonContactInfo(result.reqId, result);
                        myCA.UpdateTalkingInfo(result);

                        //Notify the Phonebook Search Dashboard
                        myCA.cContactListPopup.respond(result, null);

                        break;
                    case CDataStrucMain.RequestCommonResult.Response:
                        myCA.Response_CommonContactInfo(result.reqId, null);
                        myCA.Respond_OptionMyContact(null);
                        break;
                    case CDataStrucMain.RequestCommonResult.Stop:
                        // Stop lowers iExportCounter by one with no lower bound.
                        CDataBuffer.iExportCounter--;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain- Response_GetCommonContactProfile]" + ex.Message.ToString());
            }
        }


        #endregion

        #endregion

        #region UI function

        /// <summary>
        /// Position and size are recorded only in the Normal state, so minimized or maximized
        /// positions never overwrite them. LeftWindowMode shifts from these recorded values.
        /// </summary>
        private void CMain_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                m_windowTopLoc = this.Location.Y;
                m_windowLeftLoc = this.Location.X;
            }

            if (WindowState == FormWindowState.Normal)
            {
                ptLastPosition.X = this.Location.X;
                ptLastPosition.Y = this.Location.Y;
                ptLastSize = this.Size;
            }
        }

        /// <summary>
        /// bIsChangeMode stays set while the layout switches, and LeftWindowMode clears it at the
        /// end. If the left window is currently hidden, the normal layout is restored; otherwise
        /// the console layout is entered.
        /// </summary>
        private void HideLeftWindowChanged_Event(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            bIsChangeMode = true;
            if (myCA.m_bIsHideLeftWindow)
            {
                LeftWindowMode(CEnum.CAMainUI.normal, e.Value1);

                //status bar changed, return focus back to  CScreen.
                ((CScreen)myCA).Focus();
            }
            else
            {
                LeftWindowMode(CEnum.CAMainUI.LeftWindow, e.Value1);
            }
        }

        /// <summary>
        /// Unlike MainScreen_Event this does not touch the tray icon. It only restores a minimized
        /// window, or else raises the visible one once.
        /// </summary>
        private void GetWindowState_Event(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                RestoreWindowState();
            }
            else
            {
                this.TopMost = true;
                this.Show();
                this.Focus();
                this.TopMost = false;
            }
        }
        #endregion

        #region Standalone function

        /// <summary>
        /// Switches between the normal layout and the console layout, which shows the ICD panel.
        /// The form is hidden during the switch and shown again afterwards.
        /// </summary>
        private void LeftWindowMode(CEnum.CAMainUI nextUIMode, int height)
        {
            try
            {
                //prevent form shining when switching the display mode
                if (Visible == true)
                {
                    Visible = false;
                }


                #region (Original) Main Screen Mode

                // Normal layout: the ICD panel is hidden. When m_bMoveWindow is set, the left edge
                // moves right by the panel width. Example: left 300 with a 200-wide panel gives
                // 500.
                if (nextUIMode == CEnum.CAMainUI.normal)
                {

                    AutoSize = false;
                    AutoSizeMode = AutoSizeMode.GrowOnly;
                    FormBorderStyle = FormBorderStyle.Sizable;
                    
                    pnl_ICD.Visible = false;

                    this.myCA.LoadMode(CEnum.CAMainUI.normal);

                    #region Other properties settings

                    if (m_bMoveWindow)
                    {
                        m_windowLeftLoc += this.pnl_ICD.Width;
                        Location = new Point(m_windowLeftLoc, m_windowTopLoc);
                    }

                    myCA.m_bIsHideLeftWindow = false;

                    #endregion
                }

                #endregion

                #region Console Screen Mode
                else
                {
                    AutoSize = false;
                    AutoSizeMode = AutoSizeMode.GrowOnly;
                    FormBorderStyle = FormBorderStyle.Sizable;

                    // Console layout: the left edge moves left by the panel width and is clamped
                    // at 0. Example: left 150 with a 200-wide panel gives -50, which becomes 0.
                    m_windowLeftLoc -= this.pnl_ICD.Width;

                    if (m_windowLeftLoc < 0)
                    {
                        m_windowLeftLoc = 0;
                    }
                    Location = new Point(m_windowLeftLoc, m_windowTopLoc);

                    // -1 marks a height not yet loaded, so it is read from the first app-info row.
                    // A stored 0 on a console, console-trial or supervisor account uses the
                    // CallLog height, but only when the primary monitor is no taller than
                    // m_HeightOfWindow.
                    if (iLastHeight == -1)
                    {
                        iLastHeight = (int)CDataBuffer.dtblAppInfo.Rows[0]["Y_Height"];
                        if (iLastHeight == 0)
                        {
                            Size _workingArea = SystemInformation.PrimaryMonitorSize;
                            if (_workingArea.Height <= m_HeightOfWindow)
                            {
                                if ((CA.Login.CLogin.CAUserMode == CEnum.CAMode.console)
                                    || (CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial)
                                    || (CA.Login.CLogin.CAUserMode == CEnum.CAMode.supervisor))
                                {
                                    iLastHeight = (int)CEnum.WindowResizeLEHeight.CallLog;
                                }
                            }
                        }
                    }

                    #region Other properties settings
                    pnl_ICD.Visible = true;
                    // The client width comes from LastWidthCalculation for the left-window layout,
                    // and the height from iLastHeight.
                    ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.LeftWindow), iLastHeight);

                    //Fixs size of the CA console
                    this.MinimumSize = fixedSizeForConsole;

                    myCA.m_bIsHideLeftWindow = true;

                    m_CACurrDisplayMode = CEnum.CAMainUI.LeftWindow;
                    #endregion
                }
                #endregion

                // The form is shown only after all layout properties are set. It is then
                // activated.
                Visible = true;
                this.Activate();

                //resize of screen will always call LEFT window mode. set this flag to console screen to show call log.
                if (myConsole != null)
                {
                    // The console keeps its own copy of the hide flag, so it is synced after every
                    // switch.
                    myConsole.m_bIsHideLeftWindow = myCA.m_bIsHideLeftWindow;
                }

                if (myCA.m_bIsHideLeftWindow)
                {
                    // In console layout with bNormalMode set, a form shorter than the fixed
                    // console size is raised to that height.
                    if (this.Height < fixedSizeForConsole.Height && 
                        myCA.bNormalMode)
                    {
                        this.Height = fixedSizeForConsole.Height;
                    }
                }

                // An exception before this point skips it, so bIsChangeMode stays set.
                bIsChangeMode = false;
                LoggerIF.CDebugLog.writeInfo("[LeftWindowMode] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CMain - LeftWindowMode] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Turning resizing on restores the maximize box and a sizable border. Turning it off only
        /// removes the maximize box and leaves the border style as it was.
        /// </summary>
        private void SetupDisplayResizeEnable(bool bAbleResize)
        {
            if (bAbleResize)
            {
                MaximizeBox = true;
                FormBorderStyle = FormBorderStyle.Sizable;
            }
            else
            {
                MaximizeBox = false;
            }
        }

        #endregion

        #endregion
        #endregion
    }
}
