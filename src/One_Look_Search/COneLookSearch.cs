/*
 * Provides a search window that looks up a name in the application's own contacts and, optionally,
 * on one chosen LDAP server, showing the results in one grid from which the user can call, e-mail
 * or add a contact. Local search runs through a COneLookSearchCtrl, and the grid binds to that
 * engine's table. LDAP search runs on a worker thread (SearchLDAP, FindEvent), and ReportResult
 * marshals its result back into the same engine. Settings, host callbacks and server profiles come
 * from a communications block passed to Refresh, which the constructor calls before it reads the
 * checkbox states. m_IsFindInProgress allows one LDAP search at a time, and on closing the window
 * position, checkbox states, server list and ten-entry name history are written back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using CA.Main;
using CA.DataBase;
using CA.Contact_List;
using CA.CallControl;
using CA.Ldap;
using Components.CCustomItems;
using Components.CDialog;
using Ldap;
using Ldap.LdapCommunicationsHelper;
using System.Runtime.InteropServices;
using System.Threading;
using LoggerIF;
using System.Text;

namespace CA.One_Look_Search
{
    /// <summary>
    /// Dials and edits nothing itself: it raises MakeCall and UpdateToContactList for its owner,
    /// and FormClosing drops every subscriber.
    /// </summary>
    public class COneLookSearch : Components.CForm.CABaseForm
    {
        #region Members

        /// <summary>
        /// Names of optional result columns; dgv_Result_DataSourcedChanged hides them only when the
        /// bound table contains them, so tables without them still bind.
        /// </summary>
        internal const string STR_EMAIL_SORTABLE = "EmailSortableItem";
        internal const string STR_SEQUENCE_TAB = "SequenceTab";

        /// <summary>
        /// Set true in Load and false at the end of FormClosing, so an owner can tell whether the
        /// window is showing.
        /// </summary>
        private bool bIsWindowOpen;
        private ContactListMode _contactMode;
        private CContactList ContactDlg = null;

        private ToolTip m_btnTips = new ToolTip();

        public bool IsWindowOpen
        {
            get { return bIsWindowOpen; }
            set { bIsWindowOpen = value; }
        }

        /// <summary>
        /// Backing delegate for MakeCall; m_btnMakeCall_Click raises it with the number to dial and
        /// the PBX association id, and FormClosing sets it to null.
        /// </summary>
        private event EventHandler<EventArgs<string, Int32>> hb;
        /// <summary>
        /// Backing delegate for UpdateToContactList; UpdateContactList raises it after a contact
        /// dialog returns OK, and FormClosing sets it to null.
        /// </summary>
        private EventHandler<EventArgs<ContactListMode, Int32>> hc;

        /// <summary>
        /// Add and remove lock the form so concurrent subscriptions do not lose handlers; raising
        /// reads the field without the lock.
        /// </summary>
        internal event EventHandler<EventArgs<string, int>> MakeCall
        {
            add { lock (this) hb += value; }
            remove { lock (this) hb -= value; }
        }
        internal event EventHandler<EventArgs<ContactListMode, int>> UpdateToContactList
        {
            add { lock (this) hc += value; }
            remove { lock (this) hc -= value; }
        }

        /// <summary>
        /// Created on the first search and reused afterwards; it holds the table the grid binds to,
        /// collects both local and LDAP rows, and is disposed and cleared in FormClosing.
        /// </summary>
        private COneLookSearchCtrl searchEngine;
        #region LDAP

        /// <summary>
        /// Ten-slot profile array loaded from CLdap on the first click of the server settings
        /// button; after that click m_ServerProfile refers to this same array.
        /// </summary>
        private StServerProfile[] stServerProfile;
        /// <summary>
        /// Saved window position; -1 in either coordinate makes Load centre the form instead.
        /// </summary>
        private Point ptWinLocation = new Point();
        /// <summary>
        /// Copy of the block passed to Refresh; FindEvent reads log paths, root DN, search filter
        /// and attribute names from it on the worker thread.
        /// </summary>
        private StCommunicationsBlock m_stCommunicationsBlock;
        /// <summary>
        /// One entry per server slot, indexed like the block's profile array and including unnamed
        /// slots; the combo lists only named slots, so a combo index is not a slot index.
        /// </summary>
        private StServerProfile[] m_ServerProfile = new StServerProfile[10];

        /// <summary>
        /// Callback function for sending email.
        /// </summary>
        private EmailCallBackType m_EmailCallBack;
        /// <summary>
        /// Save Server List call back;
        /// </summary>
        private SaveServerListCallBackType m_SaveServerListCallBack;
        /// <summary>
        /// Save Name List call back;
        /// </summary>
        private SaveNameListCallBackType m_SaveNameListCallBack;
        /// <summary>
        /// GetInternationalText Call Back
        /// </summary>
        private GetInternationalTextCallBackType m_GetInternationalTextCallBack;
        /// <summary>
        /// Internationalization delegate for LDAP server setting.
        /// </summary>
        private InternationalizationDelegateType m_InternationalizationDelegate;

        /// <summary>
        /// Total LDAP search result records
        /// </summary>
        private int m_TotalRecords = 0;
        /// <summary>
        /// LDAP result for the current page view.
        /// </summary>
        private DataTable m_PageResult = null;

        /// <summary>
        /// Control find ldap execution concurrently.
        /// </summary>
        private bool m_IsFindInProgress = false;

        /// <summary>
        /// Show the progress bar while searching from LDAP.
        /// </summary>
        private CLdapFindProgress m_findProgressBar;
        /// <summary>
        /// Parameterized Thread start - LDAP Search result
        /// </summary>
        private ParameterizedThreadStart m_findParamThreadStart;
        /// <summary>
        /// Find thread - LDAP Search result
        /// </summary>
        private Thread m_findThread;

        /// <summary>
        /// Find thread parameters.
        /// </summary>
        private class FindThreadParameter
        {
            /// <summary>
            /// Slot in m_ServerProfile, found by profile name in SearchLDAP.
            /// </summary>
            public int m_SelProfileIndex;
            /// <summary>
            /// Search text captured on the UI thread, so the worker never reads the combo box.
            /// </summary>
            public string m_Expression;
            /// <summary>
            /// Form the worker uses to check IsDisposed and to BeginInvoke back to the UI thread.
            /// </summary>
            public COneLookSearch m_Instance;
        }

        /// <summary>
        /// Search expression.
        /// </summary>
        private string m_findProgressMsg = string.Empty;

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls that Refresh fills, and
        /// Refresh must fill the LDAP combo before the checkbox logic below tests its item count.
        /// </summary>
        public COneLookSearch()
        {
            InitializeComponent();

            // init Ldap's delegate & comm block
            StCommunicationsBlock commBlock = new StCommunicationsBlock();
            // BuildCommunicationBlock fills the block by reference; Refresh with initData true
            // then copies it and turns its function pointers into delegates.
            CLdap.GetInstance().BuildCommunicationBlock(ref commBlock);
            Refresh(commBlock, true);
            
            ShowInTaskbar = false; // If TopMost is true, corresponding windows will hide behind this window. Taskbar item toggling is controlled by this property.

            // By default LDAP search is on only when at least one named profile exists; stored
            // login settings may override this just below.
            chkUseLdapForContact.Checked = cboLdapForContact.Items.Count > 0;
            // Only the first row of the login table is read, and a DBNull value leaves the default
            // in place.
            if (CDataBuffer.dtblLoginInfo != null)
            {
                if (CDataBuffer.dtblLoginInfo.Rows[0]["chkSearchCA"] != DBNull.Value)
                {
                    chkSearchCA.Checked = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["chkSearchCA"];
                }
                if (CDataBuffer.dtblLoginInfo.Rows[0]["chkUseLdapForContact"] != DBNull.Value)
                {
                    chkUseLdapForContact.Checked = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["chkUseLdapForContact"];
                }
            }

            // The LDAP checkbox stays disabled when there are no profiles, and the server combo is
            // usable only while the checkbox is both enabled and checked.
            chkUseLdapForContact.Enabled = cboLdapForContact.Items.Count > 0;
            cboLdapForContact.Enabled = chkUseLdapForContact.Enabled
                ? chkUseLdapForContact.Checked
                : false;

            // Search needs at least one source and some text; for example, a checked CA box with
            // an empty search box leaves the button disabled.
            btn_searchAll.Enabled = (chkSearchCA.Checked || chkUseLdapForContact.Checked)
                && cbo_Search.Text.Length > 0;
            //InitLanguage
            InitLanguage();
        }

        #endregion Constructor

        /// <summary>
        /// Reapplies every visible text from CConstant, and can run again whenever the language
        /// changes.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.SEARCH_ALL;
            grpBox_Search.Text = CConstant.GetInstance.LB_SEARCH;
            btn_searchAll.Text = CConstant.GetInstance.SEARCH_BTN_SEARCH;
            m_btnMakeCall.Text = CConstant.GetInstance.SEARCH_BTN_MAKECALL;
            m_btnEmail.Text = CConstant.GetInstance.SEARCH_BTN_EMAIL;
            m_btnAddContact.Text = CConstant.GetInstance.SEARCH_BTN_ADDCONTACT;
            chkSearchCA.Text = CConstant.GetInstance.SEARCH_CHK_SEARCHCA;
            chkUseLdapForContact.Text = CConstant.GetInstance.SEARCH_CHK_SEARCHLDAP;
            m_DialContextMenuItem.Text = CConstant.GetInstance.SEARCH_RCM_MAKECALL;
            m_EmailContextMenuItem.Text = CConstant.GetInstance.SEARCH_RCM_EMAIL;
            m_AddToContactContextMenuItem.Text = CConstant.GetInstance.SEARCH_RCM_ADDCONTACT;

            // Grid columns exist only after a data source is bound, so headers are set here only
            // in that case; otherwise dgv_Result_DataSourcedChanged sets them.
            if (m_dgvResults.DataSource != null)
            {
                m_dgvResults.Columns["DisplayName"].HeaderText = CConstant.GetInstance.CB_NAME;
                m_dgvResults.Columns["PhoneOffice"].HeaderText = CConstant.GetInstance.CB_PN;
                m_dgvResults.Columns["Location"].HeaderText = CConstant.GetInstance.SEARCH_DGV_HDRLOCATION;
            }//to reset headers when localize changes

            // Delays are in milliseconds: the tip appears after 1 second, stays for 5 seconds, and
            // reappears after half a second when the pointer moves between controls.
            m_btnTips.ShowAlways = true;
            m_btnTips.AutoPopDelay = 5000;
            m_btnTips.InitialDelay = 1000;
            m_btnTips.ReshowDelay = 500;
            m_btnTips.SetToolTip(btnLdapServerSetting, GetInternationalizedString("Setting"));
        }

        /// <summary>
        /// With initData true it stores the block, builds delegates from its function pointers, and
        /// fills the server combo, name history and saved position. With initData false it only
        /// refreshes the progress window and thread start. Either way it clears m_IsFindInProgress,
        /// so a later search is allowed.
        /// </summary>
        public void Refresh(StCommunicationsBlock communicationsBlock, bool initData)
        {
            if (initData)
            {
                m_stCommunicationsBlock = communicationsBlock;

                // Initialize Cultureode with "Communications Assistant" if it is null.
                if ((string.IsNullOrEmpty(m_stCommunicationsBlock.m_CultureCode)) == true)
                {
                    m_stCommunicationsBlock.m_CultureCode = "Communications Assistant";
                }

                // Email Call Back handle.
                m_EmailCallBack = (EmailCallBackType)Marshal.GetDelegateForFunctionPointer(
                    communicationsBlock.m_EmailCallBack, typeof(EmailCallBackType));

                // Save Server List Call Back handle.
                m_SaveServerListCallBack = (SaveServerListCallBackType)Marshal.GetDelegateForFunctionPointer(
                    communicationsBlock.m_SaveServerListCallBack, typeof(SaveServerListCallBackType));

                // Save Name List Call Back handle.
                m_SaveNameListCallBack = (SaveNameListCallBackType)Marshal.GetDelegateForFunctionPointer(
                    communicationsBlock.m_SaveNameListCallBack, typeof(SaveNameListCallBackType));

                // GetInternationalText Call Back handle.
                m_GetInternationalTextCallBack = (GetInternationalTextCallBackType)Marshal.GetDelegateForFunctionPointer(
                    communicationsBlock.m_GetInternationalizedTextCallBack, typeof(GetInternationalTextCallBackType));

                // Internationalization delegate.
                m_InternationalizationDelegate = new InternationalizationDelegateType(GetInternationalizedString);

                #region m_ServerProfile

                // Filled only while the combo is empty, so a repeated Refresh adds no duplicates.
                // Every slot is copied, but only named slots are listed; if several slots are
                // marked selected, the last one wins.
                if (cboLdapForContact.Items.Count == 0)
                {
                    for (int i = 0; i < communicationsBlock.m_ServerProfile.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(communicationsBlock.m_ServerProfile[i].m_ProfileName))
                        {
                            cboLdapForContact.Items.Add(communicationsBlock.m_ServerProfile[i].m_ProfileName);

                            if (communicationsBlock.m_ServerProfile[i].m_IsServerSelected == true)
                            {
                                cboLdapForContact.SelectedIndex = cboLdapForContact.Items.Count - 1;
                            }
                        }

                        // Copied at the same index even when unnamed, which keeps m_ServerProfile
                        // aligned with the block's slots.
                        m_ServerProfile[i] = communicationsBlock.m_ServerProfile[i];
                    }
                }

                //end of LDAP related

                #endregion m_ServerProfile

                #region cbo_Search

                if (cbo_Search.Items.Count == 0)
                {
                    // Blank entries are skipped; for example, a saved list of three names and
                    // seven empty strings yields three items.
                    for (int j = 0; j < communicationsBlock.m_NameList.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(communicationsBlock.m_NameList[j]))
                        {
                            cbo_Search.Items.Add(communicationsBlock.m_NameList[j]);
                        }
                    }
                }

                #endregion cbo_Search

                ptWinLocation = new Point(communicationsBlock.m_Ldap_X_Location, communicationsBlock.m_Ldap_Y_Location);
            }

            // The progress window is created once and kept; if a search is showing it, its text is
            // reset to the last stored message.
            if (m_findProgressBar == null)
            {
                m_findProgressBar = new CLdapFindProgress(this, new InternationalizationDelegateType(GetInternationalizedString));
            }
            else if (m_findProgressBar.Visible)
            {
                m_findProgressBar.SetText(m_findProgressMsg);
            }

            // Parameterized thread start
            m_findParamThreadStart = new System.Threading.ParameterizedThreadStart(FindEvent);

            // This is for LDAP search
            m_IsFindInProgress = false;
        }


        /// <summary>
        /// Passes the text through the host's translation callback with a 65535-character buffer
        /// and keeps only the characters the callback reports. It returns the input unchanged when
        /// there is no callback, when the input is null or empty, or when nothing was processed.
        /// For example, if 7 characters are reported, the first 7 characters of the buffer are
        /// returned.
        /// </summary>
        private string GetInternationalizedString(string textToTranslate)
        {
            if (m_GetInternationalTextCallBack == null || string.IsNullOrEmpty(textToTranslate) == true)
            {
                return textToTranslate;
            }

            Int32 STR_LENGTH = 0xffff;
            // Capacity and maximum capacity are equal, so the callback writes into a buffer of
            // fixed size.
            StringBuilder translatedText = new StringBuilder(STR_LENGTH, STR_LENGTH);
            UInt32 charactersProcessed = 0;

            m_GetInternationalTextCallBack(textToTranslate, ref translatedText, ref charactersProcessed);

            if (charactersProcessed == 0)
            {
                return textToTranslate;
            }

            return translatedText.ToString().Substring(0, (int)charactersProcessed);
        }

        #region Form Event

        /// <summary>
        /// Applies the position saved in the communications block, or centres the form when either
        /// coordinate is -1.
        /// </summary>
        private void COneLookSearch_Load(object sender, EventArgs e)
        {
            if (ptWinLocation.X == -1 || ptWinLocation.Y == -1)
            {
                CenterToScreen();
            }
            else
            {
                Location = ptWinLocation;
            }
            IsWindowOpen = true;
        }

        /// <summary>
        /// Tears down in a set order. The search engine and subscribers go first so no late results
        /// or events reach the owner, settings are then written to the login table, the connection
        /// of a running LDAP search is dropped, and finally the server list and name history go to
        /// the host callbacks.
        /// </summary>
        private void OneLookSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (searchEngine != null)
            {
                searchEngine.Dispose();
                searchEngine = null;
            }
            hb = null;
            hc = null;

            // store data
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
            {
                // Written only if the login row is found; UpdateTable then persists the changed
                // row.
                CWrapManager.Set("chkSearchCA", chkSearchCA.Checked);
                CWrapManager.Set("chkUseLdapForContact", chkUseLdapForContact.Checked);

                CWrapManager.Set("LDAP_X_Location", Location.X);// also save the location.x and y value in close event
                CWrapManager.Set("LDAP_Y_Location", Location.Y);

                CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
            }

            //cleanup all LDAP connection
            if (m_findThread != null && m_findThread.IsAlive)
            {
                // Drops the connection of an LDAP search that is still running; the worker checks
                // IsDisposed before posting its result back.
                CLdapClientWrapper.Disconnect();
                m_findProgressBar.Close();
                m_IsFindInProgress = false;
                Cursor = Cursors.Default;
            }

            m_btnTips.Dispose();

            // Each call runs only if the host supplied its callback; SaveServerList first replaces
            // null strings in every slot with empty ones.
            SaveServerList();
            SaveNameList();

            IsWindowOpen = false;
        }

        #endregion Form Event

        #region Result_ui Event

        #region Button Event

        /// <summary>
        /// Make Call Button Clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnMakeCall_Click(object sender, EventArgs e)
        {
            // Also handles the Dial menu item, a grid double-click and the Return key in the grid.
            if (m_dgvResults.SelectedRows.Count > 0)
            {
                string phoneNum = m_dgvResults.SelectedRows[0].Cells["PhoneOffice"].Value.ToString();
                int pbxId = (Int32)m_dgvResults.SelectedRows[0].Cells["PBXAssocId"].Value;
                // Enterprise numbers get the feature access code from CDialModifier as a prefix,
                // and alternate numbers are dialed as stored; any other phone type, office
                // included, raises nothing.
                switch ((int)m_dgvResults.SelectedRows[0].Cells["PhoneType"].Value)
                {
                    case (int)EnumCaPhoneNumType.PhoneNumTypeEnterprise:
                        phoneNum = CDialModifier.GetInstance().GetFeatureNum((int)CEnum.IPOFeatureAccessCode.FA_Code_BNRAccess) + phoneNum;
                        break;
                    case (int)EnumCaPhoneNumType.PhoneNumTypeAlternate:
                        break;
                    default:
                        return;
                }
                // The owner places the call through MakeCall, receiving the number and the row's
                // PBX association id.
                if (hb != null)
                {
                    hb(sender, new EventArgs<string, int>(phoneNum, pbxId));
                }
            }
        }

        /// <summary>
        /// Email Button Clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnEmail_Click(object sender, EventArgs e)
        {
            if (m_dgvResults.SelectedRows.Count > 0)
            {
                string displayName = m_dgvResults.SelectedRows[0].Cells["DisplayName"].Value.ToString();
                string email = m_dgvResults.SelectedRows[0].Cells["Email"].Value.ToString();

                // If the host's e-mail callback reports success the search window closes; if it
                // returns false the window stays open.
                if ((m_EmailCallBack != null) && (m_EmailCallBack(displayName, email) == true))
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Add Contact Button Clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btnAddContact_Click(object sender, EventArgs e)
        {
            if (m_dgvResults.SelectedRows.Count > 0)
            {
                // In server mode, unless stand-alone, the user first picks the target list.
                // Otherwise the contact goes to the personal list while that list is below
                // CDB_SETTING.m_MaxLimit, with -1 as tab index. For example, with a limit of 200
                // and 200 personal contacts, only the limit message appears.
                if (CDataBuffer.boIsServerMode == true && CDataBuffer.CurrentCAMode != CEnum.CAMode.Stand_Alone)
                {
                    AddContactListLimitChecking(m_dgvResults.SelectedRows[0]);
                    return;
                }
                else if ((CDataBuffer.dtblContactList.Rows.Count < CDB_SETTING.m_MaxLimit))
                {
                    AddContact(m_dgvResults.SelectedRows[0], -1);
                    return;
                }

                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + CDB_SETTING.m_MaxLimit + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.None);
            }
        }


        /// <summary>
        /// Shows the add-contact option dialog. On OK, a tab index above 0 counts that tab group's
        /// rows in the My List table against the My List limit, and any other index counts personal
        /// contacts against CDB_SETTING.m_MaxLimit. The contact is added only below the limit. On
        /// cancel nothing is added, and the dialog is disposed either way.
        /// </summary>
        private void AddContactListLimitChecking(DataGridViewRow dr)
        {
            int _iTabIndex = -1;
            int iTotal = 0;
            int limit = CDB_SETTING.m_MaxLimit;

            CAddContactOption addDlg = new CAddContactOption(-1);

            DialogResult drStatus = addDlg.ShowDialog();
            if (drStatus == DialogResult.OK)
            {

                _iTabIndex = addDlg.iTabIndex;
                if (_iTabIndex > 0)
                {
                    iTotal = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + _iTabIndex));
                    iTotal = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + _iTabIndex));
                    _contactMode = ContactListMode.MyList;
                    limit = GlobalData.CData.MYLISTCONTACTLIMIT;
                }
                else
                {
                    iTotal = CDataBuffer.dtblContactList.Rows.Count;
                }

                if ((iTotal < limit))
                {
                    AddContact(dr, _iTabIndex);
                }
                else
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CONTACTREACHLIMIT1 + limit + CConstant.GetInstance.MBX_CONTACTREACHLIMIT2, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.None);
                }
            }
            addDlg.Dispose();
            addDlg = null;
        }

        /// <summary>
        /// A tab index of 0 or more selects My List mode, and a negative index selects the personal
        /// list. The contact dialog is built only for LDAP rows, prefilled with the row's name,
        /// office phone and e-mail. On OK, the owner is told through UpdateToContactList.
        /// </summary>
        public void AddContact(DataGridViewRow dr, int _iTabIndex)
        {
            if (_iTabIndex >= 0)
            {
                // The chosen tab is stored in the form's TabIndex property, which is the value
                // passed to the contact dialog below.
                TabIndex = _iTabIndex;
                _contactMode = ContactListMode.MyList;
            }
            else
            {
                _contactMode = ContactListMode.PersonalContact;
            }
            CEnum.CAContactType contactType = (CEnum.CAContactType)dr.Cells["ContactType"].Value;
            if (contactType == CEnum.CAContactType.Ldap)
            {
                string displayName = (string)dr.Cells["DisplayName"].Value;
                string phoneNum = (string)dr.Cells["PhoneOffice"].Value;
                string email = (string)dr.Cells["Email"].Value;
                ContactDlg = new CContactList(displayName, phoneNum, email,
                    _contactMode, TabIndex);
            }

            if (ContactDlg.ShowDialog(this) == DialogResult.OK)
            {
                UpdateContactList(_iTabIndex);
            }
            ContactDlg.Dispose();

            dr.Dispose();
        }

        /// <summary>
        /// Raised with a null sender; it carries the mode set by AddContact and the target tab
        /// index.
        /// </summary>
        private void UpdateContactList(int _tabIndex)
        {
            if (hc != null)
            {
                hc(null, new EventArgs<ContactListMode, int>(_contactMode, _tabIndex));
            }
        }

        #endregion Button Event

        #region DataGridView Event

        /// <summary>
        /// Change Column Name + Hide some of the view.
        /// Apply to LDAP and Local Result.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_Result_DataSourcedChanged(object sender, EventArgs e)
        {
            // Runs each time the grid is bound. It hides the id, type and e-mail columns that the
            // button handlers read by name, so those columns must stay in the table even though
            // they are never shown.
            m_dgvResults.Columns["Email"].Visible = false;
            m_dgvResults.Columns["PBXAssocId"].Visible = false;
            m_dgvResults.Columns["PhoneType"].Visible = false;
            m_dgvResults.Columns["ContactType"].Visible = false;
            m_dgvResults.Columns["contactID"].Visible = false;
            m_dgvResults.Columns["TabGroupIndex"].Visible = false;

            if (m_dgvResults.Columns.Contains(STR_EMAIL_SORTABLE))
                m_dgvResults.Columns[STR_EMAIL_SORTABLE].Visible = false;
            if (m_dgvResults.Columns.Contains(STR_SEQUENCE_TAB))
                m_dgvResults.Columns[STR_SEQUENCE_TAB].Visible = false;
            // Sorting is off on the visible columns, so rows keep the order of the engine's table.
            m_dgvResults.Columns["DisplayName"].SortMode = DataGridViewColumnSortMode.NotSortable;
            m_dgvResults.Columns["PhoneOffice"].SortMode = DataGridViewColumnSortMode.NotSortable;
            m_dgvResults.Columns["Location"].SortMode = DataGridViewColumnSortMode.NotSortable;

            m_dgvResults.Columns["DisplayName"].HeaderText = CConstant.GetInstance.CB_NAME;
            m_dgvResults.Columns["PhoneOffice"].HeaderText = CConstant.GetInstance.CB_PN;
            m_dgvResults.Columns["Location"].HeaderText = CConstant.GetInstance.SEARCH_DGV_HDRLOCATION;
        }

        /// <summary>
        /// If there is a data row selected, enabled the contextMenu item
        /// which corresponding to the button, else disable it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_Result_SelectionChanged(object sender, EventArgs e)
        {
            // Applies only when exactly one row is selected; otherwise every action is disabled.
            // Dialing needs a non-office phone type and a non-empty number, and e-mail needs a
            // non-empty address.
            if (m_dgvResults.SelectedRows.Count == 1)
            {
                m_DialContextMenuItem.Enabled = ((int)m_dgvResults.SelectedRows[0].Cells["PhoneType"].Value != (int)EnumCaPhoneNumType.PhoneNumTypeOffice) && (!string.IsNullOrEmpty(m_dgvResults.SelectedRows[0].Cells["PhoneOffice"].Value.ToString()));
                m_EmailContextMenuItem.Enabled = !string.IsNullOrEmpty(m_dgvResults.SelectedRows[0].Cells["Email"].Value.ToString());
                // Adding is offered only for LDAP people, the one kind AddContact makes a contact
                // from, and never while contact names update automatically.
                m_AddToContactContextMenuItem.Enabled = ((int)m_dgvResults.SelectedRows[0].Cells["ContactType"].Value == (int)CEnum.CAContactType.Ldap) &&
                                                        CDataBuffer.bIsContactNameAutoUpdate == false;
            }
            else
            {
                m_DialContextMenuItem.Enabled = false;
                m_EmailContextMenuItem.Enabled = false;
                m_AddToContactContextMenuItem.Enabled = false;
            }
            // The buttons mirror the menu items, so both offer the same actions.
            m_btnMakeCall.Enabled = m_DialContextMenuItem.Enabled;
            m_btnEmail.Enabled = m_EmailContextMenuItem.Enabled;
            m_btnAddContact.Enabled = m_AddToContactContextMenuItem.Enabled;
        }

        private void dgvResults_CellContextMenuStripNeeded(object sender,
                DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Row index -1 is the header row, which gets no menu.
            if (e.RowIndex >= 0)
            {
                e.ContextMenuStrip = m_ResultContextMenuStrip;
            }
        }

        private void dgvResult_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // No drag is started while contact names update automatically, matching the disabled
            // add action.
            if (CDataBuffer.bIsContactNameAutoUpdate)
            {
                return;
            }

            // Only a left-button move over a selected LDAP row starts a drag, and the row itself
            // is the copied data.
            if (e.Button == MouseButtons.Left && m_dgvResults.SelectedRows.Count > 0 &&
                (CEnum.CAContactType)(Int32)m_dgvResults.SelectedRows[0].Cells["ContactType"].Value == CEnum.CAContactType.Ldap)
            {
                // The mouse moved past a certain distance with the button down. Start the drag-and-drop process.
                m_dgvResults.DoDragDrop(m_dgvResults.SelectedRows[0], DragDropEffects.Copy);
            }
        }

        private void dgvResult_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Selecting on mouse down with any button means a right-click picks the row that the
            // context menu then acts on.
            if (e.RowIndex >= 0)
            {
                m_dgvResults.Rows[e.RowIndex].Selected = true;
            }
        }

        private void dgvResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks (-1) are ignored; m_btnMakeCall_Click itself skips phone types
            // it cannot dial.
            if (e.RowIndex > -1)
            {
                m_btnMakeCall_Click(sender, e);
            }
        }

        private void m_dgvResults_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the grid's default exception, then shows a message and logs the error
            // text.
            e.ThrowException = false;
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.SEARCH_MBX_RESULT_ERROR, CMessageBox.buttontype.OK, CConstant.GetInstance.SEARCH_ALL, CMessageBox.iconType.Error);
            LoggerIF.CErrorLog.writeError(string.Format("[COneLookSearchLdap - m_dgvResults_DataError] - {0}", e.Exception.Message));
        }

        #endregion DataGridView Event

        /// <summary>
        /// Handles the 'return key' for make a call.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvResult_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (m_btnMakeCall.Enabled)
                {
                    m_btnMakeCall_Click(sender, e);
                }
                // Handled is set for every Return, whether or not the call ran, so the grid does
                // not also act on the key.
                e.Handled = true;
            }
        }

        #endregion Result_ui Event

        #region Search_ui Event

        private void btn_searchAll_Click(object sender, EventArgs e)
        {
            if (cbo_Search.Text.Length > 0)
            {
                // The button stays disabled until searchEngine_SearchFinish or the error path of
                // ReportResult turns it back on.
                btn_searchAll.Enabled = false;

                // The engine is created and its events are wired only once, so repeated searches
                // add no duplicate handlers.
                if (searchEngine == null)
                {
                    searchEngine = new COneLookSearchCtrl();
                    searchEngine.SearchCompleted += BindDataTable;
                    searchEngine.SearchFinish += new EventHandler<Components.CCustomItems.EventArgs<CEnum.CAContactType>>(searchEngine_SearchFinish);
                }
                // Old rows are cleared from the shared table so that the new local and LDAP
                // results replace the previous ones.
                if (searchEngine.Table != null)
                {
                    searchEngine.Table.Rows.Clear();
                }
                if (chkSearchCA.Checked == true)
                {
                    searchEngine.StartSearch(cbo_Search.Text);
                }

                // LDAP search runs only with the box checked and at least one profile; it starts a
                // worker thread and returns at once.
                if (chkUseLdapForContact.Checked && cboLdapForContact.Items.Count > 0)
                {
                    SearchLDAP();
                }
                // The text is recorded in the history whether or not either search ran.
                AddToNameHistory(cbo_Search.Text);
            }
        }

        private void chkUseLdapForContact_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            cboLdapForContact.Enabled = chkUseLdapForContact.Checked;
            // The server combo follows the checkbox, and the search button is recalculated with
            // the same rule as in the constructor.
            btn_searchAll.Enabled = (chkSearchCA.Checked || chk.Checked)
                && cbo_Search.Text.Length > 0;
        }

        private void chkUseLdapForContact_EnabledChanged(object sender, EventArgs e)
        {
            // When the checkbox is disabled the combo is disabled too, whatever the checked state.
            cboLdapForContact.Enabled = chkUseLdapForContact.Enabled
                ? chkUseLdapForContact.Checked
                : false;
        }

        #region LDAP Related

        /// <summary>
        /// On first use it loads the ten profile slots from CLdap. It then shows the server list
        /// dialog, rebuilds the combo from the returned profiles, makes m_ServerProfile share the
        /// edited array, and saves it to the database.
        /// </summary>
        private void btnLdapServerSetting_Clicked(object sender, EventArgs e)
        {
            if (stServerProfile == null)
            {
                stServerProfile = new StServerProfile[10];
                CLdap.GetServerProfile(ref stServerProfile);
            }
            CServerNameList serverForm = new CServerNameList(stServerProfile, CConstant.GetInstance.CA_APPNAME,
                null, cboLdapForContact.SelectedIndex);
            serverForm.ShowDialog();

            cboLdapForContact.Items.Clear();

            for (int i = 0; i < serverForm.m_ServerProfiles.Count; i++)
            {
                stServerProfile[i] = (StServerProfile)serverForm.m_ServerProfiles[i];
                // Only the dialog's selected slot is marked; an unnamed slot is stored but not
                // listed.
                stServerProfile[i].m_IsServerSelected = (serverForm.m_selectedServer == i);
                if (!string.IsNullOrEmpty(stServerProfile[i].m_ProfileName))
                {
                    cboLdapForContact.Items.Add(stServerProfile[i].m_ProfileName);
                }
            }
            m_ServerProfile = stServerProfile;

            // Setting the index raises cboLdapForContact_SelectedIndexChanged, which re-marks the
            // selected profile by name.
            cboLdapForContact.SelectedIndex = serverForm.m_selectedServer;

            chkUseLdapForContact.Enabled = cboLdapForContact.Items.Count > 0;
            if (chkUseLdapForContact.Enabled)
            {
                // With profiles but no selection, the first listed profile is chosen; with no
                // profiles, LDAP search is switched off.
                if (cboLdapForContact.SelectedIndex < 0)
                {
                    cboLdapForContact.SelectedIndex = 0;
                }
            }
            else
            {
                chkUseLdapForContact.Checked = false;
            }

            if (serverForm != null)
            {
                serverForm.Dispose();
                serverForm = null;
            }

            // Writes the profiles, and UpdateTable then persists the server list table.
            CLdap.UpdateProfileInDatabase(stServerProfile);

            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_LDAP_Server_List);
        }

        private void btnLdapServerSetting_MouseLeave(object sender, EventArgs e)
        {
            if (m_btnTips != null)
            {
                // Turning the tooltip off and on again hides a tip that ShowAlways would otherwise
                // leave showing.
                m_btnTips.Active = false;
                m_btnTips.Active = true;
            }
        }

        #endregion LDAP Related

        /// <summary>
        /// This event handler is for enable/disable the search button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSearchCA_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            btn_searchAll.Enabled = (chk.Checked || chkUseLdapForContact.Checked) && cbo_Search.Text.Length > 0;
        }

        private void cbo_Search_TextChanged(object sender, EventArgs e)
        {
            // With neither source checked, the button keeps the state the checkbox handlers gave
            // it, which is disabled.
            if (chkSearchCA.Checked || chkUseLdapForContact.Checked)
            {
                if (cbo_Search.Text.Length == 0)
                {
                    btn_searchAll.Enabled = false;
                }
                else
                {
                    btn_searchAll.Enabled = true;
                }
            }
        }

        /// <summary>
        /// This event handler is for 'Enter' Key pressed while focus in Search box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbo_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches only while the button is enabled, so it obeys the same rules as a
            // click.
            if ((btn_searchAll.Enabled) && (e.KeyCode == Keys.Return))
            {
                btn_searchAll_Click(sender, e);
            }
        }

        /// <summary>
        /// Update whenever selected row index change in the LDAP server setting combo box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboLdapForContact_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < m_ServerProfile.Length; i++)
            {
                // Profiles are marked by name rather than index because the combo omits unnamed
                // slots; two profiles with the same name would both be marked.
                m_ServerProfile[i].m_IsServerSelected = cboLdapForContact.Text.Equals(m_ServerProfile[i].m_ProfileName);
            }
        }

        #endregion Search_ui Event

        #region Marshall Event Handler

        private delegate void BindDataTableHandler(object sender, EventArgs e);

        /// <summary>
        /// The engine calls this when results are ready, possibly from another thread. It re-posts
        /// itself to the UI thread with BeginInvoke, rebinds the grid to the engine's table, and
        /// keeps the previous selection if that row object is still in the grid.
        /// </summary>
        private void BindDataTable(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired == true)
                {
                    BeginInvoke(new BindDataTableHandler(BindDataTable),
                        new object[] { sender, e });
                    return;
                }

                DataGridViewRow dr = null;
                if (m_dgvResults.SelectedRows.Count > 0)
                {
                    dr = m_dgvResults.SelectedRows[0];
                }
                // Rebinding raises DataSourceChanged, which hides columns and sets headers.
                m_dgvResults.DataSource = searchEngine.Table;

                if (m_dgvResults.Rows.Contains(dr) == true)
                {
                    dr.Selected = true;
                }
                else
                {
                    if (m_dgvResults.SelectedRows.Count > 0)
                    {
                        m_dgvResults.Rows[0].Selected = true;
                    }
                }

                if (m_dgvResults.Rows.Count > 0)
                {
                    m_dgvResults.Focus();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COneLookSearch - BindDataTable ]" + ex.Message);
            }
        }

        private delegate void SearchEngineFinish(object sender,
        Components.CCustomItems.EventArgs<CA.Main.CEnum.CAContactType> e);

        /// <summary>
        /// Also marshalled to the UI thread. The finish event carries the contact type of the
        /// source that finished. When LDAP is enabled, the no-result message waits for the LDAP
        /// finish, so an empty local result does not report too early.
        /// </summary>
        private void searchEngine_SearchFinish(object sender,
            Components.CCustomItems.EventArgs<CA.Main.CEnum.CAContactType> e)
        {
            try
            {
                if (InvokeRequired == true)
                {
                    BeginInvoke(new SearchEngineFinish(searchEngine_SearchFinish),
                        new object[] { sender, e });
                    return;
                }
                // Drops the reference to a worker thread that has already ended.
                if (m_findThread != null && !m_findThread.IsAlive)
                {
                    m_findThread = null;
                }

                btn_searchAll.Enabled = true;
                if (!chkUseLdapForContact.Checked && m_dgvResults.Rows.Count == 0)
                {
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.SEARCH_MBX_NORESULT, CMessageBox.buttontype.OK, CConstant.GetInstance.SEARCH_ALL, CMessageBox.iconType.None);
                }
                else if (chkUseLdapForContact.Checked)
                {
                    if ((e.Value1 == Main.CEnum.CAContactType.Ldap) && (m_dgvResults.Rows.Count == 0))
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.SEARCH_MBX_NORESULT, CMessageBox.buttontype.OK, CConstant.GetInstance.SEARCH_ALL, CMessageBox.iconType.None);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COneLookSearch-searchEngine_SearchFinish ]" + ex.Message);
            }
        }

        #endregion Marshall Event Handler

        #region LDAP Related

        /// <summary>
        /// Set Text Delegate.
        /// </summary>
        /// <param name="text"></param>
        private delegate void SetTextDelegate(string text);

        /// <summary>
        /// Obtain the LDAP search result based on the entered expression.
        /// </summary>
        private void SearchLDAP()
        {
            try
            {
                // Returns at once while a search is running; ReportResult, FormClosing, Refresh or
                // the catch below clear the flag.
                if (m_IsFindInProgress)
                {
                    return;
                }

                m_IsFindInProgress = true;
                // The whole form is disabled until ReportResult enables it again, so the chosen
                // server and the search text cannot change during the search.
                this.Enabled = false;

                // The combo lists only the named profiles, so its index is not the slot number when an
                // empty slot comes first: the slot is found by the chosen profile's name.
                int selectedIndex = Array.FindIndex(m_ServerProfile, p => p.m_ProfileName == (string)cboLdapForContact.SelectedItem);

                //change the mouse pointer to busy
                Cursor = Cursors.WaitCursor;

                //start the search result thread
                m_findThread = new Thread(m_findParamThreadStart);

                // Parameters are taken on the UI thread and handed to the worker, which reads no
                // controls.
                FindThreadParameter findParam = new FindThreadParameter();
                findParam.m_SelProfileIndex = selectedIndex;
                findParam.m_Instance = this;
                findParam.m_Expression = cbo_Search.Text;

                // The English text is kept for Refresh, which resets the progress window to it;
                // the translated text is shown now.
                m_findProgressMsg = "Connecting to LDAP server...";
                m_findProgressBar.SetText(GetInternationalizedString("Connecting to LDAP server..."));

                // A new thread is created for each search from the thread start built in Refresh.
                m_findThread.Start(findParam);
                m_findProgressBar.Show();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[COneLookSearchLdap - SearchLDAP] - {0}", ex.Message));

                // On failure the UI is restored as ReportResult would restore it: progress closed,
                // cursor reset, flag cleared and form enabled.
                if (m_findProgressBar.Visible)
                {
                    m_findProgressBar.Close();
                }
                Cursor = Cursors.Default;
                m_IsFindInProgress = false;

                if (!this.Enabled)
                {
                    this.Enabled = true;
                    this.Focus();
                }
            }
        }

        /// <summary>
        /// Find Event Callback function
        /// </summary>
        /// <param name="findParam"></param>
        private void FindEvent(object findParam)
        {
            // Runs on the worker thread. The code passed to ReportResult is -11 when connecting or
            // logging in failed, -9 when an exception was thrown, and otherwise the value
            // FindRecords returned.
            FindThreadParameter param = (FindThreadParameter)findParam;

            int selectedIndex = param.m_SelProfileIndex;

            // Address, port, credentials and SSL come from m_ServerProfile, while the attribute
            // names below come from the communications block's profile at the same slot index.
            string m_szServerName = m_ServerProfile[selectedIndex].m_ServerAddress;
            int m_iPort = m_ServerProfile[selectedIndex].m_PortNumber;
            string m_szUserName = m_ServerProfile[selectedIndex].m_AccountName;
            string m_szPassword = m_ServerProfile[selectedIndex].m_Password;
            bool useSSL = m_ServerProfile[selectedIndex].m_UseSSL;

            //first initialize the ldap server
            int findSearchReturnValue = 0;
            try
            {
                bool retVal = true;
                // Logs in only when both account name and password are set; otherwise it connects
                // without credentials.
                if (string.IsNullOrEmpty(m_szUserName) == false &&
                    string.IsNullOrEmpty(m_szPassword) == false)
                {
                    retVal = CLdapClientWrapper.Login(m_szServerName, m_iPort, useSSL, m_szUserName, m_szPassword,
                        m_stCommunicationsBlock.m_ErrorLogFilePath, m_stCommunicationsBlock.m_UsageLogFilePath, string.Empty);
                }
                else
                {
                    retVal = CLdapClientWrapper.Connect(m_szServerName, m_iPort, useSSL,
                        m_stCommunicationsBlock.m_ErrorLogFilePath, m_stCommunicationsBlock.m_UsageLogFilePath, string.Empty);
                }
                if (retVal == true)
                {
                    // Search database setup.
                    if (!string.IsNullOrEmpty(m_stCommunicationsBlock.m_RootDN))
                    {
                        // Each search setting is applied only when it is set, and is trimmed of
                        // surrounding spaces first.
                        CLdapClientWrapper.SetRootDN(m_stCommunicationsBlock.m_RootDN.Trim());
                    }

                    if (!string.IsNullOrEmpty(m_stCommunicationsBlock.m_SearchFilter))
                    {
                        CLdapClientWrapper.SetSearchFilter(m_stCommunicationsBlock.m_SearchFilter.Trim());
                    }

                    if (!string.IsNullOrEmpty(m_stCommunicationsBlock.m_ServerProfile[selectedIndex].m_NameField))
                    {
                        CLdapClientWrapper.SetLdapNameAttribute(m_stCommunicationsBlock.m_ServerProfile[selectedIndex].m_NameField.Trim());
                    }

                    if (!string.IsNullOrEmpty(m_stCommunicationsBlock.m_ServerProfile[selectedIndex].m_PhoneNumberField))
                    {
                        CLdapClientWrapper.SetLdapTelephoneNumberAttribute(m_stCommunicationsBlock.m_ServerProfile[selectedIndex].m_PhoneNumberField.Trim());
                    }

                    if (!string.IsNullOrEmpty(m_stCommunicationsBlock.m_ServerProfile[selectedIndex].m_EmailAddressField))
                    {
                        CLdapClientWrapper.SetLdapEmailAddressAttribute(m_stCommunicationsBlock.m_ServerProfile[selectedIndex].m_EmailAddressField.Trim());
                    }

                    // Turns on partial matching and sets a window size of 100; ReportResult's
                    // message for code -5 speaks of the first 100 entries.
                    CLdapClientWrapper.SetSearchPartial(true);
                    CLdapClientWrapper.SetMaxWindowSize(100);
                }
                else
                {
                    findSearchReturnValue = -11;
                }

                if (retVal == true)
                {
                    // If the form was closed while connecting, the worker disconnects and stops
                    // without posting anything, because BeginInvoke on a disposed form would fail.
                    if (param.m_Instance.IsDisposed)
                    {
                        m_IsFindInProgress = false;
                        CLdapClientWrapper.Disconnect();
                        return;
                    }

                    //Delegate to notify search as processing
                    m_findProgressMsg = "Searching for contacts...";
                    // The progress text is set through BeginInvoke because the progress window
                    // belongs to the UI thread.
                    param.m_Instance.BeginInvoke(new SetTextDelegate(m_findProgressBar.SetText), new object[] { "Searching for contacts..." });

                    findSearchReturnValue = CLdapClientWrapper.FindRecords(param.m_Expression);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[COneLookSearchLdap - FindEvent] - {0}", ex.Message));
                findSearchReturnValue = -9;
            }

            // Checked again after the search, in case the form was closed during FindRecords.
            if (param.m_Instance.IsDisposed)
            {
                m_IsFindInProgress = false;
                CLdapClientWrapper.Disconnect();
                return;
            }

            // The result is posted to the UI thread, and the connection stays open so ReportResult
            // can read the records.
            param.m_Instance.BeginInvoke(new ReportResultDelegate(ReportResult),
                new object[] { param.m_Expression, findSearchReturnValue });
        }

        /// <summary>
        /// Report Result Delegate.
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="findResult"></param>
        private delegate void ReportResultDelegate(string expression, int findResult);

        /// <summary>
        /// Report Result Delegate callback function.
        /// </summary>
        /// <param name="nameExpressionToFind"></param>
        private void ReportResult(string nameExpressionToFind, int findSearchReturnValue)
        {
            // Runs on the UI thread. It restores the form first, then treats 0 and -5 as success
            // and every other code as an error.
            m_findProgressBar.Hide();
            this.Enabled = true;
            this.Focus();
            Cursor = Cursors.Default;

            //evaluate search result
            if (findSearchReturnValue == 0 || findSearchReturnValue == -5)
            {
                //get total number of records found
                int numRec = CLdapClientWrapper.GetRecordsCount();
                // Page 1 is read, sorted, and added to the engine under the selected profile's
                // name, while m_TotalRecords keeps the full count.
                if (numRec > 0)
                {
                    m_TotalRecords = numRec;
                    m_PageResult = CLdapClientWrapper.SortResultsList(CLdapClientWrapper.GetResultPage(1), 0, true);

                    // The slot is found by the selected profile name, as in SearchLDAP.
                    int selectedIndex = Array.FindIndex(m_ServerProfile, p => p.m_ProfileName == (string)cboLdapForContact.SelectedItem);
                    string searchLdapName = m_ServerProfile[selectedIndex].m_ProfileName;

                    searchEngine.AddLdapResult(m_PageResult, searchLdapName);
                    m_dgvResults.Focus();

                    if (findSearchReturnValue == -5)
                    {
                        CMessageBox.GetInstances().showMsg(GetInternationalizedString("Number of LDAP search result exceeds the limit. Only first 100 result entries displayed."),
                            CMessageBox.buttontype.OK, CConstant.GetInstance.SEARCH_ALL, CMessageBox.iconType.None);
                    }
                }
                else if (numRec == 0)
                {
                    // An empty LDAP result is still handed to the engine, with a null table and
                    // name.
                    searchEngine.AddLdapResult(null, null);
                }
            }
            else
            {
                string strErrMsg = string.Empty;
                // -11 gets the connection message; every other code, -9 included, gets the generic
                // search error.
                switch (findSearchReturnValue)
                {
                    case -11:
                        strErrMsg = GetInternationalizedString("Connection to LDAP Server failed.");
                        break;
                    default:
                        strErrMsg = GetInternationalizedString("Error while searching for LDAP result.");
                        break;
                }

                // On errors nothing is added to the engine, and the search button is turned back
                // on here.
                btn_searchAll.Enabled = true;
                CMessageBox.GetInstances().showMsg(strErrMsg, CMessageBox.buttontype.OK, CConstant.GetInstance.SEARCH_ALL, CMessageBox.iconType.Error);
            }

            if (m_dgvResults.Rows.Count > 0)
            {
                m_dgvResults.Focus();
            }

            // The connection opened in FindEvent is closed after every result; any failure while
            // closing is ignored, so the flag below is always cleared.
            try
            {
                CLdapClientWrapper.Disconnect();
            }
            catch
            {
            }

            m_IsFindInProgress = false;
        }

        #endregion LDAP Related

        /// <summary>
        /// Keeps at most ten distinct names, newest first; a name that already has an exact match
        /// stays where it is. For example, adding a new name to a full list of ten inserts it at
        /// index 0 and removes the entry that moved to index 10.
        /// </summary>
        private void AddToNameHistory(string name)
        {
            //add to the drop down box
            if (!string.IsNullOrEmpty(name))
            {
                if (cbo_Search.FindStringExact(name) == -1)
                {
                    cbo_Search.Items.Insert(0, name);
                    if (cbo_Search.Items.Count > 10)
                    {
                        cbo_Search.Items.RemoveAt(10);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces null text fields with empty strings in all ten slots before passing the array
        /// to the host callback; an unnamed slot also gets its three attribute fields cleared.
        /// </summary>
        protected void SaveServerList()
        {
            if (m_SaveServerListCallBack != null)
            {
                // The loop is fixed at ten, the size of m_ServerProfile.
                for (int i = 0; i < 10; i++)
                {
                    if (string.IsNullOrEmpty(m_ServerProfile[i].m_ProfileName))
                    {
                        m_ServerProfile[i].m_ProfileName = "";
                        m_ServerProfile[i].m_NameField = "";
                        m_ServerProfile[i].m_PhoneNumberField = "";
                        m_ServerProfile[i].m_EmailAddressField = "";
                    }
                    if (string.IsNullOrEmpty(m_ServerProfile[i].m_ServerAddress))
                    {
                        m_ServerProfile[i].m_ServerAddress = "";
                    }
                    if (string.IsNullOrEmpty(m_ServerProfile[i].m_AccountName))
                    {
                        m_ServerProfile[i].m_AccountName = "";
                    }
                    if (string.IsNullOrEmpty(m_ServerProfile[i].m_Password))
                    {
                        m_ServerProfile[i].m_Password = "";
                    }
                }
                m_SaveServerListCallBack(m_ServerProfile);
            }
        }

        /// <summary>
        /// Always passes exactly ten strings, padding with empty ones; with three names in the
        /// history, the array holds those three in order followed by seven empty strings.
        /// </summary>
        private void SaveNameList()
        {
            if (m_SaveNameListCallBack != null)
            {
                string[] f_Search_Strings = new string[10];

                for (int i = 0; i < f_Search_Strings.Length; i++)
                {
                    f_Search_Strings[i] = (i < cbo_Search.Items.Count) ? cbo_Search.Items[i].ToString() : "";
                }

                m_SaveNameListCallBack(f_Search_Strings);
            }
        }

        #region exposing method

        /// <summary>
        /// enable/disable menu
        /// </summary>
        public void UpdateMenu_ContactNameAutoUpdate()
        {
            // Reruns the selection handler so the add-contact action reflects a change in the
            // auto-update setting.
            dgv_Result_SelectionChanged(null, EventArgs.Empty);
        }

        #endregion exposing method

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the search controls sit in a ten-column table at the top and the
        /// result grid below, and the Call, Email and Add menu items share the button click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(COneLookSearch));
            this.pnl_Top = new System.Windows.Forms.Panel();
            this.grpBox_Search = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnMakeCall = new System.Windows.Forms.Button();
            this.m_btnAddContact = new System.Windows.Forms.Button();
            this.m_btnEmail = new System.Windows.Forms.Button();
            this.cbo_Search = new System.Windows.Forms.ComboBox();
            this.chkSearchCA = new System.Windows.Forms.CheckBox();
            this.chkUseLdapForContact = new System.Windows.Forms.CheckBox();
            this.btn_searchAll = new System.Windows.Forms.Button();
            this.btnLdapServerSetting = new System.Windows.Forms.Button();
            this.cboLdapForContact = new System.Windows.Forms.ComboBox();
            this.pnl_Fill = new System.Windows.Forms.Panel();
            this.tblO_Fill = new System.Windows.Forms.TableLayoutPanel();
            this.m_dgvResults = new System.Windows.Forms.DataGridView();
            this.m_ResultContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_DialContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EmailContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AddToContactContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_Top.SuspendLayout();
            this.grpBox_Search.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnl_Fill.SuspendLayout();
            this.tblO_Fill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvResults)).BeginInit();
            this.m_ResultContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_Top
            // 
            this.pnl_Top.AutoSize = true;
            this.pnl_Top.Controls.Add(this.grpBox_Search);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Top.Location = new System.Drawing.Point(13, 13);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(670, 118);
            this.pnl_Top.TabIndex = 0;
            // 
            // grpBox_Search
            // 
            this.grpBox_Search.AutoSize = true;
            this.grpBox_Search.Controls.Add(this.tableLayoutPanel1);
            this.grpBox_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBox_Search.Location = new System.Drawing.Point(0, 0);
            this.grpBox_Search.Name = "grpBox_Search";
            this.grpBox_Search.Size = new System.Drawing.Size(670, 118);
            this.grpBox_Search.TabIndex = 17;
            this.grpBox_Search.TabStop = false;
            this.grpBox_Search.Text = "Search";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 10;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            this.tableLayoutPanel1.Controls.Add(this.m_btnMakeCall, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnAddContact, 9, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnEmail, 8, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbo_Search, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkSearchCA, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkUseLdapForContact, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btn_searchAll, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnLdapServerSetting, 9, 2);
            this.tableLayoutPanel1.Controls.Add(this.cboLdapForContact, 7, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(664, 99);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // m_btnMakeCall
            // 
            this.m_btnMakeCall.AutoEllipsis = true;
            this.m_btnMakeCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnMakeCall.Enabled = false;
            this.m_btnMakeCall.Image = global::CA.Properties.Resources.Img_History_call;
            this.m_btnMakeCall.Location = new System.Drawing.Point(333, 3);
            this.m_btnMakeCall.MinimumSize = new System.Drawing.Size(38, 38);
            this.m_btnMakeCall.Name = "m_btnMakeCall";
            this.m_btnMakeCall.Size = new System.Drawing.Size(104, 38);
            this.m_btnMakeCall.TabIndex = 3;
            this.m_btnMakeCall.Text = "Call";
            this.m_btnMakeCall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnMakeCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnMakeCall.UseVisualStyleBackColor = true;
            this.m_btnMakeCall.Click += new System.EventHandler(this.m_btnMakeCall_Click);
            // 
            // m_btnAddContact
            // 
            this.m_btnAddContact.AutoEllipsis = true;
            this.m_btnAddContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnAddContact.Enabled = false;
            this.m_btnAddContact.Image = global::CA.Properties.Resources.Img_History_contact;
            this.m_btnAddContact.Location = new System.Drawing.Point(553, 3);
            this.m_btnAddContact.MinimumSize = new System.Drawing.Size(38, 38);
            this.m_btnAddContact.Name = "m_btnAddContact";
            this.m_btnAddContact.Size = new System.Drawing.Size(108, 38);
            this.m_btnAddContact.TabIndex = 5;
            this.m_btnAddContact.Text = "Contact List";
            this.m_btnAddContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnAddContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnAddContact.UseVisualStyleBackColor = true;
            this.m_btnAddContact.Click += new System.EventHandler(this.m_btnAddContact_Click);
            // 
            // m_btnEmail
            // 
            this.m_btnEmail.AutoEllipsis = true;
            this.m_btnEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnEmail.Enabled = false;
            this.m_btnEmail.Image = global::CA.Properties.Resources.ca_email;
            this.m_btnEmail.Location = new System.Drawing.Point(443, 3);
            this.m_btnEmail.MinimumSize = new System.Drawing.Size(38, 38);
            this.m_btnEmail.Name = "m_btnEmail";
            this.m_btnEmail.Size = new System.Drawing.Size(104, 38);
            this.m_btnEmail.TabIndex = 4;
            this.m_btnEmail.Text = "E-mail";
            this.m_btnEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_btnEmail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_btnEmail.UseVisualStyleBackColor = true;
            this.m_btnEmail.Click += new System.EventHandler(this.m_btnEmail_Click);
            // 
            // cbo_Search
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbo_Search, 3);
            this.cbo_Search.FormattingEnabled = true;
            this.cbo_Search.Location = new System.Drawing.Point(12, 3);
            this.cbo_Search.Name = "cbo_Search";
            this.cbo_Search.Size = new System.Drawing.Size(187, 21);
            this.cbo_Search.TabIndex = 1;
            this.cbo_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_Search_KeyDown);
            this.cbo_Search.TextChanged += new System.EventHandler(this.cbo_Search_TextChanged);
            // 
            // chkSearchCA
            // 
            this.chkSearchCA.AutoSize = true;
            this.chkSearchCA.Checked = true;
            this.chkSearchCA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.chkSearchCA, 3);
            this.chkSearchCA.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkSearchCA.Location = new System.Drawing.Point(12, 38);
            this.chkSearchCA.Name = "chkSearchCA";
            this.chkSearchCA.Size = new System.Drawing.Size(187, 17);
            this.chkSearchCA.TabIndex = 6;
            this.chkSearchCA.Text = "Search CA contacts";
            this.chkSearchCA.UseVisualStyleBackColor = true;
            this.chkSearchCA.CheckedChanged += new System.EventHandler(this.chkSearchCA_CheckedChanged);
            // 
            // chkUseLdapForContact
            // 
            this.chkUseLdapForContact.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chkUseLdapForContact, 6);
            this.chkUseLdapForContact.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkUseLdapForContact.Location = new System.Drawing.Point(12, 69);
            this.chkUseLdapForContact.Name = "chkUseLdapForContact";
            this.chkUseLdapForContact.Size = new System.Drawing.Size(315, 17);
            this.chkUseLdapForContact.TabIndex = 7;
            this.chkUseLdapForContact.Text = "Search LDAP contacts from following LDAP server";
            this.chkUseLdapForContact.UseVisualStyleBackColor = true;
            this.chkUseLdapForContact.CheckedChanged += new System.EventHandler(this.chkUseLdapForContact_CheckedChanged);
            this.chkUseLdapForContact.EnabledChanged += new System.EventHandler(this.chkUseLdapForContact_EnabledChanged);
            // 
            // btn_searchAll
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btn_searchAll, 2);
            this.btn_searchAll.AutoEllipsis = true;
            this.btn_searchAll.Enabled = false;
            this.btn_searchAll.Image = global::CA.Properties.Resources.ca_search;
            this.btn_searchAll.Location = new System.Drawing.Point(205, 3);
            this.btn_searchAll.MinimumSize = new System.Drawing.Size(38, 38);
            this.btn_searchAll.Name = "btn_searchAll";
            this.btn_searchAll.Size = new System.Drawing.Size(86, 38);
            this.btn_searchAll.TabIndex = 2;
            this.btn_searchAll.Text = "Search";
            this.btn_searchAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_searchAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_searchAll.UseVisualStyleBackColor = true;
            this.btn_searchAll.Click += new System.EventHandler(this.btn_searchAll_Click);
            // 
            // btnLdapServerSetting
            // 
            this.btnLdapServerSetting.Image = global::CA.Properties.Resources.btn_ldap_setting;
            this.btnLdapServerSetting.Location = new System.Drawing.Point(553, 61);
            this.btnLdapServerSetting.MinimumSize = new System.Drawing.Size(38, 38);
            this.btnLdapServerSetting.Name = "btnLdapServerSetting";
            this.btnLdapServerSetting.Size = new System.Drawing.Size(38, 38);
            this.btnLdapServerSetting.TabIndex = 9;
            this.btnLdapServerSetting.UseVisualStyleBackColor = true;
            this.btnLdapServerSetting.Click += new System.EventHandler(this.btnLdapServerSetting_Clicked);
            this.btnLdapServerSetting.MouseLeave += new System.EventHandler(this.btnLdapServerSetting_MouseLeave);
            // 
            // cboLdapForContact
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cboLdapForContact, 2);
            this.cboLdapForContact.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cboLdapForContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLdapForContact.FormattingEnabled = true;
            this.cboLdapForContact.Location = new System.Drawing.Point(333, 65);
            this.cboLdapForContact.Name = "cboLdapForContact";
            this.cboLdapForContact.Size = new System.Drawing.Size(214, 21);
            this.cboLdapForContact.TabIndex = 8;
            this.cboLdapForContact.SelectedIndexChanged += new System.EventHandler(this.cboLdapForContact_SelectedIndexChanged);
            // 
            // pnl_Fill
            // 
            this.pnl_Fill.Controls.Add(this.tblO_Fill);
            this.pnl_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Fill.Location = new System.Drawing.Point(0, 0);
            this.pnl_Fill.Name = "pnl_Fill";
            this.pnl_Fill.Size = new System.Drawing.Size(696, 445);
            this.pnl_Fill.TabIndex = 1;
            // 
            // tblO_Fill
            // 
            this.tblO_Fill.AutoSize = true;
            this.tblO_Fill.ColumnCount = 3;
            this.tblO_Fill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblO_Fill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblO_Fill.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblO_Fill.Controls.Add(this.m_dgvResults, 1, 3);
            this.tblO_Fill.Controls.Add(this.pnl_Top, 1, 1);
            this.tblO_Fill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblO_Fill.Location = new System.Drawing.Point(0, 0);
            this.tblO_Fill.MinimumSize = new System.Drawing.Size(691, 447);
            this.tblO_Fill.Name = "tblO_Fill";
            this.tblO_Fill.RowCount = 5;
            this.tblO_Fill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblO_Fill.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblO_Fill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblO_Fill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblO_Fill.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblO_Fill.Size = new System.Drawing.Size(696, 447);
            this.tblO_Fill.TabIndex = 0;
            // 
            // m_dgvResults
            // 
            this.m_dgvResults.AllowUserToAddRows = false;
            this.m_dgvResults.AllowUserToDeleteRows = false;
            this.m_dgvResults.AllowUserToResizeColumns = false;
            this.m_dgvResults.AllowUserToResizeRows = false;
            this.m_dgvResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvResults.BackgroundColor = System.Drawing.Color.White;
            this.m_dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dgvResults.Location = new System.Drawing.Point(13, 147);
            this.m_dgvResults.MultiSelect = false;
            this.m_dgvResults.Name = "m_dgvResults";
            this.m_dgvResults.ReadOnly = true;
            this.m_dgvResults.RowHeadersVisible = false;
            this.m_dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvResults.Size = new System.Drawing.Size(670, 287);
            this.m_dgvResults.TabIndex = 10;
            this.m_dgvResults.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResults_CellDoubleClick);
            this.m_dgvResults.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvResult_CellMouseDown);
            this.m_dgvResults.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvResult_CellMouseMove);
            this.m_dgvResults.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dgvResults_CellContextMenuStripNeeded);
            this.m_dgvResults.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.m_dgvResults_DataError);
            this.m_dgvResults.DataSourceChanged += new System.EventHandler(this.dgv_Result_DataSourcedChanged);
            this.m_dgvResults.SelectionChanged += new System.EventHandler(this.dgv_Result_SelectionChanged);
            this.m_dgvResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvResult_KeyDown);
            // 
            // m_ResultContextMenuStrip
            // 
            this.m_ResultContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_DialContextMenuItem,
            this.m_EmailContextMenuItem,
            this.m_AddToContactContextMenuItem});
            this.m_ResultContextMenuStrip.Name = "m_ResultContextMenuStrip";
            this.m_ResultContextMenuStrip.Size = new System.Drawing.Size(164, 70);
            // 
            // m_DialContextMenuItem
            // 
            this.m_DialContextMenuItem.Enabled = false;
            this.m_DialContextMenuItem.Name = "m_DialContextMenuItem";
            this.m_DialContextMenuItem.Size = new System.Drawing.Size(163, 22);
            this.m_DialContextMenuItem.Text = "Call to this contact";
            this.m_DialContextMenuItem.Click += new System.EventHandler(this.m_btnMakeCall_Click);
            // 
            // m_EmailContextMenuItem
            // 
            this.m_EmailContextMenuItem.Enabled = false;
            this.m_EmailContextMenuItem.Name = "m_EmailContextMenuItem";
            this.m_EmailContextMenuItem.Size = new System.Drawing.Size(163, 22);
            this.m_EmailContextMenuItem.Text = "Email this Contact";
            this.m_EmailContextMenuItem.Click += new System.EventHandler(this.m_btnEmail_Click);
            // 
            // m_AddToContactContextMenuItem
            // 
            this.m_AddToContactContextMenuItem.Enabled = false;
            this.m_AddToContactContextMenuItem.Name = "m_AddToContactContextMenuItem";
            this.m_AddToContactContextMenuItem.Size = new System.Drawing.Size(163, 22);
            this.m_AddToContactContextMenuItem.Text = "Add to contact list";
            this.m_AddToContactContextMenuItem.Click += new System.EventHandler(this.m_btnAddContact_Click);
            // 
            // COneLookSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(696, 445);
            this.Controls.Add(this.pnl_Fill);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(702, 477);
            this.Name = "COneLookSearch";
            this.Text = "Search All";
            this.Load += new System.EventHandler(this.COneLookSearch_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OneLookSearch_FormClosing);
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.grpBox_Search.ResumeLayout(false);
            this.grpBox_Search.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnl_Fill.ResumeLayout(false);
            this.pnl_Fill.PerformLayout();
            this.tblO_Fill.ResumeLayout(false);
            this.tblO_Fill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvResults)).EndInit();
            this.m_ResultContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Button m_btnAddContact;
        private System.Windows.Forms.Button m_btnEmail;
        private System.Windows.Forms.Button m_btnMakeCall;
        private System.Windows.Forms.Panel pnl_Fill;
        private System.Windows.Forms.TableLayoutPanel tblO_Fill;
        private System.Windows.Forms.DataGridView m_dgvResults;
        private System.Windows.Forms.ContextMenuStrip m_ResultContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_DialContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_EmailContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_AddToContactContextMenuItem;
        private System.Windows.Forms.Button btn_searchAll;
        private System.Windows.Forms.ComboBox cboLdapForContact;
        private System.Windows.Forms.CheckBox chkUseLdapForContact;
        private System.Windows.Forms.GroupBox grpBox_Search;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnLdapServerSetting;
        private System.Windows.Forms.CheckBox chkSearchCA;
        private System.Windows.Forms.ComboBox cbo_Search;

        #endregion
    }
}
