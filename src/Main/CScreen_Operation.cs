/*
 * Handles the main contact screen's button, search-box and menu events, and drives outgoing
 * dialing. Operation buttons go to ExecuteOperation, or in supervisor mode mostly to
 * ExecuteICDOperation, where UpdateICDOperationButton gives the same buttons supervisor meanings
 * and enables them from the selected contact's line and group-login state. The search handlers,
 * the mode toggle and UpdateMoreMenu share the form flags bNormalMode, bSearchInCompactMode,
 * selectedRow, bIsNetworkTab and bIsLANConnected, so the layout and menus change together. Dialing
 * runs through btnOffHook_Click into AutoTransferOrConfByOffhook, which reads call-mode globals in
 * CDataBuffer and the call tables in CClsCallControl. From these it chooses to answer, add to a
 * conference, transfer, pre-dial on an existing call or place a plain call.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Timers;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using Microsoft.Win32;
using WMPLib;
using Ldap.LdapCommunicationsHelper;

using LoggerIF;												// for log action
using CA.DataStructure;						// for user database
using ClientEngine.DataStructure;
using System.Web;

using CA.Main;
using Components;
using Components.CCustomItems;

/*
 * This file contains all the button click event code
 */

namespace CA.Main 
{
	/******************************************************************************
	 * Class:           CScreen
	 * 
	 * Description:     For central user interface                  
	 * 
	 * 
	 * 
	 ******************************************************************************/
	internal partial class CScreen : Components.CForm.CPanelForm
	{
		/// <summary>
		/// Dispatches on the clicked button's Name, so each large button and its small twin run the
		/// same action. The cast means the sender must be a Button. In supervisor mode every phone,
		/// message, web and chat button except the office button calls ExecuteICDOperation instead
		/// of ExecuteOperation.
		/// </summary>
		private void OperationBtn_Click(object sender, EventArgs e)
		{
			// Get the control button
			Button btnControl = (Button)sender;
			int iLocationY = 0;
			int iMenuStartX = 0;
			switch (btnControl.Name)
			{
				case "btnPhoneOfficeSmall":
				case "btnPhoneOffice":
					ExecuteOperation((int)CEnum.CAControlButton.Office);
					break;

				case "btnPhoneMobileSmall":
				case "btnPhoneMobile":
					if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
						ExecuteICDOperation((int)CEnum.CAControlButton.Mobile);
					else
						ExecuteOperation((int)CEnum.CAControlButton.Mobile);
					break;

				case "btnPhoneHomeSmall":
				case "btnPhoneHome":
					if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
						ExecuteICDOperation((int)CEnum.CAControlButton.Home);
					else
						ExecuteOperation((int)CEnum.CAControlButton.Home);
					break;
				case "btnVoiceMsg":
				case "btnVoiceMsgSmall":
					if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
						ExecuteICDOperation((int)CEnum.CAControlButton.VoiceMsg);
					else
						ExecuteOperation((int)CEnum.CAControlButton.VoiceMsg);
					break;

				case "btnSendEmail":
				case "btnSendEmailSmall":
					if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
						ExecuteICDOperation((int)CEnum.CAControlButton.EMail);
					else
						ExecuteOperation((int)CEnum.CAControlButton.EMail);
					break;

				case "btnWebAccess":
				case "btnWebAccessSmall":
					if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
						ExecuteICDOperation((int)CEnum.CAControlButton.WebAccess);
					else
						ExecuteOperation((int)CEnum.CAControlButton.WebAccess);
					break;

				case "btnChatSmall":
				case "btnChat":
					if (CDataBuffer.CurrentCAMode.Equals(CEnum.CAMode.supervisor))
						ExecuteICDOperation((int)CEnum.CAControlButton.Chat);
					else
					{
						// The chat button's Tag text picks the callback operation over a normal
						// chat, but both chat-status helpers below reset the Tag to "Chat".
						if (btnControl.Tag != null && btnControl.Tag.ToString() == "Chat Call Back")
							ExecuteOperation((int)CEnum.CAControlButton.ChatCallback);
						else 
							ExecuteOperation((int)CEnum.CAControlButton.Chat);
					}
					break;

				case "btnMore":
				case "btnMoreSmall":
					// Menu item states are refreshed before the More menu is shown, so it opens
					// with the current enable state.
					UpdateOperationButton();

					if (btnControl.Name.Equals("btnMore"))
					{
						// The vertical offset is the table's height minus the button's height,
						// added to the large-icon panel's Y position so the menu opens near the
						// bottom row.
						iLocationY = tblpCScreen.Height - btnMore.Height;
						// Integer division makes the X offset three quarters of the button width;
						// for example, width 81 gives 81/2=40, 40/2=20, 81-20=61.
						iMenuStartX = btnMore.Width - btnMore.Width / 2 / 2;
						MoreMenu.Show(this, btnMore.Location.X + iMenuStartX, tblpLargeIcon.Location.Y + iLocationY);
					}
					else
					{
						iMenuStartX = btnMoreSmall.Width - btnMoreSmall.Width / 2 / 2;
						// For the small button the menu's top sits at the button's vertical middle
						// within the small-button panel.
						MoreMenu.Show(this, btnMoreSmall.Location.X + iMenuStartX, tblpSmallButtonBone.Location.Y + btnMoreSmall.Height / 2);
					}
					break;
			}
		}

		private void btnMSW_Click(object sender, EventArgs e) 
		{
			// The record-message and call-voicemail items are shown only when call control returns
			// a non-empty voice-mail group.
			if (string.IsNullOrEmpty(CA.CallControl.CClsCallControl.GetCallControlInstance().GetVMGroup()))
			{
				this.recordMyVoiceMessageToolStripMenuItem.Visible = false;
				this.callVoiceMailToolStripMenuItem.Visible = false;
			}
			else
			{
				this.recordMyVoiceMessageToolStripMenuItem.Visible = true;
				this.callVoiceMailToolStripMenuItem.Visible = true;
			}
			int width = 0;
			int height = 0;
			width = btnMSW.Width;
				
			height = btnMSW.Height / 2;

			// The menu opens at the right edge and vertical middle of btnMSW.
			MSWMenu.Show(this, btnMSW.Location.X + width, btnMSW.Location.Y + height);
		}
		
		private void ChangeModeButton_Click(object sender, EventArgs e)
		{
			// UpdateButtonMode gets the mode value from before the toggle, so swapping these two
			// lines would pass it the new mode.
			UpdateButtonMode(bLargeMode);
			bLargeMode = !bLargeMode;
		} 

		private void tbSearchBox_TextChanged(object sender, EventArgs e)
		{
			// Re-filters the list and then clears the selection, setting selectedRow to -1, so the
			// operation buttons never act on a row hidden by the new filter.
			UpdateFilteredContactListView();
			tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);

			// Setting this throws when the grid has no rows, so it is set only when rows exist.
			if (dgvContactList.Rows.Count > 0)
				dgvContactList.FirstDisplayedScrollingRowIndex = 0;
			// Only logs here; iSearchDial 0 checks the search box's focus and 1 checks the dial
			// box's.
			if (!tbSearchBox.Focused && CDataBuffer.iSearchDial.Equals(0))
			{
				CDebugLog.writeInfo("[Main-Search] Search box lost focused");
			}
			else if (!cbDialBox.Focused && CDataBuffer.iSearchDial.Equals(1))
			{
				CDebugLog.writeInfo("[Main-Search] Search Dial box lost focused");
			}

			// A non-empty search forces the normal layout. bSearchInCompactMode records that
			// compact mode was left for the search, so clearing the search can switch back.
			if (SearchText.Length > 0)
			{
				CDebugLog.writeInfo("[Main-Search] Search activated");
				bSearching = true;
				if (!bNormalMode)
				{
					bSearchInCompactMode = true;
					LoadMode(CEnum.CAMainUI.normal);
				}
			}
			else
			{
				CDebugLog.writeInfo("[Main-Search] Search de-activated");
				bSearching = false;
				if (bSearchInCompactMode)
				{
					bSearchInCompactMode = false;
					// In console-type modes the switch back to compact happens only while the left
					// window is not hidden; basic and pro modes always switch back.
					switch (CDataBuffer.CurrentCAMode)
					{
						case CEnum.CAMode.supervisor:												
						case CEnum.CAMode.console:												
						case CEnum.CAMode.consoletrial:		
							if (!m_bIsHideLeftWindow)
								LoadMode(CEnum.CAMainUI.compact);
							break;
						case CEnum.CAMode.basic:
						case CEnum.CAMode.pro:
						case CEnum.CAMode.protrial:
							LoadMode(CEnum.CAMainUI.compact);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Enter or Down moves focus to the first row's Contact cell so keyboard navigation
		/// continues in the grid. Handled stops the text box's default handling of the key, and
		/// nothing happens when the filter leaves no rows.
		/// </summary>
		private void tbSearchBox_KeyDown(object sender, KeyEventArgs e)
		{
			UpdateFilteredContactListView();
			tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);
			if (dgvContactList.Rows.Count > 0)
			{
				if (e.KeyCode == Keys.Return)
				{
					if (dgvContactList.RowCount > 0)
					{
						dgvContactList.Rows[0].Selected = true;
						dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells[CEnum.NameOfDGView.Contact.ToString()];
						dgvContactList.Focus();
					}
					e.Handled = true;
				}
				else if(e.KeyCode == Keys.Down)
				{
					if (dgvContactList.RowCount > 0)
					{
						dgvContactList.Rows[0].Selected = true;
						dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells[CEnum.NameOfDGView.Contact.ToString()];
						dgvContactList.Focus();
					}
					e.Handled = true;
				}
			}
		}

		private void tbSearchBox_UpdateSearchGridViewMainMenu(object sender, EventArgs e)
		{
			// Invalidating the Contact column makes the grid repaint that column for the new
			// search text.
			dgvContactList.InvalidateColumn(dgvContactList.Columns[CEnum.NameOfDGView.Contact.ToString()].Index);
			dgvContactList.ClearSelection();
			// A selectedRow of -1 is the "no selection" state that UpdateMoreMenu tests.
			selectedRow = -1;
			UpdateOperationButton();
		}
		
		/// <summary>
		/// Switches between the compact and normal layouts depending on bNormalMode.
		/// </summary>
		private void btnCAMode_Click(object sender, EventArgs e)
		{
			// toggle compact/normal mode
			if (bNormalMode)
			{
				// Clearing bSearchInCompactMode before the search text is cleared means the
				// de-activation branch of tbSearchBox_TextChanged, if it runs, does not load
				// compact mode a second time.
				bSearchInCompactMode = false;
				SearchText = string.Empty;
				switch (CDataBuffer.CurrentCAMode)
				{
					case CEnum.CAMode.supervisor:
					case CEnum.CAMode.consoletrial:
					case CEnum.CAMode.console:
						// Console-type modes show the left window again before going compact.
						if (m_bIsHideLeftWindow)
							btnHideLeftWindow_Click(sender, e);
						break;
				}

				LoadMode(CEnum.CAMainUI.compact);
			}
			else
				LoadMode(CEnum.CAMainUI.normal);
		}

		/// <summary>
		/// Refreshes the More menu from the selection, the active tab and LAN state.
		/// </summary>
		private void UpdateMoreMenu()
		{
			// With no selection or an empty grid and a LAN connection, the add-contact and
			// extension-list items are enabled except on the network tab. This method only ever
			// enables those two items.
			if (selectedRow == -1 || dgvContactList.Rows.Count == 0)
			{
				if (bIsLANConnected)
				{
					if (!bIsNetworkTab)
					{
						addNewContactToolStripMenuItem.Enabled = true;
						xExtensionListToolStripMenuItem.Enabled = true;
					}
					// The operation tool strip is enabled only when both the active-call and
					// incoming-call tables are empty.
					if (CA.CallControl.CClsCallControl.dtblActiveCall.Rows.Count == 0 && CA.CallControl.CClsCallControl.dtblIncomingCall.Rows.Count == 0)
					{
						UpdateOperationToolStrip(true);
					}
					else
					{
						UpdateOperationToolStrip(false);
					}
				}
			}

			// CSV export is allowed only with rows listed, none selected, the LAN connected, and
			// the network tab not active.
			if (!bIsNetworkTab && selectedRow == -1 && dgvContactList.Rows.Count > 0 && bIsLANConnected)
				saveContactToCSVFileToolStripMenuItem.Enabled = true;
			else
				saveContactToCSVFileToolStripMenuItem.Enabled = false;
		}

		/// <summary>
		/// Outside supervisor mode this resets the chat buttons to plain start-chat with Tag
		/// "Chat", so OperationBtn_Click picks Chat over the callback. Their Enabled state follows
		/// bEnable only while the server is connected, and is false otherwise.
		/// </summary>
		private void UpdateChatAvailablityStatus(bool bEnable)
		{
			if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
			{
                btnChat.Text = CConstant.GetInstance.RCM_STARTCHAT;
				btnChat.Tag = "Chat";
                CCustomToolTip.AttachToolTips(this.btnChat, CConstant.GetInstance.RCM_STARTCHAT);
				btnChatSmall.Tag = "Chat";
                CCustomToolTip.AttachToolTips(this.btnChatSmall, CConstant.GetInstance.RCM_STARTCHAT);
				if (bServerConnected())
				{
					this.btnChat.Enabled = bEnable;
					this.btnChatSmall.Enabled = bEnable;
				}
				else
				{
					this.btnChat.Enabled = false;
					this.btnChatSmall.Enabled = false;
				}
			}
			// In every mode the menu shows start-chat, enabled by bEnable, and hides the callback
			// item.
			this.startChatToolStripMenuItem.Enabled = bEnable;
			this.startChatToolStripMenuItem.Visible = true;
			this.chatCallBackToolStripMenuItem.Visible = false;
		}

		/// <summary>
		/// The reverse of UpdateChatAvailablityStatus: outside supervisor mode both chat buttons
		/// are disabled, and the callback is offered only through the context menu item.
		/// </summary>
		private void ShowRightClickChatCallback(bool bChatEnable)
		{
			if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
			{
				btnChat.Enabled = false;
                btnChat.Text = CConstant.GetInstance.RCM_STARTCHAT;
				btnChat.Tag = "Chat";
                CCustomToolTip.AttachToolTips(this.btnChat, CConstant.GetInstance.RCM_STARTCHAT);
				btnChatSmall.Enabled = false;
				btnChatSmall.Tag = "Chat";
                CCustomToolTip.AttachToolTips(this.btnChatSmall, CConstant.GetInstance.RCM_STARTCHAT);
			}
			this.startChatToolStripMenuItem.Visible = false;
			this.chatCallBackToolStripMenuItem.Visible = true;
			this.chatCallBackToolStripMenuItem.Enabled = true;
		}

		/// <summary>
		/// Returns true only when the contact's CAStatus column holds Logout; every other status
		/// gives false. A missing or null column, or a value that cannot be cast, is logged and
		/// also gives false.
		/// </summary>
		public static bool IsExtensionLogoutOrIdle(DataRow drSelectedContact)
		{
			bool rtn = false;

			try
			{
				switch ((CDataStrucMain.ExtensionStatus)(drSelectedContact[CEnum.DTBL_CONTACTCOL.CAStatus.ToString()]))
				{
					case CDataStrucMain.ExtensionStatus.Logout:
						rtn = true;
						break;
					default:
						rtn = false;
						break;
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError(string.Format("[Cscreen - IsExtensionLogoutOrIdle] {0}", ex.Message));
			}
			return rtn;
		}

		/// <summary>
		/// Works in two stages. First it reads the current contact's availability flag for the
		/// item; items not in the switch, or a null current contact, leave it false. Then the
		/// returned value is set only when contact is not null, so a null contact always yields
		/// false.
		/// </summary>
		public static bool CheckAvailability(DataRow contact, DataRow m_currentContact, CEnum.CAContactAvailability item)
		{
			bool bRet = false;
			bool bRet1 = false;

			try
			{
				if (m_currentContact != null)
				{
					switch (item)
					{
						case CEnum.CAContactAvailability.Office:
							// bool.Parse throws on a value other than "True" or "False", including
							// an empty string from DBNull. The catch then logs the error and the
							// method returns false.
							bRet = bool.Parse(m_currentContact["blPOfficeAvailable"].ToString());
							break;
						case CEnum.CAContactAvailability.Home:
							bRet = bool.Parse(m_currentContact["blPHomeAvailable"].ToString());
							break;
						case CEnum.CAContactAvailability.Mobile:
							bRet = bool.Parse(m_currentContact["blPMobileAvailable"].ToString());
							break;
						case CEnum.CAContactAvailability.Secretary:
							bRet = bool.Parse(m_currentContact["blPSecretaryAvailable"].ToString());
							break;
						case CEnum.CAContactAvailability.Chat:
							bRet = bool.Parse(m_currentContact["blChatAvailable"].ToString());
							break;
					}
				}
				else
					bRet = false;

				if (contact != null)
				{
					// Outside server mode any non-null contact counts as available, whatever the
					// flags hold.
					if (CDataBuffer.boIsServerMode)
					{
						if (item == CEnum.CAContactAvailability.Chat)
						{
							// In server mode, chat is available when the flag is true or when
							// there is no current contact row to check.
							bRet1 = bRet || m_currentContact == null;
						}
						else
							if ((CEnum.CAContactType)contact[CEnum.DTBL_CONTACTCOL.ContactType.ToString()] != CEnum.CAContactType.Common
								 && (CEnum.CAContactType)contact[CEnum.DTBL_CONTACTCOL.ContactType.ToString()] != CEnum.CAContactType.Network)
							{
								// In server mode, contact types other than Common and Network are
								// always treated as reachable. For example, an Office check on a
								// Common contact whose blPOfficeAvailable is "False" returns
								// false.
								bRet1 = true;
							}
							else
								bRet1 = bRet;
					}
					else
						bRet1 = true;
				}
			}
			catch (Exception ex)
			{
				CErrorLog.writeError("[CScreen-CheckAvailability]" + ex.ToString());
			}
			return bRet1;
		}

		// Update ICD operation button status
		// Input: bool - Enable or disable all control button
		// Return: none
		private void UpdateICDOperationButton(bool bDisableAll)
		{		
			// check call backs from other thread.
			if (this.InvokeRequired)
			{
				// include this for event handling from another thread
				BeginInvoke(new Delegate_UpdateICDOperationButton(UpdateICDOperationButton),bDisableAll);
			}
			else
			{
				// In supervisor mode the buttons take new meanings: Mobile redirects, Home logs in
				// to a group, VoiceMsg logs out, Email listens in, WebAccess overrides and Chat
				// takes over. Each has a matching context-menu item that is enabled together with
				// it.
				try
				{
					// With no contact selected, all supervisor actions are disabled and nothing
					// else is checked.
					if (currentContact == null)
					{
						this.btnPhoneMobile.Enabled = false;
						this.btnPhoneMobileSmall.Enabled = false;
                        this.redirectToolStripMenuItem.Enabled = false;
						this.btnPhoneHome.Enabled = false;
						this.btnPhoneHomeSmall.Enabled = false;
						this.loginToolStripMenuItem.Enabled = false;
						this.btnVoiceMsg.Enabled = false;
						this.btnVoiceMsgSmall.Enabled = false;
						this.logoutToolStripMenuItem.Enabled = false;
						this.btnSendEmail.Enabled = false;
						this.btnSendEmailSmall.Enabled = false;
						this.listenInToolStripMenuItem.Enabled = false;
						this.btnWebAccess.Enabled = false;
						this.btnWebAccessSmall.Enabled = false;
						this.overrideToolStripMenuItem.Enabled = false;
						this.btnChat.Enabled = false;
						this.btnChatSmall.Enabled = false;
						this.takeOverToolStripMenuItem.Enabled = false;
                        return;
					}
					string strTooltip = string.Empty;

					// Called before the redirect condition below that reads m_bAutoTransfer.
					GetResultOfAutoTransfer();
					// Redirect needs the contact's office line to be Idle and no conference to be
					// in progress.
					if (GetContactStatus(currentContact["Phone_Office"].ToString()) == CDataStrucMain.LineStatus.Idle
						&& !CA.CallControl.CClsCallControl.GetCallControlInstance().IsOnGoingConference())
					{

						// This condition is false only when the local call state is Conferenced or
						// Ringing while m_bAutoTransfer is true. Any other state, including
						// Talking, passes.
						if ((!CDataBuffer.strCallState.Equals("Talking") &&
						!CDataBuffer.strCallState.Equals("Conferenced") &&
						!CDataBuffer.strCallState.Equals("Ringing")) ||
						(CDataBuffer.strCallState.Equals("Idle") || !m_bAutoTransfer ||
						(CDataBuffer.strCallState.Equals("Talking") && m_bAutoTransfer)))
						{
							// verify contact is available
							if (!bDisableAll && chkbox_ICDDisplay.Checked && !bIsNetworkTab && bIsLANConnected)
							{
								btnPhoneMobile.Enabled = true;
								btnPhoneMobileSmall.Enabled = true;
								strTooltip = CConstant.GetInstance.RCM_TOOLTIP_REDIRECTINCOMINGCALL;
								CCustomToolTip.AttachToolTips(this.btnPhoneMobile, strTooltip);
								CCustomToolTip.AttachToolTips(this.btnPhoneMobileSmall, strTooltip);
								this.redirectToolStripMenuItem.Enabled = true;
							}
							else
							{
								btnPhoneMobile.Enabled = false;
								btnPhoneMobileSmall.Enabled = false;
								this.redirectToolStripMenuItem.Enabled = false;
							}
						}

						else
						{
							btnPhoneMobile.Enabled = false;
							btnPhoneMobileSmall.Enabled = false;
							this.redirectToolStripMenuItem.Enabled = false;
						}
					}
					else
					{
						btnPhoneMobile.Enabled = false;
						btnPhoneMobileSmall.Enabled = false;
						this.redirectToolStripMenuItem.Enabled = false;
					}

					// Login is offered only for an ICD group whose agent login status is Logout.
					// The logout check below requires Login, so at most one of the two is enabled.
					if ((bool)currentContact[CEnum.DTBL_CONTACTCOL.IsICDGroup.ToString()]
						&& (CDataStrucMain.AgentLoginStatus)currentContact[CEnum.DTBL_CONTACTCOL.IsICDLogin.ToString()] == CDataStrucMain.AgentLoginStatus.Logout
						&& !bDisableAll
						&& chkbox_ICDDisplay.Checked
						&& bIsLANConnected)
					{
						btnPhoneHome.Enabled = true;
						btnPhoneHomeSmall.Enabled = true;
						strTooltip = CConstant.GetInstance.RCM_TOOLTIP_LOGINTOGROUP;
						CCustomToolTip.AttachToolTips(this.btnPhoneHome, strTooltip);
						CCustomToolTip.AttachToolTips(this.btnPhoneHomeSmall, strTooltip);
						this.loginToolStripMenuItem.Enabled = true;
					}
					else
					{
						btnPhoneHome.Enabled = false;
						btnPhoneHomeSmall.Enabled = false;
						this.loginToolStripMenuItem.Enabled = false;
					}

					if ((bool)currentContact[CEnum.DTBL_CONTACTCOL.IsICDGroup.ToString()]
						&& (CDataStrucMain.AgentLoginStatus)currentContact[CEnum.DTBL_CONTACTCOL.IsICDLogin.ToString()] == CDataStrucMain.AgentLoginStatus.Login
						&& !bDisableAll
						&& chkbox_ICDDisplay.Checked
						&& bIsLANConnected)
					{
						btnVoiceMsg.Enabled = true;
						btnVoiceMsgSmall.Enabled = true;
						strTooltip = CConstant.GetInstance.RCM_TOOLTIP_LOGOUTTOGROUP;
						CCustomToolTip.AttachToolTips(this.btnVoiceMsg, strTooltip);
						CCustomToolTip.AttachToolTips(this.btnVoiceMsgSmall, strTooltip);
						this.logoutToolStripMenuItem.Enabled = true;
					}
					else
					{
						btnVoiceMsg.Enabled = false;
						btnVoiceMsgSmall.Enabled = false;
						this.logoutToolStripMenuItem.Enabled = false;
					}

					// Listen-in, override and take-over are enabled together only when the contact
					// is talking on an extension other than the local one and the local user has
					// no talking, conferenced or ringing call. No conference may be in progress,
					// and the port may not be ASCOM or SKYPE.
					if (GetContactStatus(currentContact["Phone_Office"].ToString()) == CDataStrucMain.LineStatus.Talking
						&& !currentContact["Phone_Office"].ToString().Equals(CDataBuffer.strExt)
						&& !CDataBuffer.strCallState.Equals("Talking")
						&& !CDataBuffer.strCallState.Equals("Conferenced")
						&& !CDataBuffer.strCallState.Equals("Ringing")
						&& chkbox_ICDDisplay.Checked
						&& !bIsNetworkTab
						&& bIsLANConnected
						&& !CA.CallControl.CClsCallControl.GetCallControlInstance().IsOnGoingConference()
                        && CDataBuffer.Port_Type != CDataStrucMain.PortType.ASCOM
                        && CDataBuffer.Port_Type != CDataStrucMain.PortType.SKYPE)
					{
						btnSendEmail.Enabled = true;
						btnSendEmailSmall.Enabled = true;
						listenInToolStripMenuItem.Enabled = true;
						strTooltip = CConstant.GetInstance.RCM_TOOLTIP_LISTENINTALKING;
						CCustomToolTip.AttachToolTips(this.btnSendEmail, strTooltip);
						CCustomToolTip.AttachToolTips(this.btnSendEmailSmall, strTooltip);
						btnWebAccess.Enabled = true;
						btnWebAccessSmall.Enabled = true;
						overrideToolStripMenuItem.Enabled = true;
						strTooltip = CConstant.GetInstance.RCM_TOOLTIP_OVERRIDETHETALKING;
						CCustomToolTip.AttachToolTips(this.btnWebAccess, strTooltip);
						CCustomToolTip.AttachToolTips(this.btnWebAccessSmall, strTooltip);
						btnChat.Enabled = true;
						btnChatSmall.Enabled = true;
						takeOverToolStripMenuItem.Enabled = true;
						strTooltip = CConstant.GetInstance.RCM_TOOLTIP_TAKEOVERTHETALKING;
						CCustomToolTip.AttachToolTips(this.btnChat, strTooltip);
						CCustomToolTip.AttachToolTips(this.btnChatSmall, strTooltip);
					}
					else
					{
						btnSendEmail.Enabled = false;
						btnSendEmailSmall.Enabled = false;
						listenInToolStripMenuItem.Enabled = false;
						btnWebAccess.Enabled = false;
						btnWebAccessSmall.Enabled = false;
						overrideToolStripMenuItem.Enabled = false;
						btnChat.Enabled = false;
						btnChatSmall.Enabled = false;
						takeOverToolStripMenuItem.Enabled = false;
					}
				}
				catch (Exception e)
				{
					// A failed cast or missing column lands here, and buttons already updated
					// before the failure keep their new state.
					CErrorLog.writeError("[CScreen-UpdateICDOperationButton]" + e.Message.ToString());
				}
			}	// end else
		}		// end UpdateICDOperationButton
		
		/// <summary>
		/// Dials or answers from the dial box.
		/// </summary>
		internal void btnOffHook_Click(object sender, EventArgs e)
		{
            // bIsCOLine is set once the typed text reaches the DM_Min_Digit option length; this
            // handler only sets it to true.
            if (cbDialBox.Text.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"]) {
                GlobalData.CData.bIsCOLine = true;
            }
            
			string strDialNum = string.Empty;
			string strRegex = "^[P0-9#*]*$";

			// The typed text is used when iSearchDial is 0, or when it is 1 and the text holds
			// only digits, '#', '*' or 'P'. Otherwise an empty number is passed on, the box keeps
			// its text, and the call below can only answer a waiting incoming call.
			if (CDataBuffer.iSearchDial.Equals(0) || (CDataBuffer.iSearchDial.Equals(1) && Regex.IsMatch(cbDialBox.Text, strRegex)))
			{
				strDialNum = cbDialBox.Text;
				cbDialBox.Text = string.Empty;
			}
            // ---------------------------------
            // Common operations - e.g Make Call
            // ---------------------------------
            // Common function for make call.
            AutoTransferOrConfByOffhook(strDialNum, true, true, false);

		}
        /// <summary>
        /// Passes an empty access code through to the full overload.
        /// </summary>
        public void AutoTransferOrConfByOffhook(string strDialNum, bool bOffhook, bool bAnswerOrMakeCall, bool bAddNetworkPrefix, int pbxId) {
            AutoTransferOrConfByOffhook(strDialNum, bOffhook, bAnswerOrMakeCall, bAddNetworkPrefix, string.Empty, pbxId);
        }

        /// <summary>
        /// Uses the local server's id as the PBX id and an empty access code.
        /// </summary>
        public void AutoTransferOrConfByOffhook(string strDialNum, bool bOffhook, bool bAnswerOrMakeCall, bool bAddNetworkPrefix)
        {
            AutoTransferOrConfByOffhook(strDialNum, bOffhook, bAnswerOrMakeCall, bAddNetworkPrefix, string.Empty, CDataBuffer.OwnServerAscId);     
        }

		/// <summary>
		/// Each path that reaches the end resets the transfer button to NONE. The early returns
		/// skip that reset.
		/// </summary>
		public void AutoTransferOrConfByOffhook(string strDialNum, bool bOffhook, bool bAnswerOrMakeCall, bool bAddNetworkPrefix, string strAccessCode, int pbxId)
		{
			if (bOffhook)
			{
				// An off-hook press with no number answers the first waiting incoming call, except
				// on SIP or IP ports, which return without answering.
				if (bAnswerOrMakeCall && strDialNum.Equals(string.Empty))
				{
					if (CA.CallControl.CClsCallControl.dtblIncomingCall.Rows.Count > 0)
					{
						if ((CDataBuffer.Port_Type == CDataStrucMain.PortType.SIP) ||
							(CDataBuffer.Port_Type == CDataStrucMain.PortType.IP))
							return;
						AnswerOrMakeCall(strDialNum,false);
						return;
					}
				}
			}

			// Only calls that are not off-hook go through the dial modifier; numbers typed into
			// the dial box are dialed as typed.
			if (!bOffhook)
			{
				if(bIsMyListTab && pbxId == 0)
				{
					bool bOutside=false;
					strDialNum = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strDialNum, strAccessCode, bAddNetworkPrefix, pbxId, ref bOutside);
					// On the My List tab with PBX id 0, a number the modifier marks as outside is
					// refused with a message whenever a PBX number is configured.
					if(bOutside && !string.IsNullOrEmpty(GlobalData.CData.PbxNumber ))
					{
						Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_CALLNG, Components.CDialog.CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, Components.CDialog.CMessageBox.iconType.INFORMATION);
						return;
					}
				}
				else
				{
					strDialNum = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strDialNum, strAccessCode, bAddNetworkPrefix, pbxId);
				}
			}

            // An empty number, such as an off-hook press with no incoming call, ends the method
            // here.
            if (strDialNum.Equals(string.Empty)) {
                return;
            }

			// Looks for a call in the OffHook state; on ASCOM and SKYPE ports the consultation
			// call is used when none is found.
			string strHoldCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("OffHook");

            if (CDataBuffer.Port_Type == CDataStrucMain.PortType.ASCOM || CDataBuffer.Port_Type == CDataStrucMain.PortType.SKYPE)
            {
                if (string.IsNullOrEmpty(strHoldCallID))
                {
                    strHoldCallID = CA.CallControl.CClsCallControl.FindConsultationCallID();
                }
            }

            // During an initial or established conference with a hold pending, the digits are
            // dialed onto that call to add a party, and nothing else runs.
            if (!string.IsNullOrEmpty(strHoldCallID) && CA.CallControl.CClsCallControl.isExistHoldPending())
            {
                if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_INTIALCONFERENCE ||
                    CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_CONFERENCE)
                {
                    CA.CallControl.CClsCallControl.GetCallControlInstance().PreDialDigits(strHoldCallID, strDialNum, true);
                    UpdateDialledHistory();
                    return;                    
                }
            }

			// In transfer mode, SetupNewCall returning true ends handling. Otherwise, with a
			// consultation call present, the digits are dialed and the transfer is marked ongoing
			// with that consultation call's ID, and the call mode goes back to NONE.
			if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
			{
				if (SetupNewCall(strDialNum))
					return;

				string strConsultationCallID = CA.CallControl.CClsCallControl.FindConsultationCallID();
				if (!string.IsNullOrEmpty(strConsultationCallID))
				{
					CA.CallControl.CClsCallControl.GetCallControlInstance().PreDialDigits(strHoldCallID, strDialNum, true);
					CDataBuffer.bTrasferOnGoing = true;
					CDataBuffer.strUnscreenedCallID = strConsultationCallID;

					UpdateDialledHistory();

					CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
				}

			}
			else
			{
				// The auto-conference setting comes from the P_Auto_Transfer option. ASCOM and
				// SKYPE ports force it to true only when the option is not DBNull; a DBNull option
				// leaves it false on every port.
				bool bAutoConference = false;

				if (CDataBuffer.dtblOption.Rows[0][CEnum.DTBL_OPTIONCOL.P_Auto_Transfer.ToString()] != DBNull.Value)
				{
					bAutoConference = (bool)CDataBuffer.dtblOption.Rows[0][CEnum.DTBL_OPTIONCOL.P_Auto_Transfer.ToString()];
				
					bAutoConference = (CDataBuffer.Port_Type == CDataStrucMain.PortType.ASCOM || CDataBuffer.Port_Type == CDataStrucMain.PortType.SKYPE) ? true : bAutoConference;
				}

				string strConferenceCallID = CA.CallControl.CClsCallControl.FindSpecificCallType("Conferenced");
				// While listening in on a conference, the conference call is used as the talking
				// call.
				string strTalkingID = ((bool)CDataBuffer.pIsListenIn.First == true && !strConferenceCallID.Equals(string.Empty)) ? strConferenceCallID : CA.CallControl.CClsCallControl.FindSpecificCallType("Talking");
				// Runs when a conference exists and the user is not listening in.
				if (!string.IsNullOrEmpty(strConferenceCallID) && ((bool)CDataBuffer.pIsListenIn.First == false))
				{
					if (CA.CallControl.CClsCallControl.dtblConferenceCall != null && CA.CallControl.CClsCallControl.dtblConferenceCall.Rows.Count > 0)
					{
						string strMainCallID = strConferenceCallID;

						string strInitCallID = CA.CallControl.CClsCallControl.dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_INITIATOR].ToString();
						// Only the extension that started the conference acts here. With
						// auto-conference the new number is added to the conference, and a failed
						// preparation is reported as a failed make-call. Without it the conference
						// is hung up, its rows and list are cleared, and the number is called
						// fresh.
						if (!string.IsNullOrEmpty(strInitCallID) && strInitCallID == CDataBuffer.strExt)
						{
							if (bAutoConference)
							{
								CA.CallControl.CClsCallControl.dtblConferenceCall.Rows[0][CEnum.DTBL_CALLCOL.CF_PRIMARYID] = strMainCallID;
								if (!CA.CallControl.CClsCallControl.GetCallControlInstance().PrepareConference(strConferenceCallID, strDialNum, true))
									CA.Ldap.CLdap.GetInstance().MakeCallResult(string.Empty, false);
							}
							else
							{
								// hangup the current
								CA.CallControl.CClsCallControl.GetCallControlInstance().HangUp(strConferenceCallID);
								CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;

								if (CA.CallControl.CClsCallControl.dtblConferenceCall != null && CA.CallControl.CClsCallControl.dtblConferenceCall.Rows.Count > 0)
								{
									CA.CallControl.CClsCallControl.dtblConferenceCall.Rows.Clear();
									CA.CallControl.CClsCallControl.GetCallControlInstance().listConferenceList.Clear();
								}
								CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
							}
						}
					}
					else if (bAutoConference)
					{
						// With no conference rows, auto-conference places the new call without
						// hanging up, while the branch below hangs up the conference first.
						CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
					}
					else if (!bAutoConference)
					{
						CA.CallControl.CClsCallControl.GetCallControlInstance().HangUp(strConferenceCallID);
						CA.CallControl.CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strDialNum);
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(strTalkingID))
					{
						// A talking call with auto-conference or a pending drop-transfer becomes a
						// transfer. PrepareTransferCall runs only when the active call's
						// precondition check returns false or the call is not in htActiveCalls.
						if (bAutoConference || CDataBuffer.boDropTransfer)
						{
							CDataBuffer.boDropTransfer = false; //reset boDropTransfer back to false since setup new call.
							if (SetupNewCall(strDialNum)) 
								return;
							bool bConferenceDirectCall = false;
							if (CMain.htActiveCalls.Contains(strTalkingID))
							{
								bConferenceDirectCall = ((CA.CallControl.CCallControl)CMain.htActiveCalls[strTalkingID]).CheckPreCondition(true, true, CA.CallControl.CCallControl.SetPreCondition(CEnum.RQ_CALL.PrepareTransfer, strTalkingID, strDialNum, 0, string.Empty));
							}
							if (!bConferenceDirectCall)
							{
								CA.CallControl.CClsCallControl.GetCallControlInstance().PrepareTransferCall(strTalkingID, strDialNum);
							}
							CDataBuffer.bTrasferOnGoing = true;
							CDataBuffer.strUnscreenedCallID = strTalkingID;
							UpdateDialledHistory();
						}
						else if (bAutoConference == false)
						{
							if (CDataBuffer.iCallMode == CEnum.CallMode.CALLMODE_TRANSFER)
							{
								CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
							}
							CA.CallControl.CClsCallControl.GetCallControlInstance().HangUp(strTalkingID);
							MakeCall(strDialNum);
						}
					}
					else
					{
						// With no talking call, the digits go onto the off-hook call if there is
						// one; the QD and QM transfer buttons also mark a transfer as ongoing.
						// Otherwise a plain call is made.
						if (!string.IsNullOrEmpty(strHoldCallID))
						{
							if (GlobalData.CData.transferButton == GlobalData.CData.TransferButton.QD ||
							    GlobalData.CData.transferButton == GlobalData.CData.TransferButton.QM)
							{
								CDataBuffer.bTrasferOnGoing = true;
							}
							CA.CallControl.CClsCallControl.GetCallControlInstance().PreDialDigits(strHoldCallID, strDialNum, true);
						}
						else
						{
							MakeCall(strDialNum);
						}
						
						string strSearchingPrefixMatched = string.Empty;
						// The last siteMobility entry in the feature list wins when several match.
						foreach (CDataStructGetListMember.FeatureList fL in CDataBuffer.lstFeatureList)
						{
							if (fL.featureNo.Equals((int)CA.CallControl.CDialModifier.Feature.siteMobility))
							{
								strSearchingPrefixMatched = fL.featureDigits;
							}
						}
						if (strSearchingPrefixMatched != "")
						{
							// Dialing that feature's digits followed by "1" or "0" is kept in
							// strDialICDFeatDigits. For example, digits "*8" and a dialed "*81"
							// store "*81".
							if (strDialNum == (strSearchingPrefixMatched + "1") || strDialNum == (strSearchingPrefixMatched + "0"))
								strDialICDFeatDigits = strDialNum;
						}
					}
				}
			}
			
			// Resets the transfer button so the next dial does not treat the call as a QD or QM
			// transfer.
			GlobalData.CData.transferButton = GlobalData.CData.TransferButton.NONE;
			UpdateDialledHistory();
		}
    }
}
