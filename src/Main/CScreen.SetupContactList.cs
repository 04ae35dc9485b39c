/*
 * Keeps the main screen's contact grid in step with contact data and presence changes, and also
 * keeps tooltips and the button layout up to date. SetupContactStatus handles presence updates. It
 * moves to the UI thread, collects the grid rows for an extension, rewrites their status columns
 * from clsContactListOperation, refreshes the open popup and the current contact, repaints the
 * matching visible rows and raises the static PresenceStatusChanged event. The SetupContactList
 * overloads add, delete and modify personal, common, network and MYList rows. They copy source
 * rows into grid-table rows through UpdateGridViewlContact while holding a lock on the target
 * table. Both paths then set bIsUpdateRowState and refresh the views and buttons that depend on
 * the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using CA.Contact_List;
using CA.Common;
using CA.Outlook;

using ClientEngine;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using CA.DataAccess;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace CA.Main
{
    partial class CScreen
    {
        #region " Events Declaration "
        /// <summary>
        /// Attaches tooltip text to the call, mode and action buttons. Both the small and large
        /// button sets get text, so the tooltips are right whichever layout UpdateButtonMode shows.
        /// </summary>
        private void UpdateToolTips()
        {
            CCustomToolTip.AttachToolTips((Control)btnACDReport, CConstant.GetInstance.CA_ACDREPORT);
            CCustomToolTip.AttachToolTips((Control)btnOffHook, CConstant.GetInstance.CA_DIALORANSWER);
            CCustomToolTip.AttachToolTips((Control)btnOnHook, CConstant.GetInstance.CA_DISCONNECT);
            CCustomToolTip.AttachToolTips((Control)btnOffHook1, CConstant.GetInstance.CA_DIALORANSWER);
            CCustomToolTip.AttachToolTips((Control)btnOnHook1, CConstant.GetInstance.CA_DISCONNECT);
            CCustomToolTip.AttachToolTips((Control)btnACDReport, CConstant.GetInstance.CA_ACDREPORT);


            // In supervisor mode the chat, voice-message and web-access buttons carry takeover,
            // logout and busy-override text. In every other mode they keep their normal actions.
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
            {
                CCustomToolTip.AttachToolTips((Control)btnMoreSmall, CConstant.GetInstance.OB_MORE);
                // The chat tooltip switches to the chat-callback wording only when the small chat
                // button's Tag is exactly the string "ChatCallBack". Any other Tag, including
                // null, gives the start-chat text.
                if ((string)btnChatSmall.Tag == "ChatCallBack")
                {
                    CCustomToolTip.AttachToolTips((Control)btnChatSmall, CConstant.GetInstance.CHAT_LBL_CHATCALLBACK);
                }
                else
                {
                    CCustomToolTip.AttachToolTips((Control)btnChatSmall, CConstant.GetInstance.RCM_STARTCHAT);
                }
                CCustomToolTip.AttachToolTips((Control)btnVoiceMsgSmall, CConstant.GetInstance.OB_LEAVEVOICEMESSAGE);
                CCustomToolTip.AttachToolTips((Control)btnWebAccessSmall, CConstant.GetInstance.RCM_ACCESSWEB);

                CCustomToolTip.AttachToolTips((Control)btnMore, CConstant.GetInstance.OB_MORE);
                if ((string)btnChatSmall.Tag == "ChatCallBack")
                {
                    CCustomToolTip.AttachToolTips((Control)btnChat, CConstant.GetInstance.CHAT_LBL_CHATCALLBACK);
                }
                else
                {
                    CCustomToolTip.AttachToolTips((Control)btnChat, CConstant.GetInstance.RCM_STARTCHAT);
                }
                CCustomToolTip.AttachToolTips((Control)btnVoiceMsg, CConstant.GetInstance.OB_LEAVEVOICEMESSAGE);
                CCustomToolTip.AttachToolTips((Control)btnWebAccess, CConstant.GetInstance.RCM_ACCESSWEB);
            }
            else
            {
                // In this branch both hook buttons get the same texts that were already attached
                // above, before the mode check.
                CCustomToolTip.AttachToolTips((Control)btnOffHook, CConstant.GetInstance.CA_DIALORANSWER);
                CCustomToolTip.AttachToolTips((Control)btnOnHook, CConstant.GetInstance.CA_DISCONNECT);

                CCustomToolTip.AttachToolTips((Control)btnChatSmall, CConstant.GetInstance.OB_TAKEOVER);
                CCustomToolTip.AttachToolTips((Control)btnVoiceMsgSmall, CConstant.GetInstance.OB_LOGOUT);
                CCustomToolTip.AttachToolTips((Control)btnWebAccessSmall, CConstant.GetInstance.OB_BUSYOVERRIDE);

                CCustomToolTip.AttachToolTips((Control)btnMore, CConstant.GetInstance.OB_MORE);
                CCustomToolTip.AttachToolTips((Control)btnChat, CConstant.GetInstance.OB_TAKEOVER);
                CCustomToolTip.AttachToolTips((Control)btnVoiceMsg, CConstant.GetInstance.OB_LOGOUT);
                CCustomToolTip.AttachToolTips((Control)btnWebAccess, CConstant.GetInstance.OB_BUSYOVERRIDE);
                CCustomToolTip.AttachToolTips((Control)btnMoreSmall, CConstant.GetInstance.OB_MORE);
            }

            // The missed-calls tooltip is the constant prefix followed by the text of the button's
            // Tag. Tag must be non-null here, or ToString throws.
            string strTooltip = CConstant.GetInstance.CA_MISSEDCALLS;
            strTooltip += btnMissedCalls.Tag.ToString();
            CCustomToolTip.AttachToolTips((Control)btnMissedCalls, strTooltip);

            // The tab control's special function button can be null, so its tooltip is attached
            // only when the button exists.
            if (tab_MyList.SpecialFunctionButton != null)
            {
                CCustomToolTip.AttachToolTips((Control)tab_MyList.SpecialFunctionButton, CConstant.GetInstance.CB_CUSTOMIZE);
            }
        }
        /// <summary>
        /// Only one of the two button table layouts is visible at a time. The change-mode button
        /// shows the expand image while the large layout is visible and the hide image while the
        /// small one is.
        /// </summary>
        private void UpdateButtonMode(bool bLargeBtnMode)
        {
            if (bLargeBtnMode)
            {
                tblpSmallButtonBone.Visible = false;
                tblpLargeButtonBone.Visible = true;
                btnChangeMode.Image = Properties.Resources.compact2a_expand;
            }
            else
            {
                tblpLargeButtonBone.Visible = false;
                tblpSmallButtonBone.Visible = true;
                btnChangeMode.Image = Properties.Resources.compact2a_hide;
            }
        }
        #endregion

        #region " UpdatePresenceStatus "

        /// <summary>
        /// Update contact list after used to disconnect
        /// </summary>        
        public void UpdateContactListAfterDisconnect()
        {
            try
            {
                // The disconnect work runs on the calling thread. Any exception is logged with its
                // message only and is not passed on to the caller.
                LAN_Disconnection_DoWork();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-UpdateContactListAfterDisconnect]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Setup contact status
        /// </summary>
        /// <param name="strExt"></param>
        /// <param name="pbxAssocId"></param>
        /// <param name="presenceStatus"></param>
        private void SetupContactStatus(string strExt, int pbxAssocId, CEnum.PresenceStatus presenceStatus)
        {
            // Calls from other threads are sent to the UI thread through a synchronous Invoke and
            // then return. This way every grid and DataTable change below happens on the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new SetupContactStatusGenericEventHandler(SetupContactStatus), new object[] { strExt, pbxAssocId, presenceStatus });
                return;
            }

            #region exception checker
            // A null or empty extension ends the call with no update and no event raised.
            if (string.IsNullOrEmpty(strExt))
            {
                return;
            }
            #endregion

            // The table is taken from the grid's current DataSource. If the grid is bound to
            // something that is not a DataTable, the row update is skipped and only the supervisor
            // and filter steps at the end run.
            DataTable dtblContactList = dgvContactList.DataSource as DataTable;
            ArrayList rows = new ArrayList();
            try
            {
                if (dtblContactList != null)
                {
                    DataRow dataRow;
                    // The visible network table is searched by its primary key only when all four
                    // conditions hold. The PBX id must be above 1, the network tab must be shown,
                    // its active tab index must equal the PBX id, and the bound table must be
                    // named "Network". Example: pbxAssocId 3 with tab index 3 looks the extension
                    // up directly in that table.
                    if ((pbxAssocId > 1) && bIsNetworkTab && (tab_MyList.ActiveTab.Index == pbxAssocId) && (dtblContactList.TableName == "Network"))
                    {
                        dataRow = dtblContactList.Rows.Find(strExt);
                        if (dataRow != null)
                            rows.Add(dataRow);
                        dataRow = null;
                    }
                    // Other rows that carry this extension are added after the direct network
                    // match. One extension can therefore update several grid rows in one call.
                    rows.AddRange(clsContactListOperation.m_singleton.FindAllRowsContactList(pbxAssocId, strExt));

                    DataRow currRow = null;

                    if ((rows != null) && (rows.Count > 0))
                    {
                        List<string> outlookID = new List<string>();
                        NetworkStatus beforeUpdatedStatus = null;
                        foreach (DataRow dr in rows)
                        {
                            NetworkStatus status = null;
                            // The presence type chooses which columns are rewritten. Phone and
                            // login changes write CAStatus and ExtStatus, plus ICDStatus in
                            // supervisor mode. Absent and forward changes write AbsentMsg and
                            // FwdDND. All writes the four non-ICD columns.
                            switch (presenceStatus)
                            {
                                case CEnum.PresenceStatus.PhoneStatus:
                                case CEnum.PresenceStatus.LoginLogout:
                                    lock (dtblContactList)
                                    {
                                        // The status is fetched fresh for every row, using the
                                        // same PBX id and extension each time. Every matching row
                                        // therefore gets the same values.
                                        status = clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt);

                                        #region Update Contact Log In/Out Status

                                        dr["CAStatus"] = status.CALoginStatus;

                                        #endregion

                                        #region Update Phone Status

                                        dr["ExtStatus"] = status.Phonestatus;

                                        #endregion

                                        #region Update ICD Agent Status

                                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                                        {
                                            dr["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(strExt);
                                        }

                                        #endregion

                                        // Accepting changes right after the writes keeps the row
                                        // in the Unchanged state. The status refresh then never
                                        // appears as a pending edit of the table.
                                        dr.AcceptChanges();
                                    }
                                    break;
                                case CEnum.PresenceStatus.AbsentMessage:
                                case CEnum.PresenceStatus.ForwardDND:
                                    lock (dtblContactList)
                                    {
                                        status = clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt);
                                        #region Update Absent Message

                                        dr["AbsentMsg"] = status.AbsentMessage;

                                        #endregion

                                        #region Update Forward / Do Not Disturb

                                        dr["FwdDND"] = status.FwdDND;

                                        #endregion
                                        dr.AcceptChanges();
                                    }
                                    break;
                                // This branch writes the same columns as the two locked branches,
                                // but it does not take the table lock. It also leaves ICDStatus
                                // untouched, even in supervisor mode.
                                case CEnum.PresenceStatus.All:
                                    status = clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt);

                                    #region Update Absent Message

                                    dr["AbsentMsg"] = status.AbsentMessage;

                                    #endregion

                                    #region Update Forward / Do Not Disturb

                                    dr["FwdDND"] = status.FwdDND;

                                    #endregion

                                    #region Update Contact Log In/Out Status

                                    dr["CAStatus"] = status.CALoginStatus;

                                    #endregion

                                    #region Update Phone Status

                                    dr["ExtStatus"] = status.Phonestatus;

                                    #endregion

                                    dr.AcceptChanges();
                                    break;
                            }
                            // After the loop this holds the status from the last row processed. It
                            // stays null if the presence type matched none of the cases. It
                            // becomes the presence payload of the event raised below.
                            beforeUpdatedStatus = status;
                            status = null;
                            // Contact ids are gathered so that the repaint step later touches only
                            // the visible rows whose contactID is in this list.
                            outlookID.Add(dr["contactID"].ToString());

                            #region Timer Set PopUpScreen
                            // If the popup's StrScreen equals this row's contactID, the popup is
                            // rebuilt from a fresh copy of the row through RetrieveCurrentContact.
                            if ((cContactListPopup != null) && cContactListPopup.StrScreen.Equals((int)dr["contactID"]))
                            {
                                currRow = RetrieveCurrentContact(null, dr);

                                UpdatePopUpScreen(strExt, currRow);
                            }
                            #endregion

                            #region Timer Update Currrent Extension Feature Key

                            else if ((strExt == CDataBuffer.strExt) && (CurrentContactPopupData != null) && (cContactListPopup != null))
                            {
                                // When the changed extension equals CDataBuffer.strExt and popup
                                // data is loaded, the popup menu entries are refreshed. These are
                                // the voice-message entry, the office, mobile, home and secretary
                                // phone entries, and the auto-transfer result.
                                cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_LEAVEVM, null, CurrentContactPopupData);
                                cContactListPopup.GetResultOfAutoTransfer();
                                cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEOFFICE, null, CurrentContactPopupData);
                                cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEMOBILE, null, CurrentContactPopupData);
                                cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEHOME, null, CurrentContactPopupData);
                                cContactListPopup.updateMenuItem(CEnum.CAMenuItemOperation.CL_PHONESECRETARY, null, CurrentContactPopupData);
                            }
                            #endregion

                            #region update popup screen in supervisor mode
                            else if ((cContactListPopup != null) && (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor) && (cContactListPopup.PopupExt == strExt)
                                && (cContactListPopup.PopupPBXAscId == pbxAssocId) && (presenceStatus == CEnum.PresenceStatus.PhoneStatus)
                            && (clsContactListOperation.m_singleton.GetAllContactStatus(pbxAssocId, strExt).Phonestatus == CDataStrucMain.LineStatus.idle))
                            {
                                // Runs only in supervisor mode, for a PhoneStatus update on the
                                // same extension and PBX as the open popup, and only when a fresh
                                // status lookup reports the line as idle. The popup screen is then
                                // redrawn for the ICD display checkbox's current state.
                                cContactListPopup.UpdateScreenServerMode(chkbox_ICDDisplay.Checked, cContactListPopup.PopupExt, cContactListPopup.PopupPBXAscId);
                            }
                            #endregion


                            // If this row is the selected contact (same ContactID text and same
                            // PBX id), currentContact is replaced with a fresh copy so the
                            // operation buttons reflect the new status.
                            if ((currentContact != null) && (currentContact["ContactID"].ToString().Equals(dr["contactID"].ToString()))
                                && ((int)currentContact["PBXAssocId"] == pbxAssocId))
                            {
                                currRow = RetrieveCurrentContact(null, dr);
                                currentContact = currRow;
                                UpdateOperationButton();
                            }
                            currRow = null;
                        }

                        #region Update Contact Status
                        // A negative first-displayed index means no rows are on screen, so no
                        // repaint is needed.
                        int iFirstDisplayedRowIndex = dgvContactList.FirstDisplayedScrollingRowIndex;
                        {
                            if (iFirstDisplayedRowIndex >= 0)
                            {
                                // The last visible index is estimated from the grid height divided
                                // by the first row's height, using integer division, plus one.
                                // Example: height 200 and row height 20 from first index 5 gives 5
                                // + 10 + 1 = 16, so indices 5 to 15 are checked.
                                int iLastDisplayedRowIndex = (dgvContactList.ContactGridView.Height
                                    / dgvContactList.ContactGridView.Rows[0].Height) + 1 + iFirstDisplayedRowIndex;
                                for (int iRowIndex = iFirstDisplayedRowIndex; iRowIndex < iLastDisplayedRowIndex; iRowIndex++)
                                {
                                    // The estimate can go past the end of the grid, so each index
                                    // is checked against RowCount before its row is read.
                                    if (iRowIndex < dgvContactList.RowCount)
                                    {
                                        if (outlookID.Contains(dgvContactList.Rows[iRowIndex].Cells["contactID"].Value.ToString()))
                                        {
                                            dgvContactList.InvalidateRow(iRowIndex);
                                            dgvContactList.ResumeIconViewLayout(iRowIndex, string.Empty);
                                        }
                                    }
                                }
                            }
                            #region Outlook Integration

                            // The static event fires once per call with a one-item list. The list
                            // holds the extension, PBX id, presence type and the last fetched
                            // status. It fires only when at least one row was found.
                            if (PresenceStatusChanged != null)
                            {
                                List<PresenceServiceEvtArgs> presenceUpdateArgs = new List<PresenceServiceEvtArgs>();
                                PresenceServiceEvtArgs presenceUpdateArg = GetContactPresenceStatus(strExt, pbxAssocId, presenceStatus, beforeUpdatedStatus);
                                presenceUpdateArgs.Add(presenceUpdateArg);
                                PresenceStatusChanged(this, new Components.CCustomItems.EventArgs<List<PresenceServiceEvtArgs>>(presenceUpdateArgs));
                                presenceUpdateArgs = null; presenceUpdateArg = null;
                            }
                            beforeUpdatedStatus = null;

                            #endregion
                        }
                        #endregion
                    }
                }
                // In supervisor mode with the ICD display checked and a contact selected, the ICD
                // buttons are refreshed. This happens even when no row matched the extension.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    if ((chkbox_ICDDisplay.Checked) && (currentContact != null))
                    {
                        UpdateICDOperationButton(false);
                    }
                }
                // The flag is set on both the success path and the catch path, so the next
                // filtered view refresh always sees the update.
                bIsUpdateRowState = true;

                UpdateFilteredContactListView();
            }
            catch (Exception ex)
            {
                bIsUpdateRowState = true;
                LoggerIF.CErrorLog.writeError("[CScreen-SetupContactStatus]" + ex.ToString());
            }
        }

        /// <summary>
        /// Packs the four values into the event argument type used by the Outlook presence event.
        /// No lookup is done here.
        /// </summary>
        public static PresenceServiceEvtArgs GetContactPresenceStatus(string strExt, int pbxAssocId, CEnum.PresenceStatus presenceStatus, NetworkStatus presence)
        {
            return new PresenceServiceEvtArgs() { extensionNumber = strExt, pbxAssocId = pbxAssocId, presenceType = presenceStatus, presenceStatus = presence };
        }

        /// <summary>
        /// Both events are static, so their handlers are shared across every CScreen instance and
        /// are raised with the instance as sender.
        /// </summary>
        internal static event EventHandler<Components.CCustomItems.EventArgs<List<PresenceServiceEvtArgs>>> PresenceStatusChanged;
        internal static event EventHandler<Components.CCustomItems.EventArgs<string, Image>> GetPresenceStatusResponse;

        /// <summary>
        /// Setup contact list
        /// </summary>
        /// <param name="CAContactOperation"></param>
        private void SetupContactList(CEnum.CAContactOperation CAContactOperation)
        {
            // The group combo's Tag is cleared before the group timer handler runs directly on
            // this thread, with a null sender and an empty EventArgs.
            cb_ContactListGroup.Tag = null;
            ContactGroupTimer_tick(null, new EventArgs());
        }

        /// <summary>
        /// Setup contact list
        /// </summary>
        /// <param name="_operation"></param>
        /// <param name="_index"></param>
        /// <param name="strExt"></param>
        /// <param name="contactType"></param>
        /// <param name="PBXAssocId"></param>        
        private void SetupContactList(CEnum.CAContactOperation _operation, int _index, string strExt, CEnum.CAContactType contactType, int PBXAssocId, bool bIsFocus)
        {
            // Handles one add, delete or modify. It then always notifies the function key object,
            // updates the supervisor count and refreshes the operation buttons, unless an
            // exception jumps to the catch, which logs it.
            try
            {

                DataRow dr = null;

                LoggerIF.CDebugLog.writeInfo("[MAIN] Setup contact list - " + _operation.ToString() + strExt + " at index "
                + _index + " Start");
                string strPhoneOffice;
                switch (_operation)
                {
                    case CEnum.CAContactOperation.Delete:

                        // An index of -1 means no grid row is given, so a delete does nothing. The
                        // notifications after the switch still run.
                        if (_index != -1)
                        {
                            if (m_FunctionKey != null)
                            {
                                // The office number is read from the grid row before the row is
                                // deleted. After Delete and AcceptChanges the row is detached and
                                // its values can no longer be read.
                                strPhoneOffice = dgvContactList.Rows[_index].Cells["PhoneOffice"].Value as string;
                                m_FunctionKey.RemoveExtensionDataInfo(strPhoneOffice);
                            }
                            // The row goes through its data, as a bound grid's RemoveAt does on Windows
                            // (under Mono RemoveAt drops only the grid row and the contact stays listed).
                            ((DataRowView)dgvContactList.Rows[_index].DataBoundItem).Delete();
                            (dgvContactList.DataSource as DataTable).AcceptChanges();


                        }
                        break;

                    case CEnum.CAContactOperation.New:
                        // A new personal contact is taken from the source table's row keyed by
                        // CContactList.AddNewID. It is copied into a fresh row of the Main table
                        // with the own server id and the Personal type, and added while the Main
                        // table is locked.
                        dr = CDataBuffer.dtblContactList.Rows.Find(CContactList.AddNewID);
                        if (dr != null)
                        {
                            lock (CDataBuffer.g_dsContactListInfo.Tables["Main"])
                            {
                                DataRow dNewRow = CDataBuffer.g_dsContactListInfo.Tables["Main"].NewRow();
                                UpdateGridViewlContact(dNewRow, dr, CDataBuffer.OwnServerAscId, CEnum.CAContactType.Personal);
                                CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Add(dNewRow);

                                if (bIsFocus)
                                {
                                    // When FocusValidation accepts the new id, the grid's current
                                    // selected row is made current on its Contact cell and the
                                    // grid takes focus. Other selected rows are cleared first.
                                    if (FocusValidation(CContactList.AddNewID))
                                    {
                                        DataGridViewRow focusRow = dgvContactList.CurrentSelectedRow;
                                        dgvContactList.ClearSelection(); //UI filter bug fix:005190
                                        dgvContactList.CurrentCell = focusRow.Cells["Contact"];
                                        dgvContactList.Focus();
                                    }
                                }
                            }
                        }
                        // The pending edit on the AddNewID source row is cancelled once it has
                        // been copied.
                        dr.CancelEdit();
                        dr = null;

                        break;


                    case CEnum.CAContactOperation.Modify:
                        DataRow dRow = null;
                        DataGridViewRow viewRow = null;

                        // A common contact on PBX 1 is looked up in the server common list by
                        // extension. Its grid row is found by index and extension, filled from
                        // ParseComContact, and accepted, all while the Main table is locked.
                        if (contactType == CEnum.CAContactType.Common)
                        {
                            if (PBXAssocId == 1)
                            {
                                dr = CDataBuffer.g_dtServerComContactList.Rows.Find(strExt);

                                lock (CDataBuffer.g_dsContactListInfo.Tables["Main"])
                                {
                                    dRow = clsContactListOperation.m_singleton.GetPersonalContactDataGridView(_index, strExt, CEnum.CAContactType.Common);

                                    if (dRow != null)
                                    {
                                        UpdateGridViewlContact(dRow, ParseComContact(dr, PBXAssocId), PBXAssocId, CEnum.CAContactType.Common);

                                        dRow.AcceptChanges();
                                    }
                                    viewRow = dgvContactList.ModifyRow;
                                }

                                #region Outlook Integration
                                // Outlook listeners get a one-row table built from the common
                                // list's schema. Clone copies only the structure, and ImportRow
                                // then adds a copy of the changed row, passed with
                                // DataRowAction.Change.
                                if (ContactChanged != null)
                                {
                                    DataTable commonOnly = CDataBuffer.g_dtServerComContactList.Clone();
                                    commonOnly.ImportRow(dr);
                                    ContactChanged(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.Common, new Components.CCustomItems.EventArgs<System.Data.DataRowAction, System.Data.DataTable>(System.Data.DataRowAction.Change, commonOnly));
                                    commonOnly = null;
                                }
                                #endregion
                            }
                            else if (bIsNetworkTab && (PBXAssocId == tab_MyList.ActiveTab.Index))
                            {
                                lock (CDataBuffer.g_dsContactListInfo.Tables["Network"])
                                {
                                    dr = SelectOwnOrNetworkComContact(strExt, PBXAssocId);

                                    dRow = CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Find(strExt);
                                    if (dRow != null)
                                    {
                                        UpdateGridViewlContact(dRow, ParseComContact(dr, PBXAssocId), PBXAssocId, CEnum.CAContactType.Network);
                                        dRow.AcceptChanges();
                                    }
                                    viewRow = dgvContactList.ModifyRow;
                                }
                            }
                        }
                        else if (contactType == CEnum.CAContactType.MYList)
                        {
                            // MYList contacts are keyed by _index both in the source table
                            // dtblMyList and in the grid's MYList table.
                            dr = CDataBuffer.dtblMyList.Rows.Find(_index);

                            lock (CDataBuffer.g_dsContactListInfo.Tables["MYList"])
                            {

                                dRow = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Find(_index);

                                if (dRow != null)
                                {
                                    #region MyList PhoneOffice Key Change Operation!
                                    bool bIsMyListPhoneOfficeChanged = false; string strOldPhoneOffice = string.Empty;
                                    // Flags a changed office number. Example: a grid value of
                                    // "101" and a source value of "102" sets the flag and keeps
                                    // "101". An empty grid value with a non-empty source value
                                    // also counts as a change.
                                    if ((string.IsNullOrEmpty(dRow["PhoneOffice"].ToString()) && !string.IsNullOrEmpty(dr["Phone_Office"].ToString()))
                                        || (!dr["Phone_Office"].ToString().Equals(dRow["PhoneOffice"].ToString())))
                                    {
                                        bIsMyListPhoneOfficeChanged = true;
                                        strOldPhoneOffice = dRow["PhoneOffice"].ToString();
                                    }
                                    #endregion

                                    // The old office number was captured before MyListOperation
                                    // runs, so the indexer call afterwards still has it.
                                    MyListOperation(dRow, dr, false);
                                    #region MyList PhoneOffice Key Update Operation!

                                    if (bIsMyListPhoneOfficeChanged)
                                    {
                                        // The updated row is passed to the indexer together with
                                        // its previous office number, as the MYList type.
                                        clsContactListOperation.m_singleton.AddDataRowToDataTableIndexer(dRow, strOldPhoneOffice, CEnum.CAContactType.MYList);
                                    }

                                    #endregion

                                    dRow.AcceptChanges();
                                }

                                CDataBuffer.g_dsContactListInfo.Tables["MYList"].AcceptChanges();

                                // If ModifyRow is a real grid row and the contactID check finds it
                                // is not this contact, the grid row for _index is searched with
                                // FindBackSelectedIndex. If nothing is found, ModifyRow is used.
                                if (dgvContactList.ModifyRow.Index != -1 && dRow["contactID"] != dgvContactList.ModifyRow.Cells["contactID"].Value)
                                {

                                    viewRow = FindBackSelectedIndex(_index);

                                }

                                if (viewRow == null) { viewRow = dgvContactList.ModifyRow; }
                                dgvContactList.ClearSelection();

                                // The current cell moves to the Contact cell only when the chosen
                                // grid row has a valid index.
                                if (viewRow.Index != -1)
                                {
                                    dgvContactList.CurrentCell = viewRow.Cells["Contact"];
                                }
                            }
                        }
                        else if (contactType == CEnum.CAContactType.Personal)
                        {
                            // Personal contacts are looked up by _index in the source table. If no
                            // source row exists, nothing in the grid changes.
                            dr = CDataBuffer.dtblContactList.Rows.Find(_index);

                            if (dr != null)
                            {
                                strPhoneOffice = dr["Phone_Office"].ToString();

                                lock (CDataBuffer.g_dsContactListInfo.Tables["Main"])
                                {
                                    string strNewPhoneOffice = null;
                                    // The grid row is first searched by index and the source's
                                    // office number. If that fails, the search falls back to the
                                    // row for this index with an empty phone number, and that
                                    // row's current office value is remembered.
                                    dRow = clsContactListOperation.m_singleton.GetPersonalContactDataGridView(_index, strPhoneOffice, CEnum.CAContactType.Personal);
                                    if (dRow == null)
                                    {
                                        dRow = clsContactListOperation.m_singleton.GetPersonalEmptyPhoneNumberDataGridView(_index);
                                        strNewPhoneOffice = dRow["PhoneOffice"].ToString();
                                    }

                                    if (dRow != null)
                                    {
                                        UpdateGridViewlContact(dRow, dr, CDataBuffer.OwnServerAscId, CEnum.CAContactType.Personal);
                                        if (strNewPhoneOffice != null)
                                        {
                                            // When the fallback row was used, it is registered
                                            // with the indexer under the office value it had
                                            // before the update.
                                            clsContactListOperation.m_singleton.AddDataRowToDataTableIndexer(dRow, strNewPhoneOffice, CEnum.CAContactType.Personal);
                                        }
                                        dRow.AcceptChanges();
                                    }

                                    CDataBuffer.g_dsContactListInfo.Tables["Main"].AcceptChanges();

                                    if (dgvContactList.ModifyRow.Index != -1 && dRow["contactID"] != dgvContactList.ModifyRow.Cells["contactID"].Value)
                                    {

                                        viewRow = FindBackSelectedIndex(_index);

                                    }

                                    if (viewRow == null) { viewRow = dgvContactList.ModifyRow; }
                                    dgvContactList.ClearSelection();

                                    if (viewRow.Index != -1)
                                    {
                                        dgvContactList.CurrentCell = viewRow.Cells["Contact"];
                                    }
                                }


                            }
                        }

                        // If the modified contact is the selected one, matched by ContactID equal
                        // to _index, currentContact is rebuilt from the updated row. Its grid row
                        // is reselected only while the search box does not have focus.
                        if (dRow != null && dgvContactList.SelectedRows.Count > 0 && (currentContact != null)
                            && ((int)currentContact["ContactID"] == _index))
                        {
                            currentContact = RetrieveCurrentContact(null, dRow);
                            if (!IsSearchBoxFocus)
                            {
                                viewRow.Selected = true;
                                dgvContactList.CurrentCell = viewRow.Cells["Contact"];
                            }
                        }


                        #region Update Feature Key Modify features
                        // While the search box has focus, all grid selection is cleared after a
                        // modify.
                        if (IsSearchBoxFocus)
                        {
                            dgvContactList.ClearSelection(); //UI filter bug fix:005190
                        }
                        dr = null;
                        dRow = null;
                        viewRow = null;
                        #endregion
                        break;
                }
                #region ADK Output
                // The function key object is told about every contact-list change, with null
                // arguments.
                if (m_FunctionKey != null)
                {
                    m_FunctionKey.OnChangeContactListDetails(null, null);
                }
                #endregion

                bIsUpdateRowState = true;

                // SupervisorCount raises its event only in supervisor mode with the LAN connected,
                // so in other modes this call has no effect.
                SupervisorCount();

                UpdateOperationButton();

                LoggerIF.CDebugLog.writeInfo("[MAIN] Setup contact list - " + _operation.ToString() + strExt + " at index "
                + _index + " end");
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[MAIN] Setup contact list - " + e.ToString());
            }
        }
        private void SetupContactList(CEnum.CAContactOperation _operation, int _index, string strExt, CEnum.CAContactType contactType, int PBXAssocId)
        {
            // This overload always requests focus on a newly added contact.
            SetupContactList(_operation, _index, strExt, contactType, PBXAssocId, true);
        }

        /// <summary>
        /// Copies a source contact row, with its underscore column names, into a grid row. Nothing
        /// is written unless both rows are non-null.
        /// </summary>
        private void UpdateGridViewlContact(DataRow dRow, DataRow dr, int PBXAssocId, CEnum.CAContactType contactType)
        {
            if ((dRow != null) && (dr != null))
            {
                // The display name is always built with the Personal type, whatever contactType
                // was passed in. Contact, Email and EmailToSMS are wrapped in CCSSortableItem for
                // sorting.
                dRow["DisplayName"] = GetDisplayName(dr, CEnum.CAContactType.Personal);
                dRow["Contact"] = new CCSSortableItem(dRow["DisplayName"].ToString());
                dRow["ContactGroup"] = dr["Contact_Group"];
                dRow["VoiceMail"] = dr["Voice_Mail"];
                dRow["IsCentralizedVM"] = dr["IsCentralizedVM"];
                dRow["IsManualKeyInVM"] = dr["IsManualKeyInVM"];
                dRow["ContactType"] = contactType;
                dRow["contactID"] = dr["ContactID"];
                dRow["ExtFlag"] = dr["Ext_Flag"];
                dRow["PhoneOffice"] = dr["Phone_Office"];
                dRow["PhoneMobile"] = dr["Phone_Mobile"];
                dRow["PhoneHome"] = dr["Phone_Home"];
                dRow["PhoneSecretary"] = dr["Phone_Scrty"];
                dRow["Email"] = new CCSSortableItem(dr["Email"]);
                dRow["EmailToSMS"] = new CCSSortableItem(dr["Email_To_SMS"]);
                dRow["Door"] = dr["Door_No"];
                dRow["Sensor"] = dr["Sensor_No"];
                dRow["PhoneType"] = dr["Contact_Type"];
                dRow["PBXAssocId"] = PBXAssocId;
                // Location shows the PBX name for the id given, not the PBX value stored in the
                // source row.
                dRow["Location"] = new CCSSortableItem(clsNetworkOperationData.m_singleton.GetPBXName(PBXAssocId));
                //if extension is a ext number. else it is an email address
                if ((int)dRow["ExtFlag"] == 0)
                {
                    // For extension rows, PBX 1 reads each status field from ContactStatusCtrl one
                    // by one. Other PBXs take one NetworkStatus from clsContactListOperation and
                    // leave the columns unchanged when it is null.
                    string strPhoneOffice = dRow["PhoneOffice"].ToString();
                    NetworkStatus status;
                    switch (CDataBuffer.CurrentCAMode)
                    {
                        case CEnum.CAMode.professional:
                        case CEnum.CAMode.advance:
                            if (PBXAssocId == 1)
                            {
                                dRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(strPhoneOffice);
                                dRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(strPhoneOffice);
                                dRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(strPhoneOffice);
                                dRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strPhoneOffice);
                            }
                            else
                            {
                                status = clsContactListOperation.m_singleton.GetAllContactStatus(PBXAssocId, strPhoneOffice);
                                if (status != null)
                                {
                                    dRow["CAStatus"] = status.CALoginStatus;
                                    dRow["ExtStatus"] = status.Phonestatus;
                                    dRow["AbsentMsg"] = status.AbsentMessage;
                                    dRow["FwdDND"] = status.FwdDND;
                                }
                            }
                            break;
                        // Supervisor mode on PBX 1 also fills ICDStatus, IsICDGroup and
                        // ICDGroupExt before the four presence columns.
                        case CEnum.CAMode.supervisor:
                            if (PBXAssocId == 1)
                            {
                                #region ICD Status

                                dRow["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(strPhoneOffice);

                                #endregion

                                #region ICD Group Member

                                dRow["IsICDGroup"] = ICDGroupMemberUpdate(strPhoneOffice);

                                #endregion

                                #region ICD Group

                                dRow["ICDGroupExt"] = GetICDGroupExtension(strPhoneOffice);

                                #endregion

                                #region LoginLogout Status

                                dRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(strPhoneOffice);

                                #endregion

                                #region Phone Status

                                dRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(strPhoneOffice);

                                #endregion

                                #region Absent Message

                                dRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(strPhoneOffice);

                                #endregion

                                #region Forward/Do Not Disturb

                                dRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strPhoneOffice);

                                #endregion
                            }
                            else
                            {
                                status = clsContactListOperation.m_singleton.GetAllContactStatus(PBXAssocId, strPhoneOffice);
                                if (status != null)
                                {
                                    dRow["CAStatus"] = status.CALoginStatus;
                                    dRow["ExtStatus"] = status.Phonestatus;
                                    dRow["AbsentMsg"] = status.AbsentMessage;
                                    dRow["FwdDND"] = status.FwdDND;
                                }
                            }
                            break;
                        // Basic mode writes no status columns, so rows keep whatever status values
                        // they already had.
                        case CEnum.CAMode.basic:
                            break;
                        default:
                            if (PBXAssocId == 1)
                            {
                                #region LoginLogout Status

                                dRow["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(strPhoneOffice);

                                #endregion

                                #region Phone Status

                                dRow["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(strPhoneOffice);

                                #endregion

                                #region Absent Message

                                dRow["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(strPhoneOffice);

                                #endregion

                                #region Forward/Do Not Disturb

                                dRow["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(strPhoneOffice);

                                #endregion
                            }
                            else
                            {
                                status = clsContactListOperation.m_singleton.GetAllContactStatus(PBXAssocId, strPhoneOffice);
                                if (status != null)
                                {
                                    dRow["CAStatus"] = status.CALoginStatus;
                                    dRow["ExtStatus"] = status.Phonestatus;
                                    dRow["AbsentMsg"] = status.AbsentMessage;
                                    dRow["FwdDND"] = status.FwdDND;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Non-extension rows get cleared absent and forward text, no ICD group, and
                    // Unsupported ICD status. CAStatus and ExtStatus are left as they were.
                    dRow["AbsentMsg"] = string.Empty;
                    dRow["FwdDND"] = string.Empty;
                    dRow["IsICDGroup"] = false;
                    dRow["ICDGroupExt"] = string.Empty;
                    dRow["ICDStatus"] = CDataStrucMain.AgentLoginStatus.Unsupported;
                }
            }
        }

        /// <summary>
        /// Supervisor count
        /// </summary>
        private void SupervisorCount()
        {
            // The supervisor count event is raised only in supervisor mode, only with a
            // subscriber, and only while bIsLANConnected is true.
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                //update the supervisor count
                if ((UpdateSupervisor != null) && (bIsLANConnected == true))
                {
                    UpdateSupervisor(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Update common contact list
        /// </summary>
        /// <param name="iFunc"></param>
        /// <param name="strExt"></param>
        /// <param name="PBXAssocId"></param>
        public void UpdateComContactList(CEnum.CAContactOperation iFunc, string strExt, int PBXAssocId)
        {
            try
            {
                // The extension text is parsed as an integer and passed as the row index to the
                // modify or delete path, with focus turned off. If the text is not an integer,
                // int.Parse throws, the catch logs the message and nothing changes.
                if (!string.IsNullOrEmpty(strExt))
                {
                    SetupContactList(iFunc, int.Parse(strExt), strExt, CEnum.CAContactType.Common, PBXAssocId, false);
                }
                else
                {
                    SetupContactList(iFunc, int.Parse(strExt), strExt, CEnum.CAContactType.Common, PBXAssocId, false);
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[MAIN] UpdateComContactList - " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Logs the grid row count to the console before and after. It adds speed-dial rows only
        /// when the system speed-dial list exists, starting the counter at iRowIndex.
        /// </summary>
        private void SetupSpeedDialContactList(int iRowIndex)
        {
            int extCounter = iRowIndex;
            Console.WriteLine("Before SpeedDial contacts setup--> " + dgvContactList.Rows.Count.ToString());

            if (CDataBuffer.lstSystemSpeedDial != null)
            {
                Console.WriteLine("count [tenant0]: " + CDataBuffer.lstSystemSpeedDial.Count.ToString());
                // SetupAllTenantSpeedDial returns the advanced counter, which replaces the
                // starting value.
                extCounter = SetupAllTenantSpeedDial(extCounter, CDataBuffer.lstSystemSpeedDial);
            }
            Console.WriteLine("After SpeedDial contacts setup--> " + dgvContactList.Rows.Count.ToString());
        }
        #endregion
    }
}
