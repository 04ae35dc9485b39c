/*
 * Drives the main screen's menu navigation. It renders the forward and Do-Not-Disturb labels, and
 * it opens or refocuses child windows: history, speed dial, function keys, LDAP search, extension
 * and outside-line settings, and conference monitoring. Function-key callbacks and LDAP dial
 * requests all end in AutoTransferOrConfByOffhook, with different boolean flags. The ICD group
 * full-screen and compact windows switch between each other through callbacks registered here.
 * State is shared through instance fields such as History, ICDGroup, ICDGroupCompact and
 * m_FunctionKey, and through static CDataBuffer values.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.Data;

using Timer = System.Windows.Forms.Timer;

using Ldap.LdapCommunicationsHelper;

using CA.CallControl;
using CA.Contact_List;
using CA.DataAccess;
using CA.DataBase;
using CA.Function_Key;
using CA.History;
using CA.Ldap;
using CA.One_Look_Search;
using CA.SpeedDial;

using ClientEngine.Controller;
using ClientEngine.DataStructure;

using Components.CContactList;
using Components.CCustomItems;
using Components.CForm;
using Components.CDialog;

using CCustomItems = Components.CCustomItems;

using CA.ICDGroup;

using GlobalData;

using LoggerIF;


namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region Fields

        /// <summary>
        /// The event has no storage of its own: add and remove pass handlers straight to gn, and
        /// m_FunctionKey_CAActivate invokes gn when the function key window raises its own
        /// CAActivate.
        /// </summary>
        public event EventHandler CAActivate
        {
            add { gn += value; }
            remove { gn -= value; }
        }

        #endregion

        #region FwdDND


        /// <summary>
        /// Builds forward/DND text for internal and external calls separately, then shows one row
        /// or two. When called off the UI thread it queues itself with BeginInvoke and returns, so
        /// the label updates run once, on the UI thread.
        /// </summary>
        private void UpdateSelfFwdDND()
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new GenericEventHandler(UpdateSelfFwdDND));
                return;
            }

            // Connection problems take priority over forward status. A LAN loss is checked first,
            // so it wins over a PBX disconnect. In both cases only lblExternalCalls changes, and
            // the other labels keep whatever they showed before.
            if (!bIsLANConnected || CData.bIsDisconnected)
            {
                if (!bIsLANConnected)
                {
                    lblExternalCalls.Text = CConstant.GetInstance.CA_NOCONNECTION;
                }
                else
                {
                    lblExternalCalls.Text = CConstant.GetInstance.CA_PBXDISCONNECT;
                }
                return;
            }
            else
            {
                string txtInternal = "";
                string txtExternal = "";


                // When intFwdStatus is false the type is ignored and the text reads as no forward.
                // Forward types append intDialNumber directly, with no separator, e.g. FS_FWDALL
                // followed by "201". An unrecognised type leaves txtInternal as the empty string.
                if (currentFwdDNDInfo.intFwdStatus)
                {
                    switch (currentFwdDNDInfo.intType)
                    {
                        case CDataStrucMain.IntFwdDNDType.NoFwdDND:
                            txtInternal = CConstant.GetInstance.FS_NOFWDDND;
                            break;

                        case CDataStrucMain.IntFwdDNDType.FwdBusy:
                            txtInternal = CConstant.GetInstance.FS_FWDBUSY;
                            txtInternal += currentFwdDNDInfo.intDialNumber;
                            break;

                        case CDataStrucMain.IntFwdDNDType.FwdAll:
                            txtInternal = CConstant.GetInstance.FS_FWDALL;
                            txtInternal += currentFwdDNDInfo.intDialNumber;
                            break;

                        case CDataStrucMain.IntFwdDNDType.FwdNA:
                            txtInternal = CConstant.GetInstance.FS_FWDNOANSWER;
                            txtInternal += currentFwdDNDInfo.intDialNumber;
                            break;

                        case CDataStrucMain.IntFwdDNDType.FwdBusyNA:
                            txtInternal = CConstant.GetInstance.FS_FWDBUSYNOANSWER;
                            txtInternal += currentFwdDNDInfo.intDialNumber;
                            break;

                        case CDataStrucMain.IntFwdDNDType.DND:
                            txtInternal = CConstant.GetInstance.FS_DONOTDISTURB;
                            break;
                        default:
                            //unknown
                            break;
                    }
                }
                else
                {
                    txtInternal = CConstant.GetInstance.FS_NOFWDDND;
                }

                // Mirrors the internal branch using the ext* fields: same texts, same appended
                // dial number, and an empty string for an unrecognised type.
                if (currentFwdDNDInfo.extFwdStatus)
                {
                    switch (currentFwdDNDInfo.extType)
                    {
                        case CDataStrucMain.ExtFwdDNDType.NoFwdDND:
                            txtExternal = CConstant.GetInstance.FS_NOFWDDND;
                            break;

                        case CDataStrucMain.ExtFwdDNDType.FwdBusy:
                            txtExternal = CConstant.GetInstance.FS_FWDBUSY;
                            txtExternal += currentFwdDNDInfo.extDialNumber;
                            break;

                        case CDataStrucMain.ExtFwdDNDType.FwdAll:
                            txtExternal = CConstant.GetInstance.FS_FWDALL;
                            txtExternal += currentFwdDNDInfo.extDialNumber;
                            break;

                        case CDataStrucMain.ExtFwdDNDType.FwdNA:
                            txtExternal = CConstant.GetInstance.FS_FWDNOANSWER;
                            txtExternal += currentFwdDNDInfo.extDialNumber;
                            break;

                        case CDataStrucMain.ExtFwdDNDType.FwdBusyNA:
                            txtExternal = CConstant.GetInstance.FS_FWDBUSYNOANSWER;
                            txtExternal += currentFwdDNDInfo.extDialNumber;
                            break;

                        case CDataStrucMain.ExtFwdDNDType.DND:
                            txtExternal = CConstant.GetInstance.FS_DONOTDISTURB;
                            break;
                        default:
                            //unknown
                            break;
                    }
                }
                else
                {
                    txtExternal = CConstant.GetInstance.FS_NOFWDDND;
                }


                // Equal texts collapse to one row. For example, both sides forwarded to "201" with
                // FwdAll hide the internal row and give the external row the general FS_FWDDND
                // heading. Two unrecognised types also compare equal here (both empty), so the
                // shown status text is blank.
                if (txtInternal == txtExternal)
                {
                    lblInternalCalls.Visible = false;
                    lblInternalFwdDND.Visible = false;

                    lblExternalCalls.Text = CConstant.GetInstance.FS_FWDDND;
                    lblExternalFwdDND.Text = txtExternal;
                }
                else
                {
                    lblInternalCalls.Visible = true;
                    lblInternalFwdDND.Visible = true;

                    lblExternalCalls.Text = CConstant.GetInstance.FS_EXTERNALCALLS;
                    lblInternalCalls.Text = CConstant.GetInstance.FS_INTERNALCALLS;

                    lblExternalFwdDND.Text = txtExternal;
                    lblInternalFwdDND.Text = txtInternal;
                }
            }
        }

        #endregion

        #region Update DialBox                        
        /// <summary>
        /// Registered with the function key window as its UpdateDialBox callback. It dials with all
        /// three flags false, the same flags used by copy-and-call and by LDAP contact calls.
        /// </summary>
        public void UpdateDialBox(string strCopyNumber)  //for TRS
        {
            AutoTransferOrConfByOffhook(strCopyNumber, false, false, false);
        }
        #endregion

        #region Additional

        /// <summary>
        /// Registered as the function key window's HangUpCall callback. The hang-up itself is
        /// handled by the call-control singleton.
        /// </summary>
        public void TRSHangUpCall()
        {
            CA.CallControl.CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
        }

        /// <summary>
        /// Passes an empty number with the first two flags true. It is the only wrapper in this
        /// file that sets the second flag.
        /// </summary>
        private void AnswerCall()
        {
            AutoTransferOrConfByOffhook(string.Empty, true, true, false);
        }

        /// <summary>
        /// The only wrapper that passes an ascId, so it goes through the five-argument overload. It
        /// is registered as the function key window's ExtCall callback.
        /// </summary>
        private void ExtensionCall(string strExtNum, int ascId)
        {
            AutoTransferOrConfByOffhook(strExtNum, true, false, false, ascId);
        }

        /// <summary>
        /// Group paging is refused while CDataBuffer.strCallState is exactly "Ringing" (ordinal,
        /// case-sensitive Equals); an information box is shown instead of dialing. strCallState
        /// must not be null, because Equals is called on it.
        /// </summary>
        private void GroupPageMakeCall(string strGroupPageNumber)
        {
            string strCallState = CDataBuffer.strCallState;
            if (strCallState.Equals("Ringing"))
            {
                string _variable = CConstant.GetInstance.ErrMsg_GroupPaging;
                string mp = CConstant.GetInstance.ErrMsg_GroupPagingTitle;
                CMessageBox.GetInstances().showMsg(_variable, CMessageBox.buttontype.OK, mp, CMessageBox.iconType.information);
            }
            else
            {
                AutoTransferOrConfByOffhook(strGroupPageNumber, true, false, false);
            }
        }

        /// <summary>
        /// Same flags as group paging, but with no call-state check.
        /// </summary>
        private void ICDGroupMakeCall(string strICDGroupExtNumber)
        {
            AutoTransferOrConfByOffhook(strICDGroupExtNumber, true, false, false);
        }

        /// <summary>
        /// Reached through the compact-mode callback registered on ICD_Group. The compact window is
        /// created lazily when missing or disposed, and it gets SetICDFullScreenMode as its own
        /// callback so the two windows toggle each other. ICDGroup is hidden without a null check,
        /// so the full-screen window must already exist.
        /// </summary>
        private void SetICDCompactMode(string strICDGroupDialNumber)
        {
            if ((this.ICDGroupCompact == null) || (this.ICDGroupCompact.IsDisposed))
            {
                this.ICDGroupCompact = new ICD_Group_Compact();
                this.ICDGroupCompact.Register_FunctionKey(this.m_FunctionKey);
                this.ICDGroupCompact.Register_CallFullScreenMode(new ICD_Group_Compact.CallFullScreenMode_Event(SetICDFullScreenMode));

                this.ICDGroup.Hide();
                this.ICDGroupCompact.Show();
            }
            else
            {
                // The function key is registered again on every switch because opening the
                // function key window creates a new m_FunctionKey instance. A window kept from
                // earlier would otherwise hold the old one.
                this.ICDGroupCompact.Register_FunctionKey(this.m_FunctionKey);
                this.ICDGroup.Hide();
                this.ICDGroupCompact.Show();
            }  
            
            // Runs after both branches, so the dial number reaches the compact window whether it
            // was just created or reused.
            this.ICDGroupCompact.UpdateICDGroupDialNumber(strICDGroupDialNumber);
        }

        /// <summary>
        /// Mirrors SetICDCompactMode. A recreated full-screen window also gets
        /// updateICDGroupDisplay subscribed. ICDGroupCompact is hidden unconditionally, which holds
        /// when this runs as the compact window's callback.
        /// </summary>
        private void SetICDFullScreenMode()
        {
            if ((this.ICDGroup == null) || (this.ICDGroup.IsDisposed))
            {
                this.ICDGroup = new ICD_Group();
                this.ICDGroup.Register_FunctionKey(this.m_FunctionKey);
                this.ICDGroup.updateIcdDisplayStatus += new EventHandler<CCustomItems.EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
                this.ICDGroup.Register_CallCompactMode(new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
                                
                this.ICDGroupCompact.Hide();
                this.ICDGroup.Show();
            }
            else
            {
                this.ICDGroup.Register_FunctionKey(this.m_FunctionKey);
                this.ICDGroupCompact.Hide();
                this.ICDGroup.Show();
            }
        }

        /// <summary>
        /// bIsHoldingEnd works as a one-shot suppressor. When it is set, this call skips the
        /// display and clears the flag, so the next call shows the ICD group. Display goes through
        /// ICDGroupMenuItemSelect with a null sender and synthetic click arguments for the More
        /// item.
        /// </summary>
        public void AutoDisplayICDGroup()
        {
            if (CDataBuffer.IsICDGroupFeatureExist)
            {
                if (!CDataBuffer.bIsHoldingEnd)
                {
                    ICDGroupMenuItemSelect(null, new ToolStripItemClickedEventArgs(this.More));
                    LoggerIF.CDebugLog.writeInfo("[CScreen] AutoDisplayICDG. bIsHoldingEnd: " + CDataBuffer.bIsHoldingEnd.ToString());
                }
                else
                {
                    CDataBuffer.bIsHoldingEnd = false;
                }
            }
        }

        /// <summary>
        /// Passes the result straight to the static FunctionKey.ParkRetrieveResult; no window
        /// instance is involved.
        /// </summary>
        public void FunctionKeyParkRetrieveResult(bool bParkRetrieveSuccess)
        {
            CA.Function_Key.FunctionKey.ParkRetrieveResult(bParkRetrieveSuccess);
        }

        /// <summary>
        /// Forwards only when ICDGroup has been assigned; otherwise the status is dropped.
        /// IsDisposed is not checked here.
        /// </summary>
        public void ICDGroupLoginLogoutValidation(bool bICDGroupStatus)
        {
            if (this.ICDGroup != null)
            {
                this.ICDGroup.setupICDGroupStatus(bICDGroupStatus);
            }
        }

        /// <summary>
        /// Unlike the single-argument overload, this also updates the static ICD_Group agent list
        /// even when no window exists. Failures are logged and not rethrown.
        /// </summary>
        public void ICDGroupLoginLogoutValidation(bool bICDGroupStatus, string strICDGroupNumber)
        {
            try
            {
                if (this.ICDGroup != null)
                {
                    this.ICDGroup.setupICDGroupStatus(bICDGroupStatus, strICDGroupNumber);
                }

                ICD_Group.updateAgentList(strICDGroupNumber, bICDGroupStatus);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen] - ICDGroupLoginLogoutValidation " + ex.Message);
            }
        }

        /// <summary>
        /// Forwards a status that should not count as a change, and only when ICDGroup has been
        /// assigned.
        /// </summary>
        public void ICDGroupLoginLogoutNonChange(bool bICDGroupStatus)
        {
            if (this.ICDGroup != null)
            {
                this.ICDGroup.setupICDGroupStatusNonChange(bICDGroupStatus);
            }
        }

        /// <summary>
        /// Both windows can exist at once, so each is refreshed independently when assigned.
        /// </summary>
        public void ICDGroupStatusChanged()
        {
            if (this.ICDGroup != null)
                this.ICDGroup.UpdateICDGroupStatus();

            if (this.ICDGroupCompact != null)
                this.ICDGroupCompact.UpdateICDGroupStatus();
        }

        #endregion

        #region Main Menu Navigation

        /// <summary>
        /// p is a menu item name that maps to history modes 0–4: all, incoming missed, incoming
        /// received, outgoing unanswered, outgoing answered. Without a live window, a CHistory is
        /// built in that mode and its handlers are subscribed; an unknown name leaves History
        /// untouched. Example: "incomingMissedCallsToolStripMenuItem" first creates CHistory(1,
        /// ...), and later calls ShowModeSelectionChanged(1).
        /// </summary>
        internal void HistoryItemsClicked(string p)
        {
            #region Check if Screen Null or IfDisposed

            // Handlers are subscribed only when a new CHistory is built, so reusing the window
            // never adds duplicate handlers. UpdateToContactList reuses the one-look-search
            // handler.
            if (History == null || History.IsDisposed)
            {
                switch (p)
                {
                    case "allCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View all history");

                            History = new CHistory(0, m_FunctionKey);
                            History.AutoCallFunction += new EventHandler<CCustomItems.EventArgs<string>>(History_AutoCallFunction);
                            History.UpdateToContactList += new EventHandler<CCustomItems.EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
                        }
                        break;
                    case "incomingMissedCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View incoming missed history");

                            History = new CHistory(1, m_FunctionKey);
                            History.AutoCallFunction += new EventHandler<CCustomItems.EventArgs<string>>(History_AutoCallFunction);
                            History.UpdateToContactList += new EventHandler<CCustomItems.EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
                        }
                        break;
                    case "incomingReceivedCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View incoming received history");

                            History = new CHistory(2, m_FunctionKey);
                            History.AutoCallFunction += new EventHandler<CCustomItems.EventArgs<string>>(History_AutoCallFunction);
                            History.UpdateToContactList += new EventHandler<CCustomItems.EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
                        }
                        break;
                    case "outgoingUnansweredCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View outgoing unanswered history");

                            History = new CHistory(3, m_FunctionKey);
                            History.AutoCallFunction += new EventHandler<CCustomItems.EventArgs<string>>(History_AutoCallFunction);
                            History.UpdateToContactList += new EventHandler<CCustomItems.EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
                        }
                        break;
                    case "outgoingAnsweredCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View outgoing answered history");

                            History = new CHistory(4, m_FunctionKey);
                            History.AutoCallFunction += new EventHandler<CCustomItems.EventArgs<string>>(History_AutoCallFunction);
                            History.UpdateToContactList += new EventHandler<CCustomItems.EventArgs<ContactListMode, int>>(OneLookSearchDlg_UpdateToContactList);
                        }
                        break;
                }
            }
            #endregion
            else
            {
                // An existing window is focused, restored if minimized, then switched in place
                // rather than recreated, so its current state is kept.
                CDebugLog.writeInfo("[MAIN] Bring history screen to front");

                History.Focus();
                if (History.WindowState == FormWindowState.Minimized)
                {
                    History.WindowState = FormWindowState.Normal;
                }

                switch (p)
                {
                    case "allCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View all history");
                            History.ShowModeSelectionChanged(0);
                        }
                        break;
                    case "incomingMissedCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View incoming missed history");
                            History.ShowModeSelectionChanged(1);
                        }
                        break;
                    case "incomingReceivedCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View incoming received history");
                            History.ShowModeSelectionChanged(2);
                        }
                        break;
                    case "outgoingUnansweredCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View outgoing unanswered history");
                            History.ShowModeSelectionChanged(3);
                        }
                        break;
                    case "outgoingAnsweredCallsToolStripMenuItem":
                        {
                            CDebugLog.writeInfo("[MAIN] View outgoing answered history");
                            History.ShowModeSelectionChanged(4);
                        }
                        break;
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// Dispatches on the clicked item's name. Names not listed fall through to default and do
        /// nothing.
        /// </summary>
        internal void DropDownItemsClicked(string p)
        {
            switch (p)
            { 
                #region Options
                case "tsmOptions":
                    {
                        CDebugLog.writeInfo("[MAIN] Open option screen");

                        // In server mode, isOpRespondFinish gates the profile request. The request
                        // is sent only when the LAN is up and the flag is true, and the flag is
                        // cleared first, so repeated clicks while it is false send nothing.
                        // Offline or outside server mode, the options open at once via
                        // Respond_OptionMyContact(null).
                        if (CDataBuffer.boIsServerMode)
                        {
                            if (bIsLANConnected && isOpRespondFinish)
                            {
                                isOpRespondFinish = false;

                                CClientEngineClientIF.GetCAServerUserProfile(GlobalData.CData.strExt,
                                    CDataStrucServerInfor.extAreaType.Administration);
                            }

                            if (!bIsLANConnected)
                            {
                                isOpRespondFinish = false;

                                Respond_OptionMyContact(null);
                            }
                        }
                        else
                        {
                            isOpRespondFinish = false;

                            Respond_OptionMyContact(null);
                        }
                    }
                    break;
                #endregion

                #region Speed Dial

                case "speedDialToolStripMenuItem":
                    {
                        CDebugLog.writeInfo("[MAIN] Open speed dial screen");

                        // The speed dial window is reused while alive. SDMakeCall is subscribed
                        // only on creation, so clicks never stack handlers. The window is then
                        // restored from minimized, shown and activated.
                        if ((sd == null) || (sd.IsDisposed))
                        {
                            sd = new CSpeedDial(m_FunctionKey);
                            sd.SDMakeCall += new EventHandler<CCustomItems.EventArgs<string>>(sd_SDMakeCall);
                        }

                        sd.Focus();
                        if (sd.WindowState == FormWindowState.Minimized)
                        {
                            sd.WindowState = FormWindowState.Normal;
                        }

                        sd.Show();
                        sd.Activate();
                    }
                    break;
                #endregion

                #region FunctionKeys
                case "functionKeysToolStripMenuItem":
                    {
                        CDebugLog.writeInfo("[MAIN] Open function key screen");

                        // Nothing happens when the menu item reference is null. Otherwise the item
                        // is disabled while the window is open and re-enabled in FormClosing, so
                        // only one function key window is opened from here at a time.
                        if (m_refFunctionKeyToolStripItem != null)
                        {
                            m_refFunctionKeyToolStripItem.Enabled = false;
                            // Replaces m_FunctionKey with a new instance each time the window
                            // opens. ICD windows and the setting screens receive the current one
                            // the next time they register.
                            m_FunctionKey = new CFunctionKey(imgContactStatus, m_ContactGroup, this, dgvContactList.SortOrder);
                            m_FunctionKey.FormClosing += (sender, e) =>
                            {
                                // On closing, CDataBuffer.dtblFunctionKey is written to the
                                // db_functionKey table before the menu item is re-enabled and
                                // m_IsFunctionKeyOpen is cleared.
                                CWrapManager.UpdateTable(CDataBuffer.dtblFunctionKey, CEnum.DBTBL_INTEGER.db_functionKey);
                                m_refFunctionKeyToolStripItem.Enabled = true;
                                m_IsFunctionKeyOpen = false;
                            };
                            m_FunctionKey.CAActivate += new EventHandler(m_FunctionKey_CAActivate);

                            // These registrations route function key buttons back into this
                            // screen's dial, answer, hang-up and group-call wrappers.
                            m_FunctionKey.Register_ExtCall(new ExtCall_Event(ExtensionCall));
                            m_FunctionKey.Register_MakeCall(new MakeCall_Event(GroupPageMakeCall));
                            m_FunctionKey.Register_HangUpCall(new HangUpCall_Event(TRSHangUpCall));
                            m_FunctionKey.Register_UpdateDialBox(new UpdateDialBox_Event(UpdateDialBox));
                            m_FunctionKey.Register_ICDGroupCall(new ICD_Group_Call_Event(ICDGroupMakeCall));
                            m_FunctionKey.Register_AnswerCall(new AnswerCall_Event(AnswerCall));
                            m_FunctionKey.buttonClicked_Event += new EventHandler<CCustomItems.EventArgs<string, string>>(functionkey_buttonClicked_Event);
                            m_FunctionKey.Show();

                            // Keeps the function key window in step with the contact grid's sort
                            // order and cell edits. The handlers belong to this m_FunctionKey
                            // instance.
                            dgvContactList.Sorted += new EventHandler(m_FunctionKey.OnChangeExtensionListSortOrder);
                            dgvContactList.CellValueChanged += new DataGridViewCellEventHandler(m_FunctionKey.OnParentRefresh);

                            m_IsFunctionKeyOpen = true;
                        }
                    }
                    break;
                #endregion

                #region LdapLink

                case "lDAPLinkToolStripMenuItem":
                    {
                        bool bAskUserPreference = false;
                        // A fresh server fetch happens only when no live search dialog exists, no
                        // server row has a name, and server mode is on. Every other case goes
                        // straight to StartSearchAll.
                        if ((OneLookSearchDlg == null) || (OneLookSearchDlg.IsDisposed))
                        {
                            if ((!IsLdapServerListNonEmpty()) && CDataBuffer.boIsServerMode)
                            {
                                LoggerIF.CDebugLog.writeInfo("GetCAServerLdapInfo start");

                                // A visible progress bar means a fetch is already waiting, so a
                                // second click returns without a duplicate request or timer.
                                if (LdapCAServerAcqProgBar.Visible)
                                {
                                    return;
                                }

                                // A new timer is created for each fetch. Its Tick handler treats
                                // the first tick as a timeout failure.
                                LdapCAServerAcqProgBarTimer = new Timer();
                                LdapCAServerAcqProgBarTimer.Interval = 11000;   // 11 secs for TIMEOUT
                                LdapCAServerAcqProgBarTimer.Tick += new EventHandler(LdapCAServerAcqProgBarTimer_Tick);

                                LdapCAServerAcqProgBar.Show();
                                LdapCAServerAcqProgBar.UpdateLabel(CConstant.GetInstance.MB_CALDAPACQUIRINGINFO);

                                LdapCAServerAcqProgBarTimer.Start();
                                // The timer is started before the request is sent, so the timeout
                                // also covers the time spent issuing it.
                                CClientEngineClientIF.GetCAServerLdapInfo(CDataBuffer.strExt);
                            }
                            else
                            {
                                bAskUserPreference = true;
                            }
                        }
                        else
                        {
                            bAskUserPreference = true;
                        }

                        // Reached when a search dialog already exists or server data is on hand;
                        // the search starts without a server round trip.
                        if (bAskUserPreference)
                        {
                            StartSearchAll();
                        }
                    }
                    break;
                #endregion

                #region Copy and make call
                case "copyDialToolStripMenuItem":
                    {
                        LoggerIF.CDebugLog.writeInfo("[MAIN] Copy and Call");

                        // Only text clipboard content is used. It is passed on unchanged (not
                        // trimmed) with all three flags false, and a non-text clipboard just logs
                        // a failure.
                        if (Clipboard.ContainsText())
                        {
                            string strExtenNumWithCopyText = Clipboard.GetText().ToString();

                            AutoTransferOrConfByOffhook(strExtenNumWithCopyText, false, false, false);
                        }
                        else
                        {
                            LoggerIF.CDebugLog.writeInfo("[MAIN] Copy and Call fail");
                        }
                    }
                    break;
                #endregion

                #region P3: Extension Setting
                case "extensionSettingToolStripMenuItem":
                    {
                        CDebugLog.writeInfo("[MAIN] Extension Setting");

                        // Opens through the interface when there is no screen yet or the last load
                        // did not succeed. SuccessGetData is reset to false first, and the current
                        // m_FunctionKey is passed in. An existing screen is shown or focused, then
                        // restored to Normal if minimized or maximized, or else brought to front.
                        if ((m_ExtensionSettingIF.m_ExtSettingScreen == null) || m_ExtensionSettingIF.SuccessGetData == false)
                        {
                            m_ExtensionSettingIF.SuccessGetData = false;
                            m_ExtensionSettingIF.FunctionKey(m_FunctionKey);
                            m_ExtensionSettingIF.OpenExtensionSetting();
                        }
                        else
                        {
                            if (!m_ExtensionSettingIF.m_ExtSettingScreen.Visible)
                            {
                                m_ExtensionSettingIF.m_ExtSettingScreen.Show();
                            }
                            else
                            {
                                m_ExtensionSettingIF.m_ExtSettingScreen.Focus();
                            }

                            if (m_ExtensionSettingIF.m_ExtSettingScreen.WindowState == FormWindowState.Minimized || m_ExtensionSettingIF.m_ExtSettingScreen.WindowState == FormWindowState.Maximized)
                            {
                                m_ExtensionSettingIF.m_ExtSettingScreen.Show();
                                m_ExtensionSettingIF.m_ExtSettingScreen.WindowState = FormWindowState.Normal;
                            }
                            else
                            {
                                m_ExtensionSettingIF.m_ExtSettingScreen.BringToFront();
                                m_ExtensionSettingIF.m_ExtSettingScreen.Show();
                            }
                        }
                    }
                    break;
                #endregion

                #region P3: Outside Line Group Setting
                case "outsideLineToolStripMenuItem":
                    {
                        CDebugLog.writeInfo("[MAIN] Outside Line Group");

                        // Same gate as extension setting. Here the window state is checked before
                        // visibility: a minimized or maximized screen is restored, otherwise it is
                        // shown if hidden or focused if visible.
                        if ((m_OutsideLineIF.m_OutsideLineGroupScreen == null) || m_OutsideLineIF.SuccessGetData == false)
                        {
                            m_OutsideLineIF.SuccessGetData = false;
                            m_OutsideLineIF.FunctionKey(m_FunctionKey);
                            m_OutsideLineIF.OpenOutsideLineGroup();
                        }
                        else
                        {
                            if (m_OutsideLineIF.m_OutsideLineGroupScreen.WindowState == FormWindowState.Minimized || m_OutsideLineIF.m_OutsideLineGroupScreen.WindowState == FormWindowState.Maximized)
                            {
                                m_OutsideLineIF.m_OutsideLineGroupScreen.Show();
                                m_OutsideLineIF.m_OutsideLineGroupScreen.WindowState = FormWindowState.Normal;
                            }
                            else
                            {
                                if (!m_OutsideLineIF.m_OutsideLineGroupScreen.Visible)
                                {
                                    m_OutsideLineIF.m_OutsideLineGroupScreen.Show();
                                }
                                else
                                {
                                    m_OutsideLineIF.m_OutsideLineGroupScreen.Focus();
                                }
                            }
                        }         
                    }
                    break;
                #endregion

                #region Conference
                case "conferenceToolStripMenuItem":
                    {
                        // AddMonitor returning true starts PBX conference-group monitoring for the
                        // own extension. When it returns false and the PBX is already monitoring,
                        // a conference-group request with -1 is queued instead; when neither
                        // holds, nothing happens.
                        if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.AddMonitor(clsConferenceGroupMonitorData.MonitorFrom.ConferenceManagement, string.Empty))
                        {
                            CClientEngineClientIF.StartConfGroupMonitor(CDataBuffer.strExt);
                        }
                        else
                        {
                            if (CDataBuffer.m_ConferenceData.ConferenceMonitorData.IsPBXMonitoring)
                            {
                                CDataBuffer.m_RequestManagerData.AddConfGroupRequest(-1);
                            }
                        }
                    }
                    break;
                #endregion
                    
                default:
                    break;
            }
        }

        #endregion

        #region Navigation - FunctionKeys - CFunctionKey.CAActivate
		/// <summary>
		/// Relays the function key window's CAActivate to this screen's subscribers with the
		/// original sender. The null check skips the call when there are none, and a subscriber's
		/// exception is logged, not propagated.
		/// </summary>
		private void m_FunctionKey_CAActivate(object sender, EventArgs e)
        {
            try
            {
                if (gn != null)
                {
                    gn(sender, e);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen] - m_FunctionKey_CAActivate " + ex.Message.ToString());
            }
        }
        #endregion

        #region Handler for CFunctionKey delegate
        /// <summary>
        /// Only re-enables the menu item. Unlike the FormClosing lambda, it neither saves the
        /// function key table nor clears m_IsFunctionKeyOpen.
        /// </summary>
        private void OnCloseFunctionKey()
        {
            m_refFunctionKeyToolStripItem.Enabled = true;
        }
        #endregion

        #region Event handler for timer for updating of agent display for ldap acquisition
        /// <summary>
        /// Event handler for timer for ldap acquisition
        /// </summary>
        private void LdapCAServerAcqProgBarTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the timeout is handled once. The timer would otherwise tick again
            // every interval while the message box is up.
            LdapCAServerAcqProgBarTimer.Stop();

            LoggerIF.CDebugLog.writeInfo("[CScreen] - Failed to acquire LDAP server data from CA Server!");

            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CALDAPFAILACQUISITION, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.warning);

            // After the warning, the search falls back to whatever server list is already on hand.
            StartSearchAll();
        }
        #endregion
  
        #region Make Call
        /// <summary>
        /// The dial is attempted first; the validity check comes after it. phoneNumber must not be
        /// null, because it is trimmed. Example: own extension "200" and phoneNumber " 200 " trim
        /// to equal values, so CLdap receives MakeCallResult("", false).
        /// </summary>
        private void OnMakeCalltoLdapContact(string phoneNumber)
        {
            AutoTransferOrConfByOffhook(phoneNumber, false, false, false);

            // If making call with or own number, or else not a valid
            // destination number, then return empty string call result.
            if (phoneNumber.Trim().Equals(CDataBuffer.strExt)
                || string.IsNullOrEmpty(
                CDialModifier.GetInstance().ModifyPhoneNumber(
                phoneNumber.Trim(), "", false)))
            {
                CLdap.GetInstance().MakeCallResult(string.Empty, false);
            }
        }
        #endregion
        
        #region LDAP
        /// <summary>
        /// Returns true at the first row with a non-empty Server_Name. A DBNull value's ToString
        /// gives the empty string, so rows with blank or missing names never count; a table of only
        /// such rows reads as empty.
        /// </summary>
        private bool IsLdapServerListNonEmpty()
        {
            foreach (DataRow serverInfo in CDataBuffer.dtblLdapServerList.Rows)
            {
                if (!string.IsNullOrEmpty(serverInfo["Server_Name"].ToString()))
                    return true;
            }
            return false;
        }
        #endregion

        #region ICD Group Features
        /// <summary>
        /// May create ICDGroup just to hold the outgoing-call status. It is not shown and gets no
        /// function key registration here. Exceptions are logged and swallowed.
        /// </summary>
        public void ICDGroup_CallChecked(bool bCallStatus)
        {
            try
            {
                if (CDataBuffer.IsICDGroupFeatureExist)
                {
                    if ((this.ICDGroup == null) || (this.ICDGroup.IsDisposed))
                    {
                        this.ICDGroup = new ICD_Group();
                        this.ICDGroup.updateIcdDisplayStatus += new EventHandler<CCustomItems.EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
                        this.ICDGroup.Register_CallCompactMode(new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
                    }

                    this.ICDGroup.setOutgoingCallStatus(bCallStatus);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen] - ICDGroup_CallChecked {0}", ex.Message));
            }

        }

        /// <summary>
        /// Returns false when the ICD feature is absent or when anything throws. It may also create
        /// a hidden ICDGroup with both callbacks wired, as ICDGroup_CallChecked does.
        /// </summary>
        public bool getICDGroupCallStatus()
        {
            bool bCallStatus = false;

            try
            {
                if (CDataBuffer.IsICDGroupFeatureExist)
                {
                    if ((this.ICDGroup == null) || (this.ICDGroup.IsDisposed))
                    {
                        this.ICDGroup = new ICD_Group();
                        //added for updating the new ICDgroup
                        this.ICDGroup.Register_CallCompactMode(new ICD_Group.CallCompactMode_Event(SetICDCompactMode));
                        this.ICDGroup.updateIcdDisplayStatus += new EventHandler<CCustomItems.EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
                    }

                    bCallStatus = this.ICDGroup.getOutgoingCallStatus();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen] - getICDGroupCallStatus {0}", ex.Message));
            }

            return bCallStatus;
        }

        /// <summary>
        /// Shows or hides the LoginLogoutList column, then rebuilds the filtered list. When search
        /// text is present, the search is re-applied so results match the new view.
        /// </summary>
        private void ICDChkBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkbox_ICDDisplay.Checked)
                {
                    dgvContactList.Columns["LoginLogoutList"].Visible = true;
                }
                else
                {
                    dgvContactList.Columns["LoginLogoutList"].Visible = false;
                }

                UpdateFilteredContactListView();

                string _SearchText = SearchText;
                if (!string.IsNullOrEmpty(_SearchText))
                {
                    tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen-ICDChkBox_CheckedChanged]{0}", ex.Message.ToString()));
            }
        }


        /// <summary>
        /// Uses a DataTable.Select filter to find ICD group rows, excluding the MyContactGroup
        /// contact type, and refreshes each member's phone presence by PhoneOffice number. Presence
        /// is set against OwnServerAscId. Exceptions are logged.
        /// </summary>
        private void UpdateContactStatusForICDGMembers()
        {
            StringBuilder sb = new StringBuilder();
            
            try
            {
                // ContactType is compared as the text of the enum's integer value, matching how
                // the column is compared as a string.
                sb.Append("IsICDGroup = 'true' AND ContactType <> '" + (int)CContactList.ContactTypeList.MyContactGroup + "'");
                    
                // ICDGroupExt holds a comma-separated list, so the extension is matched alone,
                // first, middle or last. For example, "300" matches "300", "300,301",
                // "299,300,301" and "299,300". When strICDExt is empty, every ICD group row is
                // taken.
                if (!string.IsNullOrEmpty(CDataBuffer.strICDExt))
                {
                    sb.Append(" AND (ICDGroupExt = '" + CDataBuffer.strICDExt + "' OR " +
                        "ICDGroupExt LIKE '*" + CDataBuffer.strICDExt + ",*' OR " +
                        "ICDGroupExt LIKE '*," + CDataBuffer.strICDExt + ",*' OR " +
                        "ICDGroupExt LIKE '*," + CDataBuffer.strICDExt + "*')");
                }
                
                // Select returns the matching rows. The null check and the loop cope with no
                // matches, since an empty result just skips the loop.
                DataRow[] ICDGroupList = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(sb.ToString());
                if (ICDGroupList != null)
                {
                    foreach (DataRow icdGroupMemberInfo in ICDGroupList)
                    {
                        this.SetupContactStatus(icdGroupMemberInfo["PhoneOffice"].ToString(), CDataBuffer.OwnServerAscId, CEnum.PresenceStatus.PhoneStatus);
                    }
                    ICDGroupList = null;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen-UpdateContactStatusForICDGMembers]{0}", ex.Message.ToString()));
            }
        }


        /// <summary>
        /// Static lookup: true only when the dictionary exists and holds strExtNo as a key, and
        /// false when the dictionary is null.
        /// </summary>
        public static bool ICDGroupMemberUpdate(string strExtNo)
        {
            if(GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null)
                return GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(strExtNo);
            else
                return false;
        }

        #endregion
    }
}
