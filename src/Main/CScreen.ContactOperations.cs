/*
 * Builds the group filter combo box for the active contact tab, filters the contact grid from that
 * combo, the search text and supervisor ICD settings, and runs add, modify and delete actions on
 * contacts. InitContactListComboBox and its Network and Personal helpers always put the All entry
 * first and the Customize entry last. UpdateFilteredContactListView maps a combo position back to
 * a group row or department by index, so it relies on the same item order and the same skipping of
 * entries. Selecting the last item calls ContactListGroupFilter, which opens the customize dialog
 * and then restores a selection. The contact operations change the CDataBuffer tables, raise
 * ContactChanged with a copy of the affected rows, write the tables back, and then refresh the
 * counters and buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LoggerIF;
//Connection Library
//database library
using CA.DataBase;
//Global library
using GlobalData;
//UCEngine library
using ClientEngine.DataStructure;
using Lorvolin.CA.OutlookIntegrationDataContracts;
//One Look
using ClientEngine.Controller;
using System.Linq;
namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        #region Private Method
        /// <summary>
        /// Rebuilds the combo from nothing for the active tab. The item list is cleared before any
        /// Add, so index 0 is always the All entry, and UpdateFilteredContactListView reads
        /// CommitedIndex 0 as "no group clause". Each block of items is followed by DrawLine with
        /// the item count at that moment. For example, All plus three MyList groups gives
        /// DrawLine(1), then DrawLine(4), then Customize at index 4.
        /// </summary>
        private void InitContactListComboBox()
        {
            this.cb_ContactListGroup.ResetDrawLine();
            this.cb_ContactListGroup.Items.Clear();
            this.cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_ALL);
            this.cb_ContactListGroup.DrawLine(1);

            switch (tab_MyList.ActiveTab.TabType)
            {
                case Components.CCustomTabControl.TabCategorize.MyList:
                    // The view is sorted by Sequence before it is read, and
                    // UpdateFilteredContactListView later reads DefaultView[CommitedIndex - 1]
                    // from this same sorted view. Combo item 2 therefore maps to view row 1.
                    // Without the sort the two orders could differ and the wrong group ID would be
                    // filtered.
                    CDataBuffer.dtblMyListContactGroup.DefaultView.Sort = "Sequence ASC ";
                    foreach (DataRowView mdr in CDataBuffer.dtblMyListContactGroup.DefaultView)
                    {
                        this.cb_ContactListGroup.Items.Add(mdr["Group_Name"].ToString());
                    }
                    this.cb_ContactListGroup.DrawLine(this.cb_ContactListGroup.Items.Count);
                    // Customize has to be the last item, because ContactListGroupFilter and
                    // UpdateFilteredContactListView both detect it as Items.Count - 1.
                    this.cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_CUSTOMIZE);
                    break;
                case Components.CCustomTabControl.TabCategorize.Network:
                    InitNetworkContactGroupComboBox(tab_MyList.ActiveTab.Index);
                    break;
                case Components.CCustomTabControl.TabCategorize.Personal:
                    InitPersonalContactGroupComboBox();
                    break;
            }
        }

        /// <summary>
        /// Appends the Personal tab entries after All. In server mode, department names come first,
        /// followed by a divider if there are any departments. Then come the personal contact
        /// groups in Sequence order with their own divider, and Customize comes last. An empty or
        /// null group table adds no groups and no divider, but Customize is still added.
        /// </summary>
        private void InitPersonalContactGroupComboBox()
        {
            if (CDataBuffer.boIsServerMode)
            {
                // The null and Count checks mean that, without departments, no divider is drawn
                // here. The personal groups then follow All directly.
                if (CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0)
                {
                    foreach (CDataStrucServerInfor.ServerDepartment department in CDataBuffer.lstServerDepartment)
                    {
                        this.cb_ContactListGroup.Items.Add(department.departmentName.TrimEnd());
                    }
                    this.cb_ContactListGroup.DrawLine(this.cb_ContactListGroup.Items.Count);
                }
            }
            if (CDataBuffer.dtblContactGroupList != null && CDataBuffer.dtblContactGroupList.Rows.Count > 0)
            {
                // Uses the same Sequence sort that UpdateFilteredContactListView depends on when
                // it maps a Personal combo index to DefaultView[index]["ID"].
                CDataBuffer.dtblContactGroupList.DefaultView.Sort = "Sequence ASC ";
                foreach (DataRowView drv in CDataBuffer.dtblContactGroupList.DefaultView)
                {
                    string groupName = drv["Group_Name"].ToString();
                    // Only the row with ID 1 whose stored name matches Business, or the row with
                    // ID 2 whose name matches Private, is shown with the CB_BUSINESS or CB_PRIVATE
                    // text. Any other row keeps its stored Group_Name.
                    if (groupName.Equals(CEnum.Contact_Group.Business) && (int)drv["ID"] == 1)
                    {
                        groupName = CConstant.GetInstance.CB_BUSINESS;
                    }
                    else if (groupName.Equals(CEnum.Contact_Group.Private) && (int)drv["ID"] == 2)
                    {
                        groupName = CConstant.GetInstance.CB_PRIVATE;
                    }
                    this.cb_ContactListGroup.Items.Add(groupName);
                }
                this.cb_ContactListGroup.DrawLine(this.cb_ContactListGroup.Items.Count);
            }
            // Customize is added even when neither departments nor groups exist. The combo then
            // holds All and Customize only.
            this.cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_CUSTOMIZE);
        }

        /// <summary>
        /// Fills the Network tab entries for the server whose index is ascId (the active tab
        /// index). Departments with a null or empty name are left out. Customize is appended and
        /// then passed to DisabledItems as the last index. This is the only builder here that does
        /// so.
        /// </summary>
        private void InitNetworkContactGroupComboBox(int ascId)
        {
            // Get returns an object. The explicit cast passes a null through unchanged, which the
            // next check handles, and throws if a different type is stored under this key.
            List<CDataStrucServerInfor.ServerDepartment> networkDepartmentList = (List<CDataStrucServerInfor.ServerDepartment>)CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(ascId, NetworkDataStorage.CstaAPICallType.NetworkDepartmentList);
            if (networkDepartmentList != null)
            {
                if (networkDepartmentList.Count > 0)
                {
                    foreach (CDataStrucServerInfor.ServerDepartment department in networkDepartmentList)
                    {
                        if (!string.IsNullOrEmpty(department.departmentName))
                        {
                            this.cb_ContactListGroup.Items.Add(department.departmentName.TrimEnd());
                        }
                    }
                    // The divider is drawn only when the list has entries, even if every name was
                    // empty and nothing was added.
                    this.cb_ContactListGroup.DrawLine(this.cb_ContactListGroup.Items.Count);
                }
            }
            this.cb_ContactListGroup.Items.Add(CConstant.GetInstance.CB_CUSTOMIZE);
            this.cb_ContactListGroup.DisabledItems(this.cb_ContactListGroup.Items.Count - 1);
        }

        /// <summary>
        /// Handles a change of the group combo. If Customize (the last item) is chosen, the
        /// customize dialog is shown, the combo is rebuilt if the user pressed OK, and the previous
        /// choice is selected again. Any other item reapplies the grid filter. In both cases the
        /// first grid row is then selected and the buttons are updated.
        /// </summary>
        private void ContactListGroupFilter()
        {
            try
            {
                // The timer is switched off at entry, so it cannot fire again while this method
                // runs or while the modal dialog below is open.
                ContactGroupTimer.Enabled = false;
                ContactGroupTimer.Stop();

                // While bIsAcq is set, the method returns with the timer already stopped and
                // nothing refiltered.
                if (bIsAcq)
                    return;
				
                // Guards the Items.Count - 1 comparison below and the Tag index lookup when the
                // combo is empty.
                if (this.cb_ContactListGroup.Items.Count <= 0)
                    return;

                if (this.cb_ContactListGroup.SelectedIndex == this.cb_ContactListGroup.Items.Count - 1)
                {
                    //CONTACT GROUP CUSTOMIZE
                    CA.Contact.Mode eMode = CA.Contact.Mode.ContactListGroup;
                    DialogResult dlgResult = DialogResult.None;

                    // The MyList tab edits MyList groups. Every other tab, Personal and Network
                    // alike, opens the dialog in ContactListGroup mode.
                    if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList)
                    {
                        eMode = CA.Contact.Mode.MyListContactGroup;
                    }

                    // An existing dialog is reused only if it is still alive. It is disposed and
                    // cleared at the end of this branch, so normally a new one is created, in the
                    // mode of the current tab.
                    if (Fm_ContactGroupCustomize == null || Fm_ContactGroupCustomize.IsDisposed)
                    {
                        Fm_ContactGroupCustomize = new CA.Contact.CContactListGroup(eMode);
                    }

                    // Tag holds the index that was selected before Customize was chosen. The
                    // fallback index is worked out before the dialog runs, while the combo still
                    // holds the old items.
                    int prevSelectIndex = ContactGroupIndex(eMode, (int)this.cb_ContactListGroup.Tag, true);

                    // The item object is kept, not its index, because InitContactListComboBox may
                    // insert or reorder items. Items.Contains compares with Equals, so a group
                    // name that is still present is found again at its new position.
                    object prevSelectedItems = this.cb_ContactListGroup.Items[(int)this.cb_ContactListGroup.Tag];
                    Fm_ContactGroupCustomize.ShowDialog();
                    dlgResult = Fm_ContactGroupCustomize.m_dlgResult;

                    // The combo is rebuilt only when the dialog reports OK. On any other result
                    // the old items stay, and the previous item is found at once.
                    if (dlgResult == DialogResult.OK)
                    {
                        InitContactListComboBox();
                    }

                    if (this.cb_ContactListGroup.Items.Contains(prevSelectedItems))
                    {
                        this.cb_ContactListGroup.SelectedItem = prevSelectedItems;
                    }
                    else
                    {
                        prevSelectIndex = ContactGroupIndex(eMode, prevSelectIndex, false);

                        // When ContactGroupIndex yields -1, the selection falls back to index 0,
                        // the All entry. Otherwise the value is offset by LastLineIndex to turn it
                        // into a combo position.
                        if (prevSelectIndex == -1)
                        {
                            this.cb_ContactListGroup.SelectedIndex = 0;
                        }
                        else
                        {
                            this.cb_ContactListGroup.SelectedIndex = prevSelectIndex + cb_ContactListGroup.LastLineIndex;
                        }
                    }

                    // The dialog is disposed after every use and the field is cleared, so the next
                    // Customize builds it with the mode of the tab that is current then.
                    if (Fm_ContactGroupCustomize != null)
                    {
                        Fm_ContactGroupCustomize.Dispose();
                        Fm_ContactGroupCustomize = null;
                    }
                    prevSelectedItems = null;
                }
                else
                {
                    // Any real group, or All, just reapplies the RowFilter.
                    UpdateFilteredContactListView();
                }

                // The Rows.Count check keeps Rows[0] from throwing on an empty filtered grid. The
                // Contact cell is made current so the grid has both a current cell and a selected
                // first row.
                if (dgvContactList.Rows.Count > 0)
                {
                    dgvContactList.ClearSelection();
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                    dgvContactList.Rows[0].Selected = true;
                }
                UpdateOperationButton();
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their message and not rethrown, so a failed filter
                // leaves the grid as it was.
                CErrorLog.writeError(string.Format("[CScreen - ContactListGroupFilter] Exception Message {0}", ex.Message));
            }
        }

        /// <summary>
        /// Method to Refresh the contact list view based on the selected contact group and search text
        /// </summary>
        public void UpdateFilteredContactListView()
        {
            try
            {
                // When called from a worker thread, the call is queued on the UI thread with
                // BeginInvoke and the method returns at once. The filter is applied later, not
                // before the caller continues.
                if (InvokeRequired)
                {
                    BeginInvoke((GenericEventHandler)UpdateFilteredContactListView);
                    return;
                }

                // With no selection, or with Customize selected, the current RowFilter is left
                // untouched.
                if (this.cb_ContactListGroup.SelectedIndex < 0 || this.cb_ContactListGroup.SelectedIndex == this.cb_ContactListGroup.Items.Count - 1)
                {
                    return;
                }

                string strSearchText = SearchText;
                StringBuilder sb = new StringBuilder();
                if (strSearchText.Length > 0)
                {
                    // Escapes the text for a DataColumn expression. A single quote is doubled, and
                    // the wildcard characters are wrapped in brackets so they match literally. For
                    // example, the search O'Neil 50% becomes O''Neil 50[%]. The added asterisks
                    // then make it a contains match: DisplayName LIKE '*O''Neil 50[%]*'.
                    string strContactName = strSearchText.Replace("'", "''").Replace("[", "[[]").Replace("\"", "[\"]").Replace("%", "[%]").Replace("*", "[*]");
                    sb.Append("DisplayName LIKE '*" + strContactName + "*'");
                }

                string tabGroupQuery;
                if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList)
                {
                    // On a MyList tab, only rows of that tab's index are shown. The clause is
                    // always added, joined by AND when there is search text.
                    tabGroupQuery = string.Format("TabGroupIndex = '{0}'", tab_MyList.ActiveTab.Index);
                    if (sb.Length > 0 && !string.IsNullOrEmpty(tabGroupQuery)) sb.Append(" AND ");
                    sb.Append(tabGroupQuery);
                }

                string strGroupQuery = string.Empty;
                // CommitedIndex 0 is the All entry, so no ContactGroup clause is built.
                if (cb_ContactListGroup.CommitedIndex != 0)
                {
                    int iGroup = 0;
                    switch (tab_MyList.ActiveTab.TabType)
                    {
                        case Components.CCustomTabControl.TabCategorize.MyList:
                            // Subtracting 1 skips the All entry. CommitedIndex 3 reads the ID of
                            // row 2 of the Sequence-sorted MyList group view that filled the
                            // combo.
                            iGroup = (int)CDataBuffer.dtblMyListContactGroup.DefaultView[cb_ContactListGroup.CommitedIndex - 1]["ID"];
                            strGroupQuery = string.Format("ContactGroup = '{0}'", iGroup);
                            break;
                        case Components.CCustomTabControl.TabCategorize.Network:
                            List<CDataStrucServerInfor.ServerDepartment> networkDepartmentList = (List<CDataStrucServerInfor.ServerDepartment>)CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(tab_MyList.ActiveTab.Index, NetworkDataStorage.CstaAPICallType.NetworkDepartmentList);
                            if (networkDepartmentList != null)
                            {
                                // Departments whose name is empty are skipped here as in
                                // InitNetworkContactGroupComboBox, so this index lines up with
                                // the combo items.
                                iGroup = networkDepartmentList.Where(d => !string.IsNullOrEmpty(d.departmentName)).ElementAt(cb_ContactListGroup.CommitedIndex - 1).iLocation;
                                strGroupQuery = string.Format("ContactGroup = '{0}'", iGroup);
                            }
                            break;
                        case Components.CCustomTabControl.TabCategorize.Personal:
                            // On the Personal tab, indices at or above LastLineIndex are treated
                            // as personal groups and are mapped to a view row by subtracting
                            // LastLineIndex. Lower indices are treated as server departments. The
                            // ContactType in the clause is 0 for a personal group and 1 for a
                            // department.
                            if (cb_ContactListGroup.CommitedIndex > cb_ContactListGroup.LastLineIndex - 1)
                            {
                                iGroup = cb_ContactListGroup.CommitedIndex - cb_ContactListGroup.LastLineIndex;
                                // An index past the group table's row count builds no group
                                // clause, so the grid shows the unfiltered group set.
                                if (iGroup < CDataBuffer.dtblContactGroupList.Rows.Count)
                                {
                                    iGroup = (int)CDataBuffer.dtblContactGroupList.DefaultView[iGroup]["ID"];
                                    strGroupQuery = string.Format("ContactGroup = '{0}' AND ContactType = '{1}'", iGroup, 0);
                                }
                            }
                            else
                            {
                                if (CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0)
                                {
                                    // Index - 1 again skips All, so the first department after All
                                    // maps to lstServerDepartment[0]. Its iLocation value is the
                                    // ContactGroup that gets compared.
                                    iGroup = CDataBuffer.lstServerDepartment[cb_ContactListGroup.CommitedIndex - 1].iLocation;
                                    strGroupQuery = string.Format("ContactGroup = '{0}' AND ContactType = '{1}'", iGroup, 1);
                                }
                            }
                            break;
                    }
                }

                // AND is added only when both sides have text. Appending an empty strGroupQuery
                // leaves the filter unchanged.
                if (sb.Length > 0 && !string.IsNullOrEmpty(strGroupQuery)) sb.Append(" AND ");
                sb.Append(strGroupQuery);

                // ICD filtering applies only in supervisor mode with the ICD checkbox ticked. It
                // limits the grid to ICD group rows whose ContactType is not 2.
                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    StringBuilder icdFilter = new StringBuilder();
                    if (chkbox_ICDDisplay.Checked)
                    {
                        icdFilter.Append(string.Format("IsICDGroup = 'true' AND ContactType <> '{0}'", 2));
                        if (!string.IsNullOrEmpty(CDataBuffer.strICDExt))
                        {
                            // The four alternatives match the extension when it is the whole
                            // value, or the first, a middle, or the last entry of a
                            // comma-separated list. For extension 200, they cover "200",
                            // "200,300", "100,200,300" and "100,200".
                            icdFilter.Append(" AND (ICDGroupExt = '" + CDataBuffer.strICDExt + "' OR ICDGroupExt LIKE '*" + CDataBuffer.strICDExt + ",*' OR ICDGroupExt LIKE '*," + CDataBuffer.strICDExt + ",*' OR ICDGroupExt LIKE '*," + CDataBuffer.strICDExt + "*')");
                        }
                    }
                    if (sb.Length > 0 && icdFilter.Length > 0) sb.Append(" AND ");
                    sb.Append(icdFilter);
                }

                ((DataTable)this.dgvContactList.DataSource).DefaultView.RowFilter = sb.ToString();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - UpdateFilteredContatcListView] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Opens the new-contact dialog if the list is still below its limit. The limit is
        /// CDB_SETTING.m_MaxLimit for personal contacts and CData.MYLISTCONTACTLIMIT for a MyList
        /// tab. When the limit is reached, a message is shown that contains the limit number.
        /// </summary>
        private void AddNewContactOperation()
        {
            //Common type is cannot allow to create
            int iTemp = CDB_SETTING.m_MaxLimit;
            if (bIsMyListTab)
            {
                iTemp = CData.MYLISTCONTACTLIMIT;
                int dbresult = 0;
                // Counts only the MyList rows of the active tab, so each tab has its own limit. If
                // 50 rows have Tab_Group equal to the tab index and the limit is 50, the message
                // branch runs.
                dbresult = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + tab_MyList.ActiveTab.Index));

                

                if (dbresult < iTemp)
                {
                    // ID -1 opens the dialog for a new entry. The tab index is passed so the entry
                    // belongs to the tab it was added from.
                    newContact = new CA.Contact_List.CContactList(-1, Contact_List.ContactListMode.MyList, tab_MyList.ActiveTab.Index);
                    newContact.ShowDialog(this);
                    newContact.Dispose();
                    newContact = null;
                    // FocusValidation receives the ID that the dialog stored in the static
                    // AddNewID. Only when it succeeds is the current selected row's Contact cell
                    // focused.
                    if (FocusValidation(CA.Contact_List.CContactList.AddNewID))
                    {
                        dgvContactList.ClearSelection();
                        DataGridViewRow dgvTemp = dgvContactList.CurrentSelectedRow;
                        dgvContactList.CurrentCell = dgvTemp.Cells["Contact"];
                        dgvContactList.Focus();
                    }
                }
                else
                {
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + iTemp + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, Components.CDialog.CMessageBox.buttontype.OK);
                }
            }
            else
            {
                // The personal limit is checked against every row of dtblContactList, not against
                // the filtered grid.
                if (CDataBuffer.dtblContactList.Rows.Count < iTemp)
                {
                    newContact = new CA.Contact_List.CContactList(-1, Contact_List.ContactListMode.PersonalContact, -1);

                    if (newContact.ShowDialog(this) == DialogResult.OK)
                    {
                        int iContID = CA.Contact_List.CContactList.AddNewID;
                        // isAddOrModifyContact is true only for the duration of the
                        // SetupContactList call that adds the new personal contact.
                        isAddOrModifyContact = true;
                        SetupContactList(CEnum.CAContactOperation.New, iContID, "", CEnum.CAContactType.Personal, CDataBuffer.OwnServerAscId);
                        isAddOrModifyContact = false;

                    }
                    newContact.Dispose();
                    newContact = null;
                }
                else
                {
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + iTemp + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, Components.CDialog.CMessageBox.buttontype.OK);
                }
            }
        }

        /// <summary>
        /// Starts editing the contact behind a grid row, depending on its ContactType. Common and
        /// Network contacts only request a server user profile and set m_CommonContactFunc to
        /// Modify when the request succeeds. Personal contacts open the edit dialog directly.
        /// MyList contacts may first request a profile and leave opening the dialog to
        /// MyListUserProfile. Any other type shows the profile error message.
        /// </summary>
        private void ModifyContactOperation(DataRow dr)
        {
            if (dr == null)
                return;
            int iContID = (int)dr["PBXAssocId"];
            string sPhoneOffice = dr["Phone_Office"].ToString();
            CEnum.CAContactType iType = (CEnum.CAContactType)dr["ContactType"];
            switch (iType)
            {
                case CEnum.CAContactType.Common:
                    // For Common contacts, the request is made by office phone alone and returns a
                    // bool. The Network case also passes the PBX association ID and treats a
                    // result above 0 as success.
                    if (CClientEngineClientIF.GetCAServerUserProfile(sPhoneOffice))
                    {
                        m_CommonContactFunc = CEnum.COMCONTACT_FUN.Modify;
                    }
                    else
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLELOADUSERPROFILE, Components.CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Error);
                    }

                    break;

                case CEnum.CAContactType.Network:
                    if (CClientEngineClientIF.GetCAServerUserProfile(sPhoneOffice, iContID) > 0)
                    {
                        m_CommonContactFunc = CEnum.COMCONTACT_FUN.Modify;
                    }
                    else
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLELOADUSERPROFILE, Components.CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Error);
                    }
                    break;

                case CEnum.CAContactType.Personal:
                    // Personal and MyList dialogs are keyed by ContactID, while the Network
                    // request uses PBXAssocId.
                    int intPersonalID = (int)dr["ContactID"];
                    newContact = new CA.Contact_List.CContactList(intPersonalID, Contact_List.ContactListMode.PersonalContact, -1);
                    if (newContact.ShowDialog(this) == DialogResult.OK)
                    {
                        isAddOrModifyContact = true;
                        SetupContactList(CEnum.CAContactOperation.Modify, intPersonalID, "", CEnum.CAContactType.Personal, CDataBuffer.OwnServerAscId);
                        isAddOrModifyContact = false;
                    }
                    newContact.Dispose();
                    newContact = null;
                    break;

                case CEnum.CAContactType.MYList:
                    int pbxAssocId = (int)dr["PBXAssocId"];
                    // When BIsReqRequired is true and the association ID is positive, the profile
                    // is requested first. A result above 0 is kept in i_MyListId and the method
                    // returns without a dialog. MyListUserProfile then opens it and resets
                    // i_MyListId to -1. A result of 0 or less falls through and opens the dialog
                    // here.
                    if ((bool)dr["BIsReqRequired"] && pbxAssocId > 0)
                    {
                        i_MyListId = CClientEngineClientIF.GetCAServerUserProfile(sPhoneOffice, pbxAssocId);
                        if (i_MyListId > 0)
                        {
                            return;
                        }
                    }
                    int intMyListID = (int)dr["ContactID"];
                    int intTabGroup = (int)dr["Tab_Group"];
                    newContact = new CA.Contact_List.CContactList(intMyListID, Contact_List.ContactListMode.MyList, intTabGroup);

                    if (newContact.ShowDialog(this) == DialogResult.OK)
                    {
                        isAddOrModifyContact = true;
                        SetupContactList(CEnum.CAContactOperation.Modify, intMyListID, "", CEnum.CAContactType.MYList, CDataBuffer.OwnServerAscId);
                        isAddOrModifyContact = false;
                    }
                    newContact.Dispose();
                    newContact = null;
                    break;

                default:
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLELOADUSERPROFILE, Components.CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Error);
                    break;
            }
        }

        /// <summary>
        /// Opens the MyList edit dialog once a user profile result is available. If no live dialog
        /// exists, one is built from currentContact, and nothing happens when that row is null or
        /// has no values. A non-null result is passed to the dialog before it is shown. On OK the
        /// list is refreshed with the dialog's m_intKeys as the contact ID.
        /// </summary>
        private void MyListUserProfile(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            i_MyListId = -1;
            if (newContact == null || newContact.IsDisposed)
            {
                if (currentContact == null || currentContact.ItemArray.Length == 0) return;
                int intMyListID = (int)currentContact["ContactID"];
                int intTabGroup = (int)currentContact["Tab_Group"];
                newContact = new CA.Contact_List.CContactList(intMyListID, Contact_List.ContactListMode.MyList, intTabGroup);
            }
            if (result != null)
                newContact.ResponseSetUserProfileEventReturn(result);

            if (newContact.ShowDialog(this) == DialogResult.OK)
            {
                isAddOrModifyContact = true;
                SetupContactList(CEnum.CAContactOperation.Modify, newContact.m_intKeys, "", CEnum.CAContactType.MYList, CDataBuffer.OwnServerAscId);
                isAddOrModifyContact = false;
            }
            newContact.Dispose();
            newContact = null;
        }

        /// <summary>
        /// Asks for confirmation, then deletes a single Personal or MyList contact. The name in the
        /// prompt is always built with the Personal display-name rule. Other contact types are not
        /// deleted, but the grid selection is still cleared and selectedRow is reset to -1.
        /// </summary>
        private void DeleteContactOperation(DataRow dr, bool bIsContactPopup)
        {
            if (dr == null)
                return;

            string sName = GetDisplayName(dr, CEnum.CAContactType.Personal);

            DialogResult result = Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTDELETE1 + sName + CConstant.GetInstance.MBX_CONTACTDELETE2, Components.CDialog.CMessageBox.buttontype.YesNo, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Information);

            if (result == DialogResult.Yes)
            {
                int iContID = (int)dr["ContactID"];
                CEnum.CAContactType iType = (CEnum.CAContactType)dr["ContactType"];
                switch (iType)
                {
                    case CEnum.CAContactType.Personal:
                        // SetupContactList runs only if the database delete returns true. It
                        // receives iCurrentSelectedPopup when the delete came from the contact
                        // popup, and selectedRow otherwise.
                        if (CA.DataBase.CWrapManager.Delete(iContID, CEnum.DBTBL_INTEGER.db_contactlist))
                        {
                            if (bIsContactPopup)
                            {
                                SetupContactList(CEnum.CAContactOperation.Delete, iCurrentSelectedPopup, "", iType, CDataBuffer.OwnServerAscId);
                            }
                            else
                            {
                                SetupContactList(CEnum.CAContactOperation.Delete, selectedRow, "", iType, CDataBuffer.OwnServerAscId);
                            }
                        }
                        break;
                    case CEnum.CAContactType.MYList:
                        // Rows.Find looks up by primary key, so dtblMyList and the MYList table of
                        // g_dsContactListInfo must have ContactID-compatible keys.
                        DataRow drfind = CDataBuffer.dtblMyList.Rows.Find(iContID);
                        if (drfind != null)
                        {
                            if (ContactChanged != null)
                            {
                                // Subscribers get a one-row clone taken before Delete, so the
                                // row's values can still be read in the event.
                                DataTable dtContact = CDataBuffer.dtblMyList.Clone();
                                dtContact.ImportRow(drfind);
                                ContactChanged((Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MYList), (new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dtContact)));
                                dtContact = null;
                            }
                            // The order is Delete, then UpdateTable, then AcceptChanges.
                            // UpdateTable needs the row in the Deleted state to write the removal,
                            // and accepting first would drop the row without writing anything.
                            drfind.Delete();
                            CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                            CDataBuffer.dtblMyList.AcceptChanges();
                            // The mirror row in the shared contact data set is removed as well, so
                            // SupervisorCounterTable and other readers of g_dsContactListInfo no
                            // longer see it.
                            drfind = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Find(iContID);
                            if (drfind != null)
                                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Remove(drfind);
                            CDataBuffer.g_dsContactListInfo.Tables["MYList"].AcceptChanges();
                        }
                        drfind = null;
                        SupervisorCount();
                        UpdateOperationButton();
                        if (m_FunctionKey != null)
                        {
                            m_FunctionKey.OnChangeContactListDetails(null, null);
                        }
                        break;

                    default:
                        break;
                }
                dgvContactList.ClearSelection();
                selectedRow = -1;
            }
        }

        //Delete multiple rows
        private void DeleteMultipleContactOperation()
        {
            if (dgvContactList.SelectedRows == null || dgvContactList.SelectedRows.Count < 1)
            {
                return;
            }

            DialogResult result = Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTDELETE3 + CConstant.GetInstance.MBX_CONTACTDELETE2, Components.CDialog.CMessageBox.buttontype.YesNo, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Information);
            if (result == DialogResult.Yes)
            {
                if (bIsMyListTab)
                {
                    foreach (DataGridViewRow dgvr in dgvContactList.SelectedRows)
                    {
                        DataRow drfind = CDataBuffer.dtblMyList.Rows.Find((int)dgvr.Cells["contactID"].Value);
                        if (drfind != null)
                        {
                            if (ContactChanged != null)
                            {
                                DataTable dtContact = CDataBuffer.dtblMyList.Clone();
                                dtContact.ImportRow(drfind);
                                ContactChanged((Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MYList), (new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dtContact)));
                                dtContact = null;
                            }
                            drfind.Delete();
                            dgvContactList.Rows.Remove(dgvr);
                        }
                    }
                    CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                    CDataBuffer.dtblMyList.AcceptChanges();
                    CDataBuffer.g_dsContactListInfo.Tables["MYList"].AcceptChanges();
                }
                else
                {
                    // The warning about Common contacts is informational only. The loop below
                    // still deletes the ContactType 0 rows in the selection and leaves the others
                    // in place.
                    if (ContactTypeExistedInSelection(CEnum.CAContactType.Common))
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTDELETENOTICE, Components.CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.Warning);
                    }

                    ArrayList arrDelete = new ArrayList();
                    DataTable dtContact = CDataBuffer.dtblContactList.Clone();
                    foreach (DataGridViewRow dgvr in dgvContactList.SelectedRows)
                    {
                        // Value holds a boxed int, so Equals(0) is a value comparison. Rows of any
                        // other type are skipped.
                        if (dgvr.Cells["ContactType"].Value.Equals(0))
                        {
                            arrDelete.Add(dgvr);
                            DataRow drfind = CDataBuffer.dtblContactList.Rows.Find((int)dgvr.Cells["contactID"].Value);
                            if (drfind != null)
                            {
                                dtContact.ImportRow(drfind);
                                drfind = null;
                            }
                        }
                    }

                    
                    // ContactChanged is raised even when no rows were collected, in which case
                    // dtContact is an empty clone.
                    if (ContactChanged != null)
                    {
                        ContactChanged((Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.Personal), (new Components.CCustomItems.EventArgs<DataRowAction, System.Data.DataTable>(DataRowAction.Delete, dtContact)));
                    }
                    dtContact = null;
                    
                    // DeleteHistory receives the grid rows themselves, before their data rows are
                    // deleted below.
                    CA.DataBase.CWrapManager.DeleteHistory(arrDelete, CEnum.DBTBL_INTEGER.db_contactlist);
                    foreach (DataGridViewRow dgvr in arrDelete)
                    {
                        // Through the row's data, as Rows.Remove does on Windows (under Mono it drops only the grid row).
                        ((DataRowView)dgvr.DataBoundItem).Delete();
                    }
                    arrDelete = null;
                }
                (dgvContactList.DataSource as DataTable).AcceptChanges();
                // After either branch, the selection is cleared, the counters and buttons are
                // refreshed, and the function-key panel is told that the contact details changed.
                dgvContactList.ClearSelection();
                selectedRow = -1;
                SupervisorCount();
                UpdateOperationButton();
                if (m_FunctionKey != null)
                {
                    m_FunctionKey.OnChangeContactListDetails(null, null);
                }
            }
        }
        #endregion


        #region UI Property

        /// <summary>
        /// True only when network use is enabled and the active tab is a Network tab.
        /// </summary>
        public bool bIsNetworkTab
        {
            get
            {
                return CDataBuffer.boIsUseNetwork && (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.Network);
            }
        }
        #endregion

        /// <summary>
        /// True only in server mode on a MyList tab. It chooses the MyList limit and delete path
        /// over the personal ones.
        /// </summary>
        private bool bIsMyListTab
        {
            get
            {
                return (CDataBuffer.boIsServerMode && tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList);
            }
        }

        /// <summary>
        /// Gets the supervisor counter table.
        /// </summary>
        public DataTable SupervisorCounterTable
        {
            // Copy gives a new table, so merging the MYList rows never changes the shared Main
            // table. preserveChanges is false, and MissingSchemaAction.Ignore drops MYList columns
            // that Main lacks. When no MYList table exists, the result is just the copy of Main.
            get
            {
                DataTable dtblSuperCounter = CDataBuffer.g_dsContactListInfo.Tables["Main"].Copy();
                if (CDataBuffer.g_dsContactListInfo.Tables.Contains("MYList"))
                {
                    dtblSuperCounter.Merge(CDataBuffer.g_dsContactListInfo.Tables["MYList"], false, MissingSchemaAction.Ignore);
                }
                return dtblSuperCounter;
            }
        }

        /// <summary>
        /// Writes each event's lineStatusInfo into the ExtStatus column of the network contact
        /// table for pbxAssocId. The table is found by its primary key, the extension number.
        /// Extensions not in the table are skipped, and nothing happens if no table is stored for
        /// that server.
        /// </summary>
        private void UpdateNetworkStatus(List<CDataStrucPBXEvent.LineStatusEventMember> lstDeviceLineStatus, int pbxAssocId)
        {
            DataTable networkContactList = CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(pbxAssocId, NetworkDataStorage.CstaAPICallType.CommonContactList) as DataTable;
            if (networkContactList == null)
                return;

            foreach (CDataStrucPBXEvent.LineStatusEventMember deviceStatus in lstDeviceLineStatus)
            {
                DataRow drfind = networkContactList.Rows.Find(deviceStatus.extNumber);
                if (drfind != null)
                {
                    drfind["ExtStatus"] = deviceStatus.lineStatusInfo;
                }
            }
        }


        /// <summary>
        /// A mode value of 0 refreshes the list from history, with focus moved only when the active
        /// tab is neither MyList nor Network. For any other mode, focus goes to the new entry only
        /// if the active MyList tab has the tab index given in Value2.
        /// </summary>
        private void OneLookSearchDlg_UpdateToContactList(object sender, Components.CCustomItems.EventArgs<Contact_List.ContactListMode, int> e)
        {
            if ((int)e.Value1 == 0)
            {
                //Add
                bool bFocus = (bIsMyListTab || bIsNetworkTab) ? false : true;
                UpdateContactListFromHistory(bFocus);
                return;
            }

            if (bIsMyListTab && tab_MyList.ActiveTab.Index == e.Value2)
            {
                if (FocusValidation(CA.Contact_List.CContactList.AddNewID))
                {
                    dgvContactList.ClearSelection();
                    DataGridViewRow dgvTemp = dgvContactList.CurrentSelectedRow;
                    dgvContactList.CurrentCell = dgvTemp.Cells["Contact"];
                    dgvContactList.Focus();
                }
            }
        }
        #region Search
        /// <summary>
        /// iSearchDial chooses the box for both get and set. With 0 it is tbSearchBox, otherwise
        /// cbDialBox, so a value that is set is read back as long as iSearchDial does not change.
        /// </summary>
        private string SearchText
        {
            get
            {
                return (CDataBuffer.iSearchDial.Equals(0)) ? tbSearchBox.Text : cbDialBox.Text;
            }
            set
            {
                if (CDataBuffer.iSearchDial.Equals(0))
                {
                    tbSearchBox.Text = value;
                }
                else
                {
                    cbDialBox.Text = value;
                }
            }
        }
        #endregion

        #region Property

        /// <summary>
        /// Returns the OneLookSearchDlg field as it is, so callers get the same instance the screen
        /// uses.
        /// </summary>
        public CA.One_Look_Search.COneLookSearch SearchAllDlg
        {
            get
            {
                return OneLookSearchDlg;
            }
        }
        #endregion

    }
}
