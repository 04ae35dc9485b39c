/*
 * Builds and handles the forward and do-not-disturb context menu, the function-list drop-down, and
 * the first display of the screen. UpdateFwdDndMenu and UpdateFwdDndMenuBasedOnContactAvailability
 * set the text and enabled state of the menu items. ExecuteFwdDndFunction turns a chosen menu
 * index into new internal and external forward settings. It works on a copy of currentFwdDNDInfo
 * held in tempFwdDND and sends the result through FunctionExecution.SetForwardDND. The
 * bExtLinkClicked and bIntLinkClicked flags decide which side a choice changes, and
 * ExecuteFwdDndFunction resets them. The function-list handler either opens a settings dialog or
 * executes the function-list row named by the clicked item's tag, then updates the absent message
 * icon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Components;
using Components.CForm;
using CA.Functionlist;
using CA.CRM;

using ClientEngine.Controller;
using ClientEngine.DataStructure;

using LoggerIF;

namespace CA.Main
{
    partial class CScreen : CPanelForm
    {
        #region FwdDND usage

        /// <summary>
        /// Middle layer of Forward DND menu
        /// </summary>
        /// <param name="iIndex">index sent by menu</param>
        private void ExecuteFwdDndFunction(int iIndex)
        {
            // Any exception is written to the error log and not rethrown, so a failed call leaves
            // the forward settings unsent.
            try
            {
                // Holds the scope of the change: 0 changes no side, 1 changes both sides, 2
                // changes only the external side and 3 changes only the internal side. With 0,
                // cases 0 to 5 change nothing, so the copied settings are sent unchanged.
                int? iTypeIndexer = 0; //0 - None
                string strVmGrp = "";
                // The mobile, home and secretary numbers for menu cases 2 to 4 are read from this
                // profile.
                ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile userProfile = CDataBuffer.g_CaServerUserProfile;

                // tempFwdDND starts as a copy of the current state, so any field that a case
                // leaves alone is sent back with its present value.
                tempFwdDND.intType = currentFwdDNDInfo.intType;
                tempFwdDND.extType = currentFwdDNDInfo.extType;
                tempFwdDND.intFwdStatus = currentFwdDNDInfo.intFwdStatus;
                tempFwdDND.extFwdStatus = currentFwdDNDInfo.extFwdStatus;
                tempFwdDND.intDialNumber = currentFwdDNDInfo.intDialNumber;
                tempFwdDND.extDialNumber = currentFwdDNDInfo.extDialNumber;

                // A side whose forwarding is off has its type reset to None and its number
                // emptied, so values left over from that side are not sent.
                if (!currentFwdDNDInfo.intFwdStatus)
                {
                    tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.None;
                    tempFwdDND.intDialNumber = "";
                }

                if (!currentFwdDNDInfo.extFwdStatus)
                {
                    tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.None;
                    tempFwdDND.extDialNumber = "";
                }

                // The voicemail group number is the destination for menu case 1.
                strVmGrp = CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();

                // Outside server mode, the profile numbers are refreshed from the user's own row
                // in the contact list table, found by OwnServerAscId and strExt. If no row is
                // found, the profile keeps the numbers it already had.
                if (!CDataBuffer.boIsServerMode)
                {
                    DataRow rowServerProfile =
                        CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);
                    if (rowServerProfile != null)
                    {
                        userProfile.phoneMobile = rowServerProfile["PhoneMobile"].ToString();
                        userProfile.phoneHome = rowServerProfile["PhoneHome"].ToString();
                        userProfile.phoneSecretary = rowServerProfile["PhoneSecretary"].ToString();
                    }
                }

                if (bExtLinkClicked)
                {
                    // The flag is cleared as soon as it is read, so a later call does not reuse
                    // it.
                    bExtLinkClicked = false;

                    // The first condition covers two cases: both sides in do-not-disturb, or both
                    // sides off.
                    if ((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.ToDoNotDisturb && currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.ToDoNotDisturb) ||
                        (!currentFwdDNDInfo.intFwdStatus && !currentFwdDNDInfo.extFwdStatus))
                    {
                        iTypeIndexer = 1;
                        tempFwdDND.extFwdStatus = true;
                        tempFwdDND.intFwdStatus = true;

                    }
                    else if (currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail && currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail
                        && currentFwdDNDInfo.extFwdStatus && currentFwdDNDInfo.intFwdStatus && currentFwdDNDInfo.intDialNumber == currentFwdDNDInfo.extDialNumber)
                    {
                        // Both sides forward to voicemail, both are on, and both use the same
                        // number, so they are treated as one setting.
                        iTypeIndexer = 1;
                        tempFwdDND.extFwdStatus = true;
                        tempFwdDND.intFwdStatus = true;

                    }
                    else if (
                        ((currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdToHomePhoneWhenNotAvailable && currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdToHomePhoneWhenNotAvailable) ||
                        (currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdToPrimaryPhoneWhenNotAvailable && currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdToPrimaryPhoneWhenNotAvailable) ||
                        (currentFwdDNDInfo.intType == CDataStrucMain.IntFwdDNDType.FwdToMobilePhonewhenNotAvailable && currentFwdDNDInfo.extType == CDataStrucMain.ExtFwdDNDType.FwdToMobilePhonewhenNotAvailable)) &&
                        currentFwdDNDInfo.intDialNumber == currentFwdDNDInfo.extDialNumber
                        )
                    {
                        // Both sides forward to the same kind of phone with the same number.
                        // Unlike the voicemail branch, this branch does not check the status
                        // flags.
                        tempFwdDND.extFwdStatus = true;
                        tempFwdDND.intFwdStatus = true;
                        iTypeIndexer = 1;
                    }
                    else
                    {
                        // The two sides differ, so only the external side is edited and marked on.
                        tempFwdDND.extFwdStatus = true;
                        iTypeIndexer = 2;
                    }
                }
                else if (bIntLinkClicked)
                {
                    // A click on the internal link always limits the change to the internal side.
                    bIntLinkClicked = false;
                    tempFwdDND.intFwdStatus = true;
                    iTypeIndexer = 3;
                }

                // iIndex picks the action. 0 clears, 1 forwards to voicemail, 2 to mobile, 3 to
                // home, 4 to secretary, 5 sets do-not-disturb, and 6 opens the popup. Inside each
                // case, the scope chooses which side is written.
                switch (iIndex)
                {
                    case 0: //Internal or External out -> Clear
                        // Clearing both sides resets the status, type and number of each side, so
                        // SetForwardDND receives None with empty numbers.
                        if (iTypeIndexer == 1)
                        {
                            tempFwdDND.extFwdStatus = false;
                            tempFwdDND.intFwdStatus = false;
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.None;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.None;
                            tempFwdDND.extDialNumber = "";
                            tempFwdDND.intDialNumber = "";
                            break;
                        }
                        else if (iTypeIndexer == 2)
                        {
                            // Only the external fields are cleared, and the internal side keeps
                            // the values copied above.
                            tempFwdDND.extFwdStatus = false;
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.None;
                            tempFwdDND.extDialNumber = "";
                            break;
                        }
                        else if (iTypeIndexer == 3)
                        {
                            tempFwdDND.intFwdStatus = false;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.None;
                            tempFwdDND.intDialNumber = "";
                            break;
                        }
                        break;
                    case 1://External and Internal VM
                        // Both sides forward to the voicemail group read earlier. If that group is
                        // empty, an empty number is sent.
                        if (iTypeIndexer == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = strVmGrp;
                            tempFwdDND.intDialNumber = strVmGrp;
                            break;
                        }
                        else if (iTypeIndexer == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = strVmGrp;
                            break;
                        }
                        else if (iTypeIndexer == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intDialNumber = strVmGrp;
                            break;
                        }
                        break;
                    case 2://External and Internal Mobile
                        // The forward type is the same AlwaysToVoicemail value as in case 1. Only
                        // the destination differs: the profile's mobile number, passed through
                        // CDialModifier.ModifyPhoneNumber.
                        if (iTypeIndexer == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneMobile, string.Empty, false);
                            tempFwdDND.intDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneMobile, string.Empty, false);
                            break;
                        }
                        else if (iTypeIndexer == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneMobile, string.Empty, false);
                            break;
                        }
                        else if (iTypeIndexer == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneMobile, string.Empty, false);
                            break;
                        }
                        break;
                    case 3://External and Internal Home 
                        // Same as the mobile case, but the destination is the profile's home
                        // number.
                        if (iTypeIndexer == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneHome, string.Empty, false);
                            tempFwdDND.intDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneHome, string.Empty, false);
                            break;
                        }
                        else if (iTypeIndexer == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneHome, string.Empty, false);
                            break;
                        }
                        else if (iTypeIndexer == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneHome, string.Empty, false);
                            break;
                        }
                        break;
                    case 4://External and Internal Secretary
                        // Same as the mobile case, but the destination is the profile's secretary
                        // number.
                        if (iTypeIndexer == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneSecretary, string.Empty, false);
                            tempFwdDND.intDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneSecretary, string.Empty, false);
                            break;
                        }
                        else if (iTypeIndexer == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.extDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneSecretary, string.Empty, false);
                            break;
                        }
                        else if (iTypeIndexer == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.AlwaysToVoicemail;
                            tempFwdDND.intDialNumber = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(userProfile.phoneSecretary, string.Empty, false);
                            break;
                        }
                        break;
                    case 5:
                        // Do-not-disturb needs no destination, so the number of each side that is
                        // set is emptied.
                        if (iTypeIndexer == 1)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.ToDoNotDisturb;
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.ToDoNotDisturb;
                            tempFwdDND.extDialNumber = "";
                            tempFwdDND.intDialNumber = "";
                            break;
                        }
                        else if (iTypeIndexer == 2)
                        {
                            tempFwdDND.extType = CDataStrucMain.ExtFwdDNDType.ToDoNotDisturb;
                            tempFwdDND.extDialNumber = "";
                            break;
                        }
                        else if (iTypeIndexer == 3)
                        {
                            tempFwdDND.intType = CDataStrucMain.IntFwdDNDType.ToDoNotDisturb;
                            tempFwdDND.intDialNumber = "";
                            break;
                        }
                        break;
                    case 6:
                        // The popup receives the current state, not tempFwdDND, and this index
                        // sends nothing from this method.
                        FwdDNDPopup(currentFwdDNDInfo);
                        break;
                }

                // Only indexes below 6 send settings. A negative index matches no case, so the
                // copied settings are sent as they are.
                if (iIndex < 6)
                {
                    // Only types and numbers are passed, not the status flags. A cleared side is
                    // expressed as type None with an empty number.
                    CA.Functionlist.FunctionExecution.SetForwardDND(
                   tempFwdDND.intType, tempFwdDND.intDialNumber, tempFwdDND.extType,
                   tempFwdDND.extDialNumber);
                }

                // Both link flags are reset so that a later menu choice without a new link click
                // gets scope 0.
                iTypeIndexer = null;
                bIntLinkClicked = false;
                bExtLinkClicked = false;
            }
            catch (Exception exception)
            {
                CErrorLog.writeError(string.Format("[Cscreen - ExecuteFwdDndFunction] {0}", exception.Message));
            }
        }
        #endregion

        #region FwdDND Update Menu
        /// <summary>
        /// Update contextmenu of Foward DND based on link clicked
        /// </summary>
        public void UpdateFwdDndMenu()
        {
            try
            {
                // The clear item is put at the top of the menu, then removed again below if the
                // clicked side has no forwarding on and so has nothing to clear.
                fwdDndMenu.Items.Insert(0, clearForwardDoNotDisturbToolStripMenuItem);

                // Texts are reset to their base strings before numbers are appended further down,
                // so repeated calls do not add a number twice.
                clearForwardDoNotDisturbToolStripMenuItem.Text = CConstant.GetInstance.FS_CLRFWDDND;
                forwardPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEMOBILE;
                forwardPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEHOME;
                forwardPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONESECRETARY;
                forwardVMToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDVM;

                // Both checks remove whatever item sits at index 0, which is the clear item
                // inserted above.
                if (!currentFwdDNDInfo.extFwdStatus && bExtLinkClicked)
                {
                    fwdDndMenu.Items.RemoveAt(0);
                }
                if (!currentFwdDNDInfo.intFwdStatus && bIntLinkClicked)
                {
                    fwdDndMenu.Items.RemoveAt(0);
                }

                // In server mode this method only requests the user profile from the server. It
                // sets neither the texts with numbers nor the enabled states of the forward items.
                if (CDataBuffer.boIsServerMode)
                {
                    CClientEngineClientIF.GetCAServerUserProfile(CDataBuffer.strExt);
                }
                else
                {
                    // The user's own row in the contact list supplies the home, mobile and
                    // secretary numbers.
                    DataRow ctRow = CDataBuffer.ContactListTableIndexer.FindFirstRow(CDataBuffer.OwnServerAscId, CDataBuffer.strExt);

                    // Every forward item is disabled first. Each one is then enabled only when it
                    // has a destination, and its number is appended to its text.
                    forwardPhoneHomeToolStripMenuItem.Enabled = false;
                    forwardPhoneMobileToolStripMenuItem.Enabled = false;
                    forwardPhoneSecretaryToolStripMenuItem.Enabled = false;
                    forwardVMToolStripMenuItem.Enabled = false;

                    // The voicemail item depends only on a non-empty voicemail group, so it can be
                    // enabled even when no contact row is found.
                    if (!string.IsNullOrEmpty(CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup()))
                    {
                        forwardVMToolStripMenuItem.Text += CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();
                        forwardVMToolStripMenuItem.Enabled = true;
                    }

                    // With no contact row, the home, mobile and secretary items stay disabled and
                    // keep their base text.
                    if (ctRow != null)
                    {
                        if (!string.IsNullOrEmpty(ctRow["PhoneHome"].ToString()))
                        {
                            forwardPhoneHomeToolStripMenuItem.Text += ctRow["PhoneHome"];
                            forwardPhoneHomeToolStripMenuItem.Enabled = true;
                        }
                        if (!string.IsNullOrEmpty(ctRow["PhoneMobile"].ToString()))
                        {
                            forwardPhoneMobileToolStripMenuItem.Text += ctRow["PhoneMobile"];
                            forwardPhoneMobileToolStripMenuItem.Enabled = true;
                        }
                        if (!string.IsNullOrEmpty(ctRow["PhoneSecretary"].ToString()))
                        {
                            forwardPhoneSecretaryToolStripMenuItem.Text += ctRow["PhoneSecretary"];
                            forwardPhoneSecretaryToolStripMenuItem.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                CErrorLog.writeError("[Cscreen - UpdateFwdDndMenu] " + exception.Message);
            }
        }

        /// <summary>
        /// Update contextmenu of Forward DND based on contact availability
        /// </summary>
        /// <param name="pHomeAvail">true if home is available</param>
        /// <param name="pMobileAvail">true if mobile is available</param>
        /// <param name="pSecretaryAvail">true if secretary is available</param>
        public void UpdateFwdDndMenuBasedOnContactAvailability(bool pHomeAvail, bool pMobileAvail, bool pSecretaryAvail)
        {
            // Texts are reset first, so numbers from an earlier call are not appended a second
            // time.
            forwardPhoneMobileToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEMOBILE;
            forwardPhoneHomeToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONEHOME;
            forwardPhoneSecretaryToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDPHONESECRETARY;
            forwardVMToolStripMenuItem.Text = CConstant.GetInstance.FS_FWDVM;

            // All items start disabled, and an item with no number in the profile stays that way.
            forwardPhoneHomeToolStripMenuItem.Enabled = false;
            forwardPhoneMobileToolStripMenuItem.Enabled = false;
            forwardPhoneSecretaryToolStripMenuItem.Enabled = false;
            forwardVMToolStripMenuItem.Enabled = false;

            // A non-empty number is always shown in the item text, but the item is enabled only
            // when its availability flag is true. For example, a home number with pHomeAvail false
            // shows the number on a disabled item.
            ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile userProfile = CDataBuffer.g_CaServerUserProfile;
            if (!string.IsNullOrEmpty(userProfile.phoneHome))
            {
                forwardPhoneHomeToolStripMenuItem.Text += userProfile.phoneHome;
                if (pHomeAvail)
                {
                    forwardPhoneHomeToolStripMenuItem.Enabled = true;
                }
                else
                {
                    forwardPhoneHomeToolStripMenuItem.Enabled = false;
                }
            }

            if (!string.IsNullOrEmpty(userProfile.phoneMobile))
            {
                forwardPhoneMobileToolStripMenuItem.Text += userProfile.phoneMobile;
                if (pMobileAvail)
                {
                    forwardPhoneMobileToolStripMenuItem.Enabled = true;
                }
                else
                {
                    forwardPhoneMobileToolStripMenuItem.Enabled = false;
                }
            }

            if (!string.IsNullOrEmpty(userProfile.phoneSecretary))
            {
                forwardPhoneSecretaryToolStripMenuItem.Text += userProfile.phoneSecretary;
                if (pSecretaryAvail)
                {
                    forwardPhoneSecretaryToolStripMenuItem.Enabled = true;
                }
                else
                {
                    forwardPhoneSecretaryToolStripMenuItem.Enabled = false;
                }
            }

            // The voicemail group is trimmed before the check, so a group made only of whitespace
            // leaves the item disabled.
            string vmGroup = CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup();
            if (vmGroup != null && !string.IsNullOrEmpty(vmGroup.Trim()))
            {
                forwardVMToolStripMenuItem.Text += vmGroup;
                forwardVMToolStripMenuItem.Enabled = true;
            }

        }

        #endregion

        #region Function List

        /// <summary>
        /// Executes the clicked function list entry or opens the dialog behind the clicked menu item
        /// </summary>
        internal void dmFunctionList_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Tag must be non-null. Negative tag strings mark fixed entries,
            // and any other value is taken as a function-list ID.
            switch (e.ClickedItem.Tag.ToString())
            {
                // Tag -4 does nothing.
                case "-4":
                    break;
                case "-1":
                    // Tag -1 opens the absent message option dialog modally. After it closes, the
                    // idle timer settings are read again, because the dialog may have changed
                    // them.
                    functionPresetOption = new FunctionPresetOption();
                    CDebugLog.writeInfo("[Main] Open absent message option.");
                    functionPresetOption.ShowDialog();

                    CDebugLog.writeInfo("[Main] Close absent message option.");
                    // The interval is refreshed before the timer is switched on or off.
                    UpdateIdleTimerInterval();
                    // An Auto_Idle value of 0 in the first option row turns auto idle on, and any
                    // other value turns it off. The option table must have at least one row.
                    if ((int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle"] == 0)
                    {
                        IdleTimer.Enabled = true;
                        bIsAutoIdleDisabled = false;
                    }
                    else
                    {
                        IdleTimer.Enabled = false;
                        bIsAutoIdleDisabled = true;
                    }
                    if (functionPresetOption != null)
                    {
                        // The dialog is disposed and the field cleared, so each click creates a
                        // new instance.
                        functionPresetOption.Dispose();
                        functionPresetOption = null;
                    }
                    break;
                case "-2":
                    // Tag -2 opens the preset manager. Once it closes, both the function list and
                    // the contact list are rebuilt.
                    functionPresetManager = new FunctionPresetManager();
                    CDebugLog.writeInfo("[Main] Open function preset manager.");
                    functionPresetManager.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close function preset manager.");
                    //update functionlist (contactlist too!!!)
                    updateFunctionList();
                    updateContactList();
                    if (functionPresetManager != null)
                    {
                        functionPresetManager.Dispose();
                        functionPresetManager = null;
                    }
                    break;
                case "-3":
                    // Tag -3 opens the popup for a new function-list entry, then rebuilds the
                    // function list.
                    functionPresetPopup = new FunctionPresetPopup(-2);
                    CDebugLog.writeInfo("[Main] Open new function list setting.");
                    functionPresetPopup.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close new function list setting.");
                    updateFunctionList();
                    if (functionPresetPopup != null)
                    {
                        functionPresetPopup.Dispose();
                        functionPresetPopup = null;
                    }
                    break;

                case "-5":
                    // Tag -5 shows the schedule display modally.
                    cScheduleDisplay = new CScheduleDisplay();
                    CDebugLog.writeInfo("[Main] Open Schedule Display.");
                    cScheduleDisplay.ShowDialog();
                    CDebugLog.writeInfo("[Main] Close Schedule Display.");
                    break;

                default:
                    // The tag becomes a row filter. For example, Tag 12 gives "ID = '12'", and the
                    // first matching row is used. If no row matches, indexing the empty result
                    // throws.
                    string strWhere = "ID = '";
                    strWhere = strWhere + e.ClickedItem.Tag;
                    strWhere = strWhere + "'";
                    var row = CDataBuffer.dtblFunctionList.Select(strWhere)[0];

                    // The selected function-list row is executed before the server and the icon
                    // are updated.
                    CA.Functionlist.FunctionExecution.ExecuteFunctionList(row);

                    //inform server that the function has been changed
                    if (CDataBuffer.boIsServerMode)
                    {
                        // In server mode the server receives the function name and its Sequence
                        // value for this extension.
                        ClientEngine.Controller.CClientEngineClientIF.SetCAServerFunctionName(CDataBuffer.strExt, row["FN_Name"].ToString(), (int)row["Sequence"]);
                    }

                    // The list sent to the icon always starts with the function name, followed by
                    // the absent message when that message is not empty.
                    List<string> FunctionList = new List<string>();
                    FunctionList.Add(row["FN_Name"].ToString());
                    string strTempAbsentMessage = row["AM_Message"].ToString();
                    // AM_Mode picks the absent message. 0 uses the function name, 1 the stored
                    // AM_Message, and 2 the drop-down's own text. Any other mode keeps the
                    // AM_Message read just above.
                    switch ((int)row["AM_Mode"])
                    {
                        case 0:
                            strTempAbsentMessage = row["FN_Name"].ToString();
                            break;
                        case 1:
                            strTempAbsentMessage = row["AM_Message"].ToString();
                            break;
                        case 2:
                            strTempAbsentMessage = dmFunctionList.Text.ToString();
                            break;
                    }
                    if (!string.IsNullOrEmpty(strTempAbsentMessage))
                    {
                        FunctionList.Add(strTempAbsentMessage);
                    }
                    AbsentMessageIcon.GetInstance.UpdateFunctionList(FunctionList, false);
                    row = null;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Runs when the screen is first shown. It selects the first contact row and sets up idle
        /// tracking.
        /// </summary>
        private void CScreen_Shown(object sender, EventArgs e)
        {
            //Idle Tracking
            if (dgvContactList.Rows.Count > 0)
            {
                dgvContactList.Rows[0].Selected = true;
                // Select has been called in Select() while the screen is not shown yet. Therefore, we cannot change the focused cell at that time
                dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
            }
            // RegisterWindowMessage returns 0 on failure. That case is only logged, and hook
            // installation still goes ahead.
            WM_AUTOIDLE = RegisterWindowMessage("WM_PHONE_ASSISTANT_TO_IDLE_TRACKER");
            if (WM_AUTOIDLE == 0)
            {
                CErrorLog.writeError("[Auto Idle] Register WM_PHONE_ASSISTANT_TO_IDLE_TRACKER fail");
            }

            // Auto idle is turned on only when the hook installs and the Auto_Idle option is 0. In
            // every other case it is marked disabled.
            if (InstallHook(this.Handle, false))
            {
                if ((int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle"] == 0)
                {
                    // The interval is set before the timer is enabled, so the first tick uses the
                    // configured value.
                    UpdateIdleTimerInterval();
                    IdleTimer.Enabled = true;
                    bIsAutoIdleDisabled = false;
                }
                else
                {
                    //Idle Tracking, disable Auto idle
                    bIsAutoIdleDisabled = true;
                }
            }
            else
            {
                //Idle Tracking, disable Auto idle
                bIsAutoIdleDisabled = true;
                CErrorLog.writeError("Fail to Install hook for auto idle.");
            }
        }

        /// <summary>
        /// Gives keyboard focus to the contact grid.
        /// </summary>
        public void ContactGetFocus()
        {
            dgvContactList.Focus();
        }

        public void Console_RemoveCallRow(string callId)
        {
            // Select is only called when CanSelect is true. In Windows Forms that requires, among
            // other things, the control to be visible and enabled.
            if (CanSelect)
            {
                Select();
            }
        }
    }
}
