/*
 * Keeps the contact list's call buttons, right-click menu and "More" menu in step with the
 * selected contact, the selection count and the connection state. UpdateOperationButton runs the
 * refresh. It first decides whether the list counts as empty or as a multiple selection. For a
 * single contact it calls UpdateMenuItem once per operation, passing a row looked up by office
 * phone and PBX association id for availability checks. SetOperationButton switches whole groups
 * on or off and hands the menus to EnablingRightClickMenu and EnablingMoreMenu, while
 * setAddtoMyListItems builds the add-to-MyList submenu from the MyList tab table in server mode.
 * The methods share the currentContact, bIsLANConnected and m_bAutoTransfer fields and the
 * CDataBuffer mode flags.
 */
namespace CA.Main
{
    #region Using referenced namespace
    #region .NET defined namespace
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Resources;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;
    #endregion .NET defined namespace

    #region UC defined namespace
    using CA.Common;
    using CA.DataAccess;
    using CA.CallControl;
    using Components.CCustomItems;
    using Components.CForm;
    using LoggerIF;
    using WMPLib;
    #endregion UC defined namespace
    #endregion Using referenced namespace

    /// <summary>
    /// CScreen Consists of all Methods for Fancontrolling & Commands.
    /// </summary>
    internal partial class CScreen : CPanelForm
    {

        #region Updata Operation Button
        /// <summary>
        /// UpdateOperationButton
        /// </summary>
        private void UpdateOperationButton()
        {
            // BeginInvoke posts the call to the thread that owns the controls without waiting, so
            // a call from another thread returns at once and the real refresh runs later on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(UpdateOperationButton));
                return;
            }

            // declaration
            DataRow drCurrentContact30_LaterUpdate = null;
            bool boIsListEmpty = false;
            bool boIsMultipleSelected = false;
            // The selection count and the row count are read before the bIsUpdateRowState check,
            // so m_SearchCount below is refreshed even when the rest of the update is skipped.
            int iRowSelected = GetSelectedRowsCount();
            int iTotalRow = dgvContactList.Rows.Count;

            m_SearchCount = iTotalRow; // Save No of Row in Contact List
            try
            {
                // This return is inside the try, so the CancelEdit block after the catch does not
                // run, but the looked-up row is still null at this point anyway.
                if (!bIsUpdateRowState)
                    return;

                // check whether the contact list is empty, current contact is null
                if (iTotalRow == 0 || currentContact == null || (selectedRow == -1) || (0 == iRowSelected && -1 == mouseUpRowIndex))
                {
                    // The list counts as empty when it has no rows, no current contact or no
                    // selected row index, or when nothing is selected and no mouse-up row is
                    // recorded. For example, 5 rows with selectedRow at -1 still count as empty.
                    boIsListEmpty = true;
                }

                // A multiple selection means more than one selected row. With 2 rows selected, the
                // call buttons are switched off, the multi-contact menus are set, and the method
                // returns before any per-contact work.
                if (dgvContactList.SelectedRows != null && iRowSelected > 1)
                {
                    boIsMultipleSelected = true;
                }
                // Conference buttons are updated before the early returns, so they are refreshed
                // for empty, single and multiple selections alike.
                UpdateConferenceOperationButton(boIsListEmpty, boIsMultipleSelected);
                if (boIsMultipleSelected)
                {
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
                    setRightClickMenuForMultipleContact(false);
                    setMoreMenuButtonForMultipleContact(false);

                    return;
                }
                else
                {
                    // In the single-selection path the normal menus are restored here before the
                    // LAN and per-item checks narrow them again.
                    setRightClickMenu(true);
                    setMoreMenuButton(true);
                    MoreMenu.Enabled = true;
                }

                // Without a LAN connection, modify is disabled and all call buttons are switched
                // off. Every UpdateMenuItem case below also requires bIsLANConnected, so nothing
                // is switched back on later.
                if (bIsLANConnected)
                {
                    modifyContactToolStripMenuItem.Enabled = true;
                    viewAndModifyContactToolStripMenuItem.Enabled = true;
                }
                else
                {
                    modifyContactToolStripMenuItem.Enabled = false;
                    viewAndModifyContactToolStripMenuItem.Enabled = false;

                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
                }

                UpdateNetworkOperationButton();

                if (boIsListEmpty == false)
                {
                    // boIsListEmpty is false here, which already rules out a null currentContact,
                    // so the ContactType cast runs before the null checks that follow.
                    CEnum.CAContactType contactType = (CEnum.CAContactType)currentContact["ContactType"];

                    if (currentContact != null)
                    {
                        // Looks up a row by office phone number and PBX association id. It is
                        // passed to each UpdateMenuItem call as the second argument for
                        // CheckAvailability, and the edit on it is cancelled after the try block.
                        drCurrentContact30_LaterUpdate = SelectOwnOrNetworkComContact(currentContact["Phone_Office"].ToString(), (int)currentContact["PBXAssocId"]);
                    }

                    if (currentContact != null)
                    {
                        // Common and Network contacts are labelled "view" and cannot be deleted.
                        // Other types get the view-and-modify label, and this branch does not
                        // change the delete items.
                        if (contactType == CEnum.CAContactType.Common || contactType == CEnum.CAContactType.Network)
                        {
                            viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWTHISCONTACT;
                            modifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWTHISCONTACT;
                            deleteContactToolStripMenuItem.Enabled = false;
                            deleteContactToolStripMenuItem1.Enabled = false;
                        }
                        else
                        {
                            modifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                            viewAndModifyContactToolStripMenuItem.Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                        }
                    }
                    UpdateContactNameAutoUpdateMenu();
                }
                else
                {
                    // The empty-list path hides the pick-up items and their separators, resets the
                    // secretary labels, disables both menus and the call buttons, and then
                    // refreshes the More menu.
                    pickUpTheIncomingCallToolStripMenuItem.Visible = false;
                    toolStripSeparator2.Visible = false;
                    pickToolStripMenuItem.Visible = false;
                    toolStripSeparator4.Visible = false;
                    // currentContact can be null in this branch, because the empty test includes
                    // that case.
                    callPhoneSecretaryMoreButtonToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                    callPhoneSecretaryToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);

                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_DISABLEALL_RCM, false);
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
                    UpdateMoreMenu();
                    UpdateContactNameAutoUpdateMenu();

                    // At this return the looked-up row was never set, so there is nothing to
                    // cancel.
                    return;
                }

                if (currentContact != null)
                {
                    // This runs before the per-item updates below, and each of them passes
                    // m_bAutoTransfer to the label builders.
                    GetResultOfAutoTransfer();

                    // boIsListEmpty is false on this path, so bDisableAll is false in every call.
                    // Whether an item is enabled then depends on the contact's fields, the LAN
                    // state and availability.
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEOFFICE, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONESECRETARY, drCurrentContact30_LaterUpdate, boIsListEmpty);

                    // CL_DOORPHONE runs before the mobile and home updates. It sets the Visible
                    // state of the office, home and mobile call items, and those later cases only
                    // change Enabled and Text.
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_DOORPHONE, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_EMAILTOSMS, drCurrentContact30_LaterUpdate, boIsListEmpty);

                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEMOBILE, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_PHONEHOME, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_SENDEMAIL, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_LEAVEVM, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_ACCESSWEB, drCurrentContact30_LaterUpdate, boIsListEmpty);
                    UpdateMenuItem(CEnum.CAMenuItemOperation.CL_STARTCHAT, drCurrentContact30_LaterUpdate, boIsListEmpty);

                    // Supervisor-only buttons are refreshed only in supervisor mode.
                    if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                    {
                        UpdateICDOperationButton(boIsListEmpty);
                    }

                    UpdatePickUpCallMenu();
                }
            } catch (Exception Excep)
            {
                // The exception is logged and not rethrown, so controls updated before the failure
                // keep their new state and later ones keep their old state.
                CErrorLog.writeError("[CScreen-UpdateOperationButton]" + Excep.Message.ToString());
            }
            // end of try block

            if (drCurrentContact30_LaterUpdate != null)
            {
                // CancelEdit discards any pending edit on the looked-up row before the reference
                // is dropped.
                drCurrentContact30_LaterUpdate.CancelEdit();
                drCurrentContact30_LaterUpdate = null;
            }
        }
        #endregion Updata Operation Button

        #region Set Right Click menu Add My List
        /// <summary>
        /// setting the Items for Right click
        /// </summary>
        /// <param name="contactMenuStrip"></param>
        private void setRightClickAddMyList(CEnum.ContactMenuStrip contactMenuStrip)
        {
            ToolStripMenuItem tsmAddMyListItems = null;

            try
            {
                // Only RCM and CommunicationMore map to a menu item. RCMOnSpace or any other value
                // leaves the item null, so setAddtoMyListItems returns at its null check.
                switch (contactMenuStrip)
                {
                    case CEnum.ContactMenuStrip.RCM:
                        tsmAddMyListItems = addtoMyListMenuItem;
                        break;
                    case CEnum.ContactMenuStrip.CommunicationMore:
                        tsmAddMyListItems = addtoMyListMoreMenuItem;
                        break;
                    case CEnum.ContactMenuStrip.RCMOnSpace:
                        break;
                }
                // Passing null as the sender means the popup comparison in setAddtoMyListItems is
                // always true, and the selection count alone decides the early exit.
                this.setAddtoMyListItems(tsmAddMyListItems, null);
            }
            catch (System.Exception exp)
            {
                CErrorLog.writeError(string.Format("[CScreen-setRightClickAddMyList] {0}", exp.Message.ToString()));
            }
        }
        /// <summary>
        /// setting the Items for Right click
        /// </summary>
        /// <param name="tsmAddMyList">tsmAddMyList</param>
        /// <param name="objSender">objSender</param>
        private void setAddtoMyListItems(ToolStripMenuItem tsmAddMyList, object objSender)
        {
            // A null item makes the call a no-op.
            if (tsmAddMyList == null)
            {
                return;
            }
            // The submenu is rebuilt from scratch on each call, so entries are not repeated across
            // refreshes.
            tsmAddMyList.DropDownItems.Clear();

            // declaration
            bool bOnlyOne = false;
            // bOnlyOne decides Visible and bEnable decides Enabled. The defaults mean "hidden but
            // enabled" unless server mode changes them.
            bool bEnable = true;

            // When not opened from the contact popup and no row is selected, the item is disabled.
            // It is hidden only outside server mode and keeps its current visibility in server
            // mode.
            if (objSender != cContactListPopup && dgvContactList.SelectedRows.Count <= 0)
            {
                tsmAddMyList.Enabled = false;
                if (CDataBuffer.boIsServerMode != true)
                {
                    tsmAddMyList.Visible = bOnlyOne;
                }
                return;
            }

            try
            {
                // Outside server mode bOnlyOne stays false, so the item ends up hidden.
                if (CDataBuffer.boIsServerMode)
                {
                    if (CDataBuffer.dtblMYListTab != null)
                    {
                        // Sorting the default view by Sequence makes the submenu entries below
                        // follow the Sequence column.
                        CDataBuffer.dtblMYListTab.DefaultView.Sort = "Sequence ASC ";
                        // With exactly one MyList row no submenu is built. The item is shown, and
                        // it is disabled when the active tab is a MyList tab.
                        if (CDataBuffer.dtblMYListTab.Rows.Count == 1)
                        {
                            bOnlyOne = true;
                            //insert one MyList details
                            if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList)
                            {
                                bEnable = false;
                            }
                        }
                        //insert more than one MyList details
                        else if (CDataBuffer.dtblMYListTab.Rows.Count > 1)
                        {
                            // With several MyList rows there is one submenu entry per row, named
                            // "MyList" plus the ID and tagged with the ID. An entry is disabled
                            // when the active tab is a MyList tab whose Index equals that ID. For
                            // example, with the active MyList tab at index 3 and rows with IDs 2,
                            // 3 and 5, only the entry for ID 3 is disabled.
                            int currTabID = 0;
                            int tabID = 0;
                            bOnlyOne = true;
                            tsmAddMyList.DropDownItems.Clear();
                            currTabID = tab_MyList.ActiveTab.Index;
                            foreach (DataRowView dr in CDataBuffer.dtblMYListTab.DefaultView)
                            {
                                tabID = (int)dr["ID"];
                                ToolStripMenuItem tsmCurrentTab = new ToolStripMenuItem();
                                tsmCurrentTab.Name = "MyList" + tabID;
                                tsmCurrentTab.Tag = tabID;
                                tsmCurrentTab.Text = dr["Group_Name"].ToString();
                                tsmAddMyList.DropDownItems.Add(tsmCurrentTab);
                                if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyList && tabID.Equals(currTabID))
                                {
                                    tsmCurrentTab.Enabled = false;
                                }
                            }
                        }
                        // if no MyList is present
                        else if (CDataBuffer.dtblMYListTab.Rows.Count == 0)
                        {
                            // With no MyList rows, or no table at all, the item is shown but
                            // disabled.
                            bOnlyOne = true;
                            bEnable = false;
                        }
                    }
                    else
                    {
                        bOnlyOne = true;
                        bEnable = false;
                    }

                }

                // The flags are applied only after the branches above, so any path that reaches
                // here sets both Visible and Enabled.
                tsmAddMyList.Visible = bOnlyOne;
                tsmAddMyList.Enabled = bEnable;
            }
            catch (System.Exception excep)
            {
                CErrorLog.writeError("[CScreen-setRightClickAddMyList]" + excep.Message.ToString());
            }
        }
        #endregion Set Right Click menu Add My List

        #region Set Operation Button
        /// <summary>
        /// SetOperationButton to Enable / Disable
        /// </summary>
        /// <param name="contactOperation">contactOperation</param>
        /// <param name="bFlag">bFlag</param>
        private void SetOperationButton(CEnum.CAOperationButtonOperation contactOperation, bool bFlag)
        {
            // Values other than the three cases below leave every control unchanged.
            switch (contactOperation)
            {
                case CEnum.CAOperationButtonOperation.CL_CONTACTLISTOP:
                    {
                        // The chained assignments give each pair of menu items the same state.
                        saveContactToCSVFileToolStripMenuItem.Enabled = saveContactListToCSVFileToolStripMenuItem.Enabled = bFlag;
                        addNewContactToolStripMenuItem.Enabled = addNewContactToolStripMenuItem1.Enabled = bFlag;
                        transferContactListFromCSVTitleToolStripMenuItem.Enabled = xExtensionListToolStripMenuItem.Enabled = bFlag;

                        break;
                    }
                    
                case CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN:
                    {
                        btnPhoneOffice.Enabled = bFlag;
                        btnPhoneOfficeSmall.Enabled = bFlag;
                        btnPhoneMobile.Enabled = bFlag;
                        btnPhoneMobileSmall.Enabled = bFlag;

                        btnPhoneHome.Enabled = bFlag;
                        btnPhoneHomeSmall.Enabled = bFlag;
                        btnSendEmailSmall.Enabled = bFlag;
                        btnSendEmail.Enabled = bFlag;
                        btnWebAccessSmall.Enabled = bFlag;
                        btnWebAccess.Enabled = bFlag;
                        btnChat.Enabled = bFlag;
                        btnChatSmall.Enabled = bFlag;

                        // When follow-me behaviour is enabled, the voice message buttons stay
                        // disabled even if bFlag is true.
                        if (!CDataBuffer.IsEnableOfFollowMeBehavior())
                        {
                            btnVoiceMsg.Enabled = bFlag;
                            btnVoiceMsgSmall.Enabled = bFlag;
                        }
                        else
                        {
                            btnVoiceMsg.Enabled = false;
                            btnVoiceMsgSmall.Enabled = false;
                        }
                        break;
                    }
                    
                case CEnum.CAOperationButtonOperation.CL_DISABLEALL_RCM:
                    {
                        // The right-click menu and the More menu are switched together, so
                        // CL_DISABLEALL_RCM affects both.
                        EnablingRightClickMenu(bFlag);
                        EnablingMoreMenu(bFlag);
                        break;
                    }
            }
        }
        #endregion Set Operation Button
        #region bServerConnected
        /// <summary>
        /// bServerConnected
        /// </summary>
        /// <returns></returns>
        private bool bServerConnected()
        {
            // Returns whether chat may reach the current contact's server. It reads
            // currentContact, so that field must be set before the call.
            bool flag = false;
            int PBXAssocId = 0;

            PBXAssocId = (int)currentContact["PBXAssocId"];

            // There are three cases. In server mode with the network in use, the network data
            // decides per PBX association id. In server mode without the network, only a non-zero
            // id counts as connected, so an id of 0 returns false. Outside server mode the result
            // is always true.
            if (CDataBuffer.boIsServerMode && CDataBuffer.boIsUseNetwork)
            {
                flag = clsNetworkOperationData.m_singleton.bIsServerConnected(PBXAssocId);
            }
            // COMU3.0 ServerMode but not using network
            else if (CDataBuffer.boIsServerMode && !CDataBuffer.boIsUseNetwork)
            {
                if (!PBXAssocId.Equals(0))// contact is distant
                {
                    flag = true;
                }
            }
            else
            {
                flag = true;
            }
            return flag;
        }
        #endregion
        #region Update Menu Item

        /// <summary>
        /// Update the menu item according to contact's ext_flag, contact type and contact avaliability.
        /// </summary>
        /// <param name="m_currentContact">Data row where menu item should<br></br>points to</param>
        private void UpdateMenuItem(CEnum.CAMenuItemOperation menuItemOperation, DataRow m_currentContact, bool bDisableAll)
        {
            // The label and enable state come from the currentContact field. The m_currentContact
            // parameter is used only as the second argument to CheckAvailability.
            string sCallDisplay = string.Empty;
            string strPhoneNumber = string.Empty;
            bool bEnableBtn = false;
            int PBXAssocId = 0;
            // PBXAssocId is read from currentContact before the null check below, so a null
            // currentContact fails here.
            PBXAssocId = (int)currentContact["PBXAssocId"];
            string tooltipText = string.Empty;
            if (currentContact != null)
            {
                switch (menuItemOperation)
                {
                    // Pick-up is not handled here; UpdatePickUpCallMenu refreshes it separately.
                    case CEnum.CAMenuItemOperation.CL_PICKUPCALL:
                        {
                            break;
                        }
                    case CEnum.CAMenuItemOperation.CL_PHONEOFFICE:
                        {
                            // The office button needs a non-empty number, bDisableAll false and a
                            // LAN connection. The tooltip is the DisplayPhoneCallType prefix plus
                            // the number, while the menu text uses the right-click prefix builder.
                            // For example, an office number "201" gives a tooltip of the prefix
                            // followed by "201".
                            if (currentContact["Phone_Office"].ToString().Length > 0 && !bDisableAll && bIsLANConnected)
                            {
                                sCallDisplay = cContactListPopup.DisplayPhoneCallType("Phone_Office", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Office"].ToString();
                                CCustomToolTip.AttachToolTips(btnPhoneOffice, sCallDisplay);
                                CCustomToolTip.AttachToolTips(btnPhoneOfficeSmall, sCallDisplay);

                                // Even with a number, the buttons are enabled only when
                                // CheckAvailability passes and no conference is in progress.
                                if (CheckAvailability(currentContact, m_currentContact, CEnum.CAContactAvailability.Office) && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                                {
                                    bEnableBtn = true;
                                }

                                sCallDisplay = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Office", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Office"].ToString();
                                callPhoneOfficeToolStripMenuItem.Text = sCallDisplay;
                            }
                            else
                            {
                                // Without a usable number the label is only the prefix, the
                                // tooltips are cleared, and bEnableBtn stays false, so the buttons
                                // below are disabled.
                                callPhoneOfficeToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Office", m_bAutoTransfer, currentContact);

                                CCustomToolTip.AttachToolTips(btnPhoneOffice, "");
                                CCustomToolTip.AttachToolTips(btnPhoneOfficeSmall, "");
                            }

                            btnPhoneOffice.Enabled = bEnableBtn;
                            btnPhoneOfficeSmall.Enabled = bEnableBtn;
                            callPhoneOfficeToolStripMenuItem.Enabled = bEnableBtn;
                            break;
                        }
                    // The secretary number has no toolbar button. It drives the More-menu item and
                    // the right-click item, with the same availability and conference rule as the
                    // office number.
                    case CEnum.CAMenuItemOperation.CL_PHONESECRETARY:
                        {
                            if (currentContact["Phone_Scrty"].ToString().Length > 0 && !bDisableAll && bIsLANConnected)
                            {
                                sCallDisplay = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Scrty"].ToString();
                                callPhoneSecretaryMoreButtonToolStripMenuItem.Text = sCallDisplay;

                                if (CheckAvailability(currentContact, m_currentContact, CEnum.CAContactAvailability.Secretary) && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                                {
                                    bEnableBtn = true;
                                }

                                sCallDisplay = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Scrty"].ToString();
                                callPhoneSecretaryToolStripMenuItem.Text = sCallDisplay;
                            }
                            else
                            {
                                callPhoneSecretaryMoreButtonToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                                callPhoneSecretaryToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Scrty", m_bAutoTransfer, currentContact);
                            }
                            callPhoneSecretaryMoreButtonToolStripMenuItem.Enabled = bEnableBtn;
                            callPhoneSecretaryToolStripMenuItem.Enabled = bEnableBtn;
                            break;
                        }
                    // Mobile follows the office rule, but its toolbar buttons are set only outside
                    // supervisor mode. In supervisor mode they keep their previous state and only
                    // the menu item changes.
                    case CEnum.CAMenuItemOperation.CL_PHONEMOBILE:
                        {
                            if (currentContact["Phone_Mobile"].ToString().Length > 0 && !bDisableAll && bIsLANConnected)
                            {
                                sCallDisplay = cContactListPopup.DisplayPhoneCallType("Phone_Mobile", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Mobile"].ToString();
                                CCustomToolTip.AttachToolTips(btnPhoneMobile, sCallDisplay);
                                CCustomToolTip.AttachToolTips(btnPhoneMobileSmall, sCallDisplay);

                                if (CheckAvailability(currentContact, m_currentContact, CEnum.CAContactAvailability.Mobile) && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                                {
                                    bEnableBtn = true;
                                }

                                sCallDisplay = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Mobile", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Mobile"].ToString();
                                callPhoneMobileToolStripMenuItem.Text = sCallDisplay;
                            }
                            else
                            {
                                CCustomToolTip.AttachToolTips(btnPhoneMobile, "");
                                CCustomToolTip.AttachToolTips(btnPhoneMobileSmall, "");

                                callPhoneMobileToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Mobile", m_bAutoTransfer, currentContact);

                            }
                            callPhoneMobileToolStripMenuItem.Enabled = bEnableBtn;

                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                            {
                                btnPhoneMobile.Enabled = bEnableBtn;
                                btnPhoneMobileSmall.Enabled = bEnableBtn;
                            }
                            break;
                        }
                    // Home works the same way as mobile, including leaving the toolbar buttons
                    // alone in supervisor mode.
                    case CEnum.CAMenuItemOperation.CL_PHONEHOME:
                        {
                            if (currentContact["Phone_Home"].ToString().Length > 0 && !bDisableAll && bIsLANConnected)
                            {
                                sCallDisplay = cContactListPopup.DisplayPhoneCallType("Phone_Home", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Home"].ToString();
                                CCustomToolTip.AttachToolTips(btnPhoneHome, sCallDisplay);
                                CCustomToolTip.AttachToolTips(btnPhoneHomeSmall, sCallDisplay);

                                if (CheckAvailability(currentContact, m_currentContact, CEnum.CAContactAvailability.Home) && !CClsCallControl.GetCallControlInstance().IsOnGoingConference())
                                {
                                    bEnableBtn = true;
                                }

                                sCallDisplay = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Home", m_bAutoTransfer, currentContact);
                                sCallDisplay += currentContact["Phone_Home"].ToString();
                                callPhoneHomeToolStripMenuItem.Text = sCallDisplay;
                            }
                            else
                            {
                                CCustomToolTip.AttachToolTips(btnPhoneHome, "");
                                CCustomToolTip.AttachToolTips(btnPhoneHomeSmall, "");

                                callPhoneHomeToolStripMenuItem.Text = cContactListPopup.DisplayPhoneCallTypeOnRightClickMenu("Phone_Home", m_bAutoTransfer, currentContact);
                            }
                            callPhoneHomeToolStripMenuItem.Enabled = bEnableBtn;

                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                            {
                                btnPhoneHome.Enabled = bEnableBtn;
                                btnPhoneHomeSmall.Enabled = bEnableBtn;
                            }
                            break;
                        }
                    case CEnum.CAMenuItemOperation.CL_SENDEMAIL:
                        {
                            // Email needs only a non-empty address, bDisableAll false and a LAN
                            // connection. It has no availability or conference check.
                            if (currentContact["Email"].ToString().Length > 0 && !bDisableAll && bIsLANConnected)
                            {
                                bEnableBtn = true;

                                // The button tooltip uses the RCM_SENDEMAIL prefix and the menu
                                // item uses SENDEMAIL, each followed by the address.
                                tooltipText = CConstant.GetInstance.RCM_SENDEMAIL;
                                tooltipText += currentContact["Email"].ToString();
                                CCustomToolTip.AttachToolTips(btnSendEmailSmall, tooltipText);
                                CCustomToolTip.AttachToolTips(btnSendEmail, tooltipText);

                                sCallDisplay = CConstant.GetInstance.SENDEMAIL;
                                sCallDisplay += currentContact["Email"].ToString();
                                sendEmailToolStripMenuItem.Text = sCallDisplay;
                            }
                            else
                            {
                                CCustomToolTip.AttachToolTips(btnSendEmail, "");
                                CCustomToolTip.AttachToolTips(btnSendEmailSmall, "");

                                sendEmailToolStripMenuItem.Text = CConstant.GetInstance.SENDEMAIL;
                            }
                            sendEmailToolStripMenuItem.Enabled = bEnableBtn;
                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                            {
                                btnSendEmailSmall.Enabled = bEnableBtn;
                                btnSendEmail.Enabled = bEnableBtn;
                            }
                            break;
                        }
                    case CEnum.CAMenuItemOperation.CL_EMAILTOSMS:
                        {
                            // SMS uses the Email_To_SMS address and gives the right-click item and
                            // the More-menu item the same label and state.
                            if (currentContact["Email_To_SMS"].ToString().Length > 0 && !bDisableAll && bIsLANConnected)
                            {
                                bEnableBtn = true;
                                StringBuilder sCallDisplayBuilder = new StringBuilder(CConstant.GetInstance.RCM_SENDSMS);
                                sCallDisplayBuilder.Append(currentContact["Email_To_SMS"].ToString());
                                sendSMSToolStripMenuItem.Text = sCallDisplayBuilder.ToString();
                                sendSMSMoreButtonToolStripMenuItem.Text = sCallDisplayBuilder.ToString();
                            }
                            else
                            {
                                sendSMSToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                                sendSMSMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
                            }
                            sendSMSToolStripMenuItem.Enabled = bEnableBtn;
                            sendSMSMoreButtonToolStripMenuItem.Enabled = bEnableBtn;
                            break;
                        }
                    case CEnum.CAMenuItemOperation.CL_LEAVEVM:
                        {
                            // The voice mail number passes through FilterVM before the empty
                            // check. If IsCentralizedVM does not parse as a bool, TryParse leaves
                            // it false.
                            strPhoneNumber = clsContactListOperation.m_singleton.FilterVM(currentContact["Voice_Mail"].ToString());
                            bool isCentralizedVMEnabled = false;
                            bool.TryParse(currentContact["IsCentralizedVM"].ToString(), out isCentralizedVMEnabled);
                            // The base conditions are a filtered number, Ext_Flag at CHECK_OFF, no
                            // call in progress, bDisableAll false and a LAN connection.
                            if (!string.IsNullOrEmpty(strPhoneNumber)
                                && ((int)currentContact["Ext_Flag"] == (int)CEnum.CAExtensionFlag.CHECK_OFF)
                                && ((int)CDataBuffer.strCallStatus == (int)CEnum.CACallStatus.NOT_IN_CALL)
                                && !bDisableAll && bIsLANConnected)
                            {
                                //if the contact is own server contact, then enable the voice button for all mode
                                if ((PBXAssocId == CDataBuffer.OwnServerAscId && !isCentralizedVMEnabled) || string.IsNullOrEmpty(CDataBuffer.PbxNumber))
                                {
                                    // Beyond those, the contact must either be on the own server
                                    // without centralised voice mail, or PbxNumber must be empty.
                                    // For example, an own-server contact with IsCentralizedVM
                                    // "True" and a non-empty PbxNumber stays disabled.
                                    bEnableBtn = true;
                                }
                            }

                            // Follow-me behaviour overrides every condition above and disables
                            // voice messages.
                            if (CDataBuffer.IsEnableOfFollowMeBehavior())
                            {
                                bEnableBtn = false;
                            }

                            leaveVoiceMessageToolStripMenuItem.Enabled = bEnableBtn;
                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                            {
                                btnVoiceMsg.Enabled = bEnableBtn;
                                btnVoiceMsgSmall.Enabled = bEnableBtn;
                            }
                            break;
                        }
                    case CEnum.CAMenuItemOperation.CL_ACCESSWEB:
                        {
                            // Network, Personal, Common and MYList contacts all need a non-empty
                            // th_URL and bDisableAll false. Any other contact type, or no LAN
                            // connection, leaves web access disabled.
                            if (bIsLANConnected)
                            {
                                switch ((CEnum.CAContactType)currentContact["ContactType"])
                                {
                                    case CEnum.CAContactType.Network:
                                        {
                                            if (currentContact["th_URL"].ToString().Length > 0 && !bDisableAll)
                                            {
                                                bEnableBtn = true;
                                            }
                                            break;
                                        }
                                    case CEnum.CAContactType.Personal:
                                    case CEnum.CAContactType.Common:
                                        {
                                            if (currentContact["th_URL"].ToString().Length > 0 && !bDisableAll)
                                            {
                                                bEnableBtn = true;
                                            }
                                            break;
                                        }
                                    case CEnum.CAContactType.MYList:
                                        {
                                            if (currentContact["th_URL"].ToString().Length > 0 && !bDisableAll)
                                            {
                                                bEnableBtn = true;
                                            }
                                            break;
                                        }
                                }
                            }
                            accessWEBToolStripMenuItem.Enabled = bEnableBtn;
                            if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                            {
                                btnWebAccessSmall.Enabled = bEnableBtn;
                                btnWebAccess.Enabled = bEnableBtn;
                            }
                            break;
                        }
                    case CEnum.CAMenuItemOperation.CL_STARTCHAT:
                        {
                            // When chat is disabled this returns before any chat status update, so
                            // the chat controls keep whatever state they had.
                            if (CDataBuffer.IsChatDisable)
                            {
                                return;
                            }

                            // Chat needs bDisableAll false, a LAN connection, Ext_Flag at
                            // CHECK_OFF and bServerConnected true. Failing any of these marks chat
                            // unavailable.
                            if (!bDisableAll && bIsLANConnected && ((int)currentContact["Ext_Flag"] == (int)CEnum.CAExtensionFlag.CHECK_OFF)
                                && (bServerConnected() == true))
                            {
                                // In client mode chat is marked available with no availability or
                                // login check.
                                if ((int)CDataBuffer.CurrentCAMode == (int)CEnum.CAMode.client)
                                {
                                    UpdateChatAvailablityStatus(true); // client mode, all operations are allowed.
                                }
                                else
                                {
                                    bool extensionLoggedin = !IsExtensionLogoutOrIdle(currentContact);
                                    // The contact type here comes from the PBX association id, not
                                    // from the ContactType column.
                                    CEnum.CAContactType contactType = GetContactTypeByPBXAssocId(PBXAssocId.ToString());
                                    if (CheckAvailability(currentContact, m_currentContact, CEnum.CAContactAvailability.Chat))
                                    {
                                        if (contactType != CEnum.CAContactType.Network)
                                        {
                                            // For a non-network contact whose extension is logged
                                            // out or idle, ShowRightClickChatCallback is called
                                            // with false instead of updating the chat status
                                            // directly.
                                            if (extensionLoggedin == false)
                                            {
                                                ShowRightClickChatCallback(extensionLoggedin);
                                            }
                                            else
                                            {
                                                UpdateChatAvailablityStatus(extensionLoggedin);
                                            }
                                        }
                                        else
                                        {
                                            UpdateChatAvailablityStatus(extensionLoggedin);
                                        }
                                    }
                                    else
                                    {
                                        UpdateChatAvailablityStatus(false);
                                    }
                                }
                            }
                            else
                            {
                                UpdateChatAvailablityStatus(false);
                            }
                            break;
                        }

                    case CEnum.CAMenuItemOperation.CL_DOORPHONE:
                        {
                            // Doorphone handling applies to contacts that are not MyList entries
                            // when bDisableAll is false and the LAN is connected. The pick item
                            // and its separator are first taken out of the More menu.
                            if ((int)currentContact["Contact_Type"] != (int)CEnum.CAContactType.MYList && !bDisableAll && bIsLANConnected)
                            {
                                if (MoreMenu.Items.Contains(pickToolStripMenuItem))
                                    MoreMenu.Items.Remove(pickToolStripMenuItem);
                                if (MoreMenu.Items.Contains(toolStripSeparator4))
                                    MoreMenu.Items.Remove(toolStripSeparator4);

                                // For Common contacts, the door-phone call item is shown and
                                // enabled only if Door_No is set, and open-door starts disabled.
                                // Active calls are then scanned for a talking Doorphone call on
                                // this contact's door.
                                if ((int)currentContact["Contact_Type"] == (int)CEnum.CAContactType.Common)
                                {
                                    DataTable dt = CClsCallControl.dtblActiveCall;
                                    callDoorphoneToolStripMenuItem.Visible = true;
                                    openDoorToolStripMenuItem1.Visible = false;
                                    toolStripSeparator3.Visible = true;

                                    if (!string.IsNullOrEmpty(currentContact["Door_No"].ToString()))
                                    {
                                        callDoorphoneToolStripMenuItem.Enabled = true;
                                    }
                                    else
                                    {
                                        callDoorphoneToolStripMenuItem.Enabled = false;
                                    }
                                    openDoorToolStripMenuItem.Enabled = false;
                                    openDoorToolStripMenuItem1.Enabled = false;
                                    if (dt != null)
                                    {
                                        for (int i = 0; i < dt.Rows.Count; i++)
                                        {
                                            if (dt.Rows[i]["dcCallState"].ToString() == "Talking" && dt.Rows[i]["dcCallType"].ToString() == "Doorphone")
                                            {
                                                String sExten = dt.Rows[i]["dcCallExtension"].ToString();
                                                List<String> sCallerInfo = CClsCallControl.GetCallControlInstance().IsDoorPhone(int.Parse(sExten));
                                                // The first element returned by IsDoorPhone is
                                                // formatted to two digits, so "3" becomes "03" and
                                                // is compared with Door_No. A non-numeric extension
                                                // or value makes int.Parse throw, which
                                                // UpdateOperationButton's catch logs.
                                                String sNetworkColumnValue = string.Format("{0:00}", int.Parse(sCallerInfo[0]));

                                                if (!sNetworkColumnValue.Equals(""))
                                                {
                                                    if (sNetworkColumnValue == currentContact["Door_No"].ToString())
                                                    {
                                                        openDoorToolStripMenuItem1.Enabled = true;
                                                        // On the first matching call, open-door is put at
                                                        // the top of the More menu with the separator at
                                                        // index 1. The break then ends the scan.
                                                        MoreMenu.Items.Insert(0, openDoorToolStripMenuItem);
                                                        MoreMenu.Items["openDoorToolStripMenuItem"].Text = CConstant.GetInstance.RCM_OPENDOOR;
                                                        openDoorToolStripMenuItem.Enabled = true;
                                                        openDoorToolStripMenuItem1.Visible = true;
                                                        MoreMenu.Items.Insert(1, toolStripSeparator4);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Other non-MyList types hide the door-phone items and keep
                                    // the office, home and mobile call items visible.
                                    bEnableBtn = true;
                                    callDoorphoneToolStripMenuItem.Visible = false;
                                    openDoorToolStripMenuItem1.Visible = false;
                                    toolStripSeparator3.Visible = false;
                                }
                            }
                            else
                            {
                                // For MyList contacts, or when disabled or offline, the door-phone
                                // items are hidden but separator 3 stays visible.
                                bEnableBtn = true;
                                callDoorphoneToolStripMenuItem.Visible = false;
                                openDoorToolStripMenuItem1.Visible = false;
                                toolStripSeparator3.Visible = true;
                            }
                            // bEnableBtn is still false only for Common contacts on the door-phone
                            // path, so for them the office, home and mobile call items are hidden
                            // rather than disabled.
                            callPhoneOfficeToolStripMenuItem.Visible = bEnableBtn;
                            callPhoneHomeToolStripMenuItem.Visible = bEnableBtn;
                            callPhoneMobileToolStripMenuItem.Visible = bEnableBtn;
                            break;
                        }
                }
            }
        }
        #endregion Update Menu item

        #region Enabling/ Disabling Right Click Menu
        /// <summary>
        /// enabling or disabling Right click menu according to the CEnum.CAMode
        /// </summary>
        /// <param name="bValue"></param>
        private void EnablingRightClickMenu(bool bValue)
        {
            // Sets every right-click item to the same state. Voice messages are forced off under
            // follow-me behaviour, and the supervisor-only items are touched only in supervisor
            // mode.
            modifyContactToolStripMenuItem.Enabled = bValue;
            deleteContactToolStripMenuItem1.Enabled = bValue;
            callPhoneMobileToolStripMenuItem.Enabled = bValue;
            callPhoneHomeToolStripMenuItem.Enabled = bValue;
            callPhoneSecretaryToolStripMenuItem.Enabled = bValue;
            saveContactListToCSVFileToolStripMenuItem.Enabled = bValue;
            if (!CDataBuffer.IsEnableOfFollowMeBehavior())
            {
                leaveVoiceMessageToolStripMenuItem.Enabled = bValue;
            }
            else
            {
                leaveVoiceMessageToolStripMenuItem.Enabled = false;
            }
            accessWEBToolStripMenuItem.Enabled = bValue;
            sendEmailToolStripMenuItem.Enabled = bValue;
            sendSMSToolStripMenuItem.Enabled = bValue;
            startChatToolStripMenuItem.Enabled = bValue;
            pickUpTheIncomingCallToolStripMenuItem.Enabled = bValue;
            addNewContactToolStripMenuItem1.Enabled = bValue;
            transferContactListFromCSVTitleToolStripMenuItem.Enabled = bValue;
            copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = bValue;
            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                redirectToolStripMenuItem.Enabled = bValue;
                loginToolStripMenuItem.Enabled = bValue;
                logoutToolStripMenuItem.Enabled = bValue;
                // Listen-in, override and take-over pass the requested state through
                // CheckUTSupport, so they can stay disabled even when bValue is true.
                listenInToolStripMenuItem.Enabled = CClsCallControl.CheckUTSupport(bValue);
                overrideToolStripMenuItem.Enabled = CClsCallControl.CheckUTSupport(bValue);
                takeOverToolStripMenuItem.Enabled = CClsCallControl.CheckUTSupport(bValue);
            }
        }

        /// <summary>
        /// enabling or disabling more menu button according to the CEnum.CAMode
        /// </summary>
        /// <param name="bValue"></param>
        private void EnablingMoreMenu(bool bValue)
        {
            // Applies one state to the More-menu counterparts of the right-click items. Unlike
            // EnablingRightClickMenu, it has no follow-me or supervisor handling.
            viewAndModifyContactToolStripMenuItem.Enabled = bValue;
            deleteContactToolStripMenuItem.Enabled = bValue;
            callPhoneSecretaryMoreButtonToolStripMenuItem.Enabled = bValue;
            saveContactToCSVFileToolStripMenuItem.Enabled = bValue;
            sendSMSMoreButtonToolStripMenuItem.Enabled = bValue;
            pickToolStripMenuItem.Enabled = bValue;
            addNewContactToolStripMenuItem.Enabled = bValue;
            xExtensionListToolStripMenuItem.Enabled = bValue;
            copyContactListFromPBToolStripMenuItem.Enabled = bValue;
        }
        #endregion Enabling/ Disabling Right Click Menu
    }

}
