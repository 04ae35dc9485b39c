/*
 * Builds the shared contact tables in CDataBuffer.g_dsContactListInfo from personal contacts,
 * server common contacts, speed dials and the MyList loader, and lays out the contact grid's
 * columns whenever the grid is rebound. InitContactMasterTable clears "Main", reloads it in a
 * fixed order (personal, common, MyList), then rebinds the grid by setting DataSource to null and
 * back to the table; that rebind raises dgvContactList_DataSourceChanged, which sets widths,
 * visibility and headers. bIsUpdateRowState is cleared for the whole rebuild and set again only
 * when it finishes without an exception. Live extension status (phone, forward/DND, absent
 * message, CA login, ICD) comes from the ContactStatusCtrl singleton. That status is filled only
 * outside supervisor mode and only for rows whose Ext_Flag is 0. The rest are small UI handlers:
 * grid icon and status callbacks, sorting, menu hiding, the missed-calls button painter and the
 * voicemail blink timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using CA.DataAccess;
using CA.Login;

#region CA Named Space
namespace CA.Main
{
    #region CScreen: Main CA Form for receiving all event handling and calling other interface
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        #region Main: Contact Methods
        #region Assign Common Contact
        /// <summary>
        /// Copies a server user profile into an existing row. Each field is written only when its
        /// bl flag is set, and otherwise it is reset to an empty string. The exception is
        /// contactName, which is left as it was when its flag is false. The flags for first and
        /// last name are stored in the row as well. The row is committed at the end, so these edits
        /// do not remain as pending changes.
        /// </summary>
        private void AssignCommonContactInfo(DataRow dr, CDataStrucServerInfor.GetCAServerUserProfile ComContactList, int ascId)
        {
            if (ComContactList.blcontactName)
                dr["contactName"] = ComContactList.contactName;
            if (ComContactList.blemailAddress)
                dr["emailAddress"] = ComContactList.emailAddress;
            else
                dr["emailAddress"] = string.Empty;
            // The flag is stored beside the value, so later code can tell a real empty first name
            // from one the server did not send.
            dr["blfirstName"] = ComContactList.blfirstName;
            if (ComContactList.blfirstName)
                dr["firstName"] = ComContactList.firstName;
            else
                dr["firstName"] = string.Empty;
            dr["bllastName"] = ComContactList.bllastName;
            if (ComContactList.bllastName)
                dr["lastName"] = ComContactList.lastName;
            else
                dr["lastName"] = string.Empty;
            if (ComContactList.blphoneHome)
                dr["phoneHome"] = ComContactList.phoneHome;
            else
                dr["phoneHome"] = string.Empty;
            if (ComContactList.blphoneMobile)
                dr["phoneMobile"] = ComContactList.phoneMobile;
            else
                dr["phoneMobile"] = string.Empty;
            if (ComContactList.blphoneSecretary)
                dr["phoneSecretary"] = ComContactList.phoneSecretary;
            else
                dr["phoneSecretary"] = string.Empty;
            if (ComContactList.blurl1st)
                dr["url1st"] = ComContactList.url1st;
            else
                dr["url1st"] = string.Empty;
            if (ComContactList.blurl2nd)
                dr["url2nd"] = ComContactList.url2nd;
            else
                dr["url2nd"] = string.Empty;
            if (ComContactList.blurl3rd)
                dr["url3rd"] = ComContactList.url3rd;
            else
                dr["url3rd"] = string.Empty;
            if (ComContactList.blimageFileName)
                dr["imageFileName"] = ComContactList.imageFileName;
            else
                dr["imageFileName"] = string.Empty;
            if (ComContactList.blringFileName)
                dr["ringFileName"] = ComContactList.ringFileName;
            else
                dr["ringFileName"] = string.Empty;
            if (ComContactList.blEmailToSMS)
                dr["emailToSMS"] = ComContactList.EmailToSMS;
            else
                dr["emailToSMS"] = string.Empty;
            // GetDisplayName receives this row after the name and contact fields above have been
            // written, so the display name reflects the new values. Rows whose ascId matches the
            // own server keep their current DisplayName.
            if (ascId != CDataBuffer.OwnServerAscId)
                dr["DisplayName"] = GetDisplayName(dr, CEnum.CAContactType.Common);
            // A missing vmNo falls back to 1. The common-contact loader subtracts 1 to get a
            // server voicemail index, so 1 maps to index 0.
            if (ComContactList.blvmNo)
                dr["vmNo"] = ComContactList.vmNo;
            else
                dr["vmNo"] = 1;
            // AcceptChanges sets the row state to Unchanged, so these assignments are not reported
            // later as modifications of the row.
            dr.AcceptChanges();
        }
        #endregion

        #region Speed Dial
        /// <summary>
        /// Appends one "Main" row per named speed-dial entry. Entries with a null or empty
        /// speedDialName are skipped. Existing rows are removed first only when the argument is the
        /// same list object as CDataBuffer.lstSystemSpeedDial; this is a reference comparison, so
        /// any other list is simply added on top. Exceptions are logged and not rethrown, and rows
        /// added before the failure stay in the table.
        /// </summary>
        public void SetupSpeedDialToMasterTable(List<CDataStructGetListMember.SystemSpeedDial> dbSpeedDial)
        {
            try
            {
                if (dbSpeedDial != null)
                {
                    CDataBuffer.AddLocation("Main");
                    DataTable dt = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                    if (dbSpeedDial == CDataBuffer.lstSystemSpeedDial)
                    {
                        // The filter matches rows whose SpeedDialType equals 0. That column is
                        // written from tenantNo further down.
                        DataRow[] rows = dt.Select("SpeedDialType=0");
                        if (rows.Length > 0)
                        {
                            foreach (DataRow dr in rows)
                            { dr.Delete(); }

                            // Delete only marks the rows as Deleted. AcceptChanges on the table is
                            // what removes them from Rows before the new entries are added.
                            dt.AcceptChanges();
                        }
                    }

                    foreach (CDataStructGetListMember.SystemSpeedDial list in dbSpeedDial)
                    {
                        if (!string.IsNullOrEmpty(list.speedDialName))
                        {
                            DataRow dr = dt.NewRow();
                            // The serial number is zero-padded to at least three digits: 7 becomes
                            // "007", 42 becomes "042" and 1234 stays "1234".
                            dr["contactID"] = string.Format("{0:000}", list.serialNumber);
                            dr["PhoneOffice"] = list.registeredDigits;
                            // Speed dials are given a fixed idle, offline state because they are
                            // not looked up in ContactStatusCtrl like extension rows.
                            dr["ExtStatus"] = CDataStrucMain.LineStatus.OnHook; // idle
                            dr["CAStatus"] = CDataStrucMain.ExtensionStatus.Offline;
                            dr["ExtFlag"] = 1;
                            dr["FwdDND"] = string.Empty;
                            dr["Status"] = string.Empty;
                            dr["ContactGroup"] = CEnum.CAContactType.SpeedDial.ToString();
                            dr["ContactType"] = CEnum.CAContactType.SpeedDial;
                            dr["DisplayName"] = list.speedDialName;
                            // Contact holds a CCSSortableItem built from the display name, as the
                            // personal and common loaders do; sortContactList sorts on this
                            // column.
                            dr["Contact"] = new CCSSortableItem(dr["DisplayName"]);
                            dr["SpeedDialType"] = list.tenantNo.ToString();
                            dr["PhoneType"] = 0;
                            dt.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {// Write debug log
                LoggerIF.CErrorLog.writeError("[CScreen][SetupSpeedDialToMasterTable] Error: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Contact Data Grid View
        /// <summary>
        /// Runs on every rebind. InitContactMasterTable sets DataSource to null first, so the
        /// handler also runs once with null and returns at once; the layout work happens on the
        /// second call. The columns addressed by name must exist in the bound table.
        /// </summary>
        private void dgvContactList_DataSourceChanged(object sender, EventArgs e)
        {
            if (dgvContactList.DataSource == null) { return; }

            #region  Set Min Column Width + Initialize Column Info
            // The minimum width for text columns is the pixel width of "WWW" in Arial 9 plus one
            // pixel. For example, a measured 29.3 gives Ceiling 30 and then 31.
            Graphics graphics = dgvContactList.ContactGridView.CreateGraphics();
            Font font = new Font("Arial", 9.0f, System.Drawing.FontStyle.Regular);
            double measureString = graphics.MeasureString("WWW", font).Width;
            int startWidth = (int)(Math.Ceiling(measureString)) + 1;// 3 characters
            graphics.Dispose();
            graphics = null;

            // Icon column
            dgvContactList.Columns["AbsentMsgIcon"].Width = 30;
            dgvContactList.Columns["AbsentMsgIcon"].HeaderText = string.Empty;
            dgvContactList.Columns["AbsentMsgIcon"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["AbsentMsgIcon"].Frozen = true;
            dgvContactList.Columns["AbsentMsgIcon"].Resizable = DataGridViewTriState.False;
            dgvContactList.Columns["LoginLogoutList"].Width = 25;
            dgvContactList.Columns["LoginLogoutList"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["LoginLogoutList"].HeaderText = string.Empty;
            dgvContactList.Columns["LoginLogoutList"].Frozen = true;
            dgvContactList.Columns["LoginLogoutList"].Resizable = DataGridViewTriState.False;
            // The login/logout column is shown only while the ICD display checkbox is ticked.
            dgvContactList.Columns["LoginLogoutList"].Visible = chkbox_ICDDisplay.Checked;
            dgvContactList.Columns["Status"].Width = 35;
            dgvContactList.Columns["Status"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["Status"].HeaderText = string.Empty;
            dgvContactList.Columns["Status"].Frozen = true;
            dgvContactList.Columns["Status"].Resizable = DataGridViewTriState.False;
            // hide table columns
            dgvContactList.Columns["ExtStatus"].Visible = false;
            dgvContactList.Columns["DisplayName"].Visible = false;
            dgvContactList.Columns["contactID"].Visible = false;
            dgvContactList.Columns["ExtFlag"].Visible = false;
            dgvContactList.Columns["AbsentMsg"].Visible = false;
            dgvContactList.Columns["FwdDND"].Visible = false;
            dgvContactList.Columns["CAStatus"].Visible = false;
            dgvContactList.Columns["PhoneOffice"].Visible = false;
            dgvContactList.Columns["ICDStatus"].Visible = false;
            dgvContactList.Columns["ContactGroup"].Visible = false;
            dgvContactList.Columns["ContactType"].Visible = false;
            dgvContactList.Columns["IsICDGroup"].Visible = false;
            dgvContactList.Columns["ICDGroupExt"].Visible = false;
            dgvContactList.Columns["SpeedDialType"].Visible = false;
            dgvContactList.Columns["PhoneType"].Visible = false;
            // Stored widths come from the first row of the login info table. A column's width,
            // minimum and visibility are applied only when its stored value is non-empty;
            // DBNull.ToString() gives an empty string, so a null width leaves that column
            // untouched.
            if (CDataBuffer.dtblLoginInfo != null)
            {
                // table fields width & min width
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"].ToString()))
                {
                    // The cast unboxes, so the stored width must be a boxed int.
                    dgvContactList.Columns["Contact"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["ContactColWidth"];
                    dgvContactList.Columns["Contact"].MinimumWidth = startWidth;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneOffice"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneOfficeColWidth"];
                    dgvContactList.Columns["PhoneOffice"].MinimumWidth = startWidth;
                    // PhoneOffice was hidden above; here it is shown again only when its header
                    // menu item is checked. This line must therefore stay after the hiding block.
                    dgvContactList.Columns["PhoneOffice"].Visible = HdrOfficeToolStripMenuItem.Checked;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"].ToString()))
                {
                    dgvContactList.Columns["Location"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["LocationColWidth"];
                    dgvContactList.Columns["Location"].MinimumWidth = startWidth;
                    dgvContactList.Columns["Location"].Visible = HdrPBXCodeToolStripMenuItem.Checked;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneMobile"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneMobileColWidth"];
                    dgvContactList.Columns["PhoneMobile"].MinimumWidth = startWidth;
                    dgvContactList.Columns["PhoneMobile"].Visible = HdrMobileToolStripMenuItem.Checked;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneHome"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneHomeColWidth"];
                    dgvContactList.Columns["PhoneHome"].MinimumWidth = startWidth;
                    dgvContactList.Columns["PhoneHome"].Visible = HdrHomeToolStripMenuItem.Checked;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"].ToString()))
                {
                    dgvContactList.Columns["PhoneSecretary"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["PhoneSecretaryColWidth"];
                    dgvContactList.Columns["PhoneSecretary"].MinimumWidth = startWidth;
                    dgvContactList.Columns["PhoneSecretary"].Visible = HdrSecretaryToolStripMenuItem.Checked;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"].ToString()))
                {
                    dgvContactList.Columns["Email"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailColWidth"];
                    dgvContactList.Columns["Email"].MinimumWidth = startWidth;
                    dgvContactList.Columns["Email"].Visible = HdrEmailToolStripMenuItem.Checked;
                }
                if (!string.IsNullOrEmpty(CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"].ToString()))
                {
                    dgvContactList.Columns["EmailToSMS"].Width = (int)CDataBuffer.dtblLoginInfo.Rows[0]["EmailToSMSColWidth"];
                    dgvContactList.Columns["EmailToSMS"].MinimumWidth = startWidth;
                    dgvContactList.Columns["EmailToSMS"].Visible = HdrEmailToSMSToolStripMenuItem.Checked;
                }
            }
            // Door and Sensor are filled by the personal loader but are never displayed in this
            // grid.
            dgvContactList.Columns["Door"].Visible = false;
            dgvContactList.Columns["Sensor"].Visible = false;
            // The Dummy column starts at its smallest width (zero is raised to it, as on Windows)
            // and fills the leftover space, so the real columns keep their stored widths.
            dgvContactList.Columns["Dummy"].Width = dgvContactList.Columns["Dummy"].MinimumWidth;
            dgvContactList.Columns["Dummy"].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvContactList.Columns["Dummy"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvContactList.Columns["Dummy"].HeaderText = string.Empty;

            dgvContactList.Columns["PBXAssocId"].Visible = false;
            dgvContactList.Columns["TabGroupIndex"].Visible = false;
            dgvContactList.Columns["ServerID"].Visible = false;

            // column name setting
            dgvContactList.Columns["Contact"].HeaderText = CConstant.GetInstance.CA_CONTACTNAME;
            dgvContactList.Columns["PhoneOffice"].HeaderText = CConstant.GetInstance.CA_HDRPHONEOFFICE;
            dgvContactList.Columns["Location"].HeaderText = CConstant.GetInstance.CA_HDRLOCATION;
            dgvContactList.Columns["PhoneMobile"].HeaderText = CConstant.GetInstance.CA_HDRPHONEMOBILE;
            dgvContactList.Columns["PhoneHome"].HeaderText = CConstant.GetInstance.CA_HDRPHONEHOME;
            dgvContactList.Columns["PhoneSecretary"].HeaderText = CConstant.GetInstance.CA_HDRPHONESECRETARY;
            dgvContactList.Columns["Email"].HeaderText = CConstant.GetInstance.CA_HDREMAIL;
            dgvContactList.Columns["EmailToSMS"].HeaderText = CConstant.GetInstance.CA_HDREMAILTOSMS;
            dgvContactList.Columns["Dummy"].HeaderText = string.Empty;
            dgvContactList.Columns["VoiceMail"].HeaderText = string.Empty;
            dgvContactList.Columns["VoiceMail"].Visible = false;
            dgvContactList.Columns["IsCentralizedVM"].HeaderText = string.Empty;
            dgvContactList.Columns["IsCentralizedVM"].Visible = false;
            dgvContactList.Columns["IsManualKeyInVM"].HeaderText = string.Empty;
            dgvContactList.Columns["IsManualKeyInVM"].Visible = false;

            // Font: the grid keeps its own copy, as it draws with it after this font is disposed.
            dgvContactList.ContactGridView.DefaultCellStyle.Font = (Font)font.Clone();
            font.Dispose();
            font = null;
            #endregion
        }
        #endregion

        #region Setup Common Contact
        /// <summary>
        /// Appends one row per server common contact to the named table. Nothing happens when the
        /// source table is null or the name is empty. Each row gets the own server's PBX name as
        /// Location and the office number as contactID. Because the loop is inside a single try, an
        /// exception on one row stops the remaining rows; it is logged, and rows already added stay
        /// in the table.
        /// </summary>
        public void SetupCommonContactToMasterTable(DataTable dtCommContact, string strTableName)
        {
            try
            {
                if (dtCommContact != null && !string.IsNullOrEmpty(strTableName))
                {
                    CDataBuffer.AddLocation(strTableName);
                    DataTable contactMasterTable = CDataBuffer.g_dsContactListInfo.Tables[strTableName];
                    DataRow dr;
                    // Looked up once, outside the loop, because every common contact here is
                    // placed under the own server.
                    string serviceName = clsNetworkOperationData.m_singleton.GetPBXName(CDataBuffer.OwnServerAscId);

                    foreach (DataRow detail in dtCommContact.Rows)
                    {
                        dr = contactMasterTable.NewRow();
                        #region Contact Group
                        dr["DisplayName"] = GetDisplayName(detail, CEnum.CAContactType.Common);
                        dr["Contact"] = new CCSSortableItem(dr["DisplayName"]);//C1String SortCode
                        // For common contacts the group is the department number, not a named
                        // group.
                        dr["ContactGroup"] = detail["nwkDepartmentNo"];
                        #endregion

                        #region Common Contact
                        dr["PhoneOffice"] = detail["phoneOffice"];
                        // The office number doubles as the identifier for common contacts.
                        dr["contactID"] = detail["phoneOffice"];
                        dr["ExtFlag"] = detail["Ext_Flag"];
                        dr["PhoneType"] = 0;
                        dr["PhoneMobile"] = detail["phoneMobile"];
                        dr["PhoneHome"] = detail["phoneHome"];
                        dr["PhoneSecretary"] = detail["phoneSecretary"];
                        dr["Email"] = new CCSSortableItem(detail["emailAddress"]);
                        dr["EmailToSMS"] = new CCSSortableItem(detail["emailToSMS"]);
                        dr["Location"] = new CCSSortableItem(serviceName);
                        // Outside supervisor mode, internal extensions (Ext_Flag 0) get their live
                        // state, keyed by the office number. Other rows leave these status columns
                        // unset. Ext_Flag must be stored as an int for the unboxing cast.
                        if ((CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor) && ((int)detail["Ext_Flag"] == 0))
                        {
                            dr["ExtStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(dr["PhoneOffice"].ToString());
                            dr["FwdDND"] = CA.Common.ContactStatusCtrl.m_singleton.GetFwdDNDStatus(dr["PhoneOffice"].ToString());
                            dr["AbsentMsg"] = CA.Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(dr["PhoneOffice"].ToString());
                            dr["CAStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetCALoginStatus(dr["PhoneOffice"].ToString());
                            dr["IsICDGroup"] = ICDGroupMemberUpdate(dr["PhoneOffice"].ToString());
                            dr["ICDStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(dr["PhoneOffice"].ToString());
                            dr["ICDGroupExt"] = GetICDGroupExtension(dr["PhoneOffice"].ToString());
                        }
                        dr["ContactType"] = CEnum.CAContactType.Common;
                        // Every common contact is tagged with association id 1. That id is passed
                        // to the voicemail lookup below and compared by
                        // UpdateContactMasterTableICDGroup.
                        dr["PBXAssocId"] = 1;
                        #region - Voice Mail -
                        // vmNo is 1-based here. For example, vmNo 9 gives index 8.
                        int vmIndex = (int)detail["vmNo"] - 1;// Common Contact always get vmNo[0 - 9]
                        // VoiceMail and IsCentralizedVM are set only when the server sent a vmNo
                        // and the lookup returns an entry; otherwise they keep the table defaults.
                        if ((bool)detail["blvmNo"])
                        {
                            CDataStrucServerInfor.ServerVMInfo vmInfo = CA.Common.clsContactListOperation.m_singleton.GetNetworkServerVMInfo((int)dr["PBXAssocId"], vmIndex);
                            if (vmInfo != null)
                            {
                                // The cell shows "number : name", for example "5000 : Sales".
                                dr["VoiceMail"] = string.Format("{0} : {1}", vmInfo.vmNumber, vmInfo.vmName);
                                // Only indexes 8 and 9 count as centralized: vmNo 9 gives index 8,
                                // which is true, and vmNo 1 gives index 0, which is false.
                                dr["IsCentralizedVM"] = (8 <= vmIndex && vmIndex < 10) ? true : false; // Common Contact Server VM 2, 3
                            }
                        }
                        #endregion
                        // Common contacts never carry a manually entered voicemail.
                        dr["IsManualKeyInVM"] = false;

                        // "contactID" use for searching -> not require sorting -> no need to save into sortingInfo
                        contactMasterTable.Rows.Add(dr);
                        dr = null;

                        #endregion
                    }
                }
            }
            catch
            (Exception ex)
            {
                // Write dubug log
                LoggerIF.CErrorLog.writeError("[CScreen][SetupCommonContactToMasterTable] Error: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Setup Personal Contact
        /// <summary>
        /// Appends every row of the personal contact table to "Main", copying phone numbers,
        /// voicemail fields, door and sensor straight from the source columns. Personal rows keep
        /// their own ContactID and their Contact_Type as PhoneType. Live status is filled under the
        /// same rule as common contacts: not supervisor mode and Ext_Flag 0. An exception stops the
        /// rest of the loop and is only logged.
        /// </summary>
        public void SetupPersonalContactToMasterTable(DataTable dtPersonalContact)
        {
            try
            { // Setup contact info to main contact table        
                if (dtPersonalContact != null)
                {
                    CDataBuffer.AddLocation("Main");
                    DataTable contactMasterTable = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                    DataRow dr;
                    // Personal contacts are also shown under the own server's PBX name.
                    string serviceName = clsNetworkOperationData.m_singleton.GetPBXName(CDataBuffer.OwnServerAscId);

                    foreach (DataRow detail in dtPersonalContact.Rows)
                    {
                        dr = contactMasterTable.NewRow();
                        #region Contact Group
                        dr["DisplayName"] = GetDisplayName(detail, CEnum.CAContactType.Personal);
                        dr["Contact"] = new CCSSortableItem(dr["DisplayName"]);//C1String SortCode
                        dr["ContactGroup"] = detail["Contact_Group"];
                        dr["ContactType"] = CEnum.CAContactType.Personal;
                        #endregion

                        #region Personal Contact - Found at: dtblContactList

                        dr["contactID"] = detail["ContactID"];
                        dr["ExtFlag"] = detail["Ext_Flag"];
                        dr["PhoneOffice"] = detail["Phone_Office"];
                        dr["PhoneType"] = detail["Contact_Type"];
                        dr["PhoneMobile"] = detail["Phone_Mobile"];
                        dr["PhoneHome"] = detail["Phone_Home"];
                        dr["PhoneSecretary"] = detail["Phone_Scrty"];
                        // Unlike common contacts, the voicemail text and flags are copied as
                        // stored, with no server lookup.
                        dr["VoiceMail"] = detail["Voice_Mail"];
                        dr["IsCentralizedVM"] = detail["IsCentralizedVM"];
                        dr["IsManualKeyInVM"] = detail["IsManualKeyInVM"];
                        dr["Email"] = new CCSSortableItem(detail["Email"]);
                        dr["EmailToSMS"] = new CCSSortableItem(detail["Email_To_SMS"]);
                        dr["Door"] = detail["Door_No"];
                        dr["Sensor"] = detail["Sensor_No"];

                        dr["Location"] = new CCSSortableItem(serviceName);
                        if ((CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor) && ((int)detail["Ext_Flag"] == 0))
                        {
                            dr["ExtStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetPhoneStatus(detail["Phone_Office"].ToString());
                            dr["CAStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetCALoginStatus(detail["Phone_Office"].ToString());
                            dr["FwdDND"] = CA.Common.ContactStatusCtrl.m_singleton.GetFwdDNDStatus(detail["Phone_Office"].ToString());
                            dr["AbsentMsg"] = CA.Common.ContactStatusCtrl.m_singleton.GetAbsentMessage(detail["Phone_Office"].ToString());
                            dr["IsICDGroup"] = ICDGroupMemberUpdate(detail["Phone_Office"].ToString());
                            dr["ICDStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(detail["Phone_Office"].ToString());
                            dr["ICDGroupExt"] = GetICDGroupExtension(dr["PhoneOffice"].ToString());
                        }
                        // Personal rows share association id 1 with common rows, so both are
                        // refreshed by UpdateContactMasterTableICDGroup when the own server id is
                        // 1.
                        dr["PBXAssocId"] = 1;

                        contactMasterTable.Rows.Add(dr);
                        dr = null;

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {// Write dubug log
                LoggerIF.CErrorLog.writeError("[CScreen][SetupPersonalContactToMasterTable] Error: " + ex.Message.ToString());
            }
        }

        #endregion

        #region Setup Whole Contact List into Master Table
        /// <summary>
        /// Rebuilds "Main" from scratch and rebinds the grid. If any step throws, the error is
        /// logged and bIsUpdateRowState stays false.
        /// </summary>
        public void InitContactMasterTable()
        {
            try
            {
                // Cleared for the whole rebuild and set again at the end.
                bIsUpdateRowState = false;// [Enhance 87437]
                if (CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                {
                    // Only "Main" is emptied here; other tables in the set keep their rows.
                    CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Clear();// Clear the content
                }
                // Personal contacts load first, then common contacts into "Main", then the MyList
                // setup. Rows are added in this order.
                this.SetupPersonalContactToMasterTable(CDataBuffer.dtblContactList);
                this.SetupCommonContactToMasterTable(CDataBuffer.g_dtServerComContactList, "Main");
                SetupMyListContactToMasterTable();

                if (dgvContactList.DataSource != null)
                {
                    // Setting DataSource to null and then to the table forces DataSourceChanged
                    // even when the same table object is already bound, so the column layout is
                    // reapplied. Tables other than "Main" and "MYList" are left bound as they are.
                    switch ((dgvContactList.DataSource as DataTable).TableName)
                    {
                        case "Main":// Update table
                            dgvContactList.DataSource = null;
                            dgvContactList.DataSource = CDataBuffer.g_dsContactListInfo.Tables["Main"];
                            break;

                        case "MYList":
                            dgvContactList.DataSource = null;
                            dgvContactList.DataSource = CDataBuffer.g_dsContactListInfo.Tables["MYList"];
                            break;
                    }
                }

                bIsUpdateRowState = true;// [Enhance 87437]
            }
            catch (Exception ex)
            {// Write debug log
                LoggerIF.CErrorLog.writeError("[CScreen][InitContactMasterTable] Error: " + ex.Message.ToString());
            }
        }
        #endregion

        #region [ My List Contact ]
        /// <summary>
        /// Reloads MyList contacts and reapplies the saved sort order. bIsUpdateRowState is set to
        /// true only when both steps succeed.
        /// </summary>
        private void CleanMasterTableImportFromMyList()
        {
            try
            {
                SetupMyListContactToMasterTable();
                RestoreDataGridViewSortingFromDB();
                bIsUpdateRowState = true;// [Enhance 87437]
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen][CleanMasterTableImportFromMyList]{0}", ex.Message.ToString()));
            }
        }
        #endregion

        #region [ Personal and SpeedDial ]
        /// <summary>
        /// Removes the rows whose ContactType equals 0 from "Main", reloads the personal table into
        /// it, and then restores the saved sorting. Removing first keeps a re-import from adding
        /// the same contacts twice.
        /// </summary>
        private void CleanMasterTableImportFromPersonalSpeedDial(bool bIsCpyPBX)
        {
            try
            {
                DataRow[] deleteRows = null;
                if (CDataBuffer.g_dsContactListInfo.Tables["Main"] != null)
                {
                    // delete personal and SD data in Main Contact table to avoid duplicate import
                    deleteRows = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select("ContactType = '0'");
                    // Select returned an array snapshot, so removing rows from the table inside
                    // this loop does not disturb the enumeration. Rows.Remove drops each row at
                    // once, unlike Delete, which would wait for AcceptChanges.
                    foreach (DataRow drow in deleteRows)
                    {
                        CDataBuffer.g_dsContactListInfo.Tables["Main"].Rows.Remove(drow);
                    }
                }
                SetupPersonalContactToMasterTable(CDataBuffer.dtblContactList);
                
                RestoreDataGridViewSortingFromDB();
                bIsUpdateRowState = true;// [Enhance 87437]
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][CleanMasterTableImportFromPersonal] Error: " + ex.Message.ToString());
            }
        }
        #endregion

        #region Set ICD Group Member
        /// <summary>
        /// Joins an extension's incoming group numbers into a comma-separated string. For example,
        /// ["201", "202"] first builds "201,202," and the trailing comma is then cut, giving
        /// "201,202". A null dictionary, a missing key or an empty list gives an empty string.
        /// </summary>
        public string GetICDGroupExtension(string strExtNumber)
        {
            string retGroupExt = string.Empty;
            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null
                && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(strExtNumber))
            {
                List<string> exts = GlobalData.CAcqInfo.IncomingGroupMemberDictionary[strExtNumber];
                foreach (string ext in exts)
                {
                    retGroupExt = retGroupExt + ext + ",";
                }
            }
            if (retGroupExt.EndsWith(","))
            {
                retGroupExt = retGroupExt.Remove(retGroupExt.Length - 1);
            }
            return retGroupExt;
        }

        /// <summary>
        /// Refreshes ICD membership for rows whose PBXAssocId equals the own server id. Member rows
        /// also get their group list and login status, and any recorded agent login state for that
        /// extension is replayed through ICDWrapUpLogoutValidation. Rows that are not members get
        /// IsICDGroup set but keep their previous ICDGroupExt and ICDStatus. An unknown table name
        /// or an empty name does nothing. There is no try block, so exceptions reach the caller.
        /// </summary>
        public void UpdateContactMasterTableICDGroup(string tableName)
        {
            if (!string.IsNullOrEmpty(tableName) && CDataBuffer.g_dsContactListInfo.Tables.Contains(tableName))
            {
                foreach (DataRow dr in CDataBuffer.g_dsContactListInfo.Tables[tableName].Rows)
                {
                    if ((int)dr["PBXAssocId"] == CDataBuffer.OwnServerAscId)
                    { // Only update for ICS Server only 
                        dr["IsICDGroup"] = ICDGroupMemberUpdate(dr["PhoneOffice"].ToString());
                        if (ICDGroupMemberUpdate(dr["PhoneOffice"].ToString()))
                        {
                            dr["ICDGroupExt"] = GetICDGroupExtension(dr["PhoneOffice"].ToString());
                            dr["ICDStatus"] = CA.Common.ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(dr["PhoneOffice"].ToString());
                            // Agent State Sequence. Refer to UpdateCollectionsOnLoginLogoutConfirmEvent()
                            if (CA.Common.ContactStatusCtrl.m_singleton.AgentLoginState != null)
                            {
                                // The whole agent state collection is scanned, but only the entry
                                // whose key equals this row's office number is acted on.
                                foreach (KeyValuePair<string, CDataStrucMain.AgentLoginStatus> aLogin in CA.Common.ContactStatusCtrl.m_singleton.AgentLoginState)
                                {
                                    if (dr["phoneOffice"].ToString().Equals(aLogin.Key)) // Handle current exts only
                                    {
                                        ICDWrapUpLogoutValidation(CDataBuffer.strICDExt, aLogin.Key, aLogin.Value, true);
                                    }
                                }
                            }
                        }
                    }
                }
                // The grid is redrawn only when it is currently bound to the table that was
                // updated.
                if (dgvContactList.DataSource != null && (dgvContactList.DataSource as DataTable).TableName.Equals(tableName))
                {
                    this.dgvContactList.Refresh();
                }
            }
        }
        #endregion

        #region Handle Contact DataGridView Events
        /// <summary>
        /// Supplies row images to the grid. sContact returns the phone status image. sMessage
        /// returns the absent-message icon only while that column is visible. Any other type, or a
        /// hidden column, returns null.
        /// </summary>
        private System.Drawing.Image dgvContactList_GetIconViewImage(int imageType, int rowIndex)
        {
            Image img = null;
            if (imageType == (int)CDataGridViewMyList.enIconViewImage.sContact)
            {
                img = GetPCPhoneStatus(dgvContactList.Rows[rowIndex]);
            }
            else if (imageType == (int)CDataGridViewMyList.enIconViewImage.sMessage)
            {
                if (dgvContactList.Columns["AbsentMsgIcon"].Visible)
                {
                    img = GetAbsentMsgIcon(dgvContactList.Rows[rowIndex]);
                }
            }
            return img;
        }
        /// <summary>
        /// Returns an empty string while the absent-message column is hidden, so no status text is
        /// shown then.
        /// </summary>
        private string dgvContactList_GetStatusMessage(int rowIndex)
        {
            string statusMsg = string.Empty;
            if (dgvContactList.Columns["AbsentMsgIcon"].Visible)
            {
                statusMsg = GetContactDisplayStatusText(dgvContactList.Rows[rowIndex]);
            }
            return statusMsg;
        }
        #endregion

        // C1Sorting
        private System.ComponentModel.ListSortDirection ContactListSortDirection()
        {
            // Reads the arrow on the sorted column's header, so the grid must already have a
            // sorted column. Anything other than Descending, including no arrow, is treated as
            // Ascending.
            System.ComponentModel.ListSortDirection sd;
            if (this.dgvContactList.SortedColumn.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Descending)
                sd = ListSortDirection.Descending;
            else
sd = ListSortDirection.Ascending;

            return sd;
        }

        #region Hide DropDownMenu
        // to hide all the menu
        public void HideDropDownMenu()
        {
            // Hides all seven menus in turn. If one call throws, the ones after it are skipped and
            // the error is logged.
            try
            {
                MSWMenu.Hide();
                MoreMenu.Hide();
                fwdDndMenu.Hide();
                ContactRightMenu.Hide();
                MenuStripICDGroup.Hide();
                SpeedDialRightMenu.Hide();
                ContactRightMenuOnSpace.Hide();
            }
            catch (Exception exc) { LoggerIF.CErrorLog.writeError("[CScreen - HideDropDownMenu]" + exc.Message.ToString()); }
        }
        #endregion

        /// <summary>
        /// Switches to small buttons when the primary monitor is 1024x768 or smaller and the user
        /// mode is console, console trial or supervisor. A larger resolution does not switch back
        /// to large mode here.
        /// </summary>
        public void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            Size resolution = SystemInformation.PrimaryMonitorSize;

            if (resolution.Width <= 1024 && SystemInformation.PrimaryMonitorSize.Height <= 768)
            {
                if (CLogin.CAUserMode == CEnum.CAMode.console || CLogin.CAUserMode == CEnum.CAMode.consoletrial || CLogin.CAUserMode == CEnum.CAMode.supervisor)
                {
                    bLargeMode = false;
                    UpdateButtonMode(bLargeMode);
                }
            }
        }

        #region btnMissedCall_Paint
        /// <summary>
        /// Draws the Tag text in parentheses to the right of the missed-call icon, 5 pixels past it
        /// and 5 pixels down. Tag must not be null, or the resulting exception is logged and
        /// nothing is drawn.
        /// </summary>
        private void btnMissedCalls_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Rectangle textRect = btnMissedCalls.ClientRectangle;
                textRect.X = textRect.X + Properties.Resources.ca_misscall.Width + 5;
                textRect.Width = textRect.Width - Properties.Resources.ca_misscall.Width - 5;
                textRect.Y = textRect.Y + 5;
                String tempStr = "(" + btnMissedCalls.Tag.ToString() + ")";

                bool needEllipses = false;
                SizeF size = e.Graphics.MeasureString(tempStr, btnMissedCalls.Font);

                // While the text is too wide, one character is cut and the width is measured again
                // with "..." appended. For example, "(123)" may shrink to "(12" and be drawn as
                // "(12...".
                while (size.Width > textRect.Width)
                {
                    tempStr = tempStr.Remove(tempStr.Length - 1, 1);
                    size = e.Graphics.MeasureString(tempStr + "...", btnMissedCalls.Font);
                    needEllipses = true;
                }

                e.Graphics.DrawString(tempStr + (needEllipses ? "..." : ""), btnMissedCalls.Font, Brushes.Black, textRect.Location);
            }
            catch (Exception Exc) { LoggerIF.CErrorLog.writeError("[CScreen - btnMissedCalls_Paint] " + Exc.Message.ToString()); }
        }
        #endregion

        #region sortContactList
        /// <summary>
        /// Sorts by the Contact column and keeps the current direction; an unsorted grid is sorted
        /// ascending.
        /// </summary>
        private void sortContactList()
        {
            switch (dgvContactList.SortOrder)
            {
                case (System.Windows.Forms.SortOrder.None):
                case (System.Windows.Forms.SortOrder.Ascending):
                    dgvContactList.Sort(this.dgvContactList.Columns["Contact"], ListSortDirection.Ascending);
                    break;
                case (System.Windows.Forms.SortOrder.Descending):
                    dgvContactList.Sort(this.dgvContactList.Columns["Contact"], ListSortDirection.Descending);
                    break;
            }//switch
        }
        #endregion

        #region Blink MSW Timer
        /// <summary>
        /// Each tick swaps the voicemail button between no image and the voicemail icon; flipping
        /// bBlinking afterwards makes the next tick do the opposite.
        /// </summary>
        private void BlinkMSWTimer_Tick(object sender, EventArgs e)
        {
            if (bBlinking == true)
            {
                btnMSW.Image = null;
            }
            else
            {
                btnMSW.Image = Properties.Resources.ca_voicemail;
            }
            bBlinking = !bBlinking;
        }
        #endregion
        #endregion
    } //partial class
    #endregion
} // namespace
#endregion
