/*
 * Handles keyboard, mouse and focus events for the dial box and contact grid, and builds contact
 * tooltips and the pickup and SMS menu states from the selected contact and shared CDataBuffer
 * flags. It also imports PBX extensions into the contact list in PBX mode and server mode, and
 * finds an external report viewer through the registry. Named shortcut keys are turned into screen
 * actions or forwarded to call controls. Fields shared across these handlers carry state between
 * events: bIsMouseScroll links the wheel and key handlers, bSetTooltip gates the tooltips,
 * ProgressBarDialog is reused between imports, and currentContact drives the pickup decisions.
 */
using ClientEngine;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using LoggerIF;
using System;
using System.IO;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CA.CallControl;
using CA.DataBase;
using CA.Contact;
using CA.Function_Key;
using Components.CContactList;
using Components.CDialog;
using GlobalData;
using CA.Common;
using CA.DataAccess;
using Microsoft.Win32;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        #region Events

        /// <summary>
        /// Does nothing unless CDataBuffer.iSearchDial is 1. A key press refreshes the filtered
        /// contact list and search grid, except when it directly follows a wheel scroll over the
        /// box. A closed drop-down turns Down into a jump to the grid and swallows Up.
        /// </summary>
        private void cbDialBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (CDataBuffer.iSearchDial.Equals(1))
            {
                // Hooks the wheel handler so that a scroll over the dial box sets bIsMouseScroll,
                // which the next key event checks.
                cbDialBox.MouseWheel += new MouseEventHandler(cbDialBox_MouseWheel);

                // A key event arriving right after a wheel scroll skips the refresh and the arrow
                // handling. The flag is cleared at the end either way, so only that one event is
                // skipped.
                if (bIsMouseScroll == false)
                {
                    UpdateFilteredContactListView();
                    tbSearchBox_UpdateSearchGridViewMainMenu(sender, e);

                    /* ONLY IF ALT KEY WAS BEEN PRESSED */
                    if ((Control.ModifierKeys & Keys.Alt) == Keys.Alt)
                    {
                        // Alt+Down returns before e.Handled is set, so the combo box keeps its own
                        // Alt+Down behaviour of opening its list instead of jumping to the grid.
                        if (e.KeyCode == Keys.Down)
                        {
                            return;
                        }
                    }
                    /*****************END****************************/
                    /* IF DIALBOX COMBO BOX HAS NOT BEEN DROPPED
                     * a) IF INPUT=DOWN => THEN FOCUS MOVE TO FIRST GRID ROW.
                     * b) IF INPUT=UP => DOES NOTHING.								
                     */
                    if (e.KeyValue.Equals(40) && cbDialBox.DroppedDown == false) 
                    {
                        // move focus to the gridview intead of dialbox when down arrow key is pressed
                        if (dgvContactList.Rows.Count > 0)
                        {
                            // Both Selected and CurrentCell are set before Focus, so the grid gets
                            // focus with row 0 highlighted and ready for arrow keys. With an empty
                            // grid, focus stays in the dial box.
                            dgvContactList.Rows[0].Cells["Contact"].Selected = true;
                            dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                            dgvContactList.Focus();
                        }

                        // Marking Down as handled stops the closed combo box from also moving to
                        // its next item, even when the grid has no rows.
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Up && cbDialBox.DroppedDown == false)
                    {
                        // Up on a closed combo box is swallowed, so it neither changes the dial
                        // box selection nor moves focus.
                        e.Handled = true;
                    }
                    /*************** END *************************/
                }

                // Cleared on every path inside the iSearchDial check, so a later key press
                // refreshes normally.
                bIsMouseScroll = false;
            }
        }
		
		#region "Mouse Wheel event"

		/// <summary>
		/// Records that the scroll came from the wheel and pulls focus back to the dial box, so the
		/// following key event reaches cbDialBox_KeyDown and sees the flag.
		/// </summary>
		private void cbDialBox_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bIsMouseScroll = true;
			cbDialBox.Focus();
		}		

		#endregion

		/// <summary>
		/// Mirrors the dial box focus into the shared CData.bIsDialBoxFocus flag so that code
		/// outside this form can read it.
		/// </summary>
		private void cbDialBox_LostFocus(object sender, System.EventArgs e)
		{
			CData.bIsDialBoxFocus = false;
		}

		private void cbDialBox_GotFocus(object sender, System.EventArgs e)
		{
			// Set on focus gain, paired with the clear in cbDialBox_LostFocus.
			CData.bIsDialBoxFocus = true;
		}

		#endregion
		
		#region "Users defined function"
	
		/// <summary>
		/// Asks every call control held in CMain to rebuild its view: active calls and incoming
		/// calls (keyed by string) and call-backs (keyed by int). One try block covers all three
		/// loops, so an exception stops the remaining controls from updating and is only logged.
		/// </summary>
		private void CallControlDisplayModeChange()
		{
			try
			{
				// Get all active call control

				foreach (string id in CMain.htActiveCalls.Keys)
				{
					((CCallControl)CMain.htActiveCalls[id]).SetupCallControlView(true);
				}

				// Get all incoming call control

				foreach (string id in CMain.htIncomingCalls.Keys)
				{
					((CCallControl_IncomingCall)CMain.htIncomingCalls[id]).SetupCallControlView();
				}

				// Get all call back control

				foreach (int id in CMain.htCallBack.Keys)
				{
					((CCallControl_CallBack)CMain.htCallBack[id]).SetupCallControlDisplayMode();
				}
			}
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - CallControlDisplayModeChange]" + ex.Message.ToString());
            }
		}

		/// <summary>
		/// Find the row which is currently selected (let it hightlight)
		/// </summary>
		/// <param name="LastSelectedContactID"></param>
		/// <param name="contactType"></param>
		private void FindSelectedIndex(string LastSelectedContactID, string contactType)
		{
			// Selects the Contact cell of the first row whose ContactID and ContactType text both
			// match the arguments. For example, ID "12" with type "1" highlights the first such
			// row, and break leaves any later duplicate unselected. Rows with a null ContactID are
			// skipped, and when nothing matches the selection is left unchanged.
			for (int i = 0; i < dgvContactList.Rows.Count; i++)
			{
				if (((dgvContactList.Rows[i].Cells["ContactID"].Value != null) && (LastSelectedContactID == dgvContactList.Rows[i].Cells["ContactID"].Value.ToString()) && (contactType == dgvContactList.Rows[i].Cells["ContactType"].Value.ToString())))
				{
					dgvContactList.Rows[i].Cells["Contact"].Selected = true;
					break;
				}
			}
		}


		/// <summary>
		/// Add or update contacts to contact list from PBX ext.
		/// </summary>
		private void AddContactFromPBXExtensionPBXMode()
		{
			// The copy only starts while the contact table holds fewer rows than
			// CDB_SETTING.m_MaxLimit. At or above it, the limit message is shown, but only once
			// the application has finished loading (CMain.bIsload).
			if (CDataBuffer.dtblContactList.Rows.Count < CDB_SETTING.m_MaxLimit)
			{
				
				// When CpyPBXList(false) returns false, nothing is refreshed, but m_CopyPBX is
				// still cleared at the end.
				if (CCpyPBXList.GetInstance().CpyPBXList(false))
				{
					bIsUpdateRowState = false;
					// bIsUpdateRowState is cleared before the list is rebuilt with the Setup
					// operation.
					SetupContactList(CEnum.CAContactOperation.Setup);
					// Clearing bSetTooltip turns off the grid tooltips, because
					// dgvContactList_CellMouseEnter only builds them while this flag is true.
					if (bSetTooltip) 
					{
						bSetTooltip = false;
					}
					
					// Reapplies a non-empty search text to the rebuilt list, so the grid keeps
					// showing only matching contacts.
					string str = SearchText;
					if (!string.IsNullOrEmpty(str))
					{
						UpdateFilteredContactListView();
						tbSearchBox_UpdateSearchGridViewMainMenu(null, null);
					}
					
					// With a CA mode active and loading done, absent messages are refreshed on
					// BackGroundUpdateWorker and the progress dialog is shown. ShowDialog is
					// modal, so this method waits there until the dialog closes.
					if (CDataBuffer.CurrentCAMode != CEnum.CAMode.none && CMain.bIsload)
					{
						CDataBuffer.boUpdateAbsent = true;
						BackGroundUpdateWorker.RunWorkerAsync(false);

                        // A live dialog is reused and reset through InitFm. A missing or disposed
                        // one is created again, because a disposed form cannot be shown.
                        if (ProgressBarDialog == null || ProgressBarDialog.IsDisposed)
                        {
                            ProgressBarDialog = new UpdateProgress(false);
                        }
                        else
                        {
                            ProgressBarDialog.InitFm(false);
                        }

                        ProgressBarDialog.ShowDialog(this);
                    }
                    else
                    {
                        // Without an active mode, or before loading completes, the master table
                        // clean-up and supervisor count run directly instead of the background
                        // update.
                        CleanMasterTableImportFromPersonalSpeedDial(true);
                        SupervisorCount();
                    }

                    // Lets the function key component react to the changed contact list, if that
                    // component exists.
                    if(m_FunctionKey !=null)
			            m_FunctionKey.OnChangeContactListDetails(null,null);
                }
            }
            else
            {
                if (CMain.bIsload)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + CDB_SETTING.m_MaxLimitHistory + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, CMessageBox.buttontype.OK);
                }
            }

			// Cleared on every path through the method, including the limit and copy-failure
			// cases.
			CCpyPBXList.GetInstance().m_CopyPBX = false;
		}		

		/// <summary>
		/// Imports a server's contact list result. On Error it clears m_CopyPBX and shows an error
		/// box. Any other non-success result returns silently and leaves m_CopyPBX as it was. On
		/// success, only rows whose phoneOffice is not a duplicate are kept and appended to
		/// CDataBuffer.g_dtServerComContactList.
		/// </summary>
		public void AddContactFromPBXExtensionServerMode(CDataStrucServerInfor.GetCAServerComContactList result)
		{
            if (result.reqResult != CDataStrucMain.RequestCommonResult.Success)
            {
                if (result.reqResult == CDataStrucMain.RequestCommonResult.Error)
                {
                    CCpyPBXList.GetInstance().m_CopyPBX = false;
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCOPYERR, CMessageBox.buttontype.OK,
                        CConstant.GetInstance.TN_CONTACT,
                        CMessageBox.iconType.ERROR);
                }
                return;
            }

            DataTable dtblTemp = result.dtTable;
            // DataTable.Clone copies only the schema, so dtNewTable starts empty with the same
            // columns and ImportRow can fill it.
            DataTable dtNewTable = dtblTemp.Clone();

            // Called once before the loop, ahead of the per-row CheckDBDuplication calls that
            // filter on phoneOffice.
            CCpyPBXList.GetInstance().GetDBPhoneNumber();
            foreach(DataRow row in dtblTemp.Rows)
            {
                if (CCpyPBXList.GetInstance().CheckDBDuplication(row["phoneOffice"].ToString()) == false)
                {
                    dtNewTable.ImportRow(row);
                }
            }

            // The new rows pass through AddServerComContactInfo and then ParseServerComContact, in
            // that order, before being appended. The update flags are then set for the
            // absent-message refresh.
            if (dtNewTable.Rows.Count > 0)
            {
                dtNewTable = AddServerComContactInfo(dtNewTable);
                dtNewTable = ParseServerComContact(dtNewTable);
                foreach (DataRow dr in dtNewTable.Rows)
                {
                    CDataBuffer.g_dtServerComContactList.ImportRow(dr);
                }
                CDataBuffer.boUpdateAbsent = true;
                // CounterLoginState is set to 123 together with boUpdateAbsent before the
                // absent-message request.
                CDataBuffer.CounterLoginState = 123;
               
                // If the absent-message request reports failure, UpdateProgressBar(false) is
                // called. The progress dialog is still shown afterwards.
                if (!CClientEngineClientIF.GetAllAbsentMessage(CDataStrucServerInfor.serverType.ownServer))
                {
                    //fail to call API, clear flag and progress bar
                    UpdateProgressBar(false); 
                }

                // The same reuse-or-recreate rule for the progress dialog as in the PBX-mode
                // import, followed by a modal show.
                if (ProgressBarDialog == null || ProgressBarDialog.IsDisposed)
                {
                    ProgressBarDialog = new UpdateProgress(false);
                }
                else
                {
                    ProgressBarDialog.InitFm(false);
                }

                ProgressBarDialog.ShowDialog(this);
            }
            else
            {
                // Reached when every row was a duplicate or the result table was empty. The copy
                // flag is cleared and a duplicate warning is shown.
                CCpyPBXList.GetInstance().m_CopyPBX = false;
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXEXTENSIONDUPLICATE, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.WARNING);
            }
		}

        #endregion

        #region "Priavate function"

        #region "SetdmFunctionList"
        /// <summary>
        /// This function is used to close dymanic functions
        /// </summary>
        public void SetdmFunctionList()
        {
            // Closes the function-list drop-down and the MSW, forward/DND, ICD group and More
            // menus, and closes both combo box drop-downs.
            dmFunctionList.DropDown.Close();
            MSWMenu.Close();
            fwdDndMenu.Close();
            MenuStripICDGroup.Close();

          //to prevent combobox always displaying
            cbDialBox.DroppedDown = false;
            // The contact group combo box is closed the same way as the dial box.
            cb_ContactListGroup.DroppedDown = false;
			MoreMenu.Close();
		}

		#endregion
		#region "DisposeImage"
		/// <summary>
		/// DisposeImage
		/// </summary>
		/// <param name="img"></param>
		private void DisposeImage(System.Drawing.Image img)
		{
			// A null image is ignored, and an exception from Dispose is only logged. Setting img
			// to null changes only the local parameter, so the caller's variable still refers to
			// the disposed image.
			try
			{
				if(img != null)
				{
					img.Dispose();
					img = null;
				}
			}
			catch(Exception e)
			{
                CDebugLog.writeError("[CScreen][DisposeImage]Exception: " + e.Message);
			}
		}
		#endregion
		
		#region "ClosePresentPopup"
		/// <summary>
		/// Hide the contact list popup
		/// </summary>
		public void ClosePresentPopup()
		{
			// Hides the popup rather than disposing it, so the same instance can be shown again. A
			// null or disposed popup is ignored.
			try
			{
				if( (cContactListPopup != null) && (cContactListPopup.IsDisposed == false) )
				{
					cContactListPopup.Hide();
				}
			}
			catch(Exception e)
			{
                CErrorLog.writeError("[CScreen][ClosePresentPopup]Exception: " + e.Message);
			}
		}
		#endregion

		#region "Get contact list info"

		/// <summary>
		/// Get contact list display name
		/// </summary>
		/// <param name="dgvRow"></param>
		/// <returns></returns>
		private string GetContactListDisplayName(DataGridViewRow dgvRow)
		{
			// Returns the DisplayName cell text. Common and Network contacts are wrapped in
			// brackets when the common-contact display mode is Bracket, so "Smith" becomes
			// "[Smith]". If reading a cell throws, for example on a null value, the error is
			// logged and the name read so far (possibly empty) is returned.
			string displayName = string.Empty;

			try
			{
				displayName = dgvRow.Cells["DisplayName"].Value.ToString();

				CEnum.CAContactType contactType = (CEnum.CAContactType)dgvRow.Cells["ContactType"].Value;
				if (contactType == CEnum.CAContactType.Common || contactType == CEnum.CAContactType.Network )
				{
					if (CDataBuffer.eComContactDispMode == CEnum.CommonContactDisplayMode.Bracket)
					{
						displayName = string.Format("[{0}]", displayName);
					}
				}
			}
			catch (Exception ex)
			{
                CErrorLog.writeError("[CScreen][GetContactListDisplayName]Exception: " + ex.Message);
			}

			return displayName;
		}

		#endregion
		
		#region "Save Location"
		/// <summary>
		/// Save position of the ICD group window
		/// </summary>
		public void ICDGSavePosition()
		{
			// Only the window that matches the current boICDGroupCompact setting saves its
			// position. The two checks test opposite flag values, so at most one save runs.
			if ((CDataBuffer.boICDGroupCompact == false)
				&& (ICDGroup != null)
				&& (ICDGroup.IsDisposed == false))
			{
				ICDGroup.SavePosition();
			}
			
			if ((CDataBuffer.boICDGroupCompact == true)
				&& (ICDGroupCompact != null)
				&& (ICDGroupCompact.IsDisposed == false))
			{
				ICDGroupCompact.SavePosition();
			}
		}
		#endregion
		#region "UpdateExtensionStatus"
		/// <summary>
		/// Update the absent messages of the contact list
		/// </summary>
		private void updateContactList()
		{
			// Applies the queued absent-message strings only when boUpdateContactList is set. The
			// flag and the list are cleared afterwards, so the same entries are not applied twice.
			if (CDataBuffer.boUpdateContactList)
			{
				UpdateContactAbsentMsg(CDataBuffer.listAmStr, false);
				CDataBuffer.boUpdateContactList = false;
				CDataBuffer.listAmStr.Clear();
			}
		}
		#endregion
		#region "UpdatePickUpCall"
		/// <summary>
		/// Update Pick Up Call Menu
		/// </summary>
		public void UpdatePickUpCallMenu()
		{
			// Decides visibility and enabled state of the two pickup items and their separators.
			// The outer gate requires a LAN connection, an active CA mode, a non-UA port, Ext_Flag
			// 0, no ongoing conference, and a contact that is not the user's own extension. Inside
			// that gate, the call state must be Idle or Talking. Without a selected contact the
			// menu is left untouched. Exceptions, such as a missing column, are logged and leave
			// the items as they were.
			try
			{
				if (currentContact == null)
				{
					return;
				}
				
				if (bIsLANConnected && CDataBuffer.CurrentCAMode != CEnum.CAMode.none && CDataBuffer.Port_Type != CDataStrucMain.PortType.UA /* WE ARE ON PHONE */ && (int)currentContact["Ext_Flag"] == 0 && !CClsCallControl.GetCallControlInstance().IsOnGoingConference() && !clsContactListOperation.m_singleton.IsOwnExtension(currentContact["PBXAssocId"].ToString(), currentContact["Phone_Office"].ToString()))
				{
				    // the call pickup menu is also shown in talking state, but not for UA
				    if ((CDataBuffer.strCallState == "Idle") || (CDataBuffer.strCallState == "Talking"))
				    {
				        if (bServerConnected())
				        {
				            /* THIS PART IS CODED TO SUPPORT CALL PICK UP FOR 4.1 MPR USERS. */
				            if ((CDataStrucMain.LineStatus)currentContact["ExtStatus"] == CDataStrucMain.LineStatus.RINGING) 
				            /* BASED ON CURRENT CONTACT STATUS - "RINGING, Y WE HAVE ADD THIS CONDITION   */
				            {
				                int pabxID = (int)currentContact["PBXAssocId"];
				                // Ringing contacts on PBX ids up to OwnServerAscId get the pickup
				                // items enabled directly. For example, with OwnServerAscId 1, a
				                // contact on PBX 1 takes this branch, while one on PBX 3 goes
				                // through the network checks below.
				                if (pabxID <= CDataBuffer.OwnServerAscId)
				                {
				                    // connected pbx is ownserver
				                    pickUpTheIncomingCallToolStripMenuItem.Visible = true;
				                    toolStripSeparator2.Visible = true;
				                    pickUpTheIncomingCallToolStripMenuItem.Enabled = true;
				                    // to support progressive call pickup.
				                    pickToolStripMenuItem.Visible = true;
				                    pickToolStripMenuItem.Enabled = true;
				                    toolStripSeparator4.Visible = true;
				                }
				                // no need to check for ownserver
				                else if (CDataBuffer.IsNewMPR4_1 == true
				                    && string.IsNullOrEmpty(clsContactListOperation.m_singleton.GetNetworkFeatureNumber(pabxID, 15)) == false
				                    && CDataBuffer.IsEnhancedFeatureAvailable == true
                                    && clsNetworkOperationData.m_singleton.GetNetworkEnhancedFeature(pabxID) == true)
				                {
				                    // Enabled for a remote PBX only when IsNewMPR4_1 is set,
				                    // GetNetworkFeatureNumber(pabxID, 15) is non-empty, enhanced
				                    // features are available, and that PBX reports the enhanced
				                    // feature.
				                    pickUpTheIncomingCallToolStripMenuItem.Visible = true;
				                    toolStripSeparator2.Visible = true;
				                    pickUpTheIncomingCallToolStripMenuItem.Enabled = true;
				                    // to support progressive call pickup.
				                    pickToolStripMenuItem.Visible = true;
				                    pickToolStripMenuItem.Enabled = true;
				                    toolStripSeparator4.Visible = true;
				                }
				                else
				                {
				                    pickUpTheIncomingCallToolStripMenuItem.Visible = false;
				                    toolStripSeparator2.Visible = false;
				                    // to support progressive call pickup.
				                    pickToolStripMenuItem.Visible = false;
				                    toolStripSeparator4.Visible = false;
				                    
				                }
                            }
                            else
				            {
				                pickUpTheIncomingCallToolStripMenuItem.Visible = false;
				                toolStripSeparator2.Visible = false;
				                pickToolStripMenuItem.Visible = false;
				                toolStripSeparator4.Visible = false; 
				            }
                        }
				        else
				        {
				            // With no server connection, both pickup items stay visible but
				            // disabled, whatever the contact's line status.
				            pickUpTheIncomingCallToolStripMenuItem.Visible = true;
				            pickUpTheIncomingCallToolStripMenuItem.Enabled = false;
				            toolStripSeparator2.Visible = true;
				            pickToolStripMenuItem.Visible = true;
				            toolStripSeparator4.Visible = true;
				            pickToolStripMenuItem.Enabled = false;
                        }
                    }
				    else
				    {
				        pickUpTheIncomingCallToolStripMenuItem.Visible = false;
				        toolStripSeparator2.Visible = false;
				        pickToolStripMenuItem.Visible = false;
				        pickToolStripMenuItem.Enabled = false;
				        toolStripSeparator4.Visible = false;
				    }
			    }
				else
				{
				    pickUpTheIncomingCallToolStripMenuItem.Visible = false;
				    toolStripSeparator2.Visible = false;
				    pickToolStripMenuItem.Visible = false;
				    pickToolStripMenuItem.Enabled = false;
				    toolStripSeparator4.Visible = false;
                }
			}
			catch(System.Exception ex)
            {
                CErrorLog.writeError("[Screen -UpdatePickUpCallMenu]" + ex.Message);
            }
		}
		
		#endregion

		#region "Mouse Events"
		/// <summary>
		/// Contact List Cell MouseEnter
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvContactList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Builds a tooltip only for data rows in the Default view while bSetTooltip is true.
			// On the Contact column it is multi-line: the name, then one label and value line per
			// non-empty field. Speed-dial phone contacts show only the office number. Other
			// phone-number contacts list all numbers and both email fields, Door contacts show the
			// door, and all other types show the sensor. For example, name "Ann", office "201" and
			// an empty mobile give "Ann", then a new line with the office label and "201". Listed
			// data columns show the hovered cell's text alone.
			try
			{
				if( (e.RowIndex >= 0) && (dgvContactList.ContactView == CCAContactList.View.Default) && (bSetTooltip) )
				{
					StringBuilder sb = new StringBuilder();
					if (dgvContactList.Columns["Contact"].Index == e.ColumnIndex)
					{
						// The previous tooltip is removed before the new text is built. This
						// happens only for the Contact column; the other columns rely on
						// dgvContactList_CellMouseLeave for removal.
						dgvContactList.RemoveToolTip();
						string Name = dgvContactList.Rows[e.RowIndex].Cells["DisplayName"].Value.ToString();
                        string PhoneOffice = dgvContactList.Rows[e.RowIndex].Cells["PhoneOffice"].Value.ToString();
                        string PhoneMobile = dgvContactList.Rows[e.RowIndex].Cells["PhoneMobile"].Value.ToString();
                        string PhoneHome = dgvContactList.Rows[e.RowIndex].Cells["PhoneHome"].Value.ToString();
                        string PhoneSecretary = dgvContactList.Rows[e.RowIndex].Cells["PhoneSecretary"].Value.ToString();
                        string Email = dgvContactList.Rows[e.RowIndex].Cells["Email"].Value.ToString();
                        string EmailToSMS = dgvContactList.Rows[e.RowIndex].Cells["EmailToSMS"].Value.ToString();
                        string Door = dgvContactList.Rows[e.RowIndex].Cells["Door"].Value.ToString();
                        string Sensor = dgvContactList.Rows[e.RowIndex].Cells["Sensor"].Value.ToString();
                        int phoneType = (int)dgvContactList.Rows[e.RowIndex].Cells["PhoneType"].Value;
                        CEnum.CAContactType contactType = (CEnum.CAContactType)dgvContactList.Rows[e.RowIndex].Cells["ContactType"].Value;

                        if (phoneType.Equals((int)CEnum.PhoneType.PhoneNumber))
                        {
                            if (contactType.Equals(CEnum.CAContactType.SpeedDial))
                            {
                                sb.Append(Name);
                                if (string.IsNullOrEmpty(PhoneOffice) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.CB_PN + ": " + PhoneOffice);
                                }
                            }
                            else
                            {
                                sb.Append(Name);
                                if (string.IsNullOrEmpty(PhoneOffice) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.LB_PNOFFICE + " " + PhoneOffice);
                                }
                                if (string.IsNullOrEmpty(PhoneMobile) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.LB_PNMOBILE + " " + PhoneMobile);
                                }
                                if (string.IsNullOrEmpty(PhoneHome) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.LB_PNHOME + " " + PhoneHome);
                                }
                                if (string.IsNullOrEmpty(PhoneSecretary) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.LBL_PHONESECRETARY + " " + PhoneSecretary);
                                }
                                if (string.IsNullOrEmpty(Email) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.CA_HDREMAIL + ": " + Email);
                                }
                                if (string.IsNullOrEmpty(EmailToSMS) == false)
                                {
                                    sb.Append("\n" + CConstant.GetInstance.CA_HDREMAILTOSMS + ": " + EmailToSMS);
                                }
                            }
                        }
                        else if (phoneType.Equals((int)CEnum.PhoneType.Door))
                        {
                            sb.Append(Name);
                            if (string.IsNullOrEmpty(Door) == false)
                            {
                                sb.Append("\n" + CConstant.GetInstance.LBL_DOOR + " " + Door);
                            }
                        }
                        else
                        {
                            sb.Append(Name);
                            if (string.IsNullOrEmpty(Sensor) == false)
                            {
                                sb.Append("\n" + CConstant.GetInstance.LBL_SENSOR + " " + Sensor);
                            }
                        }
					}
					else if ((e.ColumnIndex == dgvContactList.Columns["PhoneOffice"].Index)
						|| (e.ColumnIndex == dgvContactList.Columns["Location"].Index)
                        || (e.ColumnIndex == dgvContactList.Columns["PhoneMobile"].Index)
                        || (e.ColumnIndex == dgvContactList.Columns["PhoneHome"].Index)
                        || (e.ColumnIndex == dgvContactList.Columns["PhoneSecretary"].Index)
                        || (e.ColumnIndex == dgvContactList.Columns["Email"].Index)
                        || (e.ColumnIndex == dgvContactList.Columns["EmailToSMS"].Index))
					{
						sb.Append(dgvContactList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
					}
					// An empty result, such as an empty phone cell or a column not listed above,
					// sets no tooltip.
					if (sb.Length > 0)
					{
                        dgvContactList.SetToolTip(sb.ToString());
                    }
				}
			}
			catch (Exception ex) 
			{
                CErrorLog.writeError("[CSreen] dgvContactList_CellMouseEnter : " + ex.Message);
			}
		}

		/// <summary>
		/// Contact List Cell Mouse Leave
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgvContactList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			// Header cells (negative row index) are skipped, matching the row check in
			// dgvContactList_CellMouseEnter.
			try
			{
				if (e.RowIndex >= 0)
				{
					dgvContactList.RemoveToolTip();
				}
			}
			catch (Exception ex) 
			{
                CErrorLog.writeError("[CSreen] dgvContactList_CellMouseLeave : " + ex.Message);
			}
		}
		#endregion

		#region "LogoutValidation"
		/// <summary>
		/// LogoutValidation
		/// </summary>
		/// <param name="strICDGroupExt"></param>
		/// <param name="strExt"></param>
		public void ICDWrapUpLogoutValidation(string strICDGroupExt, string strExt, CDataStrucMain.AgentLoginStatus status, bool bIsUpdateContact)
		{
			// Ignores Login status. In supervisor mode it acts only when the extension's line
			// status is UNKNOWN. Another agent's extension in the user's own ICD group is set to
			// IDLE. Otherwise, with all ICD groups logged out, the extension is set to IDLE and
			// the ICD status becomes Ready. bIsUpdateContact then refreshes that contact's
			// displayed phone status. In other modes, only the all-logged-out case matters, and it
			// sets Ready.
			if (status == CDataStrucMain.AgentLoginStatus.Login)
			{
				return ;
			}
			
			CEnum.CAMode mode = CDataBuffer.CurrentCAMode;
			if (mode == CEnum.CAMode.supervisor)
			{
				CDataStrucMain.LineStatus retStatus = GetContactStatus(strExt);
				if (retStatus.Equals(CDataStrucMain.LineStatus.UNKNOWN))
				{
					if (strExt != CDataBuffer.strExt && strICDGroupExt == CDataBuffer.strICDExt)
					{
						ContactStatusCtrl.m_singleton.SetPhoneStatus(strExt, CDataStrucMain.LineStatus.IDLE, false);
					}
					else if ((ICDLoginLogoutState == CEnum.ICDGroupLoginState.AllLogout))
					{
						ContactStatusCtrl.m_singleton.SetPhoneStatus(strExt, CDataStrucMain.LineStatus.IDLE, false);
						CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
					}
					
					if (bIsUpdateContact)
					{
						SetupContactStatus(strExt, CDataStrucServerInfor.serverType.ownServer, CEnum.PresenceStatus.PhoneStatus);
					}
				}				
			}
			else if (ICDLoginLogoutState == CEnum.ICDGroupLoginState.AllLogout)
			{
				CDataBuffer.CurrentStatus = CEnum.ICDStatus.Ready;
			}
		}

		#endregion

		#region "ICDLoginLogoutState"
		/// <summary>
		/// Get the ICD Group login logout status
		/// </summary>
		private CEnum.ICDGroupLoginState ICDLoginLogoutState
		{
			// Recomputed on every read and stored in m_LoginLogoutState. It defaults to AllLogout
			// when the ICD group window is missing or disposed.
			get
			{
				m_LoginLogoutState = CEnum.ICDGroupLoginState.AllLogout;
				if (ICDGroup != null && !ICDGroup.IsDisposed)
				{
					m_LoginLogoutState = ICDGroup.getAllLoginStatus();
				}
				return m_LoginLogoutState;
			}
		}

		#endregion

        #region Broadcast 
        /// <summary>
        /// Gives keyboard focus to the dial box.
        /// </summary>
        public void SetFocusToDialBox()
        {
            cbDialBox.Focus();
        }
        #endregion
        //PRI_START

        #region Method to check if CC View exists or not

        private bool IsCCViewExists()
        {
            // True only when the registry returns a non-empty path and a file exists there.
            string path = RetrieveCCViewPath();
            if (string.IsNullOrEmpty(path) == false)
            {
                if (File.Exists(path) == true)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Method to get CCView executable file path from registry

        /// <summary>
        /// Opens the ccViewRegPath subkey under HKEY_LOCAL_MACHINE and reads its ccViewRegKey
        /// value. A missing key gives an empty string and a missing value gives null; callers test
        /// both with IsNullOrEmpty. A non-string value makes the cast throw, which is logged, and
        /// the still-empty result is returned.
        /// </summary>
        private string RetrieveCCViewPath()
        {
            string result = string.Empty;
            try
            {
                RegistryKey ccViewSubKey = Registry.LocalMachine.OpenSubKey(ccViewRegPath);
                if (ccViewSubKey != null)
                {
                    result = (string)ccViewSubKey.GetValue(ccViewRegKey);
                }
                return result;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CMain : RetrieveCCViewPath] - {0}", ex.Message));
                return result;
            }
        }

        #endregion

        #region Set-up of CommerceCenter Batch reports

        /// <summary>
        /// Only shows the report button when the viewer exists. Nothing here hides it.
        /// </summary>
        private void SetupACDButton()
        {
            if (IsCCViewExists() == true)
            {
                btnACDReport.Visible = true;
            }
        }

        #endregion

        #region Methods for the CommerceCenter Batch report button

        /// <summary>
        /// The path is checked again at click time because the file can be gone since setup. A
        /// single Process object is kept in appCCView and reused, and its FileName is set before
        /// each Start. Start failures are logged.
        /// </summary>
        private void btnACDReport_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                string path = RetrieveCCViewPath();
                if (string.IsNullOrEmpty(path) == false && File.Exists(path) == true)
                {
                    if (appCCView == null)
                    {
                        appCCView = new Process();
                    }
                    appCCView.StartInfo.FileName = path;
                    appCCView.Start();
                }
                else
                {
                    CErrorLog.writeError(string.Format("[CScreen : btnACDReport_Clicked] - CCView executable file does not exist or no sufficient permissions to read the file."));
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen : btnACDReport_Clicked] - {0}", ex.Message));
            }
        }

        #endregion

        //PRI_END

        #region Update Send SMS menu

        private void UpdateSendSMSMenu(bool bShow)
        {
            // Visibility follows bShow only while the LAN is connected. Without LAN, the
            // visibility is left as it was and both items are disabled. The items are enabled when
            // at least one selected row gives an Email-to-SMS address. The text is reset on every
            // call.
            if (bIsLANConnected == true)
            {
                sendSMSToolStripMenuItem.Visible = bShow;
                sendSMSMoreButtonToolStripMenuItem.Visible = bShow;
                string emailToSms = mergeEmailToSMSAddress();
                if (emailToSms.Length > 0)
                {
                    sendSMSToolStripMenuItem.Enabled = true;
                    sendSMSMoreButtonToolStripMenuItem.Enabled = true;
                }
                else
                {
                    sendSMSToolStripMenuItem.Enabled = false;
                    sendSMSMoreButtonToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                sendSMSToolStripMenuItem.Enabled = false;
                sendSMSMoreButtonToolStripMenuItem.Enabled = false;
            }
            sendSMSToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
            sendSMSToolStripMenuItem.ToolTipText = string.Empty; // No need for tooltip
            sendSMSMoreButtonToolStripMenuItem.Text = CConstant.GetInstance.RCM_SENDSMS;
            sendSMSMoreButtonToolStripMenuItem.ToolTipText = string.Empty; // No need for tooltip
        }

        /// <summary>
        /// Sub function for enhanced sending SMS based on selected cell
        /// Merge a string. While spliting the comma (,) character will be 
        /// replaced by semicolon(;) character
        /// </summary>
        /// <returns></returns>
        private string mergeEmailToSMSAddress()
        {
            // Collects the non-empty EmailToSMS values of the rows returned by GetSelectedCell and
            // joins them with semicolons. In server mode, rows whose PBX is not connected are
            // skipped. For example, "a@x" and "b@y" give "a@x;b@y", one address gives no
            // separator, and no addresses give an empty string.
            StringBuilder strEmailToSMS = new StringBuilder();
            string selectedText = string.Empty;
            Char sepChar = ';';
            ArrayList arrRow = GetSelectedCell();
            ArrayList arrEmailToSMS = new ArrayList();
            bool bIsConnected = false;

            foreach (DataGridViewRow row in arrRow)
            {
                bIsConnected = clsNetworkOperationData.m_singleton.bIsServerConnected((int)row.Cells["PBXAssocId"].Value);
                if (CDataBuffer.boIsServerMode && bIsConnected == false)
                {
                    continue;
                }

                selectedText = row.Cells["EmailToSMS"].Value.ToString();
                if (selectedText.Length > 0)
                {
                    arrEmailToSMS.Add(selectedText);
                }
            }

            for (int i = 0; i < arrEmailToSMS.Count; i++)
            {
                selectedText = (string)arrEmailToSMS[i];
                strEmailToSMS.Append(selectedText);
                
                // The separator goes only between entries, never after the last one. Empty values
                // were filtered out earlier, so no doubled semicolons appear.
                if (i < arrEmailToSMS.Count - 1)
                {
                    strEmailToSMS.Append(sepChar);
                }
            }

            return strEmailToSMS.ToString();
        }

        #endregion
        /// <summary>
        /// Raised by ProcessCmdKey with a SendKeys string, so another window can move the Tab focus
        /// on.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<string>> OnFocusEventMain;

        /// <summary>
        /// In console and console-trial modes with the left window hidden, two keys are handed off
        /// through OnFocusEventMain and consumed by returning true. Tab on either More button sends
        /// "{TAB}", and Shift+Tab on msFunctionList sends "+{TAB}", where "+" is SendKeys notation
        /// for Shift. All other keys go to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            Keys data = keyData;
            switch (data)
            {
                case Keys.Tab:
                    if (m_bIsHideLeftWindow == true)
                    {
                        if (btnMore.Focused == true || btnMoreSmall.Focused == true)
                        {
                            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                            {
                                OnFocusEventMain(null, new Components.CCustomItems.EventArgs<string>("{TAB}"));
                                return true;
                            }
                        }
                    }
                    break;
                case Keys.Shift | Keys.Tab:
                    if (m_bIsHideLeftWindow == true && msFunctionList.Focused == true)
                    {
                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.console || CDataBuffer.CurrentCAMode == CEnum.CAMode.consoletrial)
                        {
                            OnFocusEventMain(null, new Components.CCustomItems.EventArgs<string>("+{TAB}"));
                            return true;
                        }
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Activates and focuses this form before SendKeys.Send, because SendKeys types into the
        /// active window. Value1 holds a SendKeys string such as "{TAB}".
        /// </summary>
        public void OnFocusEvent(object sender, Components.CCustomItems.EventArgs<string> e)
        {
            Activate();
            Focus();
            SendKeys.Send(e.Value1);
        }

        /// <summary>
        /// When focus arrives with no cell selected, the first row's Contact cell is selected and
        /// made current, so arrow keys have a starting point. An empty grid is left alone.
        /// </summary>
        private void dgvContactList_GotFocus(object sender, EventArgs e)
        {
            // move the highlight row back to 1st row when the tabbing is the first grid till last grid or vice versa
            if (dgvContactList.SelectedCells == null || dgvContactList.SelectedCells.Count == 0)
            {
                if (dgvContactList.Rows.Count > 0)
                {
                    dgvContactList.Rows[0].Cells["Contact"].Selected = true;
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"] as DataGridViewCell;
                }
            }
        }

        /// <summary>
        /// True when either the search box or the dial box has focus.
        /// </summary>
        public bool IsSearchBoxFocus
        {
            get
            {
                if (tbSearchBox.Focused == false && cbDialBox.Focused == false)
                {
                    return false;
                }
                return true;

            }

        }

        /// <summary>
        /// Runs the action for a named shortcut and returns true only when an action was started.
        /// Unknown names return false. Speed Dial is refused while speed dial is restricted, and
        /// Redial needs a stored last-dialed number. The numeric ExecuteOperation arguments select
        /// the operation.
        /// </summary>
        public bool KeyMapping_Function(string keyData)
        {
            bool bIsValid = false;

            switch (keyData)
            {
                case "Speed Dial":
                    if (CDataBuffer.boIsSpeedDialRestrict == true)
                    {
                        break;
                    }
                    DropDownItemsClicked("speedDialToolStripMenuItem");
                    bIsValid = true;
                    break;

                case "Pick Up":
                    // Pickup by shortcut is allowed only in the Idle call state and on a ringing
                    // contact. With no selected contact the shortcut is refused, as in
                    // UpdatePickUpCallMenu.
                    if (CDataBuffer.strCallState == "Idle" && currentContact != null && (CDataStrucMain.LineStatus)currentContact["ExtStatus"] == CDataStrucMain.LineStatus.RINGING)
                    {
                        ExecuteOperation(3);
                        bIsValid = true;
                    }
                    break;

                case "Start Chat":
                    // && binds tighter than ||, so the condition means: the chat button is enabled
                    // outside supervisor mode, or the user is in supervisor mode and the
                    // start-chat menu item is enabled.
                    if (btnChat.Enabled && CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor || (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor && startChatToolStripMenuItem.Enabled))
                    {
                        ExecuteOperation(13);
                        bIsValid = true;
                    }
                    break;

                case "Group Conference":
                    ExecuteOperation(20);
                    bIsValid = true;
                    break;

                case "Forward/Do Not Disturb":
                    FwdDNDPopup(currentFwdDNDInfo);
                    bIsValid = true;
                    break;

                case "Redial":
                    if (string.IsNullOrEmpty(CDataBuffer.strLastDialedNum) == false)
                    {
                        MakeCall(CDataBuffer.strLastDialedNum);
                        bIsValid = true;
                    }
                    break;

                case "Account":
                    // call the function key action method to launch input dialog
                    CFunctionKeyActions.AccountCode();
                    bIsValid = true;
                    break;
            }

            return bIsValid;
        }

        /// <summary>
        /// Mapping Key action into "Call Control Items action"
        /// </summary>
        /// <param name="keyData"></param>
        /// <param name="activeID"></param>
        public bool KeyMapping_CallControlFunction(string keyData, string activeID, string incomingID)
        {
            // Forwards call-control labels to the CCallControl stored in CMain.htActiveCalls under
            // activeID, which decides validity. If activeID has no entry, the call on the missing
            // control throws, the exception is logged, and false is returned.
            bool bIsValid = false;

            try
            {
                switch (keyData)
                {
                    case "Send Tone (DTMF)":
                    case "Transfer to Voice Mail":
                    case "Record to Voice Mail":
                    case "Write Memo":
                    case "Message":
                    case "Set Call Back":
                    case "Call waiting tone":
                    case "Send Flash (EFA)":
                    case "Transfer":
                    case "Automatic Unscreened Transfer for Operator Console":
                    case "Hold":
                    case "Conference":
                    case "Auto Park":
                    case "Manual Park":
                    case "Release":
                    case "Split":
                        bIsValid = ((CCallControl)CMain.htActiveCalls[activeID]).KeyMapping_Function(keyData);
                        break;
                    case "Listen in":
                    case "Override(Conference)":
                    case "Take Over":
                        // Outside supervisor mode these are forwarded like the other call-control
                        // labels. In supervisor mode they become ICD operations 11, 12 or 13, only
                        // while btnSendEmail is enabled; otherwise the result stays false.
                        if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                        {
                            bIsValid = ((CCallControl)CMain.htActiveCalls[activeID]).KeyMapping_Function(keyData);
                        }
                        else if (btnSendEmail.Enabled)
                        {
                            if (keyData == "Listen in")
                            {
                                ExecuteICDOperation(11);
                            }
                            else if (keyData == "Override(Conference)")
                            {
                                ExecuteICDOperation(12);
                            }
                            else
                            {
                                ExecuteICDOperation(13);
                            }
                            bIsValid = true;
                        }
                        break;
                    case "Answer":
                        AnswerCall();
                        bIsValid = true;
                        break;
                    case "Redirect":
                        // A temporary button named tsRedirectCall is passed to
                        // functionkey_buttonClicked_Event together with incomingID and "Incoming",
                        // then disposed.
                        ToolStripButton tsRedirectCall = new ToolStripButton();
                        tsRedirectCall.Name = "tsRedirectCall";
                        functionkey_buttonClicked_Event(tsRedirectCall, new Components.CCustomItems.EventArgs<string, string>(incomingID, "Incoming"));
                        bIsValid = true;
                        tsRedirectCall.Dispose();
                        break;
                    case "Start Chat":
                        // An activeID found in the active-call table's primary key is handled as
                        // an active call (tsStartChat). Otherwise it is treated as an incoming
                        // call (tsIncomingStartChat, tagged "Incoming"). The temporary button is
                        // disposed in both cases.
                        ToolStripButton tsStartChat = new ToolStripButton();
                        DataRow drNew = CClsCallControl.dtblActiveCall.Rows.Find(activeID);
                        if (drNew != null)
                        {
                            tsStartChat.Name = "tsStartChat";
                            functionkey_buttonClicked_Event(tsStartChat, new Components.CCustomItems.EventArgs<string, string>(activeID,""));
                            drNew.CancelEdit();
                        }
                        else
                        {
                            tsStartChat.Name = "tsIncomingStartChat";
                            functionkey_buttonClicked_Event(tsStartChat, new Components.CCustomItems.EventArgs<string, string>(activeID, "Incoming"));
                        }
                        tsStartChat.Dispose();
                        bIsValid = true;
                        break;
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen- KeyMapping_CallControlFunction]" + ex.Message);
            }
            return bIsValid;
        }
		#endregion
    }
}
