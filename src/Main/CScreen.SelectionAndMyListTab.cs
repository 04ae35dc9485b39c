/*
 * Drives the contact grid and the MyList tab strip of the main screen. Mouse and key handlers
 * count the selected rows and pick a context menu from the pointer's row and column.
 * RetrieveCurrentContact turns a grid row into a full contact row, which AddMemberToConference
 * checks and passes on as an ADDMEMBER conference event. Network success and failure events set a
 * server's status and refresh the network tab and MyList rows. InitMyListTab builds the tabs, a
 * tab click rebinds the grid to the matching table in CDataBuffer, and AddContactToMyList replaces
 * a tab's stored contacts and raises the static ContactChanged event.
 */
using System;
using System.Collections;
using System.Timers;

namespace CA.Main
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    
    using Lorvolin.CA.OutlookIntegrationDataContracts;
    using global::Ldap.LdapCommunicationsHelper;
    using LoggerIF;
    using ClientEngine.Controller;
    using Components.CCustomTabControl;
    using Components.CContactList;
    using Components.CCustomItems;
    using Components.CDialog;
    using Components.CForm;
    using Components;
    using ClientEngine.DataStructure;

    partial class CScreen : Components.CForm.CPanelForm
    {
        #region function01ToolStripMenuItem mouse scroll function

        /// <summary>
        /// Closes the function-list drop-down menu.
        /// </summary>
        private void func01ToolStripMenuItem_EscapeButton_Press(object sender, EventArgs e)
        {
            this.dmFunctionList.DropDown.Close();
        }
        #endregion function01ToolStripMenuItem mouse scroll function


        /// <summary>
        /// return step A: the count of selected row(s)
        /// </summary>
        /// <returns></returns>
        public int GetSelectedRowsCount()
        {
            // SelectedRows counts whole selected rows only, so cells selected without their row
            // add nothing. The result feeds mTotalSelectCells, which picks the context menu on
            // right-click.
            int iCount = dgvContactList.SelectedRows.Count;

            return iCount;
        }


        /// <summary>
        /// return step B: the Sorted ArrayList for dataGridViewRow, start from Frist
        /// </summary>
        /// <returns></returns>
        public ArrayList GetSelectedCell()
        {
            // Copies the live SelectedRows collection into a new list, so the sort and the
            // caller's loops do not touch the grid's own collection.
            ArrayList arSelectedRow = new ArrayList();
            arSelectedRow.AddRange(this.dgvContactList.SelectedRows);
            // CSortSelection sets the order, so callers do not depend on the order in which the
            // user happened to select the rows.
            arSelectedRow.Sort(new CSortSelection());
            return arSelectedRow;               
        }

        //To scan NewRow Index Method
        private bool ContactTypeExistedInSelection(CEnum.CAContactType contactType)
        {
            bool isTrue = false;
            ArrayList arSelectedRow = GetSelectedCell();

            // Every selected row is checked with no early exit, so the result is true when at
            // least one row matches and false on an empty selection.
            foreach (DataGridViewRow dataGridViewRow in arSelectedRow)
            {
                // Equals on a boxed value compares type and value, so this only matches when the
                // cell holds an Int32 equal to the enum's integer value.
                if (dataGridViewRow.Cells["ContactType"].Value.Equals((int)contactType))
                {
                    isTrue = true; 
                }
            }

            arSelectedRow = null;
            return isTrue;
        }

        /// <summary>
        /// Occurs when user press the mouse within the grid view control.
        /// </summary>
        private void dgvContactList_MouseDown(object sender, MouseEventArgs e)
        {
            // Stored for MouseUp, which needs the press row as well as the release row: a contact
            // menu requires a press on a row at 0 or above, and the header menu requires -1 on
            // both press and release.
            mouseDownRowIndex = this.dgvContactList.GetRowColIndex(e.X, e.Y, CCAContactList.RowColIndex.Row);
        }

        /// <summary>
        /// Occurs when user release the mouse within the grid view control.
        /// </summary>
        private void dgvContactList_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {                
                // Row and column under the release point are taken again here, because the press
                // and release positions can differ after a drag.
                mouseUpRowIndex = this.dgvContactList.GetRowColIndex(e.X, e.Y,
                    CCAContactList.RowColIndex.Row);
                int colIndex = this.dgvContactList.GetRowColIndex(e.X, e.Y,
                    CCAContactList.RowColIndex.Col);
                              
                // Refreshed on every release so the menu choice below uses the selection as it
                // stands after the click.
                mTotalSelectCells = this.GetSelectedRowsCount();
                

                // Only the right button opens a menu; left and middle clicks just update the
                // fields above.
                if (e.Button == MouseButtons.Right)
                {
                    //Context Menu In Space
                    if (mTotalSelectCells == 0 && m_ContactRightMenuOnSpace)
                    {
                        // The blank-area menu needs both an empty row selection and the
                        // m_ContactRightMenuOnSpace switch; with either missing, a right-click on
                        // empty space shows nothing.
                        ContactRightMenuOnSpace.Show(MousePosition);
                    }
                    //Context Menu On contact
                    else if (mTotalSelectCells >= 1 && (mouseDownRowIndex >= 0 && colIndex >= dgvContactList.Columns["Contact"].Index))
                    {
                        //speed dial only allow individual select
                        if (dgvContactList.Rows[dgvContactList.SelectedCells[0].RowIndex].Cells["ContactType"].Value.Equals((int)CEnum.CAContactType.SpeedDial) 
                            && mTotalSelectCells == 1)
                        {
                            // The row is taken from the first selected cell, and the speed-dial
                            // menu needs exactly one selected row. For example, a speed-dial row
                            // selected together with a personal row gets the general
                            // ContactRightMenu. Clicks in columns left of Contact show no contact
                            // menu at all.
                            SpeedDialRightMenu.Show(MousePosition);
                        }

                        else
                        {
                            ContactRightMenu.Show(MousePosition);
                        }
                    }

                    //Context Menu On Header
                    if (mouseUpRowIndex == -1 && mouseDownRowIndex == -1
                        && colIndex >= dgvContactList.Columns["Contact"].Index)
                    {
                        // This is a separate if, not part of the chain above, so the blank-area
                        // menu and the header menu are evaluated independently on the same click.
                        HeaderRightMenu.Show(MousePosition);
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the user simply sees no menu.
                CErrorLog.writeError("[CScreen - dgvContactList_MouseUp]" + ex.Message);
            }
            
        }

        private void dgvContactList_KeyUp(object sender, KeyEventArgs e)
        {
            // Keeps the selected-row count current after keyboard selection, the same way MouseUp
            // does after a click.
            mTotalSelectCells = this.GetSelectedRowsCount();       
        }

        private DataRow RetrieveCurrentContact(DataGridViewRow dgvRow, DataRow drRow)
        {
            // Returns null when both arguments are null, for contact types not handled by the
            // switch, when a lookup finds nothing, or when an exception is caught before a result
            // is set.
            DataRow drOutput = null;

            if (dgvRow == null && drRow == null)
            {
                return null;
            }

            if (dgvRow != null)
            {
                // A supplied grid row takes precedence and replaces drRow with its bound data row.
                // This runs before the try, so an exception here reaches the caller instead of the
                // error log.
                drRow = (dgvRow.DataBoundItem as DataRowView).Row;
            }

            try
            {
                int intID = -1;

                // Unboxing the cell to the enum requires the stored value to be a boxed Int32; any
                // other boxed type throws and is logged below.
                switch ((CEnum.CAContactType)drRow["ContactType"])
                {
                    case CEnum.CAContactType.SpeedDial:
                        // Receives dgvRow exactly as passed, so it is null when the caller
                        // supplied only drRow.
                        drOutput = this.ParseSpeedDialContact(dgvRow);
                        break;

                    case CEnum.CAContactType.Personal:
                        {
                            if (CDataBuffer.dtblContactList != null)
                            {
                                // Locks the shared table instance, so the Find and the copy of its
                                // values are serialized with any other code that locks the same
                                // table.
                                lock (CDataBuffer.dtblContactList)
                                {
                                    intID = (int)drRow["contactID"];
                                    // Rows.Find searches by the table's primary key and returns
                                    // null when no row has this contact ID. In that case drOutput
                                    // stays null.
                                    drOutput = CDataBuffer.dtblContactList.Rows.Find(intID);

                                    if (drOutput != null)
                                    {
                                        DataRow drNew = CA.DataBase.CDtblSchema.CurrentContactStructure;
                                        // ItemArray copies values by position, so the
                                        // CurrentContactStructure row and the buffered contact row
                                        // must have matching column order. Later edits go to
                                        // drNew, not to the buffered row.
                                        drNew.ItemArray = drOutput.ItemArray;

                                        if (CDataBuffer.CurrentCAMode == CEnum.CAMode.Station)
                                        {
                                            // In Station mode the four status fields are read live
                                            // from ContactStatusCtrl, keyed by the contact's
                                            // office number.
                                            drNew["ExtStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(drNew["Phone_Office"].ToString());
                                            drNew["CAStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetCALoginStatus(drNew["Phone_Office"].ToString());
                                            drNew["AbsentMsg"] = CA.Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(drNew["Phone_Office"].ToString());
                                            drNew["FwdDND"] = CA.Common.ContactStatusCtrl.m_singleton.GetFwdDNDStatus(drNew["Phone_Office"].ToString());
                                        }
                                        else
                                        {
                                            //2011-10-20 Code change to get status from matster table if in my pc mode
                                            drNew["ExtStatus"] = drRow["ExtStatus"];
                                            // Outside Station mode, status comes from the grid
                                            // row. Note the differing column names: the grid uses
                                            // ICDStatus, VoiceMail and PhoneOffice, while the
                                            // contact row uses IsICDLogin, Voice_Mail and
                                            // Phone_Office.
                                            drNew["CAStatus"] = drRow["CAStatus"];
                                            drNew["AbsentMsg"] = drRow["AbsentMsg"];
                                            drNew["FwdDND"] = drRow["FwdDND"];
                                            drNew["IsICDLogin"] = drRow["ICDStatus"];
                                            drNew["IsICDGroup"] = drRow["IsICDGroup"];
                                        }

                                        // Voice-mail fields are taken from the grid row in both
                                        // modes.
                                        drNew["Voice_Mail"] = drRow["VoiceMail"];

                                        drNew["IsCentralizedVM"] = drRow["IsCentralizedVM"];
                                        drNew["IsManualKeyInVM"] = drRow["IsManualKeyInVM"];

                                        // If something throws after Find but before this line, the
                                        // catch leaves drOutput pointing at the buffered row
                                        // itself rather than at a copy.
                                        drOutput = drNew;
                                    }
                                }
                            }


                        }
                        break;

                    case CEnum.CAContactType.Common:
                    case CEnum.CAContactType.Network:
                        {
                            // Common and network contacts share one lookup, keyed by office number
                            // plus PBX association id; null from the lookup leaves the result
                            // null.
                            string strPhoneOffice = drRow["PhoneOffice"].ToString();
                            int intPBXAssId = (int)drRow["PBXAssocId"];
                            DataRow drContactList = SelectOwnOrNetworkComContact(strPhoneOffice, intPBXAssId);

                            if (drContactList != null)
                            {
                                drOutput = ParseComContact(drContactList, intPBXAssId);
                            }
                        }
                        break;

                    case CEnum.CAContactType.MYList:
                        {
                            intID = (int)drRow["contactID"];
                            // MyList rows are built from their contact ID together with the grid
                            // row.
                            drOutput = this.ParseMyListContact(intID, drRow);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // The error is logged and the method still returns, so callers must handle a null
                // result.
                CErrorLog.writeError("[CScreen - RetrieveCurrentContact]" + e.Message);
            }

            return drOutput;


        }

        private void HeaderRightMenu_Click(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the sender is not a ToolStripMenuItem; that
            // is caught nowhere in this handler.
            ToolStripMenuItem smHeaderCheckbox = (ToolStripMenuItem)sender;

            // Items are told apart by their designer name, and the column's visibility follows the
            // item's Checked state. Names not listed here change nothing.
            switch (smHeaderCheckbox.Name)
            {
                case "HdrOfficeToolStripMenuItem":
					this.dgvContactList.Columns["PhoneOffice"].Visible = smHeaderCheckbox.Checked;
                    break;

                case "HdrPBXCodeToolStripMenuItem":
                    // The PBX-code menu item controls the Location column.
                    this.dgvContactList.Columns["Location"].Visible = smHeaderCheckbox.Checked;
                    break;

                case "HdrMobileToolStripMenuItem":
                    this.dgvContactList.Columns["PhoneMobile"].Visible = smHeaderCheckbox.Checked;
                    break;

                case "HdrHomeToolStripMenuItem":
                    this.dgvContactList.Columns["PhoneHome"].Visible = smHeaderCheckbox.Checked;
                    break;

                case "HdrSecretaryToolStripMenuItem":
                    this.dgvContactList.Columns["PhoneSecretary"].Visible = smHeaderCheckbox.Checked;
                    break;

                case "HdrEmailToolStripMenuItem":
                    this.dgvContactList.Columns["Email"].Visible = smHeaderCheckbox.Checked;
                    break;

                case "HdrEmailToSMSToolStripMenuItem":
                    this.dgvContactList.Columns["EmailToSMS"].Visible = smHeaderCheckbox.Checked;
                    break;
            }      
        }

        internal bool GetContactListColVisible(string pstrColumnName)
        {
            // Columns[name] returns null for an unknown name, so a misspelled column name throws
            // NullReferenceException here and in the width getter below.
            return dgvContactList.Columns[pstrColumnName].Visible;
        }

        internal int GetContactListColWidth(string pstrColumnName)
        {
            return dgvContactList.Columns[pstrColumnName].Width;
        }

        public void OnConfRoomDrapDropEvent(object item)
        {
            // Anything other than an ArrayList is ignored without any message.
            ArrayList arList = item as ArrayList;
            if (arList == null)
                return;

            DataRow dr = null;
            bool bHasError = false;
            for (int i = 0; i < arList.Count; i++)
            {
                // Entries that are not DataGridViewRow become a null row, so their result is null;
                // AddMemberToConference skips a null row without setting the error flag.
                dr = RetrieveCurrentContact(arList[i] as DataGridViewRow, null);
                // Errors from all rows are collected in one flag, so the user gets one warning
                // after the loop no matter how many rows failed.
                AddMemberToConference(dr, ref bHasError);
                if (dr != null)
                {
                    // AddMemberToConference has already copied the fields it needs into its own
                    // member object, so cancelling edits on the resolved row does not affect the
                    // queued member.
                    dr.CancelEdit();
                }
            }
            arList = null;

            if (bHasError)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_ADDMEMBERGENERALERROR, 
                CMessageBox.buttontype.ButtonOK, "Communication Assistant",
                    CMessageBox.iconType.iconWarning);
            }
        }

        /// <summary>
        /// Keeps the two add-to-conference menu items in step. No current contact: visible when the
        /// feature is allowed, always disabled. Single selection of a non-Personal contact: hidden.
        /// Otherwise: visible when the feature is allowed and enabled only while the
        /// conference-room edit UI is open, then forced off by a lost LAN. bDisableAll hides them
        /// only while the LAN is connected; with the LAN down and bDisableAll true they stay
        /// visible but disabled.
        /// </summary>
        private void UpdateConferenceOperationButton(bool bDisableAll, bool bIsMultipleSelect)
        {
            try
            {
                bool bIsConferenceFeatureEnabled = CDataBuffer.IsAllowEnableConferenceFeature();
                bool bIsConferenceButtonEnabled = false;
                bIsConferenceButtonEnabled = CDataBuffer.m_ConferenceData.IsConfRoomEditUIOpened;

                if (this.currentContact == null)
                {
                    addMemberToConferenceToolStripMenuItem.Visible = addMemberToConferenceToolStripMenuItem1.Visible = bIsConferenceFeatureEnabled;
                    addMemberToConferenceToolStripMenuItem.Enabled = addMemberToConferenceToolStripMenuItem1.Enabled = false;
                    return;
                }
                else if (!bIsMultipleSelect
                    && (int)this.currentContact["Contact_Type"] != (int)CEnum.CAContactType.Personal)
                {
                    addMemberToConferenceToolStripMenuItem.Visible = addMemberToConferenceToolStripMenuItem1.Visible = false;
                    return;
                }
                else
                {
                    addMemberToConferenceToolStripMenuItem.Visible = addMemberToConferenceToolStripMenuItem1.Visible = bIsConferenceFeatureEnabled;
                    addMemberToConferenceToolStripMenuItem.Enabled = addMemberToConferenceToolStripMenuItem1.Enabled = bIsConferenceButtonEnabled;
                    if (!bIsLANConnected)
                    {
                        addMemberToConferenceToolStripMenuItem.Enabled = addMemberToConferenceToolStripMenuItem1.Enabled = false;
                    }
                    else if (bDisableAll == true)
                    {
                        addMemberToConferenceToolStripMenuItem.Visible = addMemberToConferenceToolStripMenuItem1.Visible = false;
                        addMemberToConferenceToolStripMenuItem.Enabled = addMemberToConferenceToolStripMenuItem1.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError ("[CScreen-UpdateConferenceOperationButton]" + ex.Message.ToString());
            }
        }

        private void AddMemberToConference(DataRow dr, ref bool bHasError)
        {
            // A null row is skipped without setting bHasError.
            if (dr == null)
                return;

            // Only Personal contacts can join; any other type is logged and flagged as an error.
            if ((int)dr["Contact_Type"] != (int)CEnum.CAContactType.Personal)
            {
                LoggerIF.CDebugLog.writeInfo("[Main-Operation] Add Conference Member - Only allowed contact type is phone");
                bHasError = true;
                return;
            }

            CA.DataStructure.clsConferenceUser cfu = new CA.DataStructure.clsConferenceUser();
            // A contact on another server gets that server's type, PBX access code and IP, all
            // looked up by its association id. A contact on the user's own server uses the local
            // IP and keeps the member's default access code.
            if ((int)dr["PBXAssocId"] != CDataBuffer.OwnServerAscId)
            {
                cfu.ServerType = CDataStrucServerInfor.serverType.networkServer;
                cfu.PBXAccessCode = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXAccessCode((int)dr["PBXAssocId"]);
                cfu.ServerIP = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress((int)dr["PBXAssocId"]);
            }
            else
            {
                cfu.ServerIP = CDataBuffer.strIP;
            }

            if (CDataBuffer.boIsServerMode)
            {
                // In server mode the row's ServerID is used, and an empty one falls back to a
                // lookup by association id.
                cfu.ServerID = dr["ServerID"].ToString();
                if (string.IsNullOrEmpty(cfu.ServerID))
                {
                    cfu.ServerID = CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServerID((int)dr["PBXAssocId"]);
                }
            }

            // This compares the contact's PBXAssocId with OwnServerAscId.
            cfu.IsOwnServer = (int)dr["PBXAssocId"] == CDataBuffer.OwnServerAscId ? true : false;
            cfu.OfficePhone = dr["Phone_Office"].ToString();
            // Ext_Flag is compared as trimmed text, so a stored 1 matches whether it is held as a
            // number or a string. Flagged numbers go through the dial modifier; other numbers only
            // get the access code prefixed, for example access code "8" and office number "1234"
            // give "81234".
            if (dr["Ext_Flag"].ToString().Trim().Equals("1"))
            {
                cfu.OfficePhone = this.ConferencePhoneNumberModifier(cfu.OfficePhone, cfu.PBXAccessCode);
                cfu.ExtensionFlag = CA.DataStructure.clsUser.EXTFLAG.OTHER;
            }
            else
            {
                cfu.OfficePhone = cfu.PBXAccessCode.Trim() + dr["Phone_Office"].ToString();
            }
          
            // Mobile and home numbers use the same length rule as the flagged office number. An
            // empty number stays empty.
            cfu.MobilePhone = this.ConferencePhoneNumberModifier(dr["Phone_Mobile"].ToString(), cfu.PBXAccessCode);
            cfu.HomePhone = this.ConferencePhoneNumberModifier(dr["Phone_Home"].ToString(), cfu.PBXAccessCode);

            #region Begin Validation Check
            //To Check Whether Add New Own Cell Phone
            if (CDataBuffer.strExt.Trim().Equals(cfu.GetSelectedExt(false)))
            {
                bHasError = true;
                return;
            }

            //To Check Whether Phone Number Is exist in MULTIUSERINFO , if not enable phone number, cant added
            if (string.IsNullOrEmpty(cfu.GetSelectedExt(false)))
            {
                bHasError = true;
                return;
            }

            // A duplicate member is rejected. This and the other validation failures set the flag
            // without logging.
            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.IsMemberExist(cfu))
            {
                bHasError = true;
                return;
            }

            // With 30 members the contact is accepted, making 31; with 31 or more it is rejected.
            if (CDataBuffer.m_ConferenceData.ConferenceSettingData.TotalMember() >= 31)
            {
                bHasError = true;
                return;
            }
            #endregion End Validation Check



            // These fields are read with the grid-style ContactType name and the Tab_Group column,
            // so dr must carry both naming schemes.
            cfu.CAContactType = (CEnum.CAContactType)dr["ContactType"];
            cfu.ContactIndex = (int)dr["Tab_Group"];
            // The display name is "Last First". Example: last name "Tan" and empty first name give
            // "Tan ", trimmed to "Tan". Both empty give " ", which falls back to Contact_Name.
            cfu.DisplayName = dr["Last_Name"].ToString() + " " + dr["First_Name"].ToString();
            if (string.IsNullOrEmpty(cfu.DisplayName.Trim()))
            {
                cfu.DisplayName = dr["Contact_Name"].ToString();
            }
            cfu.DisplayName = cfu.DisplayName.Trim();

            CA.DataStructure.ConfSettingStruct eventArg = new CA.DataStructure.ConfSettingStruct();
            // The member is copied into the event argument and is not added to the conference
            // here; handlers of the ADDMEMBER event do that.
            eventArg.User.Copy(cfu);
            CDataBuffer.m_ConferenceData.TriggerOnConfSettingEvents(CA.DataStructure.ConfSettingStruct.EVENTTYPE.ADDMEMBER, eventArg);
        }

        private string ConferencePhoneNumberModifier(string strPhoneNo, string strPBXAccessCode)
        {
            // Null and empty numbers both return an empty string.
            if (string.IsNullOrEmpty(strPhoneNo))
                return string.Empty;

            // Numbers at least DMMinLength long are passed to the dial modifier unchanged by any
            // access code; shorter ones get the trimmed access code prefixed. For example, with a
            // minimum length of 5, "123" becomes the access code followed by "123".
            if (strPhoneNo.Length >= GlobalData.CGlobalDialModifier.GetInstance().DMMinLength())
            {
                return CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(strPhoneNo, string.Empty, false);
            }

            return strPBXAccessCode.Trim() + strPhoneNo;
        }

        public void m_singleton_NetworkSuccess(object sender, EventArgs<int> e)
        {
            // The event can arrive on a non-UI thread. BeginInvoke queues this same handler on the
            // UI thread and returns at once, so the work below always runs on the UI thread.
            if (this.InvokeRequired)
            {
                BeginInvoke(new NetworkEventHandler(m_singleton_NetworkSuccess), new object[] { sender, e });
                return;
            }

            // The server's status is recorded as ON even in acquisition mode; only the tab and
            // MyList refresh are skipped there.
            CA.DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(e.Value1, CDataStrucServerInfor.NetworkStatus.ON);

            if (!bIsAcq)
            {
                tab_MyList.EnableOrDisableTab(TabCategorize.Network, e.Value1, true);

                UpdateMyListNetworkStatus(e.Value1);
            }
        }

        private void UpdateMyListNetworkStatus(int ascId)
        {
            try
            {
                // The as-cast gives null if the cached data is not a DataTable; the later
                // Rows.Find then throws, the error is logged, and rows updated before that keep
                // their changes.
                System.Data.DataTable dtblNetwork = CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(ascId, CA.NetworkDataStorage.CstaAPICallType.CommonContactList) as System.Data.DataTable;
                string serverID = CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServerID(ascId);
                string spFilter = string.Format("{0}='{1}'", "ServerID", serverID);
                // Only MyList rows stored against this server's ServerID are refreshed.
                System.Data.DataRow[] matchedRows = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Select(spFilter);

                if (matchedRows.Length > 0)
                {
                    string strPBXName = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(ascId);

                    foreach (System.Data.DataRow drMyListRow in matchedRows)
                    {
                        // Find matches the office number against the network table's primary key.
                        // A match brings its status and association across and clears ExtFlag; no
                        // match sets ExtFlag to 1.
                        System.Data.DataRow drComRow = dtblNetwork.Rows.Find(drMyListRow["PhoneOffice"].ToString());
                        if (drComRow != null)
                        {
                            drMyListRow["ExtFlag"] = 0;
                            drMyListRow["ExtStatus"] = drComRow["ExtStatus"];
                            drMyListRow["FwdDND"] = drComRow["FwdDND"];
                            drMyListRow["CAStatus"] = drComRow["CAStatus"];
                            drMyListRow["AbsentMsg"] = drComRow["AbsentMsg"];
                            drMyListRow["PBXAssocId"] = ascId;
                            // Location is stored as a CCSSortableItem wrapping the PBX name, not
                            // as a plain string.
                            drMyListRow["Location"] = new CCSSortableItem(strPBXName);
                        }
                        else
                        {
                            drMyListRow["ExtFlag"] = 1;
                        }

                        // Accepting each row keeps these status refreshes from showing up as
                        // pending modifications of the MyList table.
                        drMyListRow.AcceptChanges();
                    }

                    CDataBuffer.MyListPhoneOfficeIndex = null;
                    // The index is built on PBXAssocId and PhoneOffice, so it is rebuilt after the
                    // association ids change. It is left as it was when no rows matched.
                    CDataBuffer.MyListPhoneOfficeIndex = new DataTableIndexer<System.Data.DataRow, int, string>(CDataBuffer.g_dsContactListInfo.Tables["MYList"], "PBXAssocId",
                        "PhoneOffice");
                }

                // The open contact is re-pointed to the new association id when it belongs to the
                // same server.
                if (currentContact != null && currentContact["ServerID"].ToString() == serverID)
                {
                    currentContact["PBXAssocId"] = ascId;
                    currentContact.AcceptChanges();
                }

                dtblNetwork = null;
                matchedRows = null;  
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - UpdateMyListNetworkStatus] {0}", ex.Message));
            }           
        }

        public void m_singleton_NetworkFail(object sender, EventArgs<int> e)
        {
            // On failure the user is logged out of that server and its cached data is cleared
            // before it is marked OFF and queued for a retry. Tabs are not changed here.
            CClientEngineClientIF.CALogout(e.Value1, false);
            CA.NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Clear(e.Value1);

            CA.DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(e.Value1, CDataStrucServerInfor.NetworkStatus.OFF);
            CA.Network_Reconnection.NetworkReconnection.m_singleton.Enqueue(e.Value1,
                CA.DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServer(e.Value1),
                CA.IBaseNetworkAcqAPI.Cmd.FailRetry);
        }

        /// <summary>
        /// Init the list group tab.
        /// </summary>
        public void InitMyListTab()
        {
            //Stop to continue process, when running in Acq mode
            if (bIsAcq)
            {
                // In acquisition mode the existing tabs are left untouched.
                return;
            }

            // Tabs are rebuilt from scratch, in a fixed order: MyList groups, then the own-server
            // tab, then other servers.
            tab_MyList.ClearList();

            if (CDataBuffer.dtblMYListTab != null)
            {
                // The sort is set on the table's DefaultView, so other users of that view also see
                // it ordered by Sequence.
                CDataBuffer.dtblMYListTab.DefaultView.Sort = "Sequence" + " ASC ";

                foreach (DataRowView drv in CDataBuffer.dtblMYListTab.DefaultView)
                {
                    tab_MyList.AddTab(drv["Group_Name"].ToString(), (int)drv["ID"], TabCategorize.MyList, true);
                }
            }

            tab_MyList.AddTab(CDataBuffer.OwnServerName, CDataBuffer.OwnServerAscId,
                TabCategorize.OwnServer, true);

            if (CDataBuffer.g_lstOtherCAServersInfoList != null)
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo item in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    // The own server is skipped here because its tab was added just above. Hidden
                    // servers get no tab, and a shown server's tab is enabled only while its
                    // status is ON.
                    if (item.AscId != CDataBuffer.OwnServerAscId)
                    {
                        if (item.bIsShow == true)
                        {
                            bool bIsNetworkUp = item.Status == CDataStrucServerInfor.NetworkStatus.ON;

                            tab_MyList.AddTab(item.CAServerName, item.AscId, TabCategorize.Network, bIsNetworkUp);
                        }
                    }
                }
            }
            // Layout is refreshed once after all tabs are added.
            tab_MyList.UpdateControls();
            tab_MyList.SpecialFunctionButton.Enabled = true;

            //------------------------
            //Tooltip
            //------------------------
            CCustomToolTip.AttachToolTips(tab_MyList.SpecialFunctionButton,
                CConstant.GetInstance.CB_CUSTOMIZE);
        }

        /// <summary>
        /// Mylist tab -> Customize.
        /// </summary>
        private void tab_MyList_SpecialFunctionButton_Clicked(object sender, EventArgs e)
        {
            DialogResult resDlg = DialogResult.None;
            // The active tab is captured before the dialog opens, because InitMyListTab clears the
            // tabs and the selection has to be restored afterwards.
            TabProperties currentTab = tab_MyList.ActiveTab;
            if (Fm_ContactGroupCustomize == null || Fm_ContactGroupCustomize.IsDisposed)
            {
                Fm_ContactGroupCustomize = new CA.Contact.CContactListGroup(CA.Contact.Mode.MyListTab);
            }
            // ShowDialog blocks until the dialog closes; the outcome is then read from
            // m_dlgResult.
            Fm_ContactGroupCustomize.ShowDialog();
            resDlg = Fm_ContactGroupCustomize.m_dlgResult;

            if (resDlg == DialogResult.OK)
            {
                InitMyListTab();

                // Clear the mylist table, while Tab be deleted.
                if (CA.Contact.CustomizeGroupCtrl.m_singleton.bIsDelete == true)
                {
                    CA.Contact.CustomizeGroupCtrl.m_singleton.bIsDelete = false;

                    this.SetupMyListContactToMasterTable();
                    SupervisorCount();
                }

                //Restore the previous selected tab
                tab_MyList.RestorePreviousSelection(currentTab);
            }

            if (Fm_ContactGroupCustomize != null)
            {
                // The dialog is disposed and cleared on every path, so each click builds a fresh
                // one.
                Fm_ContactGroupCustomize.Dispose();
                Fm_ContactGroupCustomize = null;
            }
        }
   
        /// <summary>
        /// To update all contactlist width to the last update value
        /// </summary>
        private void UpdateColumnWidth()
        {
            // Widths go into the first row of the login-info table, which must already have at
            // least one row.
            if (!bIsAcq)
            {
                CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"] = GetContactListColWidth("Contact");
                CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"] = GetContactListColWidth("PhoneOffice");
                CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"] = GetContactListColWidth("Location");
                CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"] = GetContactListColWidth("PhoneMobile");
                CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"] = GetContactListColWidth("PhoneHome");
                CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"] = GetContactListColWidth("PhoneSecretary");
                CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"] = GetContactListColWidth("Email");
                CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"] = GetContactListColWidth("EmailToSMS");
            }
        }

        private void tab_MyList_Tab_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Widths are saved before the grid is unbound, so the user's column sizes carry
                // across tab switches.
                UpdateColumnWidth();
                this.dgvContactList.ClearSelection();
                selectedRow = -1;
                TabProperties tabProperties = tab_MyList.ActiveTab;
                // Sort direction and column are read before the data source is cleared, so the
                // same sort can be reapplied to the new table below.
                ListSortDirection timelistSortDirection = ContactListSortDirection();
                string strSortColumn = SortColumn;


                // The flag stays true while the source is swapped and is reset after binding
                // resumes.
                this.dgvContactList.bIsDataSourceChanged = true;
                CurrencyManager currencyManager = (CurrencyManager)(this.BindingContext[this.dgvContactList.DataSource]);
                // Binding on the old source is suspended and the scroll bars are hidden while the
                // table is replaced. If anything throws after this, the catch only logs, so
                // binding stays suspended and the scroll bars stay hidden.
                currencyManager.SuspendBinding();
                this.dgvContactList.DataSource = null;
                this.dgvContactList.ScrollBars = ScrollBars.None;

                UpdateContactListGroup();

                InitContactListComboBox();

                RestoreContactListGroup();

                if (CDataBuffer.g_dsContactListInfo.Tables.Contains("Network"))
                {
                    // The network table is emptied on every switch; for a network tab it is filled
                    // again below for the chosen server.
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Clear();
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].Dispose();
                }

                DataTable dtblSource = null;
                switch (tabProperties.TabType)
                {
                    case TabCategorize.MyList:
                        dtblSource = CDataBuffer.g_dsContactListInfo.Tables["MYList"];
                        break;

                    case TabCategorize.Network:
                        CDataBuffer.AddLocation("Network");
                        this.BindNetworkDataTable(tabProperties.Index);
                        dtblSource = CDataBuffer.g_dsContactListInfo.Tables["Network"];
                        break;

                    case TabCategorize.OwnServer:
                        dtblSource = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                        break;
                }
                // Forces a full blocking garbage collection on the UI thread before the new table
                // is bound.
                GC.Collect();
                this.dgvContactList.DataSource = dtblSource;
                this.dgvContactList.Focus();
                // A sort column name not found in the new table gives a null column, which makes
                // Sort throw into the catch below.
                this.dgvContactList.Sort(this.dgvContactList.Columns[strSortColumn], timelistSortDirection);
                this.dgvContactList.ScrollBars = ScrollBars.Both;
                currencyManager.ResumeBinding();
                currencyManager = null;
                strSortColumn = null;

                this.dgvContactList.bIsDataSourceChanged = false;

                UpdateFilteredContactListView();

                // The first row is selected and made current; an empty list instead disables the
                // communication buttons.
                if (this.dgvContactList.Rows.Count > 0)
                {
                    this.dgvContactList.Rows[0].Selected = true;
                    this.dgvContactList.CurrentCell = this.dgvContactList.Rows[0].Cells["Contact"];
                }
                else
                {
                    SetOperationButton(CEnum.CAOperationButtonOperation.CL_COMMUNICATION_BTN, false);
                }

                dtblSource = null;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - tab_MyList_Tab_Clicked] {0}", ex.Message));
            }
        }

        private void tab_MyList_Tab_DragDropEvent(object sender, DragEventArgs e)
        {
            try
            {
                // Only drops that carry an ArrayList are handled; other payloads are ignored.
                if (e.Data.GetDataPresent(typeof(ArrayList)))
                {
                    ArrayList arContactList = e.Data.GetData(typeof(ArrayList)) as ArrayList;
                    // The drop target's Tag must be a boxed int; it is mapped to a tab index, and
                    // the active tab's type is passed as the source category.
                    int iDestinationIndex = (int)((sender as Button).Tag);
                    AddContactToMyList(tab_MyList.GetTabIndex(iDestinationIndex), arContactList, tab_MyList.ActiveTab.TabType);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - tab_MyList_Tab_DragDropEvent] {0}", ex.Message));
                
            }
        }

        private bool AddContactToMyList(int destinationIndex, DataTable item)
        {
            // Replaces the whole content of the destination tab with the given rows and returns
            // the database update's result. Null input or no MyList buffer returns false before
            // anything is changed.
            bool bSucceed = false;

            try
            {
                if (item == null)
                {
                    return false;
                }

                if (CDataBuffer.dtblMyList == null)
                {
                    return false;
                }

                DataRow newMyListContact = null;
                //To clear the mylist table data first.
                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Clear();

                //To delete the same contact in the destination tab.
                if (ContactChanged != null)
                {
                    // With subscribers present, the destination tab's rows are copied into a clone
                    // and reported as deleted. The filter compares Tab_Group with the index as
                    // quoted text.
                    StringBuilder newFilter = new StringBuilder();

                    newFilter.Append("Tab_Group = '");
                    newFilter.Append(destinationIndex + "'");
                    DataRow[] drRows = CDataBuffer.dtblMyList.Select(newFilter.ToString(), null);

                    if (drRows != null && drRows.Length > 0)
                    {
                        DataTable dtResult = CDataBuffer.dtblMyList.Clone();
                        foreach (DataRow dr in drRows)
                        {
                            dtResult.ImportRow(dr);
                        }
                        ContactChanged(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MyList, new EventArgs<DataRowAction, DataTable>(DataRowAction.Delete, dtResult));
                        dtResult = null;
                        drRows = null;
                    }
                }

                // Delete contact in MyList tab by _dbIndex
                CA.DataBase.CCmdManager.ClearTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", destinationIndex);

                //Add contact to MyList Tab.
                DataTable dtblCacheData = CDataBuffer.dtblMyList.Clone();
                // Each input row becomes a new MyList row with its fields copied one by one and
                // Tab_Group set to the destination tab.
                foreach (DataRow drContact in item.Rows)
                {
                    newMyListContact = CDataBuffer.dtblMyList.NewRow();
                    newMyListContact.BeginEdit();

                    string phoneOffice = drContact["Phone_Office"].ToString();
                    newMyListContact["Contact_Name"] = drContact["Contact_Name"];
                    newMyListContact["Last_Name"] = drContact["Last_Name"];
                    newMyListContact["First_Name"] = drContact["First_Name"];
                    newMyListContact["Contact_Type"] = drContact["Contact_Type"];
                    newMyListContact["Door_No"] = drContact["Door_No"];
                    newMyListContact["Sensor_No"] = drContact["Sensor_No"];
                    newMyListContact["Phone_Home"] = drContact["Phone_Home"];
                    newMyListContact["Phone_Mobile"] = drContact["Phone_Mobile"];
                    newMyListContact["Phone_Office"] = phoneOffice;
                    newMyListContact["Phone_Scrty"] = drContact["Phone_Scrty"];
                    newMyListContact["Voice_Mail"] = drContact["Voice_Mail"];
                    newMyListContact["IsCentralizedVM"] = drContact["IsCentralizedVM"];
                    newMyListContact["IsManualKeyInVM"] = drContact["IsManualKeyInVM"];
                    newMyListContact["Email"] = drContact["Email"];
                    newMyListContact["Email_To_SMS"] = drContact["Email_To_SMS"];
                    newMyListContact["Company_Name"] = drContact["Company_Name"];
                    newMyListContact["Department"] = drContact["Department"];
                    newMyListContact["Section"] = drContact["Section"];
                    newMyListContact["Address"] = drContact["Address"];
                    newMyListContact["PostCode"] = drContact["PostCode"];
                    newMyListContact["FAX"] = drContact["FAX"];
                    newMyListContact["Image_URL"] = drContact["Image_URL"];
                    newMyListContact["Ring_URL"] = drContact["Ring_URL"];
                    newMyListContact["st_URL"] = drContact["st_URL"];
                    newMyListContact["nd_URL"] = drContact["nd_URL"];
                    newMyListContact["th_URL"] = drContact["th_URL"];
                    newMyListContact["Memo"] = drContact["Memo"];
                    newMyListContact["Tab_Group"] = destinationIndex;

                    // PBX Phone, Networking.
                    string strContactType = drContact["Contact_Type"].ToString();
                    string strOldServerId = drContact["ServerID"].ToString();
                    // The stored ServerID falls back to the own server id when it is empty, or
                    // when it is another server's id and the row is type "0" with an office number
                    // long enough for the dial-modifier check. For example, type "1" with a
                    // foreign id keeps that id.
                    strOldServerId = string.IsNullOrEmpty(strOldServerId)
                        || ((strOldServerId != CDataBuffer.OwnServerId) && (CA.DataAccess.clsNetworkOperationData.m_singleton.IsExceedsDMMinDigit(phoneOffice))
                        && strContactType == "0") ? CDataBuffer.OwnServerId : strOldServerId;

                    int intServerAscId = CA.DataAccess.clsNetworkOperationData.m_singleton.GetImportedNetworkAscId(strOldServerId);
                    //1. My PBX Phone
                    if (strOldServerId.Equals(CDataBuffer.OwnServerId))
                    {
                        // Own-server numbers outside the extension-group dictionary are flagged
                        // with Ext_Flag 1 and get no live status. Members are flagged 0 and get
                        // their four status fields from ContactStatusCtrl.
                        if(!(GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(phoneOffice)))
                        {   
                            newMyListContact["Ext_Flag"] = 1;
                        }
                        else
                        {
                            newMyListContact["Ext_Flag"] = 0;
                            newMyListContact["CAStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetCALoginStatus(phoneOffice);
                            newMyListContact["AbsentMsg"] = CA.Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(phoneOffice);
                            newMyListContact["ExtStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(phoneOffice);
                            newMyListContact["FwdDND"] = CA.Common.ContactStatusCtrl.m_singleton.GetFwdDNDStatus(phoneOffice);
                        }
                        newMyListContact["PBXAssocId"] = CDataBuffer.OwnServerAscId;
                    }
                    else//2. Common Phone(Networking) or Own Server(static server, PBX integration)
                    {
                        // Other servers are never flagged, and their association id comes from the
                        // imported-network lookup. That lookup also runs for own-server rows, but
                        // its value is not used there.
                        newMyListContact["Ext_Flag"] = 0;
                        //3. copy PBX assoication id, no matter empty or null
                        newMyListContact["PBXAssocId"] = intServerAscId;
                    }

                    //4.more... copy ServerId, no matter empty or null always do that.
                    newMyListContact["ServerID"] = strOldServerId;

                    //5. copy Contact_Group ID, as all of Contact_Group not store in this origin tab_group MyList then don't care :(
                    newMyListContact["Contact_Group"] = string.IsNullOrEmpty(drContact["Contact_Group"].ToString()) ? 0 : drContact["Contact_Group"];
                    newMyListContact["BIsReqRequired"] = false;

                    CDataBuffer.dtblMyList.Rows.Add(newMyListContact);

                    // The row is also copied into the cache table, which is what ContactChanged
                    // subscribers receive instead of the buffer rows.
                    dtblCacheData.ImportRow(newMyListContact);

                    newMyListContact.EndEdit();
                    newMyListContact = null;
                }
                
                // The method's result is the database update's return value.
                bSucceed = CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);

                if (ContactChanged != null)
                {
                    // The Add notification is raised whether or not the update succeeded.
                    ContactChanged(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.MyList, new EventArgs<DataRowAction, DataTable>(DataRowAction.Add, dtblCacheData));
                }
                dtblCacheData = null;
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[CScreen -AddContactToMyList] - Exception: {0}", e.Message));
            }

            return bSucceed;
        }

        /// <summary>
        /// Static, so one subscriber list is shared by every CScreen. It is raised with MyList
        /// Delete and Add notifications that carry copied tables.
        /// </summary>
        internal static event EventHandler<EventArgs<DataRowAction, DataTable>> ContactChanged = null;
    }
}
