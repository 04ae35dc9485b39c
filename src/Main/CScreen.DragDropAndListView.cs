/*
 * Handles the main screen's contact list as a drag-and-drop target and source, and applies server
 * and option-dialog responses to the screen. A text drag is accepted only when it contains one of
 * two delimiters. DragEnter picks the effect and sets bIndgvContactList, DragOver highlights the
 * row under the pointer and sets bClear, and DragDrop or DragLeave reset those flags, so the
 * handlers rely on that order. Text with the LDAP delimiter becomes new contacts, text with the
 * call delimiter starts an operation on the row dropped on, and a dragged DataGridViewRow goes to
 * the search dialog. Other methods switch the search/dial box layout, swap in the list-view panel,
 * build a row's status suffix and copy server profile data into the shared CDataBuffer profile.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using Components;
using Components.CForm;
using Components.CContactList;
using Components.CCustomItems;
using IniFiles;
using CA.DataBase;
using CA.Main;
using CA.CallControl;
using LoggerIF;
using ClientEngine.DataStructure;
using CA.Login;
using CA.Options;

#endregion

namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region ICDGroup Login/Logout Display
        /// <summary>
        /// Updates the ICD group link text and which of the LogIn and LogOut menu items are visible
        /// for the given state. A call from a non-UI thread is re-posted with BeginInvoke and
        /// returns at once, so the control work below runs only on the thread that owns the form.
        /// </summary>
        private void updateICDGroupDisplay(object sender, EventArgs<CEnum.ICDGroupLoginState> e)
        {
            CEnum.ICDGroupLoginState iCDGroupState = e.Value1;
            
            if (InvokeRequired)
            {
                BeginInvoke(new updateICDGroupDisplayDelegate(updateICDGroupDisplay), sender, e);
            }
            else
            {
                switch (iCDGroupState)
                {
                    // In the all-login and all-logout states only the opposite action is offered.
                    // The strip stops auto-sizing and is fixed one pixel taller than its preferred
                    // height.
                    case CEnum.ICDGroupLoginState.AllLogin:
                        lnkICDGroup.Text = CConstant.GetInstance.ICD_INCOMING_GROUP + " : " + CConstant.GetInstance.btn_Login;
                        MenuStripICDGroup.Items["LogIn"].Visible = false;
                        MenuStripICDGroup.Items["LogOut"].Visible = true;
                        MenuStripICDGroup.AutoSize = false;
                        MenuStripICDGroup.Height = MenuStripICDGroup.PreferredSize.Height + 1;
                        break;
                    case CEnum.ICDGroupLoginState.AllLogout:
                        lnkICDGroup.Text = CConstant.GetInstance.ICD_INCOMING_GROUP + " : " + CConstant.GetInstance.btn_Logout;
                        MenuStripICDGroup.Items["LogIn"].Visible = true;
                        MenuStripICDGroup.Items["LogOut"].Visible = false;
                        MenuStripICDGroup.AutoSize = false;
                        MenuStripICDGroup.Height = MenuStripICDGroup.PreferredSize.Height + 1;
                        break;
                    // Any other state shows both actions, drops the state suffix from the link
                    // text and lets the strip size itself again.
                    default:
                        MenuStripICDGroup.Items["LogIn"].Visible = true;
                        MenuStripICDGroup.Items["LogOut"].Visible = true;
                        lnkICDGroup.Text = CConstant.GetInstance.ICD_INCOMING_GROUP;
                        MenuStripICDGroup.AutoSize = true;
                        break;
                }

            }
        }
        #endregion

        /// <summary>
        /// Copies the server profile response field by field onto the shared
        /// CDataBuffer.g_CaServerUserProfile. This happens only when the response's office phone
        /// equals this client's extension in CDataBuffer.strExt; responses for other extensions are
        /// ignored.
        /// </summary>
        public void UpdateUserprofileInfo(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            if (result.phoneOffice == CDataBuffer.strExt)
            {
                try
                {
                    CDataBuffer.g_CaServerUserProfile.address = result.address;
                    CDataBuffer.g_CaServerUserProfile.bladdress = result.bladdress;
                    CDataBuffer.g_CaServerUserProfile.blcaMode = result.blcaMode;
                    CDataBuffer.g_CaServerUserProfile.blcaStatus = result.blcaStatus;
                    CDataBuffer.g_CaServerUserProfile.blchangeProfile = result.blchangeProfile;
                    CDataBuffer.g_CaServerUserProfile.blchangeSpeedial = result.blchangeSpeedial;
                    CDataBuffer.g_CaServerUserProfile.blcompanyName = result.blcompanyName;
                    CDataBuffer.g_CaServerUserProfile.blcontactName = result.blcontactName;
                    CDataBuffer.g_CaServerUserProfile.bldepartment = result.bldepartment;
                    CDataBuffer.g_CaServerUserProfile.blemailAddress = result.blemailAddress;
                    CDataBuffer.g_CaServerUserProfile.blEmailToSMS = result.blEmailToSMS;
                    CDataBuffer.g_CaServerUserProfile.blextensionArea = result.blextensionArea;
                    CDataBuffer.g_CaServerUserProfile.blfax = result.blfax;
                    CDataBuffer.g_CaServerUserProfile.blfirstName = result.blfirstName;
                    CDataBuffer.g_CaServerUserProfile.blimageFileName = result.blimageFileName;
                    CDataBuffer.g_CaServerUserProfile.blimageFileUseFlag = result.blimageFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.bllastName = result.bllastName;
                    CDataBuffer.g_CaServerUserProfile.blmemo = result.blmemo;
                    CDataBuffer.g_CaServerUserProfile.blnwkDepartmentNo = result.blnwkDepartmentNo;
                    CDataBuffer.g_CaServerUserProfile.blphoneHome = result.blphoneHome;
                    CDataBuffer.g_CaServerUserProfile.blphoneMobile = result.blphoneMobile;
                    CDataBuffer.g_CaServerUserProfile.blphoneSecretary = result.blphoneSecretary;
                    CDataBuffer.g_CaServerUserProfile.blpostalCode = result.blpostalCode;
                    CDataBuffer.g_CaServerUserProfile.blringFileName = result.blringFileName;
                    CDataBuffer.g_CaServerUserProfile.blringFileUseFlag = result.blringFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.blsection = result.blsection;
                    CDataBuffer.g_CaServerUserProfile.blurl1st = result.blurl1st;
                    CDataBuffer.g_CaServerUserProfile.blurl2nd = result.blurl2nd;
                    CDataBuffer.g_CaServerUserProfile.blurl3rd = result.blurl3rd;
                    CDataBuffer.g_CaServerUserProfile.bluserAdministrator = result.bluserAdministrator;
                    CDataBuffer.g_CaServerUserProfile.blvmNo = result.blvmNo;
                    CDataBuffer.g_CaServerUserProfile.caMode = result.caMode;
                    CDataBuffer.g_CaServerUserProfile.caStatus = result.caStatus;
                    CDataBuffer.g_CaServerUserProfile.changeProfile = result.changeProfile;
                    CDataBuffer.g_CaServerUserProfile.companyName = result.companyName;
                    CDataBuffer.g_CaServerUserProfile.contactName = result.contactName;
                    CDataBuffer.g_CaServerUserProfile.department = result.department;
                    CDataBuffer.g_CaServerUserProfile.emailAddress = result.emailAddress;
                    CDataBuffer.g_CaServerUserProfile.EmailToSMS = result.EmailToSMS;
                    CDataBuffer.g_CaServerUserProfile.extensionArea = result.extensionArea;
                    CDataBuffer.g_CaServerUserProfile.fax = result.fax;
                    CDataBuffer.g_CaServerUserProfile.firstName = result.firstName;
                    CDataBuffer.g_CaServerUserProfile.imageFileName = result.imageFileName;
                    CDataBuffer.g_CaServerUserProfile.imageFileUseFlag = result.imageFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.lastName = result.lastName;
                    CDataBuffer.g_CaServerUserProfile.memo = result.memo;
                    CDataBuffer.g_CaServerUserProfile.nwkDepartmentNo = result.nwkDepartmentNo;
                    CDataBuffer.g_CaServerUserProfile.password = result.password;
                    CDataBuffer.g_CaServerUserProfile.phoneHome = result.phoneHome;
                    CDataBuffer.g_CaServerUserProfile.phoneMobile = result.phoneMobile;
                    CDataBuffer.g_CaServerUserProfile.phoneOffice = result.phoneOffice;
                    CDataBuffer.g_CaServerUserProfile.phoneSecretary = result.phoneSecretary;
                    CDataBuffer.g_CaServerUserProfile.postalCode = result.postalCode;
                    CDataBuffer.g_CaServerUserProfile.ringFileName = result.ringFileName;
                    CDataBuffer.g_CaServerUserProfile.ringFileUseFlag = result.ringFileUseFlag;
                    CDataBuffer.g_CaServerUserProfile.section = result.section;
                    CDataBuffer.g_CaServerUserProfile.url1st = result.url1st;
                    CDataBuffer.g_CaServerUserProfile.url2nd = result.url2nd;
                    CDataBuffer.g_CaServerUserProfile.url3rd = result.url3rd;
                    CDataBuffer.g_CaServerUserProfile.userAdministrator = result.userAdministrator;
                    CDataBuffer.g_CaServerUserProfile.vmNo = result.vmNo;
                    CDataBuffer.g_CaServerUserProfile.blServerEnableExchangeScheduleIntegration = result.blServerEnableExchangeScheduleIntegration;
                    CDataBuffer.g_CaServerUserProfile.blUserEnableExchangeScheduleIntegration = result.blUserEnableExchangeScheduleIntegration;
                    CDataBuffer.g_CaServerUserProfile.blExchangeUserAccount = result.blExchangeUserAccount;
                    CDataBuffer.g_CaServerUserProfile.strExchangeUserAccount = result.strExchangeUserAccount;
                }
                catch (Exception ex)
                {
                    // If an assignment throws, fields already copied keep their new values and the
                    // rest keep their old ones; the error is only logged.
                    LoggerIF.CErrorLog.writeError(" [CScreen -UpdateUserprofileInfo] " + ex.Message.ToString());
                }
            }
        }

        #region --------- Drag and drop internal methods ---------
        /// <summary>
        /// Decides whether a drag entering the list is accepted. Text is accepted as a copy only if
        /// it contains the LDAP or the call-ID delimiter, and bIndgvContactList records that
        /// outcome for GiveFeedback. A dragged DataGridViewRow is accepted unless the network tab
        /// is shown. On the MyList tab it is accepted only when it comes from a different tab group
        /// than the active one; otherwise the effect is left unchanged.
        /// </summary>
        private void dgvContactList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                e.Effect = (e.Data.GetData(DataFormats.Text).ToString().Contains(LDAP_DRAG_AND_DROP_DELIMITER)
                    || e.Data.GetData(DataFormats.Text).ToString().Contains(CALLID_DRAG_AND_DROP_DELIMITER))
                    ? DragDropEffects.Copy : DragDropEffects.None;

                if (e.Effect == DragDropEffects.Copy)
                {
                    bIndgvContactList = true;
                }
                else
                {
                    bIndgvContactList = false;
                }
            }
            else if (e.Data.GetDataPresent(typeof(DataGridViewRow)) && !bIsNetworkTab)
            {
                if (bIsMyListTab)
                {
                    DataGridViewRow row = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
                    // TabGroupIndex is compared with the active tab so a row is not accepted on
                    // the tab it came from.
                    if ((int)row.Cells["TabGroupIndex"].Value != tab_MyList.ActiveTab.Index)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Runs when the drag leaves the list without a drop. It clears the in-list flag and the
        /// cursor. If DragOver highlighted a row (bClear), it removes that highlight and resets
        /// selectedRow to -1 so the operation buttons no longer act on it.
        /// </summary>
        private void dgvContactList_DragLeave(object sender, EventArgs e)
        {
            bIndgvContactList = false;
            Cursor = Cursors.Default;

            if (bClear)
            {
                bClear = false;
                dgvContactList.ClearSelection();
                selectedRow = -1;
                UpdateOperationButton();
            }
        }

        /// <summary>
        /// Highlights the row under the pointer while an accepted text drag moves over the list.
        /// Screen coordinates are converted to list coordinates and mapped to a row index. A
        /// negative index means no row, which clears the selection and refreshes the operation
        /// buttons. The two views correct the raw index differently near the edges.
        /// </summary>
        private void dgvContactList_DragOver(object sender, DragEventArgs e)
        {
            int hightLimit;
            int index;
            Point i;
            Size imgSize;

            // Band below the list's top that counts as header area. For example, a 23-pixel header
            // gives a limit of 28, and a pointer within 28 pixels of Top moves the target one row
            // up.
            hightLimit = dgvContactList.ColumnHeadersHeight + 5;

            // Non-text data, such as a dragged row, gets no highlighting here.
            if (!e.Data.GetDataPresent(typeof(string)))
                return;

            try
            {
                string str;

                str = e.Data.GetData(DataFormats.Text).ToString();

                // e.Effect was set in DragEnter, so only drags accepted there are handled.
                if (e.Effect == DragDropEffects.Copy)
                {
                    if (str.Contains(CALLID_DRAG_AND_DROP_DELIMITER) || str.Contains(LDAP_DRAG_AND_DROP_DELIMITER))
                    {
                        i = dgvContactList.PointToClient(new Point(e.X, e.Y));
                        index = dgvContactList.GetRowColIndex(i.X, i.Y, CCAContactList.RowColIndex.RowIndex);

                        // List view: rows are stacked, so only a pointer in the header band needs
                        // correcting.
                        if (m_bIsListView)
                        {
                            if (index >= 0)
                            {
                                dgvContactList.ClearSelection();

                                // Example: if the hit test gives row 0 while the pointer is in the
                                // header band, index becomes -1 and nothing is selected.
                                if (i.Y < dgvContactList.Top + hightLimit)
                                {
                                    index--;
                                }

                                // The index is checked again because the correction above can make
                                // it negative.
                                if (index >= 0 && !dgvContactList.Rows[index].Selected)
                                {
                                    dgvContactList.Rows[index].Selected = true;
                                    dgvContactList.CurrentCell = dgvContactList.Rows[index].Cells["Contact"];
                                }
                            }
                            else
                            {
                                dgvContactList.ClearSelection();
                                selectedRow = -1;
                                UpdateOperationButton();
                            }
                        }
                        else
                        {
                            // Other view: the first row is selected directly. Later rows have
                            // their index nudged when the pointer lies in edge areas measured in
                            // cell sizes from GetListViewCellSize.
                            if (index == 0)
                            {
                                dgvContactList.Rows[index].Selected = true;
                            }
                            else if (index > 0)
                            {
                                imgSize = dgvContactList.GetListViewCellSize();

                                // Pointer within the leftmost cell width and within one cell
                                // height of Top targets the previous row.
                                if (i.X < imgSize.Width && i.Y + 5 < dgvContactList.Top + imgSize.Height)
                                {
                                    index--;
                                }
                                else if (i.X > dgvContactList.Right - imgSize.Width * 2 && i.X < dgvContactList.Right - imgSize.Width && dgvContactList.Bottom - (i.Y + imgSize.Height) <= imgSize.Height)
                                {
                                    // Pointer in the second cell width from the right edge and
                                    // within one cell height of Bottom targets the next row.
                                    // Example: with a cell width of 100 and Right at 500, X must
                                    // lie between 300 and 400.
                                    index++;
                                }

                                // The nudged index can pass either end of the list, so both bounds
                                // are checked before Rows is indexed.
                                if (index >= 0 &&
                                    index <= dgvContactList.Rows.Count - 1 &&
                                    !dgvContactList.Rows[index].Selected)
                                {
                                    dgvContactList.Rows[index].Selected = true;
                                }
                            }
                            else
                            {
                                dgvContactList.ClearSelection();
                                selectedRow = -1;
                                UpdateOperationButton();
                            }
                        }

                        // Marks that a highlight was made so DragLeave clears it; DragDrop resets
                        // the flag after a text drop so the target stays selected.
                        bClear = true;
                    }
                }

            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen - dgvContactList_DragOver] " + ex.Message.ToString());
            }
        }
 
        /// <summary>
        /// Handles the drop. A DataGridViewRow comes from inside the application and is handed to
        /// the OneLook search dialog if that dialog is open. Any other data is read as text and
        /// either split into LDAP contacts or used to act on the row under the pointer. After a
        /// text drop, bIndgvContactList and the cursor are reset.
        /// </summary>
        private void dgvContactList_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))//from CA to CA
            {
                DataGridViewRow rowFromOL = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
                if (OneLookSearchDlg != null && !OneLookSearchDlg.IsDisposed)
                {
                    int tabOrder = -1;
                    // The active tab's index is passed only for MyGroup tabs; every other tab type
                    // passes -1.
                    if (tab_MyList.ActiveTab.TabType == Components.CCustomTabControl.TabCategorize.MyGroup)
                    {
                        tabOrder = tab_MyList.ActiveTab.Index;
                    }
                    OneLookSearchDlg.AddContact(rowFromOL, tabOrder);
                }
                // Returning here skips the flag and cursor reset at the end of the method.
                return;
            }
            else//from others to CA
            {
                string str = e.Data.GetData(DataFormats.Text).ToString();

                // Only non-empty text that DragEnter accepted as a copy is processed.
                if (e.Effect == DragDropEffects.Copy && !str.Equals(""))
                {
                    //Check for ldap dragdrop
                    if (str.Contains(LDAP_DRAG_AND_DROP_DELIMITER))
                    {
                        // Each line is one contact. Splitting on the CR and LF characters
                        // separately leaves empty pieces between them, and the empty check below
                        // skips those.
                        string[] strLdap = str.Split(Environment.NewLine.ToCharArray());

                        foreach (string item in strLdap)
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                // Each line holds three fields split by the delimiter, written
                                // here as D. For "user D mid D rest", the name is the text before
                                // the first D, the second field lies between the two Ds, and the
                                // third field is everything after the second D.
                                int nIndexFirstDelimiter = item.IndexOf(LDAP_DRAG_AND_DROP_DELIMITER);
                                string strUserName = item.Substring(0, nIndexFirstDelimiter);

                                int nIndexSecondDelimiter = item.IndexOf(LDAP_DRAG_AND_DROP_DELIMITER, nIndexFirstDelimiter + 1);
                                // The middle field's length is the gap between the delimiters
                                // minus one delimiter length. Example: with a two-character D at
                                // positions 5 and 12, the field starts at 7 and is 5 characters
                                // long.
                                string strPubMSL = item.Substring(nIndexFirstDelimiter + LDAP_DRAG_AND_DROP_DELIMITER.Length, nIndexSecondDelimiter - nIndexFirstDelimiter - LDAP_DRAG_AND_DROP_DELIMITER.Length);

                                string strCompIPPinque = item.Substring(nIndexSecondDelimiter + LDAP_DRAG_AND_DROP_DELIMITER.Length);

                                AddLdapContact(strUserName, strPubMSL, strCompIPPinque);
                            }
                        }
                    }
                    //Check for callid dragdrop
                    else if (str.Contains(CALLID_DRAG_AND_DROP_DELIMITER))
                    {
                        // The drop point is mapped to a row the same way as in DragOver.
                        Point i = dgvContactList.PointToClient(new Point(e.X, e.Y));
                        int index = dgvContactList.GetRowColIndex(i.X, i.Y, CCAContactList.RowColIndex.RowIndex);

                        if (index >= 0)
                        {
                            // Selecting the Contact cell puts the dropped-on row in the selection
                            // before the operation runs.
                            if (!dgvContactList.Rows[index].Cells["Contact"].Selected)
                            {
                                dgvContactList.Rows[index].Cells["Contact"].Selected = true;
                            }

                            // Only rows whose PhoneType is 0 proceed; boDropTransfer is raised in
                            // the shared buffer just before ContactListOperation runs.
                            if (((int)dgvContactList.Rows[index].Cells["PhoneType"].Value).Equals(0))
                            {
                                CDataBuffer.boDropTransfer = true;
                                ContactListOperation();
                            }
                        }
                    }

                    // Resetting bClear keeps a later DragLeave from clearing this selection.
                    bClear = false;
                }
            }

            bIndgvContactList = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts a drag from the contact list with the call ID string as text and a copy effect.
        /// DoDragDrop returns only when the drag ends. While it runs, GiveFeedback and
        /// QueryContinueDrag fire on the list, and the drop handlers above fire whenever the
        /// pointer is over it.
        /// </summary>
        public void trigger_GiveFeedBack(string strCallID)
        {
            dgvContactList.DoDragDrop(strCallID, DragDropEffects.Copy);
        }

        /// <summary>
        /// Chooses the cursor during a drag that started from the list. Inside the list, a copy
        /// shows the default cursor only over a row whose PhoneType is 0 and the No cursor anywhere
        /// else. Outside the list, default cursors are turned off while
        /// GlobalData.CData.bParkChgCursor is set.
        /// </summary>
        private void dgvContactList_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effect == DragDropEffects.Copy)
            {
                if (bIndgvContactList)
                {
                    // Control.MousePosition is in screen coordinates, so it is converted before
                    // the hit test.
                    Point i = dgvContactList.PointToClient(Control.MousePosition);
                    int index = dgvContactList.GetRowColIndex(i.X, i.Y, CCAContactList.RowColIndex.RowIndex);

                    // The index is checked against both ends before Rows is indexed.
                    if (index >= 0 && index < dgvContactList.RowCount)
                    {
                        if (((int)dgvContactList.Rows[index].Cells["PhoneType"].Value).Equals(0))
                        {
                            e.UseDefaultCursors = true;
                        }
                        else
                        {
                            e.UseDefaultCursors = false;
                            Cursor = Cursors.No;
                        }
                    }
                    else
                    {
                        e.UseDefaultCursors = false;
                        Cursor = Cursors.No;
                    }
                }
                else
                {
                    if (GlobalData.CData.bParkChgCursor )
                    {
                        e.UseDefaultCursors = false;
                    }
                    else
                    {
                        e.UseDefaultCursors = true;
                    }
                }
            }
            else
            {
                // With no copy effect, the default cursors come back and the form's own cursor is
                // reset.
                e.UseDefaultCursors = true;
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Cancels the drag when both mouse buttons are held. Bit 2 of KeyState is the right
        /// button, so pressing right during a left-button drag ends it without a drop.
        /// </summary>
        private void dgvContactList_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if ((e.KeyState & 2) == 2 && Control.MouseButtons == (MouseButtons.Left | MouseButtons.Right))
            {
                e.Action = DragAction.Cancel;
            }
        }
        #endregion

        /// <summary>
        /// Forwards a password-change response to the options dialog only while that dialog exists.
        /// op is set when Respond_OptionMyContact opens the dialog and is nulled after it closes,
        /// so later responses are dropped.
        /// </summary>
        public void Response_ChangeLoginPassword(ClientEngine.DataStructure.CDataStrucPBXControl.ChangeLoginPassword result)
        {
            if (op != null)
            {
                op.Response_ChangePasswordResult(result);
            }
        }
        
        /// <summary>
        /// Remembers the first visible row after each vertical scroll; horizontal scrolling leaves
        /// it unchanged.
        /// </summary>
        private void dgvContactList_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                m_LastSelectedRowForScroll = dgvContactList.FirstDisplayedScrollingRowIndex;
            }
        }

        /// <summary>
        /// Wraps heightAddedForNormalMode; SetupListViewTabControl writes it with the height of the
        /// list-view panel.
        /// </summary>
        public int m_heightAddedForNormalMode
        {
            get
            {
                return heightAddedForNormalMode;
            }
            set
            {
                heightAddedForNormalMode = value;
            }
        }

        #region ------- Search, Dial, ListView -------
        /// <summary>
        /// Rebuilds the search and dial boxes for the layout in CDataBuffer.iSearchDial. Both boxes
        /// are cleared, and the search TextChanged handler runs so the list matches the empty
        /// search. The dial combo box then moves to the container of the chosen layout; in
        /// WinForms, adding a control to another container removes it from its old one. After the
        /// first setup, LoadMode reapplies the screen mode, and the first row is selected.
        /// </summary>
        public void setupSearchNDial()
        {
            tbSearchBox.Text = "";
            cbDialBox.Text = "";
            tbSearchBox_TextChanged(tbSearchBox, new EventArgs());

            try
            {
                // Layout 1 hides the separate dial box and puts the dial combo in column 0, row 1
                // of tableLayoutPanel20 with a 41-character limit.
                if (CDataBuffer.iSearchDial == 1)
                {
                    cbDialBox1.Visible = false;
                    cbDialBox.Size = new System.Drawing.Size(200, 22);
                    cbDialBox.Dock = DockStyle.Top;        
                    cbDialBox.MaxLength = 41;
                    tableLayoutPanel20.Controls.Add(cbDialBox, 0, 1);
                    pnlDialSearchRightDot.Visible = false;
                    pnlDialSearchDot.Visible = false;
                    tableLayoutPanel9.Visible = false;
                    tableLayoutPanel20.Visible = true;
                    pnlLeftSearchDial.Visible = true;
                    pnlRightSearchDial.Visible = true;
                }
                else
                {
                    // Any other value puts the dial combo in column 1, row 0 of tableLayoutPanel10
                    // with a 32-character limit and empties tableLayoutPanel2.
                    cbDialBox.MaxLength = 32;
                    tableLayoutPanel2.Controls.Clear();
                    cbDialBox.Size = new System.Drawing.Size(179, 22);
                    cbDialBox.Dock = DockStyle.Top;
                    tableLayoutPanel10.Controls.Add(cbDialBox, 1, 0);
                    pnlDialSearchRightDot.Visible = true;
                    pnlDialSearchDot.Visible = true;
                    tableLayoutPanel9.Visible = true;
                    tableLayoutPanel20.Visible = false;
                    pnlLeftSearchDial.Visible = false;
                    pnlRightSearchDial.Visible = false;
                }

                // Respond_OptionMyContact clears m_bIsFirstSetUp before calling here, so a format
                // change from the options dialog reloads the mode; while the flag stays set, the
                // mode is not reloaded.
                if (!m_bIsFirstSetUp)
                {
                    if (!bNormalMode)
                    {
                        LoadMode(CEnum.CAMainUI.compact);
                    }
                    else if (m_bIsHideLeftWindow)
                    {
                        // With the left window hidden, the normal mode is reloaded only for user
                        // modes other than supervisor, console and consoletrial.
                        if ((CLogin.CAUserMode != CEnum.CAMode.supervisor) && (CLogin.CAUserMode != CEnum.CAMode.console) && (CLogin.CAUserMode != CEnum.CAMode.consoletrial))
                        {
                            LoadMode(CEnum.CAMainUI.normal);
                        }
                    }
                    else
                    {
                        LoadMode(CEnum.CAMainUI.normal);
                    }
                }

                dgvContactList.Focus();
                // Row 0 is selected only when the list has rows; an empty list keeps no selection.
                if(dgvContactList.RowCount > 0)
                {
                    dgvContactList.CurrentCell = dgvContactList.Rows[0].Cells["Contact"];
                    dgvContactList.Rows[0].Cells["Contact"].Selected = true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(" [CScreen -SetupSearchAndDialBox] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Switches the contact list to list view. IsShownServerList decides which background image
        /// set the list-view panel gets.
        /// </summary>
        public void SetupListView()
        {
            if (IsShownServerList())
            {
                SetupListViewTabControl(true);
            }
            else
            {
                SetupListViewTabControl(false);
            }

            dgvContactList.ContactView = CCAContactList.View.ListView;
        }

        #endregion

        /// <summary>
        /// Closes the progress dialog if one exists and then calls UpdateProgressBarDipose; with no
        /// dialog, nothing happens.
        /// </summary>
        public void CloseProgressBar()
        {
            if (ProgressBarDialog != null)
            {
                ProgressBarDialog.Close();
                UpdateProgressBarDipose();
            }
        }

        /// <summary>
        /// A click on empty list space clears the selection and the current contact and refreshes
        /// the operation buttons. A right click also sets m_ContactRightMenuOnSpace, and the
        /// pointer position is kept in FirstMouseposition.
        /// </summary>
        private void dgvContactList_ClickedOnEmptySpace(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                m_ContactRightMenuOnSpace = true;
            }

            FirstMouseposition = Control.MousePosition;
            dgvContactList.ClearSelection();
            selectedRow = -1;
            currentContact = null;
            UpdateOperationButton();
        }

        /// <summary>
        /// Overload for a bound grid row: it takes the DataRow behind the row through its
        /// DataRowView and delegates to the DataRow overload.
        /// </summary>
        private string GetContactDisplayStatusText(DataGridViewRow dgvRowDisplay)
        {
            DataRowView drv = dgvRowDisplay.DataBoundItem as DataRowView;

            return GetContactDisplayStatusText(drv.Row);
        }

        /// <summary>
        /// Builds the status suffix shown after a contact, starting with " - ", or returns an empty
        /// string. Only the first match counts, in this order: absence message, Do Not Disturb,
        /// talking, ringing, then any other forward text. For example, a row with an absence
        /// message and ExtStatus Talking shows only the absence message.
        /// </summary>
        private string GetContactDisplayStatusText(DataRow dgvRowDisplay)
        {
            StringBuilder strStatusText = new StringBuilder();

            try
            {
                // DBNull is checked first because casting it to string throws.
                if ((dgvRowDisplay["AbsentMsg"] != DBNull.Value) && !string.IsNullOrEmpty((string)dgvRowDisplay["AbsentMsg"]))
                {
                    strStatusText.Append(" - ");
                    strStatusText.Append(dgvRowDisplay["AbsentMsg"]);
                }
                else if (dgvRowDisplay["FwdDND"] != DBNull.Value && (string)dgvRowDisplay["FwdDND"] == "Do Not Disturb")
                {
                    strStatusText.Append(" - ");
                    strStatusText.Append(CConstant.GetInstance.CL_DND);
                }
                else if ((dgvRowDisplay["ExtStatus"] != DBNull.Value) && (((ClientEngine.DataStructure.CDataStrucMain.LineStatus)dgvRowDisplay["ExtStatus"]) == ClientEngine.DataStructure.CDataStrucMain.LineStatus.Talking))
                {
                    strStatusText.Append(" - ");
                    strStatusText.Append(CConstant.GetInstance.CL_ONTHEPHONE);
                }
                else if ((dgvRowDisplay["ExtStatus"] != DBNull.Value) && (((ClientEngine.DataStructure.CDataStrucMain.LineStatus)dgvRowDisplay["ExtStatus"]) == ClientEngine.DataStructure.CDataStrucMain.LineStatus.Ringing))
                {
                    strStatusText.Append(" - ");
                    strStatusText.Append(CConstant.GetInstance.CL_RINGING);
                }
                else if (dgvRowDisplay["FwdDND"] != null && !string.IsNullOrEmpty(dgvRowDisplay["FwdDND"].ToString()))
                {
                    // Any other non-empty FwdDND value counts as a forward. "Forward" alone shows
                    // CL_FORWARD, and a value such as 200 shows CL_FORWARD followed by ": 200".
                    string strFlag = dgvRowDisplay["FwdDND"].ToString();

                    if (strFlag == "Forward")
                    {
                        strFlag = CConstant.GetInstance.CL_FORWARD;
                    }
                    else if (strFlag != "Do Not Disturb")
                    {
                        strFlag = CConstant.GetInstance.CL_FORWARD + ": " + strFlag;
                    }

                    strStatusText.Append(" - ");
                    strStatusText.Append(strFlag);
                }
                
                else
                {
                    strStatusText.Append("");
                }
            }
            catch (Exception ex)
            {
                // A failed cast is written to the console rather than to the error log, and
                // whatever text was built so far is returned.
                Console.WriteLine("[CScreen.cs][GetContactDisplayStatusText] " + ex.Message);
                strStatusText.Append("");
            }

            return strStatusText.ToString();
        }

        /// <summary>
        /// Shows the list-view panel (tableLayoutPanel8 and its edge panels) and replaces the group
        /// tab strip with the label and combo box. It also sets m_bIsListView, which DragOver uses
        /// to pick its row-correction rules. The panel height is stored as the height added for
        /// both compact and normal modes.
        /// </summary>
        private void SetupListViewTabControl(bool visiblePanel)
        {
            try
            {
                if (!tableLayoutPanel8.Visible)
                {
                    tableLayoutPanel8.Visible = true;
                    pnlServerContactDot.Visible = true;
                    pnlServerContactRightDot.Visible = true;
                }

                lbl_ContactGroupName.Visible = true;
                cb_ContactListGroup.Visible = true;
                tab_ContactListGroup.Visible = false;

                EnabledListViewPanel(visiblePanel);
                m_bIsListView = true;
                heightAddedForCompact = tableLayoutPanel8.Height;
                m_heightAddedForNormalMode = heightAddedForCompact;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(" [CScreen -SetupListViewTabControl] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Uses the layer-3 background set for the panel and its two edge panels when enabled, and
        /// the layer-2 set otherwise.
        /// </summary>
        private void EnabledListViewPanel(bool enabled)
        {
            if (enabled)
            {
                tableLayoutPanel8.BackgroundImage = CA.Properties.Resources.img_layer3_2;
                pnlServerContactDot.BackgroundImage = CA.Properties.Resources.img_layer3_1;
                pnlServerContactRightDot.BackgroundImage = CA.Properties.Resources.img_layer3_3;

            }
            else
            {
                tableLayoutPanel8.BackgroundImage = CA.Properties.Resources.img_layer2_2;
                pnlServerContactDot.BackgroundImage = CA.Properties.Resources.img_layer2_1;
                pnlServerContactRightDot.BackgroundImage = CA.Properties.Resources.img_layer2_3;
            }
        }

        /// <summary>
        /// After the view changes, selects the row returned by SearchVisibleDGVRow(0) and makes its
        /// Contact cell current. If no row comes back, the selection stays as it was.
        /// </summary>
        private void dgvContactList_ContactListViewChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvInvisibleIndex = dgvContactList.SearchVisibleDGVRow(0);
                if (dgvInvisibleIndex != null)
                {
                    dgvContactList.ClearSelection();
                    dgvInvisibleIndex.Selected = true;
                    dgvContactList.CurrentCell = dgvInvisibleIndex.Cells["Contact"];
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CScreen][dgvContactList_ContactListViewChanged] " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the speed-dial handler on first use and reports whether the PBX accepted the
        /// system speed-dial request. Removing the SDMakeCall handler before adding it keeps it
        /// subscribed once.
        /// </summary>
        public void Response_SystemSpeedDial(ClientEngine.DataStructure.CDataStrucPBXControl.SetSystemSpeedDial result)
        {
            if (sd == null)
            {
                sd = new SpeedDial.CSpeedDial(m_FunctionKey);
                sd.SDMakeCall -= sd_SDMakeCall;
                sd.SDMakeCall += sd_SDMakeCall;
            }

            // Only RequestCommonResult.OK counts as success; every other result reports false.
            if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.OK)
            {
                sd.PBXRequestReturn(true);
                return;
            }

            sd.PBXRequestReturn(false);
        }

        /// <summary>
        /// Stores the returned profile; a null result keeps the current one. Unlike
        /// UpdateUserprofileInfo, the whole profile reference is replaced and no extension check is
        /// made. If isOpRespondFinish is false, it opens the options dialog modally and applies
        /// what changed once it closes. ShowDialog blocks until then, so every step after it sees
        /// the saved settings.
        /// </summary>
        public void Respond_OptionMyContact(ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            if (result != null)
            {
                CDataBuffer.g_CaServerUserProfile = result;
            }

            // isOpRespondFinish is set before the dialog opens, so another response arriving while
            // it is open only updates the profile.
            if (!isOpRespondFinish)
            {
                op = new COption();
                isOpRespondFinish = true;
                // Each handler is removed before being added so it is attached once.
                op.keyAssign_AssignKeyFocusEvent -= op_keyAssign_AssignKeyFocusEvent;
                op.keyAssign_AssignKeyFocusEvent += op_keyAssign_AssignKeyFocusEvent;
                op.saveGlobalKey -= options_saveGlobalKey;
                op.saveGlobalKey += options_saveGlobalKey;

                // The dialog is told about a lost LAN connection before it is shown.
                if (!bIsLANConnected)
                {
                    op.LANDisconnectedEvent();
                }

                op.ShowDialog(this);

                // The VM address update runs only for a positive vmNo. The change flag is cleared
                // only in that case, so it stays set when vmNo is 0 or less.
                if (CDataBuffer.bIsVMChange && CDataBuffer.g_CaServerUserProfile.vmNo > 0)
                {
                    UpdateVMAClientIPAddr();
                    CDataBuffer.bIsVMChange = false;
                }

                if (CDataBuffer.bIsMacroChanged)
                {
                    CDataBuffer.bIsMacroChanged = false;
                    CClsCallControl.GetCallControlInstance().UpdateCallLog();
                }

                //DialBox & SearchBox
                m_bIsFirstSetUp = false;
                // m_bIsFirstSetUp was cleared just above, so setupSearchNDial also reloads the
                // screen mode when the search format changed.
                CEnum.CALocalSetting setting = (CEnum.CALocalSetting)op.v_localSetting;
                if (setting.iSearchFormat != CDataBuffer.iSearchDial)
                {
                    setupSearchNDial();
                }

                // After disposal op is null, so Response_ChangeLoginPassword ignores later
                // responses.
                op.Dispose();
                op = null;

                CDebugLog.writeInfo("[MAIN] Close option screen");

                // Auto-minimize is reapplied from the first rows of the option and app-info
                // tables, so both tables need at least one row.
                SetAutoMinimizeEvent(this, new EventArgs<int, bool, int>
                    ((int)CDataBuffer.dtblOption.Rows[0]["Min_App"],
                      (bool)CDataBuffer.dtblOption.Rows[0]["AutoMin"],
                      (int)CDataBuffer.dtblAppInfo.Rows[0]["Auto_Login"])
                    );

                if (bIsLANConnected)
                {
                    UpdateMSWIcon();
                    UpdateOperationButton();
                }

                // The call control display mode is switched, and its layout updated, only when the
                // stored value differs from the current one.
                int intCallControlDisplay = 0;
                DataRow drOption = CDataBuffer.dtblOption.Rows[0];
                if (drOption != null)
                {
                    intCallControlDisplay = (int)drOption["CC_DiplayMode"];
                    if (intCallControlDisplay != (int)CClsCallControl.GetCallControlInstance().CallControlDisplay)
                    {
                        CClsCallControl.GetCallControlInstance().CallControlDisplay = (CEnum.CAContactLstDisp)intCallControlDisplay;
                        CallControlDisplayModeChange();
                    }
                }


                // Update contact name
                if (CDataBuffer.bIsContNameAutoUpdateSettingChanged)
                {
                    // The name-update timer setting is applied only when the option record is
                    // found and the value is not DBNull; the change flag is cleared either way.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option) &&
                        CWrapManager.Get("ContactNameAutoUpdate") != DBNull.Value)
                    {
                        SetContactNameAutoUpdateTimerTimer((bool)CWrapManager.Get("ContactNameAutoUpdate"));
                    }

                    CDataBuffer.bIsContNameAutoUpdateSettingChanged = false;
                }

            }
        }

    }
}
