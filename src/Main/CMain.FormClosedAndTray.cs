/*
 * Shuts the main window down in a fixed order when the form closes, and handles minimizing to and
 * restoring from the notification-area icon, tray menu clicks, Outlook contact and call events,
 * and registry defaults for the CSTA log. CMain_FormClosed stops the call-event worker thread
 * first, then writes window geometry, view modes and contact-list column layout into the shared
 * CDataBuffer tables before the database connection is closed and logout is sent. CMain_Resize,
 * MinimizeHandler, restoreFromSysTray, SaveWindowState and RestoreWindowState share m_windowState,
 * m_bSaveClientSize, bIsChangeMode and the tray icon and its redraw timer. These fields decide
 * whether a resize records the client size and whether the form is shown as a window or only as
 * the icon.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using CA.CallControl;
using CA.DataBase;
using CA.Ldap;
using CA.Login;
using CA.Outlook;
using CA.Softphone;
using LoggerIF;
using Ldap.LdapCommunicationsHelper;

using ClientEngine.DataStructure;
using ClientEngine.Controller;
using GlobalData.DataStructure;
using System.Media;
using Components.CCustomItems;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Runs once when the main form closes; every step sits in one try block, so an exception
        /// stops all the steps after it and is only written to the error log.
        /// </summary>
        private void CMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unhooking the engine events comes first, so no new call events arrive. Then the
            // worker loop flag is cleared and a dummy CONNECTION_CLEARED event is pushed, which
            // wakes the loop so it can see the flag. Join blocks until the thread has ended.
            try
            {

                //ClentEngin interface with OI Service.
                RegisterEventHandler(false);

                //exit infinite loop
                m_ShouldCallEventThreadRun = false;

                //Make a fake edge for exiting infinite loop
                m_CallEventQueue.Push(new CallEvent(CallEvent.CSTAType.CallStatusEvent, CDataStrucCallStatusEvent.CallStatusEvent.CONNECTION_CLEARED, null));

                //Wait for completing receiving the event
                m_CallEventThread.Join();

                //release the AutoResetEvent
                this.m_AutoResetConfIdentification.Close();
                // Both AutoResetEvents are closed only after Join, so the ended worker thread can
                // no longer wait on or signal them.
                this.m_AutoResetConfPosIdentification.Close();

                // Marks the application as closed before any saving starts.
                this.bIsCAClosed = true;
                int iSavePosX = 0;
                // A minimized form is restored to its last Normal or Maximized state, so the
                // WindowState check further down sees the real state.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    RestoreWindowState();
                }

                // While the tray icon is visible the form is hidden, so it is shown again before
                // its settings are read and saved.
                if (newNotifyIcon.Visible == true)
                    this.Show();

                DisposeURLProcess();

                //Nullity Check for - myCA - object //Sprint-21
                if (myCA != null)
                {
                    // Tab and group indexes are updated before the settings tables are written
                    // further down.
                    myCA.UpdateTabNGroupIndex();
                    //Chat - Close all opening session.
                    myCA.Chat_CloseAllOpeningChatSession();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Chat Session Closed. ");
                }

                //If CA crashes, it will save the following.
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    // The mute setting is written only if the login-info record with key 1 is
                    // found, so a missing record skips this save without raising an error.
                    CWrapManager.Set("Mute", CWindowsMediaPlayer.GetPlayerInstance().MuteSound);
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
                }

                // dtblAppInfo points at the shared application-info table; the columns set below
                // change that shared table, and CWrapManager.ApplicationInfo stores it.
                DataTable dtblAppInfo = CDataBuffer.dtblAppInfo;

                // Row 0 of the app-info table is expected to exist and to hold an int in
                // Softphone; a value of 1 means a softphone process may need closing.
                int iSoftphone = (int)dtblAppInfo.Rows[0]["Softphone"];

                //Close Softphone
                if (iSoftphone == 1)
                {
                    // The softphone is closed only if its process object exists and is still
                    // running, which avoids touching a process that has already exited.
                    if (CSoftphoneHandler.proc != null && !CSoftphoneHandler.proc.HasExited)
                    {
                        CSoftphoneHandler.CloseSoftphone();
                        CSoftphoneHandler.proc.Dispose();
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] Softphone Closed. ");
                    }
                }

                //Close Call Control
                string strID;
                // The loop always reads the id of the first row and repeats until the active-call
                // table has no rows left. The false argument is passed on to each removal.
                if (CClsCallControl.dtblActiveCall.Rows.Count != 0)
                {
                    while (CClsCallControl.dtblActiveCall.Rows.Count != 0)
                    {
                        strID = CClsCallControl.dtblActiveCall.Rows[0]["id"].ToString();
                        CClsCallControl.GetCallControlInstance().RemoveActiveCallItem(strID, false);
                    }
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Call controls Closed. ");
                }

                #region Save Position
                // The call log file is deleted before the window position is saved.
                CClsCallControl.GetCallControlInstance().DeleteCallLogFile(true);

                //Save window UI position in which the last selected mode is saved.
                if (CLogin.CAUserMode == CEnum.CAMode.supervisor || CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
                {
                    // In supervisor and console modes with the left panel open, the panel width is
                    // added to the left edge. For example, m_windowLeftLoc 100 and pnl_ICD.Width
                    // 250 save X as 350. All other cases save m_windowLeftLoc as it is.
                    if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
                    {
                        iSavePosX = pnl_ICD.Width + m_windowLeftLoc;
                    }
                    else
                        iSavePosX = m_windowLeftLoc;
                }
                else
                {
                    iSavePosX = m_windowLeftLoc;
                }

                // The X and Y positions are written into row 0 and stored at once, before the
                // block below, which only runs when the main view is visible.
                dtblAppInfo.Rows[0]["X_Location"] = iSavePosX;
                dtblAppInfo.Rows[0]["Y_Location"] = m_windowTopLoc;
                CWrapManager.ApplicationInfo(dtblAppInfo);

                #endregion Save Position

                //Nullity Check for - myCA - object //Sprint-21
                if (myCA != null)
                {
                    // Search windows are closed before the LDAP client is ended on the next line.
                    myCA.CloseSearchAll();
                }

                //sprint 3 new feature: LDAP feature
                CLdapInterface.EndLdapClient();

                // The speed-dial window position is kept only while that window exists and is not
                // disposed, so a window that was already closed leaves the stored values as they
                // were.
                if (myCA != null && myCA.sd != null && !(myCA.sd.IsDisposed))
                {
                    CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialXLocation"] = myCA.sd.Location.X;
                    CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialYLocation"] = myCA.sd.Location.Y;
                }
                if (myCA != null)
                    myCA.ICDGSavePosition();

                //Save into database if CA is not logged in.
                if (myCA != null && myCA.Visible == true && bIsAcqSuccess)
                {
                    // Everything in this block runs only if myCA is visible and bIsAcqSuccess is
                    // true. The left-panel mode is saved as 0 for LeftWindow and 1 for any other
                    // display mode.
                    int iMainDisplayMode = 0;
                    if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
                    {
                        iMainDisplayMode = 0;
                    }
                    else
                        iMainDisplayMode = 1;

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Left Button Mode: " + iMainDisplayMode.ToString());

                    dtblAppInfo.Rows[0]["LeftMode"] = iMainDisplayMode;

                    // iLastHeight stays -1 until a Normal-state resize records a height, and in
                    // that case the stored Y_Height is left unchanged.
                    if (iLastHeight != -1)
                    {
                        dtblAppInfo.Rows[0]["Y_Height"] = iLastHeight;
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last Height: " + dtblAppInfo.Rows[0]["Y_Height"].ToString());
                    }

                    dtblAppInfo.Rows[0]["X_Width"] = this.GetCurrentContactWidth();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last Client Width: " + dtblAppInfo.Rows[0]["X_Width"].ToString());

                    // Only two states are stored: 1 for Maximized and 0 otherwise. A minimized
                    // window was already restored near the top of this method.
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        dtblAppInfo.Rows[0]["WindowState"] = 1;
                    }
                    else
                    {
                        dtblAppInfo.Rows[0]["WindowState"] = 0;
                    }
                    CWrapManager.ApplicationInfo(dtblAppInfo);

                    //[2014/06/17]Ext preference (applied when sorting by ext no was executed)
                    if (myCA.m_ExtensionSettingIF != null && myCA.m_ExtensionSettingIF.m_ExtSettingScreen != null
                        && !myCA.m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
                    {
                        myCA.m_ExtensionSettingIF.m_ExtSettingScreen.GridViewSettingUpdate();
                    }
                    //[2014/06/17]Outside line group preference (applied when sorting by ext no was executed)
                    if (myCA.m_OutsideLineIF != null && myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null
                        && !myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
                    {
                        myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.GridViewSettingUpdate();
                    }

                    // From here on dtblAppInfo refers to the login-info table, so the columns
                    // below go into login info and not into app info.
                    dtblAppInfo = CDataBuffer.dtblLoginInfo;

                    // Size mode is saved as 0 when myCA is in normal mode and 1 otherwise; the
                    // button mode two steps below uses the same 0/1 pattern for large mode.
                    int iCAStatus = 0;
                    if (myCA.bIsNormalMode)
                    {
                        iCAStatus = 0;
                    }
                    else
                        iCAStatus = 1;

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Size Mode: " + iCAStatus.ToString());

                    dtblAppInfo.Rows[0]["CA_Mode"] = iCAStatus;

                    if (myCA.bIsLargeMode)
                    {
                        iCAStatus = 0;
                    }
                    else
                        iCAStatus = 1;

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CA Button Mode: " + iCAStatus.ToString());

                    dtblAppInfo.Rows[0]["Button_Mode"] = iCAStatus;

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Missed Call Number: " + myCA.MissCallCount.ToString());
                    // The missed-call count and the sort order and sort column of the contact list
                    // are kept so they can be restored at the next start.
                    dtblAppInfo.Rows[0]["MissedCall"] = myCA.MissCallCount;

                    dtblAppInfo.Rows[0]["CASorting"] = myCA.m_sortOrder;
                    dtblAppInfo.Rows[0]["CASortColumn"] = myCA.SortColumn;

                    // SaveLastLocation receives the same login-info row, before the remaining
                    // columns are set on it.
                    SaveLastLocation(dtblAppInfo.Rows[0]);

                    if (myConsole != null)
                    {
                        // Park mode is stored only when a console view exists; otherwise the
                        // column keeps its previous value.
                        dtblAppInfo.Rows[0]["Park_Mode"] = myConsole.SaveCallParkMode();
                        LoggerIF.CDebugLog.writeInfo("[Main-Exit] Call Park Window Mode: " + myConsole.SaveCallParkMode());
                    }

                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] CC Button Mode: " + CDataBuffer.iCCMode);

                    dtblAppInfo.Rows[0]["CC_Mode"] = CDataBuffer.iCCMode;

                    // Each contact-list column gets a visible flag and a width, read by the column
                    // key passed as a string. The key must match the grid column name that myCA
                    // looks up.
                    dtblAppInfo.Rows[0]["ContactColVisible"] = myCA.GetContactListColVisible("Contact");
                    dtblAppInfo.Rows[0]["ContactColWidth"] = myCA.GetContactListColWidth("Contact");

                    dtblAppInfo.Rows[0]["PhoneOfficeColVisible"] = myCA.GetContactListColVisible("PhoneOffice");
                    dtblAppInfo.Rows[0]["PhoneOfficeColWidth"] = myCA.GetContactListColWidth("PhoneOffice");

                    dtblAppInfo.Rows[0]["LocationColVisible"] = myCA.GetContactListColVisible("Location");
                    dtblAppInfo.Rows[0]["LocationColWidth"] = myCA.GetContactListColWidth("Location");

                    dtblAppInfo.Rows[0]["PhoneMobileColVisible"] = myCA.GetContactListColVisible("PhoneMobile");
                    dtblAppInfo.Rows[0]["PhoneMobileColWidth"] = myCA.GetContactListColWidth("PhoneMobile");

                    dtblAppInfo.Rows[0]["PhoneHomeColVisible"] = myCA.GetContactListColVisible("PhoneHome");
                    dtblAppInfo.Rows[0]["PhoneHomeColWidth"] = myCA.GetContactListColWidth("PhoneHome");

                    dtblAppInfo.Rows[0]["PhoneSecretaryColVisible"] = myCA.GetContactListColVisible("PhoneSecretary");
                    dtblAppInfo.Rows[0]["PhoneSecretaryColWidth"] = myCA.GetContactListColWidth("PhoneSecretary");

                    dtblAppInfo.Rows[0]["EmailColVisible"] = myCA.GetContactListColVisible("Email");
                    dtblAppInfo.Rows[0]["EmailColWidth"] = myCA.GetContactListColWidth("Email");

                    dtblAppInfo.Rows[0]["EmailToSMSColVisible"] = myCA.GetContactListColVisible("EmailToSMS");
                    dtblAppInfo.Rows[0]["EmailToSMSColWidth"] = myCA.GetContactListColWidth("EmailToSMS");

                    // The login-info table is stored and then disposed. It is the shared
                    // CDataBuffer table, so any later use of it sees a disposed object.
                    CWrapManager.LoginInfo(dtblAppInfo);
                    dtblAppInfo.Dispose();

                    //SR360.1 Close wrapup & Personal assign dialogs after exiting CA
                    DisconnectNetworkServer(false);
                }

                // Trial runs record the last run date only when TrialValidation finds its first
                // file.
                if (CLogin.CAUserMode == CEnum.CAMode.protrial && TrialValidation.firstFileExist())
                {
                    TrialValidation.saveLastRunDate();
                }

                //Disconnect Outlook
                if (outlookAddin != null)
                {
                    // The Outlook event handlers are removed before the add-in reference is
                    // cleared, so no callbacks reach the handlers below during shutdown.
                    DisconnectOutlookEvents();
                    outlookAddin = null;
                    LoggerIF.CDebugLog.writeInfo("[CMain - CMain_FormClosed] Outlook CRM is disconnected.");
                }

                // The close-time function runs when an option row exists and either server mode
                // has a server function name set or Assign_On_Close is 0; all three option values
                // are passed to myCA.
                if (CDataBuffer.dtblOption != null && CDataBuffer.dtblOption.Rows.Count > 0)
                {
                    bool IsDefaultApplication = false;
                    if (CDataBuffer.boIsServerMode && !string.IsNullOrEmpty(CDataBuffer.dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString()))
                    {
                        IsDefaultApplication = true;
                    }
                    if (IsDefaultApplication || (int)CDataBuffer.dtblOption.Rows[0]["Assign_On_Close"] == 0)
                    {
                        if (myCA != null)
                        {
                            myCA.ExecuteFunctionOption(CDataBuffer.dtblOption.Rows[0]["Assign_On_Close_Server_Funct_Name"].ToString()
                                                     , CDataBuffer.dtblOption.Rows[0]["Assign_On_Close_Funct_Name"].ToString()
                                                     , CDataBuffer.dtblOption.Rows[0]["Assign_On_Close"].ToString());
                        }
                    }
                }

                // The tray icon is hidden before it is disposed, so it does not stay in the
                // notification area.
                this.newNotifyIcon.Visible = false;
                this.newNotifyIcon.Dispose();

                // The redraw timer is stopped, disposed and set to null, so restoreFromSysTray and
                // MinimizeHandler skip it from now on.
                if (timerRedrawNotIcon != null)
                {
                    if (timerRedrawNotIcon.Enabled)
                        timerRedrawNotIcon.Stop();
                    timerRedrawNotIcon.Dispose();
                    timerRedrawNotIcon = null;
                }

                // UninstallHook removes the hook installed for idle tracking, as the log line that
                // follows records.
                UninstallHook();
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Idle Traker Uninstalled. ");

                //Close Function Key bar
                if (myCA != null)
                {
                    myCA.CloseFunctionKeyBar();
                }

                // Each CRM connector is disposed and then set to null, so the null checks
                // elsewhere treat it as gone.
                if (m_CATspCRM != null)
                {
                    m_CATspCRM.Dispose();
                    m_CATspCRM = null;
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] TSP Disconnected. ");
                }

                //17148-Third Party CRM follow 3.0 standard
                if (thirdPartyCRM != null)
                {
                    thirdPartyCRM.Dispose();
                    thirdPartyCRM = null;
                }
                // The handlers are removed from these delegate fields only when the fields are not
                // null.
                if (m_DelThirdPartyCRM_Dispose != null)
                    m_DelThirdPartyCRM_Dispose -= ThirdPartyCRM_Dispose;
                if (m_DelThirdPartyCRM_MakeCall != null)
                    m_DelThirdPartyCRM_MakeCall -= ThirdPartyCRM_MakeCall;

                // Balloon handling of the media player instance is closed here, apart from the
                // mute value saved earlier.
                CWindowsMediaPlayer.GetPlayerInstance().Close_BalloonHandler();

                //Unregister the hot key                
                CScreen.UnregisterHotKey(this.Handle, 100);

                //Close the connection
                CWrapManager.CloseConn();
                // The database connection is closed only after every table write above, so no save
                // comes after it.
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Database Closed. ");

                //Disconnect Chat controller object:
                if (myCA != null)
                {
                    myCA.DisposeChatController();
                    LoggerIF.CDebugLog.writeInfo("[Main-Exit] Chat Controller Disconnected. ");
                }

                // The conference acknowledgement service is stopped before logout is sent to the
                // PBX.
                StopConferenceAckService();

                // Logout to the PBX is one of the last steps, after all local state has been
                // saved.
                CClientEngineClientIF.CALogout(false);
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Notify Logout to PBX. ");

                //Write to error log*****************************************
                LoggerIF.CErrorLog.writeInfo("********** Application Ended **********");
                // The end marker goes to both the error log and the version log, so the two logs
                // can be matched to the same run.
                LoggerIF.CVersionLog.writeInfo("********** Application Ended **********");
                LoggerIF.CDebugLog.writeInfo("[CMain_FormClosed] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }
            catch (Exception ee)
            {
                // Any exception in the close sequence is logged with its full text and not thrown
                // again, so the form still closes.
                LoggerIF.CErrorLog.writeInfo("[CMain - CMain_FormClosed" + ee.ToString());
            }
        }
        /// <summary>
        /// Tray menu Restore brings the window back from the tray icon.
        /// </summary>
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restoreFromSysTray();
        }

        /// <summary>
        /// The window is restored before CAClose(false) runs, so the close path starts with a
        /// visible form.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restoreFromSysTray();
            //Bug #11526 CC_Exit
            CAClose(false);
        }

        /// <summary>
        /// The name of the clicked dropdown item is passed to myCA, which picks the action by that
        /// name.
        /// </summary>
        private void DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            myCA.DropDownItemsClicked(e.ClickedItem.Name.ToString());
        }

        /// <summary>
        /// Runs each time the dial menu opens, so conference visibility follows the current
        /// settings. It is shown only when conference is allowed and follow-me behavior is off.
        /// </summary>
        private void dialToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (CDataBuffer.IsAllowEnableConferenceFeature() == true
                && CDataBuffer.IsEnableOfFollowMeBehavior() == false)
            {
                this.conferenceToolStripMenuItem.Visible = true;
            }
            else
            {
                this.conferenceToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// The name of the clicked history item is passed on to myCA in the same way as the
        /// dropdown items.
        /// </summary>
        private void HistoryItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            myCA.HistoryItemsClicked(e.ClickedItem.Name.ToString());
        }

        #region Outlook section
        /// <summary>
        /// Called with the Outlook lookup result; it stores the found name and sets OutlookResult,
        /// which the incoming-call handler cleared before it started the lookup.
        /// </summary>
        private void outlookCRM_IncomingNotificationResult(object sender, EventArgs<string, string> e)
        {
            CDataBuffer.OutlookFindName = e.Value1;
            CDataBuffer.OutlookResult = true;
        }

        /// <summary>
        /// The Outlook hang, answer and make-call handlers do nothing until myCA exists and bIsload
        /// is true.
        /// </summary>
        private void outlookCRM_HangCallEvent(object sender, EventArgs e)
        {
            if (myCA != null && bIsload)
            {
                myCA.btnOnHook_Click(sender, e);
            }
        }

        private void outlookCRM_AnswerCallEvent(object sender, EventArgs e)
        {
            if (myCA != null && bIsload)
            {
                myCA.btnOffHook_Click(sender, e);
            }
        }

        /// <summary>
        /// The Outlook number is run through the dial modifier, and the result is dialed by myCA.
        /// </summary>
        private void outlookCRM_MakeCallEvent(object sender, EventArgs e)
        {
            if (myCA != null && bIsload)
            {
                // The number is modified with no prefix and the false flag; the resulting length
                // is then compared with the DM_Min_Digit option.
                string strSelectedNumber = CDialModifier.GetInstance().ModifyPhoneNumber(CDataBuffer.outlookInfo.strNumber, string.Empty, false);
                //[2013/03/16]Outcoming call Condition
                if (strSelectedNumber.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                {
                    // The flag is only ever set to true here. For example, with DM_Min_Digit 4, a
                    // 7-digit result sets it, while a 3-digit result leaves the flag as it was.
                    GlobalData.CData.bIsCOLine = true;
                }
                //[2013/03/22] - 34647 - Calls to DID Numbers
                myCA.AutoTransferOrConfByOffhook(strSelectedNumber, true, true, false);
            }
        }

        /// <summary>
        /// When Outlook returns a schedule list, SetScheduleList is called.
        /// </summary>
        private void outlookCRM_ScheduleListResult(object sender, EventArgs e)
        {
            SetScheduleList();
        }

        private void outlookCRM_NotRinging(object sender, EventArgs e)
        {
        }
        #endregion //Outlook section

        #region Offline service
        internal static void SetScheduleList()
        {
        }
        #endregion //Offline service
        #region Thirld Party Customized
        /// <summary>
        /// Maps a 1-based function number to FN_Name in the function list table. Numbers above 20,
        /// a null table, or a number larger than the row count give an empty string.
        /// </summary>
        private static string getFunctionName(int p)
        {
            string strFunctionName = string.Empty;
            if (p > 20)
            {
                strFunctionName = string.Empty;
                return strFunctionName;
            }
            if (CDataBuffer.dtblFunctionList != null)
            {
                // For example, p 3 with 5 rows reads Rows[2]. p 0 passes this check and reads
                // Rows[-1], which raises IndexOutOfRangeException.
                if (CDataBuffer.dtblFunctionList.Rows.Count >= p)
                {
                    try
                    {
                        strFunctionName = CDataBuffer.dtblFunctionList.Rows[p - 1]["FN_Name"].ToString();
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // An index exception is logged and the name stays empty. Other exceptions,
                        // such as a missing FN_Name column, are not caught here.
                        LoggerIF.CErrorLog.writeError("[MAIN] IndexOutOfRangeException at getFunctionName(int)");
                    }
                }
                else
                {
                    strFunctionName = string.Empty;
                }
            }
            else
            {
                strFunctionName = string.Empty;
            }
            return strFunctionName;
        }
        #endregion

        /// <summary>
        /// OutlookResult is cleared before the contact lookup starts, so the result handler above
        /// can mark a new answer. The number is first mapped to its master extension.
        /// </summary>
        private void CMain_IncomingCallNotificationEvent(object sender, Components.CCustomItems.EventArgs<string> e)
        {
            CDataBuffer.OutlookResult = false;
            CDataBuffer.OutlookFindNumber = CClsCallControl.GetSxdpMasterExtension(e.Value1);
            if (outlookAddin != null)
                outlookAddin.ContactController.GetOutlookContactName(CDataBuffer.OutlookFindNumber);
        }

        /// <summary>
        /// For connected calls the Outlook lookup runs only when the Outlook_PopUp option is 1; it
        /// uses the same master-extension mapping.
        /// </summary>
        private void CMain_ConnectedCallNotificationEvent(object sender, Components.CCustomItems.EventArgs<string> e)
        {
            if ((int)CDataBuffer.dtblOption.Rows[0]["Outlook_PopUp"] == 1)
            {
                string strFindNumber = CClsCallControl.GetSxdpMasterExtension(e.Value1);
                if (outlookAddin != null)
                    outlookAddin.ContactController.GetOutlookContactName(strFindNumber);
            }
        }

        #region Minimize handling
        /// <summary>
        /// Runs on every size or state change. The client size is recorded only in normal CA mode,
        /// outside minimize, and only when SaveWindowState allowed it on the previous event.
        /// </summary>
        private void CMain_Resize(object sender, EventArgs e)
        {
            if (myCA != null && myCA.Visible == true && myCA.bIsNormalMode)
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    // MinimizeHandler sets bIsChangeMode, so the first non-minimized resize after
                    // a minimize clears the flag and does not record a size.
                    if (bIsChangeMode)//Resize when Minimize and Normal mode
                    {
                        bIsChangeMode = false;
                    }
                    else //Resize Normal mode.
                    {
                        if (bIsAcqSuccess)
                        {
                            // m_bSaveClientSize was set by SaveWindowState on the previous resize,
                            // so sizes are recorded only after a Normal-to-Normal change and never
                            // on the first Normal event after leaving Maximized.
                            if (this.WindowState == FormWindowState.Normal
                                && m_bSaveClientSize)
                            {
                                this.iLastHeight = this.ClientSize.Height;

                                // The width saved excludes the left panel. For example, a client
                                // width of 900 with pnl_ICD at 250 stores 650 in LeftWindow mode;
                                // other display modes leave m_iClientWidthChange unchanged.
                                switch (m_CACurrDisplayMode)
                                {
                                    case CEnum.CAMainUI.normal:
                                        m_iClientWidthChange = this.ClientSize.Width;
                                        break;
                                    case CEnum.CAMainUI.LeftWindow:
                                        m_iClientWidthChange = this.ClientSize.Width - pnl_ICD.Width;
                                        break;
                                }
                                LoggerIF.CDebugLog.writeInfo("[CMain_Resize] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
                            }
                        }
                    }
                }
            }


            // Outside console modes, a Normal window shows each active call-control popup when
            // popups are enabled, and then comes to the front.
            if (this.WindowState == FormWindowState.Normal
                && CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial)
            {
                if (CDataBuffer.CallCtrlPopUpEnable == true)
                {
                    foreach (DictionaryEntry ht in htActiveCalls)
                    {
                        CCallControl cc = (CCallControl)ht.Value;
                        cc.Show();
                    }
                }

                this.BringToFront();
            }
            // Minimize goes to the tray or taskbar handling. A Normal state while the tray icon is
            // still visible means the window came back some other way, so the tray state is
            // cleared.
            if (this.WindowState == FormWindowState.Minimized)
            {
                MinimizeHandler();
            }
            else if (newNotifyIcon != null && newNotifyIcon.Visible == true && this.WindowState == FormWindowState.Normal)//r3145
            {
                restoreFromSysTray();
            }

            // SaveWindowState runs after the checks above, so the flag it sets applies to the next
            // resize and not to this one.
            SaveWindowState();

            // The current outer height is published in CDataBuffer for other code to read.
            CDataBuffer.iCMain_Height = this.Size.Height;
            LoggerIF.CDebugLog.writeInfo("[CMain_Resize*] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
        }
        #endregion

        #region CArrangement
        /// <summary>
        /// Null event data is ignored; otherwise the cleared connection goes to the shared
        /// call-status handling.
        /// </summary>
        private void CClsCallControl_ConnectionClearedEventHandler(object sender, EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent> e)
        {
            if (e.Value1 == null)
                return;

            CallStatusConnectionCleared_Event(e.Value1);
        }

        /// <summary>
        /// Saves main form window state
        /// </summary>
        private void SaveWindowState()
        {
            // m_bSaveClientSize is reset on every call. It turns true only when the window is
            // Normal now and m_windowState was already Normal, so a restore from Maximized does
            // not count as a user resize.
            m_bSaveClientSize = false;
            // A minimized state leaves m_windowState unchanged, so RestoreWindowState can return
            // to the last Normal or Maximized state.
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    m_windowState = FormWindowState.Maximized;
                }
                else
                {
                    if (m_windowState == FormWindowState.Normal)
                    {
                        m_bSaveClientSize = true;
                    }
                    else
                        m_bSaveClientSize = false;

                    m_windowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Restores the window's state
        /// </summary>
        private void RestoreWindowState()
        {
            // The form is shown first, then set to Maximized only if that was the last saved
            // state; any other saved state gives Normal.
            this.Show();
            if (m_windowState == FormWindowState.Normal)
                this.WindowState = FormWindowState.Normal;
            else
                this.WindowState = FormWindowState.Maximized;
        }
        #endregion

        /// <summary>
        /// p chooses 1 or 0 for CSTA_DEBUG. The key under the current user is created if it does
        /// not exist.
        /// </summary>
        private void CSTALogSetup(bool p, string strLogPath)
        {
            int iDebug;

            if (p == true)
            {
                iDebug = 1;
            }
            else
            {
                iDebug = 0;
            }
            Microsoft.Win32.RegistryKey moduleKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Panasonic\KX-TDA CSTA");
            // The level, flag, file count and size values are written only when missing, so values
            // set earlier in the registry are kept.
            if (moduleKey.GetValue("CSTA_DBGLEVEL", null) == null)
            {
                moduleKey.SetValue("CSTA_DBGLEVEL", 2, Microsoft.Win32.RegistryValueKind.DWord);
            }
            if (moduleKey.GetValue("CSTA_LOGFLG", null) == null)
            {
                moduleKey.SetValue("CSTA_LOGFLG", 273, Microsoft.Win32.RegistryValueKind.DWord);
            }
            if (moduleKey.GetValue("CSTA_LOGNUM", null) == null)
            {
                moduleKey.SetValue("CSTA_LOGNUM", 5, Microsoft.Win32.RegistryValueKind.DWord);
            }
            if (moduleKey.GetValue("CSTA_LOGSIZE", null) == null)
            {
                moduleKey.SetValue("CSTA_LOGSIZE", 1048576, Microsoft.Win32.RegistryValueKind.DWord);
            }
            // The debug switch and log path are written on every call and replace any earlier
            // values.
            moduleKey.SetValue("CSTA_DEBUG", iDebug.ToString(), Microsoft.Win32.RegistryValueKind.DWord);
            moduleKey.SetValue("CSTA_LOGPATH", strLogPath);
            moduleKey.Close();
        }

        /// <summary>
        /// Prints the buffered data and then updates the API database.
        /// </summary>
        private void PrintAllData()
        {
            CDataBuffer.PrintAllData();

            UpdateAPIDatabase();
        }

        #region TaskbarHander
        /// <summary>
        /// Brings the form back from the tray: it shows the window, restores its last state, hides
        /// the icon and stops the redraw timer.
        /// </summary>
        private void restoreFromSysTray()
        {
            this.BringToFront();
            this.Visible = true;

            // RestoreWindowState decides between Normal and Maximized from m_windowState.
            RestoreWindowState();
            newNotifyIcon.Visible = false;

            if (timerRedrawNotIcon != null)
            {
                if (timerRedrawNotIcon.Enabled == true)
                {
                    LoggerIF.CDebugLog.writeInfo("[CMain] restoreFromSysTray : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
                    LoggerIF.CDebugLog.writeInfo("[CMain] restoreFromSysTray : timerRedrawNotIcon.Stop");
                    timerRedrawNotIcon.Stop();
                }
            }
            this.Activate();
            // Outside console modes, the active call popups that MinimizeHandler hid are shown
            // again, but only when popups are enabled.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial)
            {
                if (CDataBuffer.CallCtrlPopUpEnable == true)
                {
                    foreach (DictionaryEntry ht in htActiveCalls)
                    {
                        CCallControl cc = (CCallControl)ht.Value;
                        cc.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Sets bIsChangeMode so that the next non-minimized resize does not record a size; see
        /// CMain_Resize.
        /// </summary>
        private void MinimizeHandler()
        {
            this.bIsChangeMode = true;

            try
            {
                // With tray minimizing on, the form is hidden and the icon, showing the window
                // title, is made visible; otherwise the form simply stays minimized on the
                // taskbar.
                if (bMinimizetoSysTray)
                {
                    newNotifyIcon.Text = (this.Text);
                    this.Visible = false;//Hide CA main

                    //r3145
                    if (newNotifyIcon.Visible == false)
                        newNotifyIcon.Visible = true;

                    // The redraw timer is stopped if it is running and then started, so it begins
                    // a new interval each time the form is minimized.
                    if (timerRedrawNotIcon != null)
                    {
                        if (timerRedrawNotIcon.Enabled == true)
                            timerRedrawNotIcon.Stop();

                        LoggerIF.CDebugLog.writeInfo("[CMain] MinimizeHandler : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
                        LoggerIF.CDebugLog.writeInfo("[CMain] MinimizeHandler : timerRedrawNotIcon.Start");
                        timerRedrawNotIcon.Start();
                    }

                }
                else
                {
                    this.WindowState = FormWindowState.Minimized;
                }

                CCallControl ctrl;
                // Every active call-control popup is hidden in both cases; restoreFromSysTray and
                // CMain_Resize show them again.
                foreach (DictionaryEntry ht in htActiveCalls)
                {
                    ctrl = (CCallControl)ht.Value;
                    ctrl.Hide();
                }
            }
            catch (Exception ee)
            {
                LoggerIF.CErrorLog.writeError("[CMain]- MinimizeHandler" + ee.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Writes six lines to the version log: product version, OS version, machine name, UI
        /// language, physical memory and build label.
        /// </summary>
        private void createVersionLog()
        {
            Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();
            Microsoft.VisualBasic.Devices.ComputerInfo cii = new Microsoft.VisualBasic.Devices.ComputerInfo();
            string versionLabel = "CA Version: ";
            versionLabel += System.Windows.Forms.Application.ProductVersion;
            string osLabel = "Windows Version: ";
            osLabel += System.Environment.OSVersion.VersionString;
            string hostLabel = "Computer Name: ";
            hostLabel += System.Convert.ToString(System.Environment.MachineName);
            string langLabel = "Windows Language: ";
            langLabel += System.Globalization.CultureInfo.CurrentUICulture.EnglishName;
            // TotalPhysicalMemory is in bytes and is written as a raw number.
            string ramLabel = "Physical Memory: " + ci.TotalPhysicalMemory;
            string buildLabel = "CA Build: ";


            buildLabel += "World Version";

            LoggerIF.CVersionLog.writeInfo(versionLabel);
            LoggerIF.CVersionLog.writeInfo(osLabel);
            LoggerIF.CVersionLog.writeInfo(hostLabel);
            LoggerIF.CVersionLog.writeInfo(langLabel);
            LoggerIF.CVersionLog.writeInfo(ramLabel);
            LoggerIF.CVersionLog.writeInfo(buildLabel);
        }
    }
}
