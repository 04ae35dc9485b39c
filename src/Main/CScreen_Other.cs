/*
 * Supplies the contact-list side of the main screen: it owner-draws the contact grid's status,
 * absence, login/logout and contact-name cells, reacts to keyboard, mouse and resize events on
 * that grid, and builds contact DataRows from grid rows, network directory rows and my-list rows.
 * Grid events feed each other through shared fields: currentContact is rebuilt with
 * RetrieveCurrentContact, and UpdateOperationButton is then called so the buttons follow the
 * selection. The function-list drop-down keeps hover and open flags that its Paint handler reads
 * to pick a background. Function-key clicks are routed to the matching incoming or active call
 * control. A conference-port result is raised to listeners as an event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using WMPLib;
using CA.Properties;
using CA.Common;
using CA.CallControl;
using ClientEngine.DataStructure;
using Components.CEventTextBox;
using CA.DataBase;
using Components.CContactList;
using System.Web;
using ClientEngine;
using System.Linq;


namespace CA.Main
{
    partial class CScreen
    {
        /// <summary>
        /// Raises OnConferencePortResult with the dialed number and the port, but only when a
        /// handler is attached; with no subscriber the result is dropped without error.
        /// </summary>
        public void CheckConferencePortResult(string dialingNumber, int confPort)
        {
            if (OnConferencePortResult != null)
            {
                OnConferencePortResult(this, new Components.CCustomItems.EventArgs<string, int>(dialingNumber, confPort));
            }
        }

        /// <summary>
        /// Each branch paints one kind of cell itself and sets e.Handled so the grid skips its own
        /// painting of that cell. Any exception is logged as fatal; if it is thrown before
        /// e.Handled is set, the grid paints the cell normally.
        /// </summary>
        void dgvContactList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                Image _Icon;
                // A RowIndex of -1 is the column header. The header branches are tested before the
                // body branches, and columns are found by name each time, so moving a column does
                // not change which branch runs.
                if (e.ColumnIndex == dgvContactList.Columns[CGridColumn.Status.ToString()].Index && e.RowIndex == -1)
                {
                    _Icon = Properties.Resources.user_status;
                    e.PaintBackground(e.ClipBounds, false);
                    // Header icons are drawn at a fixed 15x15 size, a few pixels in from the
                    // cell's left edge and 3 px down, over a freshly painted background.
                    e.Graphics.DrawImage(_Icon, e.CellBounds.X + 10, e.CellBounds.Y + 3, 15, 15);
                    e.Handled = true;
                    DisposeImage(_Icon);
                }
                else if (e.ColumnIndex == dgvContactList.Columns[CGridColumn.AbsentMsgIcon.ToString()].Index
                  && e.RowIndex == -1)
                {
                    _Icon = Properties.Resources.contact_list_Header_icon;
                    e.PaintBackground(e.ClipBounds, false);
                    e.Graphics.DrawImage(_Icon, e.CellBounds.X + 7, e.CellBounds.Y + 3, 15, 15);
                    e.Handled = true;
                    DisposeImage(_Icon);
                }
                else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor
                   && e.ColumnIndex == dgvContactList.Columns[CGridColumn.LoginLogoutList.ToString()].Index
                    && e.RowIndex == -1)
                {
                    _Icon = Properties.Resources.icon_log;
                    e.PaintBackground(e.ClipBounds, false);
                    e.Graphics.DrawImage(_Icon, e.CellBounds.X + 5, e.CellBounds.Y + 3, 15, 15);
                    e.Handled = true;
                    DisposeImage(_Icon);
                }
                else if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor
                   && e.ColumnIndex == dgvContactList.Columns[CGridColumn.LoginLogoutList.ToString()].Index
                    && e.RowIndex >= 0)
                {
                    // When GetICDIcon returns null, nothing is drawn and e.Handled stays false, so
                    // the grid paints this cell with its default content.
                    _Icon = this.GetICDIcon(dgvContactList.Rows[e.RowIndex]);
                    if (_Icon != null)
                    {
                        // Centres the icon in the cell. Example: a 40x20 cell with a 16x16 icon
                        // gives offsets of (40-16)/2 = 12 and (20-16)/2 = 2.
                        int iXPot = e.CellBounds.X + (e.CellBounds.Width - _Icon.Width) / 2;
                        int iYPot = e.CellBounds.Y + (e.CellBounds.Height - _Icon.Height) / 2;
                        e.PaintBackground(e.ClipBounds, false);
                        e.Graphics.DrawImage(_Icon, iXPot, iYPot, _Icon.Width, _Icon.Height);
                        e.Handled = true;
                        DisposeImage(_Icon);
                    }
                }
                else if (e.ColumnIndex == dgvContactList.Columns[CGridColumn.Status.ToString()].Index
                  && e.RowIndex >= 0)
                {
                    // A missing status icon is replaced by the transparent image, so the cell
                    // still gets its background painted and is marked handled.
                    _Icon = GetPCPhoneStatus(dgvContactList.Rows[e.RowIndex]);
                    if (_Icon == null)
                    {
                        _Icon = Properties.Resources.transparent;
                    }


                    // Extra horizontal shift added after centring: 3 px normally, or the icon's
                    // own width when the icon is the wrap-up image. Example: a 40 px cell with a
                    // 16 px icon is drawn at 12 + 3 = 15 px from the left.
                    int WrapUpImageWidth = 3;
                    // Image does not overload ==, so this is a reference test and matches only
                    // when GetPCPhoneStatus returns the same object that this resource property
                    // returns.
                    if (_Icon == Properties.Resources.imgSp_WrapUpSmall)
                    {
                        WrapUpImageWidth = _Icon.Width;
                    }

                    e.PaintBackground(e.ClipBounds, false);
                    e.Graphics.DrawImage(_Icon, e.CellBounds.X + ((e.CellBounds.Width - _Icon.Width) / 2 + WrapUpImageWidth), e.CellBounds.Y + (e.CellBounds.Height - _Icon.Height) / 2, _Icon.Width, _Icon.Height);
                    e.Handled = true;
                    DisposeImage(_Icon);
                }
                else if (e.ColumnIndex == dgvContactList.Columns[CGridColumn.AbsentMsgIcon.ToString()].Index
                    && e.RowIndex >= 0)
                {
                    // Same pattern as the status cell: a null absence icon becomes the transparent
                    // image and is centred with no extra shift.
                    _Icon = GetAbsentMsgIcon(dgvContactList.Rows[e.RowIndex]);
                    if (_Icon == null)
                    {
                        _Icon = Properties.Resources.transparent;
                    }
                    e.PaintBackground(e.ClipBounds, false);
                    e.Graphics.DrawImage(_Icon, e.CellBounds.X + (e.CellBounds.Width - _Icon.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - _Icon.Height) / 2, _Icon.Width, _Icon.Height);
                    e.Handled = true;
                    DisposeImage(_Icon);
                }
                else if (e.RowIndex >= 0 && e.ColumnIndex == dgvContactList.Columns[CGridColumn.Contact.ToString()].Index)
                {
                    Rectangle r = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1,
                                        e.CellBounds.Width - 4, e.CellBounds.Height - 4);
                    // Contact text is drawn flush with the cell's left edge and 1 px below its
                    // top.
                    int ContactSpace = 0, ContactSpaceVertical = 1;
                    using (Brush gridBrush = new SolidBrush(this.dgvContactList.GridColor))
                    using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                    using (Brush alterBackColorBrush = new SolidBrush(Color.FromArgb(245, 246, 251)))
                    using (Brush SelectionBrush = new SolidBrush(e.CellStyle.SelectionBackColor))
                    using (Pen gridLinePen = new Pen(gridBrush))
                    {
                        // Erase the cell background
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        // Membership in SelectedRows, not the cell's own state, decides both the
                        // selection fill here and the white text colour below, so every cell of a
                        // selected row looks the same.
                        if (this.dgvContactList.SelectedRows.Contains(this.dgvContactList.Rows[e.RowIndex]))
                        {
                            e.Graphics.FillRectangle(SelectionBrush, e.CellBounds);
                        }

                        Brush ColorText;
                        if (this.dgvContactList.SelectedRows.Contains(this.dgvContactList.Rows[e.RowIndex]))
                            ColorText = new SolidBrush(Color.White);
                        else
                            ColorText = new SolidBrush(Color.Black);

                        // With a null cell value only the background and the focus rectangle are
                        // painted.
                        if (e.Value != null)
                        {
                            using (Font fontBold = new Font("Arial", 9f, FontStyle.Bold))
                            using (Font fontContactStatus = new Font("Arial Unicode MS", 9f, FontStyle.Italic))
                            using (Font fontNormal = new Font("Arial", 9f, FontStyle.Regular))
                            {
                                const string strAt = "...";
                                string str_contactDisplayName = "";
                                int cellWidth = this.dgvContactList.Columns[CGridColumn.Contact.ToString()].Width;

                                // The name-plus-status layout is used only outside smallGroup mode
                                // and when the ExtFlag cell is 0. The unboxing cast needs that
                                // cell to hold an int; anything else throws and is logged by the
                                // catch.
                                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.smallGroup && (int)dgvContactList.Rows[e.RowIndex].Cells[CGridColumn.ExtFlag.ToString()].Value == 0)
                                {
                                    Font fontContactName = null;
                                    object extensionStatus = dgvContactList.Rows[e.RowIndex].Cells[CGridColumn.CAStatus.ToString()].Value;
                                    string str_extensionStatus = string.Empty;
                                    SizeF measureSizeExtensionStatus = new SizeF();


                                    // The name is bold when CAStatus holds a value other than NIL;
                                    // a DBNull or NIL status gives the regular font.
                                    if (extensionStatus != DBNull.Value && (CDataStrucMain.ExtensionStatus)extensionStatus != CDataStrucMain.ExtensionStatus.NIL)
                                    {
                                        fontContactName = fontBold;
                                    }
                                    else
                                    {
                                        fontContactName = fontNormal;
                                    }

                                    str_contactDisplayName = GetContactListDisplayName(dgvContactList.Rows[e.RowIndex]);
                                    str_extensionStatus = GetContactDisplayStatusText(dgvContactList.Rows[e.RowIndex]);

                                    SizeF measureSizeContactName = e.Graphics.MeasureString(str_contactDisplayName, fontContactName);
                                    measureSizeExtensionStatus = e.Graphics.MeasureString(str_extensionStatus, fontContactStatus);
                                    SizeF measureSizeDots = e.Graphics.MeasureString(strAt, fontNormal);

                                    // Picks one of three layouts by width. Example: cell 100, name
                                    // 60, status 50, dots 10. 100 > 110 fails, 100 > 70 holds, so
                                    // the status is trimmed until 60 + status + 10 < 100, meaning
                                    // the status must become narrower than 30.
                                    if (cellWidth > measureSizeContactName.Width + measureSizeExtensionStatus.Width)
                                    {
                                        // 2 items with grid column space
                                        e.Graphics.DrawString(str_contactDisplayName, fontContactName, ColorText, e.CellBounds.X + ContactSpace, e.CellBounds.Y + ContactSpaceVertical, StringFormat.GenericDefault);
                                        e.Graphics.DrawString(str_extensionStatus, fontContactStatus, ColorText, e.CellBounds.X + measureSizeContactName.Width + ContactSpace, e.CellBounds.Y + ContactSpaceVertical, StringFormat.GenericDefault);
                                    }
                                    else if (cellWidth > measureSizeContactName.Width + measureSizeDots.Width)
                                    {
                                        // The do-while always removes at least one character
                                        // before measuring again. If the status text runs out of
                                        // characters, Remove throws and the catch logs it.
                                        do
                                        {
                                            str_extensionStatus = str_extensionStatus.Remove(str_extensionStatus.Length - 1);
                                            measureSizeExtensionStatus = e.Graphics.MeasureString(str_extensionStatus, fontContactStatus);
                                        } while (cellWidth <= (measureSizeContactName.Width + measureSizeExtensionStatus.Width + measureSizeDots.Width));

                                        // The status is drawn right after the measured name width,
                                        // with the three dots appended to show it was cut.
                                        str_extensionStatus += strAt;
                                        e.Graphics.DrawString(str_contactDisplayName, fontContactName, ColorText, e.CellBounds.X + ContactSpace, e.CellBounds.Y + ContactSpaceVertical, StringFormat.GenericDefault);
                                        e.Graphics.DrawString(str_extensionStatus, fontContactStatus, ColorText, e.CellBounds.X + measureSizeContactName.Width + ContactSpace, e.CellBounds.Y + ContactSpaceVertical, StringFormat.GenericDefault);
                                    }
                                    else
                                    {
                                        // 1 item(contact name) with Dot space
                                        do
                                        {
                                            // Layout for a cell narrower than name plus dots: the
                                            // status is left out and the name is trimmed one
                                            // character at a time until name + dots < cellWidth,
                                            // then the dots are appended.
                                            str_contactDisplayName = str_contactDisplayName.Remove(str_contactDisplayName.Length - 1);
                                            measureSizeContactName = e.Graphics.MeasureString(str_contactDisplayName, fontContactName);
                                        } while (cellWidth <= (measureSizeContactName.Width + measureSizeDots.Width));

                                        str_contactDisplayName = str_contactDisplayName + strAt;
                                        e.Graphics.DrawString(str_contactDisplayName, fontContactName, ColorText, e.CellBounds.X + ContactSpace, e.CellBounds.Y + ContactSpaceVertical, StringFormat.GenericDefault);
                                    }
                                }
                                else
                                {
                                    // In smallGroup mode or for a non-zero ExtFlag only the
                                    // DisplayName cell is shown, in the regular font and with no
                                    // status text; its value must not be null because ToString is
                                    // called on it.
                                    str_contactDisplayName = dgvContactList.Rows[e.RowIndex].Cells[CGridColumn.DisplayName.ToString()].Value.ToString();

                                    // measure string to apply the contact item name length
                                    SizeF measureSizeContactName = e.Graphics.MeasureString(str_contactDisplayName, fontNormal);
                                    SizeF measureSizeDots = e.Graphics.MeasureString(strAt, fontNormal);

                                    // The name is trimmed only when it is wider than the cell.
                                    // Here the loop stops once name + dots ≤ cellWidth, while the
                                    // layouts above need a strictly smaller width. Example:
                                    // cellWidth 80, dots 10, the name is cut until it measures 70
                                    // or less.
                                    if (measureSizeContactName.Width > cellWidth)
                                    {
                                        do
                                        {
                                            str_contactDisplayName = str_contactDisplayName.Remove(str_contactDisplayName.Length - 1);
                                            measureSizeContactName = e.Graphics.MeasureString(str_contactDisplayName, fontNormal);
                                        } while ((measureSizeContactName.Width + measureSizeDots.Width) > cellWidth);

                                        str_contactDisplayName = str_contactDisplayName + strAt;
                                    }

                                    // This layout uses ContactSpace (0) as its vertical offset, so
                                    // its text sits 1 px higher than the name-plus-status layout.
                                    e.Graphics.DrawString(str_contactDisplayName, fontNormal, ColorText, e.CellBounds.X + ContactSpace, e.CellBounds.Y + ContactSpace, StringFormat.GenericDefault);
                                }
                            }
                        }


                        // Only the focus is painted by the grid here. The background and the
                        // text above were already drawn by hand, so content painting is skipped
                        // (Mono fills the selection background over the text, Windows only with Background).
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Focus);
                        // Setting Handled after drawing the focus stops the grid from painting
                        // over the hand-drawn content.
                        e.Handled = true;

                        // The text brush is not inside a using block, so it is disposed here once
                        // both drawing paths are done.
                        ColorText.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeFatal("[CScreen]- dgvContactList_CellPainting: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a contact row from a grid row, or returns null for a null row. Only the ID,
        /// ExtFlag, display name and office phone are copied; the other text fields are blanked,
        /// Contact_Type is 0 and Contact_Group gets a fixed value. No status columns are set.
        /// </summary>
        DataRow ParseSpeedDialContact(DataGridViewRow dgvRow)
        {
            DataRow row = null;
            if (dgvRow != null)
            {
                row = CDtblSchema.CurrentContactStructure;
                row["ContactID"] = dgvRow.Cells[CGridColumn.contactID.ToString()].Value;
                row["Ext_Flag"] = dgvRow.Cells[CGridColumn.ExtFlag.ToString()].Value;
                row["Contact_Name"] = dgvRow.Cells[CGridColumn.DisplayName.ToString()].Value;
                row["Last_Name"] = string.Empty;
                row["First_Name"] = string.Empty;
                row["Contact_Type"] = 0;
                row["Door_No"] = string.Empty;
                row["Sensor_No"] = string.Empty;
                row["Phone_Office"] = dgvRow.Cells[CGridColumn.PhoneOffice.ToString()].Value;
                row["Phone_Mobile"] = string.Empty;
                row["Phone_Home"] = string.Empty;
                row["Email"] = string.Empty;
                row["Company_Name"] = string.Empty;
                row["Department"] = string.Empty;
                row["Section"] = string.Empty;
                row["Address"] = string.Empty;
                row["PostCode"] = string.Empty;
                row["FAX"] = string.Empty;
                row["Image_URL"] = string.Empty;
                row["Ring_URL"] = string.Empty;
                row["st_URL"] = string.Empty;
                row["nd_URL"] = string.Empty;
                row["th_URL"] = string.Empty;
                row["Memo"] = string.Empty;
                row["Contact_Group"] = 654321;
                row["Phone_Scrty"] = string.Empty;
            }
            return row;
        }

        /// <summary>
        /// Maps a network directory row, read through strComContactParseKey names, into the
        /// current-contact schema for the given PBX association. It returns null for a null source,
        /// and IsManualKeyInVM is always true on the row it returns.
        /// </summary>
        public static DataRow ParseComContact(DataRow m_currentContact, int pbxAssocId)
        {
            DataRow row = null;

            if (m_currentContact != null)
            {
                row = CDtblSchema.CurrentContactStructure;
                // The office phone number also serves as ContactID, so contacts from this path are
                // identified by their number.
                row["ContactID"] = m_currentContact[strComContactParseKey.phoneOffice.ToString()];
                row["Ext_Flag"] = 0;
                row["Contact_Name"] = m_currentContact[strComContactParseKey.contactName.ToString()];
                row["Last_Name"] = m_currentContact[strComContactParseKey.lastName.ToString()];
                row["First_Name"] = m_currentContact[strComContactParseKey.firstName.ToString()];
                row["Contact_Type"] = 0;
                row["Door_No"] = string.Empty;
                row["VmNo"] = m_currentContact[strComContactParseKey.vmNo.ToString()].ToString();
                row["Sensor_No"] = string.Empty;
                row["Phone_Office"] = m_currentContact[strComContactParseKey.phoneOffice.ToString()];
                row["Phone_Mobile"] = m_currentContact[strComContactParseKey.phoneMobile.ToString()];
                row["Phone_Home"] = m_currentContact[strComContactParseKey.phoneHome.ToString()];
                row["Email"] = m_currentContact[strComContactParseKey.emailAddress.ToString()];
                row["Email_To_SMS"] = m_currentContact[strComContactParseKey.emailToSMS.ToString()];

                row["Company_Name"] = string.Empty;
                row["Department"] = string.Empty;
                row["Section"] = string.Empty;
                row["Address"] = string.Empty;
                row["PostCode"] = string.Empty;
                row["FAX"] = string.Empty;
                row["Image_URL"] = m_currentContact[strComContactParseKey.imageFileName.ToString()];
                row["Ring_URL"] = m_currentContact[strComContactParseKey.ringFileName.ToString()];
                row["st_URL"] = m_currentContact[strComContactParseKey.url1st.ToString()];
                row["nd_URL"] = m_currentContact[strComContactParseKey.url2nd.ToString()];
                row["th_URL"] = m_currentContact[strComContactParseKey.url3rd.ToString()];

                row["Memo"] = string.Empty;

                string str_Number = row["Phone_Office"].ToString();

                // For the local server the status columns are read live from ContactStatusCtrl by
                // office number. For other servers they are copied from the source row, and
                // IsICDGroup and IsICDLogin are left unset.
                if (pbxAssocId == CDataBuffer.OwnServerAscId)
                {
                    row["IsICDGroup"] = ICDGroupMemberUpdate(str_Number);
                    row["IsICDLogin"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(str_Number);
                    row["FwdDND"] = ContactStatusCtrl.m_singleton.GetFwdDNDStatus(str_Number);
                    row["AbsentMsg"] = ContactStatusCtrl.m_singleton.GetAbsentMessage(str_Number);
                    row["CAStatus"] = ContactStatusCtrl.m_singleton.GetCALoginStatus(str_Number);
                    row["ExtStatus"] = ContactStatusCtrl.m_singleton.GetPhoneStatus(str_Number);
                }
                else
                {
                    // retrieve from networkIndividualList
                    row["FwdDND"] = m_currentContact["FwdDND"];
                    row["AbsentMsg"] = m_currentContact["AbsentMsg"];
                    row["CAStatus"] = m_currentContact["CAStatus"];
                    row["ExtStatus"] = m_currentContact["ExtStatus"];
                }

                row["Contact_Group"] = m_currentContact[strComContactParseKey.nwkDepartmentNo.ToString()];
                row["Phone_Scrty"] = m_currentContact[strComContactParseKey.phoneSecretary.ToString()];
                row["PBXAssocId"] = pbxAssocId;
                row["ContactType"] = GetContactTypeByPBXAssocId(pbxAssocId.ToString());

                // Voice mail is filled only when the blvmNo flag is true. vmNo is 1-based and is
                // turned into an index. Example: vmNo 9 gives index 8, which counts as
                // centralised; vmNo 3 gives index 2, which does not. Both casts need the source
                // values to be a bool and an int.
                if ((bool)m_currentContact[strComContactParseKey.blvmNo.ToString()])
                {
                    int iNetworkVMIndex = (int)m_currentContact[strComContactParseKey.vmNo.ToString()] - 1;

                    CDataStrucServerInfor.ServerVMInfo srvVMInfo = clsContactListOperation.m_singleton.GetNetworkServerVMInfo(pbxAssocId, iNetworkVMIndex);
                    // When GetNetworkServerVMInfo returns null, Voice_Mail and IsCentralizedVM
                    // stay unset while the rest of the row is still returned.
                    if (srvVMInfo != null)
                    {
                        // Voice_Mail is stored as "number : name", for example "2000 : Sales".
                        row["Voice_Mail"] = string.Format("{0} : {1}", srvVMInfo.vmNumber, srvVMInfo.vmName);
                        row["IsCentralizedVM"] = (iNetworkVMIndex >= 8 && iNetworkVMIndex < 10) ? true : false;
                    }
                }
                row["IsManualKeyInVM"] = true;
            }
            return row;
        }

        /// <summary>
        /// Combines stored my-list data with live status. Contact fields come from dtblMyList,
        /// while the status columns come from drRow. The result is null when contactId is not in
        /// the table.
        /// </summary>
        DataRow ParseMyListContact(int contactId, DataRow drRow)
        {
            DataRow row = null;
            // Rows.Find searches by the table's primary key, so dtblMyList must have one and
            // contactId must match its type.
            DataRow drMyListService = CDataBuffer.dtblMyList.Rows.Find(contactId);

            if (drMyListService != null)
            {
                row = CDtblSchema.CurrentContactStructure;
                row["ContactID"] = drMyListService["ID"];
                row["Ext_Flag"] = drMyListService["Ext_Flag"];
                row["Contact_Name"] = drMyListService["Contact_Name"];
                row["Last_Name"] = drMyListService["Last_Name"];
                row["First_Name"] = drMyListService["First_Name"];
                row["Contact_Type"] = drMyListService["Contact_Type"];
                row["Door_No"] = drMyListService["Door_No"];
                row["Sensor_No"] = drMyListService["Sensor_No"];
                row["Phone_Office"] = drMyListService["Phone_Office"];
                row["Phone_Mobile"] = drMyListService["Phone_Mobile"];
                row["Phone_Home"] = drMyListService["Phone_Home"];
                row["Voice_Mail"] = drMyListService["Voice_Mail"];
                row["IsCentralizedVM"] = drMyListService["IsCentralizedVM"];
                row["IsManualKeyInVM"] = drMyListService["IsManualKeyInVM"];
                row["Email"] = drMyListService["Email"];
                row["Email_To_SMS"] = drMyListService["Email_To_SMS"];
                row["Company_Name"] = drMyListService["Company_Name"];
                row["Department"] = drMyListService["Department"];
                row["Section"] = drMyListService["Section"];
                row["Address"] = drMyListService["Address"];
                row["PostCode"] = drMyListService["PostCode"];
                row["FAX"] = drMyListService["FAX"];
                row["Image_URL"] = drMyListService["Image_URL"];
                row["Ring_URL"] = drMyListService["Ring_URL"];
                row["st_URL"] = drMyListService["st_URL"];
                row["nd_URL"] = drMyListService["nd_URL"];
                row["th_URL"] = drMyListService["th_URL"];
                row["Memo"] = drMyListService["Memo"];
                // Status is copied from the caller's row, so drRow must not be null whenever the
                // my-list entry exists. Its ICDStatus column feeds IsICDLogin.
                row["FwdDND"] = drRow["FwdDND"];
                row["AbsentMsg"] = drRow["AbsentMsg"];
                row["CAStatus"] = drRow["CAStatus"];
                row["ExtStatus"] = drRow["ExtStatus"];
                row["IsICDLogin"] = drRow["ICDStatus"];
                row["IsICDGroup"] = drRow["IsICDGroup"];
                row["Contact_Group"] = drMyListService["Contact_Group"];
                row["Phone_Scrty"] = drMyListService["Phone_Scrty"];
                row["PBXAssocId"] = drMyListService["PBXAssocId"];
                // ContactType is always MYList here, whatever the stored row says.
                row["ContactType"] = CEnum.CAContactType.MYList;
                row["BIsReqRequired"] = drMyListService["BIsReqRequired"];
                row["Tab_Group"] = drMyListService["Tab_Group"];
                row["ServerID"] = drMyListService["ServerID"];
                // VmNo is worked out again from the stored PBX association and office number
                // rather than copied; the cast needs PBXAssocId to be an int.
                row["VmNo"] = clsContactListOperation.m_singleton.GetNetworkVMNo((int)drMyListService["PBXAssocId"], drMyListService["Phone_Office"].ToString());
            }
            return row;
        }

        void dgvContactList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            int iRowCount = dgvContactList.Rows.Count;
        }

        /// <summary>
        /// When the changed row holds the first selected cell, the current contact is rebuilt from
        /// that row and the operation buttons are refreshed, so an edited selection never shows
        /// stale data.
        /// </summary>
        void dgvContactList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvContactList.SelectedCells.Count > 0 && dgvContactList.SelectedCells[0].RowIndex == e.RowIndex)
                {
                    currentContact = RetrieveCurrentContact(dgvContactList.Rows[e.RowIndex], null);
                    UpdateOperationButton();
                }

                // Handle the painting UI add-on
                if (e.ColumnIndex == 3 || e.ColumnIndex == 4 || e.ColumnIndex == 5 || e.ColumnIndex == 6
                    || e.ColumnIndex == 8 || e.ColumnIndex == 9 || e.ColumnIndex == 10 || e.ColumnIndex == 12)
                {
                    // Only these column positions cause a repaint, and header changes (row -1) are
                    // ignored. The whole row is invalidated because the custom-painted cells read
                    // values from other columns of the same row, such as CAStatus and ExtFlag.
                    if (e.RowIndex >= 0)
                        dgvContactList.InvalidateRow(e.RowIndex);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen - dgvContactList_CellValueChanged] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// mTotalSelectCells is recounted on every key press because the Up and Return cases depend
        /// on it.
        /// </summary>
        void dgvContactList_KeyDown(object sender, KeyEventArgs e)
        {
            mTotalSelectCells = GetSelectedRowsCount();
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // Pressing Up on the first row with exactly one selection hands focus back to
                    // whichever input is visible and active: the search box when iSearchDial is 0,
                    // the dial box when it is 1. The selection is then cleared and selectedRow
                    // reset to -1.
                    if (dgvContactList.IsSelectedFirstRow() && mTotalSelectCells == 1 &&
                        ((tbSearchBox.Visible && CDataBuffer.iSearchDial.Equals(0)) || (cbDialBox.Visible && CDataBuffer.iSearchDial.Equals(1))))
                    {
                        if (CDataBuffer.iSearchDial.Equals(0))
                            tbSearchBox.Focus();
                        else
                            cbDialBox.Focus();
                        this.dgvContactList.ClearSelection();
                        this.selectedRow = -1;

                        if (selectedRow == -1) UpdateOperationButton();
                        // Marked handled so the grid does not also move its current cell.
                        e.Handled = true;
                    }
                    break;
                case Keys.Escape:
                    // Escape acts only while the grid has focus. Selection is cleared and the
                    // buttons refreshed even when neither input box is visible to receive focus.
                    if (this.dgvContactList.Focused)
                    {
                        if (tbSearchBox.Visible && CDataBuffer.iSearchDial.Equals(0))
                            tbSearchBox.Focus();
                        else if (cbDialBox.Visible && CDataBuffer.iSearchDial.Equals(1))
                            cbDialBox.Focus();
                        this.dgvContactList.ClearSelection();
                        this.selectedRow = -1;
                        UpdateOperationButton();
                    }
                    break;
                case Keys.Return:
                    // Enter runs the contact operation only for a single selection. It is always
                    // marked handled, so the grid never moves to the next row on Enter.
                    if (mTotalSelectCells == 1)
                        this.ContactListOperation();
                    e.Handled = true;
                    break;
                case Keys.Tab:
                    // Tab sends focus to the mode button. The key is not marked handled, so the
                    // grid's own Tab handling may still run.
                    btnChangeMode.Focus();
                    break;
            }
        }

        /// <summary>
        /// A double-click runs the contact operation only when bIsLANConnected is true, on a data
        /// row, and in the Contact column or any column to its right.
        /// </summary>
        void dgvContactList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // No action taken if LAN only connected for these columns
            if (this.bIsLANConnected && e.RowIndex >= 0 && e.ColumnIndex >= dgvContactList.Columns[CGridColumn.Contact.ToString()].Index)
            {
                currentContact = RetrieveCurrentContact(dgvContactList.Rows[e.RowIndex], null);
                ContactListOperation();
            }
        }

        void dgvContactList_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            // Handled cancels the grid's built-in auto-fit, so the sizing below takes its place.
            e.Handled = true;
            // The data-source flag stays raised during the resize and is lowered at the end of the
            // handler.
            dgvContactList.bIsDataSourceChanged = true;

            // The Dummy column is never resized. Columns from PhoneOffice rightwards use the
            // grid's own auto-size without the header, and only the Contact column gets the
            // measured width.
            if (e.ColumnIndex != dgvContactList.Columns[CGridColumn.Dummy.ToString()].Index)
            {
                if (e.ColumnIndex >= dgvContactList.Columns[CGridColumn.PhoneOffice.ToString()].Index)
                {
                    dgvContactList.ContactGridView.AutoResizeColumn(e.ColumnIndex, DataGridViewAutoSizeColumnMode.AllCellsExceptHeader);
                }
                else if (e.ColumnIndex == dgvContactList.Columns[CGridColumn.Contact.ToString()].Index)
                {
                    DataGridViewColumn dgvColumn = dgvContactList.Columns[e.ColumnIndex];
                    using (Font fontContactName = new Font("Arial", 9f, FontStyle.Bold))
                    using (Font fontContactStatus = new Font("Arial Unicode MS", 9f, FontStyle.Italic))
                    using (Font fontAt = new Font("Arial", 9f, FontStyle.Regular))
                    {
                        DataGridViewRow dr = null;
                        SizeF measureSizeContactName = SizeF.Empty;
                        SizeF measureSizeContactStatus = SizeF.Empty;
                        string str_contactDisplayName = string.Empty;
                        string str_extensionStatus = string.Empty;

                        // A Graphics object from CreateGraphics is used for measuring outside a
                        // paint event and is disposed after the loop.
                        Graphics graphics = dgvContactList.CreateGraphics();

                        float disPlayNameSize = 0.0f;
                        float maxDisPlayNameSize = 0.0f;

                        for (int iCount = 0; iCount < dgvContactList.Rows.Count; iCount++)
                        {
                            dr = dgvContactList.Rows[iCount];

                            str_contactDisplayName = GetContactListDisplayName(dr);
                            string str_phoneOffice = dr.Cells[CGridColumn.PhoneOffice.ToString()].Value.ToString();

                            // Uses the same font idea as the painter: regular when CAStatus has
                            // text and is NIL, bold otherwise. The PhoneOffice and CAStatus cells
                            // must not be null, because ToString is called on them.
                            if (!string.IsNullOrEmpty(dr.Cells[CGridColumn.CAStatus.ToString()].Value.ToString()) && ((CDataStrucMain.ExtensionStatus)dr.Cells["CAStatus"].Value) == CDataStrucMain.ExtensionStatus.NIL)
                                measureSizeContactName = graphics.MeasureString(str_contactDisplayName, fontAt);
                            else
                                measureSizeContactName = graphics.MeasureString(str_contactDisplayName, fontContactName);

                            str_extensionStatus = GetContactDisplayStatusText(dr);

                            // Reset for every row so that a row with no status text adds zero
                            // width.
                            measureSizeContactStatus = SizeF.Empty;
                            if (!string.IsNullOrEmpty(str_extensionStatus))
                                measureSizeContactStatus = graphics.MeasureString(str_extensionStatus, fontContactStatus);

                            disPlayNameSize = measureSizeContactName.Width + measureSizeContactStatus.Width;

                            if (maxDisPlayNameSize < disPlayNameSize)
                                maxDisPlayNameSize = disPlayNameSize;
                        }
                        graphics.Dispose();
                        graphics = null;
                        // The widest name-plus-status over all rows, rounded up. Example: a widest
                        // row of 123.2 px makes the column 124 px.
                        dgvContactList.Columns[e.ColumnIndex].Width = (int)Math.Ceiling(maxDisPlayNameSize);

                    }
                }
            }
            dgvContactList.bIsDataSourceChanged = false;
        }

        DataRow CurrentContactPopupData
        {
            get { return _CurrentContactPopupData; }
            set
            {
                // CancelEdit discards uncommitted edits on the previously held row before it is
                // replaced. It also runs when the same row is assigned again.
                if (_CurrentContactPopupData != null)
                    _CurrentContactPopupData.CancelEdit();

                _CurrentContactPopupData = value;
            }


        }

        void dgvContactList_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // closes up when move cursor to another row
            if (m_ContactRightMenuOnSpace)
            {
                // Any click in the grid first closes the context menu that was opened on empty
                // space.
                ContactRightMenuOnSpace.Close();
                m_ContactRightMenuOnSpace = false;
            }
            if (e.Button == MouseButtons.Right)
            {
                // A right click refreshes the auto-transfer result and the buttons before the
                // selection may change.
                GetResultOfAutoTransfer();
                UpdateOperationButton();
                if (e.RowIndex >= 0 && e.ColumnIndex >= dgvContactList.Columns[CGridColumn.Contact.ToString()].Index)
                    if (!dgvContactList.SelectedRows.Contains(dgvContactList.Rows[e.RowIndex]))
                    {
                        // A right click on a row outside the current selection makes that row the
                        // only selected one, with the current cell on its Contact cell. A right
                        // click on a row already selected keeps a multi-row selection as it is.
                        dgvContactList.ClearSelection();
                        dgvContactList.CurrentCell = dgvContactList.Rows[e.RowIndex].Cells["Contact"];
                        dgvContactList.Rows[e.RowIndex].Selected = true;
                    }
            }
        }

        void functionkey_buttonClicked_Event(object sender, Components.CCustomItems.EventArgs<string, string> e)
        {
            // Value1 is the call key and Value2 chooses the table. "Incoming" goes to the
            // incoming-call control, anything else to the active-call control. An unknown key does
            // nothing.
            if (e.Value2.ToString() == "Incoming")
            {
                if (CMain.htIncomingCalls.ContainsKey(e.Value1))
                    ((CCallControl_IncomingCall)CMain.htIncomingCalls[e.Value1]).tsArrCallFunction_Click(sender, new EventArgs());
            }
            else
            {
                if (CMain.htActiveCalls.ContainsKey(e.Value1))
                    ((CCallControl)CMain.htActiveCalls[e.Value1]).CallFunction_Click(sender, new EventArgs());
            }

        }

        void dmFunctionList_MouseEnter(object sender, EventArgs e)
        {
            // Sets the hover flag and invalidates so Paint draws the hover background at once.
            bIsFunctionListMouseEnter = true;
            dmFunctionList.Invalidate();
        }

        void dmFunctionList_MouseLeave(object sender, EventArgs e)
        {
            // Clears the flag without invalidating, so the normal background comes back on the
            // next repaint.
            bIsFunctionListMouseEnter = false;
        }

        void dmFunctionList_DropDownOpening(object sender, EventArgs e)
        {
            // Read by Paint, where the open state takes priority over hover.
            bIsFunctionListDropDownOpened = true;
        }

        void dmFunctionList_DropDownClosed(object sender, EventArgs e)
        {
            bIsFunctionListDropDownOpened = false;
        }

        /// <summary>
        /// Owner-draws the function-list button: a state background, a 16x16 icon and the caption
        /// truncated with dots.
        /// </summary>
        void dmFunctionList_Paint(object sender, PaintEventArgs e)
        {
            using (Font fc_font = new Font("Arial", 8f, FontStyle.Bold))
            {
                string str_dmFunctionText = dmFunctionList.Text;
                string str_dot = "...";

                SizeF measureDmFunctionText = e.Graphics.MeasureString(str_dmFunctionText, fc_font);
                SizeF measureDots = e.Graphics.MeasureString(str_dot, fc_font);

                // The text budget is the width minus 28 px. Example: a 120 px control leaves 92
                // px, and with 12 px dots the caption is cut until it measures 80 px or less. The
                // loop expects the text to fit before it runs out of characters.
                if (measureDmFunctionText.Width > dmFunctionList.Width - 28)
                {
                    do
                    {
                        str_dmFunctionText = str_dmFunctionText.Remove(str_dmFunctionText.Length - 1);
                        measureDmFunctionText = e.Graphics.MeasureString(str_dmFunctionText, fc_font);
                    } while (measureDmFunctionText.Width + measureDots.Width > dmFunctionList.Width - 28);

                    str_dmFunctionText = str_dmFunctionText + str_dot;
                }

                // Background priority is pressed (drop-down open), then hover, then normal, each
                // stretched to fill the control.
                if (bIsFunctionListDropDownOpened)
                    e.Graphics.DrawImage(Properties.Resources.absent_msgHolder_press_, new RectangleF(0, 0, dmFunctionList.Width, dmFunctionList.Height));
                else if (bIsFunctionListMouseEnter)
                    e.Graphics.DrawImage(Properties.Resources.absent_msgHolder_over_, new RectangleF(0, 0, dmFunctionList.Width, dmFunctionList.Height));
                else
                    e.Graphics.DrawImage(Properties.Resources.absent_msgHolder, new RectangleF(0, 0, dmFunctionList.Width, dmFunctionList.Height));

                // A missing image is replaced by the transparent one on the control itself, so the
                // change persists after this paint.
                if (dmFunctionList.Image == null) dmFunctionList.Image = Properties.Resources.transparent;
                // The icon sits at x 4 and the text at x 22, both centred vertically using the
                // text's measured height.
                e.Graphics.DrawImage(dmFunctionList.Image, new RectangleF(4, (dmFunctionList.Height - measureDmFunctionText.Height) / 2, 16, 16));
                e.Graphics.DrawString(str_dmFunctionText, fc_font, Brushes.Black, new PointF(22, (dmFunctionList.Height - measureDmFunctionText.Height) / 2));
                // The tooltip always shows the full caption, even when the drawn text was cut.
                dmFunctionList.ToolTipText = dmFunctionList.Text;
            }
        }


    }
}
