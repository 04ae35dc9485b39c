/*
 * Tears down LAN-dependent UI and call state when the connection drops, and supplies contact-list
 * helpers for sorting, display names, group switching and common-contact filtering on the main
 * screen. On disconnect, LANDisconnectedEvent closes and nulls open dialogs and copies the contact
 * list's group and column layout into the first row of CDataBuffer.dtblLoginInfo. When its flag is
 * set, it also disables call controls, clears call buffers and runs LAN_Disconnection_DoWork,
 * which calls LAN_Disconnection_RunWorkerCompleted to rebuild the contact master table and ICD
 * group views. The two GetDisplayName overloads turn a contact row, or a number looked up in the
 * shared contact tables, into a "last first" name, falling back to the stored contact name.
 * FilterServerComContact and AddServerComContactInfo take a server common-contact table, blank
 * fields hidden by their flags, drop rows IsExistComContact reports true for, key the table by
 * office phone and add an extension flag column.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using IniFiles;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Web;
using CA.Common;

using CA.Login;
using LoggerIF;
using Components.CForm;
using Components.CCustomItems;
using ClientEngine.DataStructure;
using Ldap.LdapCommunicationsHelper;
using CA.Ldap;
using CA.Softphone;
using CA.CallControl;


namespace CA.Main
{
    /// <summary>
    /// The main interface of CA GUI.
    /// </summary>
    internal partial class CScreen : CPanelForm
    {
        #region LANDisconnectedEvent
        /// <summary>
        /// Enable controls to make call while LAN disconnection event is occured.
        /// </summary>
        /// <param name="bFlag"> Indicates whether LAN Recconnection is happened.</param>
        public void LANDisconnectedEvent(bool bFlag)
        {
            // Every step sits in one try block. An exception at any point, for example an empty
            // CDataBuffer.dtblAppInfo making Rows[0] throw, is logged, and every later step is
            // skipped, including the bFlag teardown and the ICD group close at the end.
            try
            {
                // The link is marked down and the automatic contact name update timer is disabled
                // before any other teardown runs.
                bIsLANConnected = false;
                contactNameAutoUpdateTimer.Enabled = false;
                CDebugLog.writeInfo("[CScreen - LANDisconnectedEvent] Timer for automatic contact name update stops due to LAN Disconnection");
                if (CAcqInfoFrmNetwork.GetInstance.NetworkProgress != null && !CAcqInfoFrmNetwork.GetInstance.NetworkProgress.IsDisposed)
                {
                    CAcqInfoFrmNetwork.GetInstance.NetworkProgress.Close();
                }

                // Each dialog below follows the same pattern. It is closed and disposed only if it
                // exists and is not already disposed, and then the field is set to null
                // unconditionally so later null checks treat it as gone.
                if (ProgressBarDialog != null && !ProgressBarDialog.IsDisposed)
                {
                    ProgressBarDialog.Close();
                    ProgressBarDialog.Dispose();
                }
                ProgressBarDialog = null;

                if (FuncKey_Dialog != null && !FuncKey_Dialog.IsDisposed)
                {
                    FuncKey_Dialog.Close();
                    FuncKey_Dialog.Dispose();
                }
                FuncKey_Dialog = null;

                if (Fm_DirectDialog != null && !Fm_DirectDialog.IsDisposed)
                {
                    Fm_DirectDialog.Close();
                    Fm_DirectDialog.Dispose();
                }
                Fm_DirectDialog = null;

                if (sd != null && !sd.IsDisposed)
                {
                    // The SDMakeCall handler is removed before closing so this screen keeps no
                    // subscription on the disposed dialog.
                    sd.SDMakeCall -= new EventHandler<EventArgs<string>>(sd_SDMakeCall);
                    sd.Close();
                    sd.Dispose();
                }
                sd = null;

                // The contact list popup is only hidden, not disposed or nulled, so the same
                // instance survives the disconnect.
                if (cContactListPopup != null && !cContactListPopup.IsDisposed)
                {
                    cContactListPopup.Hide();
                }

                if (GroupPage_Dialog != null && !GroupPage_Dialog.IsDisposed)
                {
                    GroupPage_Dialog.Close();
                    GroupPage_Dialog.Dispose();
                }
                GroupPage_Dialog = null;

                if (ParkRetrieve_Dialog != null && !ParkRetrieve_Dialog.IsDisposed)
                {
                    ParkRetrieve_Dialog.Close();
                    ParkRetrieve_Dialog.Dispose();
                }
                ParkRetrieve_Dialog = null;

                if (AccountCode_Dialog != null && !AccountCode_Dialog.IsDisposed)
                {
                    AccountCode_Dialog.Close();
                    AccountCode_Dialog.Dispose();
                }
                AccountCode_Dialog = null;

                if (newSetting != null && !newSetting.IsDisposed)
                {
                    newSetting.Close();
                    newSetting.Dispose();
                }
                newSetting = null;

                if (functionPresetOption != null && !functionPresetOption.IsDisposed)
                {
                    functionPresetOption.Close();
                    functionPresetOption.Dispose();
                }
                functionPresetOption = null;

                if (functionPresetManager != null && !functionPresetManager.IsDisposed)
                {
                    // The preset manager's own LANDisconnected handling runs while the form is
                    // still open, before it is closed and disposed.
                    functionPresetManager.LANDisconnected();
                    functionPresetManager.Close();
                    functionPresetManager.Dispose();
                }
                functionPresetManager = null;

                if (functionPresetPopup != null && !functionPresetPopup.IsDisposed)
                {
                    functionPresetPopup.Close();
                    functionPresetPopup.Dispose();
                }
                functionPresetPopup = null;

                if (Fm_ContactGroupCustomize != null && !Fm_ContactGroupCustomize.IsDisposed)
                {
                    Fm_ContactGroupCustomize.Close();
                    Fm_ContactGroupCustomize.Dispose();
                }
                Fm_ContactGroupCustomize = null;

                if (newMSWManager != null && !newMSWManager.IsDisposed)
                {
                    newMSWManager.Close();
                    newMSWManager.Dispose();
                }
                newMSWManager = null;

                DataTable dtblTemp = CDataBuffer.dtblAppInfo;
                if (CDataBuffer.dtblAppInfo != null)
                {
                    dtblTemp = CDataBuffer.dtblAppInfo;
                    // Only a Softphone value of 1 leads to closing the softphone, and only when
                    // its process exists and has not exited. The (int) cast unboxes, so a DBNull
                    // or non-Int32 value throws and ends the whole method through the catch.
                    int Softphone = (int)dtblTemp.Rows[0]["Softphone"];
                    if (Softphone == 1)
                    {
                        if (CSoftphoneHandler.proc != null && !CSoftphoneHandler.proc.HasExited)
                        {
                            CSoftphoneHandler.CloseSoftphone();
                            CDebugLog.writeInfo("[CScreen - LANDisconnectedEvent] Softphone Closed. ");
                        }
                    }
                }

                dtblTemp = CDataBuffer.dtblLoginInfo;
                // Network-tab logins skip this step. Otherwise the selected contact group text,
                // its index, and the visibility and width of each contact list column are copied
                // into the first row of the shared login info table.
                if (!bIsNetworkTab && dtblTemp != null)
                {
                    CDebugLog.writeInfo("[LANDisconnectedEvent] Contact list group: " + SelectedContactGroup.ToString());
                    dtblTemp.Rows[0]["CB_ContactGroup"] = CDataBuffer.strCAContactListGroup;
                    dtblTemp.Rows[0]["CB_ContactGroupIndex"] = SelectedContactGroup;
                    dtblTemp.Rows[0]["ContactColVisible"] = GetContactListColVisible("Contact");
                    dtblTemp.Rows[0]["ContactColWidth"] = GetContactListColWidth("Contact");
                    dtblTemp.Rows[0]["PhoneOfficeColVisible"] = GetContactListColVisible("PhoneOffice");
                    dtblTemp.Rows[0]["PhoneOfficeColWidth"] = GetContactListColWidth("PhoneOffice");


                    dtblTemp.Rows[0]["LocationColVisible"] = GetContactListColVisible("Location");
                    dtblTemp.Rows[0]["LocationColWidth"] = GetContactListColWidth("Location");


                    dtblTemp.Rows[0]["PhoneMobileColVisible"] = GetContactListColVisible("PhoneMobile");
                    dtblTemp.Rows[0]["PhoneMobileColWidth"] = GetContactListColWidth("PhoneMobile");
                    dtblTemp.Rows[0]["PhoneHomeColVisible"] = GetContactListColVisible("PhoneHome");
                    dtblTemp.Rows[0]["PhoneHomeColWidth"] = GetContactListColWidth("PhoneHome");
                    dtblTemp.Rows[0]["PhoneSecretaryColVisible"] = GetContactListColVisible("PhoneSecretary");
                    dtblTemp.Rows[0]["PhoneSecretaryColWidth"] = GetContactListColWidth("PhoneSecretary");
                    dtblTemp.Rows[0]["EmailColVisible"] = GetContactListColVisible("Email");
                    dtblTemp.Rows[0]["EmailColWidth"] = GetContactListColWidth("Email");
                    dtblTemp.Rows[0]["EmailToSMSColVisible"] = GetContactListColVisible("EmailToSMS");
                    dtblTemp.Rows[0]["EmailToSMSColWidth"] = GetContactListColWidth("EmailToSMS");
                }
                else
                {
                    CDebugLog.writeInfo("[LANDisconnectedEvent] Network login. No contact list group is saved.");
                }
                dtblTemp = null;

                //This method will disable history tab screen.
                if (bFlag == true)
                {
                    if (History != null)
                        History.LANDisconnectedEvent();

                    if (op != null)
                        op.LANDisconnectedEvent();

                    if (m_ExtensionSettingIF != null)
                    {
                        m_ExtensionSettingIF.CloseProgressBar();
                        if (m_ExtensionSettingIF.m_ExtSettingScreen != null)
                        {
                            m_ExtensionSettingIF.m_ExtSettingScreen.LANDisconnectedEvent();
                        }
                    }
                    if (m_OutsideLineIF != null && m_OutsideLineIF.m_OutsideLineGroupScreen != null)
                    {
                        m_OutsideLineIF.m_OutsideLineGroupScreen.LANDisconnectedEvent();
                    }

                    if (CLdap.GetInstance().m_isLdapOpen)
                    {
                        CLdapInterface.OnEndMakeCall(true);
                    }
                    if (OneLookSearchDlg != null && !OneLookSearchDlg.IsDisposed)
                    {
                        OneLookSearchDlg.Close();
                        OneLookSearchDlg.Dispose();
                    }
                    OneLookSearchDlg = null;

                    // Hold flags are cleared here. Further down, the caller-ID strings, listen-in
                    // markers, long-distance call table and call control buffer are reset, so call
                    // tracking starts empty.
                    CDataBuffer.bIsHoldingEnd = false;
                    CDataBuffer.bIsHold = false;
                    SpeedDialRightMenu.Enabled = false;
                    cbDialBox.Enabled = false;
                    btnOffHook.Enabled = false;
                    btnOnHook.Enabled = false;
                    btnOffHook1.Enabled = false;
                    btnOnHook1.Enabled = false;
                    btnPhoneOffice.Enabled = false;
                    btnPhoneMobile.Enabled = false;
                    btnPhoneHome.Enabled = false;
                    btnVoiceMsg.Enabled = false;
                    btnChat.Enabled = false;
                    btnPhoneOfficeSmall.Enabled = false;
                    btnPhoneMobileSmall.Enabled = false;
                    btnPhoneHomeSmall.Enabled = false;
                    btnVoiceMsgSmall.Enabled = false;
                    btnChatSmall.Enabled = false;
                    addMemberToConferenceToolStripMenuItem.Enabled = false;
                    addMemberToConferenceToolStripMenuItem1.Enabled = false;
                    // The new-contact dialog is closed only in server mode and is left open
                    // otherwise.
                    if (CDataBuffer.boIsServerMode)
                    {
                        if (newContact != null && !newContact.IsDisposed)
                        {
                            newContact.Close();
                            newContact.Dispose();
                        }
                        newContact = null;
                    }

                    pickToolStripMenuItem.Enabled = false;
                    copyContactListFromPBToolStripMenuItem.Enabled = false;

                    callPhoneOfficeToolStripMenuItem.Enabled = false;
                    callPhoneMobileToolStripMenuItem.Enabled = false;
                    callPhoneHomeToolStripMenuItem.Enabled = false;

                    // The pick-up item and its separator are hidden, not just disabled, so that
                    // entry disappears from the context menu.
                    pickUpTheIncomingCallToolStripMenuItem.Visible = false;
                    toolStripSeparator2.Visible = false;
                    pickUpTheIncomingCallToolStripMenuItem.Enabled = false;
                    copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = false;
                    copyContactListFromPBToolStripMenuItem.Enabled = false;

                    leaveVoiceMessageToolStripMenuItem.Enabled = false;
                    startChatToolStripMenuItem.Enabled = false;
                    chatCallBackToolStripMenuItem.Enabled = false;


                    CDataBuffer.HangUpCallerID = "";
                    CDataBuffer.str2WayRecCallerID = string.Empty;
                    CDataBuffer.strCWaitCallID = string.Empty;
                    CDataBuffer.strLastCHold = string.Empty;
                    CDataBuffer.strVMTransfer = string.Empty;
                    CDataBuffer.bIsVMTranfer = false;
                    CDataBuffer.pIsListenIn.First = false;
                    CCallControl.pClearListenIn.First = 0;
                    CMain.htLongDistanceCall.Clear();
                    CClsCallControl.GetCallControlInstance().ResetCallControlBuffer();
                    CWindowsMediaPlayer.GetPlayerInstance().Close_BalloonHandler();

                    // Supervisor mode has extra email, web access and agent-control items, and
                    // these are disabled as well.
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                    {
                        btnSendEmail.Enabled = false;
                        btnSendEmailSmall.Enabled = false;
                        btnWebAccess.Enabled = false;
                        btnWebAccessSmall.Enabled = false;
                        redirectToolStripMenuItem.Enabled = false;
                        loginToolStripMenuItem.Enabled = false;
                        logoutToolStripMenuItem.Enabled = false;
                        listenInToolStripMenuItem.Enabled = false;
                        overrideToolStripMenuItem.Enabled = false;
                        takeOverToolStripMenuItem.Enabled = false;
                    }

                    lnkICDGroup.Visible = false;
                    // This runs before the ICD group windows are closed further down, so the
                    // refresh it triggers in LAN_Disconnection_RunWorkerCompleted still finds them
                    // open.
                    LAN_Disconnection_DoWork();
                }

                // From here on, the steps run whatever the value of bFlag.
                CDataBuffer.bIsIdleAbsentMessageClear = false;

                if (ICDGroup != null && !ICDGroup.IsDisposed)
                {
                    // The status-update handler is detached before closing so the disposed ICD
                    // group window holds no link back to this screen.
                    ICDGroup.updateIcdDisplayStatus -= new System.EventHandler<EventArgs<CEnum.ICDGroupLoginState>>(updateICDGroupDisplay);
                    ICDGroup.Close();
                    ICDGroup.Dispose();
                }
                ICDGroup = null;
                if (ICDGroupCompact != null && !ICDGroupCompact.IsDisposed)
                {
                    ICDGroupCompact.Close();
                    ICDGroupCompact.Dispose();
                }
                ICDGroupCompact = null;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - LANDisconnectedEvent] " + ex.Message);
            }
        }

        /// <summary>
        /// Clear LAN connection all data.
        /// </summary>
        private void LAN_Disconnection_DoWork()
        {
            // Runs synchronously on the caller's thread. The completion step is called directly at
            // the end, and any exception it throws is also caught and logged here.
            try
            {
                // Every cached contact status is cleared and each known agent is marked logged
                // out, so the ICD group views rebuilt next show no agent logged in.
                CA.Common.ContactStatusCtrl.m_singleton.ClearAllStatus();

                if (CDataBuffer.lstAgentLoginStatus != null)
                {
                    foreach (CDataStrucICDGroup.AgentLoginStatus agent in CDataBuffer.lstAgentLoginStatus)
                    {
                        agent.loggedInState = false;
                    }
                }

                LAN_Disconnection_RunWorkerCompleted();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[LAN_Disconnection_DoWork]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// LAN recconection after all process is done. 
        /// </summary>
        private void LAN_Disconnection_RunWorkerCompleted()
        {
            // Rebuilds the contact master table. In supervisor mode it also refreshes the table's
            // ICD group entries for both the Main and MYList views.
            InitContactMasterTable();
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                UpdateContactMasterTableICDGroup("Main");
                UpdateContactMasterTableICDGroup("MYList");
            }
            if (m_FunctionKey != null)
            {
                // The function keys are refreshed by calling the handler with a null sender and
                // null args.
                m_FunctionKey.OnChangeContactListDetails(null, null);
            }
            if (ICDGroup != null && !ICDGroup.IsDisposed)
            {
                // ICD_Group is given the same agent list object that CDataBuffer holds, whose
                // entries were just marked logged out. The current status is forced to Ready
                // before the list is set up and redrawn.
                CA.ICDGroup.ICD_Group.listAgentStatus = CDataBuffer.lstAgentLoginStatus;
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                ICDGroup.setupICDGroupList();
                ICDGroup.UpdateICDGroupStatus();
            }
            if (ICDGroupCompact != null && !ICDGroupCompact.IsDisposed)
            {
                // The compact view gets the same list and status, but only a status update and no
                // list setup.
                CA.ICDGroup.ICD_Group.listAgentStatus = CDataBuffer.lstAgentLoginStatus;
                CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
                ICDGroupCompact.UpdateICDGroupStatus();
            }
        }

        #endregion

        /// <summary>
        /// Runs after the grid is sorted. Ascending is stored as 0, and descending or no sort as 1;
        /// for example, sorting a column descending stores 1 in m_sortOrder.
        /// </summary>
        private void dgvContactList_Sorted(object sender, EventArgs e)
        {
            int iSortOrder = (dgvContactList.SortOrder == System.Windows.Forms.SortOrder.Ascending) ? 0 : 1;
            m_sortOrder = iSortOrder;
            // An active search is re-applied after the sort. The search box counts when
            // CDataBuffer.iSearchDial is 0 and the dial box when it is 1, and empty text in the
            // relevant box skips the re-search.
            if ((tbSearchBox.Text != "" && CDataBuffer.iSearchDial.Equals(0)) || (cbDialBox.Text != "" && CDataBuffer.iSearchDial.Equals(1)))
            {
                tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
            }

            if (dgvContactList.Rows.Count > 0)
            {
                dgvContactList.ClearSelection();
                // After the selection is cleared, the first row is selected only when no contact
                // is being added or modified.
                if (!isAddOrModifyContact)
                {
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"]; // set focus on first item
                    dgvContactList.Rows[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Sets the soring order of the contact list 
        /// </summary>
        public int m_sortOrder
        {
            // While the grid is actually sorted, the cached value from the sort handler is
            // returned. Otherwise a non-DBNull CASorting in the first login info row replaces the
            // cache; for example, an unsorted grid with CASorting 1 returns 1. This path assumes
            // dtblLoginInfo has at least one row and that CASorting unboxes as int.
            get
            {
                if (dgvContactList != null && dgvContactList.SortOrder != System.Windows.Forms.SortOrder.None)
                {
                    return iSortOrder;
                }
                else if (CDataBuffer.dtblLoginInfo.Rows[0]["CASorting"] != DBNull.Value)
                {
                    iSortOrder = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CASorting"];
                }
                return iSortOrder;
            }
            set
            {
                iSortOrder = value;
            }
        }

        /// <summary>
        /// Clears the dial box text.
        /// </summary>
        public void ClearDialBox()
        {
            cbDialBox.Text = "";
        }

        /// <summary>
        /// Gets the contact name based on the ContactType.
        /// </summary>
        /// <param name="drTemp"> Combines the rows in data table.</param>
        /// <param name="contactType">Combines the table elements from the selected CAContactType.</param>
        /// <returns>Returns the clicked contact name.</returns>
        public static string GetDisplayName(DataRow drTemp, CEnum.CAContactType contactType)
        {
            // Common and Network rows use the server column names gated by bl flags, and every
            // other type uses the underscore columns without flags. Both give last name, a space,
            // then first name when both exist, one name alone when the other is empty, and the
            // stored contact name when neither qualifies.
            string ContactName = string.Empty;
            switch (contactType)
            {
                case CEnum.CAContactType.Common:
                case CEnum.CAContactType.Network:
                    // The flags only decide whether a built name is used at all, and inside the
                    // branch both names are taken as stored. Example: blfirstName true, firstName
                    // "B" and lastName "A" give "A B". A missing column throws, and nothing here
                    // catches it.
                    if ((drTemp["blfirstName"].Equals(true) && !drTemp["firstName"].ToString().Equals(string.Empty))
                        || (drTemp["bllastName"].Equals(true) && !drTemp["lastName"].ToString().Equals(string.Empty)))
                    {
                        if (string.IsNullOrEmpty(drTemp["lastName"].ToString()))
                        {
                            ContactName = drTemp["firstName"].ToString();
                        }
                        else if (string.IsNullOrEmpty(drTemp["firstName"].ToString()))
                        {
                            ContactName = drTemp["lastName"].ToString();
                        }
                        else
                        {
                            ContactName = drTemp["lastName"] + " " + drTemp["firstName"];
                        }
                    }
                    else
                    {
                        ContactName = drTemp["contactName"].ToString();
                    }
                    break;

                default:
                    // Empty means an empty string after ToString, so a DBNull value also counts as
                    // empty.
                    if (!drTemp["First_Name"].ToString().Equals(string.Empty)
                        || !drTemp["Last_Name"].ToString().Equals(string.Empty))
                    {
                        if (drTemp["Last_Name"].ToString().Equals(string.Empty))
                        {
                            ContactName = drTemp["First_Name"].ToString();
                        }
                        else if (drTemp["First_Name"].ToString().Equals(string.Empty))
                        {
                            ContactName = drTemp["Last_Name"].ToString();
                        }
                        else
                        {
                            ContactName = drTemp["Last_Name"] + " " + drTemp["First_Name"];
                        }
                    }
                    else
                    {
                        ContactName = drTemp["Contact_Name"].ToString();
                    }
                    break;
            }
            return ContactName;
        }

        /// <summary>
        /// Gets the ContactName by using the PBX and Conference Number
        /// </summary>
        /// <param name="PBXAssocId"> PBX association id.</param>
        /// <param name="ConfPriorityNo"> Conference priority number.</param>
        /// <param name="CAContactType"> Contact type in CA.</param>
        /// <param name="MyListTabIndex">MyList tab index.</param>
        /// <returns>Returns the ContactName.</returns>
        public static string GetDisplayName(int PBXAssocId, string ConfPriorityNo, CEnum.CAContactType CAContactType, int MyListTabIndex)
        {
            // Returns the trimmed name, or an empty string when nothing matches or an exception is
            // logged.
            string ContactName = string.Empty;

            try
            {
                // A MyListTabIndex of zero or less searches own and network common contacts first,
                // then the local contact list. A positive index searches only that MyList tab.
                if (MyListTabIndex <= 0)
                {
                    DataRow dr = null;

                    // The number is trimmed for each comparison, so a null ConfPriorityNo throws
                    // here and ends in the catch with an empty result.
                    dr = SelectOwnOrNetworkComContact(ConfPriorityNo.Trim(), PBXAssocId);
                    if (dr == null)
                    {
                        // When no common contact is found, Network lookups and MYList lookups with
                        // PBXAssocId above 1 stop here with an empty name. Any other case falls
                        // back to scanning the contact list.
                        if (CAContactType == CEnum.CAContactType.Network)
                        {
                            return string.Empty;
                        }
                        else if (CAContactType == CEnum.CAContactType.MYList && PBXAssocId > 1)
                        {
                            return string.Empty;
                        }
                        if (CDataBuffer.dtblContactList != null)
                        {
                            // The scan locks the shared contact table and stops at the first row
                            // whose mobile, home or office number equals the number. Example: last
                            // name "" and first name "B" give " B", which is not blank, so the
                            // loop breaks and the final Trim returns "B". If both names are blank,
                            // Contact_Name is used.
                            lock (CDataBuffer.dtblContactList)
                            {
                                foreach (DataRow drContactList in CDataBuffer.dtblContactList.Rows)
                                {
                                    if (drContactList["Phone_Mobile"].ToString().Equals(ConfPriorityNo.Trim())
                                        || drContactList["Phone_Home"].ToString().Equals(ConfPriorityNo.Trim())
                                        || drContactList["Phone_Office"].ToString().Equals(ConfPriorityNo.Trim()))
                                    {
                                        ContactName = drContactList["Last_Name"].ToString() + " "
                                            + drContactList["First_Name"].ToString();
                                        if (!string.IsNullOrEmpty(ContactName.Trim()))
                                            break;
                                        else
                                            ContactName = drContactList["Contact_Name"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A found common contact is named from the server columns first, and from
                        // the underscore columns if that result is blank.
                        ContactName = GetDisplayName(dr, CEnum.CAContactType.Common);
                        if (string.IsNullOrEmpty(ContactName.Trim()))
                            ContactName = GetDisplayName(dr, CEnum.CAContactType.Personal);
                    }
                    // CancelEdit discards any pending edit on the row before the reference is
                    // dropped.
                    if (dr != null)
                        dr.CancelEdit();
                    dr = null;
                }
                else if (CDataBuffer.dtblMyList != null)
                {
                    // Single quotes in the number are doubled to escape them inside the DataTable
                    // filter expression. Example: tab 2 and number 12'3 give Tab_Group = 2 AND
                    // Phone_Office = '12''3'.
                    string rowFilter = "Tab_Group = " + MyListTabIndex + " AND Phone_Office = '" + (ConfPriorityNo ?? string.Empty).Replace("'", "''") + "'";
                    DataRow[] rowResult = CDataBuffer.dtblMyList.Select(rowFilter);
                    if (rowResult != null && rowResult.Length > 0)
                    {
                        // Only the first matching row is used, with the same last-first naming and
                        // Contact_Name fallback.
                        DataRow drMyList = rowResult[0];
                        ContactName = drMyList["Last_Name"].ToString() + " "
                            + drMyList["First_Name"].ToString();
                        if (string.IsNullOrEmpty(ContactName.Trim()))
                            ContactName = drMyList["Contact_Name"].ToString();
                        drMyList.CancelEdit();
                        drMyList = null;
                        rowResult = null;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen][GetDisplayName] - " + ex.Message);
            }

            return ContactName.Trim();
        }

        #region ContactGroup

        /// <summary>
        /// Loads the Contact_ListView based on selected ComboBox value. (on Selection Commited).
        /// </summary>
        /// <param name="sender"> Object.</param>
        /// <param name="e"> Event Arguments.</param>
        private void ContactGroup_SelectionChangeCommited(object sender, EventArgs e)
        {
            // In combo box mode, only a committed selection triggers filtering. Turning Enabled
            // off and on restarts the timer's countdown, so quick successive changes keep pushing
            // the next tick back.
            if (!m_bIsListView)
            {
                ContactGroupTimer.Enabled = false;
                ContactGroupTimer.Enabled = true;
                ContactGroupTimer.Start();
            }
        }

        /// <summary>
        /// Loads the Contact_Listview based on selected ComboBox value. (on index changed).
        /// </summary>
        /// <param name="sender"> Object.</param>
        /// <param name="e"> Event Arguments.</param>
        private void ContactGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // In list view mode, the index change triggers filtering instead. Tooltips are
            // suspended until the tick, and the tab control's current index is synced to the combo
            // box before the same timer restart.
            if (m_bIsListView)
            {
                bSetTooltip = false;
                tab_ContactListGroup.iCurrentTabIndex = cb_ContactListGroup.SelectedIndex;
                ContactGroupTimer.Enabled = false;
                ContactGroupTimer.Enabled = true;
                ContactGroupTimer.Start();
            }
        }

        /// <summary>
        /// Contact Group timer(Timer object) timer tick event.
        /// </summary>
        /// <param name="sender"> Object.</param>
        /// <param name="e"> Event Arguments.</param>
        private void ContactGroupTimer_tick(object sender, EventArgs e)
        {
            // Focus moves to the grid before the group filter is applied, and tooltips are
            // switched back on afterwards.
            dgvContactList.Focus();
            ContactListGroupFilter();
            bSetTooltip = true;
        }

        /// <summary>
        /// this event is called when Fm_contactGroup customize button is clicked.
        /// </summary>
        /// <param name="sender"> sender.</param>
        /// <param name="e"> Event Arguments.</param>
        private void Fm_ContactGroupCustomize_Event_UpdateContactListGroupScreen(object sender, EventArgs<int> e)
        {
            // The grid's data source is cast to DataTable, so any other source type throws, and
            // the catch logs it.
            try
            {
                DataRow[] foundRows;
                // Selects personal contacts in the group given by e.Value1 and sets their
                // ContactGroup to -1. AcceptChanges commits each change so the row is not left
                // marked as modified.
                foundRows = ((DataTable)dgvContactList.DataSource).Select(
                    "ContactGroup = '" + e.Value1 + "' AND ContactType = '" + CEnum.CAContactType.Personal.ToString() + "'"
                    );

                foreach (DataRow dr in foundRows)
                {
                    dr["ContactGroup"] = -1;
                    dr.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[Cscreen - Fm_ContactGroupCustomize_Event_UpdateContactListGroupScreen]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Get current contact type
        /// </summary>
        /// <returns></returns>
        private List<string> GetContactListGroupType()
        {
            // Returns null when no cell is selected. Otherwise it returns three strings from the
            // row of the first selected cell, in this order: office phone, group ID and contact
            // type. A null cell value makes ToString throw, and nothing here catches it.
            List<string> infolist = null;
            if (dgvContactList.SelectedCells.Count > 0)
            {
                infolist = new List<string>();
                int RowIndex = dgvContactList.SelectedCells[0].RowIndex;
                infolist.Add(dgvContactList.Rows[RowIndex].Cells["PhoneOffice"].Value.ToString());//current phone
                infolist.Add(dgvContactList.Rows[RowIndex].Cells["ContactGroup"].Value.ToString());//current groupID
                infolist.Add(dgvContactList.Rows[RowIndex].Cells["ContactType"].Value.ToString());//curernt contactType
            }
            return infolist;
        }

        #endregion

        private void CalltoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An office number at least DM_Min_Digit long sets bIsCOLine before dialling, and a
            // shorter one leaves the flag as it was. Example: with DM_Min_Digit 5, 12345 sets it
            // and 123 does not.
            if (currentContact["Phone_Office"].ToString().Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
            {
                GlobalData.CData.bIsCOLine = true;
            }
            AutoTransferOrConfByOffhook(currentContact["Phone_Office"].ToString(), true, false, false);
            // A running search has its text cleared after the dial call returns.
            if (bSearching) { SearchText = string.Empty; }
        }

        /// <summary>
        /// Outside Line Group dialed call display.
        /// </summary>
        /// <param name="dialingNumber">The string Combines the numbers to display.</param>
        public void OutsideLineGroupCallDisplay(string dialingNumber)
        {
            // The dial box is filled before UpdateDialledHistory runs.
            cbDialBox.Text = dialingNumber;
            UpdateDialledHistory();
        }

        public void FocusAfterDialBoxText()
        {
            cbDialBox.Focus();
            // Places the caret at the end of the text with nothing selected; for an empty box that
            // is position 0.
            int startPosition = cbDialBox.Text.Length > 0 ? (int)cbDialBox.Text.Length : 0;
            cbDialBox.SelectionStart = startPosition;
            cbDialBox.SelectionLength = 0;
        }

        private string GetCommonContactGroup(int iSel)
        {
            string strComGrp = string.Empty;
            try
            {
                // Returns the name of the first department whose iLocation equals iSel, or an
                // empty string when none matches. A null department list throws inside the try and
                // also yields an empty string.
                foreach (CDataStrucServerInfor.ServerDepartment item in CDataBuffer.lstServerDepartment)
                {
                    if (item.iLocation == iSel)
                    {
                        strComGrp = item.departmentName;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CSreen - GetCommonContactGroup]" + ex.Message.ToString());
            }
            return strComGrp;
        }
        public DataTable FilterServerComContact(DataTable dtbl_CommonContact)
        {
            // Changes the passed table in place and returns the same instance, and a null table is
            // returned as null.
            List<DataRow> lstRowEqual = new List<DataRow>();
            try
            {
                if (dtbl_CommonContact != null)
                {
                    //Filter First
                    for (int i = 0; i < dtbl_CommonContact.Rows.Count; i++)
                    {
                        // Each row first has its hidden fields blanked and is then tested with
                        // IsExistComContact. Matches are only collected here and removed after the
                        // loop, because removing rows inside this index loop would shift later
                        // rows and skip some.
                        IsAvailableComContact(dtbl_CommonContact.Rows[i]);
                        if (IsExistComContact(dtbl_CommonContact.Rows[i]))
                        {
                            lstRowEqual.Add(dtbl_CommonContact.Rows[i]);
                        }
                    }
                }
                //Remove Duplicate
                if (lstRowEqual.Count > 0)
                {
                    foreach (DataRow dr in lstRowEqual)
                    {
                        dtbl_CommonContact.Rows.Remove(dr);
                    }
                }
                // Rows whose office number IsAvailableComContact blanked all share an empty value,
                // so two such rows count as duplicates for the key below.
                if (dtbl_CommonContact != null)
                {
                    // The office phone becomes the primary key. Duplicate or null office numbers
                    // make this throw, the catch logs it, and the filtered table is returned
                    // without the key.
                    dtbl_CommonContact.PrimaryKey = new DataColumn[] { dtbl_CommonContact.Columns["phoneOffice"] };
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CSreen - FilterServerComContact]" + ex.Message.ToString());
            }
            return dtbl_CommonContact;
        }

        /// <summary>
        /// Blanks, in place, each field whose bl flag reads False as text, and returns nothing.
        /// Comparing ToString with false.ToString() matches a boolean false or the text "False",
        /// but not DBNull.
        /// </summary>
        private void IsAvailableComContact(DataRow dr)
        {
            if (dr["blcontactName"].ToString().Equals(false.ToString()))
            {
                dr["contactName"] = "";
            }
            if (dr["blemailAddress"].ToString().Equals(false.ToString()))
            {
                dr["emailAddress"] = "";
            }
            if (dr["blfirstName"].ToString().Equals(false.ToString()))
            {
                dr["firstName"] = "";
            }
            if (dr["bllastName"].ToString().Equals(false.ToString()))
            {
                dr["lastName"] = "";
            }
            if (dr["blnwkDepartmentNo"].ToString().Equals(false.ToString()))
            {
                dr["nwkDepartmentNo"] = 0;
            }
            // The office phone depends only on blPOfficeAvailable. Home, mobile and secretary
            // numbers are blanked only when their availability is 0 and their own bl flag is also
            // false. Equals(0) is true only for a boxed Int32 zero, so a value stored as another
            // numeric type never matches.
            if (dr["blPOfficeAvailable"].Equals(0))
            {
                dr["phoneOffice"] = "";
            }
            if (dr["blPHomeAvailable"].Equals(0))
            {
                if (dr["blphoneHome"].ToString().Equals(false.ToString()))
                {
                    dr["phoneHome"] = "";
                }
            }
            if (dr["blPMobileAvailable"].Equals(0))
            {
                if (dr["blphoneMobile"].ToString().Equals(false.ToString()))
                {
                    dr["phoneMobile"] = "";
                }
            }
            if (dr["blPSecretaryAvailable"].Equals(0))
            {
                if (dr["blphoneSecretary"].ToString().Equals(false.ToString()))
                {
                    dr["phoneSecretary"] = "";
                }
            }
            if (dr["blurl1st"].ToString().Equals(false.ToString()))
            {
                dr["url1st"] = "";
            }
            if (dr["blurl2nd"].ToString().Equals(false.ToString()))
            {
                dr["url2nd"] = "";
            }
            if (dr["blurl3rd"].ToString().Equals(false.ToString()))
            {
                dr["url3rd"] = "";
            }
            // Numeric fields are reset to 0 rather than to an empty string.
            if (dr["blvmNo"].ToString().Equals(false.ToString()))
            {
                dr["vmNo"] = 0;
            }
            if (dr["blnwkDepartmentNo"].ToString().Equals(false.ToString()))
            {
                dr["nwkDepartmentNo"] = 0;
            }
        }
        public DataTable AddServerComContactInfo(DataTable dtbl_CommonContact)
        {
            try
            {
                // The Ext_Flag column is added and filled only once. A table that already has the
                // column is returned unchanged, so a second call does not recompute the values.
                if (dtbl_CommonContact != null && !dtbl_CommonContact.Columns.Contains("Ext_Flag"))
                {
                    dtbl_CommonContact.Columns.Add("Ext_Flag", typeof(int));
                    for (int i = 0; i < dtbl_CommonContact.Rows.Count; i++)
                    {
                        string PhoneOffice = dtbl_CommonContact.Rows[i]["phoneOffice"].ToString();
                        // Each row gets the result of IsExitsComContactExtension for its office
                        // number. An exception partway through is logged and leaves the new column
                        // in place, with the remaining rows unfilled.
                        dtbl_CommonContact.Rows[i]["Ext_Flag"] = IsExitsComContactExtension(PhoneOffice);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-AddServerComContactInfo]" + ex.Message.ToString());
            }
            return dtbl_CommonContact;
        }
    }
}
