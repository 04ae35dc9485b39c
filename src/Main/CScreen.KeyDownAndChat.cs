/*
 * Turns keyboard shortcuts, window messages, an idle timer and dial-box edits on the main screen
 * into telephony actions, and runs the screen's side of chat setup. A key press is matched to a
 * configured key mapping, filtered by the current call-state string, and then sent to call-control
 * or function-key actions; each action is blocked while the search box or dial box has focus. Chat
 * setup is a chain of request and report methods. OpenChatSession asks the client engine for a
 * login state, Chat_GetLoginState asks for an IP address when the party is logged on, and
 * Chat_GetIPAddressReturn passes a successful result to GetIPAddressSuccess, which opens the
 * session through m_ChatController. StartChatEngine creates that controller and must run before
 * the chat methods can act, and several failure paths clear strOutlookChatExt when it names the
 * party involved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using GlobalData;
using Components;
using Components.CDialog;
using CA.CallControl;
using CA.Functionlist;
using CA.DataAccess;
using CA.DataBase;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.Common;
using LoggerIF;
using GlobalData.DataStructure;
using CA.Function_Key;
using CA.Ldap;
using System.Text;
using System.Globalization;
using CA.Contact_List;
using System.Data.SqlClient;
using GetCAIPAddress = ClientEngine.DataStructure.CDataStrucPBXControl.GetCAIPAddress;
using CALoginState = ClientEngine.DataStructure.CDataStrucPBXControl.CALoginState;
using ExtensionStatus = ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus;
using RequestCommonResult = ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult;
using LineStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus;

namespace CA.Main
{
    partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Works in two passes over the mapped key name. First, a gate for the current call-state
        /// string returns early unless that key is allowed in that state. Then a dispatch on the
        /// same key name runs the action. Key names are compared after Trim, so spaces around
        /// stored names do not matter.
        /// </summary>
        private void CScreen_KeyDown(object sender, KeyEventArgs e)
        {

            // Both the LAN flag and at least one key mapping are required; otherwise only the log
            // line in the else branch runs and no shortcut fires.
            if (bIsLANConnected == true  && CDataBuffer.KeyMappingData.IsKeyMappingExist())
            {
                // Receives the call-state value before the gating switch below reads
                // CDataBuffer.strCallState.
                CA.CallControl.CClsCallControl.FindSpecificCallType(CDataBuffer.strCallState);
                
                clsKeyMapping pKeyMapping = new clsKeyMapping();
                // KeyData holds the key together with its modifier flags, so its string form tells
                // combinations apart; for example Ctrl+F5 becomes "F5, Control" and is looked up
                // separately from plain F5. A false result means the key is unmapped, and the
                // event is ignored.
                if (CDataBuffer.KeyMappingData.GetKeyMappingByKeyID(e.KeyData.ToString(), pKeyMapping))
                {
                    // Gates by call state. Any state not listed falls to default and lets every
                    // mapped key through to the dispatch.
                    switch (CDataBuffer.strCallState.ToString())
                    {
                        // While ringing, Door is allowed but Pick Up is not; any key name not
                        // listed returns without action.
                        case "Ringing":
                            switch (pKeyMapping.KeyName.Trim())   // Controls pressing hot keys
                            {
                                case "Release":
                                case "Door":
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;

                        // Busy allows the same set as Ringing, minus Door.
                        case "Busy":
                            switch (pKeyMapping.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // These four states share one allowed set, the same as the Busy set.
                        case "Disconnected":
                        case "NotValid":
                        case "OffHook":
                        case "DND":
                            switch (pKeyMapping.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // While talking, Group Page is blocked and Door is allowed.
                        case "Talking":
                            switch (pKeyMapping.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":        
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                case "Door":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // In a conference, neither Group Page nor Door passes.
                        case "Conferenced":
                            switch (pKeyMapping.KeyName.Trim())
                            {
                                case "Release":
                                case "Park Retrieve":
                                case "Redial":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;

                        // An empty state string is treated like Idle. This is the only state in
                        // which Pick Up passes and Release does not.
                        case "":
                        case "Idle":
                            switch (pKeyMapping.KeyName.Trim())
                            {
                                case "Park Retrieve":
                                case "Group Page":
                                case "Redial":
                                case "Pick Up":
                                case "Speed Dial":
                                case "Forward/Do Not Disturb":
                                case "Account":
                                    break;
                                default:
                                    return;
                            }
                            break;
                        // Broadcasting lets only Release through.
                        case "Broadcasting":
                            string key = pKeyMapping.KeyName.Trim();
                            if (key == "Release")
                                break;
                            else
                                return;
                        default:
                            break;
                    }

                   
                    // Every branch here rechecks that neither the search box nor the dial box has
                    // focus, so keys typed into those boxes are not taken as shortcuts. All
                    // branches except Release and Pick Up also recheck bIsLANConnected. A key name
                    // that passed the gate but has no case here does nothing.
                    switch (pKeyMapping.KeyName.Trim())   // Controls pressing hot keys
                    {
                        case "Release":
                            if (tbSearchBox.Focused == false && cbDialBox.Focused == false)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyRelease");
                                CA.CallControl.CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
                            }
                            break;
                        case "Park Retrieve":
                            if (tbSearchBox.Focused == false && cbDialBox.Focused == false && bIsLANConnected == true)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyParkRetrieve");
                                CA.Function_Key.CFunctionKeyActions.ParkRetrieve();
                            }	
                            break;
                        case "Group Page":
                            if (tbSearchBox.Focused == false && cbDialBox.Focused == false && bIsLANConnected == true)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyGroupPage");
                                CA.Function_Key.CFunctionKeyActions.Paging(0);                                
                            }
                            break;
                        case "Redial":
                            // Redial is skipped until a number has been dialed, that is, while
                            // strLastDialedNum is empty.
                            if (tbSearchBox.Focused == false && cbDialBox.Focused == false && CDataBuffer.strLastDialedNum.Equals("") == false && bIsLANConnected == true)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyRedial");
                                MakeCall(CDataBuffer.strLastDialedNum);
                            }
                            break;
                        case "Pick Up":
                            // To get here, the own call state had to be idle or empty; this test
                            // instead looks at the selected contact's line status and acts only if
                            // that contact is ringing.
                            if (tbSearchBox.Focused == false && cbDialBox.Focused == false && (LineStatus)currentContact["ExtStatus"] == LineStatus.Ringing)
                            {
                                CDebugLog.writeInfo("[CScreen_KeyDown] KeyPickup");
                                ExecuteOperation(3);
                            }
                            break;

                        case "Speed Dial":
                            {
                                if (tbSearchBox.Focused == false && cbDialBox.Focused == false && bIsLANConnected == true)
                                {
                                    // When speed dial is restricted, the key is used up with no
                                    // window and no log.
                                    if (CDataBuffer.boIsSpeedDialRestrict == false)
                                    {
                                        // The speed-dial window is created only when none exists
                                        // or the last one was disposed. SDMakeCall is therefore
                                        // subscribed once per window instance, and a repeated key
                                        // press reuses the open window instead of adding handlers.
                                        if (this.sd == null || this.sd.IsDisposed == true)
                                        {
                                            CDebugLog.writeInfo("[CScreen_KeyDown] KeySpeedDial");
                                            this.sd = new CA.SpeedDial.CSpeedDial(this.m_FunctionKey);

                                            this.sd.SDMakeCall += new EventHandler<Components.CCustomItems.EventArgs<String>>(this.sd_SDMakeCall);
                                        }

                                        this.sd.Focus();

                                        // A minimized window is set back to Normal before Show and
                                        // Activate, so it returns at normal size when brought
                                        // forward.
                                        if (this.sd.WindowState == FormWindowState.Minimized)
                                        {
                                            this.sd.WindowState = FormWindowState.Normal;
                                        }

                                        this.sd.Show();
                                        this.sd.Activate();
                                    }
                                    break;
                                }
                                break;
                            }
                        case "Forward/Do Not Disturb":
                            {
                                if (tbSearchBox.Focused == false && cbDialBox.Focused == false && bIsLANConnected == true)
                                {
                                    CDebugLog.writeInfo("[CScreen_KeyDown] KeyFwdDnd");
                                    // Opens the forward/DND popup with the state held in
                                    // currentFwdDNDInfo.
                                    FwdDNDPopup(currentFwdDNDInfo);
                                }
                                break;
                            }
                        case "Account":
                            {
                                if (tbSearchBox.Focused == false && cbDialBox.Focused == false && bIsLANConnected == true)
                                {
                                    CDebugLog.writeInfo("[CScreen_KeyDown] KeyAccountCode");
                                    CA.Function_Key.CFunctionKeyActions.AccountCode();
                                }
                                break;
                            }
                        case "Door":
                            {
                                if (tbSearchBox.Focused == false && cbDialBox.Focused == false && bIsLANConnected == true)
                                {
                                    CDebugLog.writeInfo("[CScreen_KeyDown] KeyDoor");
                                    // The Door instance is not kept; the action is started by
                                    // constructing it.
                                    new CA.Function_Key.Door();
                                }
                                break;
                            }
                    }
                }
            }
            else
            {
                // Also reached when the LAN is connected but no key mapping exists, with the same
                // log text.
                CDebugLog.writeInfo("LANDisconnectedEvent received. Shortcut triggers at CScreen disabled.");
            }
        }

        /// <summary>
        /// Raised by the speed-dial window with the chosen number in Value1; a null value is
        /// ignored.
        /// </summary>
        private void sd_SDMakeCall(object sender, Components.CCustomItems.EventArgs<String> e)
        {
            if (e.Value1 != null)
            {
                string unmodifiedDialString = e.Value1.ToString();
                // Marks the call as an outside-line call when the number has at least DM_Min_Digit
                // characters, taken from the first options row. For example, with a minimum of 4,
                // "1234" sets bIsCOLine and "123" leaves it as it was. This handler only sets the
                // flag and never clears it.
                if (e.Value1.ToString().Length >= Convert.ToInt32(CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"]))
                    GlobalData.CData.bIsCOLine = true;

                // The number is passed on as received, with no dial modification here.
                AutoTransferOrConfByOffhook(unmodifiedDialString, true, false, false);
            }
        }

        /// <summary>
        /// Closes the screen's secondary windows and menus around a reconnection, then handles the
        /// function key bar and any open LDAP window. Each form is closed only when it exists and
        /// is not disposed, so repeated calls skip forms already gone.
        /// </summary>
        public void ReconnectionFlag()
        {
            if (History != null)
            {
                if (History.IsDisposed == false)
                {
                    History.Close();
                    History = null;
                }
            }

            if (op != null && op.IsDisposed == false)
            {
                op.bClose = false;
                op.CloseSubOptions();
                op.Close();
                op = null;
            }

            if (newContact != null && newContact.IsDisposed == false)
            {
                newContact.Close();
                newContact = null;
            }

            if (MoreMenu.Visible)
                MoreMenu.Hide();

            if (ContactRightMenu.Visible)
                ContactRightMenu.Hide();

            if (MSWMenu.Visible)
                MSWMenu.Hide();

            if (ContactRightMenuOnSpace.Visible)
                ContactRightMenuOnSpace.Hide();

            // These two screens are closed, but their references stay on the interface objects;
            // the IsDisposed checks cover them on later calls.
            if (m_ExtensionSettingIF != null && m_ExtensionSettingIF.m_ExtSettingScreen != null && !m_ExtensionSettingIF.m_ExtSettingScreen.IsDisposed)
            {
                m_ExtensionSettingIF.m_ExtSettingScreen.Close();
            }

            if (m_OutsideLineIF != null && m_OutsideLineIF.m_OutsideLineGroupScreen != null && !m_OutsideLineIF.m_OutsideLineGroupScreen.IsDisposed)
            {
                m_OutsideLineIF.m_OutsideLineGroupScreen.Close();
            }

            // m_bIsHibernate works as a first-call latch. The first call that finds a function key
            // bar only sets it true. Every later call saves the bar's visibility, closes the bar
            // and stores the state.
            if (m_FunctionKey != null)
            {
                if (m_bIsHibernate == true)
                {
                    CDebugLog.writeInfo("[CScreen] - Hibernation: Function Key");
                    // Visibility is read before the bar is closed, so the recorded state is the
                    // one the user had. It goes into m_IsFunctionKeyOpen and, as "TRUE" or
                    // "FALSE", into the Parameter column of the first function-key row, which
                    // UpdateTable then writes back.
                    bool IsOpen = m_FunctionKey.Visible;

                    CA.Function_Key.CFunctionKeyActions.LANDisconnectedEvent();
                    CloseFunctionKeyBar();

                    m_IsFunctionKeyOpen = IsOpen;
                    CDataBuffer.dtblFunctionKey.Rows[0]["Parameter"] = (IsOpen == true) ? "TRUE" : "FALSE";
                    CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                }
                else
                {
                    m_bIsHibernate = true;
                }
            }

            // Ends an LDAP make-call only when the LDAP window is marked open.
            if (CLdap.GetInstance().m_isLdapOpen == true)
            {
                CLdapInterface.OnEndMakeCall(true);
            }
        }

        #region EventHander

        /// <summary>
        /// Handles one idle period. It always disables IdleTimer and sets bIsAutoAbsentMsgSet, but
        /// writes an absent message only when dmFunctionList.Tag is empty. The message is the
        /// localized day-of-week text plus the current time, padded to a fixed shape.
        /// </summary>
        private void IdleTimer_Tick(object sender, EventArgs e)
        {
                CDebugLog.writeInfo("[Main] Idle Time Up. Auto Absent Msg set.");

                if (dmFunctionList.Tag.ToString() == string.Empty)
                {
                  
                    // Twelve-hour time is used only when SELECTED_LANG is 0 and PRE_LANG is EN_UK
                    // or EN_US; every other language setting gives 24-hour time.
                    bool bIs12HourFormat = false;

                    // get correct time format
                    if ((int)CDataBuffer.dtblOption.Rows[0]["SELECTED_LANG"] == 0)
                    {
                        // according to previous language
                        // check if language is EN
                        if (CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString() == "EN_UK" || CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString() == "EN_US")
                            bIs12HourFormat = true; // if EN set 12hour format
                        else
                            bIs12HourFormat = false; // else no set 24 hour format
                    }
                    else
                    {
                        bIs12HourFormat = false; // else no set 24 hour format
                    }

                    string finalDateTimeString = "";
                    string sAMPM = "";
                    string sHours = "";
                    DateTime targetTime = DateTime.Now;
                    // DayOfWeek numbers Sunday as 0 through Saturday as 6, which the switch maps
                    // to the localized day constants.
                    int dayOfWeek = (int)targetTime.DayOfWeek;

                    switch (dayOfWeek)
                    {
                        case 0: finalDateTimeString += CConstant.GetInstance.DDD_SUN;
                            break;
                        case 1: finalDateTimeString += CConstant.GetInstance.DDD_MON;
                            break;
                        case 2: finalDateTimeString += CConstant.GetInstance.DDD_TUE;
                            break;
                        case 3: finalDateTimeString += CConstant.GetInstance.DDD_WED;
                            break;
                        case 4: finalDateTimeString += CConstant.GetInstance.DDD_THU;
                            break;
                        case 5: finalDateTimeString += CConstant.GetInstance.DDD_FRI;
                            break;
                        case 6: finalDateTimeString += CConstant.GetInstance.DDD_SAT;
                            break;
                        default: break;
                    }
                      
                    if (bIs12HourFormat)
                    {
                        /*Conventional Clock starts*/
                        int iCurrHour = targetTime.Hour;

                        // Hour 0 becomes 12 with AM, hour 12 stays 12 with PM, hours 13 to 23 drop
                        // by 12 with PM, and 1 to 11 get AM; for example, 15 becomes 3 PM.
                        if (iCurrHour == 0)
                        {
                            iCurrHour = iCurrHour + 12;
                            sAMPM = CConstant.GetInstance.DDD_AM;
                        }
                        else if (iCurrHour == 12)
                        {
                            sAMPM = CConstant.GetInstance.DDD_PM;
                        }
                        else if (iCurrHour > 12)
                        {
                            sAMPM = CConstant.GetInstance.DDD_PM;
                            iCurrHour = iCurrHour - 12;
                        }
                        else
                        {
                            sAMPM = CConstant.GetInstance.DDD_AM;
                        }

                        sHours = iCurrHour.ToString();

                        if (sHours.Length == 1)
                            sHours = "0" + sHours;
                    }
                    /*Conventional Clock ends*/

                    if (bIs12HourFormat && sAMPM != String.Empty)
                    {
                        // The hh:mm format already gives hours 01 to 12, and the AM/PM text is
                        // appended straight after the minutes with no space.
                        finalDateTimeString += " " + DateTime.Now.ToString("hh:mm", DateTimeFormatInfo.InvariantInfo);
                        finalDateTimeString += sAMPM;
                    }
                    else
                    {
                         finalDateTimeString += " " + DateTime.Now.ToString("HH:mm", DateTimeFormatInfo.InvariantInfo);
                    }

                    // Pads short strings to 16 characters. For a length L of 13 or less, it adds "
                    // -", then 13 − L spaces, then "*", giving L + 2 + (13 − L) + 1 = 16; for
                    // example, a 9-character string gains " -", four spaces and "*". At length 14
                    // or 15 the loop runs zero times and the result is 17 or 18 characters; at 16
                    // or more nothing is added.
                    if(finalDateTimeString.Length < 16)
                    {
                        int iDiff = 13 - finalDateTimeString.Length;
                        finalDateTimeString += " -";

                        for (int i = 0; i < iDiff; i++)
                        {
                            finalDateTimeString += " ";
                        }

                        finalDateTimeString += "*";
                    }
                                 

                    // The message is set for the own extension with the UM presence number.
                    // bCAsetAutoAbsentMsg records that this client set it, and the absent-message
                    // icon index goes back to 0.
                    FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, finalDateTimeString, CDataBuffer.UMPresenceNo);
                    bCAsetAutoAbsentMsg = true;
                    AbsentMessageIcon.currIcon = 0;
                }

                // These lines run whether or not a message was written, so the timer stops after
                // its first tick until something enables it again.
                IdleTimer.Enabled = false;
                bIsAutoAbsentMsgSet = true;
        }

        /// <summary>
        /// Do call to get absent message of all the contact.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateAbsentMessage_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a BackgroundWorker thread. e.Argument must be a bool that tells a first call
            // from a later one, and any exception, including a failed cast, is only logged.
            try
            {
                bool boIsSubsequenceCall = (bool)e.Argument;

                if (!boIsSubsequenceCall)
                {

                    // A first call points CDataBuffer.TempBuffer at the contact list table, then
                    // requests every absent message from the own server; if the request returns
                    // false, UpdateProgressBar(false) is called.
                    CDataBuffer.CounterLoginState = 123;

                    CDataBuffer.TempBuffer = CDataBuffer.dtblContactList;
                    // Get Absent Message as you please, no reply required
                    if (!CClientEngineClientIF.GetAllAbsentMessage(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                    {
                        UpdateProgressBar(false);
                    }
                }
                else
                {
                    // A later call skips the TempBuffer assignment and sends the request only when
                    // m_dtblTemp exists.
                    CDataBuffer.CounterLoginState = 123;
                    if (m_dtblTemp != null)
                    {
                        // Get Absent Message as you please, no reply required
                        if (!CClientEngineClientIF.GetAllAbsentMessage(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                        {
                            UpdateProgressBar(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-UpdateAbsentMessage_DoWork]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// This cbDialBox ,paste by whether right click copy or keyboard-copy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDialBox_PasteActionReceived(object sender, EventArgs e)
        {
            // Only raises a flag; the next TextChanged event reads it so that paste handling runs
            // once.
            bDialBoxPaste = true;
        }

        private void cbDialBox_Enter(object sender, EventArgs e)
        {
            // Update the search box on the Main Menu when focusing on the dial box.
            if (CDataBuffer.iSearchDial.Equals(1))
            {
                // In search-dial mode 1, entering the dial box refreshes the main-menu search
                // grid.
                tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
            }
        }

        private void cbDialBox_TextChanged(object sender, EventArgs e)
        {
            // The text is captured before any change, so its length can be compared after the
            // pasted value is processed.
            string strDialBoxString = cbDialBox.Text;
            if (bDialBoxPaste == true)
            {
                // The flag is cleared before Text is reassigned, because that assignment raises
                // TextChanged again and the nested call must not process the paste a second time.
                bDialBoxPaste= false;

                if (CDataBuffer.iSearchDial.Equals(0))
                {
                    int nStart = cbDialBox.SelectionStart;
                    int iLen = strDialBoxString.Length;

                    string tempDialBox = this.cbDialBox.Text;

                        // In mode 0, a pasted value goes through the dial modifier, is cut to 32
                        // characters and has every plus sign removed before it is written back.
                        string t = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(tempDialBox, string.Empty, false);

                        if (t.Length > 32)
                        {
                            t = t.Remove(32);
                        }
                    cbDialBox.Text = Regex.Replace(t, Regex.Escape("+"), "");

                        // Trigger Text Changed will change the position of caret. 
                        // Preserve the original position.

                        if (iLen != cbDialBox.Text.Length)
                        {
                            // The caret moves left by the number of characters removed, never
                            // below 0. For example, pasting a 40-character value with the caret at
                            // 40 that ends up 32 characters long gives 40 − (40 − 32) = 32. If the
                            // result is longer than the original, nStart grows by the difference.
                            nStart = Math.Max(0, nStart - (iLen - cbDialBox.Text.Length));
                        }

                        cbDialBox.SelectionStart = nStart;
                }
            }

            // dialbox lookup start
            if (CDataBuffer.iSearchDial.Equals(1))
            {
               
                // limit character size so that normal text paste will not cause an exceeding memory usage 
                if (cbDialBox.Text.Length > 41)
                    cbDialBox.Text = cbDialBox.Text.Remove(41);

                // In mode 1 the dial box also works as a search field. Text past 41 characters is
                // cut, which re-enters this handler with the shorter text, and then the search
                // box's TextChanged logic runs.
                tbSearchBox_TextChanged(sender, e);
            }
            
        }

        private void dgvContactList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A Tab character is marked handled, so the grid does not act on it.
            if (e.KeyChar == (char)Keys.Tab)
            {
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Handles custom messages before default processing. WM_VMA dials the voice-mail group,
        /// WM_AUTOIDLE cancels idle, and a hot-key message goes to ProcessHotkey. Message 123
        /// returns without reaching base.WndProc; every other message, including those handled
        /// above, still reaches base.WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg != 0)
            {
                if (m.Msg == WM_VMA)
                {
                    String strVmNumber = CClsCallControl.GetCallControlInstance().GetVMGroup();
                    // bIsCalltoVM is set before MakeCall runs with the voice-mail group number.
                    CDataBuffer.bIsCalltoVM = true;
                    MakeCall(strVmNumber);
                }
            }


            if (m.Msg == WM_AUTOIDLE)
            {
                CancelIdle();
            }


            switch (m.Msg)
            {
                case 123:
                    return;
                
                case (int)CEnum.Msg.WM_HOTKEY:
                    ProcessHotkey(m);
                    break; 
                
                default:
                    
                    break;
            }

            base.WndProc(ref m);
        }
        #region Chapter : Chat callback event received

        /// <summary>
        ///  Chapter : Chat callback event received
        /// </summary>
        /// <param name="loginExtension"></param>
        public void ChatCallBackFilter(string loginExtension)
        {
            // Opens a chat only for extensions waiting in ChatCallBackExtensionList, always
            // against the own server and with the callback flag set; other logins are ignored.
            if (CDataBuffer.ChatCallBackExtensionList.Contains(loginExtension))
            {
                //Chat call back
                CDebugLog.writeInfo("[CScreen][ChatCallBackFilter]Chat call back prompt for extension: " + loginExtension);
                OpenChatSession(loginExtension, true, CDataBuffer.OwnServerAscId);
            }
        }
        #endregion

        #region Chapter : Request chat between extension 

        /// <summary>
        /// Open chat window
        /// </summary>
        /// <param name="chatPartyExtNumber"></param>
        /// <param name="bIsChatCallBack"></param>
        /// <param name="iPBXAscID"></param>
        public void OpenChatSession(string chatPartyExtNumber, bool bIsChatCallBack, int iPBXAscID)
        {
            try
            {
                // A chat with oneself is refused only when both the extension and the PBX match
                // the own server; the same number on another PBX is a different party.
                if (iPBXAscID == CDataBuffer.OwnServerAscId && chatPartyExtNumber.Equals(CDataBuffer.strExt))
                {
                    CA.Chat.CChatErrorMessageHandle.DisplayChatErrorMessage(CA.Chat.ErrorMessageType.ChatWithOwnExtension);

                    if (strOutlookChatExt.Equals(chatPartyExtNumber))
                        strOutlookChatExt = string.Empty;

                    return;
                }

                string strIPAddress = CDataBuffer.strIP;
                bool boIsOwnServer = true;

                // For another PBX, the party must have a contact row for that PBX; that PBX's
                // server IP then replaces the own server IP, and boIsOwnServer becomes false.
                // Without a row, the chat fails with a message.
                if (iPBXAscID != CDataBuffer.OwnServerAscId)
                {
                    DataRow blockingTargetRow = null;

                    //Find target's Ip Address by table ComContact (PBX ASCID)
                    blockingTargetRow = SelectOwnOrNetworkComContact(chatPartyExtNumber, iPBXAscID);

                    if (blockingTargetRow != null)
                    {
                        strIPAddress = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(iPBXAscID);
                        boIsOwnServer = false;

                        // Any pending edit on the looked-up row is discarded before the reference
                        // is dropped.
                        blockingTargetRow.CancelEdit();
                        blockingTargetRow = null;
                    }
                    else
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CHAT_FAILESTABLISHCHAT);

                        if (strOutlookChatExt.Equals(chatPartyExtNumber))
                            strOutlookChatExt = string.Empty;

                        return;
                    }
                }


                // If a session for this party on this server is already open, no new request is
                // sent. The extension is only removed from the callback list, so a later login of
                // that party does not reopen it through ChatCallBackFilter.
                if (m_ChatController.IsCurrentChatSession(chatPartyExtNumber, boIsOwnServer, strIPAddress))
                {
                    if (CDataBuffer.ChatCallBackExtensionList.Contains(chatPartyExtNumber))
                    {
                        CDataBuffer.ChatCallBackExtensionList.Remove(chatPartyExtNumber);
                    }
                    return;
                }

                //Get login state. If result = Logon, provide target extension X.X.X.X
                CClientEngineClientIF.GetCALoginStateForBasicModeChat(chatPartyExtNumber, iPBXAscID);

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("OpenChatSession: " + ex.Message);

                if (strOutlookChatExt.Equals(chatPartyExtNumber))
                    strOutlookChatExt = string.Empty;
            }
        }
        #endregion

        #region Instance for chat controller 



        /// <summary>
        /// Create intance for chat module 
        /// </summary>
        public void StartChatEngine()
        {
            try
            {
                // The controller is created and wired only once; the two delegates let it start
                // calls through this screen and report conference-port results back.
                if (m_ChatController == null)
                {
                    m_ChatController = new CA.Chat.CCAChatController();

                    //SetupNewCall delegate event
                    m_ChatController.Register_SetDialBoxNumberDelegate(SetDialBoxNumber);

                    //CheckConferencePort delegate event
                    m_ChatController.Register_CheckConferencePortDelegate(CheckConferencePortResult);
                }

                // Runs on every call, including when the controller already existed.
                m_ChatController.RegisterCAIPAddress();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("StartChatEngine: " + ex.Message);
            }
        }

        /// <summary>
        /// Remove intance for chat module 
        /// </summary>
        public void DisposeChatController()
        {
            // After disposal the field is null, so chat methods that test m_ChatController do
            // nothing, and the next StartChatEngine builds a new controller.
            if (m_ChatController != null)
            {
                m_ChatController.Dispose();
                m_ChatController = null;
            }
        }
        #endregion

        /// <summary>
        /// Get CA ipaddress and connect to target for establish a chat connection. (owner)
        /// </summary>
        /// <param name="result"></param>
        public void GetIPAddressSuccess(GetCAIPAddress result)
        {
            // Does nothing when the chat engine has not been started. The own server's IP and PBX
            // port are the defaults.
            if (m_ChatController != null)
            {
                //Own server PBX
                string strIPAddress = CDataBuffer.strIP;
                bool boIsOwnServer = true;
                int iPort = CDataBuffer.intPBXPort;

                // Uses another server's IP, and its port through the ref argument, only when the
                // party is on another PBX and the client is logged in to the network.
                if (result.ascId != CDataBuffer.OwnServerAscId &&
                    CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin == true)
                {
                    strIPAddress = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(result.ascId, ref iPort);
                    boIsOwnServer = false;
                }

                StringBuilder strMainTempMessage;

                // Callback membership is captured before the extension is removed from the list,
                // so the check below still knows this was a callback once the list no longer holds
                // it.
                bool bCallBack = CDataBuffer.ChatCallBackExtensionList.Contains(result.targetCallNo);
                //because block target login has remove the callback extension
                if (CDataBuffer.ChatCallBackExtensionList.Contains(result.targetCallNo))
                {
                    CDataBuffer.ChatCallBackExtensionList.Remove(result.targetCallNo);
                }

                string ctt_temp = result.targetCallNo;

                // This limit check applies only to callbacks. When the session limit is reached, a
                // warning shows the party's name, number and a login prompt, and the chat is
                // abandoned.
                if (bCallBack && m_ChatController.IsMaxChatSessionReach())
                {
                    strMainTempMessage = new StringBuilder();
                    strMainTempMessage.Append(CContactName.GetInstance.GetContactNameInPriority(ctt_temp, CContactName.PriorityType.Chat, strIPAddress, iPort));
                    strMainTempMessage.Append("\n");
                    strMainTempMessage.Append(ctt_temp);
                    strMainTempMessage.Append("\n");
                    strMainTempMessage.Append(CConstant.GetInstance.CHAT_MBX_LOGINNOW);

                    CMessageBox cmb;
                    cmb = new CMessageBox();
                    cmb.showMsg(strMainTempMessage.ToString(),
                                           CMessageBox.buttontype.OK,
                                           CConstant.GetInstance.CHAT_LBL_CHATCALLBACK,
                                           CMessageBox.iconType.Warning);

                    // The message box is closed and disposed once showMsg returns.
                    cmb.Close();
                    cmb.Dispose();
                    cmb = null;

                    if (strOutlookChatExt.Equals(ctt_temp))
                        strOutlookChatExt = string.Empty;

                    return;
                }

                DataRow ownRow = null;

                //Find PBX ASCID by table ComContact (Interoperability self only;so the value PBX is 1) 
                ownRow = SelectOwnOrNetworkComContact(ctt_temp, result.ascId);
                // When there is no contact row, the chat opens without the availability check.
                if (ownRow != null)
                {
                    bool blAvailable = true;
                    // bool.TryParse sets blAvailable to false when the text is not "True" or
                    // "False" (case ignored), so the starting true is overwritten and a missing or
                    // odd value counts as chat disabled.
                    bool.TryParse(ownRow["blChatAvailable"].ToString(), out blAvailable);
                    if (!blAvailable)
                    {
                        string noAddBlockMsg = string.Empty;
                        noAddBlockMsg += CConstant.GetInstance.ES_EXTENSION;
                        noAddBlockMsg += ctt_temp;
                        noAddBlockMsg += CConstant.GetInstance.CHAT_MBX_CHATDISABLECBCANCEL;

                        CMessageBox cmb;
                        cmb = new CMessageBox();
                        cmb.showMsg(noAddBlockMsg,
                                               CMessageBox.buttontype.OK,
                                               CConstant.GetInstance.CHAT_LBL_CHATCALLBACK,
                                               CMessageBox.iconType.Warning);

                        cmb.Close();
                        cmb.Dispose();
                        cmb = null;

                        if (strOutlookChatExt.Equals(ctt_temp))
                            strOutlookChatExt = string.Empty;

                        return;
                    }
                }

                //ChatCallBack
                m_ChatController.OpenNewChatSession(result.targetCallNo, result.ipAddress, result.port, boIsOwnServer, strIPAddress, iPort);
            }
        }

        /// <summary>
        /// Handle the result of the IP address request for a chat party
        /// </summary>
        /// <param name="result"></param>
        public void Chat_GetIPAddressReturn(GetCAIPAddress result)
        {
            // Success goes on to GetIPAddressSuccess. On failure, the error is shown only when the
            // party is not a pending callback, so callbacks fail silently.
            if (result.reqResult == RequestCommonResult.SUCCESS)
            {
                GetIPAddressSuccess(result);
            }
            else
            {
                if (!CDataBuffer.ChatCallBackExtensionList.Contains(result.targetCallNo))
                {
                    CA.Chat.CChatErrorMessageHandle.DisplayChatErrorMessage(CA.Chat.ErrorMessageType.FailToConnectParty);
                }

                if (strOutlookChatExt.Equals(result.targetCallNo))
                    strOutlookChatExt = string.Empty;
            }
        }
        /// <summary>
        /// This function is made for CCAChatController , to make a call for chatting
        /// Must be registed in StartChatEngine()->register(CCAChatController)
        /// </summary>
        /// <param name="dialingNumber"></param>
        /// <param name="bPBXAccessCode"></param>
        /// <param name="pbxAccessCode"></param>
        public void SetDialBoxNumber(String dialingNumber, bool bPBXAccessCode, string pbxAccessCode)
        {
            String tempNumber = string.Empty;
            // With an access code, the dial string is the outside-line feature prefix, then the
            // access code, then the number: for prefix P, code A and number N it is PAN. Without
            // one, it is just the number.
            if (bPBXAccessCode)
            {
                tempNumber = GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(CEnum.FeatureID.FeatureID_OutsideLinePrefix) + pbxAccessCode ;
            }
            tempNumber += dialingNumber;
            // When SetupNewCall accepts the string, the dial box is cleared. Otherwise the full
            // string goes to AutoTransferOrConfByOffhook on the own server, and the dial box shows
            // the bare number without prefix. In both cases the dialed history is updated
            // afterwards.
            if (SetupNewCall(tempNumber))
            {
                cbDialBox.Text = string.Empty;
            }
            else
            {
                AutoTransferOrConfByOffhook(tempNumber, true, false, false, string.Empty, CDataBuffer.OwnServerAscId);
                cbDialBox.Text = dialingNumber;
            }

            UpdateDialledHistory();
        }

        #region ClientEngineUI_Report
        #region Chapter - Get Login State

        /// <summary>
        /// Get current select extension login state is login or not
        /// </summary>
        /// <returns></returns>
        public void Chat_GetLoginState(List<CALoginState> list, int serverType)
        {
            //target not login
            if (list == null || list.Count < 1 || list[0].kmeCaType == ExtensionStatus.LOGOUT)
            {
                // A null or empty list ends the request with no message and leaves
                // strOutlookChatExt unchanged. Only the first entry is examined, and any status
                // other than LOGOUT skips this block and goes to the IP address request using
                // serverType as the PBX id.
                if (list == null || list.Count < 1)
                    return;

                if (list[0].kmeCaType == ExtensionStatus.LOGOUT)
                {
                    // A logged-out party's state is recorded through SingleLoginState; a callback
                    // party then gets no error popup.
                    SingleLoginState(list[0].kmeExtNumber, list[0].kmeCaType, serverType);
                }

                if (!CDataBuffer.ChatCallBackExtensionList.Contains(list[0].kmeExtNumber))
                {
                    CA.Chat.CChatErrorMessageHandle.DisplayChatErrorMessage(CA.Chat.ErrorMessageType.PartyNotLogon);
                }

                if (strOutlookChatExt.Equals(list[0].kmeExtNumber))
                    strOutlookChatExt = string.Empty;

                return;
            }

            //Success , Get ip address immediately
            CClientEngineClientIF.GetCAIPAddress(list[0].kmeExtNumber, serverType);
        }

        #endregion

        #region Chapter - Get Party Login / Logout Status

        /// <summary>
        /// Update class datatable record then call to chat window check status change from login to logout
        /// </summary>
        /// <param name="strExtNum"></param>
        public void Chat_PartyLoginLogoutCA(string strExtNum, int serverType, ExtensionStatus extensionStatus)
        {
            // serverType is compared with OwnServerAscId, so it holds a PBX id here, and a remote
            // server is resolved only with network login. Any status other than LogOnCA passes
            // true to DisableOrEnableSendButton; LogOnCA goes to PartyLoginLogoutCA.
            if (m_ChatController != null)
            {
                //Own server PBX
                string strIPAddress = CDataBuffer.strIP;
                bool boIsOwnServer = true;

                if (serverType != CDataBuffer.OwnServerAscId &&
                    CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin == true)
                {
                    strIPAddress = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(serverType);
                    boIsOwnServer = false;
                }

                if (extensionStatus != ExtensionStatus.LogOnCA)
                {
                    m_ChatController.DisableOrEnableSendButton(strExtNum, boIsOwnServer, strIPAddress, true);
                }
                else
                {
                    m_ChatController.PartyLoginLogoutCA(strExtNum, boIsOwnServer, strIPAddress);
                }
            }
        }

        #endregion

        #region Chapter - Close All Chat Window

        /// <summary>
        /// Close all open chat session when close main screen
        /// </summary>
        public void Chat_CloseAllOpeningChatSession()
        {
            // Does nothing when the chat engine was never started or has been disposed.
            if (m_ChatController != null)
            {
                m_ChatController.CloseAllOpeningForm();
            }
        }
        #endregion
        #endregion

        #region Conference Port
        /// <summary>
        /// Check party conference port
        /// </summary>
        /// <param name="result"></param>
        public void CheckConferencePortRequest(GetCAIPAddress result)
        {
            //Own server PBX
            string strIPAddress = CDataBuffer.strIP;
            bool boIsOwnServer = true;

            // Any ascId above 1, together with network login, selects that PBX's server IP.
            if (result.ascId > 1 && CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
            {
                strIPAddress = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(result.ascId);
                boIsOwnServer = false;
            }

            // m_ChatController is used without a null check, so StartChatEngine must have run
            // before this is called.
            m_ChatController.SendConferencePortRequest(result.targetCallNo, result.ipAddress, result.port, boIsOwnServer, strIPAddress);
        }
        #endregion
    }
}
