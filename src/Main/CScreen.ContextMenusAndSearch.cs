/*
 * Drives the contact-list screen's menus, popup, selection and group combo. Paired methods switch
 * the More menu and right-click menu between single-contact and multi-contact layouts, with extra
 * supervisor items in supervisor mode. Other methods merge server profile data into MyList rows,
 * show a presence popup next to the main window, start drag-and-drop, restore grid sorting and
 * open the one-look search dialog. UpdateContactListGroup stores the group combo choice for the
 * tab being left and RestoreContactListGroup applies the stored choice for the new active tab;
 * both index the DefaultView that ContactGroupIndex sorts by Sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using CA.CallControl;
using ClientEngine.Controller;
using Components.CCustomItems;
using LoggerIF;
using ClientEngine.DataStructure;
using CA.DataBase;
using CA.DataAccess;
using CA.One_Look_Search;
using Components.CCustomTabControl;
using CA.Contact;
using CA.Contact_List;
using CA.Common;
using CA.Main;
using System.Data.SQLite;
using CA.Chat;
using System.Timers;


namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        #region Operation Button
        /// <summary>
        /// Enables items by tab kind and LAN link. On the network tab the contact-list operation
        /// and the delete and copy items are all off. On other tabs delete is on, and the
        /// copy-from-PBX items stay on only while LAN is connected.
        /// </summary>
        private void UpdateNetworkOperationButton()
        {
            if (!bIsNetworkTab)
            {
                deleteContactToolStripMenuItem.Enabled = true;
                deleteContactToolStripMenuItem1.Enabled = true;
                if (bIsLANConnected)
                {
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_CONTACTLISTOP, true);

                    // The operation toolstrip is enabled only while both call tables are empty; a
                    // single incoming-call row is enough to pass false.
                    if (CClsCallControl.dtblActiveCall.Rows.Count == 0 && CClsCallControl.dtblIncomingCall.Rows.Count == 0)
                    {
                        UpdateOperationToolStrip(true);
                    }
                    else
                    {
                        UpdateOperationToolStrip(false);
                    }
                    
                } 
                else
                {
                    // Without LAN the contact-list operation button stays on, but copying from the
                    // PBX lists needs the link, so those two items are disabled.
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_CONTACTLISTOP, true);
                    copyContactListFromPBToolStripMenuItem.Enabled = false;
                    copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = false;
                }
            } 
            else
            {
                SetOperationButton(CEnum.CAOperationButtonOperation.CL_CONTACTLISTOP, false);
                deleteContactToolStripMenuItem.Enabled = false;
                deleteContactToolStripMenuItem1.Enabled = false;
                copyContactListFromPBToolStripMenuItem.Enabled = false;
                copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// bValue true shows the single-contact items, and false shows only the bulk-delete item,
        /// which is always the opposite of bValue. The pick item and its separator are removed from
        /// the collection rather than hidden; setMoreMenuButton puts them back.
        /// </summary>
        private void setMoreMenuButtonForMultipleContact(bool bValue)
        {
            if (MoreMenu.Items.Contains(pickToolStripMenuItem))
            {
                MoreMenu.Items.Remove(pickToolStripMenuItem);
            }
            if (MoreMenu.Items.Contains(toolStripSeparator4))
            {
                MoreMenu.Items.Remove(toolStripSeparator4);
            }

            openDoorToolStripMenuItem.Visible = bValue;
            viewAndModifyContactToolStripMenuItem.Visible = bValue;
            deleteContactToolStripMenuItem.Visible = bValue;
            more_delmulcontactstoolStripMenuItem.Visible = !bValue;
            callPhoneSecretaryMoreButtonToolStripMenuItem.Visible = bValue;
            copyContactListFromPBToolStripMenuItem.Visible = bValue;
            xExtensionListToolStripMenuItem.Visible = bValue;
            saveContactToCSVFileToolStripMenuItem.Visible = bValue;
            addNewContactToolStripMenuItem.Visible = bValue;
            toolStripSeparator8.Visible = bValue;
            sendSMSMoreButtonToolStripMenuItem.Visible = bValue;

            // When the multi-contact layout hides these items, their captions are reset to the
            // CConstant defaults.
            if (!bValue)
            {
                this.sendSMSMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                this.callPhoneSecretaryMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.CALLPHONESECRETARY;
            }

            // Bulk delete is enabled only if the selection holds at least one Personal or MYList
            // contact and contact-name auto update is off. A selection of only Common contacts
            // leaves it disabled.
            if ((ContactTypeExistedInSelection(CEnum.CAContactType.Personal) || ContactTypeExistedInSelection(CEnum.CAContactType.MYList))
                && !CDataBuffer.bIsContactNameAutoUpdate)
            {
                more_delmulcontactstoolStripMenuItem.Enabled = true;
            } 
            else
            {
                more_delmulcontactstoolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Right-click counterpart of setMoreMenuButtonForMultipleContact. bValue true shows the
        /// per-contact call, chat, mail and list actions, and false leaves the bulk-delete item.
        /// </summary>
        private void setRightClickMenuForMultipleContact(bool bValue)
        {
            deletemulcontactstoolStripMenuItem.Visible = !bValue;
            deleteContactToolStripMenuItem1.Visible = bValue;
            pickUpTheIncomingCallToolStripMenuItem.Visible = bValue;
            toolStripSeparator2.Visible = bValue;
            callPhoneOfficeToolStripMenuItem.Visible = bValue;
            callPhoneMobileToolStripMenuItem.Visible = bValue;
            callPhoneHomeToolStripMenuItem.Visible = bValue;
            openDoorToolStripMenuItem1.Visible = bValue;
            callDoorphoneToolStripMenuItem.Visible = bValue;
            toolStripSeparator3.Visible = bValue;
            modifyContactToolStripMenuItem.Visible = bValue;
            callPhoneSecretaryToolStripMenuItem.Visible = bValue;
            leaveVoiceMessageToolStripMenuItem.Visible = bValue;
            accessWEBToolStripMenuItem.Visible = bValue;
            startChatToolStripMenuItem.Visible = bValue;
            chatCallBackToolStripMenuItem.Visible = bValue;
            sendEmailToolStripMenuItem.Visible = bValue;
            sendSMSToolStripMenuItem.Visible = bValue;
            toolStripSeparator1.Visible = bValue;
            toolStripSeparator7.Visible = bValue;
            copyContactListFromPBXExtensionListToolStripMenuItem.Visible = bValue;
            transferContactListFromCSVTitleToolStripMenuItem.Visible = bValue;
            saveContactListToCSVFileToolStripMenuItem.Visible = bValue;
            addNewContactToolStripMenuItem1.Visible = bValue;

            // While the per-contact items are hidden, the send and call captions go back to their
            // CConstant defaults.
            if (!bValue)
            {
                sendEmailToolStripMenuItem.Text = CConstant.GetInstance.SENDEMAIL;
                sendSMSToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                callPhoneOfficeToolStripMenuItem.Text = CConstant.GetInstance.CALLPHONEOFFICE;
                callPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.CALLPHONEMOBILE;
                callPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.CALLPHONEHOME;
                callPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.CALLPHONESECRETARY;
            }
            
            // In supervisor mode the supervisor items follow bValue directly here.
            // setRightClickMenu follows the ICD display checkbox instead.
            if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
            {
                setRightClickMenuInSupervisorMode(bValue);
            }

            // Same enabling rule as the More menu's bulk delete: a Personal or MYList contact must
            // be selected and name auto update must be off.
            if ((ContactTypeExistedInSelection(CEnum.CAContactType.Personal) || ContactTypeExistedInSelection(CEnum.CAContactType.MYList))
                && !CDataBuffer.bIsContactNameAutoUpdate)
            {
                deletemulcontactstoolStripMenuItem.Enabled = true;
            }
            else
            {
                deletemulcontactstoolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Single-contact More menu. The door item is made visible and then, if present, taken out
        /// of MoreMenu, so it does not appear in this layout.
        /// </summary>
        private void setMoreMenuButton(bool bValue)
        {
            more_delmulcontactstoolStripMenuItem.Visible = !bValue;
            deleteContactToolStripMenuItem.Visible = bValue;
            sendSMSMoreButtonToolStripMenuItem.Visible = bValue;
            openDoorToolStripMenuItem.Visible = bValue;
            callPhoneSecretaryMoreButtonToolStripMenuItem.Visible = bValue;
            viewAndModifyContactToolStripMenuItem.Visible = bValue;
            viewAndModifyContactToolStripMenuItem.Enabled = bValue;
            copyContactListFromPBToolStripMenuItem.Visible = bValue;
            xExtensionListToolStripMenuItem.Visible = bValue;
            saveContactToCSVFileToolStripMenuItem.Visible = bValue;
            addNewContactToolStripMenuItem.Visible = bValue;
            toolStripSeparator8.Visible = bValue;

            if (MoreMenu.Items.Contains(openDoorToolStripMenuItem))
            {
                MoreMenu.Items.Remove(openDoorToolStripMenuItem);
            }

            // The Contains checks keep repeated calls from inserting duplicates. The pick item
            // goes in first at index 0, so the separator inserted at index 1 lands directly below
            // it.
            if (!MoreMenu.Items.Contains(pickToolStripMenuItem))
            {
                MoreMenu.Items.Insert(0, pickToolStripMenuItem);
            }

            if (!MoreMenu.Items.Contains(toolStripSeparator4))
            {
                MoreMenu.Items.Insert(1, toolStripSeparator4);
            }
        }

        /// <summary>
        /// Single-contact right-click layout. Each listed item follows bValue, and bulk delete
        /// takes the opposite.
        /// </summary>
        private void setRightClickMenu(bool bValue)
        {
            deletemulcontactstoolStripMenuItem.Visible = !bValue;
            deleteContactToolStripMenuItem1.Visible = bValue;
            toolStripSeparator3.Visible = bValue;
            modifyContactToolStripMenuItem.Visible = bValue;
            toolStripSeparator1.Visible = bValue;
            callPhoneSecretaryToolStripMenuItem.Visible = bValue;
            leaveVoiceMessageToolStripMenuItem.Visible = bValue;
            accessWEBToolStripMenuItem.Visible = bValue;
            sendSMSToolStripMenuItem.Visible = bValue;
            sendEmailToolStripMenuItem.Visible = bValue;
            copyContactListFromPBXExtensionListToolStripMenuItem.Visible = bValue;
            transferContactListFromCSVTitleToolStripMenuItem.Visible = bValue;
            saveContactListToCSVFileToolStripMenuItem.Visible = bValue;
            addNewContactToolStripMenuItem1.Visible = bValue;
            toolStripSeparator7.Visible = bValue;
            UpdateSendSMSMenu(bValue);

            // In supervisor mode the supervisor items are shown only while the ICD display
            // checkbox is checked, whatever bValue is.
            if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
            {
                bool bValue1 = false;
                if (chkbox_ICDDisplay.Checked)
                {
                    bValue1 = true;
                }
                setRightClickMenuInSupervisorMode(bValue1);
            }
        }

        /// <summary>
        /// Toggles the six supervisor actions together with their separator as one block.
        /// </summary>
        private void setRightClickMenuInSupervisorMode(bool bValue)
        {
            toolStripSeparator6.Visible = bValue;
            redirectToolStripMenuItem.Visible = bValue;
            loginToolStripMenuItem.Visible = bValue;
            logoutToolStripMenuItem.Visible = bValue;
            listenInToolStripMenuItem.Visible = bValue;
            overrideToolStripMenuItem.Visible = bValue;
            takeOverToolStripMenuItem.Visible = bValue;
        }
        #endregion

        #region Disposing method
        /// <summary>
        /// Walks the dropdown from last to first so that removing an item does not shift the
        /// positions still to be visited. For three items it removes index 2, then 1, then 0,
        /// disposing each after removal.
        /// </summary>
        private void DisposeMenuItem(ToolStripMenuItem tsmMenuItem)
        {
            int iItemCount = 0;
            int iCtr = 0;

            iItemCount = tsmMenuItem.DropDownItems.Count;
            if (iItemCount > 0)
            {
                iCtr = iItemCount - 1;
                for (; iCtr >= 0; iCtr--)
                {
                    ToolStripMenuItem tsmFontStyle = tsmMenuItem.DropDownItems[iCtr] as ToolStripMenuItem;
                    
                    tsmMenuItem.DropDownItems.Remove(tsmFontStyle);
                    tsmFontStyle.Dispose();
                }
                // Empties the collection of anything the loop left behind.
                tsmMenuItem.DropDownItems.Clear(); 
            }
        }
        #endregion

        #region add to MyList

        /// <summary>
        /// Each time the right-click menu opens, the Add-to-MyList and export/import submenus are
        /// set up for the right-click strip (RCM).
        /// </summary>
        private void ContactRightMenu_Opening(object sender, CancelEventArgs e)
        {
            setRightClickAddMyList(CEnum.ContactMenuStrip.RCM);
            setDropDownExportImport(CEnum.ContactMenuStrip.RCM);
        }

        private void addtoMyListMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Each item in the Add-to-MyList dropdown carries its target tab index as a boxed int
            // in Tag. The cast throws if the Tag holds anything else.
            int iTabIndex = (int)e.ClickedItem.Tag;
            ArrayList arrList = GetSelectedCell();
            AddContactToMyList(iTabIndex, arrList, tab_MyList.ActiveTab.TabType);
            return;
        }


        #endregion

        #region Update LAN Contact List

        /// <summary>
        /// Merges a server user profile into a MyList DataRow, but only while the row is flagged
        /// BIsReqRequired. The flag is cleared first, so the merge happens once per request. Each
        /// field flagged in the profile is copied, and most unflagged fields are blanked.
        /// Afterwards the MyList table is written back, the grid row is synced through
        /// MyListOperation, and AcceptChanges commits the grid row.
        /// </summary>
        private void AssignMyListInfo(DataRow dr, DataRow dgvRow, CDataStrucServerInfor.GetCAServerUserProfile ComContactList)
        {
            if ((bool)dr["BIsReqRequired"])
            {
                dr["BIsReqRequired"] = false;
                // Contact_Name has no else branch. An unflagged name keeps its current value
                // instead of being blanked.
                if (ComContactList.blcontactName)
                {
                    dr["Contact_Name"] = ComContactList.contactName;
                }
                if (ComContactList.blemailAddress)
                {
                    dr["Email"] = ComContactList.emailAddress;
                }
                else
                {
                    dr["Email"] = string.Empty;
                }
                if (ComContactList.blfirstName)
                {
                    dr["First_Name"] = ComContactList.firstName;
                }
                else
                {
                    dr["First_Name"] = string.Empty;
                }
                if (ComContactList.bllastName)
                {
                    dr["Last_Name"] = ComContactList.lastName;
                }
                else
                {
                    dr["Last_Name"] = string.Empty;
                }
                if (ComContactList.blphoneHome)
                {
                    dr["Phone_Home"] = ComContactList.phoneHome;
                }
                else
                {
                    dr["Phone_Home"] = string.Empty;
                }
                if (ComContactList.blphoneMobile)
                {
                    dr["Phone_Mobile"] = ComContactList.phoneMobile;
                }
                else
                {
                    dr["Phone_Mobile"] = string.Empty;
                }
                if (ComContactList.blphoneSecretary)
                {
                    dr["Phone_Scrty"] = ComContactList.phoneSecretary;
                }
                else
                {
                    dr["Phone_Scrty"] = string.Empty;
                }
                if (ComContactList.blurl1st)
                {
                    dr["st_URL"] = ComContactList.url1st;
                }
                else
                {
                    dr["st_URL"] = string.Empty;
                }
                if (ComContactList.blurl2nd)
                {
                    dr["nd_URL"] = ComContactList.url2nd;
                }
                else
                {
                    dr["nd_URL"] = string.Empty;
                }
                if (ComContactList.blurl3rd)
                {
                    dr["th_URL"] = ComContactList.url3rd;
                }
                else
                {
                    dr["th_URL"] = string.Empty;
                }
                if (ComContactList.blimageFileName)
                {
                    dr["Image_URL"] = ComContactList.imageFileName;
                }
                else
                {
                    dr["Image_URL"] = string.Empty;
                }
                if (ComContactList.blringFileName)
                {
                    dr["Ring_URL"] = ComContactList.ringFileName;
                }
                else
                {
                    dr["Ring_URL"] = string.Empty;
                }
                // The profile's voice-mail number is converted to a zero-based index before
                // lookup.
                if (ComContactList.blvmNo)
                {
                    // For example, vmNo 9 gives 8 and vmNo 1 gives 0.
                    int vmNumber = ComContactList.vmNo - 1;
                    CDataStrucServerInfor.ServerVMInfo s_vmInfo = clsContactListOperation.m_singleton.GetNetworkServerVMInfo((int)dr["PBXAssocId"], vmNumber);
                    // If the lookup returns null, Voice_Mail and both VM flags keep their previous
                    // values.
                    if (s_vmInfo != null)
                    {
                        dr["Voice_Mail"] = string.Format("{0} : {1}", s_vmInfo.vmNumber, s_vmInfo.vmName);
                        // The range test keeps 8 and 9 only. With vmNo 9 (index 8) IsCentralizedVM
                        // is true; with vmNo 1 (index 0) it is false.
                        dr["IsCentralizedVM"] = (vmNumber >= 8 && vmNumber < 10) ? true : false;
                        dr["IsManualKeyInVM"] = true;
                    }
                }
                // Like Contact_Name, Email_To_SMS is left unchanged when the profile does not flag
                // it.
                if (ComContactList.blEmailToSMS)
                {
                    dr["Email_To_SMS"] = ComContactList.EmailToSMS; 
                }
                // These seven fields are copied unconditionally, with no availability flag.
                dr["Department"] = ComContactList.department;
                dr["Company_Name"] = ComContactList.companyName;
                dr["Section"] = ComContactList.section;
                dr["PostCode"] = ComContactList.postalCode;
                dr["Memo"] = ComContactList.memo;
                dr["FAX"] = ComContactList.fax;
                dr["Address"] = ComContactList.address;

                // The database write comes before the grid sync, so the stored table reflects the
                // merge before the row is refreshed.
                CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                MyListOperation(dgvRow, dr, false);
                dgvRow.AcceptChanges();
            }
        }

        #endregion

        #region Disable chat button

        /// <summary>
        /// Outside supervisor mode the chat buttons are hidden. In every mode the chat start and
        /// callback menu items are hidden.
        /// </summary>
        public void UpdateDisbleChatItem()
        {
            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
            {
                this.btnChat.Visible = false;
                this.btnChatSmall.Visible = false;
            }

            this.startChatToolStripMenuItem.Visible = false;
            this.chatCallBackToolStripMenuItem.Visible = false;
        }

        #endregion

        #region contact list popup

        /// <summary>
        /// Shows the presence popup for a clicked row. This happens only with LAN connected, a data
        /// row (RowIndex 0 or more) and ExtFlag 0. The popup is filled from the row, and
        /// server-side status queries are issued in one mode. The popup is then placed beside the
        /// main window on whichever monitor holds that window's centre.
        /// </summary>
        private void dgvContactList_PresenceCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The popup is created lazily and recreated after disposal. The click handler is
            // attached only at creation, so it is never subscribed twice.
            if (cContactListPopup == null || cContactListPopup.IsDisposed == true)
            {
                cContactListPopup = new CContactListPopup();
                cContactListPopup.OpBtnClickEvent += new EventHandler<Components.CCustomItems.EventArgs<int>>(cContactListPopup_OpBtnClickEvent);
            }

            if (bIsLANConnected && e.RowIndex >= 0 && (int)dgvContactList.Rows[e.RowIndex].Cells["ExtFlag"].Value == 0)
            {
                string tempinfo = string.Empty;
                switch ((CEnum.CAContactType)dgvContactList.Rows[e.RowIndex].Cells["ContactType"].Value)
                {
                    case CEnum.CAContactType.Personal:
                    case CEnum.CAContactType.MYList:
                        CurrentContactPopupData = RetrieveCurrentContact(dgvContactList.Rows[e.RowIndex], null);
                        // For Personal and MYList contacts the server-mode refresh runs only while
                        // the row still awaits server data, keyed by office phone. Common and
                        // Network contacts are always refreshed, keyed by contact ID.
                        if ((bool)CurrentContactPopupData["BIsReqRequired"])
                        {
                            tempinfo = dgvContactList.Rows[e.RowIndex].Cells["PhoneOffice"].Value.ToString();
                            cContactListPopup.PopupPBXAscId = Convert.ToInt32(dgvContactList.Rows[e.RowIndex].Cells["PBXAssocId"].Value);
                            cContactListPopup.UpdateScreenServerMode(chkbox_ICDDisplay.Checked, tempinfo, cContactListPopup.PopupPBXAscId);
                        }
                        break;
                    case CEnum.CAContactType.Common:
                    case CEnum.CAContactType.Network:
                        tempinfo = dgvContactList.Rows[e.RowIndex].Cells["contactID"].Value.ToString();
                        cContactListPopup.PopupPBXAscId = Convert.ToInt32(dgvContactList.Rows[e.RowIndex].Cells["PBXAssocId"].Value);
                        CurrentContactPopupData = RetrieveCurrentContact(dgvContactList.Rows[e.RowIndex], null);
                        cContactListPopup.UpdateScreenServerMode(chkbox_ICDDisplay.Checked, tempinfo, cContactListPopup.PopupPBXAscId);
                        break;
                }

                iCurrentSelectedPopup = e.RowIndex;
                // A popup already on screen is hidden before it is refilled, and shown again at
                // the new position below.
                if (cContactListPopup.BIsShown)
                {
                    cContactListPopup.Hide();
                    cContactListPopup.BIsShown = false;
                }
                string strcon = dgvContactList.Rows[e.RowIndex].Cells["ContactID"].Value.ToString();
                // With an empty ContactID, StrScreen keeps its value from the previous popup.
                if (!string.IsNullOrEmpty(strcon))
                {
                    cContactListPopup.StrScreen = Convert.ToInt32(strcon);
                }
                strCurrentPopUp = dgvContactList.Rows[e.RowIndex].Cells["PhoneOffice"].Value.ToString();
                // The four status queries for the office number are sent only when CurrentCAMode's
                // underlying value is 0.
                if ((int)CDataBuffer.CurrentCAMode == 0)
                {
                    string text = dgvContactList.Rows[e.RowIndex].Cells["PhoneOffice"].Value.ToString();
                    CClientEngineClientIF.GetAbsentMessage(text);
                    CClientEngineClientIF.GetFwdDnd(text);
                    CClientEngineClientIF.GetCALoginState(text);
                    CClientEngineClientIF.GetCallInfo(text);
                }
                CContactListPopup.boIsGetDuration = false;
                cContactListPopup.UpdateScreen(chkbox_ICDDisplay.Checked, CurrentContactPopupData);
                Point point = new Point(0, 0);
                Screen[] screens = Screen.AllScreens;
                Screen screen = Screen.PrimaryScreen;
                // With one monitor the primary screen is used. Otherwise the monitor whose bounds
                // contain the centre of the window three parents up is chosen, falling back to the
                // primary screen.
                if (screens != null && screens.Length > 1)
                {
                    Point screenCenterPoint = new Point((Parent.Parent.Parent.Location.X) + (Parent.Parent.Parent.Width) / 2, (Parent.Parent.Parent.Location.Y) + (Parent.Parent.Parent.Height) / 2);
                    for (int i = 0; i < screens.Length; i++)
                    {
                        if (screens[i].Bounds.Contains(screenCenterPoint))
                        {
                            screen = screens[i];
                            break;
                        }

                    }
                }

                // The popup goes left of the window if there is room for its full width, otherwise
                // right of it, otherwise 12 pixels in from the window's left edge. For example,
                // with monitor X 0, window X 500 and popup width 400, 500 > 400 gives X 100.
                if ((Parent.Parent.Parent.Location.X) - screen.Bounds.X > cContactListPopup.Width)
                {
                    point.X = (Parent.Parent.Parent.Location.X) - cContactListPopup.Width;
                }
                else
                {
                    if (screen.Bounds.Width - ((Parent.Parent.Parent.Location.X) - screen.Bounds.X + Parent.Parent.Parent.Width) > cContactListPopup.Width)
                    {
                        point.X = (Parent.Parent.Parent.Location.X) + Parent.Parent.Parent.Width;
                    }
                    else
                    {
                        point.X = (Parent.Parent.Parent.Location.X) + 12;
                    }
                }

                // The popup is placed at the cursor's Y if its height plus a 20-pixel margin fits
                // below. Otherwise it is pinned 20 pixels above the bottom. For example, with
                // height 1080, popup 300 and cursor Y 900, the 180 left is under 320, so Y is 760.
                if (screen.Bounds.Height - Control.MousePosition.Y > (cContactListPopup.Height) + 20)
                {
                    point.Y = Control.MousePosition.Y;
                }
                else
                {
                    point.Y = screen.Bounds.Height - cContactListPopup.Height - 20;
                }
                cContactListPopup.Location = point;
                cContactListPopup.Show();

                CDebugLog.writeInfo("[Main] Presence Popup Shown.");
                cContactListPopup.BIsShown = true;
                
            }
        }

        #endregion

        #region Cell seleted change event
        /// <summary>
        /// A null event or row clears the current contact and sets selectedRow to -1. A row is
        /// taken only if its Contact cell has a value and bIsUpdateRowState is set; otherwise the
        /// previous selection and buttons stay as they were.
        /// </summary>
        private void dgvContactList_SelectedItemChanged(object sender, Components.CCustomItems.EventArgs<DataGridViewRow> e)
        {
            if (e != null && e.Value1 != null)
            {
                if (e.Value1.Cells["Contact"].Value != null && bIsUpdateRowState)
                {
                    currentContact = RetrieveCurrentContact(e.Value1, null);
                    selectedRow = e.Value1.Index;
                    UpdateOperationButton();
                }

            }
            else
            {
                currentContact = null;
                selectedRow = -1;
                UpdateOperationButton();
            }
        }

        #endregion

        #region Mouse Move Event for Drag source to Target

        private void dgvContactList_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A drag starts only with a selection, a data row, and a column at or right of the
            // Contact column. Header rows and leading columns are ignored.
            if (dgvContactList.SelectedRows == null || dgvContactList.SelectedRows.Count < 1 || e.RowIndex < 0 || e.ColumnIndex < dgvContactList.Columns["Contact"].Index)
                return;

            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                ArrayList arrSelectedRow = GetSelectedCell();
                // The selected cells are offered as an ArrayList for copy. DoDragDrop blocks until
                // the drop finishes or is cancelled.
                dgvContactList.DoDragDrop(arrSelectedRow, DragDropEffects.Copy);
                arrSelectedRow = null;
            }
        }
        #endregion

        #region Restore datagridview Sorting data from DB
        /// <summary>
        /// Uses the grid's current sort column if there is one, then CASortColumn from the first
        /// login-info row, then "Contact". The fallback expects dtblLoginInfo to hold at least one
        /// row.
        /// </summary>
        public string SortColumn
        {
            get
            {
                if (dgvContactList != null && dgvContactList.SortedColumn != null)
                {
                    return dgvContactList.SortedColumn.Name;
                }

                string strSortCol = "Contact";
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["CASortColumn"].ToString()))
                {
                    strSortCol = CDataBuffer.dtblLoginInfo.Rows[0]["CASortColumn"].ToString();
                }
                return strSortCol;
            }
        }

        /// <summary>
        /// m_sortOrder 1 means descending, and any other value means ascending. The column comes
        /// from SortColumn, so an unsorted grid takes the stored or default name.
        /// </summary>
        private void RestoreDataGridViewSortingFromDB()
        {
            System.ComponentModel.ListSortDirection lstSortDir = System.ComponentModel.ListSortDirection.Ascending;
            if (m_sortOrder == 1)
            {
                lstSortDir = System.ComponentModel.ListSortDirection.Descending;
            }
            string strSortCol = string.Empty;
            strSortCol = SortColumn.ToString();
            dgvContactList.Sort(dgvContactList.Columns[strSortCol], lstSortDir);
            CDebugLog.writeInfo("[CScreen-RestoreDataGridViewSortingFromDB] SortingDirection: " + lstSortDir + "Sorting column:" + strSortCol);

        }
        #endregion

        #region Restore Contact list group

        /// <summary>
        /// Stores the group combo choice for the tab being left. It does nothing if there is no
        /// previous tab or it equals the active one. Combo position 0 is stored as 0, and later
        /// positions are turned into IDs or names per tab kind.
        /// </summary>
        private void UpdateContactListGroup()
        {
            if (tab_MyList.PreviousTab == null || tab_MyList.PreviousTab == tab_MyList.ActiveTab)
            {
                return;
            }

            try
            {
                DataRow drTab = null;
                int iIndex = cb_ContactListGroup.SelectedIndex;
                switch (tab_MyList.PreviousTab.TabType)
                {
                    case Components.CCustomTabControl.TabCategorize.MYLIST:
                        // MyList combo entries are offset by one from the group view. For example,
                        // combo index 3 reads row 2's ID, and the ID is stored on the MYListTab
                        // row found by the tab index.
                        if (iIndex > 0 && CDataBuffer.dtblMyListContactGroup.Rows.Count >= iIndex)
                        {
                            iIndex = (int)CDataBuffer.dtblMyListContactGroup.DefaultView[iIndex - 1]["ID"];
                        }
                        drTab = CDataBuffer.dtblMYListTab.Rows.Find(tab_MyList.PreviousTab.Index);
                        if (drTab != null)
                        {
                            drTab["ContactListGroup"] = iIndex;
                            drTab = null;
                        }
                        break;
                    case Components.CCustomTabControl.TabCategorize.NETWORK:
                        clsNetworkOperationData.m_singleton.UpdateNetworkContactGroup(tab_MyList.PreviousTab.Index, cb_ContactListGroup.CommitedText);
                        break;
                    case Components.CCustomTabControl.TabCategorize.PERSONAL:
                        string strGroupName = string.Empty;
                        // Personal combo positions from LastLineIndex onward map to contact-group
                        // rows; with LastLineIndex 5, index 7 reads row 2's ID and name. Positions
                        // from 1 up to LastLineIndex - 1 map to server departments; index 2 gives
                        // department 1's name and the stored index -1.
                        if (iIndex > (cb_ContactListGroup.LastLineIndex - 1) && CDataBuffer.dtblContactGroupList.Rows.Count > iIndex - cb_ContactListGroup.LastLineIndex)
                        {
                            strGroupName = (string)CDataBuffer.dtblContactGroupList.DefaultView[iIndex - cb_ContactListGroup.LastLineIndex]["Group_Name"];
                            iIndex = (int)CDataBuffer.dtblContactGroupList.DefaultView[iIndex - cb_ContactListGroup.LastLineIndex]["ID"];
                        }
                        else if (iIndex > 0
                            && CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0
                            && CDataBuffer.lstServerDepartment.Count > iIndex - 1)
                        {
                            strGroupName = CDataBuffer.lstServerDepartment[iIndex - 1].departmentName;
                            iIndex = -1;
                        }
                        CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"] = iIndex;
                        CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroup"] = strGroupName;
                        break;
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[CScreen -UpdateContactListGroup] Exception Message {0}", e.Message));
            }
        }

        /// <summary>
        /// Applies the stored group choice to the combo for the active tab, mirroring
        /// UpdateContactListGroup. Any exception is logged and the combo is left as it was at that
        /// point.
        /// </summary>
        private void RestoreContactListGroup()
        {
            int iIndex = 0;
            try
            {
                DataRow drTab = null;
                switch (tab_MyList.ActiveTab.TabType)
                {
                    case Components.CCustomTabControl.TabCategorize.MYLIST:
                        drTab = CDataBuffer.dtblMYListTab.Rows.Find(tab_MyList.ActiveTab.Index);
                        if (drTab != null
                            && drTab["ContactListGroup"] != DBNull.Value)
                        {
                            iIndex = (int)drTab["ContactListGroup"];
                            drTab.CancelEdit();
                        }
                        // The stored ID becomes its position in the Sequence-sorted view, plus one
                        // for the combo's first entry. An ID not found gives -1 + 1, which selects
                        // entry 0.
                        if (iIndex > 0)
                        {
                            cb_ContactListGroup.SelectedIndex = ContactGroupIndex(CA.Contact.Mode.MyListContactGroup, iIndex, false) + 1;
                        }
                        else
                        {
                            cb_ContactListGroup.SelectedIndex = 0;
                        }
                        break;
                    case Components.CCustomTabControl.TabCategorize.NETWORK:
                        string strGpName = clsNetworkOperationData.m_singleton.GetNetworkContactGroup(tab_MyList.ActiveTab.Index);
                        // Network tabs restore by the stored group name, falling back to the first
                        // entry if the combo no longer lists it.
                        if (cb_ContactListGroup.Items.Contains(strGpName))
                        {
                            cb_ContactListGroup.SelectedItem = strGpName;
                        }
                        else
                        {
                            cb_ContactListGroup.SelectedIndex = 0;
                        }
                        break;
                    case Components.CCustomTabControl.TabCategorize.PERSONAL:
                        string strGroupName = CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroup"].ToString();
                        iIndex = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"];
                        if (iIndex > 0)
                        {
                            drTab = CDataBuffer.dtblContactGroupList.Rows.Find(iIndex);
                            // A stored contact group is restored only if a row with that ID exists
                            // and its name still equals the stored name. For example, ID 12 at
                            // sorted position 2 with LastLineIndex 5 selects 7; a renamed or
                            // deleted group falls back to 0.
                            if (drTab != null && drTab["Group_Name"].ToString().Equals(strGroupName) == true)
                            {
                                iIndex = ContactGroupIndex(CA.Contact.Mode.ContactListGroup, iIndex, false);
                                cb_ContactListGroup.SelectedIndex = iIndex + cb_ContactListGroup.LastLineIndex;
                            }
                            else
                            {
                                cb_ContactListGroup.SelectedIndex = 0;
                            }
                        }
                        else if (cb_ContactListGroup.Items.Contains(strGroupName))
                        {
                            cb_ContactListGroup.SelectedItem = strGroupName;
                        }
                        else
                        {
                            cb_ContactListGroup.SelectedIndex = 0;
                        }
                        drTab = null;
                        break;
                }
            }catch(Exception oExcep)
            {
                CErrorLog.writeError(String.Format("[CScreen -RestoreContactListGroup] Exception Message {0}", oExcep.Message));
            }
        }
        #endregion

        #region One Look Search
        /// <summary>
        /// Stops and hides the server-acquisition progress bar before searching. The dialog is
        /// created and wired only once per instance; while it is alive, repeat calls just focus it.
        /// </summary>
        public void StartSearchAll()
        {
            LdapCAServerAcqProgBarTimer.Stop();
            if (LdapCAServerAcqProgBar.Visible)
            {
                LdapCAServerAcqProgBar.Hide();
            }

            if (OneLookSearchDlg == null || OneLookSearchDlg.IsDisposed == true)
            {
                OneLookSearchDlg = new COneLookSearch();
                OneLookSearchDlg.MakeCall += new EventHandler<Components.CCustomItems.EventArgs<string, int>>(SearchAll_AutoCallFunction);
                OneLookSearchDlg.UpdateToContactList += new EventHandler<Components.CCustomItems.EventArgs<ContactListMode,int>>(OneLookSearchDlg_UpdateToContactList);


                OneLookSearchDlg.Show();
            }
            else
            {
                OneLookSearchDlg.Focus();
            }
        }

        private void SearchAll_AutoCallFunction(object sender, Components.CCustomItems.EventArgs<string,int> e)
        {
            string phoneNo = e.Value1;
            // The dialog's MakeCall payload is the phone number in Value1 plus an int in Value2,
            // which is passed through as the last argument.
            AutoTransferOrConfByOffhook(phoneNo, false, false, true,e.Value2);
        }
        #endregion

        #region group Index change to what is displayed
        /// <summary>
        /// Index 0 returns -1 at once. Otherwise the chosen group view is sorted by Sequence, which
        /// also reorders the shared DefaultView that UpdateContactListGroup indexes. So both
        /// directions of the mapping see the same order.
        /// </summary>
        private int ContactGroupIndex(CA.Contact.Mode currMode, int index, bool IsRetrieveSelectionID)
        {
            if (index == 0)
            {
                return -1;
            }
            int iReturnVal = -1;
            try
            {
                DataView dvGroups = null;
                switch (currMode)
                {
                    case CA.Contact.Mode.ContactListGroup:
                        dvGroups = CDataBuffer.dtblContactGroupList.DefaultView;
                        break;
                    case CA.Contact.Mode.MyListContactGroup:
                        dvGroups = CDataBuffer.dtblMyListContactGroup.DefaultView;
                        break;
                }
                dvGroups.Sort = "Sequence ASC ";
                // Here index is a combo position, and the ID of view row index - LastLineIndex is
                // returned. For example, LastLineIndex 5 and index 6 reads row 1.
                if (IsRetrieveSelectionID)
                {
                    iReturnVal = (int)dvGroups[index - cb_ContactListGroup.LastLineIndex]["ID"];
                }
                else
                {
                    // Here index is a group ID, and its zero-based position in the sorted view is
                    // returned, or -1 if absent. For example, with IDs [4, 9, 12] in Sequence
                    // order, ID 9 gives 1.
                    int iCnt = 0;
                    foreach (DataRowView dr in dvGroups)
                    {
                        if ((int)dr["ID"] == index)
                        {
                            iReturnVal = iCnt;
                            break;
                        }
                        iCnt++;
                    }
                }
                dvGroups = null;
            }
            catch (Exception e)
            {
                // Any exception, such as an out-of-range combo position, is logged and -1 is
                // returned.
                CErrorLog.writeError(string.Format("[CScreen -ContactGroupIndex] Exception: {0}", e.Message));
            }
            return iReturnVal;
        }
        #endregion

    }
}
