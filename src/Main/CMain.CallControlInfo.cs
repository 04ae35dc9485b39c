/*
 * Handles client-engine responses and PBX events on the main form, and keeps the per-call control
 * windows in step with the call tables. Active and incoming calls each have a window stored under
 * their call ID in htActiveCalls and htIncomingCalls. The UpdateCallControlInfo overloads look
 * that ID up in CClsCallControl.dtblActiveCall or dtblIncomingCall: they update and show the
 * window while the row exists, and close, dispose and remove it once the row is gone. A newly
 * created window is marked in strShow so it is positioned once through GetWindowPosition.
 * GetWindowPosition cascades from the window named by CDataBuffer.strLastCallID, or falls back to
 * the position last recorded by SaveLastLocation. When the own server's LAN drops, the disconnect
 * handler tears down integrations and starts the reconnection timer.
 */
namespace CA.Main
{
    using ClientEngine.Controller;
    using ClientEngine.DataStructure;
    using CA.CallControl;
    using CA.CAConsole;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using CA.DataBase;
    using CA.Login;
    using Components.CCustomItems;
    using Components.CForm;
    using MultipleWindowPrompt;
    using static ClientEngine.DataStructure.CDataStructCallControl;
    using ClientDataStructure = ClientEngine.DataStructure;
    using System.Reflection.Emit;
    using CA.TextMemo;
    using System.Media;
    using CA.Chat;
    using System.Collections.Generic;
    using static ClientEngine.DataStructure.CDataStrucPBXEvent;
    using static ClientEngine.DataStructure.CDataStrucCallStatusEvent;
    using static ClientEngine.DataStructure.CDataStrucMain;
    using static ClientEngine.DataStructure.CDataStrucICDGroup;

    public partial class CMain : CABaseForm
	{
        /// <summary>
        /// Stores the agent login list in CDataBuffer only on SUCCESS, so a failed request leaves
        /// the previous list in place. The acquisition step below is reported whatever the result.
        /// </summary>
        public void Response_GetAgentLoginStatus(CDataStrucICDGroup.GetAgentLoginStatus result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS)
            {
                CDataBuffer.lstAgentLoginStatus = result.listAgentLoginStatus;
            }

            // Only while PBX information is being acquired is the result passed to the progress
            // bar as the GetSystemInformation step, whether it succeeded or failed. When
            // AcquisitionResultHandle returns false, the whole acquisition is abandoned through
            // CAProgressingBar_acquiredFail.
            if (this.boAcquisitionPBXInfo)
            {
                bool boAcqResult = false;
                boAcqResult = this.CAProgressingBar.AcquisitionResultHandle(CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                if (!boAcqResult)
                {
                    CAProgressingBar_acquiredFail();
                }
            }
        }

        /// <summary>
        /// Group call reports are forwarded only when the supervisor window exists; otherwise the
        /// event is dropped and nothing is kept for later.
        /// </summary>
        public void ICDGroupReportEvent_Event(CDataStrucPBXEvent.ICDGroupReportEvent result)
        {
            if (this.mySupervisor != null)
            {
                mySupervisor.UpdateGroupCallReport(result);
            }
        }

        /// <summary>
        /// Handles a LAN disconnect for any server. A server other than the own one is handed to
        /// myCA. A disconnect of the own server either ends acquisition as failed or starts the
        /// reconnection cycle, unless one of the early returns below applies.
        /// </summary>
        public void LANDisconnectedEvent_Event(CDataStrucPBXEvent.LANDisconnectedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[Main] LANDisconnectedEvent_Event - Received for ServerType = " + result.ascId.ToString());
            if (result.ascId != CDataBuffer.OwnServerAscId)
            {
                // The second argument is true only while the own main server has not itself been
                // flagged as disconnected.
                myCA.NetworkServer_LanDisconnectedEvent(result.ascId, !bIsMainServerLanDisconnected);
            }
            else
            {
                if (bByPassLANDisconnEvent)
                {
                    //to prevent server shutdown for some second due to update of CA version.
                    return;
                }
                // On a server restart the bypass flag is raised after the check above, so this
                // event is still handled but later own-server disconnect events return early. This
                // method never clears the flag.
                if (bIsCAServerRestart)
                {
                    bByPassLANDisconnEvent = true;
                }
                // No reconnection starts while the first-setting or login screen is visible, or
                // after the CA has been closed. In those cases no flag is changed.
                if ((CAFirstSetting != null) && CAFirstSetting.Visible)
                {
                    return;
                }
                if ((CALogin != null) && CALogin.Visible)
                {
                    return;
                }
                if (bIsCAClosed)
                {
                    return;
                }

                // From here the disconnect is treated as real. The flags, the client engine's
                // acquisition state and bIsload are set before any window or integration is
                // touched, so they hold even if the teardown below throws.
                bIsLANReconnectionStarted = true;
                bIsMainServerLanDisconnected = true;

                CClientEngineClientIF.IsAcquisitionState = true;
                LoggerIF.CDebugLog.writeInfo("[LANDisconnectedEvent_Event] CClientEngineClientIF.IsAcquisitionState = true, with ServerType=" + result.ascId.ToString());

                CMain.bIsload = false;
                try
                {
                    //To remove and dispose the progress bar dialog box if it has been created before
                    if ((CScreen.ProgressBarDialog != null) && (!CScreen.ProgressBarDialog.IsDisposed))
                    {
                        CScreen.ProgressBarDialog.Close();
                        CScreen.ProgressBarDialog.Dispose();
                    }
                    CScreen.ProgressBarDialog = null;

                    // A disconnect during initial PBX acquisition does not reconnect. The
                    // reconnection flags set above are reset, the network server is disconnected,
                    // the login form shows the connection status and the acquisition is failed.
                    if (boAcquisitionPBXInfo)
                    {
                        BIsLanConnected = false;
                        bIsLANReconnectionStarted = false;
                        CDataBuffer.NetworkReconnection = false;
                        DisconnectNetworkServer(true);
                        this.CALogin.setConnectionStatus(true);
                        CAProgressingBar_acquiredFail();
                    }
                    else
                    {
                        // Outside acquisition, reconnection starts only when the CA window or its
                        // tray icon is visible and the progress bar is not showing.
                        // DisconnectNetworkServer(true) below runs in every case of this branch,
                        // after any reconnection setup.
                        if (this.myCA != null)
                        {
                            if ((this.myCA.Visible) || (this.newNotifyIcon != null && this.newNotifyIcon.Visible))
                            {
                                if ((this.CAProgressingBar != null) && (!this.CAProgressingBar.Visible))
                                {
                                    // The login extension and IP are read back from row 1 of
                                    // db_appInfo and given to the login form before the
                                    // reconnection starts.
                                    CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);
                                    string strCAExtNumber = CWrapManager.Get("L_Login_Ext").ToString();
                                    string strCAIPAddress = CWrapManager.Get("L_Login_IP").ToString();
                                    this.CALogin.setCAExtNumber(strCAExtNumber);
                                    this.CALogin.setCAIPAddress(strCAIPAddress);

                                    // Each CRM integration is disposed and its reference nulled
                                    // before reconnecting; one that is already null is skipped.
                                    if (m_CATspCRM != null)
                                    {
                                        m_CATspCRM.Dispose();
                                        m_CATspCRM = null;
                                    }
                                    if (this.outlookAddin != null)
                                    {
                                        this.DisconnectOutlookEvents();
                                        this.outlookAddin = null;
                                        LoggerIF.CDebugLog.writeInfo("[CMain - LANDisconnectedEvent] Outlook CRM is disconnected.");
                                    }
                                    if (thirdPartyCRM != null)
                                    {
                                        thirdPartyCRM.Dispose();
                                        thirdPartyCRM = null;
                                    }
                                    // Removing a newly created delegate detaches any handler that
                                    // targets this same instance method, because delegate equality
                                    // compares target and method.
                                    if (m_DelThirdPartyCRM_Dispose != null)
                                        m_DelThirdPartyCRM_Dispose -= new Delegate_ThirdPartyCRM_Dispose(this.ThirdPartyCRM_Dispose);
                                    if (m_DelThirdPartyCRM_MakeCall != null)
                                        m_DelThirdPartyCRM_MakeCall -= new Delegate_ThirdPartyCRM_MakeCall(this.ThirdPartyCRM_MakeCall);

                                    // Chat callback extensions are cleared first. The reconnection
                                    // timer is then started with ReconInterval before the login
                                    // form begins its reconnection.
                                    CDataBuffer.ChatCallBackExtensionList.Clear();
                                    this.CALogin.setConnectionStatus(true);

                                    LoggerIF.CDebugLog.writeInfo("[LANDisconnectedEvent_Event] Start Reconnection Timer");
                                    BufferTimer_Start(ReconInterval);
                                    this.CALogin.ReconnectionEvent();
                                }
                            }
                        }
                        DisconnectNetworkServer(true);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the disconnect and acquisition flags set above
                    // stay as they are.
                    LoggerIF.CErrorLog.writeError("[CMain-LANDisconnectedEvent_Event]" + ex.Message.ToString());
                }
            }  //end else
        }


        /// <summary>
        /// Passes the same login-state change to single-login handling, then chat party handling,
        /// then conference party handling; myCA must not be null here.
        /// </summary>
        public void CALoginStateEvent_Event(CDataStrucPBXEvent.CALoginStateEvent result)
        {
            this.myCA.SingleLoginState(result.extensionNo, result.caType, result.ascId);
            this.myCA.Chat_PartyLoginLogoutCA(result.extensionNo, result.ascId, result.caType);
            this.ConfPartyLoginLogoutCA(result.extensionNo, result.ascId);
        }

        /// <summary>
        /// Removes a call from the long distance table when present, logging the stored phone
        /// number and the remaining count. An unknown or repeated ID does nothing.
        /// </summary>
        public static void UpdateLongDistanceCall(string strCallID)
        {
            if (htLongDistanceCall.Count > 0 &&  htLongDistanceCall.ContainsKey(strCallID))
            {
                LoggerIF.CDebugLog.writeInfo(string.Format("====[REMOVE] LongDistance callID={0}, phoneNumber={1}====", strCallID, htLongDistanceCall[strCallID]));
                htLongDistanceCall.Remove(strCallID);
                LoggerIF.CDebugLog.writeInfo(string.Format("====[REMAINING] LongDistance count=({0})====", htLongDistanceCall.Count.ToString()));
            }
        }

        /// <summary>
        ///  Update the control window for the call. Display the window if it's an active call
        /// </summary>
        /// <param name="strCallID">Call ID for the exists call</param>
        public void UpdateCallControlInfo(string strCallID, bool bGetConnected)
        {
            // Delegates with b2WayRec set to false.
            UpdateCallControlInfo(strCallID, bGetConnected, false);
        }

        /// <summary>
        /// Looks the call ID up by primary key in dtblActiveCall. When the row is gone, the window
        /// for that ID is torn down. When the row exists and its state is not OffHook, a show flag
        /// is derived from dcIsShow and the voice mail and conference rules. A true flag creates
        /// the window if needed, updates it, positions a new one and shows it. UpdateRetrieveButton
        /// runs afterwards on both paths; an exception is logged and skips it.
        /// </summary>
        public void UpdateCallControlInfo(string strCallID, bool bGetConnected, bool b2WayRec)
        {
            Point WindowPoint = new Point();//
            try
            {
                DataRow drAC1 = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                if (drAC1 != null)
                {
                    // Rows whose column 1 holds OffHook are skipped completely: no window work and
                    // no call waiting handling.
                    if (!drAC1[1].ToString().Equals("OffHook"))
                    {
                        string strShowFlag = drAC1["dcIsShow"].ToString();
                        // For a voice mail call while bIsCalltoVM is set, the flag is forced to
                        // false and written back into the row, so later updates of the same row
                        // read it as hidden too. An empty flag is left alone.
                        if (CClsCallControl.GetCallControlInstance().IsFromVM(drAC1["dcCallExtension"].ToString()) && CDataBuffer.bIsCalltoVM.Equals(true) && !string.IsNullOrEmpty(strShowFlag))
                        {
                            strShowFlag = "false";
                            drAC1["dcIsShow"] = strShowFlag;
                        }

                        // An empty dcConfGroupNo means no conference, and a non-zero group is a CA
                        // member. The else below belongs to the inner if, so it handles group 0,
                        // the outside party, which is hidden once the conference ended
                        // unexpectedly. For example, group 3 in a STARTED conference with
                        // IsShowConfFailed false and a row state of COBusy gives False.
                        if (!string.IsNullOrEmpty(drAC1["dcConfGroupNo"].ToString()))  //if in Confcal
                            if (!drAC1["dcConfGroupNo"].ToString().Equals("0"))  //For CA User
                            {
                                bool isShowConfCallFail = CDataBuffer.m_ConferenceData.IsShowConfFailed;
                                // In a conference that is not STARTED, the flag taken from the row
                                // is kept unchanged.
                                if (CDataBuffer.m_ConferenceData.ConferenceStatus == CA.DataAccess.clsConferenceData.CONFSTATUS.STARTED)
                                {
                                    // In a started conference the window is hidden for a NotValid
                                    // or COBusy member, or when the conference call did not
                                    // succeed. This applies only when the failure is not meant to
                                    // be shown; when IsShowConfFailed is set, the window is always
                                    // shown.
                                    if (!isShowConfCallFail && (drAC1[1].ToString().Equals("NotValid") || drAC1[1].ToString().Equals("COBusy") || (CDataBuffer.m_ConferenceData.IsConfCallSucceed == false)))
                                    {
                                        strShowFlag = "False";
                                    }
                                    else
                                    {
                                        strShowFlag = "True";
                                    }
                                }
                            }
                            else //For Outside Party
                                if (CDataBuffer.m_ConferenceData.IsConfCallEndUnexpected == true)
                                {
                                    strShowFlag = "False";
                                }

                        // An empty flag means no window. A non-empty flag must parse as a boolean
                        // in any letter case, since both True and false are written above.
                        if (!string.IsNullOrEmpty(strShowFlag) && bool.Parse(strShowFlag))
                        {
                            //No new CallControl window for the active call if that already exists.
                            if (htActiveCalls.ContainsKey(strCallID) == false && CDataBuffer.bTrasferOnGoing == false)
                            {
                                // A new window takes the pending contact type from GlobalData,
                                // which is then cleared so it applies to this window only. Setting
                                // strShow marks the window for one-time positioning further down.
                                CCallControl CCControl_AC = new CCallControl(strCallID, this);
                                CCallControl.strCAContactType = GlobalData.CData.strContactType.ToString();
                                GlobalData.CData.strContactType = string.Empty;

                                CCControl_AC.outlookNameObtain += new EventHandler<EventArgs<string, string>>(outlookNameObtain);
                                htActiveCalls.Add(strCallID, CCControl_AC);
                                strShow = strCallID;

                                // The console gets a new row only when the window is created; it
                                // is updated on every later pass.
                                if (myConsole != null)
                                {
                                    myConsole.AddNewCallRow(CClsCallControl.dtblActiveCall.Rows.Find(strCallID));
                                }
                            }
                            
                            // While a transfer is ongoing, neither the window nor the console row
                            // is updated, and no window is created for a new call ID.
                            if (CDataBuffer.bTrasferOnGoing == false)// update calleruserfield and callcontrol display text when not in scanrtransfer;
                            {
                                ((CCallControl)htActiveCalls[strCallID]).UpdateCallControlWin(drAC1, true, b2WayRec);

                                if (myConsole != null)
                                {
                                    myConsole.UpdateCallRow(CClsCallControl.dtblActiveCall.Rows.Find(strCallID));
                                    this.UpdateConsoleCallerName(drAC1);

                                    // The conference initiator is refreshed on the console only
                                    // for calls in the Conferenced state.
                                    if (drAC1["dcCallState"].Equals("Conferenced"))
                                        myConsole.UpdateConfInitiator(strCallID, GlobalData.CData.strInitiator);
                                }
                            }

                            // Only a Talking call that is neither a doorphone nor a sensor call
                            // refreshes the split call button.
                            if (drAC1["dcCallState"].ToString().Equals("Talking") && !drAC1["dcCallType"].ToString().Equals("Doorphone") && !drAC1["dcCallType"].ToString().Equals("Sensor"))
                            {
                                this.UpdateSplitCallButton();
                            }
                            
                            /* Update the window position and call type when answering or making a call, ref CMain member SetDoorphoneButton as well*/
                            if ((this.strShow != null) && (this.strShow == strCallID))
                            {
                                //To display the Call Control Window after UnShow if need
                                //Get the location of the CallControl window
                                WindowPoint = this.GetWindowPosition(bGetConnected);

                                //If already get the function key dialog
                                if (myCA.m_FunctionKey != null)
                                {

                                    //Adjust the location for function key dialog
                                    Size CCSize = ((CCallControl)(htActiveCalls[strCallID])).Size;
                                    // The height is replaced by the same fixed value used for
                                    // incoming call windows before the function key dialog adjusts
                                    // the point. The adjustment therefore does not follow the
                                    // window's current height.
                                    CCSize.Height = 668;
                                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref WindowPoint, CCSize);
                                }

                                //Set the new location to the last Show CallControlWindow
                                ((CCallControl)(htActiveCalls[strCallID])).Location = WindowPoint;

                                // Clearing strShow makes positioning happen once per new window,
                                // and later updates leave the location alone. Setting
                                // strLastCallID makes the next new window cascade from this one.
                                this.strShow = null;
                                CDataBuffer.strLastCallID = strCallID;
                            }

                            // Outside the console modes, the window is raised topmost and its
                            // location saved as the last call position. The exception is a voice
                            // mail call while bIsCalltoVM is set, whose window is closed instead.
                            // In console modes nothing is shown from here.
                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial)
                            {
                                if (!CClsCallControl.GetCallControlInstance().IsFromVM(drAC1["dcCallExtension"].ToString()) || !CDataBuffer.bIsCalltoVM.Equals(true))
                                {
                                    // A failure to raise the window is logged, and the location is
                                    // still saved afterwards.
                                    try
                                    {
                                        ((CCallControl)htActiveCalls[strCallID]).ShowActiveTopmost();
                                    }
                                    catch (Exception ex)
                                    {
                                        LoggerIF.CErrorLog.writeError("[CMain-UpdateCallControlInfo]" + ex.Message);
                                    }

                                    Console.WriteLine("CC show=" + DateTime.Now);
                                    SaveLastLocation(((CCallControl)(htActiveCalls[strCallID])).Location.X, ((CCallControl)(htActiveCalls[strCallID])).Location.Y, CEnum.WindowType.Call);
                                }
                                else
                                {
                                    //if CA in Current Call State, close CC window directly
                                    ((CCallControl)(htActiveCalls[strCallID])).CheckHandle();
                                    ((CCallControl)(htActiveCalls[strCallID])).Close();
                                }
                            }
                            // strLastCallID ends up pointing at this call whenever its window is
                            // shown or updated, even when it was not repositioned.
                            if (CDataBuffer.strLastCallID != strCallID)
                                CDataBuffer.strLastCallID = strCallID;
                        }
                        // A pending call waiting request is settled on the next update of any
                        // non-OffHook row. If this row is NotValid, a FAIL response is reported.
                        // The pending ID is cleared either way, without comparing it to this
                        // call's ID.
                        if (!string.IsNullOrEmpty(CDataBuffer.strCWaitCallID))
                        {
                            if (drAC1["dcCallState"].ToString().Equals("NotValid"))
                            {
                                CDataStructCallControl.CallWaiting res = new CDataStructCallControl.CallWaiting();
                                res.reqResult = CDataStrucMain.RequestCommonResult.FAIL;
                                this.Response_CallWaiting(res);
                            }
                            CDataBuffer.strCWaitCallID = string.Empty;
                        }
                    }
                }
                else //DataRow is null <-> The call is cetainly over.
                {
                    // No row means the call is over. The window is closed and disposed and its
                    // entry removed, so a later call with the same ID gets a new window. The
                    // console row and any console voice mail transfer window for the call are
                    // closed as well. Without a window for the ID, nothing happens.
                    if (htActiveCalls.ContainsKey(strCallID))
                    {
                        ((CCallControl)(htActiveCalls[strCallID])).CheckHandle();
                        ((CCallControl)(htActiveCalls[strCallID])).Close();
                        ((CCallControl)(htActiveCalls[strCallID])).Dispose();
                        htActiveCalls.Remove(strCallID);

                        if (myConsole != null)
                        {
                            myConsole.RemoveCallRow(strCallID);

                            CClsCallControl.GetCallControlInstance().CloseConsoleVMTransferWin(strCallID);
                        }
                    }
                }//end else
                this.UpdateRetrieveButton();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-UpdateCallControlInfo]" + ex.ToString());
            }
        }

		/// <summary>
		/// Returns true when any row of dtblBroadCast has the given ID in its BC_CALLID column,
		/// comparing as strings and stopping at the first match. A null or empty table gives false.
		/// </summary>
		private bool BroadcastCheck(string strCallID) 
		{
			bool bRetVal = false;
			
			if (CClsCallControl.dtblBroadCast != null) 
			{
				if (CClsCallControl.dtblBroadCast.Rows.Count > 0) 
				{
					for (int i = 0; i < CClsCallControl.dtblBroadCast.Rows.Count; i++) 
					{
						if (CClsCallControl.dtblBroadCast.Rows[i][CEnum.DTBL_CALLCOL.BC_CALLID].ToString() == strCallID) 
						{
							bRetVal = true;
							break;
						}
					}
				}
			}
 
			return bRetVal;
		}

        /// <summary>
        /// Handles incoming calls, keyed by the connection call ID. A window is created and
        /// registered first if none exists. The row in dtblIncomingCall then decides: present means
        /// update and show or hide the window, absent means close and dispose it. Because creation
        /// happens before the row check, a window made for an ID whose row is already gone is torn
        /// down in the same call.
        /// </summary>
        public void UpdateCallControlInfo(string strConnectionCallID, string strEventCause)
        {
            Point WindowPoint = new Point();//
            CCallControl_IncomingCall CCControl_I=null;

            try
            {
                if (htIncomingCalls.ContainsKey(strConnectionCallID) == false)
                {
                    CCControl_I = new CCallControl_IncomingCall(strConnectionCallID, strEventCause, myCA.m_FunctionKey);

                    // Third-party CRM is told of the call only when all of these hold: the iLink
                    // option in row 1 of db_option parses as true, a CRM object exists, the
                    // calling number is known, the caller ID is not restricted, the call is not a
                    // doorphone or sensor call, and the window has conference group 0. Without the
                    // option row no notification is sent, but the window is still registered.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
                    {
                        bool iLinkMode = false;
                        // TryParse leaves iLinkMode false when the stored value is not a boolean.
                        bool.TryParse(CWrapManager.Get("iLink").ToString(), out iLinkMode);

                        if (thirdPartyCRM != null)
                        {
                            if (iLinkMode)
                            {
                                if (!string.IsNullOrEmpty(CCControl_I.strCallingNum) && !strEventCause.Equals(CDataStrucCallStatusEvent.EventCause.RESTRICTED_CALLER_ID.ToString()) && !CCControl_I.strCallType.Equals(CDataStructCallControl.CallType.Doorphone.ToString()) && !CCControl_I.strCallType.Equals(CDataStructCallControl.CallType.Sensor.ToString()) && CCControl_I.m_ConfGroupID == 0)
                                {
                                    thirdPartyCRM.NotifyIncomingCall(CCControl_I.strCallingNum, CCControl_I.strCallerName);
                                }
                            }
                        }
                    }
                    // The doorphone delegate lets the window call SetDoorphoneButton with its call
                    // ID. strShow marks this window for one-time positioning in the popup branch.
                    CCControl_I.Register_SetDoorButtonDelegate(new CCallControl_IncomingCall.SetDoorButton_Event(SetDoorphoneButton));
                    htIncomingCalls.Add(strConnectionCallID, CCControl_I);
                    CCControl_I.outlookNameObtain += new EventHandler<EventArgs<string, string>>(outlookNameObtain);
                    CCControl_I.EnableDoorPhone();
                    strShow = strConnectionCallID;
                }

                DataRow drI = CClsCallControl.dtblIncomingCall.Rows.Find(strConnectionCallID); //drI != null: dr has been changed, so Update. drI == null: dr is dead, so dispose yourself

                if (drI != null)
                {
                    // Console modes never position or pop up the incoming window here; they only
                    // bring the main form forward and feed the console. Other modes pop up the
                    // window when CallCtrlPopUpEnable is set and Call_PopUp in row 0 of dtblOption
                    // is 1. Otherwise they hide it and show a balloon.
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                    {
                        // With the popup enabled in both places, a main form that sits in the tray
                        // is shown again and the tray icon hidden. The redraw timer is then
                        // stopped once the icon is no longer visible.
                        if (newNotifyIcon.Visible && GlobalData.CData.iCallPopup != 0 && CDataBuffer.CallCtrlPopUpEnable)
                        {
                            base.Visible = true;
                            newNotifyIcon.Visible = false;
                        }

                        if (timerRedrawNotIcon != null && timerRedrawNotIcon.Enabled && !newNotifyIcon.Visible)
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain] UpdateCallControlInfo : newNotifyIcon = " + newNotifyIcon.Visible.ToString());
                            LoggerIF.CDebugLog.writeInfo("[CMain] UpdateCallControlInfo : timerRedrawNotIcon.Stop");
                            timerRedrawNotIcon.Stop();
                        }

                        // Restore the minimized window when the call popup is enabled
                        if (CDataBuffer.CallCtrlPopUpEnable)
                        {
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                            {
                                if (this.WindowState == FormWindowState.Minimized && GlobalData.CData.iCallPopup != 0)
                                {
                                    RestoreWindowState();
                                }
                            }
                            else if (this.WindowState == FormWindowState.Minimized)
                            {
                                RestoreWindowState();
                            }
                        }

                        if (myConsole != null)
                        {
                            // A console row is added only for a call with dcConfGroupNo 0, or with
                            // a non-zero group other than the conference initiator's group. With
                            // InitiatorGroupNo 5, a row in group 5 gets no console row while group
                            // 7 does. An empty group gets none, and a non-numeric group throws in
                            // Convert.ToInt32 and ends in the catch below.
                            if ((!string.IsNullOrEmpty(drI["dcConfGroupNo"].ToString()) && drI["dcConfGroupNo"].ToString().Equals("0"))
                                || (!string.IsNullOrEmpty(drI["dcConfGroupNo"].ToString()) && !drI["dcConfGroupNo"].ToString().Equals("0") && CDataBuffer.m_ConferenceData.InitiatorGroupNo != Convert.ToInt32(drI["dcConfGroupNo"].ToString())))
                            {
                                //For CA User, if New Conf CA Member, need to Add to Console to keep it updated.

                                DataRow drConsore = null;
                                // Each console call gets its own fresh copy from convertDataRow,
                                // shaped like an active call row and marked as ringing. The copy
                                // is never added to dtblActiveCall, and CancelEdit is called on it
                                // after each use.
                                drConsore = this.convertDataRow(drI);
                                myConsole.AddNewCallRow(drConsore, strEventCause);
                                drConsore.CancelEdit();

                                drConsore = this.convertDataRow(drI);
                                myConsole.UpdateCallRow(drConsore, strEventCause);
                                drConsore.CancelEdit(); 

                                drConsore = this.convertDataRow(drI);
                                this.UpdateConsoleCallerName(drConsore);
                                drConsore.CancelEdit();

                            }
                        }
                    }
                    else  //Current Call, OW Mode
                        if (CDataBuffer.CallCtrlPopUpEnable && (Int32)CDataBuffer.dtblOption.Rows[0]["Call_PopUp"] == 1)
                        {
                            // Positioning runs once for a newly created window. A restricted
                            // caller ID or a single incoming call passes true, which makes
                            // GetWindowPosition skip cascading and return the last saved call
                            // position. With several incoming calls, the window cascades from the
                            // last call window.
                            if ((strShow != null) && (strShow == strConnectionCallID))
                            {
                                if (strEventCause.Equals(CDataStrucCallStatusEvent.EventCause.RESTRICTED_CALLER_ID.ToString()))
                                    WindowPoint = this.GetWindowPosition(true);
                                else if (htIncomingCalls.Count.Equals(1))
                                {
                                    WindowPoint = this.GetWindowPosition(true);
                                }
                                else
                                {
                                    WindowPoint = this.GetWindowPosition(false);
                                }

                            
                                //If already get the function key dialog
                                if (myCA.m_FunctionKey != null)
                                {

                                    //Adjust the location for function key dialog
                                    Size CCSize = ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Size;
                                    CCSize.Height = 668;//setting size height to default, to remain Call Control window in center postion
                                    myCA.m_FunctionKey.AdjustPositionForFunctionKey(ref WindowPoint, CCSize);
                                }

                                ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Location = WindowPoint;
                                // strShow is cleared so later updates keep the window where it is,
                                // and strLastCallID makes the next window cascade from this one.
                                this.strShow = null;
                                CDataBuffer.strLastCallID = strConnectionCallID;
                            }	

                            // When no form of this application is active, the window is shown
                            // without taking focus; otherwise it is made topmost, shown and
                            // focused. In both cases, a conference call whose group equals the
                            // conference initiator's group is hidden instead.
                            if (Form.ActiveForm == null)
                            {
                                if (!string.IsNullOrEmpty(drI["dcConfGroupNo"].ToString()) && (!drI["dcConfGroupNo"].ToString().Equals("0")) && CDataBuffer.m_ConferenceData.InitiatorGroupNo == Convert.ToInt32(drI["dcConfGroupNo"].ToString()))
                                {
                                    //Conference call which also show popup by other group , no need show popup
                                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Hide();
                                }
                                else
                                {
                                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).ShowInactiveTopmost();
                                }
                            }

                            //to prevent that first activity of the new CA was closed after reconnection and causing Transaction to activate
                            //other program which is not active at the moment.
                            else
                            {
                                if (!string.IsNullOrEmpty(drI["dcConfGroupNo"].ToString()) && (!drI["dcConfGroupNo"].ToString().Equals("0")) && CDataBuffer.m_ConferenceData.InitiatorGroupNo == Convert.ToInt32(drI["dcConfGroupNo"].ToString()))
                                {
                                    //Conference call which also show popup by other group , no need show popup
                                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Hide();
                                }
                                else
                                {
                                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).TopMost = true;
                                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Show();
                                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Focus();
                                }
                            }

                            // The shown window's location becomes the last call position, which
                            // GetWindowPosition uses as its fallback.
                            SaveLastLocation(((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Location.X, ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Location.Y, CEnum.WindowType.Call);
                        }
                        else
                        {
                            // With popups off, the window stays hidden and a balloon is shown with
                            // the caller number, the row's call detail and the caller name.
                            // strLastCallID is still moved to this call.
                            CDataBuffer.strLastCallID = strConnectionCallID;
                            ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Hide();
                            CWindowsMediaPlayer.GetPlayerInstance().PopUpBalloon(strConnectionCallID, ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).strCallingNum, drI["dcCallDetail"].ToString(), ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).strCallerName);
                        }

                    // Chat handling is started for the window on every update while the row
                    // exists.
                    if (htIncomingCalls.ContainsKey(strConnectionCallID))
                    {
                        ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).StartChatCondition();
                    }
                }
                else  //dr is null and the call is certainly over.
                {
                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Close();
                    ((CCallControl_IncomingCall)(htIncomingCalls[strConnectionCallID])).Dispose();
                    // The window always exists here because the start of this method creates one
                    // for an unknown ID. Its entry is removed only after Close and Dispose, and
                    // the console row is removed too.
                    htIncomingCalls.Remove(strConnectionCallID);
                    if (myConsole != null)
                    {
                        myConsole.RemoveCallRow(strConnectionCallID);
                    }
                }
            }
            catch (Exception ex)
            {
                // The appended text about an existing ID is logged with every exception caught
                // here, whatever its cause.
                string strMessage = "An incoming call with ID = " + strConnectionCallID + " already exists";
                LoggerIF.CErrorLog.writeError("[CMain-UpdateCallControlInfo] " + ex.ToString() + strMessage);
            }
        }


        /// <summary>
        /// Relays a name found by a call window to the matching console row, passing the two event
        /// values on in order. Nothing happens without a console.
        /// </summary>
        private void outlookNameObtain(object sender, EventArgs<string, string> e)
        {
            if (this.myConsole != null)
            {
                myConsole.UpdateCallName(e.Value1, e.Value2);
            }
        }

        /// <summary>
        /// Builds a detached row with the dtblActiveCall schema from an incoming call row, so the
        /// console can treat it like an active call. The listed extra columns are blanked and the
        /// rest are copied. dcCallState is always Incoming_Ringing, whatever the source row holds.
        /// Columns not set keep their schema defaults, and every copied column must exist in the
        /// source row or the indexer throws.
        /// </summary>
        private DataRow convertDataRow(DataRow dr_ArrCall)
        {
            //Below clear the extraneous fields in convertDataRow
            DataRow drConsole = CClsCallControl.dtblActiveCall.NewRow();
            drConsole["dcIsShow"] = "";
            drConsole["dcCallDirection"] = "";
            drConsole["dcCallMemo"] = "";
            drConsole["dcConfOwnerName"] = "";
            drConsole["dcExtraInfo"] = "";
            drConsole["dcRingEndTime"] = "";
            drConsole["dcTransfer"] = "";
            drConsole["dcTransferDest"] = "";
            drConsole["dcFTrunkGroup"] = "";
                
            drConsole["dcAssociatedDevice"] = dr_ArrCall["dcAssociatedDevice"];
            drConsole["dcCallDetail"] = dr_ArrCall["dcCallDetail"];
            drConsole["dcCallEndTime"] = dr_ArrCall["dcCallEndTime"];
            drConsole["dcCallExtension"] = dr_ArrCall["dcCallExtension"];
            drConsole["dcCallfor"] = dr_ArrCall["dcCallfor"];
            drConsole["dcCallStartTime"] = dr_ArrCall["dcCallStartTime"];
            drConsole["dcCallTrunkUsed"] = dr_ArrCall["dcCallTrunkUsed"];
            drConsole["dcCallType"] = dr_ArrCall["dcCallType"];
            drConsole["dcConfMark"] = dr_ArrCall["dcConfMark"];
            drConsole["dcDDIName"] = dr_ArrCall["dcDDIName"];
            drConsole["dcHistoryStartTime"] = dr_ArrCall["dcHistoryStartTime"];
            drConsole["id"] = dr_ArrCall["id"];
            drConsole["dcOutLookFlag"] = dr_ArrCall["dcOutLookFlag"];
            drConsole["dcLastRedirectDev"] = dr_ArrCall["dcLastRedirectDev"];
            drConsole["dcOutsideCallerName"] = dr_ArrCall["dcOutsideCallerName"];
            drConsole["dcOutLookName"] = dr_ArrCall["dcOutLookName"];
            drConsole["dcPrevCallState"] = dr_ArrCall["dcPrevCallState"];
            drConsole["dcTrunkGroupNo"] = dr_ArrCall["dcTrunkGroupNo"];
                
            drConsole["dcConsultedDeviceName"] = dr_ArrCall["dcConsultedDeviceName"];
            drConsole["dcCallState"] = "Incoming_Ringing";
            drConsole["dcConfGroupNo"] = dr_ArrCall["dcConfGroupNo"];
            drConsole["dcConfGroupName"] = dr_ArrCall["dcConfGroupName"];
                
            return drConsole;
        }

        /// <summary>
        /// Called back by incoming call windows through their doorphone delegate. The doorphone
        /// call ID is recorded only when myCA exists, after its button has been set.
        /// </summary>
        public void SetDoorphoneButton(string strCallID)
        {
            if (this.myCA != null)
            {
                this.myCA.SetDoorphoneButton();
                CDataBuffer.strDoorphoneCallID = strCallID;
            }
        }
                        
        /// <summary>
        /// Chooses the location for the next call window. With bGetConnected false, it looks for
        /// the window named by strLastCallID among incoming, then active, then callback windows. It
        /// returns the cascade position next to the first one found, focusing an active or callback
        /// window on the way. With bGetConnected true, or with no match, it returns ptCallLastPos.
        /// </summary>
        public Point GetWindowPosition(bool bGetConnected)
        {
            Point ptNextWin = new Point();
            Point ptNextWinLoc = new Point();
            Size sNextSize = new Size();
            // These sizes are replaced in every branch that uses them, so they never reach the
            // result.
            sNextSize.Width = 260;
            sNextSize.Height = 632;

            try
            {
                int iCallID = 0;
                // Callback windows are keyed by integer: a last ID of "12" looks up key 12, while
                // a non-numeric ID leaves iCallID at 0.
                Int32.TryParse(CDataBuffer.strLastCallID, out iCallID);

                if (CDataBuffer.strLastCallID != null)
                {
                    if ((htIncomingCalls.ContainsKey(CDataBuffer.strLastCallID) == true) && (bGetConnected == false))
                    {
                        ptNextWin = ((CCallControl_IncomingCall)htIncomingCalls[CDataBuffer.strLastCallID]).Location;
                        sNextSize = ((CCallControl_IncomingCall)htIncomingCalls[CDataBuffer.strLastCallID]).Size;
                        ptNextWinLoc = MultipleWindowPrompt.CGetNextWindowLocation.CGetNextLocation(ptNextWin, sNextSize);
                    }
                    else if ((htActiveCalls.ContainsKey(CDataBuffer.strLastCallID) == true) && (bGetConnected == false))
                    {
                        ((CCallControl)htActiveCalls[CDataBuffer.strLastCallID]).Focus();
                        ptNextWin = ((CCallControl)htActiveCalls[CDataBuffer.strLastCallID]).Location;
                        sNextSize = ((CCallControl)htActiveCalls[CDataBuffer.strLastCallID]).Size;
                        ptNextWinLoc = MultipleWindowPrompt.CGetNextWindowLocation.CGetNextLocation(ptNextWin, sNextSize);
                    }
                    else if (string.IsNullOrEmpty(CDataBuffer.strLastCallID) == false && (htCallBack.ContainsKey(iCallID) == true && (bGetConnected == false)))
                    {
                        ((CCallControl_CallBack)htCallBack[iCallID]).Focus();
                        ptNextWin = ((CCallControl_CallBack)htCallBack[iCallID]).Location;
                        sNextSize = ((CCallControl_CallBack)htCallBack[iCallID]).Size;
                        ptNextWinLoc = MultipleWindowPrompt.CGetNextWindowLocation.CGetNextLocation(ptNextWin, sNextSize);
                    }
                    else
                    {
                        // For example, bGetConnected true fails all three conditions above, so the
                        // result is the saved last call position.
                        ptNextWinLoc = CDataBuffer.ptCallLastPos;
                    }
                }
                else
                {
                    ptNextWinLoc = CDataBuffer.ptCallLastPos;
                }
            }
            catch (Exception ex)
            {
                // After an exception the point is returned unassigned, as (0,0), because each
                // branch assigns it as its last step.
                LoggerIF.CErrorLog.writeError("[CMain-GetWindowPosition(boo)]" + ex.Message.ToString());
            }

            return ptNextWinLoc;
        }

        /// <summary>
        /// Chooses the location for a text memo reminder window. It cascades from the last reminder
        /// window when that window is still open and belongs to another caller. For the same
        /// caller, or with no last reminder, it uses ptTMRLastPos. The result is also stored in
        /// P_BuffLocation, except after an exception, when (0,0) is returned and the buffer is left
        /// as it was.
        /// </summary>
        public Point GetWindowPosition(string strCallingNum)
        {
            Point ptNextWin = new Point();
            Point ptNextWinLoc = new Point();
            Size sNextSize = new Size();
            // These sizes are replaced before use in the cascade branch and are not used
            // elsewhere.
            sNextSize.Width = 400;
            sNextSize.Height = 200;

            try
            {
                if (CDataBuffer.strLastTMRCallerID != null)
                {
                    if (htTxtMemoReminder.ContainsKey(CDataBuffer.strLastTMRCallerID) && !CDataBuffer.strLastTMRCallerID.Equals(strCallingNum))
                    {
                        ptNextWin = ((CTextMemoReminder)htTxtMemoReminder[CDataBuffer.strLastTMRCallerID]).Location;
                        sNextSize = ((CTextMemoReminder)htTxtMemoReminder[CDataBuffer.strLastTMRCallerID]).Size;
                        ptNextWinLoc = MultipleWindowPrompt.CGetNextWindowLocation.CGetNextLocation(ptNextWin, sNextSize);
                    }
                    else
                    {
                        ptNextWinLoc = CDataBuffer.ptTMRLastPos;
                    }
                }
                else
                {
                    ptNextWinLoc = CDataBuffer.ptTMRLastPos;
                }
                CDataBuffer.P_BuffLocation = ptNextWinLoc;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-GetWindowPosition(str)]" + ex.Message.ToString());
            }

            return ptNextWinLoc;
        }

        /// <summary>
        /// Records the last position of a call window or a memo reminder window in CDataBuffer, one
        /// coordinate at a time. Any other window type is ignored.
        /// </summary>
        public static void SaveLastLocation(int iLocX, int iLocY, CEnum.WindowType winType)
        {
            if (winType == CEnum.WindowType.Call)
            {
                CDataBuffer.ptCallLastPos.X = iLocX;
                CDataBuffer.ptCallLastPos.Y = iLocY;
            }
            else if(winType == CEnum.WindowType.MemoReminder)
            {
                CDataBuffer.ptTMRLastPos.X = iLocX;
                CDataBuffer.ptTMRLastPos.Y = iLocY;
            }
        }

        /// <summary>
        /// Copies both saved positions into the four location columns of the given row, logging
        /// each value; the row is not saved here. A failing column stops the remaining assignments,
        /// and the failure is only logged.
        /// </summary>
        private void SaveLastLocation(DataRow drTemp)
        {
            try
            {
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last call window locX: " + CDataBuffer.ptCallLastPos.X.ToString());
                drTemp["CC_X_Location"] = CDataBuffer.ptCallLastPos.X;
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last call window locY: " + CDataBuffer.ptCallLastPos.Y.ToString());
                drTemp["CC_Y_Location"] = CDataBuffer.ptCallLastPos.Y;
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last TMR window locX: " + CDataBuffer.ptTMRLastPos.X.ToString());
                drTemp["TMR_X_Location"] = CDataBuffer.ptTMRLastPos.X;
                LoggerIF.CDebugLog.writeInfo("[Main-Exit] Last TMR window locY: " + CDataBuffer.ptTMRLastPos.Y.ToString());
                drTemp["TMR_Y_Location"] = CDataBuffer.ptTMRLastPos.Y;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain-SaveLastLocation]" + ex.Message.ToString());
            }          
        }
	}

}
