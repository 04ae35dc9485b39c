/*
 * Handles the status events that reach the main contact screen from the client engine: CA login
 * states, absent messages, forward/DND settings, ICD agent states and device line states, each
 * tagged with the association id of the server that sent it. Events for the own server are stored
 * mainly in the shared ContactStatusCtrl singleton. Events for other servers are written into the
 * common-contact DataTable that CBaseNetworkDataInfo keeps for that server. After either,
 * SetupContactStatus refreshes the contact display, and login and absent-message events also go to
 * CheckCAStatusList. While the initial acquisition runs (bIsAcq), several handlers only store
 * state and skip the display refresh; NextAPICall chains the acquisition requests, and
 * UpdateProgressBar advances the progress dialog and rebuilds the contact tables once
 * CounterLoginState is no longer positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CA.Common;
using CA.CallControl;
using CA.Functionlist;
using Components.CDialog;
using CA.Contact;
using ClientEngine.Controller;
using CA.NetworkDataStorage;
using CA.DataBase;
using CEnum = CA.Main.CEnum;
using LineStatus = ClientEngine.DataStructure.CDataStrucMain.LineStatus;
using LocalConnectionState = ClientEngine.DataStructure.CDataStrucMain.LocalConnectionState;
using CA.Login;
using System.Linq;
using Ldap.LdapCommunicationsHelper;

namespace CA.Main
{
    /// <summary>
    /// Class CScreen which extends CForm .
    /// </summary>
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Logins the state.
        /// </summary>
        /// <param name="lstLoginState">State of the LST login.</param>
        /// <param name="ascId">The asc id.</param>
        internal void LoginState(List<ClientEngine.DataStructure.CDataStrucPBXControl.CALoginState> lstLoginState, int ascId)
        {
            // Applies a batch of CA login states, either to the shared status store (own server)
            // or to the network contact table of the sending server. Any exception is caught and
            // logged below, so one bad entry stops the rest of the batch but never reaches the
            // caller.
            try
            {
                // A null batch is ignored. An empty list passes this check but changes nothing,
                // because both loops below simply run zero times.
                if (null == lstLoginState)
                {
                    return;
                }

                // Own-server states go to ContactStatusCtrl. States from any other association id
                // are written into that server's common-contact table instead.
                if (ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                {
                    // During acquisition the whole list is handed over in one call, and no
                    // per-contact display refresh or CheckCAStatusList is done.
                    if (bIsAcq)
                    {
                        // login
                        CA.Common.ContactStatusCtrl.m_singleton.SetCALoginStatus(lstLoginState);
                    }
                    else
                    {
                        // After acquisition, each entry is stored, its contact display is
                        // refreshed and, depending on the mode, the call-control status list is
                        // rechecked.
                        foreach (ClientEngine.DataStructure.CDataStrucPBXControl.CALoginState temp1 in lstLoginState)
                        {
                            CA.Common.ContactStatusCtrl.m_singleton.SetCALoginStatus(temp1.solbetorExtNumber, temp1.solbetorCaType);
                            SetupContactStatus(temp1.solbetorExtNumber, ascId, CEnum.PresenceStatus.LoginLogout);
                            // This reduces to "not personal mode, or server mode". For example,
                            // supervisor mode always passes; personal mode passes only when
                            // boIsServerMode is true.
                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.personal ||
                                (CDataBuffer.CurrentCAMode == CEnum.CAMode.personal && CDataBuffer.boIsServerMode))
                            {
                                CA.CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(temp1.solbetorExtNumber, ascId);
                            }
                        }
                    }
                }
                else
                {
                    // The network contact list is cached per association id. If nothing is cached,
                    // or the cached object is not a DataTable, the whole batch is dropped.
                    DataTable dt = CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.CommonContactList) as DataTable;
                    DataRow dr = null;
                    if (null != dt)
                    {
                        foreach (ClientEngine.DataStructure.CDataStrucPBXControl.CALoginState temp2 in lstLoginState)
                        {
                            // Rows.Find searches the table's primary key, so the table must have
                            // one keyed on the extension number. Otherwise Find throws and the
                            // catch logs it. Extensions with no row are skipped.
                            dr = dt.Rows.Find(temp2.solbetorExtNumber);
                            if (null != dr)
                            {
                                dr["ExtStatus"] = temp2.solbetorCaType;
                                // AcceptChanges commits the new value at once, so the row is not
                                // left in the Modified state for later table updates.
                                dr.AcceptChanges();
                                SetupContactStatus(temp2.solbetorExtNumber, ascId, CEnum.PresenceStatus.LoginLogout);

                                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.personal ||
                                (CDataBuffer.CurrentCAMode == CEnum.CAMode.personal && CDataBuffer.boIsServerMode))
                                {
                                    CA.CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(temp2.solbetorExtNumber, ascId);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Only the exception message is logged; entries after the failing one are not
                // applied.
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen-LoginState]{0}", err.Message));
            }
        }

        /// <summary>
        /// Updates the progress bar.
        /// </summary>
        /// <param name="bIsFail">if set to <c>true</c> [b is fail].</param>
        internal void UpdateProgressBar(bool bIsFail)
        {
            // The flag decides between two paths. With false, all pending API requests are dropped
            // and the progress dialog is finished at once. With true, one acquisition step is
            // counted, and the contact tables are rebuilt when CounterLoginState has run down.
            try
            {
                // if it failed to get the information
                if (!bIsFail)
                {
                    // Pending requests are cleared first so that replies to the abandoned
                    // acquisition chain are no longer processed as progress.
                    CClientEngineClientIF.ClearAllPendingAPIRequest();

                    if (null != ProgressBarDialog)
                    {
                        ProgressBarDialog.Close();
                    }

                    // boUpdateAbsent is cleared here, so the second block below is skipped in this
                    // same call. Both counters get the same negative value, which the later <= 0
                    // test treats as finished.
                    CDataBuffer.boUpdateAbsent = false;
                    CDataBuffer.CounterAbsent = CDataBuffer.CounterLoginState = -123;
                    CCpyPBXList.GetInstance().m_CopyPBX = false;
                    UpdateProgressBarDipose();
                }

                // when cp transfer from NEXTEL to RCS is done, CA should refresh the list for changed 1:2 contact(PC)
                if (CDataBuffer.boUpdateAbsent)
                {
                    // CounterLoginState is only read here. Once it is zero or below, the
                    // acquisition counts as complete and the dialog and tables are finalised;
                    // while it is positive, only the progress step below runs.
                    if (CDataBuffer.CounterLoginState <= 0)
                    {
                        if (null != ProgressBarDialog)
                        {
                            ProgressBarDialog.Close();
                        }

                        UpdateProgressBarDipose();
                        //++++++++++++++++++++++++ add for copy pbx list ++++++++++++++++++++++++
                        if ((CDataBuffer.boIsServerMode) && (CCpyPBXList.GetInstance().m_CopyPBX))
                        {
                            // In server mode with a PBX-list copy pending, every Common contact
                            // row in the Main table is dropped and rebuilt from the server's
                            // common contact list. Without a Main table, only the rebuild runs.
                            if (CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                            {                                      
                                // The enum is concatenated as its name, so the filter matches rows
                                // whose ContactType column holds the text of the Common member.
                                DataRow[] drArr = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select("ContactType = '" + CEnum.CAContactType.Common + "'");
                                
                                // Select returns a separate array, so removing rows from the table
                                // inside this loop does not disturb the enumeration.
                                foreach(DataRow dr in drArr )
                                {
                                    CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Remove(dr);
                                }                       
                            }

                            // The common contacts are loaded back into the Main table from
                            // g_dtServerComContactList, which now holds the server's current list.
                            SetupCommonContactToMasterTable(CDataBuffer.g_dtServerComContactList, "Main");
                        }
                        else
                        {
                            // In every other case, the temporary buffer is written to the database
                            // first. The master table is then cleaned of rows imported from
                            // personal speed dial, with the copy flag passed on.
                            CWrapManager.ContactList(CDataBuffer.TempBuffer, 0,
                                false, false);     //Save Main buffer to database;
                            
                            CleanMasterTableImportFromPersonalSpeedDial(CCpyPBXList.GetInstance().m_CopyPBX);
                        }

                        // Only supervisor mode keeps ICD group data on contacts. Both the Main and
                        // MYList tables are updated before the supervisor count is recomputed.
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                        {
                            //bug 15360
                            UpdateContactMasterTableICDGroup("Main");
                            UpdateContactMasterTableICDGroup("MYList");
                            SupervisorCount();
                        }

                        //TR 32043 - A
                        String strText = this.SearchText;
                        // If the user has a search text entered, the filtered view and the search
                        // grid are rebuilt so that they show the refreshed rows.
                        if (!string.IsNullOrEmpty(strText))
                        {
                            UpdateFilteredContactListView();
                            tbSearchBox_UpdateSearchGridViewMainMenu(null, null);
                        }

                        // The copy flag is cleared after the rebuild, so a later completion does
                        // not remove and reload the common contacts again.
                        CCpyPBXList.GetInstance().m_CopyPBX = false;
                    }

                    // Each counted event moves the bar one step. This also runs in the same call
                    // as the completion above if UpdateProgressBarDipose leaves ProgressBarDialog
                    // set.
                    if (null != ProgressBarDialog)
                    {
                        ProgressBarDialog.UpdateProgressBarStep();
                        // At a value of exactly 200 the bar is reset to 0, so the display cycles
                        // instead of stopping at a fixed end.
                        if (ProgressBarDialog.ProgressBar.Value == 200)
                        {
                            ProgressBarDialog.ProgressBar.Value = 0;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Exceptions are only logged, so a failure during the table rebuild can leave the
                // progress flags as they were.
                LoggerIF.CErrorLog.writeError("[CScreen - UpdateProgressBar] " + err.Message.ToString());
            }
        }

        /// <summary>
        /// Nexts the API call.
        /// </summary>
        /// <param name="currAPI">The curr API.</param>
        internal void NextAPICall(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList currAPI)
        {
            // Sends the next acquisition request after one finishes: absent message is followed by
            // forward/DND, and forward/DND by CA login state. Any other value sends nothing. When
            // a request cannot be sent (the call returns false), the chain stops and
            // UpdateProgressBar(false) ends the progress display.
            switch (currAPI)
            {
                case CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetAbsentMessage:
                    // Forward/DND settings are requested for the own server only.
                    if (!CClientEngineClientIF.GetAllFwdDnd(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
                    {
                        UpdateProgressBar(false);
                    }

                    break;

                case CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetFwdDnd:
                    // CA login state is requested with an empty string argument. The result
                    // arrives later through LoginState.
                    if (!CClientEngineClientIF.GetCALoginState(""))
                    {
                        UpdateProgressBar(false);
                    }

                    break;
            }
        }
        
        /// <summary>
        /// Delegate AbsentMessageResult
        /// </summary>
        /// <param name="strExtNum"></param>
        /// <param name="strAbsentMsg"></param>
        /// <param name="ascId"></param>
        /// <param name="umPresenceNo"></param>
        delegate void Delegate_AbsentMessage(string strExtNum, string strAbsentMsg, int ascId, int umPresenceNo);
        
        /// <summary>
        /// Show Absebt Message
        /// </summary>
        /// <param name="strExtNum"></param>
        /// <param name="strAbsentMsg"></param>
        /// <param name="ascId"></param>
        /// <param name="umPresenceNo"></param>
        internal void AbsentMessage(string strExtNum, string strAbsentMsg, int ascId, int umPresenceNo)
        {
            // Stores an extension's absent message, updates the own status controls when the
            // extension is the user's own, and refreshes the contact display and call-control
            // status. Calls from other threads are queued to the UI thread with BeginInvoke and
            // return at once, so the caller does not wait for the update.
            try
            {
                // The progress step is counted once, on the UI thread: a call from another thread
                // counts it when it runs again there.
                if (CDataBuffer.boUpdateAbsent && !this.InvokeRequired)
                {
                    UpdateProgressBar(true);
                }

                // BeginInvoke queues the call asynchronously. Exceptions raised later on the UI
                // thread are caught by that second call's own catch, not by the caller.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Delegate_AbsentMessage(AbsentMessage), new object[] { strExtNum, strAbsentMsg, ascId, umPresenceNo });
                    return;
                }

                // Own-server messages go to ContactStatusCtrl; messages from other servers are
                // written into the matching network contact row.
                if (ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                {
                    CA.Common.ContactStatusCtrl.m_singleton.SetAbsentMessageStatus(strExtNum, strAbsentMsg);

                    // Only the user's own extension updates the function-list tag, the
                    // absent-message icon, the idle timer and UMPresenceNo.
                    if (strExtNum == CDataBuffer.strExt)
                    {
                        if (bCAsetAutoAbsentMsg)
                        {
                            // The auto-set flag stays true only when the message is exactly 16
                            // characters long and ends with '*'. Any other message, including an
                            // empty one, clears it.
                            if (strAbsentMsg.Length != 16 || strAbsentMsg[15] != '*')
                            {
                                //TR 21140
                                bCAsetAutoAbsentMsg = false;
                            }
                        }

                        // The tag and currAbsentMsg keep the raw text, so an empty message stays
                        // empty there. The replacement with the "available" text below affects
                        // only the icon update.
                        dmFunctionList.Tag = strAbsentMsg;
                        CA.Functionlist.AbsentMessageIcon.currAbsentMsg = strAbsentMsg;

                        // Move this here to fix TR 12898
                        if (bIsAutoAbsentMsgSet)
                        {
                            // The idle timer restarts only when an automatic absent message was in
                            // use and the new message is empty.
                            if (strAbsentMsg == "")
                            {
                                //Start CAUI Idle after Ext has not absent msg
                                //TR 33582 - A
                                IdleTimer.Start();
                            }
                        }

                        // An empty message shows the "available" text on the icon instead of a
                        // blank entry.
                        if (strAbsentMsg == "")
                        {
                            //TR 25525
                            strAbsentMsg = CConstant.GetInstance.FL_AVAILABLE;
                        }

                        //TR 24991 - I
                        UpdateActiveAbsentMsgIcon(strAbsentMsg);

                        // The presence number is stored only for the user's own extension; for
                        // other extensions it is ignored.
                        CDataBuffer.UMPresenceNo = umPresenceNo;
                    }
                }
                else
                {
                    //For PC  change for TR 14303
                    DataRow drCount = SelectOwnOrNetworkComContact(strExtNum, ascId);

                    // A missing row means the contact is not listed for that server, and the
                    // message is dropped. Setting drCount to null after this has no further
                    // effect.
                    if (null != drCount)
                    {
                        drCount["AbsentMsg"] = strAbsentMsg;
                        drCount.AcceptChanges();
                    }

                    drCount = null;
                }               

                // Contact display refresh is skipped during acquisition and in personal mode.
                if (bIsAcq || CDataBuffer.CurrentCAMode == CEnum.CAMode.personal)
                {
                    // Do nothing
                }
                else
                {
                    //For CONTACT mondofy
                   SetupContactStatus(strExtNum, ascId, CEnum.PresenceStatus.AbsentMessage);
                }

                // Same mode rule as in LoginState: the call-control status list is rechecked
                // except in personal mode without server mode.
                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.personal ||
                    (CDataBuffer.CurrentCAMode == CEnum.CAMode.personal && CDataBuffer.boIsServerMode))
                {
                    CA.CallControl.CClsCallControl.GetCallControlInstance().CheckCAStatusList(strExtNum, ascId);
                }                      
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-AbsentMessage] " + err.Message.ToString());
            }
        }

        
        /// <summary>
        /// Forwards the setting.
        /// </summary>
        /// <param name="fwdDnd">The FWD DND.</param>
        /// <param name="ascId">The asc id.</param>
        internal void ForwardSetting(ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd fwdDnd, int ascId)
        {
            // Applies a forward/DND setting: it counts as a progress step during acquisition, is
            // stored for the own server, or is validated into the FwdDND column for another
            // server, and then the contact display is refreshed. Unlike AbsentMessage, this does
            // not check for a call from another thread.
            LoggerIF.CDebugLog.writeInfo("[MAIN] Forward DND setting Change.");          

            try
            {
                // The progress step is counted on every call while boUpdateAbsent is set, on
                // whatever thread the event arrives on.
                if (CDataBuffer.boUpdateAbsent)
                {
                    UpdateProgressBar(true);
                }

                // Own-server settings are stored in ContactStatusCtrl for every extension. Only
                // the user's own extension also updates the local forward/DND panel data.
                if (ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer)
                {
                    CA.Common.ContactStatusCtrl.m_singleton.SetFwdDNDStatus(fwdDnd);

                    //set Main data 
                    if (fwdDnd.extensionNumber == CDataBuffer.strExt)
                    {
                        // All six fields are copied together so that UpdateSelfFwdDND reads one
                        // consistent setting and not a mix of old and new values.
                        currentFwdDNDInfo.extDialNumber = fwdDnd.extFwdDiallingNo;
                        currentFwdDNDInfo.extFwdStatus = fwdDnd.extFwdStatus;
                        currentFwdDNDInfo.extType = fwdDnd.extType;
                        currentFwdDNDInfo.intDialNumber = fwdDnd.intFwdDiallingNo;
                        currentFwdDNDInfo.intFwdStatus = fwdDnd.intFwdStatus;
                        currentFwdDNDInfo.intType = fwdDnd.intType;

                        UpdateSelfFwdDND();
                    }

                   
                }
                else
                {
                    // For a network contact, the FwdDND column holds the result of
                    // FwdDNDValidation and not the raw setting. A missing row drops the event.
                    DataRow drCount = SelectOwnOrNetworkComContact(fwdDnd.extensionNumber,ascId);

                    if (null != drCount)
                    {
                        drCount["FwdDND"] = CA.Common.ContactStatusCtrl.m_singleton.FwdDNDValidation(fwdDnd,ascId);                        

                        drCount.AcceptChanges();
                        drCount = null;
                    }                    
                }

                // As with absent messages, the contact display is not refreshed during acquisition
                // or in personal mode.
                if (bIsAcq || CDataBuffer.CurrentCAMode == CEnum.CAMode.personal)
                {
                    // Do nothing
                }
                else
                {
                    //For CONTACT mondofy
                  SetupContactStatus(fwdDnd.extensionNumber, ascId, CEnum.PresenceStatus.ForwardDND);
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - ForwardSetting] " + err.Message.ToString());
            }
        }

        /// <summary>
        /// Fails the change wrap up status.
        /// </summary>
        private void FailChangeWrapUpStatus()
        {
            // Shows the wrap-up failure dialog with one OK button. ICDGroupCheckStatus calls it
            // when the agent state reported after a wrap-up feature dial does not match the state
            // that was dialled.
            CMessageBox.GetInstances().showMsg("Wrap up Status cannot be changed\n\rCause is one of followings\n\r- Wrap up feature number is not assigned in PBX\n\r- Paired telephone is not PT\n\rPT is not connected with PBX\n\r", CMessageBox.buttontype.OK, "Error Change Wrap Up Status", CMessageBox.iconType.Error);
        }

        /// <summary>
        /// Ics the group update dev line status.
        /// </summary>
        /// <param name="status">The status.</param>
        internal void ICDGroupUpdateDevLineStatus(LineStatus status)
        {
            // Maps the own device line status onto the ICD agent status. While the agent is in
            // Wrap_Up or Not__Ready, an idle line (NoLine) is ignored, so ending a call does not
            // mark the agent Ready.
            if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready)
            {
                if (status.Equals(LineStatus.NoLine))
                    return;
            }

            // NoLine gives Ready. Busy gives Talking unless all-agent status is Not__Ready.
            // Ringing gives Ringing. Any other line status leaves CurrentStatus as it is but still
            // triggers the refresh below.
            if (status.Equals(LineStatus.NoLine))
            {
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
            }
            else if (status.Equals(LineStatus.Busy) && CDataBuffer.AllAgentStatus != CEnum.ICDStatus.Not__Ready)
            {
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Talking;
            }
            else if (status.Equals(LineStatus.Ringing))
            {
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ringing;
            }

            // The ICD status display is refreshed on every path except the early return above.
            ICDGroupStatusChanged();
        }

        /// <summary>
        /// Delegate for UpdateStatus 
        /// </summary>
        /// <param name="result"></param>
        delegate void Delegate_UpdateICDGroupStatus(ClientEngine.DataStructure.CDataStrucPBXEvent.AllAgentLoginStatusEvent result);

        /// <summary>
        /// Ics the group check status.
        /// </summary>
        /// <param name="result">The result.</param>
        internal void ICDGroupCheckStatus(ClientEngine.DataStructure.CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            // Applies an all-agent state event to the user's own ICD status. The call is moved to
            // the UI thread because it can show a message box and change status fields that the
            // screen displays.
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Delegate_UpdateICDGroupStatus(ICDGroupCheckStatus), new object[] { result });
                    return;
                }

                Hashtable htAgent = result.htAgentState;

                // Only the entry for the user's own extension is used; the loop stops after it. If
                // the event has no entry for that extension, nothing changes and no status refresh
                // happens.
                foreach (string strExt in result.htAgentState.Keys)
                {
                    //TR No- 13319
                    if (strExt == CDataBuffer.strExt)
                    {
                        // A non-empty strDialICDFeatDigits means a wrap-up feature code was
                        // dialled and this event confirms it. The fourth character '1' expects
                        // NotReady, and '0' expects Ready. Any mismatch shows the failure message,
                        // and the pending digits are then cleared so the check runs only once.
                        if (strDialICDFeatDigits != "")
                        {
                            // Substring(3, 1) needs at least four characters. A shorter string
                            // throws, and the outer catch logs it.
                            if (strDialICDFeatDigits.Substring(3, 1) == "1" && ((CEnum.AgentState)htAgent[strExt]) != CEnum.AgentState.NotReady)
                            {
                                FailChangeWrapUpStatus();
                            }
                            else if (strDialICDFeatDigits.Substring(3, 1) == "0" && ((CEnum.AgentState)htAgent[strExt]) != CEnum.AgentState.Ready)
                            {
                                FailChangeWrapUpStatus();
                            }

                            strDialICDFeatDigits = "";
                        }

                        // Each state value is unboxed as CEnum.AgentState, so the hashtable values
                        // must be boxed values of that exact enum type.
                        if (((CEnum.AgentState)htAgent[strExt]) == CEnum.AgentState.Busy)
                        {
                            CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Talking;

                            // A Busy agent switches CurrentStatus to Talking only from Not__Ready
                            // or Wrap_Up. Ready or Ringing stay unchanged here and are set by
                            // line-status events instead.
                            if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up)
                            {
                                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Talking;
                            }
                        }
                        else if (((CEnum.AgentState)htAgent[strExt]) == CEnum.AgentState.Ready)
                        {
                            CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Ready;

                            // For the two port types listed, Ready always overrides CurrentStatus.
                            // For other port types, a Talking or Ringing status is kept, so an
                            // active call is not shown as Ready.
                            switch (CDataBuffer.Port_Type)
                            {
                                case ClientEngine.DataStructure.CDataStrucMain.PortType.NEXTEL:
                                case ClientEngine.DataStructure.CDataStrucMain.PortType.TESTPORT:
                                    {
                                        CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                                        break;
                                    }
                                default:
                                    if (!(CDataBuffer.CurrentStatus == CEnum.ICDStatus.Talking || CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ringing))
                                    {
                                        CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                                    }
                                    break;
                            }
                        }
                        else if (((CEnum.AgentState)htAgent[strExt]) == CEnum.AgentState.NotReady && ICDLoginLogoutState != CEnum.ICDGroupLoginState.AllLogout)
                        {
                            // Ignored while the group login state is AllLogout. The CurrentStatus
                            // test makes AutoDisplayICDGroup run once per change into Not__Ready
                            // and not on repeated events.
                            if (CDataBuffer.CurrentStatus != CEnum.ICDStatus.Not__Ready)
                            {
                                CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Not__Ready;
                                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Not__Ready;
                                AutoDisplayICDGroup();
                            }
                        }

                        /*WrapUp status flows - start*/
                        else if (((CEnum.AgentState)htAgent[strExt]) == CEnum.AgentState.WorkingAfterCall && ICDLoginLogoutState != CEnum.ICDGroupLoginState.AllLogout && CDataBuffer.CurrentStatus != CEnum.ICDStatus.Wrap_Up)
                        {
                            // After-call work sets the all-agent status to Not__Ready but shows
                            // Wrap_Up locally. It is skipped if Wrap_Up is already shown or the
                            // group is all logged out.
                            CDataBuffer.AllAgentStatus = CEnum.ICDStatus.Not__Ready;
                            CDataBuffer.CurrentStatus = CEnum.ICDStatus.Wrap_Up;
                            AutoDisplayICDGroup();
                        }
                        /*WrapUp status flows - end*/

                        ICDGroupStatusChanged();
                        // The ICD status refresh runs once for the own extension before the loop
                        // stops, whichever branch was taken.
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen] - ICDGroupCheckStatus " + err.Message.ToString());
            }
        }

        /// <summary>
        /// Ics the group check status.
        /// </summary>
        internal void ICDGroupCheckStatus()
        {
            // Without an event, only the call-state text is checked: exactly "Talking" sets
            // Talking, and anything else keeps the current status before the refresh.
            if (CDataBuffer.strCallState.Equals("Talking"))
            {
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Talking;
            }
            ICDGroupStatusChanged();
        }

        /// <summary>
        /// Ics the group ext status.
        /// </summary>
        /// <param name="result">The result.</param>
        internal void ICDGroupExtStatus(ClientEngine.DataStructure.CDataStrucPBXEvent.AllAgentLoginStatusEvent result)
        {
            try
            {
                // During acquisition the states are only saved through saveICDGStatus. No
                // per-contact refresh is done, because the status store is not ready to take
                // supervisor updates yet.
                if (bIsAcq)
                {
                    LoggerIF.CDebugLog.writeInfo("[MAIN] Setup status for AllAgentLoginLogoutStatus while bIsAcq=" + bIsAcq.ToString());
                    //TR 39627 - must add this code because after that AllAgentLoginStatusChanged event rasied before acq compleate.
                    //If not call ContactStatusCtrl.SetPhoneStatus()
                    //Compliete to receive the AgenntLoginStatusEvent, ICD status will be not change, because m_singleton.Count is -1, in case of is Legacy PBX...
                    saveICDGStatus(result.htAgentState);
                    return;
                }

                Hashtable htAgent = result.htAgentState;
                // Every extension in the event is checked, but only those whose stored phone
                // status ICDSupervisorUpdate actually changed get their contact display refreshed
                // and logged.
                foreach (string extNumber in htAgent.Keys)
                {

                    if (ICDSupervisorUpdate(((CEnum.AgentState)htAgent[extNumber]), extNumber))
                    {
                        LoggerIF.CDebugLog.writeInfo(string.Format("[CScreen - ICDGroupExtStatus] Extension No : {0} Status : - {1} ", extNumber, htAgent[extNumber].ToString()));
                        SetupContactStatus(extNumber, CDataBuffer.OwnServerAscId, CEnum.PresenceStatus.PhoneStatus);
                        
                    }
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen - ICDGroupExtStatus] {0}", err.Message.ToString()));
            }
        }

        /// <summary>
        /// ICDs the supervisor update.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="ext">The ext.</param>
        /// <returns>System.Boolean.</returns>
        private bool ICDSupervisorUpdate(CEnum.AgentState result, string ext)
        {
            // Turns an agent state into a phone status for ICD group members and reports whether
            // it stored one. NotReady and WorkingAfterCall become ChangeUnknown, Ready becomes
            // NoLine, and Busy becomes Busy, each only from certain current statuses. All other
            // agent states return false. If the lookup fails, GetContactStatus returns NoLine.
            bool bIsOK = false;
            LineStatus ls = GetContactStatus(ext);

            switch (result)
            {
                case CEnum.AgentState.NotReady:
                case CEnum.AgentState.WorkingAfterCall:
                    // Applies only when the extension is a known incoming-group member and is not
                    // already ChangeUnknown. A null member dictionary is treated as "not a
                    // member".
                    if (!ls.Equals(ClientEngine.DataStructure.CDataStrucMain.LineStatus.ChangeUnknown)
                        && GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null
                        && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                    {
                        //BUG 15360
                        if (ext != CDataBuffer.strExt
                            && CA.Common.ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(ext)
                                == ClientEngine.DataStructure.CDataStrucMain.AgentLoginStatus.Login)
                        {
                            // Other extensions change only while they are logged in. The own
                            // extension changes only while the group login state is not AllLogout.
                            CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(ext,
                                ClientEngine.DataStructure.CDataStrucMain.LineStatus.ChangeUnknown, false);
                            bIsOK = true;

                        }
                        else if (ext == CDataBuffer.strExt
                            && ICDLoginLogoutState != CEnum.ICDGroupLoginState.AllLogout)
                        {
                            CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(ext,
                                ClientEngine.DataStructure.CDataStrucMain.LineStatus.ChangeUnknown, false);
                            bIsOK = true;
                        }
                    }
                    break;

                case CEnum.AgentState.Ready:
                    // Since && binds tighter than ||, this means ChangeUnknown, or Busy on one of
                    // the two listed port types. For example, Busy on any other port type returns
                    // false and stays Busy.
                    if (ls.Equals(ClientEngine.DataStructure.CDataStrucMain.LineStatus.ChangeUnknown) ||
                        ls.Equals(ClientEngine.DataStructure.CDataStrucMain.LineStatus.Busy) &&
                        (CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.NEXTEL
                        || CDataBuffer.Port_Type == ClientEngine.DataStructure.CDataStrucMain.PortType.TESTPORT))
                    {
                        if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                        {
                            CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(ext,
                                ClientEngine.DataStructure.CDataStrucMain.LineStatus.NoLine, false);
                            bIsOK = true;
                        }
                    }
                    break;

                case CEnum.AgentState.Busy:

                    // Busy is applied only to a member whose status is ChangeUnknown; an idle or
                    // ringing member keeps its line status.
                    if (ls.Equals(ClientEngine.DataStructure.CDataStrucMain.LineStatus.ChangeUnknown)
                        && GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null
                        && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                    {
                        CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(ext,
                            ClientEngine.DataStructure.CDataStrucMain.LineStatus.Busy, false);
                        bIsOK = true;
                    }
                    break;
            }

            // true means a SetPhoneStatus call was made, and the caller then refreshes that
            // contact.
            return bIsOK;
        }

        /// <summary>
        /// Ics the group login status.
        /// </summary>
        /// <param name="result">The result.</param>
        internal void ICDGroupLoginStatus(ClientEngine.DataStructure.CDataStrucPBXEvent.AgentLoginStatusEvent result)
        {
            // Acts only when the reported login status differs from the stored one, so repeated
            // events for the same status cause no work. On a change, the new status is stored, the
            // wrap-up/logout check runs, and the contact display is refreshed.
            try
            {
                LoggerIF.CDebugLog.writeInfo("[MAIN] ICD Login Status Change.");

                if (CA.Common.ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(result.extensionNo)
                    != result.status)
                {
                    CA.Common.ContactStatusCtrl.m_singleton.SetLoginLogoutStatus(result.icdGroupDialNumber, result.extensionNo, result.status);
                    // The stored status is updated first, so the validation and the display
                    // refresh both see the new login state.
                    ICDWrapUpLogoutValidation(result.icdGroupDialNumber, result.extensionNo, result.status, false);
                    //For CONTACT mondofy
                    SetupContactStatus(result.extensionNo, CDataBuffer.OwnServerAscId, CEnum.PresenceStatus.PhoneStatus);
                }

            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - ICDGroupLoginStatus]" + err.Message.ToString());
            }
        }

        /// <summary>
        /// Singles the phone status.
        /// </summary>
        /// <param name="state">The state.</param>
        internal void singlePhoneStatus(LocalConnectionState state)
        {
            try
            {
                // Connected, Delivered, Established and Held count as Busy, and Ringing as
                // Ringing. Every other connection state maps to NoLine.
                LineStatus temp = LineStatus.NoLine;

                switch (state)
                {
                    case LocalConnectionState.Connected:
                    case LocalConnectionState.Delivered:
                    case LocalConnectionState.Established:
                    case LocalConnectionState.Held:
                        {
                            temp = LineStatus.Busy;
                            break;
                        }
                    case LocalConnectionState.Ringing:
                        {
                            temp = LineStatus.Ringing;
                            break;
                        }
                    default:
                        {
                            temp = LineStatus.NoLine;
                            break;
                        }
                }
                // The result applies to the office phone of the contact shown in the popup; with
                // no popup data, nothing happens. The display is refreshed only when
                // SetPhoneStatus returns true.
                if (null != CurrentContactPopupData)
                {
                    if (ContactStatusCtrl.m_singleton.SetPhoneStatus(
                        CurrentContactPopupData["Phone_Office"].ToString(), temp, true))
                    {
                        SetupContactStatus(CurrentContactPopupData["Phone_Office"].ToString(), 1, CEnum.PresenceStatus.PhoneStatus);
                    }
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-singlePhoneStatus]" + err.Message);
            }
        }

        /// <summary>
        /// Saves the icdg status.
        /// </summary>
        /// <param name="htICDGStatus">The ht ICDG status.</param>
        internal void saveICDGStatus(Hashtable htICDGStatus)
        {
            // Stores a phone status for each incoming-group member in the given agent-state table,
            // with no display refresh. Extensions that are not members are skipped.
            LoggerIF.CDebugLog.writeInfo("[CScreen] Save ICDG status change");
            try
            {
                bool isAcq = false; ;
                foreach (string ext in htICDGStatus.Keys)
                {
                    // isAcq is reset for each extension, so the flag for one NotReady member does
                    // not carry over to the next entry.
                    isAcq = false;
                    // A null member dictionary makes the first lookup throw; the catch logs it and
                    // no status is saved.
                    if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(ext))
                    {
                        CEnum.AgentState state = (CEnum.AgentState)htICDGStatus[ext];

                        LineStatus status = LineStatus.NoLine;
                        /* SM2 2010/04/23 - StatusFlow Start*/
                        switch (state)
                        {
                            case CEnum.AgentState.NotReady:
                            case CEnum.AgentState.WorkingAfterCall:
                                // Only NotReady and WorkingAfterCall pass the acquisition flag
                                // through to SetPhoneStatus. States not listed below keep the
                                // NoLine default.
                                if (bIsAcq)
                                {
                                    isAcq = true;
                                }
                                status = LineStatus.ChangeUnknown;
                                break;

                            case CEnum.AgentState.Ready:
                                status = LineStatus.NoLine;
                                break;

                            case CEnum.AgentState.Busy:
                                status = LineStatus.Busy;
                                break;
                        }
                        /* SM2 2010/04/23 - StatusFlow End*/


                        CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(ext, status, isAcq);

                    }

                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-saveICDGStatus]" + err.Message.ToString());
            }
        }

        /// <summary>
        /// Phones the status.
        /// </summary>
        /// <param name="lstDeviceLineStatus">The LST device line status.</param>
        /// <param name="pbxAssocId">The PBX assoc id.</param>
        internal void phoneStatus(List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember> lstDeviceLineStatus, int pbxAssocId)
        {
            try
            {
                // During acquisition, line states are only stored: own-server states go to the
                // status store in one call, and others go to UpdateNetworkStatus.
                if (bIsAcq)
                {
                    LoggerIF.CDebugLog.writeInfo(string.Format("[CScreen-phoneStatus] Setup status for DeviceLineStatusChanged while bIsAcq={0}", bIsAcq));
                    if (pbxAssocId == CDataBuffer.OwnServerAscId)
                    {
                        CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(lstDeviceLineStatus);
                    }
                    else
                    {
                        UpdateNetworkStatus(lstDeviceLineStatus,pbxAssocId);
                    }
                }
                else
                {
                    switch (pbxAssocId)
                    {
                        // Association id 1 is handled as the own server. Each line status is
                        // stored and the contact is refreshed, and the user's own extension also
                        // updates the call buttons and ICD status.
                        case 1:
                            for (int i = 0; i < lstDeviceLineStatus.Count; i++)
                            {
                                CA.Common.ContactStatusCtrl.m_singleton.SetPhoneStatus(lstDeviceLineStatus[i].extNumber, lstDeviceLineStatus[i].lineStatusInfo, true);

                                if (lstDeviceLineStatus[i].extNumber == CDataBuffer.strExt)
                                {
                                    // The status is read back from the store after it is set, so
                                    // strCallStatus holds the stored value and not the raw event
                                    // value.
                                    CDataBuffer.strCallStatus = GetContactStatus(CDataBuffer.strExt);
                                    this.UpdateOperationButton();
                                    ICDGroupUpdateDevLineStatus(CDataBuffer.strCallStatus);    //bug 16470
                                }
                                //For CONTACT mondofy
                                SetupContactStatus(lstDeviceLineStatus[i].extNumber, pbxAssocId, CEnum.PresenceStatus.PhoneStatus);
                            }

                            break;

                        default:
                            // Any other association id updates that server's cached common-contact
                            // table. With no cached table, the event is dropped.
                            DataTable dt = CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, CstaAPICallType.CommonContactList) as DataTable;
                            if (null != dt)
                            {
                                DataRow dr = null;
                                for (int i = 0; i < lstDeviceLineStatus.Count; i++)
                                {
                                    // Rows are found by primary key as in LoginState, and
                                    // extensions without a row are skipped.
                                    // GetContactStatus(strExt, pbxAssocId) reads this ExtStatus
                                    // column back as a LineStatus.
                                    dr = dt.Rows.Find(lstDeviceLineStatus[i].extNumber);
                                    if (null != dr)
                                    {
                                      //Update Contact datatable
                                        dr["ExtStatus"] = lstDeviceLineStatus[i].lineStatusInfo;
                                        dr.AcceptChanges();

                                        //For CONTACT mondofy
                                        SetupContactStatus(lstDeviceLineStatus[i].extNumber, pbxAssocId, CEnum.PresenceStatus.PhoneStatus);
                                    }
                                }

                                dt.Dispose();
                            }
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-phoneStatus]" + err.Message.ToString());
            }
        }

        /// <summary>
        /// Gets the contact status.
        /// </summary>
        /// <param name="strExt">The STR ext.</param>
        /// <returns>LineStatus.</returns>
        public static LineStatus GetContactStatus(string strExt)
        {
            // Looks up the stored phone status of an extension. If the lookup throws, the error is
            // logged with the extension and NoLine is returned, so callers never see the
            // exception.
            LineStatus retStatus = LineStatus.NoLine;

            try
            {                
                retStatus = CA.Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(strExt);
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen-GetContactStatus(strExt:{0})]{1}", strExt, err.Message.ToString()));
            }

            return retStatus;
        }

        /// <summary>
        /// Determines whether [is personal or own com contact] [the specified dr].
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns><c>true</c> if [is personal or own com contact] [the specified dr]; otherwise, <c>false</c>.</returns>
        private bool IsPersonalOrOwnComContact(DataRow dr)
        {
            // Returns false only for a non-null row whose PBXAssocId is greater than the own
            // server's id. A null row counts as personal or own. A PBXAssocId value that is not a
            // boxed int throws.
            if (null != dr && (int)dr["PBXAssocId"] > CDataBuffer.OwnServerAscId)
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Gets the contact status.
        /// </summary>
        /// <param name="strExt">The STR ext.</param>
        /// <param name="pbxAssocId">The PBX assoc id.</param>
        /// <returns>LineStatus.</returns>
        public static LineStatus GetContactStatus(string strExt, int pbxAssocId)
        {
            // Chooses the status source by contact type: speed dial has no line status, personal
            // and common contacts use the own-server store, and network contacts use the ExtStatus
            // column of their server's row.
            LineStatus retStatus = LineStatus.NoLine;

            try
            {
                switch (GetContactTypeByPBXAssocId(pbxAssocId.ToString()))
                {
                    // Speed-dial contacts return NoLine directly, without any lookup.
                    case CEnum.CAContactType.SpeedDial:
                        return LineStatus.NoLine;
                    case CEnum.CAContactType.Personal:
                    case CEnum.CAContactType.Common:
                        retStatus = GetContactStatus(strExt);
                        break;

                    case CEnum.CAContactType.Network:
                        {
                            // A network contact with an association id of 1 or less, or with no
                            // matching row, keeps the NoLine default.
                            if (pbxAssocId > 1)
                            {
                                DataRow dr = SelectOwnOrNetworkComContact(strExt, pbxAssocId);

                                if (null != dr)
                                {
                                    // The cast needs ExtStatus to hold a boxed LineStatus. Any
                                    // other content throws, the catch logs it, and NoLine is
                                    // returned.
                                    retStatus = (LineStatus)dr["ExtStatus"];

                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception err)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-GetContactStatus(strExt, pbxAssocId)]" + err.Message.ToString());
            }

            return retStatus;
        }

        /// <summary>
        /// Phones the status com contact update.
        /// </summary>
        /// <param name="ServerType">Type of the server.</param>
        public void PhoneStatusComContactUpdate(int ServerType)
        {
        }

        /// <summary>
        /// Updates the buffer to database.
        /// </summary>
        internal void updateBufferToDatabase()
        {
            // Writes the contact-list buffer to the database. A null or empty buffer writes
            // nothing.
            LoggerIF.CDebugLog.writeInfo("[MAIN] Update buffer to database.");
            if (null != CDataBuffer.dtblContactListBuffer && CDataBuffer.dtblContactListBuffer.Rows.Count > 0)
            {
                CWrapManager.ContactList(CDataBuffer.dtblContactListBuffer, 0,
                                     false, false);     //Save Main bufferto database;
                
            }
        }
        /// <summary>
        /// Gets or sets the current contact.
        /// </summary>
        /// <value>The current contact.</value>
        private DataRow currentContact
        {
            get
            {
                return this._currentContact;
            }
            set
            {
                // Before another row replaces the current one, CancelEdit drops any edit still
                // pending on the old row. This also happens when the same row is assigned again or
                // null is assigned.
                if (null != this._currentContact)
                {
                    this._currentContact.CancelEdit();
                }
                this._currentContact = value;
            }
        }
    }
}
