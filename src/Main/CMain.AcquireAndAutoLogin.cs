/*
 * Carries the client from credential check to a fully laid-out main window, and back again on auto
 * re-login. ProceedAfterGetExtDevData makes sure a password exists, loads the user database, saves
 * the login values to db_appInfo and starts PBX acquisition. CAProgressingBar_acquiredSuccess then
 * finishes setup: it records revisions and voice-mail options, starts chat, the softphone,
 * Outlook, CRM and LDAP hooks, and arranges the window by user mode. CALogin_autoLoginEvent tears
 * down the running session and logs in again with the values saved earlier. State is shared
 * through static CDataBuffer tables and CWrapManager, where a Find on a table row comes before the
 * Get, Set and UpdateTable calls that act on it. The bIsload flag is cleared by the close and
 * logout handlers, and the setup in acquiredSuccess runs only while it is false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using CA.Login;
using CA.DataBase;
using CA.Main;
using CA.Common;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.CAConsole;

using CA.CRM;
using CA.Softphone;
using CA.Logout;
using CA.CallControl;

using Components.CDialog;
using CA.Outlook;
using LDAP = CA.Ldap;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Login Function
        /// <summary>
        /// Continues login once the extension data is available. It gets a password, loads the user
        /// database for CDataBuffer.strExt and stores the login settings, then starts acquisition.
        /// If the user logs out from the password dialog, or the database fails to load, it calls
        /// CAClose(true) and returns before acquisition starts.
        /// </summary>
        public void ProceedAfterGetExtDevData()
        {
            // The login values are read once here. The db_appInfo update further down uses
            // outExtNumber and serverAddr, and skips the whole write if either one is null or
            // empty.
            string tPassword = CALogin.getCAUserPassword();
            string outExtNumber = CALogin.getCAExtNumber();
            string serverAddr = CALogin.getCAIPAddress();
            int autoLoginSatus = CALogin.getAutoLoginStatus();

            #region Password checking
            // An empty password blocks loading the database until the user supplies one through
            // ForcedPasswordEntry.
            if (tPassword == "")
            {
                LoggerIF.CDebugLog.writeInfo("[Login] Prompt user to change password.");
                CALogin.PasswordEntryDialog = new CA.Login.ForcedPasswordEntry();
                // ShowDialog blocks until the dialog closes, so Region is assigned only after the
                // user has already finished with it.
                CALogin.PasswordEntryDialog.ShowDialog();
                CALogin.PasswordEntryDialog.Region = this.Region;
                // A logout choice in the dialog ends the application at once, without loading any
                // user data.
                if (CALogin.PasswordEntryDialog.get_Logout())
                {
                    CAClose(true);
                    return;
                }
                else
                {
                    // The entered password is kept in two places, newPassword and
                    // CDataBuffer.Temp_loginData, so later steps can read it from either holder.
                    tPassword = CALogin.PasswordEntryDialog.getPassword();
                    newPassword = tPassword;

                    CDataBuffer.Temp_loginData.temp_password = tPassword;
                    // The database key is CDataBuffer.strExt, not outExtNumber read above. Both
                    // branches stop with CAClose(true) when loading returns false.
                    if (myCA.LoadUserDatabase(CDataBuffer.strExt) == false)
                    {
                        CAClose(true);
                        return;
                    }
                }
            }
            else
            {
                if (myCA.LoadUserDatabase(CDataBuffer.strExt) == false)
                {
                    CAClose(true);
                    return;
                }
            }

            // Initialize global language handler
            CA.Common.CLanguageHandler.InitLanguage();

            // Update db_appInfo table
            if ((CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo)) &&
                (!string.IsNullOrEmpty(outExtNumber) && !string.IsNullOrEmpty(serverAddr)))
            {
                // These five values are what CALogin_autoLoginEvent reads back for re-login. The
                // password is fetched again from CALogin rather than taken from tPassword. The
                // port must be stored as an int, because the re-login path unboxes it with an int
                // cast.
                CA.DataBase.CWrapManager.Set("L_Login_Ext", outExtNumber);
                CA.DataBase.CWrapManager.Set("L_Login_IP", serverAddr);
                CA.DataBase.CWrapManager.Set("L_Login_Password", CALogin.getCAUserPassword());
                CA.DataBase.CWrapManager.Set("Auto_Login", autoLoginSatus);
                CA.DataBase.CWrapManager.Set("L_Login_Port", CALogin.PortNo);
                CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                // The extension history is updated only when the app-info row was found and both
                // the extension and the address are set.
                CA.DataBase.CWrapManager.ExtensionHistoryUpdate(outExtNumber);
            }
            #endregion

            #region Acquisition starts
            // Both acquisition flags stay true until CAProgressingBar_acquiredSuccess clears them
            // after acquisition succeeds.
            boAcquisitionPBXInfo = true;
            myCA.IsAcq = true;

            // The logout mode is set before acquisition begins, so any logout handling during
            // acquisition uses this mode.
            CA.Logout.CLogout.setCALogoutNonDispose();

            // Starts reading PBX information through the AcqInfoFrmPBX singleton.
            CA.Login.AcqInfoFrmPBX.GetInstance.Acquisition_PBX_Info();
            #endregion

            // Display Console Mode Login
            if ((CA.Login.CLogin.CAUserMode == CEnum.CAMode.console) || (CA.Login.CLogin.CAUserMode == CEnum.CAMode.consoletrial))
                myCA.NewExtSetAndOutsideLineIF();


            #region End of Login

            // Only writes a log line when the network feature is on; no other state changes here.
            if (CDataBuffer.boIsUseNetwork)
            {
                LoggerIF.CDebugLog.writeInfo("[Login] Use Network Feature");
            }

            LoggerIF.CDebugLog.writeInfo("[Login] Login End");
            #endregion
        }

        public void autoLoginEvent()
        {
        }
        #endregion

        #region Events

        #region Form events

        /// <summary>
        /// Clearing bIsload lets the setup in CAProgressingBar_acquiredSuccess run again on a later
        /// acquisition. The close is passed false, whereas the logout handler passes true.
        /// </summary>
        private void CA_closeEvent(object sender, System.EventArgs e)
        {
            bIsload = false;
            CAClose(false);
        }

        /// <summary>
        /// Same as CA_closeEvent, except that CAClose receives true.
        /// </summary>
        private void CALogin_logoutEvent(object sender, System.EventArgs e)
        {
            bIsload = false;
            CAClose(true);
        }


        /// <summary>
        /// Opens a chat for the extension or code in e.Value1, trying three cases in order. A
        /// member of the extension group opens on the own server. On a network login, the value is
        /// looked up as a PBX code and the chat opens on the site the lookup returns. Otherwise the
        /// user sees a failure message.
        /// </summary>
        private void CACallControl_startchatevent(object sender, Components.CCustomItems.EventArgs<string> e)
        {
            string strExt = e.Value1;

            try
            {
                // A key found in the group member dictionary is treated as a local extension and
                // opened on CDataBuffer.OwnServerAscId.
                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strExt))
                {
                    myCA.OpenChatSession(strExt, false, CDataBuffer.OwnServerAscId);
                    return;
                }
                else if (CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
                {
                    // lSiteKey starts as the own server id and is overwritten by the lookup. If
                    // the lookup returns false, the method ends without opening a chat and without
                    // a message.
                    int lSiteKey = CDataBuffer.OwnServerAscId;
                    string szExtn = string.Empty;
                    if (CA.DataAccess.clsNetworkOperationData.m_singleton.GetContactExtensionByPBXCode(strExt, ref szExtn, ref lSiteKey))
                    {
                        myCA.OpenChatSession(szExtn, false, lSiteKey);
                        return;
                    }
                }
                else
                {
                    //open dialog
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);
                }
            }
            catch (Exception ex)
            {
                //open dialog
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);
                // Any exception shows the same failure message as the no-match case, and the full
                // exception text is logged.
                LoggerIF.CDebugLog.writeError("[CMain -CACallControl_startchatevent]" + ex);
            }
        }

        /// <summary>
        /// Rebuilds CDataBuffer.dtblFunctionList from the server's function list, but only in
        /// server mode; in other modes the method does nothing. An exception is logged, and the
        /// rows added before it stay in the table.
        /// </summary>
        public static void SetCAServerFunctionList(List<CDataStrucServerInfor.CAFunction> caServerFunctionList)
        {
            try
            {
                if (CDataBuffer.boIsServerMode)
                {
                    DataRow drbl = null;
                    
                    // Clear removes the old rows but keeps the columns. The auto-increment,
                    // default-value and sort settings are then applied again on every call.
                    CDataBuffer.dtblFunctionList.Clear();
                    CDataBuffer.dtblFunctionList.Columns["ID"].AutoIncrement = true;
                    CDataBuffer.dtblFunctionList.Columns["ID"].AutoIncrementSeed = 1;
                    CDataBuffer.dtblFunctionList.Columns["STATUS"].DefaultValue = 'N';
                    // Row IDs follow the order of the incoming list. Display order comes from this
                    // view, which sorts on Sequence, filled from locationNo.
                    CDataBuffer.dtblFunctionList.DefaultView.Sort = "Sequence asc";
                    CDataBuffer.dtblFunctionList.Columns["UM_Mode"].DefaultValue = false;
                    CDataBuffer.dtblFunctionList.Columns["UM_Number"].DefaultValue = 0;
                    // ID becomes the primary key, so a repeated ID would make Rows.Add throw. iRow
                    // rises by one per row, so the IDs are 1 to n.
                    CDataBuffer.dtblFunctionList.PrimaryKey = new DataColumn[] { CDataBuffer.dtblFunctionList.Columns["ID"] };

                    int iRow = 1;
                    
                    foreach (CDataStrucServerInfor.CAFunction function in caServerFunctionList)
                    {
                        drbl = CDataBuffer.dtblFunctionList.NewRow();
                        drbl["ID"] = iRow;
                        drbl["FN_Name"] = function.functionName;
                        drbl["AM_Mode"] = function.absentMsgType;
                        drbl["AM_Message"] = function.absentMessage;
                        drbl["FD_Mode"] = function.changeForward;
                        // A value of -1 marks a forwarding type that is not set. For example,
                        // blforwardingTypeExt false gives External_Mode -1 whatever
                        // forwardingTypeExt holds; the same rule applies to Internal_Mode.
                        drbl["External_Mode"] = function.blforwardingTypeExt ? function.forwardingTypeExt : -1;
                        drbl["External_Number"] = function.forwardDnExt;
                        drbl["Internal_Mode"] = function.blforwardingTypeInt ? function.forwardingTypeInt : -1;
                        drbl["Internal_Number"] = function.forwardDnInt;
                        drbl["FN_Mode"] = function.featureNumberSet;
                        drbl["FN_Number"] = function.featureNumber;
                        drbl["Sequence"] = function.locationNo;
                        drbl["ChkBox_P_Home"] = function.blPHomeAvailable;
                        drbl["ChkBox_P_Mobile"] = function.blPMobileAvailable;
                        drbl["ChkBox_P_Office"] = function.blPOfficeAvailable;
                        drbl["ChkBox_P_Sctry"] = function.blPSecretaryAvailable;
                        drbl["ChkBox_P_Chat"] = function.blChatAvailable;
                        drbl["UM_Mode"] = function.blUMMode;
                        drbl["UM_Number"] = function.umPresenceNo;

                        // With three functions in the list, the rows get IDs 1, 2 and 3 in list
                        // order, whatever their Sequence values are.
                        ++iRow;
                        CDataBuffer.dtblFunctionList.Rows.Add(drbl);
                    }
                    // DataTable.Copy copies both structure and rows, so later changes to
                    // currentAMLinkList do not reach dtblAbsentMsgIconLink.
                    CDataBuffer.currentAMLinkList = CDataBuffer.dtblAbsentMsgIconLink.Copy();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - SetCAServerFunctionList] " + ex.Message);
            }
        }

        /// <summary>
        /// Behaves the same as CA_closeEvent: it clears bIsload and closes with false.
        /// </summary>
        private void CAFirstSetting_closeEvent(object sender, System.EventArgs e)
        {
            bIsload = false;
            CAClose(false);
        }

        /// <summary>
        /// Resets the session and logs in again. It closes chat, conference acknowledgement,
        /// message box, call control and the console LAN link. When bRestart is set it closes the
        /// application instead. Otherwise it disconnects the network server, logs in with the
        /// values saved in db_appInfo, and shows the progress bar while acquisition runs.
        /// </summary>
        private void CALogin_autoLoginEvent(object sender, System.EventArgs e)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain CALogin_autoLoginEvent] AutoLogin");

            if (myCA != null){
                // Chat sessions are closed and the chat controller is disposed before re-login.
                // CAProgressingBar_acquiredSuccess starts the chat engine again afterwards.
                myCA.UpdateTabNGroupIndex();
                myCA.Chat_CloseAllOpeningChatSession();
                myCA.DisposeChatController();
            }

            // This stops the service that acquiredSuccess starts with StartConferenceAckService,
            // so the next acquisition can start it again.
            StopConferenceAckService();
            if ((CMessageBox.GetInstances() != null) && (!CMessageBox.GetInstances().IsDisposed))
            {
                CMessageBox.GetInstances().Hide();
            }
            // The call control window is closed with false. The console is told of the LAN
            // disconnect only if it still exists and has not been disposed.
            CClsCallControl.GetCallControlInstance().CloseCallControlWin(false);
            if ((myConsole != null) && (myConsole.IsDisposed == false))
            {
                myConsole.LANDisconnected();
            }

            // Cleared so that, unless something sets it again, acquiredSuccess does not request
            // the device data a second time.
            CDataBuffer.bUpdateDevInfo = false;
            // In the restart case the method closes and returns before any disconnect or re-login.
            if (bRestart == true){
                CAClose(false);
                return;
            }
            DisconnectNetworkServer(true);
            // Update db_appInfo table
            if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                // The extra timeout is turned off before the saved login is replayed.
                CClientEngineClientIF.SetExtraTimeOut(false);
                string strExt = CA.DataBase.CWrapManager.Get("L_Login_Ext").ToString();
                string strIP = CA.DataBase.CWrapManager.Get("L_Login_IP").ToString();
                string strPwd = CA.DataBase.CWrapManager.Get("L_Login_Password").ToString();
                // The stored port must be a boxed int, or this cast throws an
                // InvalidCastException.
                int iPort = (int)CA.DataBase.CWrapManager.Get("L_Login_Port");
                CLogin.useNetworkChck = false;
                // Blocks the calling thread for one second before clickedLogin is called.
                System.Threading.Thread.Sleep(1000);
                // Logs in again with the IP, extension, port and password that
                // ProceedAfterGetExtDevData wrote.
                CALogin.clickedLogin(strIP, strExt, iPort, strPwd);
            }

            // The progress form is reset and shown disabled, and window resizing is switched off.
            // acquiredSuccess later enables resizing again according to CA_Mode.
            bIsMainServerLanDisconnected = false;
            CAProgressingBar.InitAcqFrm();
            ((Control)CAProgressingBar).Enabled = false;
            ((Control)CAProgressingBar).Show();
            ((Control)CAProgressingBar).BringToFront();
            SetupDisplayResizeEnable(false);

        }

        /// <summary>
        /// Starts the Windows Telephony service through a hidden cmd.exe. Commands go in on
        /// redirected standard input, and the console output is logged. Errors are only logged.
        /// </summary>
        private void StartTapiSrvManually()
        {
            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo();
            procStartInfo.CreateNoWindow = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.FileName = @"cmd.exe";
            procStartInfo.RedirectStandardInput = true;
            procStartInfo.RedirectStandardOutput = true;

            try
            {
                // The using block disposes the process handle after the command finishes.
                using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(procStartInfo))
                {
                    // The trailing Exit makes cmd terminate, which lets ReadToEnd reach the end of
                    // the output stream. The output is read before WaitForExit, so a full output
                    // buffer cannot stall the child while this side waits.
                    proc.StandardInput.WriteLine(@"sc start TapiSrv ");
                    proc.StandardInput.WriteLine("Exit");
                    string outStr = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();
                    LoggerIF.CDebugLog.writeInfo("[CMain - StartTapiSrvManually] -" + outStr);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - StartTapiSrvManually] - " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Completes setup after a successful acquisition, guarded by bIsload so it runs once per
        /// load. bAAIsSuccess turns true once the main window is shown. The catch block shows the
        /// failure screen only while it is still false.
        /// </summary>
        private void CAProgressingBar_acquiredSuccess(object sender, EventArgs e)
        {
            if (!bIsload)
            {
                bool bAAIsSuccess = false;
                #region New request from Escalation: System Did not get change inside CA
                try
                {
                    // Initialize vmgroup controller.
                    VoiceMailController vmGroupController = new VoiceMailController();
                    // The voice-mail group controller is initialised before the translated
                    // functions are updated and the revision values are written.
                    vmGroupController.Initialize();

                    UpdateTranslatedFunction();
                    
                    // Update Revision
                    if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                    {
                        // The latest revision values are stored in the app-info row and then
                        // saved.
                        CA.DataBase.CWrapManager.Set("Revision", latestRevStr);
                        CA.DataBase.CWrapManager.Set("SpeedDialRevision", latestRevSpeedDial);
                        CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                    }
                    #endregion


                    LoggerIF.CDebugLog.writeInfo("[ACQ] Acquisition Successful");
                    PrintAllDataThread PrintAllData = new PrintAllDataThread(this.PrintAllData);
                    // Delegate BeginInvoke runs PrintAllData on a pool thread. EndInvoke is never
                    // called, so exceptions there do not reach this catch.
                    PrintAllData.BeginInvoke(null, null);

                    StartTapiSrv startTapiSrv = new StartTapiSrv(this.StartTapiSrvManually);
                    // The TapiSrv start runs in the background in the same way, so waiting on
                    // cmd.exe does not hold up the rest of this setup.
                    startTapiSrv.BeginInvoke(null, null);

                    // if not own VM, VMGroup option need check 
                    if (!GlobalData.CData.bIsOwnVM && CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
                    {
                        VoiceMailController vmContl = new VoiceMailController();
                        VoiceMailGroup vmOption = new VoiceMailGroup();
                        // If no option is selected, the else branch turns auto VM and UM selection
                        // off and clears the UM fields.
                        if (vmContl.TryGetSelectedVmOption(out vmOption))
                        {
                            switch (vmOption.Type) 
                            {
                                case VoiceMailController.VoiceMailType.ManualInput:
                                case VoiceMailController.VoiceMailType.Empty:
                                    break;
                                // A UM group marks UM as selected and turns VMA off. Default UM
                                // fields are filled only when UM_IPAddress is empty, so existing
                                // UM settings are kept.
                                case VoiceMailController.VoiceMailType.UMGroup:
                                    CWrapManager.Set("IsUMSelected", true);
                                    CWrapManager.Set("VMA_Use", false);                                    
                                    if (string.IsNullOrEmpty(CWrapManager.Get("UM_IPAddress").ToString()))
                                    {
                                        CWrapManager.Set("UM_IPAddress", "192.168.0.101");
                                        CWrapManager.Set("UM_Mailbox", CDataBuffer.strExt);
                                        CWrapManager.Set("UM_Pwd", "");
                                        CWrapManager.Set("UM_TimerIndex", 0);
                                        CWrapManager.Set("UM_WebmcURL", "http://192.168.0.101");
                                    }
                                    break;
                                // A centralised VM only turns VM_Auto off and leaves the UM fields
                                // as they are.
                                case VoiceMailController.VoiceMailType.CentralizeVM:
                                    CWrapManager.Set("VM_Auto", false);
                                    break;
                                // A VM group deselects UM and clears the UM fields, but only if an
                                // address is currently stored.
                                case VoiceMailController.VoiceMailType.VMGroup:
                                    CWrapManager.Set("IsUMSelected", false);
                                    if (!string.IsNullOrEmpty(CWrapManager.Get("UM_IPAddress").ToString())) 
                                    {
                                        CWrapManager.Set("UM_IPAddress", "");
                                        CWrapManager.Set("UM_Mailbox", "");
                                        CWrapManager.Set("UM_Pwd", "");
                                        CWrapManager.Set("UM_TimerIndex", 0);
                                        CWrapManager.Set("UM_WebmcURL", "");
                                    }
                                    break;
                                default: 
                                    break;
                            }
                        }
                        else 
                        {
                            CWrapManager.Set("VM_Auto", false);
                            CWrapManager.Set("IsUMSelected", false);
                            if (!string.IsNullOrEmpty(CWrapManager.Get("UM_IPAddress").ToString())) 
                            {
                                CWrapManager.Set("UM_IPAddress", "");
                                CWrapManager.Set("UM_Mailbox", "");
                                CWrapManager.Set("UM_Pwd", "");
                                CWrapManager.Set("UM_TimerIndex", 0);
                                CWrapManager.Set("UM_WebmcURL", "");
                            }
                        }

                        // A failed save of the options table is only logged; setup continues.
                        if (!CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option)) 
                        {
                            LoggerIF.CErrorLog.writeError("[CAProgressingBar_acquiredSuccess]Fail to update Options table");
                        }
                    }

                    // The VMA client IP is updated only in server mode, with an unchanged profile
                    // and no VM extension set.
                    if (CDataBuffer.boIsServerMode == true && CDataBuffer.g_CaServerUserProfile.blchangeProfile == false && String.IsNullOrEmpty(GlobalData.CData.strVMExt))
                    {
                        myCA.UpdateVMAClientIPAddr();
                    }

                    // The abnormal-logout flag and the acquisition flag set in
                    // ProceedAfterGetExtDevData are both cleared here.
                    CLogout.setCALogoutAbnormal(false);
                    myCA.IsAcq = false;
                    // The contact list is filled from the downloaded extension list when it is empty.
                    CallGetContactListStatus();
                    // VM information is added to the contact buffer before updateBufferToDatabase
                    // runs, so the saved contact data includes it.
                    myCA.UpdateContactListVMInfo(CDataBuffer.dtblContactListBuffer, clsContactListOperation.m_singleton.GetVMFromOption(), GlobalData.CData.bIsOwnVM);
                    myCA.updateBufferToDatabase();

                    // With bIsload now true, later calls of this handler skip all setup until a
                    // close or logout handler clears it.
                    boAcquisitionPBXInfo = false;
                    bIsload = true;


                    #region end of acquisition
                    // This starts the service that CALogin_autoLoginEvent stops.
                    StartConferenceAckService();

                    myCA.StartChatEngine();
                    // The chat engine starts first, then the module for the current user mode is
                    // loaded.
                    myCA.LoadModule(CA.Login.CLogin.CAUserMode);


                    // refresh updated data (after someone set location)
                    if (CDataBuffer.bUpdateDevInfo || (checkLocationID != null && checkLocationID.Contains(ownExtLocationID)))
                    {
                        // The device data for the own extension is fetched again when an update
                        // was flagged or when the own location ID is among the changed ones. The
                        // flag is cleared first.
                        CDataBuffer.bUpdateDevInfo = false;
                        CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt);
                    }

                    // checkLocationID is dropped after use, so the same location change does not
                    // trigger another fetch.
                    if (checkLocationID != null){
                        checkLocationID = null;
                    }

                    // enable function bar for sup console
                    bDisable = false;
                    // The menu panel and the main menu items become visible and enabled only now
                    // that acquisition has finished.
                    panelMenu.Visible = true;

                    goToToolStripMenuItem.Visible = true;
                    historyToolStripMenuItem.Visible = true;
                    dialToolStripMenuItem.Visible = true;
                    dialToolStripMenuItem.Enabled = true;
                    outsideLineToolStripMenuItem.Enabled = true;
                    extensionSettingToolStripMenuItem.Enabled = true;
                    functionKeysToolStripMenuItem.Enabled = true;

                    #region translation
                    // The menu captions take their text from the CConstant translation strings.
                    dialToolStripMenuItem.Text = CConstant.GetInstance.MB_DIAL;
                    speedDialToolStripMenuItem.Text = CConstant.GetInstance.MB_SPEEDDIAL;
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
                    #endregion

                    // hiding ConferenceToolStripMenuItem
                    if (CDataBuffer.IsAllowEnableConferenceFeature())
                    {
                        // The conference menu item is shown or hidden by the conference feature
                        // check.
                        conferenceToolStripMenuItem.Visible = true;
                    }
                    else
                    {
                        conferenceToolStripMenuItem.Visible = false;
                    }


                    // Shows or hides the ICD group display according to whether the ICD group
                    // feature exists.
                    myCA.isIcdGroupUsed(CDataBuffer.IsICDGroupFeatureExist);

                    // EN_US is stored as EN_UK. For example, a Language of "EN_US" saves PRE_LANG
                    // "EN_UK". SELECTED_LANG is reset to 0 when no added-language path is set.
                    // Both values go to the option table.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                    {
                        string language = CWrapManager.Get("Language").ToString();
                        if (language != null)
                        {
                            if (language.Equals("EN_UK") || (language.Equals("EN_US")))
                            {
                                language = "EN_UK";
                            }
                        }
                        string addLanguage_Path = CWrapManager.Get("AddLanguage_Path").ToString();
                        if (language != null)
                        {
                            // Find on db_option comes before each Set here, following the pattern
                            // in this file where a Find comes before the Set and UpdateTable
                            // calls.
                            CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option);
                            CWrapManager.Set("PRE_LANG", language);
                        }
                        if (addLanguage_Path == null || "".Equals(addLanguage_Path))
                        {
                            CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option);
                            CWrapManager.Set("SELECTED_LANG", 0);
                        }
                        CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_option);
                    }
                    // The app-info row is selected again, because the block above moved
                    // CWrapManager to db_option.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                    {
                        CWrapManager.Get("Language").ToString();
                        // The softphone is started only when the Softphone setting is 1.
                        int iSoftphone = (int)CWrapManager.Get("Softphone");
                        if (iSoftphone == 1)
                        {
                            string strExt = CWrapManager.Get("L_Login_Ext").ToString();
                            string strIP = CWrapManager.Get("L_Login_IP").ToString();
                            string strLang = null;
                            // show english softphone by default if selected language does not exist
                            int SelectLanguageOption = (int)CDataBuffer.dtblOption.Rows[0]["SELECTED_LANG"];
                            if (SelectLanguageOption == 1)
                            {
                                strLang = "200";
                            }
                            else if (SelectLanguageOption == 0)
                            {
                                strLang = CWrapManager.Get("Language").ToString();
                            }

                            try
                            {
                                // The form's window handle is passed to the softphone handler as a
                                // 32-bit value. Softphone errors are only logged, and login
                                // carries on.
                                IntPtr p = this.Handle;
                                CSoftphoneHandler ch = new CSoftphoneHandler(p.ToInt32(), strIP, "1", strExt, strLang);
                                CSoftphoneHandler.StartSoftphone();
                            }
                            catch (Exception exc2)
                            {
                                LoggerIF.CErrorLog.writeError("[CAProgressingBar_acquiredSuccess] Softphone: " + exc2.Message);
                            }
                        }
                    }

                    // A new Outlook add-in object is created here and its events are connected.
                    outlookAddin = new Addin();
                    ConnectOutlookEvents();

                    // Chat requests from call control are hooked up only after the chat engine has
                    // been started above.
                    CClsCallControl.GetCallControlInstance().startchatevent += CACallControl_startchatevent;
                    // The CRM object is created only outside normal mode, and only if none exists
                    // yet.
                    if (m_CATspCRM == null && CDataBuffer.CurrentCAMode != CEnum.CAMode.normal){
                        m_CATspCRM = new CCATspCRM(this);
                    }

                    // The make-call delegate is assigned only when it has no value, so a later run
                    // keeps the existing one.
                    if (m_DelCATSPMakeCallEvent == null) {
                        m_DelCATSPMakeCallEvent = CATSP_MakeCallRequestDelegate;
                    }

                    // Sets this form as the parent of the LDAP singleton.
                    LDAP.CLdap.GetInstance().SetParent(this);

                    // The title is set and the progress bar hidden before the list view is built.
                    setCATitle();
                    ((Control)CAProgressingBar).Hide();
                    myCA.SetupListView();
                    #region bo disable chat
                    if (CDataBuffer.IsChatDisable)
                    {
                        // Chat items are updated only when chat is disabled.
                        myCA.UpdateDisbleChatItem();
                    }
                    #endregion

                    // Supervisor and console forms are embedded in pnl_ICD as child controls. In
                    // WinForms a Form can only be added to another control's Controls collection
                    // after TopLevel is set to false.
                    if (CLogin.CAUserMode == CEnum.CAMode.supervisor)
                    {
                        this.Visible = false;
                        mySupervisor.TopLevel = false;
                        pnl_ICD.Controls.Add(mySupervisor);
                        mySupervisor.Dock = DockStyle.Fill;
                        mySupervisor.LoadEnabledSupervisor();
                        mySupervisor.Show();
                    }
                    else if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
                    {
                        this.Visible = false;
                        myConsole.TopLevel = false;
                        pnl_ICD.Controls.Add(myConsole);
                        myConsole.Dock = DockStyle.Fill;
                        outsideLineToolStripMenuItem.Visible = true;
                        // The console's call park window mode comes from Park_Mode in the first
                        // login-info row.
                        myConsole.CallParkWindowMode(CDataBuffer.dtblLoginInfo.Rows[0]["Park_Mode"].ToString());

                        myConsole.Show();
                    }
                    #region IVR...CRM

                    // In every mode except normal, the CRM delegates and the third-party CRM are
                    // set up. The null checks keep a single handler and a single instance across
                    // repeated loads.
                    if (CLogin.CAUserMode != CEnum.CAMode.normal)
                    {
                        if ( m_DelThirdPartyCRM_Dispose==null)
                        {
                            m_DelThirdPartyCRM_Dispose += ThirdPartyCRM_Dispose;
                        }
                        if (m_DelThirdPartyCRM_MakeCall == null)
                        {
                            m_DelThirdPartyCRM_MakeCall += ThirdPartyCRM_MakeCall;
                        }

                        if (thirdPartyCRM == null)//Reload
                        {
                            thirdPartyCRM = new CThirdPartyCRM(this, Application.ProductVersion);
                        }
                    }
                    #endregion IVR...CRM

                    if (CDataBuffer.iSearchDial.Equals(1))
                    {
                        // Search-and-dial is set up only when iSearchDial equals 1.
                        myCA.setupSearchNDial();
                    }

                    #endregion
                    // Supervisor and console layouts can grow and shrink, with a minimum size of
                    // 821 by 736.
                    if ((CLogin.CAUserMode == CEnum.CAMode.supervisor) ||
                        (CLogin.CAUserMode == CEnum.CAMode.console)    ||
                        (CLogin.CAUserMode == CEnum.CAMode.consoletrial) )
                    {
                        this.AutoSize = true;
                        AutoSizeMode = AutoSizeMode.GrowAndShrink;
                        this.FormBorderStyle = FormBorderStyle.Sizable;
                        this.MinimumSize = new Size(821, 736);
                        // A resizeSize.Width of 0 means it has not been computed yet. The width
                        // excludes pnl_ICD and is raised to at least m_ProDefaultWidth. For
                        // example, a window width of 1200 with pnl_ICD 800 gives 400, or
                        // m_ProDefaultWidth if that is larger.
                        if (resizeSize.Width == 0)
                        {
                            resizeSize.Height = this.Size.Height;
                            resizeSize.Width = this.Size.Width - pnl_ICD.Width; //you can't use width in the designer because there's only one width, you can't set it for both minimized and maximized, coz this.width automatically changes depending the mode
                            if (resizeSize.Width < m_ProDefaultWidth)
                                resizeSize.Width = m_ProDefaultWidth;
                            LoggerIF.CDebugLog.writeInfo("[Main] resizeSize Width = " + resizeSize.Width.ToString());
                        }

                        // A LeftMode that is null or 0 hides the left window only when CA_Mode is
                        // not 0. Any other LeftMode hides it. The console gets the same flag, and
                        // btnHideLeftWindow_Click then applies it.
                        if (CDataBuffer.dtblAppInfo.Rows[0]["LeftMode"] == DBNull.Value ||
                            (int)CDataBuffer.dtblAppInfo.Rows[0]["LeftMode"] == 0)
                        {
                            if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"] != 0)
                            {
                                myCA.m_bIsHideLeftWindow = true;
                            }
                            else
                            {
                                myCA.m_bIsHideLeftWindow = false;
                            }
                        }
                        else
                        {
                            myCA.m_bIsHideLeftWindow = true;
                        }

                        if (myConsole != null)
                            myConsole.m_bIsHideLeftWindow = myCA.m_bIsHideLeftWindow;
                        
                        myCA.btnHideLeftWindow_Click(sender, e);

                        // A non-zero CA_Mode loads the compact main UI.
                        if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"] != 0)
                        {
                            myCA.LoadMode(CEnum.CAMainUI.compact);
                        }

                        //Setting this flag true here instead of supervisor.cs because this window is the mainform for CA_Console
                        m_bMoveWindow = true;
                    }
                    else
                    {
                        // In normal mode resizeSize takes the whole window size when it has not
                        // been set yet, again raised to at least m_ProDefaultWidth. The form can
                        // only grow.
                        this.FormBorderStyle = FormBorderStyle.Sizable;
                        this.Invalidate();
                        if (resizeSize.Width == 0)
                        {
                            resizeSize = this.Size;

                            if (resizeSize.Width < m_ProDefaultWidth)
                                resizeSize.Width = m_ProDefaultWidth;

                             LoggerIF.CDebugLog.writeInfo("[Main] resizeSize Width = " + resizeSize.Width.ToString());
                        }
                        // CA_Mode 0 loads the normal UI, and any other value loads compact.
                        if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"] == 0)
                        {
                            myCA.LoadMode(CEnum.CAMainUI.normal);
                        }
                        else
                        {
                            myCA.LoadMode(CEnum.CAMainUI.compact);
                        }
                        this.AutoSize = true;
                        AutoSizeMode = AutoSizeMode.GrowOnly;
                    }
                    ((Control)myCA).Show();
                    // From this point on, an exception no longer brings up the acquisition failure
                    // screen.
                    bAAIsSuccess = true;

                    myCA.initICDGroupDisplay();
                    ((Control)myCA).BringToFront();
                    // The display and tab setup continues after the main control has been shown
                    // and brought to the front.
                    myCA.RestorePrevSelectedTab();

                    #region Resize disable for compact modes
                    // Compact modes (CA_Mode not 0) keep resizing disabled; normal mode enables
                    // it.
                    if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"] != 0)
                    {
                        SetupDisplayResizeEnable(false);
                    }
                    else
                    {
                        SetupDisplayResizeEnable(true);
                    }
                    #endregion

                    // The loaded flag is set before focus is moved to the contact list.
                    myCA.BFinishLoading = true;
                    // get focus to contact list when logging on to scan contact list
                    myCA.ContactGetFocus();

                    #region WindowState
                    // A stored WindowState of 1 restores the maximized window and stops the client
                    // size from being saved.
                    if (CDataBuffer.dtblAppInfo.Rows[0]["WindowState"] != DBNull.Value &&
                        (int)CDataBuffer.dtblAppInfo.Rows[0]["WindowState"] == 1)
                    {
                        this.WindowState = FormWindowState.Maximized;
                        m_bSaveClientSize = false;
                    }
                    #endregion

                    // Minimizes the window when auto-minimize is set.
                    if (bAutoMinimize)
                        this.MinimizeHandler();

                    // The function key window opens by itself when the first row's Parameter is
                    // "true" in any letter case and this is not a thin-client acquisition. Focus
                    // returns to the form unless auto-minimize applies.
                    if (!CDataBuffer.bIsThinClientAcq && CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"].ToString().ToUpper().Equals("TRUE"))
                    {
                        functionKeysToolStripMenuItem.PerformClick();

                        if (!bAutoMinimize)
                            this.Focus();
                    }

                    // Contact List Name Update Timer
                    if (IsContactNameAutoUpdateEnabled())
                        this.myCA.SetContactNameAutoUpdateTimerTimer(true);
                    // The contact name update timer starts only when auto update is enabled, and
                    // then the call log is initialised.
                    CClsCallControl.GetCallControlInstance().InitCallLog();

                    // Marks acquisition as finished for the client engine interface.
                    bIsAcqSuccess = true;
                    CClientEngineClientIF.IsAcquisitionState = false;

                    // update ext setting tool strip menu item
                    UpdateExtSettingToolStripMenu(CDataBuffer.IsExtSettingFeatureExist);

                    // After the completion notification, the window moves to its remembered
                    // position and a full garbage collection is forced.
                    SentLoginCompletedNotification();
                    SetToLastRememberedPosition();
                    System.GC.Collect();

                    LoggerIF.CDebugLog.writeInfo("[CAProgressingBar_acquiredSuccess] CClientEngineClientIF.IsAcquisitionState = false");
                    LoggerIF.CDebugLog.writeInfo("[CAProgressingBar_acquiredSuccess] Maximum Size: " + this.MaximumSize 
                        +  " Minimum Size: " + this.MinimumSize 
                        + " Window Size: " + this.Size);
                }
                catch (Exception exc)
                {
                    // Both the exception text and the stack trace are logged.
                    LoggerIF.CErrorLog.writeError("[CMain-CAProgressingBar_acquiredSuccess]" + exc.ToString());
                    LoggerIF.CErrorLog.writeError("[CMain-CAProgressingBar_acquiredSuccess]" + exc.StackTrace);

                    #region problem occured after acquisition.
                    // The failure screen appears only if the error happened before the main window
                    // was shown. It resets the title and menus, shows the progress bar and asks
                    // the user. OK logs out and closes, and any other answer leaves the form as it
                    // is.
                    if (bAAIsSuccess == false)
                    {
                        if ((CLogin.CAUserMode == CEnum.CAMode.supervisor) ||
                            (CLogin.CAUserMode == CEnum.CAMode.console) ||
                            (CLogin.CAUserMode == CEnum.CAMode.consoletrial))
                        {
                            // Console and supervisor modes run the left-window handler again, and
                            // load the compact UI when CA_Mode is not 0.
                            myCA.btnHideLeftWindow_Click(sender, e);
                            if ((int)CDataBuffer.dtblLoginInfo.Rows[0]["CA_Mode"] != 0)
                            {
                                myCA.LoadMode(CEnum.CAMainUI.compact);
                            }
                        }

                        // The title is reset to a fixed text, maximizing is disabled and the main
                        // menus are hidden.
                        this.Text = "Communication Assistant";
                        MaximizeBox = false;
                        panelMenu.Visible = false;
                        goToToolStripMenuItem.Visible = false;
                        historyToolStripMenuItem.Visible = false;
                        dialToolStripMenuItem.Visible = false;
                        ((Control)CAProgressingBar).Show();
                        ((Control)CAProgressingBar).BringToFront();

                        if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.PB_CA_ACQ_FAIL,
                                                                CMessageBox.buttontype.Normal,
                                                                CConstant.GetInstance.ErrMsg_APiFailureTitle,
                                                                CMessageBox.iconType.error) ==
                            DialogResult.OK)
                        {
                            CLogout.CALogout();
                            CAClose(true);
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion

        #endregion
    }
}
