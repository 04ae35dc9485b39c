/*
 * Handles several jobs for the main form. It works out window widths when the display switches
 * between compact, left-window (with the ICD panel), normal and initial modes. It redisplays the
 * login screen after logout, and closes talking call windows by updating htActiveCalls, the
 * active-call table and the console together. It maps hotkeys to call and console actions in
 * ProcessCmdKey. A background loop takes CallEvent items from m_CallEventQueue and may hold
 * call-status events for conference role checks; it then hands each event to OnCallEventNotifyUI,
 * which posts itself to the UI thread and routes the event by type. A timer drains m_CollectorInfo
 * under a lock and calls the matching collector for each entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Timers;
using System.Windows.Forms;


using CA.CAConsole;
using CA.CallControl;
using CA.Chat;
using CA.DataBase;
using CA.DataStructure;
using CA.Function_Key;
using CA.Login;
using CA.Logout;

using ClientEngine.Controller;
using ClientEngine.DataStructure;


using Components.CCustomItems;
using Components.CDialog;

using GlobalData.DataStructure;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Data Member

        /// <summary>
        /// Calculates width of window size when UI Changed.
        /// </summary>
        /// <param name="nextUIMode">New UI display mode going to change.</param>
        /// <returns>Returns width of next window size.</returns>
        private int LastWidthCalculation(CEnum.CAMainUI nextUIMode)
        {
            // -1 is the "no width chosen" result. It is returned when an exception is caught, and
            // also when the current mode is LeftWindow or initial and the target mode has no
            // branch below, for example LeftWindow to LeftWindow or initial to initial.
            int iWidth = -1;
            // The flag is set only when WindowState is Normal, meaning neither minimized nor
            // maximized. In that state the branches below use the live ClientSize instead of the
            // stored widths.
            bool boolIsMaximize = false;
            try
            {
                if (this.WindowState == FormWindowState.Normal) { boolIsMaximize = true; }
                // m_iLastClientWidth == -1 means the widths have not been seeded yet. On first use
                // both stored widths are copied from X_Width in the first app-info row. A DBNull
                // value leaves them at -1. An empty table throws, the catch logs it, and -1 is
                // returned.
                if (m_iLastClientWidth == -1 && CDataBuffer.dtblAppInfo.Rows[0]["X_Width"] != DBNull.Value)
                {
                    m_iLastClientWidth = (int)CDataBuffer.dtblAppInfo.Rows[0]["X_Width"];
                    m_iClientWidthChange = m_iLastClientWidth;
                }
                // Only m_iLastClientWidth is clamped, and a -1 sentinel is clamped too. For
                // example, with a saved width of 300 and a default of 400 it becomes 400.
                // m_iClientWidthChange keeps whatever value it had.
                if (m_iLastClientWidth < m_ProDefaultWidth) 
                { 
                    m_iLastClientWidth = m_ProDefaultWidth; 
                }
               
                // The current mode picks the case, and the requested mode picks the branch inside
                // it.
                switch (m_CACurrDisplayMode)
                {
                    case CEnum.CAMainUI.compact:
                        if (nextUIMode == CEnum.CAMainUI.LeftWindow)
                        {
                            // Entering left-window mode widens the window by the ICD panel. For
                            // example, a last width of 500 and a panel of 250 give 750.
                            iWidth = m_iLastClientWidth + pnl_ICD.Width;
                        }
                        else
                        {
                            // Any other target from compact, including compact itself, uses the
                            // stored width minus 2.
                            iWidth = m_iLastClientWidth - 2;
                        }
                        break;
                    case CEnum.CAMainUI.LeftWindow:
                        if (nextUIMode == CEnum.CAMainUI.compact)
                        {
                            // Leaving left-window mode for compact always yields the default
                            // width.
                            iWidth = m_ProDefaultWidth;
                            // When the window is in Normal state, the current width minus the
                            // panel is saved first, so a later switch back from compact starts
                            // from the width the user had.
                            if (boolIsMaximize) { this.m_iLastClientWidth = this.ClientSize.Width - pnl_ICD.Width; }
                        }
                        else if (nextUIMode == CEnum.CAMainUI.normal)
                        {
                            //scenario:35252, 35278
                            //Minimized/Maximized a window will change the value of m_iLastClientWidth which is used to calculate the window width.
                            //User need to explicitly resize the window for manual width changes of a window.

                            if (boolIsMaximize)
                            {
                                // The panel is removed from the live width. For example, a client
                                // width of 900 with a 250 panel gives 650.
                                iWidth = this.ClientSize.Width - pnl_ICD.Width;
                            }
                            else
                            {
                                // When the window is minimized or maximized, the live size is
                                // ignored and the last explicitly changed width is used.
                                iWidth = m_iClientWidthChange;
                            }
                        }
                        break;
                    case CEnum.CAMainUI.normal:
                        if (nextUIMode == CEnum.CAMainUI.compact)
                        {
                            iWidth = m_ProDefaultWidth;
                            // Unlike the left-window case, the full client width is saved here
                            // because no panel is showing in normal mode.
                            if (boolIsMaximize) { this.m_iLastClientWidth = this.ClientSize.Width; }
                        }
                        else if (nextUIMode == CEnum.CAMainUI.LeftWindow)
                        {
                            //scenario:35252, 35278
                            //Minimized/Maximized a window will change the value of m_iLastClientWidth which is used to calculate the window width.
                            //User need to explicitly resize the window for manual width changes of a window.
                            
                            if (boolIsMaximize)
                            {
                                // Normal to left-window adds the panel to the live width. For
                                // example, 650 + 250 gives 900.
                                iWidth = this.ClientSize.Width + pnl_ICD.Width;
                            }
                            else 
                            {
                                iWidth = m_iClientWidthChange + pnl_ICD.Width;
                            }
                        }
                        else
                        {
                            // Normal to normal or to initial keeps the last explicitly changed
                            // width.
                            iWidth = m_iClientWidthChange;
                        }
                        break;
                    case CEnum.CAMainUI.initial:
                        // The initial mode has no previous on-screen layout, so it works from the
                        // already clamped m_iLastClientWidth.
                        if (nextUIMode == CEnum.CAMainUI.compact) iWidth = m_ProDefaultWidth;
                        else if (nextUIMode == CEnum.CAMainUI.LeftWindow) iWidth = m_iLastClientWidth + pnl_ICD.Width;
                        else if (nextUIMode == CEnum.CAMainUI.normal) iWidth = m_iLastClientWidth;
                        break;
                    default:
                        // Modes not listed above fall back to the default width.
                        iWidth = m_ProDefaultWidth;
                        break;
                }
                    
                    
                // Only the size bounds and the current size are logged; the computed width is not
                // part of the message.
                LoggerIF.CDebugLog.writeInfo("[LastWidthCalculation] " +
                               "Maximum Size: " + this.MaximumSize +
                               " Minimum Size: " + this.MinimumSize +
                               " Window Size: " + this.Size);

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - LastWidthCalculation] " + ex.Message.ToString());
            }
            // Callers get a width in pixels, or -1 as described above.
            return iWidth;
        }

        /// <summary>
        /// Get Current Contact(ICD) Width
        /// </summary>
        private int GetCurrentContactWidth()
        {
            // Prefers the width the user last changed to. It falls back to m_iLastClientWidth when
            // the changed width still holds the -1 sentinel. Both can be -1 before
            // LastWidthCalculation has seeded them.
            int iWidth = 0;

            if (m_iClientWidthChange != -1)
            {
                iWidth = m_iClientWidthChange;
            }
            else
            {
                iWidth = m_iLastClientWidth;
            }
            return iWidth;
        }

        /// <summary>
        /// Walks the process tables htWebFirst and then htWeb. It disposes each Process object
        /// whose process has not exited. Process.Dispose frees the object's resources but does not
        /// end the external process.
        /// </summary>
        private void DisposeURLProcess()
        {
            try
            {
                Process WebProcess;

                if (CClsCallControl.htWebFirst != null)
                {
                    foreach (object obj in CClsCallControl.htWebFirst.Values)
                    {
                        // Every value is cast to Process. An entry of another type throws, and the
                        // single catch below then skips all remaining entries in both tables.
                        WebProcess = (Process)obj;
                        if (!WebProcess.HasExited)
                        {
                            WebProcess.Dispose();
                        }
                    }
                }

                // htWeb is handled after htWebFirst with the same rules; a null table is skipped.
                if (CClsCallControl.htWeb != null)
                {
                    foreach (object obj in CClsCallControl.htWeb.Values)
                    {
                        WebProcess = (Process)obj;
                        if (!WebProcess.HasExited)
                        {
                            WebProcess.Dispose();
                        }
                    }
                }
              }
                catch (Exception ex)
                {
                LoggerIF.CErrorLog.writeError("[CMain - DisposeURLProcess]" + ex.Message.ToString());
                }
    }

        /// <summary>
        /// Closes the three top menu drop-downs, then passes the request on to myCA. An exception
        /// from any of these stops the remaining steps and is only logged.
        /// </summary>
        private void HideDropDownMenu()
        {
            try
            {
                goToToolStripMenuItem.HideDropDown();
                historyToolStripMenuItem.HideDropDown();
                dialToolStripMenuItem.HideDropDown();

            myCA.HideDropDownMenu();
        }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - HideDropDownMenu]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only left-window mode moves the form. Left is set to the stored left position plus the
        /// panel width, for example 100 + 250 = 350. In other modes the position is left as it is.
        /// </summary>
        private void GetWindowPosition()
        {
            if (m_CACurrDisplayMode == CEnum.CAMainUI.LeftWindow)
            {
                int tmpLeft = m_windowLeftLoc + pnl_ICD.Width;
                this.Left = tmpLeft;
            }
        }

        #region Delegate Routine for Timer

        /// <summary>
        /// When the form loses activation, the open drop-downs of the dial, history and go-to menus
        /// are closed before myCA.SetdmFunctionList runs.
        /// </summary>
        private void CMain_Deactivate_1(object sender, EventArgs e)
        {
            dialToolStripMenuItem.DropDown.Close();
            historyToolStripMenuItem.DropDown.Close();
            goToToolStripMenuItem.DropDown.Close();
            myCA.SetdmFunctionList();
        }

        #endregion
        #endregion

        #region Public Interface

        /// <summary>
        /// Takes one of two logout paths depending on BIsLanConnected.
        /// </summary>
        private void CallLogoutNonDispose()
        {
            if (BIsLanConnected)
            {
                // With the LAN up, the wait flag is raised before the logout call, and the login
                // screen is not shown here.
                BIsWaitCALogoutNonDispose = true;
                CLogout.CALogoutNonDispose();
            }
            else
            {
                // With the LAN down, the connection flag is set back to true. The logout runs, the
                // login is marked disconnected and the login screen is shown at once.
                BIsLanConnected = true;
                CLogout.CALogoutNonDispose();
                CALogin.setConnectionStatus(false);
                DisplayLoginScreen(); 
            }
        }

        /// <summary>
        /// Prepares and shows the login screen after a lost connection. The steps are: an error
        /// message, then restoring the saved extension and IP, then layout changes, then showing
        /// the login control.
        /// </summary>
        private void DisplayLoginScreen()
        {
            // The message text depends on IsNewMPR4_1. Both variants use the LOGIN_DISPLAY button
            // type and the error icon.
            if (CDataBuffer.IsNewMPR4_1)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.PB_CA_ACQ_FAIL, CMessageBox.buttontype.LOGIN_DISPLAY, "Communication Assistant", CMessageBox.iconType.ERROR);
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.PB_CA_ACQ_MPR_FAIL, CMessageBox.buttontype.LOGIN_DISPLAY, "Communication Assistant", CMessageBox.iconType.ERROR);
            }

            // The extension and IP are read only after Find succeeds on record 1 of the app-info
            // table. Otherwise the login keeps its current values.
            if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                string sExt = CA.DataBase.CWrapManager.Get("L_Login_Ext").ToString();
                string sIp = CA.DataBase.CWrapManager.Get("L_Login_IP").ToString();
                CALogin.setCAExtNumber(sExt);
                CALogin.setCAIPAddress(sIp);
            }

            CALogin.setConnectionStatus(false);         

            // In supervisor mode the ICD panel is hidden before the login is resized.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                this.pnl_ICD.Visible = false;
            }

            // The login resize handler is called directly with empty arguments. MinimumSize is
            // then fixed to fixedSize, so the new size limit applies after the resize.
            CALogin_changeSize(this, new System.EventArgs());
            this.MinimumSize = this.fixedSize;
            CALogin.Enabled = true;
            // Previous parameters are reset before the control is shown, and ShowDefault runs
            // last.
            CALogin.InitializePrevParam();
            CALogin.Show();
            CALogin.ShowDefault();           
        }
      

        #endregion

        #region ICD Delegate

        private void myConsole_DropPark_Event(object sender, Components.CCustomItems.EventArgs<string, int> e)
        {
            // The console event carries the call id in Value1 and the park feature number in
            // Value2.
            int iDropParkFeature = e.Value2;
            string id = e.Value1;

            #region Validation With Process Call Control
            // The precondition check runs only for calls tracked in htActiveCalls. An id that is
            // not tracked goes straight to the park request.
            if (htActiveCalls.ContainsKey(id))
            {
                // A true result from CheckPreCondition ends the handler without parking. The
                // precondition is built for a ParkCall request on this id with the given feature.
                if (((CCallControl)htActiveCalls[id]).CheckPreCondition(true, true, CCallControl.SetPreCondition(CEnum.RQ_CALL.ParkCall, id, string.Empty, iDropParkFeature, string.Empty)))
                {
                    return;
                }
            }
            #endregion

            string Ext = CDataBuffer.strExt;
            // The park request is sent from the agent's own extension held in CDataBuffer.strExt.
            CClientEngineClientIF.ParkCall(Ext, id, iDropParkFeature);
        }

        /// <summary>
        /// FeedBack Of Drag And Drop
        /// </summary>
        private void myConsole_DoDragDrop_Event(object sender, Components.CCustomItems.EventArgs<string> e)
        {
            // Forwards the dragged item's id to myCA so it can give drag feedback.
            myCA.trigger_GiveFeedBack(e.Value1);
        }

        #endregion

        private void ConferenceWindowUpdate(DataRow dr, CDataStrucCallStatusEvent.ConferencedEvent result)
        {
            // _isUpdInfo decides whether the console row is refreshed. It is true unless an
            // answered conference was answered by a device other than this extension.
            bool _isUpdInfo = false;
            string callID = dr["id"].ToString();

            #region 讓自己在第一個位置上
            string dialordesNo;

            if (result.eventCause == CDataStrucCallStatusEvent.EventCause.EC_ANSWER_CALL)
            {
                // For EC_ANSWER_CALL, the info is ours only when the new connection's dialing
                // number equals our extension. In that case the listen-in flag is cleared, and in
                // every other case it is set.
                _isUpdInfo = (result.conferenceConnections.newConnectionDiallingNo3 == CDataBuffer.strExt);
                CDataBuffer.pIsListenIn.First = !_isUpdInfo;
                // The monitoring device is "L" plus the dialing number when the associated NID
                // device number is 0, and otherwise "N" plus that device number. For example,
                // dialing number 201 with device 0 gives "L201", and device 7 gives "N7".
                dialordesNo = result.conferenceConnections.associatedNIDDeviceDeviceNo3 == 0
                                ? string.Format("{0}{1}", "L", result.conferenceConnections.newConnectionDiallingNo3)
                                : string.Format("{0}{1}", "N", result.conferenceConnections.associatedNIDDeviceDeviceNo3);
                // The listen-in parameters store the conference call id and that device string in
                // pIsListenIn.Second.
                CDataBuffer.StIsListenInParam listenInObj = new CDataBuffer.StIsListenInParam();
                listenInObj.strCallId = result.ConferenceCallID;
                listenInObj.strMonitoringDevice = dialordesNo;
                CDataBuffer.pIsListenIn.Second = listenInObj;
            }
            else
            {
                _isUpdInfo = true;
            }

            (htActiveCalls[callID] as CCallControl).UpdateCallControlWin(dr, _isUpdInfo, false);
            #endregion

            // Only our own conference participation updates the ICD row and the conference
            // initiator shown in the console.
            if (_isUpdInfo)
            {
                //Update ICD Table
                if (myConsole != null)
                {
                    myConsole.UpdateCallRow(dr);
                    myConsole.UpdateConfInitiator(callID, GlobalData.CData.strInitiator);
                }
            }
            // CancelEdit runs on both paths and throws away any pending edit on the row once the
            // updates are done.
            dr.CancelEdit();
        }

        private void timerRedrawNotIcon_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped while the notify icon is made visible again, then restarted
                // so the interval counts from the end of this tick. An exception skips the restart
                // and leaves the timer stopped.
                timerRedrawNotIcon.Stop();
                if (newNotifyIcon != null)
                {
                    newNotifyIcon.Visible = true;
                }
                timerRedrawNotIcon.Start();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain] timerRedrawNotIcon_Tick : " + ex.Message);
            }
        }

        private void UpdateExtSettingToolStripMenu(bool exist)
        {
            // Showing the item sets its localized caption. Hiding it also clears the text. Both
            // paths, and the final success entry, log a time-stamped line.
            if (exist)
            {
                extensionSettingToolStripMenuItem.Text = CConstant.GetInstance.TLSTRIP_ES_EXTENSIONSETTING;
                extensionSettingToolStripMenuItem.Visible = true;
                LoggerIF.CDebugLog.writeInfo("[CMain-UpdateExtSettingToolStripMenu] Show extension setting tool strip menu. Time : " + DateTime.Now.ToString("HH:mm:ss:ffff"));
            }
            else
            {
                extensionSettingToolStripMenuItem.Text = "";
                extensionSettingToolStripMenuItem.Visible = false;
                LoggerIF.CDebugLog.writeInfo("[CMain-UpdateExtSettingToolStripMenu] Hide extension setting tool strip menu. Time : " + DateTime.Now.ToString("HH:mm:ss:ffff"));
            }
            LoggerIF.CDebugLog.writeInfo("[CMain-UpdateExtSettingToolStripMenu] Success update extension setting tool strip menu. Time : " + DateTime.Now.ToString("HH:mm:ss:ffff"));

        }

        private void ResetDialBoxFocus()
        {
            // The dial-box focus flag is cleared first and unconditionally, even when the console
            // cannot take focus.
            GlobalData.CData.bIsDialBoxFocus = false;

            // The console is selected only when it exists, the conference room UI is not open and
            // the control can be selected.
            if (myConsole != null
                && CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false
                && myConsole.CanSelect)
            {
                myConsole.Select();
            }
        }

        /// <summary>
        /// This function is used to close all tallking call control windows when user joins conference by another application.
        /// </summary>
        private void CloseTalkingCallControlWindow(string callID, CDataStrucMain.LocalConnectionState localCallState
            , List<string> busyCallIDs)
        {
            // Two cases. If callID is the cleared call, its window closes only when the local
            // state is SELFLEAVE, the call is tracked and the id is among the talking calls. For
            // any other id, the window of whatever call ClearedCallID names is closed instead, if
            // that call is tracked.
            try
            {
                /* XA’s main(local) call joins conference by another application */
                if (CDataBuffer.ClearedCallID.Equals(callID)) //OriginatedEvent
                {
                    if (CDataStrucMain.LocalConnectionState.SELFLEAVE.Equals(localCallState)
                        && htActiveCalls.ContainsKey(callID))
                    {
                        // The window closes once for each matching entry in busyCallIDs. Ids that
                        // do not match callID are ignored.
                        foreach (string busyCallID in busyCallIDs)
                        {
                            if (callID.Equals(busyCallID))
                            {
                                CloseTalkingCallGUIWindow(busyCallID);
                            }
                        }
                    }
                }
                else 
                {
                    // The id passed in is not used on this path; only CDataBuffer.ClearedCallID
                    // decides which window closes.
                    CloseClearedTalkingCallControlWindow();
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - CloseTalkingCallControlWindow]" + ex.Message.ToString());
            }
        }

        private void CloseClearedTalkingCallControlWindow()
        {
            try
            {
                // Nothing happens unless the cleared call id is a key of htActiveCalls. That check
                // is the precondition CloseTalkingCallGUIWindow needs.
                if (htActiveCalls.ContainsKey(CDataBuffer.ClearedCallID))
                {
                    CloseTalkingCallGUIWindow(CDataBuffer.ClearedCallID);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain - CloseClearedTalkingCallControlWindow]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// The id must be a key of htActiveCalls, because each step below looks it up by that key.
        /// The window is handled first (CheckHandle, Close, Dispose). Then the console row goes,
        /// then the table row is marked, then both active-call lists drop the id. The media player
        /// and web popup for the id are closed last.
        /// </summary>
        private void CloseTalkingCallGUIWindow(string id)
        {
            (htActiveCalls[id] as CCallControl).CheckHandle();
            ((CCallControl)htActiveCalls[id]).Close();
            ((CCallControl)htActiveCalls[id]).Dispose();
            if (myConsole != null)
            {
                myConsole.RemoveCallRow(id);
            }

            // Rows.Find searches by the table's primary key. A call with no row gives null and the
            // marking is skipped.
            DataRow erow = CClsCallControl.dtblActiveCall.Rows.Find(id);
            if (erow != null)
            {
                // The row is marked "NotValid", and AcceptChanges commits the mark so it is not
                // left as a pending change.
                erow["dcConfMark"] = "NotValid"; 
                erow.AcceptChanges();
            }

            // The entry is removed from htActiveCalls only after every step above that reads it,
            // because those steps look the window up through the hashtable.
            htActiveCalls.Remove(id);
            CClsCallControl.GetCallControlInstance().RemoveActiveCallItem(id, false);

            //Close Player In Case Music Play When CallDisconnected
            CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(id);

            CClsCallControl.GetCallControlInstance().CloseWebPopUp(id);
            // Clearing ClearedCallID at the end stops a later close request from acting on this
            // call again.
            CDataBuffer.ClearedCallID = string.Empty;
            LoggerIF.CDebugLog.writeInfo(string.Format("[CMain - CloseTalkingCallGUIWindow] Talking call GUI window with callID={0} is closed",id));
        }

        private List<string> GetBusyCallIDs()
        {
            // Collects the ids of tracked calls whose CallStatus is exactly "Talking"; the
            // comparison is case-sensitive. The list follows hashtable enumeration order, and it
            // is empty when no call is talking.
            List<string> busyCallIDs = new List<string>();
            CCallControl ccc;
            foreach (DictionaryEntry de in htActiveCalls)
            {
                ccc = (CCallControl)de.Value;
                if ("Talking".Equals(ccc.CallStatus))
                {
                    busyCallIDs.Add(ccc.CallID);
                    LoggerIF.CDebugLog.writeInfo(string.Format("[CMain - GetBusyCallIDs] callID={0}", ccc.CallID));
                }
            }
            return busyCallIDs;
        }

        private void CAOnFocusEvent(object sender, EventArgs<string> e)
        {
            if (myConsole != null)
            {
                // Activates and focuses the console first so the keys reach it, then replays the
                // string through SendKeys. SendKeys gives special meaning to characters such as +,
                // ^, %, ~ and braces.
                myConsole.Activate();
                myConsole.Focus();
                SendKeys.Send(e.Value1);
            }
        }

        #region [WM_KEYDOWN]
        /// <summary>
        /// Returning true marks the key as handled and stops normal processing. Any key that no
        /// mapping handles goes to the base form's ProcessCmdKey.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            #region Debug Mode 測試 Keyboard是否可按下
            LoggerIF.CDebugLog.writeInfo("[CMain- ProcessCMdKey] [KeyData] :" + keyData.ToString() + " - Start -");
            #endregion

            // While boAcquisitionPBXInfo is set, hotkey mapping is skipped entirely.
            if (boAcquisitionPBXInfo)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            bool bIsProcessCmdKey = false;
            string callId = string.Empty;
            // The mapping table is searched by the key's enum text. Modifier combinations give
            // flag text; for example, Ctrl+S gives "S, Control".
            string keyAccess = keyData.ToString();
            // Keys.Enter has the same value as Keys.Return, so ToString may give "Return". Forcing
            // "Enter" keeps the lookup key the same either way.
            if (keyData == Keys.Enter)
            {
                keyAccess = "Enter";
            }

            try
            {
                // Taken once before the switch. Only the Group Page case reads it.
                Boolean bIsTalkingOrConferenced = (CDataBuffer.strCallState == "Talking" || CDataBuffer.strCallState == "Conferenced");
                
                // Mapped keys work only when the LAN is connected, the search box does not have
                // focus and at least one mapping exists. Otherwise every key goes to the base.
                if (myCA.bIsLANConnected && !myCA.IsSearchBoxFocus && GlobalData.CData.KeyMappingData.IsKeyMappingExist())
                {
                    clsKeyMapping KeyMapping = new clsKeyMapping();
                    // GetKeyMappingByKeyID fills KeyMapping when the key is mapped. The action is
                    // chosen by the trimmed KeyName.
                    if (GlobalData.CData.KeyMappingData.GetKeyMappingByKeyID(keyAccess, KeyMapping))
                    {
                        switch (KeyMapping.KeyName.Trim())
                        {
                            #region Move dial box to focus
                            case "Move to Dial Box":
                                myCA.SetFocusToDialBox();
                                bIsProcessCmdKey = true;
                                break;
                            #endregion
                            #region Release
                            // Release tries three sources in order: the call expanded in the ICD,
                            // then a focused expanded item, then any active call.
                            case "Release":
                                //Case 1 : ICD
                                if (myConsole != null)
                                {
                                    if (myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                    {
                                        callId = myConsole.CurrentExpandCallID;
                                    }
                                    else if (myConsole.CurrentExpandItemFocused())
                                    {
                                        // A focused expanded item that fails the state check
                                        // swallows the key and returns true without doing
                                        // anything. This early return also skips the closing debug
                                        // log.
                                        return true;
                                    }
                                }
                                //Case 2 : Click Call Window to Focus
                                if (!string.IsNullOrEmpty(callId))
                                {
                                    // When a call id is known, the release acts on that call only
                                    // and returns before the fallback.
                                    bIsProcessCmdKey = myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                    break;
                                }
                                //Case 3 : Dial Box focus
                                if (CClsCallControl.dtblActiveCall.Rows.Count > 0)
                                {
                                    // With no call id, a release goes to call control as soon as
                                    // the active-call table has at least one row.
                                    CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
                                    bIsProcessCmdKey = true;
                                }
                                break;
                            #endregion
                            #region Park Retrieve
                            case "Park Retrieve":
                                // Park Retrieve needs no call id, and its own result decides
                                // whether the key counts as handled.
                                bIsProcessCmdKey = CFunctionKeyActions.ParkRetrieve();
                                break;
                            #endregion
                            #region Group Page
                            case "Group Page":
                                // Group paging with argument 0 is blocked while the agent is
                                // talking or conferenced. The key is then left to the base.
                                if (!bIsTalkingOrConferenced)
                                {
                                    CFunctionKeyActions.Paging(0);
                                    bIsProcessCmdKey = true;
                                }
                                break;
                            #endregion
                            #region Door
                            case "Door":
                                // The door phone action's return value decides whether the key is
                                // handled.
                                bIsProcessCmdKey = CA.Function_Key.Door.GetInstance.DoorPhone_Open();
                                break;
                            #endregion
                            #region //Redial , Pick up, Speed Dial, Forward/Do Not Disturb, Account
                            case "Redial":
                            case "Pick Up":
                            case "Speed Dial":
                            case "Forward/Do Not Disturb":
                            case "Account":
                                // These global functions take no call id; myCA.KeyMapping_Function
                                // decides whether the key is handled.
                                bIsProcessCmdKey = myCA.KeyMapping_Function(KeyMapping.KeyName.Trim());
                                break;
                            #endregion
                            #region SendTone, RecordMemo, CopyToMemoBox, VMS Transfer, Send Flash, Transfer, ATT, Hold, Conference, AutoPark, ManualPark, Split
                            //SendTone, RecordMemo, CopyToMemoBox, VMS Transfer, Send Flash, Transfer, ATT, Hold, Conference, AutoPark, ManualPark, Split
                            case "Send Tone (DTMF)":
                            case "Record to Voice Mail":
                            case "Transfer to Voice Mail":
                            case "Send Flash (EFA)":
                            case "Transfer":
                            case "Automatic Unscreened Transfer for Operator Console":
                            case "Hold":
                            case "Conference":
                            case "Auto Park":
                            case "Manual Park":
                            case "Split":
                                
                                // These call actions need the call currently expanded in the ICD.
                                // With no console, or no expanded call in a valid state, callId
                                // stays empty and the key goes to the base.
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                if (!string.IsNullOrEmpty(callId))
                                {
                                    bIsProcessCmdKey = myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                }
                                break;
                            #endregion
                            // Start Chat falls back to the global chat function when no expanded
                            // call is selected.
                            case "Start Chat":
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                if (!string.IsNullOrEmpty(callId))
                                {
                                    bIsProcessCmdKey = myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                }
                                else
                                {
                                    bIsProcessCmdKey = myCA.KeyMapping_Function(KeyMapping.KeyName.Trim());
                                }
                                break;
                            case "Message":
                                // Message, like Write Memo below, works only on an expanded ICD
                                // call.
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                if (!string.IsNullOrEmpty(callId))
                                {
                                    bIsProcessCmdKey = myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                }
                                break;
                            #region Set Call Back, Call Waiting Tone
                            //Set Call Back, Call Waiting Tone
                            case "Set Call Back":
                            case "Call waiting tone":
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                // Supervisor mode lets these actions run even with an empty call
                                // id. The action's result is ignored and the key is always marked
                                // as handled.
                                if (!string.IsNullOrEmpty(callId) || CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                                {
                                    myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                    bIsProcessCmdKey = true;
                                }
                                break;
                            #endregion
                            #region Listen In, Override(Conference), Take Over
                            //Listen In, Override(Conference), Take Over
                            case "Listen in":
                            case "Override(Conference)":
                            case "Take Over":
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                // The same rule applies as for Set Call Back: supervisor mode goes
                                // ahead without a call id, and the key is always treated as
                                // handled.
                                if (!string.IsNullOrEmpty(callId) || CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                                {
                                    myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                    bIsProcessCmdKey = true;
                                }
                                break;
                            #endregion
                            case "Write Memo":
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                if (!string.IsNullOrEmpty(callId))
                                {
                                    bIsProcessCmdKey = myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                }
                                break;
                            #region Answer
                            //Answer
                            case "Answer":
                                // Answer prefers the expanded ICD call.
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                    callId = myConsole.CurrentExpandCallID;
                                }
                                else
                                {
                                    // Only when no console exists does Answer fall back to the
                                    // first incoming call row. Service and supervisor ports are
                                    // excluded. If a console exists but has no expanded call,
                                    // there is no fallback.
                                    if (myConsole == null && CClsCallControl.dtblIncomingCall.Rows.Count > 0)
                                    {
                                        if (CDataBuffer.Port_Type != CDataStrucMain.PortType.Service && CDataBuffer.Port_Type != CDataStrucMain.PortType.Supervisor)
                                        {
                                            callId = CClsCallControl.dtblIncomingCall.Rows[0]["id"].ToString();
                                        }
                                    }
                                }
                                // With no call to answer, the key is left unhandled and reaches
                                // the base.
                                if (string.IsNullOrEmpty(callId))
                                {
                                    break;
                                }
                                bIsProcessCmdKey = myCA.KeyMapping_CallControlFunction(KeyMapping.KeyName.Trim(), callId, null);
                                break;
                            #endregion
                            #region Redirect
                            //Redirect
                            case "Redirect":
                                if (myConsole != null && myConsole.CurrentExpandItemState(KeyMapping.KeyName.Trim()))
                                {
                                }
                                break;
                            #endregion
                            #region Group Conference
                            //Group Conference
                            case "Group Conference":
                                // Group Conference works only while the conference room edit UI is
                                // open.
                                if (CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened)
                                {
                                    bIsProcessCmdKey = myCA.KeyMapping_Function(KeyMapping.KeyName.Trim());
                                }
                                break;
                            #endregion
                            default:
                                break;
                        }//switch
                    }
                }
            
                // Only a handled key returns early; an unhandled one goes on to the base.
                if (bIsProcessCmdKey)
                {
                    return bIsProcessCmdKey;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the key then goes to the base as if it were unmapped.
                LoggerIF.CErrorLog.writeError("[CMain- ProcessCMdKey]" + ex.Message);
            }

            #region Debug Mode 測試 Keyboard是否可按下
            LoggerIF.CDebugLog.writeInfo("[CMain- ProcessCMdKey] [KeyData] : Process the Command Key" + keyData.ToString());
            #endregion

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Call Event Thread

        #region Timer Event

        /// <summary>
        /// Runs for as long as m_ShouldCallEventThreadRun stays true. Each popped event with a null
        /// Event is skipped.
        /// </summary>
        private void OnCallEventThread()
        {
            while (m_ShouldCallEventThreadRun)
            {
                CallEvent notifyCallEvent = m_CallEventQueue.Pop();

                //Conference 判斷Role
                if (notifyCallEvent.Event != null)
                {
                    if (notifyCallEvent.CstaType == CallEvent.CSTAType.CallStatusEvent)
                    {
                        // Every call-status event is held here, checked every 10 ms, until
                        // IsConfCallStart is cleared. Other event types pass straight through.
                        while (CDataBuffer.m_ConferenceData.IsConfCallStart)
                        {
                            Thread.Sleep(10);
                        }

                        if ((CDataStrucCallStatusEvent.CallStatusEvent)notifyCallEvent.EventType == CDataStrucCallStatusEvent.CallStatusEvent.CSE_ORIGINATED)
                        {
                            CDataStrucCallStatusEvent.OriginatedEvent originatedEvent = notifyCallEvent.Event as CDataStrucCallStatusEvent.OriginatedEvent;
                            // Only originated events with a conference or broadcast group number
                            // can start a role check.
                            if (originatedEvent.confGroupNo != 0 || originatedEvent.broadcastGroupNo != 0)
                            {
                                // A new check starts only if none is running, no initiator group
                                // is known yet, and the conference call succeeded.
                                if (CDataBuffer.m_ConferenceData.IsCheckingConfRole == false && CDataBuffer.m_ConferenceData.InitiatorGroupNo == 0 && CDataBuffer.m_ConferenceData.IsConfCallSucceed == true)
                                {
                                    int groupNo;
                                    // The conference group takes precedence. For example,
                                    // confGroupNo 3 with broadcastGroupNo 5 uses group 3.
                                    if (originatedEvent.confGroupNo != 0)
                                    {
                                        groupNo = originatedEvent.confGroupNo;
                                    }
                                    else
                                    {
                                        groupNo = originatedEvent.broadcastGroupNo;
                                    }
                                    

                                    // The checking flag and group number are set before the
                                    // request is queued, so they are already in place when the
                                    // role response is handled.
                                    CDataBuffer.m_ConferenceData.IsCheckingConfRole = true;

                                    //Handle Failed RoleStatus Event
                                    CDataBuffer.m_ConferenceData.IsCheckingConfRoleGroupNo = groupNo; 

                                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(groupNo);
                                    LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] AutoResetConfIdentification WaitOne - Start");
                                    // This thread blocks with no timeout until the conference
                                    // identification signal is set. Until then, no queued events
                                    // are dispatched.
                                    m_AutoResetConfIdentification.WaitOne();
                                    LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] AutoResetConfIdentification WaitOne - Done");

                                    if (CDataBuffer.m_ConferenceData.InitiatorGroupNo > 0)
                                    {
                                        //如果OriginatE的CallID與RoleStatusEvent的CallID相同,依時序ORIGINATED會
                                        //比RoleStatusEvent早收到，所以在OnCallStatusOriginated_Event時CA還未判斷可否
                                        //顯示Conf RoomUI.必須讓ORIGINATED事件停一下，延遲其接收時間，否則
                                        //CConsoleMain.AddCallRow時會Crash
                                        Thread.Sleep(150);
                                    }
                                }
                            }
                        }
                    }//CallEvent End


                    // While the main server LAN is marked disconnected, the event is not
                    // dispatched. LANDisconnected is called on the queue instead.
                    if (bIsMainServerLanDisconnected)
                    {
                        //會影響到事件產生次序
                        LoggerIF.CDebugLog.writeInfo("[CMain][OnCallEventThread] LANDisconnected - Clear WaitFreeQueue");
                        m_CallEventQueue.LANDisconnected();
                    }
                    else
                    {
                        OnCallEventNotifyUI(notifyCallEvent);
                    }
                }
            }
        }

        private void OnCallEventNotifyUI(CallEvent info)
        {
            // Calls made off the UI thread re-post themselves with BeginInvoke and return at once.
            // The event thread does not wait for the UI, and posted events run on the UI thread in
            // posting order.
            if (InvokeRequired)
            {
                BeginInvoke(m_DelNotifyCallEventToUI, new object[] { info });
                return;
            }

            // Each case casts Event with "as". An event object of an unexpected type reaches its
            // handler as null.
            switch (info.CstaType)
            {

                #region Response Get Call Info
                case CallEvent.CSTAType.Response_GetCallInfo:
                    Response_OnGetCallInfo(info.Event as CDataStructCallControl.GetCallInfo);
                    break;
                #endregion

                #region Device Call Status Event
                case CallEvent.CSTAType.DeviceCallStatusEvent:
                    OnEvent_DeviceCallStatusEvent(info.Event as CDataStrucPBXEvent.DeviceCallStatusEventResult);
                    break;
                #endregion

                #region RingStatus Event
                case CallEvent.CSTAType.RingStatusEvent:
                    OnRingStatusEvent_Event(info.Event as CDataStrucPBXEvent.RingStatusEvent);
                    break;
                #endregion

                #region CallStatus Event
                case CallEvent.CSTAType.CallStatusEvent: //Call Status
                    {
                        // EventType is read as a call-status enum value. Values not listed below
                        // are ignored.
                        switch ((CDataStrucCallStatusEvent.CallStatusEvent)info.EventType)
                        {
                            #region Conference || LN In 
                            //L2局邯Conference或LN In
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_CONFERENCED:
                                OnCallStatusConferenced_Event(info.Event as CDataStrucCallStatusEvent.ConferencedEvent);
                                break;
                            #endregion
                            #region Connection Cleared
                            //Connection Cleared
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_CONNECTIONCLEARED:
                                OnCallStatusConnectionCleared_Event(info.Event as CDataStrucCallStatusEvent.ConnectionClearedEvent);
                                break;
                            #endregion
                            #region Delivered
                            //Delivered
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_DELIVERED:
                                OnCallStatusDelivered_Event(info.Event as CDataStrucCallStatusEvent.DeliveredEvent);
                                break;
                            #endregion
                            #region Diverted
                            //Diverted
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_DIVERTED:
                                OnCallStatusDiverted_Event(info.Event as CDataStrucCallStatusEvent.DivertedEvent);
                                break;
                            #endregion
                            #region Established
                            //Established
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_ESTABLISHED:
                                OnCallStatusEstablished_Event(info.Event as CDataStrucCallStatusEvent.EstablishedEvent);
                                break;
                            #endregion
                            #region Failed
                            //Failed
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_FAILED:
                                OnCallStatusFailed_Event(info.Event as CDataStrucCallStatusEvent.FailedEvent);
                                break;
                            #endregion
                            #region Held
                            //Held
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_HELD:
                                OnCallStatusHeld_Event(info.Event as CDataStrucCallStatusEvent.HeldEvent);
                                break;
                            #endregion
                            #region Initiated
                            //Initiated
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_ORIGINATED:
                                OnCallStatusOriginated_Event(info.Event as CDataStrucCallStatusEvent.OriginatedEvent);
                                break;
                            #endregion
                            #region Retrieved
                            //Retrieved
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_RETRIEVED:
                                OnCallStatusRetrieved_Event(info.Event as CDataStrucCallStatusEvent.RetrievedEvent);
                                break;
                            #endregion
                            #region ServiceInitiated
                            //Service Initiated
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_SERVICEINITIATED:
                                OnCallStatusServiceInitiated_Event(info.Event as CDataStrucCallStatusEvent.ServiceInitiatedEvent);
                                break;
                            #endregion
                            #region Transferred
                            //Transferred
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_TRANSFERRED:
                                OnCallStatusTransferred_Event(info.Event as CDataStrucCallStatusEvent.TransferredEvent);
                                break;
                            #endregion
                            #region Unconferenced
                            //Unconferenced
                            case CDataStrucCallStatusEvent.CallStatusEvent.CSE_UNCONFERENCED:
                                OnCallStatusUnconferenced_Event(info.Event as CDataStrucCallStatusEvent.UnconferencedEvent);
                                break;
                            #endregion

                        }
                    }
                    break;
                #endregion
                #region ConfGroupFlowEvent
                case CallEvent.CSTAType.ConfGroupFlowEvent:
                    OnConfGroupFlowStatusEvent_Event(info.Event as CDataStrucPBXEvent.ConfGroupFlowStatusEvent);
                    break;
                #endregion
                // Any other CSTA types are dropped without handling.
                default:
                    break;

            }//Main Switch Category
        }
        #endregion
        #endregion

        #region Garbage Collector Timer Event

        private void GarbageCollectorTimer_Elapsed(object sender, System.EventArgs e)
        {
            // The timer stays stopped while the list is drained, so this handler does not overlap
            // itself. An exception from a collector leaves it stopped.
            m_GarbageCollectorTimer.Stop();

            GarbageCollectorEventArgs.CollectType beingRemovedCollectorType;
            //This function will be called in different thread, we need synchronize,
            lock (m_CollectorInfo)
            {
                while (m_CollectorInfo.Count != 0)
                {
                    // The head entry is read but removed only after its collector has run. Entries
                    // are handled in insertion order, and a duplicate type runs its collector
                    // again.
                    beingRemovedCollectorType = m_CollectorInfo[0];
                    if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.ConferenceManagement)
                    {
                        GarbageCollectConferenceManagement();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.ConferenceSetting)
                    {
                        GarbageCollectConferenceRoomEdit();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.ConferenceWindow)
                    {
                        GarbageCollectConferenceRoom();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.History)
                    {
                        myCA.GarbageCollectHistoryWindow();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.ICDGroup)
                    {
                        myCA.GarbageCollectICDGroupWindow();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.ICDGroupCompact)
                    {
                        myCA.GarbageCollectICDGroupCompactWindow();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.SpeedDial)
                    {
                        myCA.GarbageCollectSpeedDialWindow();
                    }
                    else if (beingRemovedCollectorType == GarbageCollectorEventArgs.CollectType.FuncKey)
                    {
                        myCA.GarbageCollectFuncKeyWindow();
                    }

                    // Types with no matching branch are removed without any action.
                    m_CollectorInfo.RemoveAt(0);
                }
            }
            // The timer restarts only after m_CollectorInfo is empty and the lock has been
            // released.
            m_GarbageCollectorTimer.Start();
        }
        #endregion
       

    }
}
