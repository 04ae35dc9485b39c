/*
 * Handles the main form's transitions around a login session. On a logout flag it saves window and
 * contact-list settings. At launch it picks the first-time setup screen, an automatic login or the
 * login screen. It reacts to a successful or failed login, and it re-activates child windows when
 * the form is activated. Login success creates or disposes the supervisor and console objects to
 * match CLogin.CAUserMode, stores login details in CDataBuffer and the app-info table, then starts
 * acquisition through CClientEngineClientIF. Settings go through CWrapManager into the shared
 * CDataBuffer tables dtblAppInfo and dtblLoginInfo, and activation walks Application.OpenForms
 * using Win32 parent lookups to find dialog owners.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using CA.CallControl;
using CA.Common;
using CA.DataBase;
using CA.Login;
using CA.Properties;
using ClientEngine.Controller;
using Components.CForm;
using LoggerIF;
using CEnum = CA.Main.CEnum;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        #region CA_LOGIN EVENTHANDLER
        /// <summary>
        /// Runs when the login control raises its logout flag. The window position is read first,
        /// before any of the settings below are saved. If a LAN reconnection was in progress, it is
        /// marked finished, the disconnected flag is cleared and the normal icon is restored. The
        /// UI reset after the settings block runs in every case.
        /// </summary>
        private void CALogin_logoutFlag(object sender, EventArgs e)
        {
            this.GetWindowPosition();
            if (bIsLANReconnectionStarted)
            {
                if (myCA != null)
                    myCA.restExtCallsLabelColor();
                LoggerIF.CDebugLog.writeInfo("[Main] Reconnection completed. Connection to server is restored.");
                bIsLANReconnectionStarted = false;
                GlobalData.CData.bIsDisconnected = false;
                this.Icon = Resources.CALogo;
            }
            // Settings are written back only while the user database connection is on and
            // acquisition succeeded; otherwise only the final UI reset runs.
            if (CWrapManager.IsConnectionOn(CDB_SETTING.USER_SQCONN) && bIsAcqSuccess)
            {
                DataTable dt = CDataBuffer.dtblAppInfo;
                // Open extension-setting and outside-line screens refresh their grid settings
                // first; a screen that is null or already disposed is skipped.
                if (myCA.m_ExtensionSettingIF != null)
                {
                    if (myCA.m_ExtensionSettingIF.m_ExtSettingScreen != null && !myCA.m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
                        myCA.m_ExtensionSettingIF.m_ExtSettingScreen.GridViewSettingUpdate();
                }

                if (myCA.m_OutsideLineIF != null)
                {
                    if (myCA.m_OutsideLineIF.m_OutsideLineGroupScreen != null && !myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
                        myCA.m_OutsideLineIF.m_OutsideLineGroupScreen.GridViewSettingUpdate();
                }

                if (bIsAcqSuccess)
                {
                    // Only row 0 is written, so the buffered app-info table must hold at least one
                    // row at this point.
                    dt.Rows[0]["Y_Height"] = iLastHeight;
                    dt.Rows[0]["X_Width"] = this.GetCurrentContactWidth();
                }
                // The app-info table is saved here and saved again at the next ApplicationInfo
                // call, after the display mode and window state have been added to it.
                CWrapManager.ApplicationInfo(dt);
                ReconTimer.Stop();
                int iMode = 0;


                if (bIsAcqSuccess)
                {
                    // LeftMode stores 0 when the main UI is in LeftWindow display mode and 1 for
                    // any other mode.
                    if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
                        iMode = 0;
                    else
                        iMode = 1;
                    CDebugLog.writeInfo("[Main-Exit] CA Left Button Mode: " + iMode.ToString());
                    dt.Rows[0]["LeftMode"] = iMode;

                    // WindowState is stored as 1 for maximized and 0 for both normal and
                    // minimized.
                    if (this.WindowState == FormWindowState.Maximized)
                        dt.Rows[0]["WindowState"] = 1;
                    else
                        dt.Rows[0]["WindowState"] = 0;

                }
                CA.DataBase.CWrapManager.ApplicationInfo(dt);

                // The login-info table takes the per-user modes. iMode is reused and recomputed
                // before each write: CA_Mode is 0 for normal mode and 1 otherwise, and Button_Mode
                // is 0 for large buttons and 1 otherwise.
                dt = CDataBuffer.dtblLoginInfo;
                if (myCA.bIsNormalMode)
                    iMode = 0;
                else
                    iMode = 1;
                if (bIsAcqSuccess)
                    dt.Rows[0]["CA_Mode"] = iMode;

                if (myCA.bIsLargeMode)
                    iMode = 0;
                else
                    iMode = 1;
                dt.Rows[0]["Button_Mode"] = iMode;

                // Park_Mode is saved only when a console object exists, which CALogin_loginSuccess
                // creates for console and console-trial logins and clears for every other mode.
                // SaveCallParkMode is called twice, once to store the value and once to log it.
                if (myConsole != null)
                {
                    dt.Rows[0]["Park_Mode"] = myConsole.SaveCallParkMode();
                    CDebugLog.writeInfo("[Main-Exit] Call Park Window Mode: " + myConsole.SaveCallParkMode());
                }

                // Missed call count, the contact list sort order and the sort column are written
                // to the same login-info row.
                dt.Rows[0]["MissedCall"] = myCA.MissCallCount;
                dt.Rows[0]["CASorting"] = myCA.m_sortOrder;
                dt.Rows[0]["CASortColumn"] = myCA.SortColumn;

                // SaveLastLocation fills its own columns of this row before the row is written.
                SaveLastLocation(dt.Rows[0]);

                #region Visibility and width settings
                // Each of the eight contact list columns contributes a visible flag and a width,
                // looked up by the column name passed in and stored under NameColVisible and
                // NameColWidth.
                dt.Rows[0]["ContactColVisible"] = myCA.GetContactListColVisible("Contact");
                dt.Rows[0]["ContactColWidth"] = myCA.GetContactListColWidth("Contact");
                dt.Rows[0]["PhoneOfficeColVisible"] = myCA.GetContactListColVisible("PhoneOffice");
                dt.Rows[0]["PhoneOfficeColWidth"] = myCA.GetContactListColWidth("PhoneOffice");
                dt.Rows[0]["LocationColVisible"] = myCA.GetContactListColVisible("Location");
                dt.Rows[0]["LocationColWidth"] = myCA.GetContactListColWidth("Location");
                dt.Rows[0]["PhoneMobileColVisible"] = myCA.GetContactListColVisible("PhoneMobile");
                dt.Rows[0]["PhoneMobileColWidth"] = myCA.GetContactListColWidth("PhoneMobile");
                dt.Rows[0]["PhoneHomeColVisible"] = myCA.GetContactListColVisible("PhoneHome");
                dt.Rows[0]["PhoneHomeColWidth"] = myCA.GetContactListColWidth("PhoneHome");
                dt.Rows[0]["PhoneSecretaryColVisible"] = myCA.GetContactListColVisible("PhoneSecretary");
                dt.Rows[0]["PhoneSecretaryColWidth"] = myCA.GetContactListColWidth("PhoneSecretary");
                dt.Rows[0]["EmailColVisible"] = myCA.GetContactListColVisible("Email");
                dt.Rows[0]["EmailColWidth"] = myCA.GetContactListColWidth("Email");
                dt.Rows[0]["EmailToSMSColVisible"] = myCA.GetContactListColVisible("EmailToSMS");
                dt.Rows[0]["EmailToSMSColWidth"] = myCA.GetContactListColWidth("EmailToSMS");

                // Writes the updated login-info row through CWrapManager.
                CA.DataBase.CWrapManager.LoginInfo(dt);
                dt.Dispose();
                #endregion
            } //if DB connection on and acquisition is successfull

            // Resets the window to the logged-out state. It restores the title, turns off the
            // disconnected display, closes the three menu drop-downs and notifies myCA of the
            // reconnection.
            Text = "Communication Assistant";
            DisconnectedDisplay(false);
            dialToolStripMenuItem.HideDropDown();
            historyToolStripMenuItem.HideDropDown();
            goToToolStripMenuItem.HideDropDown();
            myCA.ReconnectionFlag();
        }
        /// <summary>
        /// Decides the startup screen. If the marker file is missing from
        /// CDB_SETTING.m_defaultPath, the first-time setting screen is shown. Otherwise app-info
        /// record 1 is looked up; if found, the saved user mode sets CurrentCAMode, and then either
        /// an automatic login starts or the login screen is shown. If the record is not found,
        /// nothing is shown.
        /// </summary>
        private void ExecuteCA()
        {
            // This piece of code executes the CA Console - After the 1st time setting has been saved, it always
            // go to the console screen
            string filepath2 = CDB_SETTING.m_defaultPath + "\\" + "$FLGIN$";
            if (!(System.IO.File.Exists(filepath2)))
            {
                CreateFirstSettingInstance();
                CAFirstSetting.Show();
                CAFirstSetting.BringToFront();
            }
            else if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                string host_ip, user_id, user_password;
                int int_port;
                int int_mode = (int)CWrapManager.Get("UserMode");
                // UserMode 0 maps to basic, 1 and 2 to pro, 3 to supervisor, and 4 and 5 to
                // console. Any other value leaves CurrentCAMode unchanged; for example, a stored 2
                // yields pro.
                switch (int_mode)
                {
                    case 0:
                        CDataBuffer.CurrentCAMode = CEnum.CAMode.basic;
                        break;
                    case 1:
                        CDataBuffer.CurrentCAMode = CEnum.CAMode.pro;
                        break;
                    case 2:
                        CDataBuffer.CurrentCAMode = CEnum.CAMode.pro;
                        break;
                    case 3:
                        CDataBuffer.CurrentCAMode = CEnum.CAMode.supervisor;
                        break;
                    case 4:
                        CDataBuffer.CurrentCAMode = CEnum.CAMode.console;
                        break;
                    case 5:
                        CDataBuffer.CurrentCAMode = CEnum.CAMode.console;
                        break;
                }
                // CLogin.CAUserMode is the value CALogin_loginSuccess later reads to decide which
                // supervisor and console objects to create.
                CLogin.CAUserMode = CDataBuffer.CurrentCAMode;
                // With Auto_Login set to 1, the stored extension, IP, password and port go
                // straight to the login control and the progress form is shown. The engine's extra
                // timeout is switched off here and switched on again in CALogin_loginSuccess.
                if ((int)CWrapManager.Get("Auto_Login") == 1)
                {
                    ClientEngine.Controller.CClientEngineClientIF.SetExtraTimeOut(false);
                    user_id = (string)CWrapManager.Get("L_Login_Ext");
                    host_ip = (string)CWrapManager.Get("L_Login_IP");
                    user_password = (string)CWrapManager.Get("L_Login_Password");
                    int_port = (int)CWrapManager.Get("L_Login_Port");
                    CALogin.clickedLogin(host_ip, user_id, int_port, user_password);
                    // The progress form is shown disabled on the auto-login path;
                    // CALogin_loginSuccess enables it once the login succeeds.
                    CAProgressingBar.Enabled = false;
                    bIsMainServerLanDisconnected = false;
                    CAProgressingBar.InitAcqFrm();
                    CAProgressingBar.Show();
                    CAProgressingBar.BringToFront();
                }
                else // auto login == 0
                {
                    CALogin.Show();
                    CALogin.ShowDefault();
                }
            }
        }
        /// <summary>
        /// Forwards myCA's supervisor counter table to the supervisor view. The handler is attached
        /// when a CSPMain is first created on login, and the null check covers a supervisor that
        /// was later disposed and cleared.
        /// </summary>
        private void myCA_UpdateSupervisor(object sender, EventArgs e)
        {
            if (mySupervisor != null)
            {
                mySupervisor.ContactStatusCounter(myCA.SupervisorCounterTable);
            }
        }
        /// <summary>
        /// Runs whenever the main form is activated. Copies of the active, callback and incoming
        /// call tables are sorted by key with the default comparer, so windows are handled in key
        /// order. After the position is restored and child windows are re-activated, a visible,
        /// non-minimized, non-console form raises or hides its call windows. Otherwise, console
        /// modes show callback windows and the remaining cases bring active call windows forward.
        /// </summary>
        private void CMain_Activated(object sender, EventArgs e)
        {
            SortedList sortedHTActiveCalls = new SortedList(htActiveCalls, Comparer.Default);
            SortedList sortedHTCallBack = new SortedList(htCallBack, Comparer.Default);
            SortedList sortedHTIncomingCalls = new SortedList(htIncomingCalls, Comparer.Default);
            CA.CallControl.CCallControl callcontrol;
            CCallControl_IncomingCall callcontrol_incoming;
            CCallControl_CallBack callcontrol_callback;

            #region Initiate
            // When the form is activated from minimized, a visible function key panel may adjust
            // ptLastPosition through the ref argument, and the adjusted point is applied. An open
            // search-all dialog is also restarted.
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (myCA.m_FunctionKey != null && myCA.m_FunctionKey.Visible)
                {
                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref this.ptLastPosition, this.ptLastSize);
                    this.Location = this.ptLastPosition;
                }

                if ((myCA.SearchAllDlg != null) && myCA.SearchAllDlg.IsWindowOpen)
                    myCA.StartSearchAll();
            }
            #endregion

            #region Activate Child Window
            // Open dialogs and their owners are activated before the call windows are arranged.
            DispAllChildWindows();
            #endregion

            // Console and console-trial modes never enter this branch, whatever the window state.
            if (this.Visible && this.WindowState != FormWindowState.Minimized && CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial)
            {
                foreach (DictionaryEntry de in sortedHTActiveCalls)
                {
                    #region Bring In-Out control to front
                    callcontrol = (CCallControl)de.Value;
                    // With pop-ups enabled, each call window is shown without activation and then
                    // passed twice to SetWindowPos with SWP_NOACTIVATE and its current bounds.
                    // Only its z-order changes and focus is not taken from the main form. With
                    // pop-ups disabled, the window is hidden.
                    if (CDataBuffer.CallCtrlPopUpEnable)
                    {
                        // bring the Call Control to focus
                        ShowWindow(callcontrol.Handle, 4);	// SW_SHOWNOACTIVATE
                        System.IntPtr ptr = callcontrol.Handle;
                        SetWindowPos(ptr.ToInt32(), -1, callcontrol.Left, callcontrol.Top, callcontrol.Width, callcontrol.Height, SWP_NOACTIVATE);
                        SetWindowPos(callcontrol.Handle.ToInt32(), -2, callcontrol.Left, callcontrol.Top, callcontrol.Width, callcontrol.Height, SWP_NOACTIVATE);
                    }
                    else
                    {
                        callcontrol.Hide();
                    }
                    #endregion
                }

                foreach (DictionaryEntry de in sortedHTIncomingCalls)
                {
                    #region Bring Incoming call window to front
                    callcontrol_incoming = (CCallControl_IncomingCall)de.Value;

                    // Disposed incoming call windows are skipped. An undisposed one is shown again
                    // only if pop-ups are enabled and its BShown flag is set, and it is hidden
                    // when pop-ups are disabled.
                    if (!callcontrol_incoming.IsDisposed)
                    {
                        if (CDataBuffer.CallCtrlPopUpEnable)
                        {
                            // bring the Incoming Call Control to focus
                            if (callcontrol_incoming.BShown)
                            {
                                callcontrol_incoming.Show();
                            }
                        }
                        else
                        {
                            callcontrol_incoming.Hide();
                        }
                    }
                    #endregion
                }
                this.BringToFront();
            }
            else
            {
                // In console and console-trial modes, any visible media player balloon is closed
                // first. When iCallPopup is 0, every callback window is shown and the method
                // returns without touching the active call windows.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial) // If it's console, put Call Backs in front because blinking function is not available
                {
                    if (CA.CallControl.CWindowsMediaPlayer.GetPlayerInstance().IsBalloonVisible())
                    {
                        CWindowsMediaPlayer.GetPlayerInstance().Close_BalloonHandler();
                    }
                    if (GlobalData.CData.iCallPopup == 0)
                    {
                        foreach (DictionaryEntry de in sortedHTCallBack)
                        {
                            #region Bring Callback window to front
                            callcontrol_callback = (CCallControl_CallBack)de.Value;
                            callcontrol_callback.Show();
                            #endregion
                        }
                        return;
                    }
                }
                // Reached when the form is minimized or hidden, or in console mode with iCallPopup
                // not 0.
                if (CDataBuffer.CallCtrlPopUpEnable)
                {
                    foreach (DictionaryEntry de in sortedHTActiveCalls)
                    {
                        callcontrol = (CCallControl)de.Value;
                        callcontrol.BringToFront();
                    }
                }
            }

        }

        /// <summary>
        /// This method activate all windows in focus, should be called everytime when bring something to front
        /// </summary>
        private void DispAllChildWindows()
        {
            // Finds the owner of a visible common dialog, if there is one, and activates the open
            // forms against it. Exceptions are logged rather than rethrown, so a failure here does
            // not reach the Activated handler.
            try
            {
                IntPtr result = GetCommonDlgParentHandle();

                EnumAllOpeningWindows(result, false);
            }
            catch (Exception exp)
            {
                CErrorLog.writeInfo("[CMain - DispAllChildWindows : " + exp.Message + ":" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Walks Application.OpenForms and acts only on forms that are non-null, undisposed and
        /// visible. On the first pass (bIsReiterate false), the main form is activated, the form
        /// owning the common dialog is activated, and each modal form triggers a second pass with
        /// its parent handle before being activated itself. On the second pass, only the form whose
        /// handle matches the given parent is brought to front. Recursion is one level deep,
        /// because the second pass never recurses.
        /// </summary>
        private void EnumAllOpeningWindows(IntPtr result, bool bIsReiterate)
        {
            FormCollection formCollection;

            try
            {
                formCollection = Application.OpenForms;

                if (formCollection != null)
                {
                    if (formCollection.Count > 0)
                    {
                        CDebugLog.writeInfo("[CMain - EnumAllOpeningWindows; formCollection.Count : " + formCollection.Count);

                        for (int i = 0; i < formCollection.Count; i++)
                        {
                            Form iForm = formCollection[i];

                            if (iForm != null && !(iForm.IsDisposed) && iForm.Visible)
                            {
                                // The main-form check comes first, so on the first pass the main
                                // form is activated even when it is also the dialog's owner.
                                if (iForm.Equals(this) && !bIsReiterate)
                                    iForm.Activate();
                                else
                                    if ((result != System.IntPtr.Zero) && (iForm.Handle == result))
                                    {
                                        if (bIsReiterate)
                                            iForm.BringToFront();
                                        else
                                            iForm.Activate();
                                    }
                                    else
                                        if (iForm.Modal && (!bIsReiterate))
                                        {
                                            // The modal form's parent is brought forward before
                                            // the modal form is activated, so the modal form ends
                                            // up above its owner.
                                            EnumAllOpeningWindows(GetUserDefinedDlgParentHandle(iForm.Handle), true);
                                            iForm.Activate();
                                        }
                            }
                        } // for ( int
                    }
                }
            }
            catch (Exception exp)
            {
                CErrorLog.writeInfo("[CMain - EnumAllOpeningWindows : " + exp.Message + ":" + exp.StackTrace);
            }
        }

        /// <summary>
        /// Returns the parent of hwnd as reported by GetParent. When GetParent returns zero and the
        /// recorded last Win32 error is 0, GetAncestor is tried with flag 2 instead; a non-zero
        /// error leaves the result at zero. Any exception also yields IntPtr.Zero, so the caller
        /// receives zero rather than an exception.
        /// </summary>
        private IntPtr GetUserDefinedDlgParentHandle(IntPtr hwnd)
        {
            IntPtr dlgHandle;
            StringBuilder className;
            int iLastWin32Error;

            dlgHandle = new IntPtr();
            try
            {
                dlgHandle = GetParent(hwnd);

                if (dlgHandle == System.IntPtr.Zero)
                {
                    iLastWin32Error = Marshal.GetLastWin32Error();

                    CDebugLog.writeInfo("[CMain - GetUserDefinedDlgParentHandle;Marshal.GetLastWin32Error() : " + iLastWin32Error);

                    if (iLastWin32Error == 0)
                    {
                        dlgHandle = GetAncestor(hwnd, 2);

                        if (dlgHandle == System.IntPtr.Zero)
                        {
                            iLastWin32Error = Marshal.GetLastWin32Error();
                            CErrorLog.writeInfo("[CMain - GetUserDefinedDlgParentHandle;Marshal.GetLastWin32Error() : " + iLastWin32Error);
                        }
                        else
                        {
                            className = new StringBuilder(256);
                            GetClassName(dlgHandle, className, className.Capacity);
                        }
                    }
                }
                else
                {
                    className = new StringBuilder(256);
                    GetClassName(dlgHandle, className, className.Capacity);
                }
            }
            catch (Exception exp)
            {
                dlgHandle = System.IntPtr.Zero;

                CErrorLog.writeInfo("[CMain - GetUserDefinedDlgParentHandle : " + exp.Message + ":" + exp.StackTrace);
            }

            return dlgHandle;
        }

        /// <summary>
        /// Enumerates windows through the EnumWindows helper and returns the parent of the first
        /// visible window whose class name equals COMMOMDLG_CLSNAME and whose GetParent result is
        /// non-zero. A match with a zero parent is logged and the search continues. The method
        /// returns IntPtr.Zero when nothing qualifies or an exception occurs, and
        /// EnumAllOpeningWindows then skips its handle match.
        /// </summary>
        private IntPtr GetCommonDlgParentHandle()
        {
            IntPtr dlgHandle;
            StringBuilder className;
            int iLastWin32Error;
            dlgHandle = new IntPtr();

            try
            {
                EnumWindows iEnumWindows;

                iEnumWindows = new EnumWindows();

                iEnumWindows.GetWindows();

                CDebugLog.writeInfo("[GetCommonDlgParentHandle] EnumWindows.Items.Count : " + iEnumWindows.Items.Count);

                foreach (EnumWindowsItem enmWinItem in iEnumWindows.Items)
                {
                    //First - With Com Assistant enum visible dialog ( winword and etc.)

                    if (enmWinItem.Visible && enmWinItem.ClassName.Equals(COMMOMDLG_CLSNAME))
                    {
                        dlgHandle = GetParent(enmWinItem.Handle);

                        if (dlgHandle == System.IntPtr.Zero)
                        {
                            iLastWin32Error = Marshal.GetLastWin32Error();
                            CDebugLog.writeInfo("[CMain - GetCommonDlgParentHandle;Marshal.GetLastWin32Error() : " + iLastWin32Error);
                        }
                        else
                        {
                            className = new StringBuilder(256);
                            GetClassName(dlgHandle, className, className.Capacity);
                            CDebugLog.writeInfo("[GetCommonDlgParentHandle] result of GetParent = " + dlgHandle);
                            break;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                dlgHandle = System.IntPtr.Zero;

                CErrorLog.writeInfo("[CMain - GetCommonDlgParentHandle : " + exp.Message + ":" + exp.StackTrace);
            }

            return dlgHandle;
        }
        #endregion

        /// <summary>
        /// Sets the cached server contact list and other-server info list in CDataBuffer to null.
        /// It is called at the start of CALogin_loginSuccess, before acquisition is requested, and
        /// any exception is logged as an error instead of being thrown.
        /// </summary>
        public void ClearDataforServer()
        {
            try
            {
                if (CDataBuffer.g_dtServerComContactList != null)
                {
                    CDataBuffer.g_dtServerComContactList = null;
                }
                if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                {
                    CDataBuffer.g_lstOtherCAServersInfoList = null;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[Main] ClearDataforServer " + ex.Message);
            }
        }

        /// <summary>
        /// Returns from the login screen to the first-time setting screen. A missing or disposed
        /// setting form is recreated. An existing form is re-initialised and reset to the default
        /// language before its language is applied; the cast requires that form to be a
        /// CLoginSetting. bIsBackFirstSetting records that the setting screen was reached from the
        /// login screen.
        /// </summary>
        private void CALogin_prevScreen(object sender, EventArgs e)
        {
            if ((CAFirstSetting == null) || (CAFirstSetting.IsDisposed))
                CreateFirstSettingInstance();
            else
            {
                CAFirstSetting.InitComponent();
                ((CA.Login.CLoginSetting)CAFirstSetting).InitDefaultLanguage();
                CAFirstSetting.InitLanguage();
            }
            bIsBackFirstSetting = true;
            CAFirstSetting.Show();
            CAFirstSetting.BringToFront();
            CALogin.Hide();
        }

        /// <summary>
        /// Runs on the login control's disLogin event. It ends the reconnection state, stops the
        /// conference acknowledgement service, disconnects the network server and puts the form
        /// back into its fixed-size layout. If bRestart is set, the application closes through
        /// CAClose(false) instead of showing the login screen.
        /// </summary>
        private void CALogin_disLogin(object sender, EventArgs e)
        {
            bIsLANReconnectionStarted = false;
            // Tab and group indexes are updated, open chat sessions are closed and the chat
            // controller is disposed, in that order; all three steps are skipped when myCA is
            // null.
            if (myCA != null)
            {
                myCA.UpdateTabNGroupIndex();
                myCA.Chat_CloseAllOpeningChatSession();
                myCA.DisposeChatController();
            }
            StopConferenceAckService();
            CDataBuffer.bUpdateDevInfo = false;
            this.MinimumSize = fixedSize;
            // Supervisor, console and console-trial layouts record the top panel width in
            // iClientWidth and hide pnl_ICD.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor || CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                this.iClientWidth = pnl_top.Size.Width;
                pnl_ICD.Visible = false;
            }
            this.DisconnectNetworkServer(true);
            // Grow-and-shrink auto-sizing with a fixed single border makes the form follow its
            // content and not be resizable by the border.
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            if (bRestart)
            {
                CAClose(false);
            }
            else
            {
                this.Text = CConstant.GetInstance.CA_APPNAME;
                CAProgressingBar.updateLabel("Connecting");
                CALogin.Enabled = true;
                // MaximumSize is held at fixedSize while the login screen is shown, then reset to
                // 0,0, which Windows Forms treats as no maximum. MinimumSize stays at fixedSize.
                this.MaximumSize = fixedSize;
                CALogin.Show();
                CALogin.ShowDefault();
                SetupDisplayResizeEnable(false);
                HideDropDownMenu();
                this.MaximumSize = new Size(0, 0);
                CDebugLog.writeInfo("[CALogin_disLogin] Maximum Size: " + this.MaximumSize + " Minimum Size: " + this.MinimumSize + " Window Size: " + this.Size);
            }

        }

        /// <summary>
        /// After the first-time settings are saved, the login screen is shown and the setting form
        /// is torn down. Both of its handlers are detached before Close and Dispose, it is removed
        /// from pnl_top, and the field is set to null, so CALogin_prevScreen will create a new
        /// instance.
        /// </summary>
        private void CAFirstSetting_saveSuccess(object sender, EventArgs e)
        {
            CAFirstSetting.Hide();
            string user_id = CWrapManager.Get("L_Login_Ext").ToString();
            string host_ip = CWrapManager.Get("L_Login_IP").ToString();
            CLanguageHandler.InitLanguage();
            CALogin.Show();
            CALogin.ShowDefault();
            CAFirstSetting.closeEvent -= new EventHandler(CA_closeEvent);
            CAFirstSetting.saveSuccess -= new EventHandler(CAFirstSetting_saveSuccess);
            CAFirstSetting.Close();
            CAFirstSetting.Dispose();
            pnl_top.Controls.Remove(CAFirstSetting);
            CAFirstSetting = null;

        }

        /// <summary>
        /// Runs after the login control accepts the credentials. It clears cached server data, sets
        /// the engine's extra timeout and acquisition state, and matches the supervisor and console
        /// objects to CLogin.CAUserMode. It then stores the login details, maps trial modes to full
        /// modes, and shows any downgrade or trial message. Finally it requests either the server
        /// version or the extension's device data to start acquisition, unless a message was
        /// cancelled, which closes the application and ends the method.
        /// </summary>
        private void CALogin_loginSuccess(object sender, EventArgs e)
        {
            ownExtLocationID = -1;
            ClearDataforServer(); // onetime clear data for server switch mode from HA to standby

            ClientEngine.Controller.CClientEngineClientIF.SetExtraTimeOut(true);
            CLogin.logoutNetwork = false; //Logout not initiate by from server connection lost
            CLogin.caServerAPILoginState = false;

            ClientEngine.Controller.CClientEngineClientIF.IsAcquisitionState = true;
            CDebugLog.writeInfo("[CALogin_loginSuccess] CClientEngineClientIF.IsAcquisitionState = true");

            // Only a supervisor login keeps a CSPMain, and the UpdateSupervisor handler is
            // attached only when that object is first created. Any other mode disposes and clears
            // an existing one.
            if (CLogin.CAUserMode == CEnum.CAMode.supervisor)
            {
                if (mySupervisor == null)
                {
                    mySupervisor = new CSupervisor.CSPMain();
                    myCA.UpdateSupervisor += new EventHandler(myCA_UpdateSupervisor);
                }
            }
            else
            {
                if (mySupervisor != null)
                {
                    mySupervisor.Dispose();
                    mySupervisor = null;
                }
            }

            // Console and console-trial logins create CConsoleMain once and wire its events to
            // this form and to myCA; myConsoleShadow holds the same reference. Other modes dispose
            // and clear it.
            if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                if (myConsole == null)
                {
                    myConsole = new CA.CAConsole.CConsoleMain();
                    myConsoleShadow = myConsole;
                    myConsole.buttonClicked_Event += new EventHandler<Components.CCustomItems.EventArgs<string, string>>(myConsole_buttonClicked_Event);
                    myConsole.RemoveCallRowEvent += new CA.CAConsole.CConsoleMain.RemoveRowCallEventType(myCA.Console_RemoveCallRow);
                    myConsole.m_HideLeftWindowEvent += new EventHandler(myCA.btnHideLeftWindow_Click);
                    myConsole.m_BringMainWindowToFront += new EventHandler(GetWindowState_Event);
                    myConsole.CParkDock_DropParkEvent += new EventHandler<Components.CCustomItems.EventArgs<string, int>>(myConsole_DropPark_Event);
                    myConsole.DoDragDropEvent += new EventHandler<Components.CCustomItems.EventArgs<string>>(myConsole_DoDragDrop_Event);
                    myConsole.OnFocusEvent += new EventHandler<Components.CCustomItems.EventArgs<string>>(myCA.OnFocusEvent);
                }
            }
            else
            {
                if (myConsole != null)
                {
                    myConsole.Dispose();
                    myConsole = null;
                }
            }
            CA.Login.TrialValidation.copyData();
            CDataBuffer.strSubKey = CA.Login.ComplexityPassword.GetInstance.Read(CA.Login.ComplexityPassword.GetInstance.strKeyName);
            CDebugLog.writeInfo("[Login] Login Successful");

            // Only the password is written back to the app-info table, after record 1 is looked
            // up; the extension, host address, mode and port go to CDataBuffer.
            string tmpPassword = CALogin.getCAUserPassword();
            string tmpExtension = CALogin.getCAExtNumber();
            string tmpHostAddress = CALogin.getCAIPAddress();
            CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);
            CWrapManager.Set("L_Login_Password", tmpPassword);
            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
            CDataBuffer.strExt = tmpExtension;
            CDataBuffer.strIP = tmpHostAddress;
            CDataBuffer.CurrentCAMode = CLogin.CAUserMode;
            CDataBuffer.intPBXPort = CALogin.PortNo;

            // A trial mode saves the last run date when no trial file exists or the trial has not
            // expired. CDataBuffer then stores the full mode: consoletrial becomes console and
            // protrial becomes pro. CLogin.CAUserMode keeps the trial value, and the message
            // checks below read it.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.protrial || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
            {
                if (!TrialValidation.fileExistenceValidation())
                {
                    TrialValidation.saveLastRunDate();
                }
                else
                {
                    if (!TrialValidation.getExpired())
                    {
                        TrialValidation.saveLastRunDate();
                    }
                }

                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                    CDataBuffer.CurrentCAMode = CEnum.CAMode.console;
                else
                    CDataBuffer.CurrentCAMode = CEnum.CAMode.pro;
            }
            this.myCA.ShowDisconnected(false);
            ReconTimer.Stop();
            bIsMainServerLanDisconnected = false;
            // The progress form is shown enabled here, unlike on the auto-login path in ExecuteCA.
            CAProgressingBar.InitAcqFrm();
            CAProgressingBar.Enabled = true;
            CAProgressingBar.Show();
            CAProgressingBar.BringToFront();

            // At most one message is shown, checked in this order: downgrade, then pro-trial, then
            // console-trial. Cancel on any of them calls CAClose(true) and returns before
            // acquisition is requested.
            if (CALogin.getBasicMsgStatus())
            {
                CDebugLog.writeInfo("[Login] Show Downgraded Message.");
                string downgrade1 = CConstant.GetInstance.txtBasicMode_Label1;
                // The four limitation lines are joined with CRLF, and each line, including the
                // last, is followed by one.
                string downgrade2 = CConstant.GetInstance.txtBasicMode_Limitation1 + "\r\n" + CConstant.GetInstance.txtBasicMode_Limitation2 + "\r\n" + CConstant.GetInstance.txtBasicMode_Limitation3 + "\r\n" + CConstant.GetInstance.txtBasicMode_Limitation4 + "\r\n";
                CALogin.setDownGradeStatus(false, CDataBuffer.CurrentCAMode);
                CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);
                DialogResult res = CConstant.GetInstance.CLoginDialog.showMsg(downgrade1, downgrade2);
                if (res == DialogResult.Cancel)
                {
                    CAClose(true);
                    return;
                }
            }
            else if (CLogin.CAUserMode == CEnum.CAMode.protrial)
            {
                CDebugLog.writeInfo("[Login] Show Pro-Trial Message");
                string prolabel1 = CConstant.GetInstance.txtProTrial_label1;
                string prolabel2 = CConstant.GetInstance.txtProTrial_label2
                                + "\r\n"
                                + CConstant.GetInstance.txtProTrial_InstallationDate
                                + ": "
                                + CA.Login.TrialValidation.strFirstRun
                                + "\r\n"
                                + CConstant.GetInstance.txtProTrial_ExpirationDate
                                + ": "
                                + CA.Login.TrialValidation.strExpired
                                + "\r\n";
                DialogResult res = CConstant.GetInstance.CLoginDialog.showMsg(prolabel1, prolabel2, true);
                if (res == DialogResult.Cancel)
                {
                    CAClose(true);
                    return;
                }
            }
            else if (CLogin.CAUserMode == CEnum.CAMode.consoletrial)
            {
                CDebugLog.writeInfo("[Login] Show Console-Trial Message");
                string prolabel1 = CConstant.GetInstance.txtConsoleTrial_label1;
                string prolabel2 = CConstant.GetInstance.txtProTrial_label2
                                + "\r\n"
                                + CConstant.GetInstance.txtProTrial_InstallationDate
                                + ": "
                                + CA.Login.TrialValidation.strFirstRun
                                + "\r\n"
                                + CConstant.GetInstance.txtProTrial_ExpirationDate
                                + ": "
                                + CA.Login.TrialValidation.strExpired
                                + "\r\n";
                DialogResult res = CConstant.GetInstance.CLoginDialog.showMsg(prolabel1, prolabel2, true);
                if (res == DialogResult.Cancel)
                {
                    CAClose(true);
                    return;
                }
            }

            #region Acquisition Progress updated
            // Basic mode disables the absent-message icon view. Outside server mode, it also flags
            // the first basic PBX state and requests call info for the extension; every other mode
            // enables the view.
            if (CLogin.CAUserMode == CEnum.CAMode.basic)
            {
                myCA.DisabledAbsentMsgIconView(true);

                if (!CDataBuffer.boIsServerMode)
                {
                    CDataBuffer.boBasicPBXModeFirstState = true;
                    ClientEngine.Controller.CClientEngineClientIF.GetCallInfo(CDataBuffer.strExt);
                }
            }
            else
                myCA.DisabledAbsentMsgIconView(false);
            #endregion

            // When CLogout.getCALogout() returns true, no acquisition request is made and the
            // progress form stays shown.
            if (!CA.Logout.CLogout.getCALogout())
            {
                // An exception from the width adjustment is logged and does not stop the
                // acquisition request below.
                try
                {
                    // Ensure that the width of main window is equal to the width of the login form
                    if (this.Size.Width < pnl_top.Size.Width)
                    {
                        CDebugLog.writeInfo("[CMain:CALogin_loginSuccess - CALogin.Size.Width : " + CALogin.Size.Width + "; this.pnl_top.Size.Width :" + pnl_top.Size.Width);
                        this.CALogin_changeSize(this, new EventArgs());
                    }
                }
                catch (Exception exp)
                {
                    CErrorLog.writeError("[CMain:CALogin_loginSuccess - CALogin_changeSize] : " + exp.Message);
                }

                // boAcquisitionPBXInfo is set before the request is made. Server mode asks for the
                // generic server version and PBX mode asks for the extension's device data; a
                // false return from either is logged and passed to CAProgressingBar_acquiredFail.
                boAcquisitionPBXInfo = true;
                if (CDataBuffer.boIsServerMode)
                {
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetGenericServerVersion())
                    {
                        CErrorLog.writeError("[CMain:CALogin_loginSuccess - API request CSTA_NG] ");
                        CAProgressingBar_acquiredFail();
                    }
                }
                else
                {
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetExtDevData(CDataBuffer.strExt))
                    {
                        CErrorLog.writeError("[CMain:CALogin_loginSuccess - API request CSTA_NG] ");
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
        }
    }

}
