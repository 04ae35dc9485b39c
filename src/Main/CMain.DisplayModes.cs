/*
 * Part of the main window class, covering function-name translation, LAN disconnection and PBX
 * acquisition failure, window closing, and switching between normal and compact display.
 * UpdateTranslatedFunction rewrites the six status rows of the shared function list through
 * GetTranslatedFunction, then saves them either to the server or to the local database. A
 * reconnection timer calls DisconnectedDisplay once, which closes the call, memo and conference
 * windows and records whether the function key bar was open. The compact and normal mode handlers
 * share iLastHeight, so the client height from normal mode is kept while compact mode is shown and
 * restored when normal mode returns.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CA;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using LoggerIF;


namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        /// <summary>
        /// Rows with Sequence 1 to 6 are the status functions; both their name and absent message
        /// are passed to GetTranslatedFunction, and each changed pair is collected for the absent
        /// message icon. Any exception stops the loop and is only logged, so rows handled before
        /// the failure keep their new text.
        /// </summary>
        public static void UpdateTranslatedFunction()
        {
            try
            {
                // Holds the translated names, plus each message that is not empty, for rows whose
                // text changed; the absent message icon uses it only in non-server mode.
                List<string> changedFunctionLst = new List<string>();

                // Never reset inside the loop, so after the first changed row every later row with
                // Sequence 1 to 6 is also written through FunctionList, and the final save runs if
                // any row changed.
                bool boIsFunctionExist = false;
                for (int i = 0, j = CDataBuffer.dtblFunctionList.Rows.Count; i < j; i++)
                {
                    // int.Parse and the int cast below throw if the cell holds no number or
                    // Sequence is not boxed as an int; the outer catch then ends the whole update.
                    int id = int.Parse(CDataBuffer.dtblFunctionList.Rows[i]["ID"].ToString());
                    
                    int num = (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"];
                    if (num > 0 && num < 7)
                    {
                        string str = CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"].ToString();
                        string strAbsent = CDataBuffer.dtblFunctionList.Rows[i]["AM_Message"].ToString();
                        string fn = GetTranslatedFunction(CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"].ToString(), num);
                        string msg = GetTranslatedFunction(CDataBuffer.dtblFunctionList.Rows[i]["AM_Message"].ToString(), num);

                        // The values are compared before they are written back, so a row that
                        // already holds its translated text adds nothing to the list.
                        if (!str.Equals(fn) || !strAbsent.Equals(msg))
                        {
                            // contains any data that changed
                            changedFunctionLst.Add(fn);
                            if (!String.IsNullOrEmpty(msg))
                            {
                                changedFunctionLst.Add(msg);
                            }
                            boIsFunctionExist = true;
                        }

                        // GetTranslatedFunction is called again here with the same inputs instead
                        // of reusing fn and msg, so the stored value equals what was compared.
                        CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"] = GetTranslatedFunction(CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"].ToString(), num);
                        CDataBuffer.dtblFunctionList.Rows[i]["AM_Message"] = GetTranslatedFunction(CDataBuffer.dtblFunctionList.Rows[i]["AM_Message"].ToString(), num);

                        // Locally, rows are saved one at a time by ID; in server mode the whole
                        // table is sent once after the loop.
                        if (!CDataBuffer.boIsServerMode)
                        {
                            if (boIsFunctionExist)
                            {
                                CA.DataBase.CWrapManager.FunctionList(CDataBuffer.dtblFunctionList, id);
                            }
                        }
                    }
                }

                if (boIsFunctionExist)
                {
                    if (CDataBuffer.boIsServerMode)
                    {
                        SaveFunctionListToServer(CDataBuffer.dtblFunctionList, true);
                    }
                    else
                    {
                        //change absent display message
                        CA.Functionlist.AbsentMessageIcon.GetInstance.UpdateFunctionList(changedFunctionLst, false);
                        CA.Functionlist.AbsentMessageIcon.GetInstance.UpdateActiveAbsentMsgIcon();     
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - UpdateTranslatedFunction] " + ex.Message);
            }
        }

        /// <summary>
        /// Returns str unchanged unless it is not empty, the translation table has rows, and seq is
        /// 1 to 6. In that case it finds the first row whose FN_OTH_TXT equals str, reads that
        /// row's English text, and replaces str with the localized constant only if that English
        /// text is the one expected for that sequence slot. Example: seq 4 and a matching row whose
        /// FN_EN_TXT equals FL_EN_INAMEETING gives FL_INAMEETING.
        /// </summary>
        public static string GetTranslatedFunction(string str, int seq)
        {
            try
            {
                if (!String.IsNullOrEmpty(str) && CDataBuffer.dtblDefTransFunctList != null && CDataBuffer.dtblDefTransFunctList.Rows.Count > 0 && seq > 0 && seq < 7) //seq validation
                {
                    string strTrans = "";
                    string strQuery = "FN_OTH_TXT = '";
                    // Doubling single quotes escapes them for the DataTable.Select filter syntax;
                    // without it a name such as O'Brien would break the expression and throw.
                    strQuery += str.Replace("'", "''");
                    strQuery += "'";

                    DataRow[] drTrans = CDataBuffer.dtblDefTransFunctList.Select(strQuery);
                    // With no matching row strTrans stays empty, and the caller's text comes back
                    // unless it matches a slot's English constant.
                    if (drTrans != null && drTrans.Length > 0)
                    {
                        strTrans = drTrans[0]["FN_EN_TXT"].ToString();
                    }
                    
                    // Each slot accepts only its own English constant, so text that matches a
                    // different status's constant is not translated.
                    switch (seq)
                    {
                        case 1:
                            if (strTrans.Equals(CConstant.GetInstance.FL_EN_AVAILABLE))
                            {
                                str = CConstant.GetInstance.FL_AVAILABLE;
                            }
                            break;
                        case 2:
                            if (strTrans.Equals(CConstant.GetInstance.FL_EN_URGENT_ONLY))
                            {
                                str = CConstant.GetInstance.FL_URGENT_ONLY;
                            }
                            break;
                        case 3:
                            if (strTrans.Equals(CConstant.GetInstance.FL_EN_WILLRETURNSOON))
                            {
                                str = CConstant.GetInstance.FL_WILLRETURNSOON;
                            }
                            break;
                        case 4:
                            if (strTrans.Equals(CConstant.GetInstance.FL_EN_INAMEETING))
                            {
                                str = CConstant.GetInstance.FL_INAMEETING;
                            }
                            break;
                        case 5:
                            if (strTrans.Equals(CConstant.GetInstance.FL_EN_NOTATMYDESK))
                            {
                                str = CConstant.GetInstance.FL_NOTATMYDESK;
                            }
                            break;
                        case 6:
                            if (strTrans.Equals(CConstant.GetInstance.FL_EN_GONEHOME))
                            {
                                str = CConstant.GetInstance.FL_GONEHOME;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - GetTranslatedFunction] " + ex.Message);
            }

            return str;
        }

        /// <summary>
        /// Refresh Starting to call only when disconnect from PBX Occurs
        /// Restart Findting UAS again & try reconnection
        /// </summary>
        /// <param name="TimerInteval"></param>
        #region ReconnectionTimer
        private void BufferTimer_Start(int TimerInteval)
        {
            // Each call subscribes ReconnectionMsgDis again, so calling this more than once makes
            // every tick run the handler once per call.
            ReconTimer.Tick += new System.EventHandler(ReconnectionMsgDis);
            // The TimerInteval parameter is not used; the interval always comes from
            // ReconInterval.
            ReconTimer.Interval = ReconInterval;
            ReconTimer.Start(); //hold
        } 
        #endregion

        /// <summary>
        /// While CALogin.getConnectionStatus() returns true, only the first tick does the work,
        /// because bDisable blocks the rest; when it returns false the timer stops.
        /// </summary>
        public void ReconnectionMsgDis(object myObject, EventArgs myEventArgs)
        {
            if (CALogin.getConnectionStatus())
            {
                if (!bDisable)
                {
                    // bDisable is set before the display calls, so a tick that fires while they
                    // are running does not repeat them.
                    bDisable = true;
                    myCA.ShowDisconnected(true);
                    this.Icon = CA.Properties.Resources.CALogo;
                    this.DisconnectedDisplay(true);
                }
            }
            else
            {
                ReconTimer.Stop();
            }
        }

        /// <summary>
        /// Initializing bTimerHold1s flag after 1 secs
        /// </summary>
        /// <param name="myObject"></param>
        /// <param name="myEventArgs"></param>
        #region TimerHold1s
        private void TimerHold_Start()
        {
            // Each start adds another Tick subscription, just like the reconnection timer.
            timerHold1s.Tick += new EventHandler(holdTimer_Tick);
            timerHold1s.Interval = 1000; //1s
            timerHold1s.Start();
            // Set after Start so the first tick, about one second later, finds it true.
            bTimerHold1s = true;
        }

        /// <summary>
        /// The first tick clears CDataBuffer.bIsHold and the flag; the next tick sees the flag
        /// false and stops the timer. So the hold lasts about one second and the timer runs about
        /// two.
        /// </summary>
        private void holdTimer_Tick(object sender, EventArgs e)
        {
            if (bTimerHold1s)
            {
                Console.WriteLine("[CMain] holdTimer_Tick");
                CDataBuffer.bIsHold = false;
                bTimerHold1s = false;
            }
            else
            {
                timerHold1s.Stop();
            }
        } 
        #endregion

        /// <summary>
        /// Shuts down each call, memo, console and conference window after a lost LAN connection.
        /// With bFlag true it also saves the function key bar's open state and notifies the
        /// supervisor window. Any exception skips the remaining steps and is only logged.
        /// </summary>
        public void DisconnectedDisplay(Boolean bFlag)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][DisconnectedDisplay]");

            try
            {            
                CA.CallControl.CClsCallControl.GetCallControlInstance().CloseCallControlWin(true);

                if (myConsole != null && !myConsole.IsDisposed)
                {
                    myConsole.LANDisconnected();
                }
                
                CA.CallControl.CClsCallControl.GetCallControlInstance().DeleteCallLogFile(true);
                CA.CallControl.CClsCallControl.GetCallControlInstance().CloseCallLogMessages();
                // The last reminder caller ID is cleared only when at least one reminder form was
                // open.
                if (htTxtMemoReminder != null && htTxtMemoReminder.Count > 0)
                {
                    CA.TextMemo.CTextMemoReminder frmTextMemo;
                    foreach (DictionaryEntry de in htTxtMemoReminder)
                    {
                        frmTextMemo = (CA.TextMemo.CTextMemoReminder)de.Value;
                        if (frmTextMemo != null)
                            frmTextMemo.Close();
                    }
                    htTxtMemoReminder.Clear();
                    CDataBuffer.strLastTMRCallerID = null;
                }

                // The static text memo form is closed and disposed, and then the reference is
                // always set to null, so no stale disposed form stays in use.
                if (CA.CallControl.CCallControl.frmTextMemo != null && !CA.CallControl.CCallControl.frmTextMemo.IsDisposed)
                {
                    CA.CallControl.CCallControl.frmTextMemo.Close();
                    CA.CallControl.CCallControl.frmTextMemo.Dispose();
                }
                CA.CallControl.CCallControl.frmTextMemo = null;

                if (bFlag == true && myCA.m_FunctionKey != null)
                {
                    // Visibility is read before CloseFunctionKeyBar hides the bar.
                    // m_IsFunctionKeyOpen and the saved "TRUE"/"FALSE" parameter therefore record
                    // whether the user had it open, not its closed state.
                    bool boOpenFK = myCA.m_FunctionKey.Visible;
                    CA.Function_Key.CFunctionKeyActions.LANDisconnectedEvent();
                    myCA.CloseFunctionKeyBar(); //hide the funcitonKeyBar
                    myCA.m_IsFunctionKeyOpen = boOpenFK;
                    // Row 0 of the function key table holds this setting; the update writes it to
                    // the local database right away.
                    CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"] = (boOpenFK) ? "TRUE" : "FALSE";
                    CA.DataBase.CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                    myCA.m_bIsHibernate = false;
                }

                myCA.LANDisconnectedEvent(bFlag);

                if (bFlag && mySupervisor != null)
                {
                    mySupervisor.LANDisconnectedEvent();
                }

                // These menu items stay disabled until code elsewhere enables them again.
                dialToolStripMenuItem.Enabled = false;
                functionKeysToolStripMenuItem.Enabled = false;
                extensionSettingToolStripMenuItem.Enabled = false;
                outsideLineToolStripMenuItem.Enabled = false;

                CloseAllConferenceUI();

                CDataBuffer.bIsPickUpCall = false;
                CDataBuffer.SelectedPickupContact = string.Empty;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][DisconnectedDisplay] Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Hide panelMenu if caomode is pro
        /// </summary>
        #region CHidePanelMenu
        public void CHidePanelMenu()
        {
            panelMenu.Visible = false;
            goToToolStripMenuItem.Visible = false;
            historyToolStripMenuItem.Visible = false;
            dialToolStripMenuItem.Visible = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
        } 
        #endregion

        /// <summary>
        /// Runs once per acquisition because boAcquisitionPBXInfo is cleared first. It resets the
        /// mode and login display, restores the fixed window layout, and then either logs out
        /// through CallLogoutNonDispose or, if the user stopped the acquisition, shows the login
        /// screen again. The size log line runs even when the guard is false.
        /// </summary>
        private void CAProgressingBar_acquiredFail()
        {
            if (boAcquisitionPBXInfo)
            {
                boAcquisitionPBXInfo = false;
                LoggerIF.CDebugLog.writeInfo("[ACQ] Acquisition Fail");
                CALogin.ResetCurrentCAMode();
                CALogin.saveLoginDisplayInfo(false);

                // These modes show the pnl_ICD panel and use a larger layout, so the fixed minimum
                // size comes back and the panel is hidden before the login view.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor
                    || CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                    || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                {
                    this.MinimumSize = fixedSize;
                    this.pnl_ICD.Visible = false;
                }

                //refresh default window size
                this.AutoSize = true;
                this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;

                // boStopAcqPBXInfo tells a user stop apart from a real failure; it is cleared here
                // so the next acquisition does not inherit it.
                if (!CA.Login.AcqInfoFrmPBX.boStopAcqPBXInfo)
                {
                    CallLogoutNonDispose();
                }
                else
                {
                    CA.Login.AcqInfoFrmPBX.boStopAcqPBXInfo = false;

                    CA.Logout.CLogout.CALogoutNonDispose();
                    CALogin.Enabled = true;

                    //Initialize IP address and server IP text and clear password textbox
                    CALogin.InitializePrevParam();
                    // The login form is resized and shown only after its previous parameters are
                    // restored and the password box is cleared.
                    CALogin_changeSize(this, new EventArgs());
                    CALogin.Show();
                    CALogin.ShowDefault();
                }                
            }
            LoggerIF.CDebugLog.writeInfo("[CAProgressingBar_acquiredFail] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
        }

        private void setCATitle()
        {
            // Modes not listed here, protrial among them, fall through to the generic title.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
            {
                this.Text = "Communication Assistant Basic-Express";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.pro)
            {
                this.Text = "Communication Assistant Pro";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                this.Text = "Communication Assistant Supervisor";
            }
            else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console
                    || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                this.Text = "Communication Assistant Operator Console";
            }
            else
            {
                this.Text = "Communication Assistant";
            }
        }

        /// <summary>
        /// CA closed manually or logged out for restart reason
        /// </summary>
        /// <param name="bForce">true = manually; false = log out to restart</param>
        private void CAClose(bool bForce)
        {
            // For the pro trial, the last run date is saved only when the trial's first file
            // exists.
            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.protrial && CA.Login.TrialValidation.firstFileExist())
            {
                CA.Login.TrialValidation.saveLastRunDate();
            }
            
            // bCloseByForce must be set before Close, because CMain_FormClosing reads it to skip
            // the confirmation and the function key saving.
            this.bCloseByForce = bForce;
            this.Close();
        }

        /// <summary>
        /// CA window is closed.
        /// closing warning - consider restart
        /// </summary>
        /// <param name="sender">CA window</param>
        /// <param name="e">closing information</param>
        private void CMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close that is neither forced nor part of shutdown is handled. Such a close
            // asks for confirmation unless a restart is pending, and cancels the close unless the
            // answer is Yes. When it goes ahead, it saves the function key bar state and closes
            // the bar. Errors go to the error log through writeInfo.
            try
            {
                if (!bCloseByForce && !bIsShuttingDown)
                {
                    // The window is restored and shown first so the confirmation box appears over
                    // a visible window and not behind a minimized or tray-hidden one.
                    if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    {
                        this.RestoreWindowState();
                    }

                    if (newNotifyIcon.Visible)
                    {
                        this.Show();
                    }

                    // Starts as No so that, without a restart, only an explicit Yes lets the close
                    // go ahead.
                    DialogResult result = DialogResult.No;
                    if (!CMain.bRestart)
                    {
                        result = Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CA_CLOSEWARNING, CMessageBox.buttontype.YESNO);
                    }
                
                    if (!CMain.bRestart && result != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                    else if (myCA != null)
                    {
                        // update db to current state
                        if (CDataBuffer.dtblFunctionKey != null && CDataBuffer.dtblFunctionKey.Rows != null && CDataBuffer.dtblFunctionKey.Rows[0] != null)
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain - Updating function key state]");
                            CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"] = (myCA.m_IsFunctionKeyOpen) ? "TRUE" : "FALSE";
                            CA.DataBase.CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                        }

                        myCA.CloseFunctionKeyBar();
                    }
                }

                LoggerIF.CDebugLog.writeInfo("[CMain_FormClosing] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeInfo("[CMain - CMain_FormClosing" + ex.ToString());
            }
        }



        /// <summary>
        /// Action for double clicking the minimized window from system tray
        /// </summary>
        /// <param name="sender">notify icon</param>
        /// <param name="e">double click information</param>
        private void newNotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            restoreFromSysTray();
        }

        private void CMain_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The minimum window height is built from the frame height, the menu panel, a fixed
        /// content height chosen by iSearchDial, 35 more for supervisor, and
        /// myCA.m_heightAddedForNormalMode. The client height is the larger of that minimum
        /// (without the frame) and iLastHeight. Example: frame 39, menu 24, iSearchDial 1, pro
        /// mode, nothing added gives 450 minimum, 411 client, so an iLastHeight of 300 becomes 411
        /// and 600 stays 600.
        /// </summary>
        private void myCA_NormalModeEvent(object sender, EventArgs<int> e)
        {
            try
            {
                int adjustedHeight = 0;

                if (CDataBuffer.iSearchDial.Equals(1))
                {
                    adjustedHeight = this.Height - this.ClientSize.Height + panelMenu.Height + 387; //Normal window and Panel Menu Height 
                }
                else
                {
                    adjustedHeight = this.Height - this.ClientSize.Height + panelMenu.Height + 406; //Normal window and Panel Menu Height 
                }

                bIsChangeMode = true;

                pnl_top.MinimumSize = new Size(m_ProDefaultWidth, 0);                                         // Refresh min-max window size for mode change
                if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.supervisor)
                {
                    adjustedHeight += 35;
                }
                              
                adjustedHeight += myCA.m_heightAddedForNormalMode;

                this.MinimumSize = new Size(resizeSize.Width, adjustedHeight);                    // Set window display size as popus display size
                this.Height = 480;
                // A MaximumSize of 0,0 removes the height cap that compact mode set, so the window
                // can be resized again.
                this.MaximumSize = new Size(0, 0);
                iClientWidth = pnl_top.Width;                                        // Save the previous normal mode panel width;

                // -1 marks that no height has been worked out yet. The saved Y_Height is then
                // used, or 710 for console, consoletrial and supervisor when it is 0 on a screen
                // no taller than m_HeightOfWindow.
                if (iLastHeight == -1)
                {   
                    iLastHeight = (int)CDataBuffer.dtblAppInfo.Rows[0]["Y_Height"];
                    if (iLastHeight == 0)
                    {
                        if (SystemInformation.PrimaryMonitorSize.Height <= CMain.m_HeightOfWindow)
                        { 
                            if (CA.Login.CLogin.CAUserMode == CEnum.CAMode.console ||
                                CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial ||
                                CA.Login.CLogin.CAUserMode == CEnum.CAMode.supervisor) {

                                iLastHeight = 710; //for 1024x768 resolution
                            } 
                            
                        }
                    }
                } 
                
                // When nothing was saved, the height the event passes in, plus the menu panel, is
                // used.
                if (iLastHeight == 0)
                {
                    iLastHeight = e.Value1 + panelMenu.Height;
                }

                // MinimumSize counts the frame but ClientSize does not, so the frame is removed
                // before the two heights are compared.
                adjustedHeight = adjustedHeight - (this.Height - this.ClientSize.Height);

                if (iLastHeight < adjustedHeight)
                {
                    this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.normal), adjustedHeight);
                }
                else
                {
                    this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.normal), iLastHeight);
                }

                // Stores the client height actually applied, so compact mode and later switches
                // start from it.
                this.iLastHeight = this.ClientSize.Height;

                SetupDisplayResizeEnable(true);

                // A window that compact mode changed from maximized to normal is maximized again
                // here; resetting m_PreWindowState keeps this from happening again on the next
                // switch.
                if (this.m_PreWindowState == FormWindowState.Maximized) //preview state is maximized - it should be normal and maximized if it was maximized first
                {                
                    this.WindowState = FormWindowState.Maximized;
                    this.m_PreWindowState = FormWindowState.Normal;
                    m_bSaveClientSize = false;
                }
                m_CACurrDisplayMode = CEnum.CAMainUI.normal;

                LoggerIF.CDebugLog.writeInfo("[myCA_NormalModeEvent] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeInfo("[CMain - myCA_NormalModeEvent" + ex.ToString());
            }
        }
        

        /// <summary>
        /// Change display mode as compact mode when this window is opend.
        /// Set window minimum size and maximum size.
        /// Save the displaying component size as before changing. (normal mode size)
        /// </summary>
        private void myCA_CompactModeEvent(object sender, EventArgs<int> e)
        {
            try
            {
                bIsChangeMode = true; //Compact mode used in UI update

                // The normal mode client height is saved only when leaving another mode, after
                // iLastHeight has been set, and when not maximized. It has to happen before
                // ClientSize is changed below, or the compact height would be saved instead.
                if (this.m_CACurrDisplayMode != CEnum.CAMainUI.compact && iLastHeight != -1 && this.WindowState != FormWindowState.Maximized)
                {
                    this.iLastHeight = this.ClientSize.Height;
                }

                int effectMenu;
                // Both branches set the same sizes; the first branch also clears bIsFirstCompact
                // and logs compactSize.
                if (bIsFirstCompact)    //When this method is called first, it saves the mimimum and maximum size for compact mode
                {
                    effectMenu = this.Height - this.ClientSize.Height + e.Value1 + panelMenu.Height; //Normal window and Panel Menu Height 

                    pnl_top.MinimumSize = new Size(m_ProDefaultWidth, e.Value1);
                    this.MinimumSize = new Size(resizeSize.Width, effectMenu);
                    compactSize = this.MinimumSize;
                    bIsFirstCompact = false;

                    LoggerIF.CDebugLog.writeInfo("[Main] compactSize: " + compactSize.Width + " " + compactSize.Height);
                }
                else
                {
                    pnl_top.MinimumSize = new Size(m_ProDefaultWidth, e.Value1);
                    effectMenu = this.Height - this.ClientSize.Height + e.Value1 + panelMenu.Height; //Normal window and Panel Menu Height 
                    this.MinimumSize = new Size(resizeSize.Width, effectMenu);
                    compactSize = this.MinimumSize;
                }
                iClientWidth = pnl_top.Width;
                this.ClientSize = new Size(LastWidthCalculation(CEnum.CAMainUI.compact), e.Value1 + panelMenu.Height);

                SetupDisplayResizeEnable(false);
                // Setting MaximumSize after ClientSize caps the window at the compact size the
                // event asked for.
                this.MaximumSize = compactSize;

                // A maximized window cannot keep the compact cap, so it goes to normal and
                // m_PreWindowState records that normal mode should maximize it again.
                if (this.WindowState == FormWindowState.Maximized) //preview state is maximized - it should be normal and maximized if it was maximized first
                {
                    this.WindowState = FormWindowState.Normal;
                    this.m_PreWindowState = FormWindowState.Maximized;
                }
                m_CACurrDisplayMode = CEnum.CAMainUI.compact;

                LoggerIF.CDebugLog.writeInfo("[myCA_CompactModeEvent] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeInfo("[CMain - myCA_CompactModeEvent" + ex.ToString());
            }
        }

        /// <summary>
        /// for system tray
        /// </summary>
        private void myCA_SetAutoMinimizeEvent(object sender, EventArgs<int, bool, int> e)
        {
            // Value1 of 1 turns on the tray option. Auto minimize needs both Value2 true and
            // Value3 equal to 1, and Value3 is also passed on as the auto login status.
            if (e.Value1 == 1) //system tray option was selected
            {
                bMinimizetoSysTray = true; //the option of system tray was selected.
            }
            else
            {
                bMinimizetoSysTray = false; //the option of system tray was not selected.
            }

            if (e.Value2 && e.Value3 == 1)
            {
                bAutoMinimize = true; //CA window will be minimized automatically.
            }
            else
            {
                bAutoMinimize = false; //CA window will not be minimized automatically.
            }
            CALogin.setAutoLoginStatus(e.Value3);
        }
    }
}
