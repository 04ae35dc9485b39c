using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CCustomItems;
using Components.CForm;
using CA.CallControl;
using CA.Common;
using CA.DataBase;

namespace CA.Main
{
    /// <summary>
    /// The contact card that opens over the main window's contact list when a contact's presence
    /// is clicked: the contact's name and numbers, its CA log-in, phone, absent message and
    /// forward state, and buttons for what can be done with the contact. The main window fills it
    /// (UpdateScreen), places and shows it, and runs the chosen action for the card's contact
    /// (OpBtnClickEvent with the action's operation index).
    /// </summary>
    internal class CContactListPopup : CABaseForm
    {
        #region Events
        /// <summary>
        /// An action of the card: the operation index of CScreen.ExecuteOperation.
        /// </summary>
        public event EventHandler<EventArgs<int>> OpBtnClickEvent;

        /// <summary>
        /// A My List was chosen to add the contact to: the ID of the list.
        /// </summary>
        public event EventHandler<EventArgs<int>> OpAddtoMyListEvent;

        /// <summary>
        /// The More menu opens: its export, import and add-to-My-List items, for the main window to
        /// fill with their sub-items.
        /// </summary>
        public event EventHandler<EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>> OpMenuStripClickEvent;

        /// <summary>
        /// The More menu has closed: the same three items, whose sub-items can go.
        /// </summary>
        public event EventHandler<EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>> OpMenuCloseEvent;
        #endregion

        #region Properties
        /// <summary>
        /// Whether the card is on screen; the main window sets it when it shows or hides the card.
        /// </summary>
        public bool BIsShown { get; set; }

        /// <summary>
        /// The contactID of the contact shown.
        /// </summary>
        public int StrScreen { get; set; }

        /// <summary>
        /// The extension whose server profile the card shows (set by UpdateScreenServerMode).
        /// </summary>
        public string PopupExt { get; set; }

        /// <summary>
        /// The PBX of the contact shown.
        /// </summary>
        public int PopupPBXAscId { get; set; }

        /// <summary>
        /// Whether the call duration of the contact shown has started to be counted; cleared
        /// before a new contact is shown, so that its duration counts from then.
        /// </summary>
        public static bool boIsGetDuration = false;
        #endregion

        #region Variables
        private DataRow m_drContact; //the contact shown
        private bool m_bICDDisplay; //the main window shows only ICD group members
        private bool m_bAutoTransfer; //option "Transfer automatically when new call is made during talking"
        private bool m_bAddContactListFromPBX;
        private int m_iProfileReqId = -1; //request id of the profile asked for by UpdateScreenServerMode
        private DateTime m_TalkingStart;

        private FlowLayoutPanel pnlInfo;
        private Label lblName;
        private Label lblNumber;
        private Label lblCAStatus;
        private Label lblPhoneStatus;
        private Label lblDuration;
        private Label lblAbsentMsg;
        private Label lblFwdDND;
        private Label lblICD;
        private Label lblCompany;
        private Label lblDepartment;
        private ToolStrip tsCall;
        private ToolStripButton tsbPhoneOffice;
        private ToolStripButton tsbPhoneMobile;
        private ToolStripButton tsbPhoneHome;
        private ToolStripButton tsbPhoneSecretary;
        private ToolStrip tsOperation;
        private ToolStripButton tsbLeaveVM;
        private ToolStripButton tsbSendEmail;
        private ToolStripButton tsbAccessWeb;
        private ToolStripButton tsbStartChat;
        private ToolStripDropDownButton tsddMore;
        private ToolStripMenuItem tsmiPickUpCall;
        private ToolStripMenuItem tsmiSendSMS;
        private ToolStripMenuItem tsmiModifyContact;
        private ToolStripMenuItem tsmiAddNewContact;
        private ToolStripMenuItem tsmiDeleteContact;
        private ToolStripMenuItem tsmiAddFromPBX;
        private ToolStripMenuItem tsmiSaveContactList;
        private ToolStripMenuItem tsmiCopyContactList;
        private ToolStripMenuItem tsmiAddToMyList;
        private Timer tmrDuration;
        #endregion

        public CContactListPopup()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            tsbPhoneOffice.Text = CConstant.GetInstance.RCM_HDRPHONEOFFICE;
            tsbPhoneMobile.Text = CConstant.GetInstance.RCM_HDRPHONEMOBILE;
            tsbPhoneHome.Text = CConstant.GetInstance.RCM_HDRPHONEHOME;
            tsbPhoneSecretary.Text = CConstant.GetInstance.RCM_HDRPHONESECRETARY;
            tsbLeaveVM.Text = CConstant.GetInstance.RCM_LEAVEVOICEMAIL;
            tsbSendEmail.Text = CConstant.GetInstance.RCM_HDREMAIL;
            tsbAccessWeb.Text = CConstant.GetInstance.RCM_ACCESSWEB;
            tsbStartChat.Text = CConstant.GetInstance.RCM_STARTCHAT;
            tsddMore.Text = CConstant.GetInstance.OB_MORE;
            tsmiPickUpCall.Text = CConstant.GetInstance.RCM_PICKUPCALL;
            tsmiSendSMS.Text = CConstant.GetInstance.RCM_HDREMAILTOSMS;
            tsmiAddNewContact.Text = CConstant.GetInstance.RCM_ADDNEWCONATCT;
            tsmiDeleteContact.Text = CConstant.GetInstance.RCM_DELETECONATCT;
            tsmiAddFromPBX.Text = CConstant.GetInstance.RCM_COPYFROMPBXEXTLIST;
            tsmiSaveContactList.Text = CConstant.GetInstance.RCM_SAVECONTACTTOCSV;
            tsmiCopyContactList.Text = CConstant.GetInstance.RCM_TRANSFERCONTACTFROMCSV;
            tsmiAddToMyList.Text = CConstant.GetInstance.RCM_ADDTOMYLIST;
            if (m_drContact != null)
            {
                UpdateScreen(m_bICDDisplay, m_drContact);
            }
        }

        #region Fill the card
        /// <summary>
        /// Shows the contact of the row (a current-contact row of the contact list) and sets each
        /// action by what the contact has and whether it is available.
        /// </summary>
        public void UpdateScreen(bool bICDDisplay, DataRow dr)
        {
            if (dr == null)
            {
                return;
            }

            try
            {
                m_drContact = dr;
                m_bICDDisplay = bICDDisplay;

                lblName.Text = dr["Contact_Name"].ToString();
                this.Text = lblName.Text;
                lblNumber.Text = dr["Phone_Office"].ToString();

                CDataStrucMain.ExtensionStatus caStatus = (CDataStrucMain.ExtensionStatus)dr["CAStatus"];
                lblCAStatus.Text = (caStatus == CDataStrucMain.ExtensionStatus.LogOnCA) ? CConstant.GetInstance.PP_LOGIN : CConstant.GetInstance.PP_LOGOUT;

                CDataStrucMain.LineStatus lineStatus = (CDataStrucMain.LineStatus)dr["ExtStatus"];
                lblPhoneStatus.Text = CConstant.GetInstance.LBL_PHONESTATUS + ": " + GetPhoneStatusText(lineStatus);

                // The duration counts from when the contact is first seen talking.
                if (lineStatus == CDataStrucMain.LineStatus.Talking)
                {
                    if (!boIsGetDuration)
                    {
                        m_TalkingStart = DateTime.Now;
                        boIsGetDuration = true;
                    }
                    ShowDuration();
                    tmrDuration.Start();
                }
                else
                {
                    boIsGetDuration = false;
                    tmrDuration.Stop();
                    lblDuration.Visible = false;
                }

                string absentMsg = dr["AbsentMsg"].ToString();
                lblAbsentMsg.Text = CConstant.GetInstance.FLD_ABSENTMSG + ": " + absentMsg;
                lblAbsentMsg.Visible = absentMsg.Length > 0;

                string fwdDND = dr["FwdDND"].ToString();
                lblFwdDND.Text = CConstant.GetInstance.FS_FWDDND + (fwdDND.Length > 0 ? fwdDND : CConstant.GetInstance.FS_NOFWDDND);

                CDataStrucMain.AgentLoginStatus icdStatus = (CDataStrucMain.AgentLoginStatus)dr["IsICDLogin"];
                lblICD.Text = CConstant.GetInstance.LBL_ICDGROUP + ": " + (icdStatus == CDataStrucMain.AgentLoginStatus.Login ? CConstant.GetInstance.PP_LOGIN : CConstant.GetInstance.PP_LOGOUT);
                lblICD.Visible = bICDDisplay && (icdStatus == CDataStrucMain.AgentLoginStatus.Login || icdStatus == CDataStrucMain.AgentLoginStatus.Logout);

                ShowCompany(dr["Company_Name"].ToString(), dr["Department"].ToString());

                // Common and network contacts can be viewed, not changed.
                CEnum.CAContactType contactType = (CEnum.CAContactType)dr["ContactType"];
                bool bIsViewOnly = contactType == CEnum.CAContactType.Common || contactType == CEnum.CAContactType.Network;
                tsmiModifyContact.Text = bIsViewOnly ? CConstant.GetInstance.RCM_VIEWTHISCONTACT : CConstant.GetInstance.RCM_VIEWANDMODIFY;
                tsmiDeleteContact.Enabled = !bIsViewOnly;
                tsmiAddFromPBX.Enabled = m_bAddContactListFromPBX && !CDataBuffer.boIsServerMode;

                GetResultOfAutoTransfer();
                foreach (CEnum.CAMenuItemOperation menuItemOperation in Enum.GetValues(typeof(CEnum.CAMenuItemOperation)))
                {
                    updateMenuItem(menuItemOperation, null, dr);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactListPopup - UpdateScreen] " + ex.Message);
            }
        }

        /// <summary>
        /// In server mode the card asks the server for the profile of the extension on PBX
        /// pbxAscId; the answer comes back through respond.
        /// </summary>
        public void UpdateScreenServerMode(bool bICDDisplay, string strExt, int pbxAscId)
        {
            m_bICDDisplay = bICDDisplay;
            PopupExt = strExt;
            PopupPBXAscId = pbxAscId;

            if (CDataBuffer.boIsServerMode && !string.IsNullOrEmpty(strExt))
            {
                m_iProfileReqId = CClientEngineClientIF.GetCAServerUserProfile(strExt, pbxAscId);
            }
        }

        /// <summary>
        /// A server profile arrived; the answer to the card's own request is shown.
        /// </summary>
        public void respond(CDataStrucServerInfor.GetCAServerUserProfile result, DataRow dr)
        {
            if (result == null || m_iProfileReqId < 0 || result.reqId != m_iProfileReqId)
            {
                return;
            }

            m_iProfileReqId = -1;
            ShowProfile(result);
        }

        /// <summary>
        /// A server profile changed; the card shows it when it is the profile of its contact.
        /// </summary>
        public void UpdateTalkingInfo(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            if (result != null && BIsShown && result.phoneOffice == PopupExt && result.ascId == PopupPBXAscId)
            {
                ShowProfile(result);
            }
        }

        public void UpdateDisplayName(string strName)
        {
            lblName.Text = strName;
            this.Text = strName;
        }

        /// <summary>
        /// Whether contacts can be added from the PBX extension list (as on the main window).
        /// </summary>
        public void UpdateOperationToolStrip(bool boflag)
        {
            m_bAddContactListFromPBX = boflag;
            tsmiAddFromPBX.Enabled = boflag && !CDataBuffer.boIsServerMode;
        }

        private void ShowProfile(CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            if (!string.IsNullOrEmpty(result.contactName))
            {
                UpdateDisplayName(result.contactName);
            }
            ShowCompany(result.companyName, result.department);
        }

        private void ShowCompany(string companyName, string department)
        {
            lblCompany.Text = CConstant.GetInstance.LB_COMPANYNAME + " " + companyName;
            lblCompany.Visible = !string.IsNullOrEmpty(companyName);
            lblDepartment.Text = CConstant.GetInstance.LB_DEPARTMENT + " " + department;
            lblDepartment.Visible = !string.IsNullOrEmpty(department);
        }

        private void ShowDuration()
        {
            TimeSpan duration = DateTime.Now - m_TalkingStart;
            lblDuration.Text = CConstant.GetInstance.LBL_DURATION + " " + ((int)duration.TotalMinutes).ToString("00") + ":" + duration.Seconds.ToString("00");
            lblDuration.Visible = true;
        }

        private string GetPhoneStatusText(CDataStrucMain.LineStatus lineStatus)
        {
            switch (lineStatus)
            {
                case CDataStrucMain.LineStatus.Idle:
                    return CConstant.GetInstance.PP_IDLE;
                case CDataStrucMain.LineStatus.Talking:
                    return CConstant.GetInstance.CL_ONTHEPHONE;
                case CDataStrucMain.LineStatus.Ringing:
                    return CConstant.GetInstance.CL_RINGING;
                default:
                    return CConstant.GetInstance.LB_NOTVALID;
            }
        }
        #endregion

        #region Actions
        /// <summary>
        /// Sets one action of the card for the contact: its number in the tooltip, and whether it
        /// can be used. drComContact is the contact's own- or network-server common contact row
        /// with the contact's availability; when null it is looked up.
        /// </summary>
        public void updateMenuItem(CEnum.CAMenuItemOperation menuItemOperation, DataRow drComContact, DataRow drContact)
        {
            if (drContact == null)
            {
                return;
            }

            bool bLookedUp = false;
            try
            {
                if (drComContact == null)
                {
                    drComContact = CScreen.SelectOwnOrNetworkComContact(drContact["Phone_Office"].ToString(), (int)drContact["PBXAssocId"]);
                    bLookedUp = true;
                }

                switch (menuItemOperation)
                {
                    case CEnum.CAMenuItemOperation.CL_PHONEOFFICE:
                        UpdateCallButton(tsbPhoneOffice, "Phone_Office", CEnum.CAContactAvailability.Office, drComContact, drContact);
                        break;
                    case CEnum.CAMenuItemOperation.CL_PHONEMOBILE:
                        UpdateCallButton(tsbPhoneMobile, "Phone_Mobile", CEnum.CAContactAvailability.Mobile, drComContact, drContact);
                        break;
                    case CEnum.CAMenuItemOperation.CL_PHONEHOME:
                        UpdateCallButton(tsbPhoneHome, "Phone_Home", CEnum.CAContactAvailability.Home, drComContact, drContact);
                        break;
                    case CEnum.CAMenuItemOperation.CL_PHONESECRETARY:
                        UpdateCallButton(tsbPhoneSecretary, "Phone_Scrty", CEnum.CAContactAvailability.Secretary, drComContact, drContact);
                        break;
                    case CEnum.CAMenuItemOperation.CL_LEAVEVM:
                        // As on the main window: a voice message needs a mailbox, an extension
                        // contact and no call in progress.
                        tsbLeaveVM.Enabled = !string.IsNullOrEmpty(clsContactListOperation.m_singleton.FilterVM(drContact["Voice_Mail"].ToString()))
                            && (int)drContact["Ext_Flag"] == (int)CEnum.CAExtensionFlag.CHECK_OFF
                            && (int)CDataBuffer.strCallStatus == (int)CEnum.CACallStatus.NOT_IN_CALL;
                        break;
                    case CEnum.CAMenuItemOperation.CL_SENDEMAIL:
                        UpdateTextButton(tsbSendEmail, CConstant.GetInstance.RCM_SENDEMAIL, drContact["Email"].ToString());
                        break;
                    case CEnum.CAMenuItemOperation.CL_EMAILTOSMS:
                        tsmiSendSMS.Enabled = drContact["Email_To_SMS"].ToString().Length > 0;
                        tsmiSendSMS.ToolTipText = CConstant.GetInstance.RCM_SENDSMS + drContact["Email_To_SMS"].ToString();
                        break;
                    case CEnum.CAMenuItemOperation.CL_ACCESSWEB:
                        UpdateTextButton(tsbAccessWeb, CConstant.GetInstance.RCM_ACCESSWEB + " ", drContact["th_URL"].ToString());
                        break;
                    case CEnum.CAMenuItemOperation.CL_STARTCHAT:
                        // A chat needs the contact logged in to CA and is never with oneself.
                        tsbStartChat.Enabled = !CDataBuffer.IsChatDisable
                            && (CDataStrucMain.ExtensionStatus)drContact["CAStatus"] == CDataStrucMain.ExtensionStatus.LogOnCA
                            && !(drContact["Phone_Office"].ToString() == CDataBuffer.strExt && (int)drContact["PBXAssocId"] == CDataBuffer.OwnServerAscId)
                            && CScreen.CheckAvailability(drContact, drComContact, CEnum.CAContactAvailability.Chat);
                        break;
                    case CEnum.CAMenuItemOperation.CL_PICKUPCALL:
                        tsmiPickUpCall.Enabled = (CDataStrucMain.LineStatus)drContact["ExtStatus"] == CDataStrucMain.LineStatus.Ringing;
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CContactListPopup - updateMenuItem] " + ex.Message);
            }
            finally
            {
                if (bLookedUp && drComContact != null)
                {
                    drComContact.CancelEdit();
                }
            }
        }

        private void UpdateCallButton(ToolStripButton button, string strColumn, CEnum.CAContactAvailability availability, DataRow drComContact, DataRow drContact)
        {
            string strNumber = drContact[strColumn].ToString();

            button.ToolTipText = DisplayPhoneCallType(strColumn, m_bAutoTransfer, drContact) + strNumber;
            button.Enabled = strNumber.Length > 0
                && CScreen.CheckAvailability(drContact, drComContact, availability)
                && !CClsCallControl.GetCallControlInstance().IsOnGoingConference();
        }

        private void UpdateTextButton(ToolStripButton button, string strCaption, string strValue)
        {
            button.ToolTipText = strCaption + strValue;
            button.Enabled = strValue.Length > 0;
        }

        /// <summary>
        /// Reads the option "Transfer automatically when new call is made during talking"; kept as
        /// it was when there is no option row.
        /// </summary>
        public void GetResultOfAutoTransfer()
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                m_bAutoTransfer = (CWrapManager.Get("P_Auto_Transfer") != DBNull.Value) && (bool)CWrapManager.Get("P_Auto_Transfer");
            }
        }

        /// <summary>
        /// The caption of a call to the contact's number in the column (Phone_Office, Phone_Mobile,
        /// Phone_Home or Phone_Scrty) for a tooltip; the caller appends the number. During a call
        /// with automatic transfer on, the call transfers the current call to the number.
        /// </summary>
        public string DisplayPhoneCallType(string strColumn, bool bAutoTransfer, DataRow drContact)
        {
            bool bIsTransfer = IsTransfer(bAutoTransfer);

            switch (strColumn)
            {
                case "Phone_Mobile":
                    return bIsTransfer ? CConstant.GetInstance.RCM_TRANSFER_TO_PHONEMOBILE : CConstant.GetInstance.RCM_CALLPHONEMOBILE;
                case "Phone_Home":
                    return bIsTransfer ? CConstant.GetInstance.RCM_TRANSFER_TO_PHONEHOME : CConstant.GetInstance.RCM_CALLPHONEHOME;
                case "Phone_Scrty":
                    return bIsTransfer ? CConstant.GetInstance.RCM_TRANSFER_TO_SECRETARY : CConstant.GetInstance.RCM_CALLPHONESECRETARY;
                default:
                    return bIsTransfer ? CConstant.GetInstance.RCM_TRANSFER_TO_PHONEOFFICE : CConstant.GetInstance.RCM_CALLPHONEOFFICE;
            }
        }

        /// <summary>
        /// The same caption for a menu item, with its access key.
        /// </summary>
        public string DisplayPhoneCallTypeOnRightClickMenu(string strColumn, bool bAutoTransfer, DataRow drContact)
        {
            bool bIsTransfer = IsTransfer(bAutoTransfer);

            switch (strColumn)
            {
                case "Phone_Mobile":
                    return bIsTransfer ? CConstant.GetInstance.TRANSFER_TO_PHONEMOBILE : CConstant.GetInstance.CALLPHONEMOBILE;
                case "Phone_Home":
                    return bIsTransfer ? CConstant.GetInstance.TRANSFER_TO_PHONEHOME : CConstant.GetInstance.CALLPHONEHOME;
                case "Phone_Scrty":
                    return bIsTransfer ? CConstant.GetInstance.TRANSFER_TO_SECRETARY : CConstant.GetInstance.CALLPHONESECRETARY;
                default:
                    return bIsTransfer ? CConstant.GetInstance.TRANSFER_TO_PHONEOFFICE : CConstant.GetInstance.CALLPHONEOFFICE;
            }
        }

        private bool IsTransfer(bool bAutoTransfer)
        {
            return bAutoTransfer && (int)CDataBuffer.strCallStatus != (int)CEnum.CACallStatus.NOT_IN_CALL;
        }

        /// <summary>
        /// Each action hides the card and goes to the main window as its operation index.
        /// </summary>
        private void RaiseOperation(int iIndex)
        {
            this.Hide();
            BIsShown = false;
            if (OpBtnClickEvent != null)
            {
                OpBtnClickEvent(this, new EventArgs<int>(iIndex));
            }
        }

        /// <summary>
        /// Items with sub-items (export, import, several My Lists) act through a sub-item.
        /// </summary>
        private void tsItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null && menuItem.DropDownItems.Count > 0)
            {
                return;
            }
            RaiseOperation((int)((ToolStripItem)sender).Tag);
        }

        private void tsddMore_DropDownOpening(object sender, EventArgs e)
        {
            if (OpMenuStripClickEvent != null)
            {
                OpMenuStripClickEvent(this, new EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>(tsmiSaveContactList, tsmiCopyContactList, tsmiAddToMyList));
            }
        }

        private void tsddMore_DropDownClosed(object sender, EventArgs e)
        {
            if (OpMenuCloseEvent != null)
            {
                OpMenuCloseEvent(this, new EventArgs<ToolStripMenuItem, ToolStripMenuItem, ToolStripMenuItem>(tsmiSaveContactList, tsmiCopyContactList, tsmiAddToMyList));
            }
        }

        /// <summary>
        /// The main window tags the export and import sub-items with their CEnum.ContactListOp.
        /// </summary>
        private void tsmiExportImport_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch ((CEnum.ContactListOp)e.ClickedItem.Tag)
            {
                case CEnum.ContactListOp.TOCSV:
                    RaiseOperation((int)CConstant.MenuIndex.MENUINDEX_SAVECONTACTTOCSV);
                    break;
                case CEnum.ContactListOp.FRMCSV:
                    RaiseOperation((int)CConstant.MenuIndex.MENUINDEX_LOADFROMCSV);
                    break;
                case CEnum.ContactListOp.TOXML:
                    RaiseOperation((int)CConstant.MenuIndex.MENUINDEX_SAVECONTACTTOXML);
                    break;
                case CEnum.ContactListOp.FRMXML:
                    RaiseOperation((int)CConstant.MenuIndex.MENUINDEX_LOADFROMXML);
                    break;
            }
        }

        /// <summary>
        /// The main window tags each My List sub-item with the list's ID.
        /// </summary>
        private void tsmiAddToMyList_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.Hide();
            BIsShown = false;
            if (OpAddtoMyListEvent != null)
            {
                OpAddtoMyListEvent(this, new EventArgs<int>((int)e.ClickedItem.Tag));
            }
        }

        private void tmrDuration_Tick(object sender, EventArgs e)
        {
            ShowDuration();
        }

        /// <summary>
        /// The card goes away when the user turns to another window; it is kept for the next
        /// contact.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (tsddMore.DropDown.Visible)
            {
                return;
            }
            this.Hide();
            BIsShown = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
                BIsShown = false;
            }
            base.OnFormClosing(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!this.Visible)
            {
                tmrDuration.Stop();
            }
        }
        #endregion

        private Label NewInfoLabel()
        {
            Label label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(360, 0);
            label.Margin = new Padding(0, 0, 0, 2);
            pnlInfo.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.pnlInfo = new FlowLayoutPanel();
            this.tsCall = new ToolStrip();
            this.tsOperation = new ToolStrip();
            this.tsbPhoneOffice = new ToolStripButton();
            this.tsbPhoneMobile = new ToolStripButton();
            this.tsbPhoneHome = new ToolStripButton();
            this.tsbPhoneSecretary = new ToolStripButton();
            this.tsbLeaveVM = new ToolStripButton();
            this.tsbSendEmail = new ToolStripButton();
            this.tsbAccessWeb = new ToolStripButton();
            this.tsbStartChat = new ToolStripButton();
            this.tsddMore = new ToolStripDropDownButton();
            this.tsmiPickUpCall = new ToolStripMenuItem();
            this.tsmiSendSMS = new ToolStripMenuItem();
            this.tsmiModifyContact = new ToolStripMenuItem();
            this.tsmiAddNewContact = new ToolStripMenuItem();
            this.tsmiDeleteContact = new ToolStripMenuItem();
            this.tsmiAddFromPBX = new ToolStripMenuItem();
            this.tsmiSaveContactList = new ToolStripMenuItem();
            this.tsmiCopyContactList = new ToolStripMenuItem();
            this.tsmiAddToMyList = new ToolStripMenuItem();
            this.tmrDuration = new Timer();
            this.pnlInfo.SuspendLayout();
            this.tsCall.SuspendLayout();
            this.tsOperation.SuspendLayout();
            this.SuspendLayout();

            this.pnlInfo.Dock = DockStyle.Fill;
            this.pnlInfo.FlowDirection = FlowDirection.TopDown;
            this.pnlInfo.WrapContents = false;
            this.pnlInfo.Padding = new Padding(8);
            this.lblName = NewInfoLabel();
            this.lblName.Font = new Font(this.Font, FontStyle.Bold);
            this.lblNumber = NewInfoLabel();
            this.lblCAStatus = NewInfoLabel();
            this.lblPhoneStatus = NewInfoLabel();
            this.lblDuration = NewInfoLabel();
            this.lblAbsentMsg = NewInfoLabel();
            this.lblFwdDND = NewInfoLabel();
            this.lblICD = NewInfoLabel();
            this.lblCompany = NewInfoLabel();
            this.lblDepartment = NewInfoLabel();

            // The Tag of each action is its operation index of CScreen.ExecuteOperation.
            this.tsbPhoneOffice.Tag = 0;
            this.tsbPhoneMobile.Tag = 1;
            this.tsbPhoneHome.Tag = 2;
            this.tsbPhoneSecretary.Tag = 14;
            this.tsbLeaveVM.Tag = 10;
            this.tsbSendEmail.Tag = 11;
            this.tsbAccessWeb.Tag = 12;
            this.tsbStartChat.Tag = 13;
            this.tsmiPickUpCall.Tag = 3;
            this.tsmiModifyContact.Tag = 4;
            this.tsmiAddNewContact.Tag = 5;
            this.tsmiDeleteContact.Tag = 6;
            this.tsmiAddFromPBX.Tag = 7;
            this.tsmiSendSMS.Tag = 19;
            this.tsmiAddToMyList.Tag = 21;

            foreach (ToolStripItem item in new ToolStripItem[] { this.tsbPhoneOffice, this.tsbPhoneMobile, this.tsbPhoneHome, this.tsbPhoneSecretary,
                this.tsbLeaveVM, this.tsbSendEmail, this.tsbAccessWeb, this.tsbStartChat, this.tsmiPickUpCall, this.tsmiModifyContact,
                this.tsmiAddNewContact, this.tsmiDeleteContact, this.tsmiAddFromPBX, this.tsmiSendSMS, this.tsmiAddToMyList })
            {
                item.Click += new EventHandler(this.tsItem_Click);
            }

            this.tsCall.Dock = DockStyle.Bottom;
            this.tsCall.GripStyle = ToolStripGripStyle.Hidden;
            this.tsCall.Items.AddRange(new ToolStripItem[] { this.tsbPhoneOffice, this.tsbPhoneMobile, this.tsbPhoneHome, this.tsbPhoneSecretary, this.tsddMore });

            this.tsddMore.DropDownItems.AddRange(new ToolStripItem[] { this.tsmiPickUpCall, this.tsmiSendSMS, this.tsmiModifyContact, this.tsmiAddNewContact,
                this.tsmiDeleteContact, this.tsmiAddFromPBX, this.tsmiSaveContactList, this.tsmiCopyContactList, this.tsmiAddToMyList });
            this.tsddMore.DropDownOpening += new EventHandler(this.tsddMore_DropDownOpening);
            this.tsddMore.DropDownClosed += new EventHandler(this.tsddMore_DropDownClosed);
            this.tsmiSaveContactList.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsmiExportImport_DropDownItemClicked);
            this.tsmiCopyContactList.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsmiExportImport_DropDownItemClicked);
            this.tsmiAddToMyList.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.tsmiAddToMyList_DropDownItemClicked);

            this.tsOperation.Dock = DockStyle.Bottom;
            this.tsOperation.GripStyle = ToolStripGripStyle.Hidden;
            this.tsOperation.Items.AddRange(new ToolStripItem[] { this.tsbLeaveVM, this.tsbSendEmail, this.tsbAccessWeb, this.tsbStartChat });

            this.tmrDuration.Interval = 1000;
            this.tmrDuration.Tick += new EventHandler(this.tmrDuration_Tick);

            this.ClientSize = new Size(440, 240);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.tsCall);
            this.Controls.Add(this.tsOperation);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.Name = "CContactListPopup";
            this.pnlInfo.ResumeLayout(false);
            this.pnlInfo.PerformLayout();
            this.tsCall.ResumeLayout(false);
            this.tsCall.PerformLayout();
            this.tsOperation.ResumeLayout(false);
            this.tsOperation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
