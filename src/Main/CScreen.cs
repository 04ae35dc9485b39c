/*
 * Builds and localizes the main contact window and switches it between the user layout and the
 * supervisor layout. The constructor creates the designer controls and binds the contact grid to
 * the shared Main table. It then hides the supervisor-only controls, sizes the grid rows from the
 * header, wires the popup, focus, tab and grid handlers, and calls InitLanguage. InitLanguage can
 * run again later and reapplies all texts; in non-supervisor mode it also puts back the user
 * images and hides the supervisor items. LoadSupervisor shows those items and sets the supervisor
 * images and texts on both the large and the small buttons. The remaining members are the window's
 * state fields, the nested interop structures and the user32, kernel32 and IdleTracker imports.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CA.Login;
using CA.Contact;
using CA.History;
using CA.Properties;

using ClientEngine.DataStructure;
using Components.CCustomItems;
using IniFiles;
using Components.CForm;
using CEnum = CA.Main.CEnum;

namespace CA.Main
{
    /// <summary>
    /// Controls main window
    /// </summary>
    internal partial class CScreen : CPanelForm
    {
        #region Properties
        /// <summary>
        /// Wraps bFinishLoading, which starts false; the getter and setter do no checks and raise
        /// no event.
        /// </summary>
        internal bool BFinishLoading
        {
            get { return bFinishLoading; }
            set { bFinishLoading = value; }
        }

        /// <summary>
        /// Wraps bIsAcq, which starts true; InitLanguage rebuilds the contact group combo box and
        /// decides on the My List tab only while this is false.
        /// </summary>
        internal bool IsAcq
        {
            get { return bIsAcq; }
            set { bIsAcq = value; }
        }
        #endregion

        #region GetThreadInfo
        /// <summary>
        /// Get the GUI thread information of the given thread.
        /// </summary>
        public GUITHREADINFO GetThreadInfo(uint guiId)
        {
            GUITHREADINFO guiInfo = new GUITHREADINFO();
            // GetGUIThreadInfo reads cbSize to learn the size of the structure it fills.
            // Marshal.SizeOf gives the unmanaged size of the sequential layout: two uints, six
            // handles and a rectangle of four ints.
            guiInfo.cbSize = (uint)Marshal.SizeOf(guiInfo);
            LoggerIF.CDebugLog.writeInfo("[CScreen-GetThreadInfo] guiInfo.cbSize=" + guiInfo.cbSize.ToString());
            // guiId is passed as the thread identifier. The Boolean result goes only to the debug
            // log, and guiInfo is returned whether or not the call succeeded, so a caller can't
            // tell a failed call from this return value alone.
            bool bResult = GetGUIThreadInfo(guiId, out guiInfo);
            LoggerIF.CDebugLog.writeInfo("[CScreen-GetThreadInfo] bResult of GetGUIThreadInfo=" + bResult.ToString());
            return guiInfo;
        }
        #endregion

        public bool m_bIsHibernate = true;
        /// <summary>
        /// The progress bar and its timer are created with the screen, one pair per instance; the
        /// shown code does not set the timer's interval or start it.
        /// </summary>
        private NetworkModalProgressBar LdapCAServerAcqProgBar = new NetworkModalProgressBar();
        private Timer LdapCAServerAcqProgBarTimer = new Timer();
        private string strCurrentPopUp = "";
        private string strDialICDFeatDigits = "";
        private bool isOpRespondFinish = true;
        private CEnum.COMCONTACT_FUN m_CommonContactFunc = CEnum.COMCONTACT_FUN.Other;
        /// <summary>
        /// Both row indexes start at -1, which lies outside any valid grid row index.
        /// </summary>
        private int mouseDownRowIndex = -1;
        private int mouseUpRowIndex = -1;
        /// <summary>
        /// Starts as Rectangle.Empty, all four values zero, while selectedRect below starts as an
        /// explicitly built zero rectangle; the two compare equal.
        /// </summary>
        private Rectangle SelectRect = Rectangle.Empty;
        /// <summary>
        /// Starts true, so InitLanguage skips the combo box and My List rebuild until it is set
        /// false through IsAcq.
        /// </summary>
        private bool bIsAcq = true;
        private bool bIsUpdateRowState = true;
        /// <summary>
        /// Public and starts true; LoadSupervisor overwrites it with CMain.bIsload.
        /// </summary>
        public bool bIsLANConnected = true;
        public CEnum.NetworkLogoutType NetworkLogoutType = CEnum.NetworkLogoutType.None;
        private int iSelectedID = -1;
        private bool bSetTooltip = true;
        private FwdDNDInfo currentFwdDNDInfo = new FwdDNDInfo();
        private bool bLargeMode = true;
        public bool bNormalMode = true;
        private Rectangle selectedRect = new Rectangle(0, 0, 0, 0);
        private bool m_bAddContactListFromPBX = true;
        private bool HideLeftWindow = true;
        private bool m_bIsListView = true;
        private bool m_bIsFirstSetUp = true;
        private bool bBlinking = true;
        /// <summary>
        /// The ICD group login state starts as AllLogout until another state is assigned.
        /// </summary>
        private CEnum.ICDGroupLoginState m_LoginLogoutState = CEnum.ICDGroupLoginState.AllLogout;
        private int i_MyListId = -1;
        /// <summary>
        /// Backing field of BFinishLoading; starts false.
        /// </summary>
        private bool bFinishLoading = false;
        private System.Data.DataRow _currentContact;
        private System.Data.DataRow _CurrentContactPopupData;
        private FwdDNDInfo tempFwdDND = new FwdDNDInfo();
        private int selectedRow = -1;
        private int iSelectedContactGroup = -1;
        private int iCurrentSelectedPopup = -1;
        private int mTotalSelectCells = 0;
        private int iSortOrder = 0;
        private int m_SearchCount = 0;
        private int m_LastSelectedRowForScroll = 0;
        private int heightAddedForCompact = 0;
        private int heightAddedForNormalMode = 0;
        private Point FirstMouseposition;
        private bool m_bAutoTransfer = false;
        private bool bSearching = false;
        private bool bSearchInCompactMode = false;
        private bool isAddOrModifyContact = false;
        private bool isImportMode = false;
        private bool bExtLinkClicked = false;
        private bool bIntLinkClicked = false;
        private bool bIsAutoIdleDisabled = false;
        private bool bIndgvContactList = false;
        private bool bClear = false;
        private bool m_ContactRightMenuOnSpace = false;
        private bool bCAsetAutoAbsentMsg = false;
        private bool bIsAutoAbsentMsgSet = false;
        private bool bDialBoxPaste = false;
        private bool bInitUpdated = false;
        private bool bIsFunctionListDropDownOpened = false;
        private bool bIsFunctionListMouseEnter = false;
        private bool bIsMouseScroll = false;
        private bool bIsUnregisteredHotKey = false;
        private bool bInvokedByOutlook = false;
        /// <summary>
        /// The four modifier key flags all start false, one for each of Alt, Ctrl, Shift and
        /// Windows.
        /// </summary>
        private bool key_Alt = false;
        private bool key_Ctrl = false;
        private bool key_Shift = false;
        private bool key_Windows = false;
        public bool m_IsFunctionKeyOpen = false;
        /// <summary>
        /// These static fields are shared by every CScreen instance, unlike the instance fields
        /// above; strOutlookChatExt starts empty and m_dtblTemp starts null.
        /// </summary>
        internal static bool bIsFromICDGroupScreen = false;
        internal static string strOutlookChatExt = string.Empty;
        internal static System.Data.DataTable m_dtblTemp;
        private System.Data.DataTable m_contact;
        private System.Data.DataTable dtblAddHistoryForCAServer;
        private System.Data.DataRow[] m_ContactGroup;
        private System.Collections.Generic.List<int> lst_TempArray;
        /// <summary>
        /// Created in the constructor with its interval and Tick handler, but the constructor does
        /// not start it.
        /// </summary>
        private Timer contactNameAutoUpdateTimer;
        private ToolStripItem m_refFunctionKeyToolStripItem;
        private System.Diagnostics.Process procVMA;
        private System.Diagnostics.Process appCCView;
        /// <summary>
        /// Starts as IntPtr.Zero, the null window handle.
        /// </summary>
        private IntPtr CAVMAHandle = IntPtr.Zero;
        private int WM_AUTOIDLE = 0;
        private int WM_VMA = 0;
        /// <summary>
        /// 0x0301 is the Win32 WM_COPY message number, of the kind sent with the SendMessage import
        /// declared below.
        /// </summary>
        private const int WM_COPY = 0x0301;
        private const string LDAP_DRAG_AND_DROP_DELIMITER = "<Lorvolin-LDAP-D-And-D>";
        private const string CALLID_DRAG_AND_DROP_DELIMITER = "<Lorvolin-CallID-D-And-D>";
        /// <summary>
        /// Verbatim string, so each backslash stays a literal path separator; ccViewRegKey is the
        /// name of a value read under that path.
        /// </summary>
        private const string ccViewRegPath = @"SOFTWARE\Lorvolin\CCView";
        private const string ccViewRegKey = "Path";

        // The windows this screen opens; each is kept so that a LAN disconnection can close it.
        internal static UpdateProgress ProgressBarDialog;
        /// <summary>
        /// Public, unlike the other dialog fields here, so code outside the class can reach this
        /// instance.
        /// </summary>
        public CA.SpeedDial.CSpeedDial sd;
        private CA.Options.COption op;
        private CA.Contact_List.CContactList newContact;
        private CA.One_Look_Search.COneLookSearch OneLookSearchDlg;
        private CA.Contact.CContactListGroup Fm_ContactGroupCustomize;
        private CA.ICDGroup.ICD_Group ICDGroup;
        private CA.ICDGroup.ICD_Group_Compact ICDGroupCompact;
        private CA.Chat.CCAChatController m_ChatController;
        private CA.Functionlist.FwdDNDPopup newSetting;
        private CA.Functionlist.FunctionPresetOption functionPresetOption;
        private CA.Functionlist.FunctionPresetManager functionPresetManager;
        private CA.Functionlist.FunctionPresetPopup functionPresetPopup;
        private CA.Functionlist.MSWManager newMSWManager;
        private CScheduleDisplay cScheduleDisplay;
        private CSupervisor.CRedirect Fm_DirectDialog;
        private CA.Function_Key.FunctionKey FuncKey_Dialog;
        private CA.Function_Key.Group_Page GroupPage_Dialog;
        private CA.Function_Key.Park_Retrieve ParkRetrieve_Dialog;
        private CA.Function_Key.Account_Code AccountCode_Dialog;
        private CA.CAConsole.ConsoleCallControl.CIncomingRedirect redirectCall;

        /// <summary>
        /// True on Windows Vista and Windows 7, where auto minimize is switched off.
        /// </summary>
        private bool bIsWindowsVistaOrWindows7
        {
            get
            {
                // The version is read once into a local, so both comparisons use the same value;
                // any other version, newer ones included, gives false.
                CA.Common.SystemInfo.WindowsVersion version = CA.Common.SystemInfo.GetWindowsVersion;
                return version == CA.Common.SystemInfo.WindowsVersion.WindowsVista || version == CA.Common.SystemInfo.WindowsVersion.Windows7;
            }
        }

        #region Events
        /// <summary>
        /// Raised with the new height when the screen goes back to normal mode.
        /// </summary>
        public event EventHandler<EventArgs<int>> NormalModeEvent;
        /// <summary>
        /// Raised with the new height when the screen goes to compact mode.
        /// </summary>
        public event EventHandler<EventArgs<int>> CompactModeEvent;
        /// <summary>
        /// Raised with Min_App, AutoMin and Auto_Login when the auto minimize settings are loaded.
        /// </summary>
        public event EventHandler<EventArgs<int, bool, int>> SetAutoMinimizeEvent;
        /// <summary>
        /// Raised with the height the main window takes when the left window is hidden or shown.
        /// </summary>
        public event EventHandler<EventArgs<int>> m_HideLeftWindowEvent;
        /// <summary>
        /// Raised before the left window is hidden or shown, to bring the main window back.
        /// </summary>
        public event EventHandler m_GetMainWindowState;
        /// <summary>
        /// Raised in supervisor mode when the agent counts change.
        /// </summary>
        public event EventHandler UpdateSupervisor;
        /// <summary>
        /// Raised with the dialling number and the conference port of a chat party.
        /// </summary>
        public event EventHandler<EventArgs<string, int>> OnConferencePortResult;

        private static EventHandler<EventArgs<string, Image>> gm;
        private EventHandler gn;
        #endregion

        #region Constructor
        /// <summary>
        /// constructor of the class.
        /// </summary>
        public CScreen()
        {
            // InitializeComponent must run first, because every later line touches designer
            // controls. InitializeComponentForContact then binds the grid to the Main table before
            // its columns are looked up by name.
            InitializeComponent();
            InitializeComponentForContact();
            // Escape on the first function menu item goes to
            // func01ToolStripMenuItem_EscapeButton_Press.
            func01ToolStripMenuItem.EscapeButton_Press += new EventHandler(func01ToolStripMenuItem_EscapeButton_Press);
            btnMoreSmall.Enabled = true;
            // A new contact popup is made for each screen, and all four of its events are wired
            // here, right after it is created.
            cContactListPopup = new CContactListPopup();
            cContactListPopup.OpAddtoMyListEvent += new EventHandler<Components.CCustomItems.EventArgs<int>>(cContactListPopup_OpAddtoMyListEvent);
            cContactListPopup.OpBtnClickEvent += new EventHandler<Components.CCustomItems.EventArgs<int>>(cContactListPopup_OpBtnClickEvent);
            cContactListPopup.OpMenuStripClickEvent += new EventHandler<Components.CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>>(cContactListPopup_OpMenuStripClickEvent);
            cContactListPopup.OpMenuCloseEvent += new EventHandler<Components.CCustomItems.EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>>(cContactListPopup_OpMenuCloseEvent);
            // This static call status is reset each time a screen is constructed, so it is shared
            // state and not per window.
            CDataBuffer.strCallStatus = 0;
            // Supervisor-only controls start hidden; LoadSupervisor shows them, and InitLanguage
            // hides them again when the mode is not supervisor.
            chkbox_ICDDisplay.Visible = false;
            pnlDisplayICDGMember.Visible = false;
            pnlICDDot.Visible = false;
            pnlICDRightDot.Visible = false;
            loginToolStripMenuItem.Visible = false;
            logoutToolStripMenuItem.Visible = false;
            redirectToolStripMenuItem.Visible = false;
            listenInToolStripMenuItem.Visible = false;
            overrideToolStripMenuItem.Visible = false;
            takeOverToolStripMenuItem.Visible = false;
            toolStripSeparator6.Visible = false;
            lblMyUsingPhone.Visible = false;
            lblMyUsingPhoneNumber.Visible = false;            
            dgvContactList.Columns["LoginLogoutList"].Visible = false;
            // The presence column gets a fixed width of 36 pixels.
            dgvContactList.Columns["Status"].Width = 36;
            // Rows are kept 4 pixels lower than the column header; for example, a 24 pixel header
            // gives 20 pixel rows.
            // The header is auto-sized (designer); Mono fits it to its cells only when asked, and
            // leaves out the 5 pixels of header theme margins that Windows adds (rows of 14 pixels
            // instead of 19: Mono's text cells draw no line that does not fit, the Office column was empty).
            dgvContactList.ContactGridView.AutoResizeColumnHeadersHeight();
            dgvContactList.ColumnHeadersHeight += 5;
            dgvContactList.RowTemplate.Height = dgvContactList.ColumnHeadersHeight - 4;
            // With both selection colors set to white, a selected row keeps these icon and status
            // cells white and does not show the row highlight in them.
            dgvContactList.Columns["AbsentMsgIcon"].DefaultCellStyle.SelectionBackColor = Color.White;
            dgvContactList.Columns["AbsentMsgIcon"].DefaultCellStyle.SelectionForeColor = Color.White;
            dgvContactList.Columns["LoginLogoutList"].DefaultCellStyle.SelectionBackColor = Color.White;
            dgvContactList.Columns["LoginLogoutList"].DefaultCellStyle.SelectionForeColor = Color.White;

            dgvContactList.Columns["Status"].DefaultCellStyle.SelectionBackColor = Color.White;
            dgvContactList.Columns["Status"].DefaultCellStyle.SelectionForeColor = Color.White;
            // InitLanguage is called only after the columns and menus exist, because it looks up
            // columns and menu items by their string keys.
            InitLanguage();

            // The same two focus handlers serve both dial boxes and the search box, so they are
            // shared by three controls.
            cbDialBox.GotFocus += new EventHandler(cbDialBox_GotFocus);
            cbDialBox.LostFocus += new EventHandler(cbDialBox_LostFocus);

            cbDialBox1.GotFocus += new EventHandler(cbDialBox_GotFocus);
            cbDialBox1.LostFocus += new EventHandler(cbDialBox_LostFocus);

            tbSearchBox.GotFocus += new EventHandler(cbDialBox_GotFocus);
            tbSearchBox.LostFocus += new EventHandler(cbDialBox_LostFocus);

            dgvContactList.GotFocus += new EventHandler(dgvContactList_GotFocus);

            
            tab_MyList.SpecialFunctionButton_Clicked += new EventHandler(tab_MyList_SpecialFunctionButton_Clicked);
            tab_MyList.Tab_DragDropEvent += new DragEventHandler(tab_MyList_Tab_DragDropEvent);

            tab_MyList.Tab_Clicked += new EventHandler(tab_MyList_Tab_Clicked);

            // Selection changes and clicks on the presence cell come from the custom contact list
            // control, not from the inner grid.
            dgvContactList.SelectedItemChanged += new Components.CContactList.ContactSelectionChangedEventHandler(dgvContactList_SelectedItemChanged);            
            dgvContactList.PresenceCellMouseClick += new DataGridViewCellMouseEventHandler(dgvContactList_PresenceCellMouseClick);
            dgvContactList.CellMouseMove += new DataGridViewCellMouseEventHandler(dgvContactList_CellMouseMove);
            // Full-row selection means a click selects whole rows; CSortSelection compares such
            // rows by their index.
            dgvContactList.ContactGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect ;


            contactNameAutoUpdateTimer = new System.Windows.Forms.Timer();
            // The interval is copied from CDataBuffer once, at construction, so a later change to
            // that setting does not reach an existing timer.
            contactNameAutoUpdateTimer.Interval = CDataBuffer.ContactNameAutoUpdateTimeInterval;   
            contactNameAutoUpdateTimer.Tick += new EventHandler(contactNameAutoUpdateTimer_Tick);
            
		}

        private void InitializeComponentForContact()
        {
            // AddLocation("Main") is called before Tables["Main"] is read, which keeps that order
            // for the binding below.
            CDataBuffer.AddLocation("Main");                      

            dgvContactList.DataSource = CDataBuffer.g_dsContactListInfo.Tables["Main"];

            // The indexer is static and is built only the first time, over the PBXAssocId and
            // PhoneOffice columns of the Main table; later screens reuse the same instance.
            if (CDataBuffer.ContactListTableIndexer == null)
                CDataBuffer.ContactListTableIndexer = new DataTableIndexer<System.Data.DataRow, int, string>(CDataBuffer.g_dsContactListInfo.Tables["Main"], "PBXAssocId", "PhoneOffice");

        }

        #endregion
        #region InitLanguage
        /// <summary>
        /// Update all information based on desired language.
        /// </summary>
        public override void InitLanguage()
        {
            // The whole update sits in one try block, so an exception at any step skips every
            // later step and is only logged.
            try
            {
                // The base texts are set first; the tooltips, self forward and do-not-disturb
                // display and the operation buttons are then updated before the menu texts.
                base.InitLanguage();

                UpdateToolTips();
                UpdateSelfFwdDND();
                UpdateOperationButton();

                optionToolStripMenuItem.Text = CConstant.GetInstance.FL_OPTION;
                modifyToolStripMenuItem.Text = CConstant.GetInstance.FL_MODIFY;
                newSettingToolStripMenuItem.Text = CConstant.GetInstance.FL_NEWSETTING;

                // Outside supervisor mode, this branch undoes LoadSupervisor: it restores the user
                // texts and images on the large and small buttons and hides the supervisor items.
                // The supervisor branch changes only texts and leaves images and visibility as
                // they are.
                if (CDataBuffer.CurrentCAMode != CEnum.CAMode.supervisor)
                {
                    btnPhoneHome.Text = CConstant.GetInstance.OB_PHONEHOME;
                    btnPhoneMobile.Text = CConstant.GetInstance.OB_PHONEMOBILE;
                    btnPhoneOffice.Text = CConstant.GetInstance.OB_PHONEOFFICE;
                    btnVoiceMsg.Text = CConstant.GetInstance.OB_VOICEMSG;
                    btnWebAccess.Text = CConstant.GetInstance.RCM_ACCESSWEB;
                    btnSendEmail.Text = CConstant.GetInstance.OB_SENDEMAILSMS;
                    btnMore.Text = CConstant.GetInstance.OB_MORE;
                    btnChat.Text = CConstant.GetInstance.RCM_STARTCHAT;

                    toolStripSeparator6.Visible = false;
                    loginToolStripMenuItem.Visible = false;
                    logoutToolStripMenuItem.Visible = false;
                    redirectToolStripMenuItem.Visible = false;
                    listenInToolStripMenuItem.Visible = false;
                    overrideToolStripMenuItem.Visible = false;
                    takeOverToolStripMenuItem.Visible = false;
                    btnPhoneMobile.Image = Resources.ca_mobile;
                    btnPhoneHome.Image = Resources.ca_house;
                    btnVoiceMsg.Image = Resources.ca_voicemessage;
                    btnSendEmail.Image = Resources.ca_email;
                    btnWebAccess.Image = Resources.ca_web;
                    btnChat.Image = Resources.ca_chat;


                    btnPhoneMobileSmall.Image = Resources.ca_mobile;
                    btnPhoneHomeSmall.Image = Resources.ca_house;
                    btnVoiceMsgSmall.Image = Resources.ca_voicemessage;
                    btnSendEmailSmall.Image = Resources.ca_email;
                    btnWebAccessSmall.Image = Resources.ca_web;
                    btnChatSmall.Image = Resources.ca_chat;
                    

                    btnOffHook.Visible = true;
                    btnOnHook.Visible = true;
                    cbDialBox.Visible = true;

                    lblDial.Visible = true;                    
                    dgvContactList.Columns["LoginLogoutList"].Visible = false;
                    chkbox_ICDDisplay.Visible = false;
                    pnlDisplayICDGMember.Visible = false;
                    pnlICDDot.Visible = false;
                    pnlICDRightDot.Visible = false;
                }
                else
                {
                    // The office button gets the same text in both branches; the other six
                    // operation buttons get the redirect, login, logout, listen-in, override and
                    // take-over texts.
                    btnPhoneOffice.Text = CConstant.GetInstance.OB_PHONEOFFICE;
                    btnPhoneMobile.Text = CConstant.GetInstance.OB_REDIRECT;
                    btnPhoneHome.Text = CConstant.GetInstance.OB_LOGIN;
                    btnVoiceMsg.Text = CConstant.GetInstance.OB_LOGOUT;
                    btnSendEmail.Text = CConstant.GetInstance.OB_LISTENIN;
                    btnWebAccess.Text = CConstant.GetInstance.OB_BUSYOVERRIDE;
                    btnChat.Text = CConstant.GetInstance.OB_TAKEOVER;
                    chkbox_ICDDisplay.Text = CConstant.GetInstance.chkbox_ICDGroup;
                    btnMore.Text = CConstant.GetInstance.OB_MORE;
                    loginToolStripMenuItem.Text = CConstant.GetInstance.RCM_LOGINTOGROUP;
                    logoutToolStripMenuItem.Text = CConstant.GetInstance.RCM_LOGOUTTOGROUP;
                    redirectToolStripMenuItem.Text = CConstant.GetInstance.RCM_REDIRECTINCOMINGCALL;
                    listenInToolStripMenuItem.Text = CConstant.GetInstance.RCM_LISTENINTALKING;
                    overrideToolStripMenuItem.Text = CConstant.GetInstance.RCM_OVERRIDETHETALKING;
                    takeOverToolStripMenuItem.Text = CConstant.GetInstance.RCM_TAKEOVERTHETALKING;
                }

                dgvContactList.Columns["Contact"].HeaderText = CConstant.GetInstance.CA_CONTACTNAME;
                dgvContactList.Columns["PhoneOffice"].HeaderText = CConstant.GetInstance.CA_HDRPHONEOFFICE;
                dgvContactList.Columns["Location"].HeaderText = CConstant.GetInstance.CA_HDRLOCATION;
                dgvContactList.Columns["PhoneMobile"].HeaderText = CConstant.GetInstance.CA_HDRPHONEMOBILE;
                dgvContactList.Columns["PhoneHome"].HeaderText = CConstant.GetInstance.CA_HDRPHONEHOME;
                dgvContactList.Columns["PhoneSecretary"].HeaderText = CConstant.GetInstance.CA_HDRPHONESECRETARY;
                dgvContactList.Columns["Email"].HeaderText = CConstant.GetInstance.CA_HDREMAIL;
                dgvContactList.Columns["EmailToSMS"].HeaderText = CConstant.GetInstance.CA_HDREMAILTOSMS;
                // The Dummy column header is kept empty in every language.
                dgvContactList.Columns["Dummy"].HeaderText = string.Empty;
                

                HdrContactNameToolStripMenuItem.Text = CConstant.GetInstance.CA_CONTACTNAME;
                HdrOfficeToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDRPHONEOFFICE;
                HdrPBXCodeToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDRLOCATION;
                HdrMobileToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDRPHONEMOBILE;
                HdrHomeToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDRPHONEHOME;
                HdrSecretaryToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDRPHONESECRETARY;
                HdrEmailToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDREMAIL;
                HdrEmailToSMSToolStripMenuItem.Text = CConstant.GetInstance.RCM_HDREMAILTOSMS;
                

                ContactRightMenu.Items["pickUpTheIncomingCallToolStripMenuItem"].Text = CConstant.GetInstance.RCM_PICKUPCALL;
                ContactRightMenu.Items["modifyContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                ContactRightMenu.Items["addNewContactToolStripMenuItem1"].Text = CConstant.GetInstance.RCM_ADDNEWCONATCT;
                ContactRightMenu.Items["deleteContactToolStripMenuItem1"].Text = CConstant.GetInstance.RCM_DELETECONATCT;
                ContactRightMenu.Items["deletemulcontactstoolStripMenuItem"].Text = CConstant.GetInstance.RCM_DELETETHESECONTACT;
                ContactRightMenu.Items["copyContactListFromPBXExtensionListToolStripMenuItem"].Text = CConstant.GetInstance.RCM_COPYFROMPBXEXTLIST;
                ContactRightMenu.Items["transferContactListFromCSVTitleToolStripMenuItem"].Text = CConstant.GetInstance.RCM_TRANSFERCONTACTFROMCSV;
                ContactRightMenu.Items["saveContactListToCSVFileToolStripMenuItem"].Text = CConstant.GetInstance.RCM_SAVECONTACTTOCSV;
                ContactRightMenu.Items["leaveVoiceMessageToolStripMenuItem"].Text = CConstant.GetInstance.LEAVEVOICEMAIL;
                ContactRightMenu.Items["accessWEBToolStripMenuItem"].Text = CConstant.GetInstance.ACCESSWEB;
                ContactRightMenu.Items["sendEmailToolStripMenuItem"].Text = CConstant.GetInstance.SENDEMAIL;
                ContactRightMenu.Items["startChatToolStripMenuItem"].Text = CConstant.GetInstance.STARTCHAT;
                ContactRightMenu.Items["callPhoneOfficeToolStripMenuItem"].Text = CConstant.GetInstance.CALLPHONEOFFICE;
                ContactRightMenu.Items["callPhoneMobileToolStripMenuItem"].Text = CConstant.GetInstance.CALLPHONEMOBILE;
                ContactRightMenu.Items["callPhoneHomeToolStripMenuItem"].Text = CConstant.GetInstance.CALLPHONEHOME;
                ContactRightMenu.Items["chatCallBackToolStripMenuItem"].Text = CConstant.GetInstance.CHATCALLBACK;
                ContactRightMenu.Items["callDoorphoneToolStripMenuItem"].Text = CConstant.GetInstance.RCM_CALLDOORPHONE;
                ContactRightMenu.Items["openDoorToolStripMenuItem1"].Text = CConstant.GetInstance.RCM_OPENDOOR;
                ContactRightMenu.Items["addtoMyListMenuItem"].Text = CConstant.GetInstance.RCM_ADDTOMYLIST;

                ContactRightMenuOnSpace.Items["addNewContactToolStripMenuItem2"].Text = CConstant.GetInstance.RCM_ADDNEWCONATCT;
                ContactRightMenuOnSpace.Items["addContactListFromPBXToolStripMenuItem"].Text = CConstant.GetInstance.RCM_COPYFROMPBXEXTLIST;
                ContactRightMenuOnSpace.Items["copyContactListFromCSVFileToolStripMenuItem"].Text = CConstant.GetInstance.RCM_TRANSFERCONTACTFROMCSV;
                ContactRightMenuOnSpace.Items["saveContactListToCSVFileToolStripMenuItem1"].Text = CConstant.GetInstance.RCM_SAVECONTACTTOCSV;

                lbl_ContactGroupName.Text = CConstant.GetInstance.LBL_CONTACTLISTGROUP;

                // The pick item is looked up only if it is still in MoreMenu. The other menu items
                // are indexed directly, so a missing key gives null, .Text throws, and the catch
                // block ends the method.
                if (MoreMenu.Items.Contains(pickToolStripMenuItem))
                {
                    MoreMenu.Items["pickToolStripMenuItem"].Text = CConstant.GetInstance.RCM_PICKUPCALL;
                }
                MoreMenu.Items["viewAndModifyContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_VIEWANDMODIFY;
                MoreMenu.Items["addNewContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_ADDNEWCONATCT;
                MoreMenu.Items["deleteContactToolStripMenuItem"].Text = CConstant.GetInstance.RCM_DELETECONATCT;
                MoreMenu.Items["more_delmulcontactstoolStripMenuItem"].Text = CConstant.GetInstance.RCM_DELETETHESECONTACT;
                MoreMenu.Items["copyContactListFromPBToolStripMenuItem"].Text = CConstant.GetInstance.RCM_COPYFROMPBXEXTLIST;
                MoreMenu.Items["xExtensionListToolStripMenuItem"].Text = CConstant.GetInstance.RCM_TRANSFERCONTACTFROMCSV;
                MoreMenu.Items["saveContactToCSVFileToolStripMenuItem"].Text = CConstant.GetInstance.RCM_SAVECONTACTTOCSV;
                MoreMenu.Items["addtoMyListMoreMenuItem"].Text = CConstant.GetInstance.RCM_ADDTOMYLIST;

                MSWMenu.Items["recordMyVoiceMessageToolStripMenuItem"].Text = CConstant.GetInstance.CA_RECORDMYVMSG;
                MSWMenu.Items["callVoiceMailToolStripMenuItem"].Text = CConstant.GetInstance.CA_CALLVOICEMAIL;
                MSWMenu.Items["displayMessageWaitingListToolStripMenuItem"].Text = CConstant.GetInstance.CA_DISPLAYMSWLIST;

                SpeedDialRightMenu.Items["CalltoolStripMenuItem"].Text = CConstant.GetInstance.CA_CALLTAG;

                lblMyUsingPhone.Text = CConstant.GetInstance.FM_LBL_TITLE;
                MyUsingPhoneMenu.Items["followmePhoneOfficeToolStripMenuItem"].Text = CConstant.GetInstance.FM_PHONEOFFICE;
                MyUsingPhoneMenu.Items["followmePhoneMobileToolStripMenuItem"].Text = CConstant.GetInstance.FM_PHONEMOBILE;
                MyUsingPhoneMenu.Items["followmePhoneHomeToolStripMenuItem"].Text = CConstant.GetInstance.FM_PHONEHOME;
                MyUsingPhoneMenu.Items["followmeCustomPhoneNumberToolStripMenuItem"].Text = CConstant.GetInstance.FM_PHONECUSTOM;
                lblDial.Text = CConstant.GetInstance.CA_DIAL;
                lblSearch.Text = CConstant.GetInstance.CA_SEARCH;
                lblSearchDial.Text = CConstant.GetInstance.CA_SEARCHDIAL;
                

                // The function list text is reset to the available label only when Tag's string
                // form is empty; with any other Tag, the current text stays.
                if (dmFunctionList.Tag.ToString() == string.Empty)
                {
                    dmFunctionList.Text = CConstant.GetInstance.FL_AVAILABLE;
                }

                // Invalidating the Contact column repaints its cells with the new language.
                dgvContactList.InvalidateColumn(dgvContactList.Columns["Contact"].Index);

                // Stores the current group selection in the field before any rebuild below.
                iSelectedContactGroup = cb_ContactListGroup.SelectedIndex;

                // updated for self fwd.
                if (fwdDndMenu.Items["clearForwardDoNotDisturbToolStripMenuItem"] != null)
                {
                    fwdDndMenu.Items["clearForwardDoNotDisturbToolStripMenuItem"].Text = CConstant.GetInstance.FS_CLRFWDDND;
                }
                fwdDndMenu.Items["doNotDisturbToolStripMenuItem"].Text = CConstant.GetInstance.FS_DND;                
                fwdDndMenu.Items["advancedSettingToolStripMenuItem"].Text = CConstant.GetInstance.FS_ADVANCESETTING;

                if (!bIsAcq)
                {
                    // This local shadows the field of the same name. InitContactListComboBox
                    // refills the combo box, so the index is read before the refill and set back
                    // after it; for example, group 2 stays selected.
                    int iSelectedContactGroup = cb_ContactListGroup.SelectedIndex; ;

                    InitContactListComboBox();
                    cb_ContactListGroup.SelectedIndex = iSelectedContactGroup;
                }

                // The ICD display is refreshed only when the member dictionary exists and the ICD
                // dialog is open and not disposed; the login state is read from that dialog.
                if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null && this.ICDGroup != null && !this.ICDGroup.IsDisposed)
                {
                    updateICDGroupDisplay(this, new Components.CCustomItems.EventArgs<CEnum.ICDGroupLoginState>(this.ICDGroup.getAllLoginStatus()));
                }

                MenuStripICDGroup.Items["LogIn"].Text = CConstant.GetInstance.Log_in;
                MenuStripICDGroup.Items["LogOut"].Text = CConstant.GetInstance.Log_out;
                MenuStripICDGroup.Items["More"].Text = CConstant.GetInstance.MORE;

                MoreMenu.Items["addMemberToConferenceToolStripMenuItem"].Text = CConstant.GetInstance.DG_ADDMEMBERTOCONF;
                ContactRightMenu.Items["addMemberToConferenceToolStripMenuItem1"].Text = CConstant.GetInstance.DG_ADDMEMBERTOCONF;

                // The My List tab is shown only when bIsAcq is false, server mode is on and the
                // mode is not user. The selected tab is saved because InitMyListTab rebuilds the
                // tabs, and it is put back only if it was 0 or more, since -1 means no tab.
                if (!bIsAcq && CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.user)
                {
                    tab_MyList.Visible = true;
                    int tabID = tab_MyList.SelectedIndex;
                    InitMyListTab();
                    if (tabID >= 0) tab_MyList.SelectedIndex = tabID;                    
                }
                else if (!bIsAcq)
                {
                    // When bIsAcq is false and the server mode condition fails, the tab is hidden;
                    // while bIsAcq is true, its visibility is left unchanged.
                    tab_MyList.Visible = false;
                }

            }
            catch (Exception err)
            {
                // Only the exception message is logged; the stack trace is not written and nothing
                // is rethrown.
                LoggerIF.CErrorLog.writeError("[CScreen - InitLanguage] " + err.Message);
            }
        }

		/// <summary>
		/// Switches the operation buttons and menus to the supervisor layout. It also sets images
		/// and visibility, which InitLanguage's supervisor branch does not. The small buttons get
		/// their own small images, except for redirect, which uses the same image as the large
		/// button.
		/// </summary>
		private void LoadSupervisor()
		{
			dgvContactList.Columns[ "LoginLogoutList" ].Visible = true;

			btnPhoneMobile.Text = CConstant.GetInstance.OB_REDIRECT;
			btnPhoneHome.Text = CConstant.GetInstance.OB_LOGIN;
			btnVoiceMsg.Text = CConstant.GetInstance.OB_LOGOUT;
			btnSendEmail.Text = CConstant.GetInstance.OB_LISTENIN;
			btnWebAccess.Text = CConstant.GetInstance.OB_BUSYOVERRIDE;
			btnChat.Text = CConstant.GetInstance.OB_TAKEOVER;
			chkbox_ICDDisplay.Text = CConstant.GetInstance.chkbox_ICDGroup;
			btnPhoneMobile.Image = Resources.imgCC_RedirectCall1;
			btnPhoneHome.Image = Resources.img_login2;
			btnVoiceMsg.Image = Resources.img_logout;
			btnSendEmail.Image = Resources.imgCC_ListenIn1;
			btnWebAccess.Image = Resources.imgCC_CallByOverride1;
			btnChat.Image = Resources.imgCC_TakeOver1;
            // The LAN flag is copied from CMain.bIsload each time the supervisor layout is loaded.
            bIsLANConnected = CMain.bIsload;

			btnPhoneMobileSmall.Image = Resources.imgCC_RedirectCall1;
			btnPhoneHomeSmall.Image = Resources.img_loginSmall;
			btnVoiceMsgSmall.Image = Resources.img_logoutSmall;
			btnSendEmailSmall.Image = Resources.imgCC_ListenInSmall;
			btnWebAccessSmall.Image = Resources.imgCC_CallByOverrideSmall;
			btnChatSmall.Image = Resources.imgCC_TakeOverSmall;

			btnOffHook.Visible = true;
			btnOnHook.Visible = true;
			cbDialBox.Visible = true;

			lblDial.Visible = true;			
			toolStripSeparator6.Visible = true;
			loginToolStripMenuItem.Visible = true;
			logoutToolStripMenuItem.Visible = true;
			redirectToolStripMenuItem.Visible = true;
			listenInToolStripMenuItem.Visible = true;
			overrideToolStripMenuItem.Visible = true;
			takeOverToolStripMenuItem.Visible = true;

			loginToolStripMenuItem.Text = CConstant.GetInstance.RCM_LOGINTOGROUP;
			logoutToolStripMenuItem.Text = CConstant.GetInstance.RCM_LOGOUTTOGROUP;
			redirectToolStripMenuItem.Text = CConstant.GetInstance.RCM_REDIRECTINCOMINGCALL;
			listenInToolStripMenuItem.Text = CConstant.GetInstance.RCM_LISTENINTALKING;
			overrideToolStripMenuItem.Text = CConstant.GetInstance.RCM_OVERRIDETHETALKING;
			takeOverToolStripMenuItem.Text = CConstant.GetInstance.RCM_TAKEOVERTHETALKING;

			// The ICD member panel, its two dot panels and the ICD check box are all shown
			// together.
			pnlDisplayICDGMember.Visible = true;
			pnlICDDot.Visible = true;
			pnlICDRightDot.Visible = true;
			chkbox_ICDDisplay.Visible = true;
		}

        #endregion
        #region LoadUserDatabase
        /// <summary>
        /// Load the user databse based on given user extension
        /// </summary>
        internal bool LoadUserDatabase(string strUserExt)
        {
            // The result comes only from CDataBuffer.InitUserDataBuffer. On false, an error is
            // logged and false is returned; on true, a debug line is logged.
            if (CDataBuffer.InitUserDataBuffer() == false)
            {
                LoggerIF.CErrorLog.writeError("[MAIN] Fail to load user database.");
                return false;
            }
            LoggerIF.CDebugLog.writeInfo("[MAIN] User database loaded.");
		    return true;
        }

		#endregion

        #region Types
        /// <summary>
        /// The forwarding and do-not-disturb settings of one extension, for the internal and the
        /// external side.
        /// </summary>
        public struct FwdDNDInfo
        {
            /// <summary>
            /// Because this is a struct, assigning one value to another copies all seven fields, so
            /// currentFwdDNDInfo and tempFwdDND never share state.
            /// </summary>
            public string strExt;
            public CDataStrucMain.IntFwdDNDType intType;
            public string intDialNumber;
            public bool intFwdStatus;
            public CDataStrucMain.ExtFwdDNDType extType;
            public string extDialNumber;
            public bool extFwdStatus;
        }

        /// <summary>
        /// Keys of the columns of a common contact from the CA server.
        /// </summary>
        private enum strComContactParseKey
        {
            /// <summary>
            /// No values are given, so the members are numbered in declared order from 0
            /// (contactName) to 16 (nwkDepartmentNo); reordering or inserting members changes those
            /// numbers.
            /// </summary>
            contactName,
            lastName,
            firstName,
            phoneOffice,
            phoneMobile,
            phoneHome,
            phoneSecretary,
            emailAddress,
            emailToSMS,
            imageFileName,
            ringFileName,
            url1st,
            url2nd,
            url3rd,
            vmNo,
            blvmNo,
            nwkDepartmentNo
        }

        /// <summary>
        /// Named numbers for indexes and association IDs.
        /// </summary>
        private static class ConstantLibrary
        {
            /// <summary>
            /// ZERO_INT and EMPTY_ZERO_INT both equal 0 and ONE_INT equals 1; being const, they
            /// can't change at runtime.
            /// </summary>
            public const int ZERO_INT = 0;
            public const int ONE_INT = 1;
            public const int EMPTY_ZERO_INT = 0;
        }

        /// <summary>
        /// Orders selected grid rows by their position, first row first.
        /// </summary>
        private class CSortSelection : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                // Both arguments are cast to DataGridViewRow, so anything else throws
                // InvalidCastException. For rows 5 and 2, 5.CompareTo(2) is positive, so row 2
                // sorts first; equal indexes give 0.
                return ((DataGridViewRow)x).Index.CompareTo(((DataGridViewRow)y).Index);
            }
        }

        /// <summary>
        /// Names of the columns of the contact grid.
        /// </summary>
        private enum CGridColumn
        {
            /// <summary>
            /// Members are numbered 0 to 9 in declared order; ToString() of a member gives its
            /// name, and several names match the column keys used above, such as LoginLogoutList,
            /// Status, Contact and PhoneOffice.
            /// </summary>
            LoginLogoutList,
            AbsentMsgIcon,
            Status,
            Contact,
            DisplayName,
            contactID,
            ExtFlag,
            CAStatus,
            PhoneOffice,
            Dummy
        }

        /// <summary>
        /// Sequential layout keeps the fields in declared order, as GetGUIThreadInfo expects.
        /// rcCaret is a System.Drawing.Rectangle, whose four ints are X, Y, Width and Height, while
        /// the native structure holds left, top, right and bottom; so Width and Height here receive
        /// the right and bottom edges.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct GUITHREADINFO
        {
            public uint cbSize;
            public uint flags;
            public IntPtr hwndActive;
            public IntPtr hwndFocus;
            public IntPtr hwndCapture;
            public IntPtr hwndMenuOwner;
            public IntPtr hwndMoveSize;
            public IntPtr hwndCaret;
            public Rectangle rcCaret;
        }

        /// <summary>
        /// Sequential layout with 16-bit wVk and wScan, then the flags, the time and a
        /// pointer-sized extra info field, carried inside INPUT for SendInput.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct KEYBDINPUT
        {
            public short wVk;
            public short wScan;
            public int dwFlags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// type comes first and the keyboard data follows; SendInput receives one INPUT by
        /// reference together with nInputs and the byte size given in cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public uint type;
            public KEYBDINPUT ki;
        }

        private delegate void ShowOpenFileDialog(CEnum.DocumentType documentType);
        private delegate void AbsentMessgeIconUpdateEventHandler(Image image, string absentMessage);
        private delegate void Delegate_UpdateICDOperationButton(bool bDisableAll);
        private delegate void NetworkEventHandler(object sender, EventArgs<int> e);
        private delegate void SetupContactStatusGenericEventHandler(string strExt, int pbxAssocId, CEnum.PresenceStatus presenceStatus);
        /// <summary>
        /// Has the same parameters as updateICDGroupDisplay, which InitLanguage calls with the ICD
        /// dialog's overall login state.
        /// </summary>
        private delegate void updateICDGroupDisplayDelegate(object sender, EventArgs<CEnum.ICDGroupLoginState> e);
        private delegate void UpdatePopUpScreenEventHandler(string strExt, System.Data.DataRow dr);
        #endregion

        #region Win32
        /// <summary>
        /// A hot key registered for a window and id is released by calling UnregisterHotKey with
        /// the same window and id; UnregisterHotKey is public, while RegisterHotKey is private.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, CEnum.KeyModifiers fsModifiers, Keys vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        private static extern uint SendInput(uint nInputs, ref INPUT pInputs, int cbSize);

        /// <summary>
        /// SendMessage is synchronous: it returns only after the target window has handled the
        /// message, for example WM_COPY.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// RegisterWindowMessage returns the same message number for the same string in every
        /// process that asks, so separate programs can agree on a message.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// These imports form the usual way to reach another thread's focus: GetForegroundWindow,
        /// then its thread id, then AttachThreadInput. GetFocus and SetFocus act only on the
        /// calling thread's input queue, and an attach is undone by calling AttachThreadInput with
        /// fAttach false.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool GetGUIThreadInfo(uint idThread, out GUITHREADINFO lpgui);

        /// <summary>
        /// Returns the native thread id, which is the kind of id that GetGUIThreadInfo and
        /// AttachThreadInput take, not a managed thread id.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        /// <summary>
        /// InstallHook takes a window handle and a flag; IdleTracker.dll must be found when the
        /// method is first called, or the call throws DllNotFoundException.
        /// </summary>
        [DllImport("IdleTracker.dll")]
        private static extern bool InstallHook(IntPtr hwnd, bool bFlag);
        #endregion
    }
}
