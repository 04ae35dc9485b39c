using System.Windows.Forms;

namespace CA.Main
{
    partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CScreen));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewRow dataGridViewRow1 = new System.Windows.Forms.DataGridViewRow();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tblpCScreen = new System.Windows.Forms.TableLayoutPanel();
            this.tblpInfoPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tblpFwdDND = new System.Windows.Forms.TableLayoutPanel();
            this.lblMyUsingPhoneNumber = new System.Windows.Forms.LinkLabel();
            this.lblMyUsingPhone = new System.Windows.Forms.Label();
            this.lblInternalCalls = new System.Windows.Forms.Label();
            this.lblExternalCalls = new System.Windows.Forms.Label();
            this.lblExternalFwdDND = new System.Windows.Forms.LinkLabel();
            this.lblInternalFwdDND = new System.Windows.Forms.LinkLabel();
            this.btnHideLeftWindow = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lnkICDGroup = new System.Windows.Forms.LinkLabel();
            this.tblpAbsentMsg = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelfExtension = new System.Windows.Forms.Label();
            this.msFunctionList = new System.Windows.Forms.MenuStrip();
            this.dmFunctionList = new CFunctionListMenuItem();
            this.func01ToolStripMenuItem = new Components.CCustomizeToolStripMenuItem(this.components);
            this.func02ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func03ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func04ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func05ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func06ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func07ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func08ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func09ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func13ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func14ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func15ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func16ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func17ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func18ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func19ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.func20ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.scheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMSW = new System.Windows.Forms.Button();
            this.btnMissedCalls = new System.Windows.Forms.Button();
            this.btnACDReport = new System.Windows.Forms.Button();
            this.pnlInfoRightFrame = new System.Windows.Forms.Panel();
            this.pnlInfoLeftFrame = new System.Windows.Forms.Panel();
            this.tblpCallandSearch = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.tab_MyList = new Components.CCustomTabControl.CCustomTabControl();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_ContactListGroup = new Components.CImageComboBox.CDividerCombox();
            this.lbl_ContactGroupName = new System.Windows.Forms.Label();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCAMode = new System.Windows.Forms.Button();
            this.btnOffHook = new System.Windows.Forms.Button();
            this.btnOnHook = new System.Windows.Forms.Button();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDial = new System.Windows.Forms.Label();
            this.cbDialBox = new Components.CEventTextBox.CEventBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearchBox = new System.Windows.Forms.TextBox();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.pnlDisplayICDGMember = new System.Windows.Forms.Panel();
            this.chkbox_ICDDisplay = new System.Windows.Forms.CheckBox();
            this.pnlDialSearchDot = new System.Windows.Forms.Panel();
            this.pnlServerContactDot = new System.Windows.Forms.Panel();
            this.pnlICDDot = new System.Windows.Forms.Panel();
            this.pnlICDRightDot = new System.Windows.Forms.Panel();
            this.pnlDialSearchRightDot = new System.Windows.Forms.Panel();
            this.pnlServerContactRightDot = new System.Windows.Forms.Panel();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.cbDialBox1 = new Components.CEventTextBox.CEventBox();
            this.btnOffHook1 = new System.Windows.Forms.Button();
            this.btnCAMode1 = new System.Windows.Forms.Button();
            this.lblSearchDial = new System.Windows.Forms.Label();
            this.btnOnHook1 = new System.Windows.Forms.Button();
            this.pnlRightSearchDial = new System.Windows.Forms.Panel();
            this.pnlLeftSearchDial = new System.Windows.Forms.Panel();
            this.tblpLargeButtonBone = new System.Windows.Forms.TableLayoutPanel();
            this.tblpLargeIcon = new System.Windows.Forms.TableLayoutPanel();
            this.btnPhoneOffice = new System.Windows.Forms.Button();
            this.btnPhoneMobile = new System.Windows.Forms.Button();
            this.btnPhoneHome = new System.Windows.Forms.Button();
            this.btnVoiceMsg = new System.Windows.Forms.Button();
            this.btnSendEmail = new System.Windows.Forms.Button();
            this.btnWebAccess = new System.Windows.Forms.Button();
            this.btnChat = new System.Windows.Forms.Button();
            this.btnMore = new System.Windows.Forms.Button();
            this.pnlLargeButtonLeftFrame = new System.Windows.Forms.Panel();
            this.pnlLargeButtonRightFrame = new System.Windows.Forms.Panel();
            this.tblpSmallButtonBone = new System.Windows.Forms.TableLayoutPanel();
            this.tblpSmallIcon = new System.Windows.Forms.TableLayoutPanel();
            this.btnVoiceMsgSmall = new System.Windows.Forms.Button();
            this.btnSendEmailSmall = new System.Windows.Forms.Button();
            this.btnWebAccessSmall = new System.Windows.Forms.Button();
            this.btnChatSmall = new System.Windows.Forms.Button();
            this.btnMoreSmall = new System.Windows.Forms.Button();
            this.btnPhoneOfficeSmall = new System.Windows.Forms.Button();
            this.btnPhoneMobileSmall = new System.Windows.Forms.Button();
            this.btnPhoneHomeSmall = new System.Windows.Forms.Button();
            this.pnlSmallButtonLeftFrame = new System.Windows.Forms.Panel();
            this.pnlSmallButtonRightFrame = new System.Windows.Forms.Panel();
            this.tblpContactBone = new System.Windows.Forms.TableLayoutPanel();
            this.tab_ContactListGroup = new Components.CCustomTabControl.CCustomTabControl();
            this.dgvContactList = new Components.CContactList.CCAContactList();
            this.pnlContactBoneRightFrame = new System.Windows.Forms.Panel();
            this.pnlContactBoneLeftFrame = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.btnChangeMode = new System.Windows.Forms.Button();
            this.pnlCompactButtonLeft = new System.Windows.Forms.Panel();
            this.pnlCompactButtonRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtomLeftFrame = new System.Windows.Forms.Panel();
            this.pnlButtomMiddleFrame = new System.Windows.Forms.Panel();
            this.pnlButtomRightFrame = new System.Windows.Forms.Panel();
            this.ContactRightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pickUpTheIncomingCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.callPhoneOfficeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callPhoneMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callPhoneHomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callDoorphoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDoorToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.redirectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listenInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overrideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.takeOverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.addMemberToConferenceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteContactToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.deletemulcontactstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.addtoMyListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewContactToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactListFromPBXExtensionListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transferContactListFromCSVTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveContactListToCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.callPhoneSecretaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leaveVoiceMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendEmailToolStripMenuItem = new Components.CCustomItems.ToolStripMenuItemWithEllipsis(this.components);
            this.sendSMSToolStripMenuItem = new Components.CCustomItems.ToolStripMenuItemWithEllipsis(this.components);
            this.accessWEBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chatCallBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MoreMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openDoorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.addMemberToConferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAndModifyContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.more_delmulcontactstoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.addtoMyListMoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactListFromPBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xExtensionListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveContactToCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callPhoneSecretaryMoreButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendSMSMoreButtonToolStripMenuItem = new Components.CCustomItems.ToolStripMenuItemWithEllipsis(this.components);
            this.MSWMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.recordMyVoiceMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.callVoiceMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayMessageWaitingListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.imgContactStatus = new System.Windows.Forms.ImageList(this.components);
            this.IdleTimer = new System.Windows.Forms.Timer(this.components);
            this.BackGroundUpdateWorker = new System.ComponentModel.BackgroundWorker();
            this.tblpChangeButton = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.LAN_DisconnectedBackGroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SpeedDialRightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CalltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fwdDndMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearForwardDoNotDisturbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardVMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardPhoneMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardPhoneHomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardPhoneSecretaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.doNotDisturbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContactGroupTimer = new System.Windows.Forms.Timer(this.components);
            this.ContactRightMenuOnSpace = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewContactToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.addContactListFromPBXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyContactListFromCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveContactListToCSVFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStripICDGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.LogIn = new System.Windows.Forms.ToolStripMenuItem();
            this.LogOut = new System.Windows.Forms.ToolStripMenuItem();
            this.More = new System.Windows.Forms.ToolStripMenuItem();
            this.BlinkMSWTimer = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.LoginLogoutList = new System.Windows.Forms.DataGridViewImageColumn();
            this.AbsentMsgIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Status = new System.Windows.Forms.DataGridViewImageColumn();
            this.timer_VScroll = new System.Windows.Forms.Timer(this.components);
            this.HeaderRightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.HdrContactNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrOfficeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrPBXCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrHomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrSecretaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HdrEmailToSMSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MyUsingPhoneMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.followmePhoneOfficeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.followmePhoneMobileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.followmePhoneHomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.followmeCustomPhoneNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Contact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExtStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contactID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExtFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbsentMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FwdDND = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CAStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PhoneOffice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ICDStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tblpCScreen.SuspendLayout();
            this.tblpInfoPanel.SuspendLayout();
            this.tblpFwdDND.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tblpAbsentMsg.SuspendLayout();
            this.msFunctionList.SuspendLayout();
            this.tblpCallandSearch.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.pnlDisplayICDGMember.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.tblpLargeButtonBone.SuspendLayout();
            this.tblpLargeIcon.SuspendLayout();
            this.tblpSmallButtonBone.SuspendLayout();
            this.tblpSmallIcon.SuspendLayout();
            this.tblpContactBone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContactList)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.ContactRightMenu.SuspendLayout();
            this.MoreMenu.SuspendLayout();
            this.MSWMenu.SuspendLayout();
            this.SpeedDialRightMenu.SuspendLayout();
            this.fwdDndMenu.SuspendLayout();
            this.ContactRightMenuOnSpace.SuspendLayout();
            this.MenuStripICDGroup.SuspendLayout();
            this.HeaderRightMenu.SuspendLayout();
            this.MyUsingPhoneMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblpCScreen
            // 
            this.tblpCScreen.BackColor = System.Drawing.Color.White;
            this.tblpCScreen.ColumnCount = 1;
            this.tblpCScreen.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpCScreen.Controls.Add(this.tblpInfoPanel, 0, 0);
            this.tblpCScreen.Controls.Add(this.tblpCallandSearch, 0, 2);
            this.tblpCScreen.Controls.Add(this.tblpLargeButtonBone, 0, 5);
            this.tblpCScreen.Controls.Add(this.tblpSmallButtonBone, 0, 6);
            this.tblpCScreen.Controls.Add(this.tblpContactBone, 0, 3);
            this.tblpCScreen.Controls.Add(this.tableLayoutPanel1, 0, 4);
            this.tblpCScreen.Controls.Add(this.tableLayoutPanel7, 0, 7);
            this.tblpCScreen.Dock = DockStyle.Fill;
            this.tblpCScreen.Location = new System.Drawing.Point(0, 0);
            this.tblpCScreen.Name = "tblpCScreen";
            this.tblpCScreen.RowCount = 8;
            this.tblpCScreen.RowStyles.Add(new RowStyle());
            this.tblpCScreen.RowStyles.Add(new RowStyle());
            this.tblpCScreen.RowStyles.Add(new RowStyle());
            this.tblpCScreen.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblpCScreen.RowStyles.Add(new RowStyle());
            this.tblpCScreen.RowStyles.Add(new RowStyle());
            this.tblpCScreen.RowStyles.Add(new RowStyle());
            this.tblpCScreen.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            this.tblpCScreen.Size = new System.Drawing.Size(314, 745);
            this.tblpCScreen.TabIndex = 0;
            // 
            // tblpInfoPanel
            // 
            this.tblpInfoPanel.AutoSize = true;
            this.tblpInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.tblpInfoPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblpInfoPanel.BackgroundImage")));
            this.tblpInfoPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.tblpInfoPanel.ColumnCount = 3;
            this.tblpInfoPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpInfoPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpInfoPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpInfoPanel.Controls.Add(this.tblpFwdDND, 1, 1);
            this.tblpInfoPanel.Controls.Add(this.tblpAbsentMsg, 1, 0);
            this.tblpInfoPanel.Controls.Add(this.pnlInfoRightFrame, 2, 0);
            this.tblpInfoPanel.Controls.Add(this.pnlInfoLeftFrame, 0, 0);
            this.tblpInfoPanel.Dock = DockStyle.Fill;
            this.tblpInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.tblpInfoPanel.Margin = new Padding(0);
            this.tblpInfoPanel.Name = "tblpInfoPanel";
            this.tblpInfoPanel.RowCount = 3;
            this.tblpInfoPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tblpInfoPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 70F));
            this.tblpInfoPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblpInfoPanel.Size = new System.Drawing.Size(314, 100);
            this.tblpInfoPanel.TabIndex = 0;
            // 
            // tblpFwdDND
            // 
            this.tblpFwdDND.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblpFwdDND.BackgroundImage")));
            this.tblpFwdDND.BackgroundImageLayout = ImageLayout.Stretch;
            this.tblpFwdDND.ColumnCount = 4;
            this.tblpFwdDND.ColumnStyles.Add(new ColumnStyle());
            this.tblpFwdDND.ColumnStyles.Add(new ColumnStyle());
            this.tblpFwdDND.ColumnStyles.Add(new ColumnStyle());
            this.tblpFwdDND.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpFwdDND.Controls.Add(this.lblMyUsingPhoneNumber, 2, 2);
            this.tblpFwdDND.Controls.Add(this.lblMyUsingPhone, 1, 2);
            this.tblpFwdDND.Controls.Add(this.lblInternalCalls, 1, 1);
            this.tblpFwdDND.Controls.Add(this.lblExternalCalls, 1, 0);
            this.tblpFwdDND.Controls.Add(this.lblExternalFwdDND, 2, 0);
            this.tblpFwdDND.Controls.Add(this.lblInternalFwdDND, 2, 1);
            this.tblpFwdDND.Controls.Add(this.btnHideLeftWindow, 0, 0);
            this.tblpFwdDND.Controls.Add(this.panel3, 0, 3);
            this.tblpFwdDND.Dock = DockStyle.Fill;
            this.tblpFwdDND.Location = new System.Drawing.Point(7, 30);
            this.tblpFwdDND.Margin = new Padding(0);
            this.tblpFwdDND.Name = "tblpFwdDND";
            this.tblpFwdDND.RowCount = 4;
            this.tblpFwdDND.RowStyles.Add(new RowStyle());
            this.tblpFwdDND.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
            this.tblpFwdDND.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tblpFwdDND.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tblpFwdDND.Size = new System.Drawing.Size(300, 70);
            this.tblpFwdDND.TabIndex = 1;
            // 
            // lblMyUsingPhoneNumber
            // 
            this.lblMyUsingPhoneNumber.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lblMyUsingPhoneNumber.AutoEllipsis = true;
            this.lblMyUsingPhoneNumber.BackColor = System.Drawing.Color.Transparent;
            this.tblpFwdDND.SetColumnSpan(this.lblMyUsingPhoneNumber, 2);
            this.lblMyUsingPhoneNumber.Dock = DockStyle.Fill;
            this.lblMyUsingPhoneNumber.Font = new System.Drawing.Font("Arial", 8F);
            this.lblMyUsingPhoneNumber.LinkColor = System.Drawing.Color.Blue;
            this.lblMyUsingPhoneNumber.Location = new System.Drawing.Point(110, 29);
            this.lblMyUsingPhoneNumber.Margin = new Padding(0, 1, 0, 0);
            this.lblMyUsingPhoneNumber.Name = "lblMyUsingPhoneNumber";
            this.lblMyUsingPhoneNumber.RightToLeft = RightToLeft.No;
            this.lblMyUsingPhoneNumber.Size = new System.Drawing.Size(190, 14);
            this.lblMyUsingPhoneNumber.TabIndex = 7;
            this.lblMyUsingPhoneNumber.TabStop = true;
            this.lblMyUsingPhoneNumber.Text = "____________________";
            this.lblMyUsingPhoneNumber.LinkClicked += new LinkLabelLinkClickedEventHandler(this.MyUsingPhoneNumber_LinkClicked);
            // 
            // lblMyUsingPhone
            // 
            this.lblMyUsingPhone.AutoSize = true;
            this.lblMyUsingPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblMyUsingPhone.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblMyUsingPhone.Location = new System.Drawing.Point(23, 29);
            this.lblMyUsingPhone.Margin = new Padding(3, 0, 0, 0);
            this.lblMyUsingPhone.Name = "lblMyUsingPhone";
            this.lblMyUsingPhone.Size = new System.Drawing.Size(87, 14);
            this.lblMyUsingPhone.TabIndex = 6;
            this.lblMyUsingPhone.Text = "My Using Phone:";
            this.lblMyUsingPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInternalCalls
            // 
            this.lblInternalCalls.AutoSize = true;
            this.lblInternalCalls.BackColor = System.Drawing.Color.Transparent;
            this.lblInternalCalls.Dock = DockStyle.Fill;
            this.lblInternalCalls.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblInternalCalls.Location = new System.Drawing.Point(23, 15);
            this.lblInternalCalls.Margin = new Padding(3, 0, 0, 0);
            this.lblInternalCalls.Name = "lblInternalCalls";
            this.lblInternalCalls.Size = new System.Drawing.Size(87, 14);
            this.lblInternalCalls.TabIndex = 3;
            this.lblInternalCalls.Text = "Internal Calls:";
            this.lblInternalCalls.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInternalCalls.Visible = false;
            // 
            // lblExternalCalls
            // 
            this.lblExternalCalls.AutoSize = true;
            this.lblExternalCalls.BackColor = System.Drawing.Color.Transparent;
            this.lblExternalCalls.Dock = DockStyle.Fill;
            this.lblExternalCalls.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblExternalCalls.Location = new System.Drawing.Point(23, 1);
            this.lblExternalCalls.Margin = new Padding(3, 1, 0, 0);
            this.lblExternalCalls.Name = "lblExternalCalls";
            this.lblExternalCalls.Size = new System.Drawing.Size(87, 14);
            this.lblExternalCalls.TabIndex = 1;
            this.lblExternalCalls.Text = "Forward/DND:";
            this.lblExternalCalls.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExternalFwdDND
            // 
            this.lblExternalFwdDND.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lblExternalFwdDND.AutoEllipsis = true;
            this.lblExternalFwdDND.BackColor = System.Drawing.Color.Transparent;
            this.tblpFwdDND.SetColumnSpan(this.lblExternalFwdDND, 2);
            this.lblExternalFwdDND.Dock = DockStyle.Fill;
            this.lblExternalFwdDND.Font = new System.Drawing.Font("Arial", 8F);
            this.lblExternalFwdDND.LinkColor = System.Drawing.Color.Blue;
            this.lblExternalFwdDND.Location = new System.Drawing.Point(110, 1);
            this.lblExternalFwdDND.Margin = new Padding(0, 1, 0, 0);
            this.lblExternalFwdDND.Name = "lblExternalFwdDND";
            this.lblExternalFwdDND.Size = new System.Drawing.Size(190, 14);
            this.lblExternalFwdDND.TabIndex = 1;
            this.lblExternalFwdDND.TabStop = true;
            this.lblExternalFwdDND.Text = "____________________";
            this.lblExternalFwdDND.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClickedExt);
            // 
            // lblInternalFwdDND
            // 
            this.lblInternalFwdDND.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lblInternalFwdDND.AutoEllipsis = true;
            this.lblInternalFwdDND.BackColor = System.Drawing.Color.Transparent;
            this.tblpFwdDND.SetColumnSpan(this.lblInternalFwdDND, 2);
            this.lblInternalFwdDND.Dock = DockStyle.Fill;
            this.lblInternalFwdDND.Font = new System.Drawing.Font("Arial", 8F);
            this.lblInternalFwdDND.LinkColor = System.Drawing.Color.Blue;
            this.lblInternalFwdDND.Location = new System.Drawing.Point(110, 15);
            this.lblInternalFwdDND.Margin = new Padding(0);
            this.lblInternalFwdDND.Name = "lblInternalFwdDND";
            this.lblInternalFwdDND.Size = new System.Drawing.Size(190, 14);
            this.lblInternalFwdDND.TabIndex = 2;
            this.lblInternalFwdDND.TabStop = true;
            this.lblInternalFwdDND.Text = "____________________";
            this.lblInternalFwdDND.Visible = false;
            this.lblInternalFwdDND.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClickedInt);
            // 
            // btnHideLeftWindow
            // 
            this.btnHideLeftWindow.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.btnHideLeftWindow.ForeColor = System.Drawing.Color.Transparent;
            this.btnHideLeftWindow.Image = ((System.Drawing.Image)(resources.GetObject("btnHideLeftWindow.Image")));
            this.btnHideLeftWindow.Location = new System.Drawing.Point(0, 3);
            this.btnHideLeftWindow.Margin = new Padding(0, 3, 0, 3);
            this.btnHideLeftWindow.Name = "btnHideLeftWindow";
            this.tblpFwdDND.SetRowSpan(this.btnHideLeftWindow, 3);
            this.btnHideLeftWindow.Size = new System.Drawing.Size(20, 25);
            this.btnHideLeftWindow.TabIndex = 0;
            this.btnHideLeftWindow.UseVisualStyleBackColor = true;
            this.btnHideLeftWindow.Visible = false;
            this.btnHideLeftWindow.Click += new System.EventHandler(this.btnHideLeftWindow_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel3.BackgroundImage")));
            this.panel3.BackgroundImageLayout = ImageLayout.Stretch;
            this.tblpFwdDND.SetColumnSpan(this.panel3, 4);
            this.panel3.Controls.Add(this.lnkICDGroup);
            this.panel3.Location = new System.Drawing.Point(0, 49);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(300, 20);
            this.panel3.TabIndex = 3;
            // 
            // lnkICDGroup
            // 
            this.lnkICDGroup.AutoSize = true;
            this.lnkICDGroup.BackColor = System.Drawing.Color.Transparent;
            this.lnkICDGroup.Dock = DockStyle.Right;
            this.lnkICDGroup.Location = new System.Drawing.Point(218, 0);
            this.lnkICDGroup.Margin = new Padding(0);
            this.lnkICDGroup.Name = "lnkICDGroup";
            this.lnkICDGroup.Size = new System.Drawing.Size(82, 14);
            this.lnkICDGroup.TabIndex = 5;
            this.lnkICDGroup.TabStop = true;
            this.lnkICDGroup.Text = "Incoming Group";
            this.lnkICDGroup.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkICDGroup_LinkClicked);
            // 
            // tblpAbsentMsg
            // 
            this.tblpAbsentMsg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblpAbsentMsg.BackgroundImage")));
            this.tblpAbsentMsg.BackgroundImageLayout = ImageLayout.Stretch;
            this.tblpAbsentMsg.ColumnCount = 7;
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle());
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 153F));
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25F));
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpAbsentMsg.ColumnStyles.Add(new ColumnStyle());
            this.tblpAbsentMsg.Controls.Add(this.lblSelfExtension, 0, 0);
            this.tblpAbsentMsg.Controls.Add(this.msFunctionList, 1, 0);
            this.tblpAbsentMsg.Controls.Add(this.btnMSW, 3, 0);
            this.tblpAbsentMsg.Controls.Add(this.btnMissedCalls, 4, 0);
            this.tblpAbsentMsg.Controls.Add(this.btnACDReport, 5, 0);
            this.tblpAbsentMsg.Dock = DockStyle.Fill;
            this.tblpAbsentMsg.Location = new System.Drawing.Point(7, 0);
            this.tblpAbsentMsg.Margin = new Padding(0);
            this.tblpAbsentMsg.Name = "tblpAbsentMsg";
            this.tblpAbsentMsg.RowCount = 2;
            this.tblpAbsentMsg.RowStyles.Add(new RowStyle());
            this.tblpAbsentMsg.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblpAbsentMsg.Size = new System.Drawing.Size(300, 30);
            this.tblpAbsentMsg.TabIndex = 0;
            // 
            // lblSelfExtension
            // 
            this.lblSelfExtension.AutoSize = true;
            this.lblSelfExtension.BackColor = System.Drawing.Color.Transparent;
            this.lblSelfExtension.Dock = DockStyle.Fill;
            this.lblSelfExtension.Font = new System.Drawing.Font("Arial", 8F);
            this.lblSelfExtension.Location = new System.Drawing.Point(0, 2);
            this.lblSelfExtension.Margin = new Padding(0, 2, 0, 0);
            this.lblSelfExtension.MinimumSize = new System.Drawing.Size(40, 0);
            this.lblSelfExtension.Name = "lblSelfExtension";
            this.lblSelfExtension.Size = new System.Drawing.Size(40, 25);
            this.lblSelfExtension.TabIndex = 1;
            this.lblSelfExtension.Text = "88888:";
            this.lblSelfExtension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // msFunctionList
            // 
            this.msFunctionList.BackColor = System.Drawing.Color.Transparent;
            this.msFunctionList.Dock = DockStyle.Fill;
            this.msFunctionList.Font = new System.Drawing.Font("Arial", 8.25F);
            this.msFunctionList.Items.AddRange(new ToolStripItem[] {
            this.dmFunctionList});
            this.msFunctionList.LayoutStyle = ToolStripLayoutStyle.Table;
            this.msFunctionList.Location = new System.Drawing.Point(40, 0);
            this.msFunctionList.Name = "msFunctionList";
            this.msFunctionList.Padding = new Padding(0, 2, 0, 2);
            this.msFunctionList.Size = new System.Drawing.Size(153, 27);
            this.msFunctionList.TabIndex = 1;
            this.msFunctionList.TabStop = true;
            this.msFunctionList.Text = "menuStrip1";
            // 
            // dmFunctionList
            // 
            this.dmFunctionList.AutoSize = false;
            this.dmFunctionList.AutoToolTip = true;
            this.dmFunctionList.BackColor = System.Drawing.Color.Transparent;
            this.dmFunctionList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dmFunctionList.BackgroundImage")));
            this.dmFunctionList.BackgroundImageLayout = ImageLayout.Stretch;
            this.dmFunctionList.DropDownItems.AddRange(new ToolStripItem[] {
            this.func01ToolStripMenuItem,
            this.func02ToolStripMenuItem,
            this.func03ToolStripMenuItem,
            this.func04ToolStripMenuItem,
            this.func05ToolStripMenuItem,
            this.func06ToolStripMenuItem,
            this.func07ToolStripMenuItem,
            this.func08ToolStripMenuItem,
            this.func09ToolStripMenuItem,
            this.func10ToolStripMenuItem,
            this.func11ToolStripMenuItem,
            this.func12ToolStripMenuItem,
            this.func13ToolStripMenuItem,
            this.func14ToolStripMenuItem,
            this.func15ToolStripMenuItem,
            this.func16ToolStripMenuItem,
            this.func17ToolStripMenuItem,
            this.func18ToolStripMenuItem,
            this.func19ToolStripMenuItem,
            this.func20ToolStripMenuItem,
            this.toolStripSeparator5,
            this.scheduleToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.newSettingToolStripMenuItem});
            this.dmFunctionList.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.dmFunctionList.Image = ((System.Drawing.Image)(resources.GetObject("dmFunctionList.Image")));
            this.dmFunctionList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dmFunctionList.Name = "dmFunctionList";
            this.dmFunctionList.Padding = new Padding(0);
            this.dmFunctionList.Size = new System.Drawing.Size(150, 23);
            this.dmFunctionList.Tag = "Available";
            this.dmFunctionList.Text = "Available";
            this.dmFunctionList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dmFunctionList.Paint += new PaintEventHandler(this.dmFunctionList_Paint);
            this.dmFunctionList.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.dmFunctionList_DropDownItemClicked);
            this.dmFunctionList.MouseLeave += new System.EventHandler(this.dmFunctionList_MouseLeave);
            this.dmFunctionList.MouseEnter += new System.EventHandler(this.dmFunctionList_MouseEnter);
            this.dmFunctionList.DropDownOpening += new System.EventHandler(this.dmFunctionList_DropDownOpening);
            this.dmFunctionList.DropDownClosed += new System.EventHandler(this.dmFunctionList_DropDownClosed);
            // 
            // func01ToolStripMenuItem
            // 
            this.func01ToolStripMenuItem.Name = "func01ToolStripMenuItem";
            this.func01ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func01ToolStripMenuItem.Text = "func01";
            this.func01ToolStripMenuItem.Visible = false;
            // 
            // func02ToolStripMenuItem
            // 
            this.func02ToolStripMenuItem.Name = "func02ToolStripMenuItem";
            this.func02ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func02ToolStripMenuItem.Text = "func02";
            this.func02ToolStripMenuItem.Visible = false;
            // 
            // func03ToolStripMenuItem
            // 
            this.func03ToolStripMenuItem.Name = "func03ToolStripMenuItem";
            this.func03ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func03ToolStripMenuItem.Text = "func03";
            this.func03ToolStripMenuItem.Visible = false;
            // 
            // func04ToolStripMenuItem
            // 
            this.func04ToolStripMenuItem.Name = "func04ToolStripMenuItem";
            this.func04ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func04ToolStripMenuItem.Text = "func04";
            this.func04ToolStripMenuItem.Visible = false;
            // 
            // func05ToolStripMenuItem
            // 
            this.func05ToolStripMenuItem.Name = "func05ToolStripMenuItem";
            this.func05ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func05ToolStripMenuItem.Text = "func05";
            this.func05ToolStripMenuItem.Visible = false;
            // 
            // func06ToolStripMenuItem
            // 
            this.func06ToolStripMenuItem.Name = "func06ToolStripMenuItem";
            this.func06ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func06ToolStripMenuItem.Text = "func06";
            this.func06ToolStripMenuItem.Visible = false;
            // 
            // func07ToolStripMenuItem
            // 
            this.func07ToolStripMenuItem.Name = "func07ToolStripMenuItem";
            this.func07ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func07ToolStripMenuItem.Text = "func07";
            this.func07ToolStripMenuItem.Visible = false;
            // 
            // func08ToolStripMenuItem
            // 
            this.func08ToolStripMenuItem.Name = "func08ToolStripMenuItem";
            this.func08ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func08ToolStripMenuItem.Text = "func08";
            this.func08ToolStripMenuItem.Visible = false;
            // 
            // func09ToolStripMenuItem
            // 
            this.func09ToolStripMenuItem.Name = "func09ToolStripMenuItem";
            this.func09ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func09ToolStripMenuItem.Text = "func09";
            this.func09ToolStripMenuItem.Visible = false;
            // 
            // func10ToolStripMenuItem
            // 
            this.func10ToolStripMenuItem.Name = "func10ToolStripMenuItem";
            this.func10ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func10ToolStripMenuItem.Text = "func10";
            this.func10ToolStripMenuItem.Visible = false;
            // 
            // func11ToolStripMenuItem
            // 
            this.func11ToolStripMenuItem.Name = "func11ToolStripMenuItem";
            this.func11ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func11ToolStripMenuItem.Text = "func11";
            this.func11ToolStripMenuItem.Visible = false;
            // 
            // func12ToolStripMenuItem
            // 
            this.func12ToolStripMenuItem.Name = "func12ToolStripMenuItem";
            this.func12ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func12ToolStripMenuItem.Text = "func12";
            this.func12ToolStripMenuItem.Visible = false;
            // 
            // func13ToolStripMenuItem
            // 
            this.func13ToolStripMenuItem.Name = "func13ToolStripMenuItem";
            this.func13ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func13ToolStripMenuItem.Text = "func13";
            this.func13ToolStripMenuItem.Visible = false;
            // 
            // func14ToolStripMenuItem
            // 
            this.func14ToolStripMenuItem.Name = "func14ToolStripMenuItem";
            this.func14ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func14ToolStripMenuItem.Text = "func14";
            this.func14ToolStripMenuItem.Visible = false;
            // 
            // func15ToolStripMenuItem
            // 
            this.func15ToolStripMenuItem.Name = "func15ToolStripMenuItem";
            this.func15ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func15ToolStripMenuItem.Text = "func15";
            this.func15ToolStripMenuItem.Visible = false;
            // 
            // func16ToolStripMenuItem
            // 
            this.func16ToolStripMenuItem.Name = "func16ToolStripMenuItem";
            this.func16ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func16ToolStripMenuItem.Text = "func16";
            this.func16ToolStripMenuItem.Visible = false;
            // 
            // func17ToolStripMenuItem
            // 
            this.func17ToolStripMenuItem.Name = "func17ToolStripMenuItem";
            this.func17ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func17ToolStripMenuItem.Text = "func17";
            this.func17ToolStripMenuItem.Visible = false;
            // 
            // func18ToolStripMenuItem
            // 
            this.func18ToolStripMenuItem.Name = "func18ToolStripMenuItem";
            this.func18ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func18ToolStripMenuItem.Text = "func18";
            this.func18ToolStripMenuItem.Visible = false;
            // 
            // func19ToolStripMenuItem
            // 
            this.func19ToolStripMenuItem.Name = "func19ToolStripMenuItem";
            this.func19ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func19ToolStripMenuItem.Text = "func19";
            this.func19ToolStripMenuItem.Visible = false;
            // 
            // func20ToolStripMenuItem
            // 
            this.func20ToolStripMenuItem.Name = "func20ToolStripMenuItem";
            this.func20ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.func20ToolStripMenuItem.Text = "func20";
            this.func20ToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(137, 6);
            this.toolStripSeparator5.Tag = "-4";
            // 
            // scheduleToolStripMenuItem
            // 
            this.scheduleToolStripMenuItem.Name = "scheduleToolStripMenuItem";
            this.scheduleToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.scheduleToolStripMenuItem.Tag = "-5";
            this.scheduleToolStripMenuItem.Text = "Schedule";
            this.scheduleToolStripMenuItem.Visible = false;
            // 
            // optionToolStripMenuItem
            // 
            this.optionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionToolStripMenuItem.Image")));
            this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
            this.optionToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.optionToolStripMenuItem.Tag = "-1";
            this.optionToolStripMenuItem.Text = "Option";
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("modifyToolStripMenuItem.Image")));
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.modifyToolStripMenuItem.Tag = "-2";
            this.modifyToolStripMenuItem.Text = "Modify";
            // 
            // newSettingToolStripMenuItem
            // 
            this.newSettingToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newSettingToolStripMenuItem.Image")));
            this.newSettingToolStripMenuItem.Name = "newSettingToolStripMenuItem";
            this.newSettingToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.newSettingToolStripMenuItem.Tag = "-3";
            this.newSettingToolStripMenuItem.Text = "New Setting";
            // 
            // btnMSW
            // 
            this.btnMSW.Dock = DockStyle.Top;
            this.btnMSW.Image = ((System.Drawing.Image)(resources.GetObject("btnMSW.Image")));
            this.btnMSW.Location = new System.Drawing.Point(197, 1);
            this.btnMSW.Margin = new Padding(1, 1, 0, 0);
            this.btnMSW.Name = "btnMSW";
            this.btnMSW.Size = new System.Drawing.Size(24, 25);
            this.btnMSW.TabIndex = 1;
            this.btnMSW.UseVisualStyleBackColor = true;
            this.btnMSW.Click += new System.EventHandler(this.btnMSW_Click);
            // 
            // btnMissedCalls
            // 
            this.btnMissedCalls.Dock = DockStyle.Top;
            this.btnMissedCalls.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnMissedCalls.Image = ((System.Drawing.Image)(resources.GetObject("btnMissedCalls.Image")));
            this.btnMissedCalls.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnMissedCalls.Location = new System.Drawing.Point(221, 1);
            this.btnMissedCalls.Margin = new Padding(0, 1, 0, 0);
            this.btnMissedCalls.Name = "btnMissedCalls";
            this.btnMissedCalls.Size = new System.Drawing.Size(48, 25);
            this.btnMissedCalls.TabIndex = 2;
            this.btnMissedCalls.Tag = "0";
            this.btnMissedCalls.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnMissedCalls.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnMissedCalls.UseMnemonic = false;
            this.btnMissedCalls.UseVisualStyleBackColor = true;
            this.btnMissedCalls.Paint += new PaintEventHandler(this.btnMissedCalls_Paint);
            this.btnMissedCalls.Click += new System.EventHandler(this.btnMissedCalls_Click);
            // 
            // btnACDReport
            // 
            this.btnACDReport.Dock = DockStyle.Right;
            this.btnACDReport.Image = ((System.Drawing.Image)(resources.GetObject("btnACDReport.Image")));
            this.btnACDReport.Location = new System.Drawing.Point(276, 1);
            this.btnACDReport.Margin = new Padding(1, 1, 0, 1);
            this.btnACDReport.Name = "btnACDReport";
            this.btnACDReport.Size = new System.Drawing.Size(24, 25);
            this.btnACDReport.TabIndex = 3;
            this.btnACDReport.UseVisualStyleBackColor = true;
            this.btnACDReport.Visible = false;
            this.btnACDReport.Click += new System.EventHandler(this.btnACDReport_Clicked);
            // 
            // pnlInfoRightFrame
            // 
            this.pnlInfoRightFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlInfoRightFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlInfoRightFrame.BackgroundImage")));
            this.pnlInfoRightFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlInfoRightFrame.Dock = DockStyle.Right;
            this.pnlInfoRightFrame.Location = new System.Drawing.Point(307, 0);
            this.pnlInfoRightFrame.Margin = new Padding(0);
            this.pnlInfoRightFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlInfoRightFrame.Name = "pnlInfoRightFrame";
            this.tblpInfoPanel.SetRowSpan(this.pnlInfoRightFrame, 2);
            this.pnlInfoRightFrame.Size = new System.Drawing.Size(7, 100);
            this.pnlInfoRightFrame.TabIndex = 2;
            // 
            // pnlInfoLeftFrame
            // 
            this.pnlInfoLeftFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlInfoLeftFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlInfoLeftFrame.BackgroundImage")));
            this.pnlInfoLeftFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlInfoLeftFrame.Dock = DockStyle.Left;
            this.pnlInfoLeftFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoLeftFrame.Margin = new Padding(0);
            this.pnlInfoLeftFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlInfoLeftFrame.Name = "pnlInfoLeftFrame";
            this.tblpInfoPanel.SetRowSpan(this.pnlInfoLeftFrame, 2);
            this.pnlInfoLeftFrame.Size = new System.Drawing.Size(7, 100);
            this.pnlInfoLeftFrame.TabIndex = 3;
            // 
            // tblpCallandSearch
            // 
            this.tblpCallandSearch.AutoSize = true;
            this.tblpCallandSearch.BackColor = System.Drawing.Color.Transparent;
            this.tblpCallandSearch.BackgroundImageLayout = ImageLayout.None;
            this.tblpCallandSearch.ColumnCount = 3;
            this.tblpCallandSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpCallandSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpCallandSearch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpCallandSearch.Controls.Add(this.tableLayoutPanel8, 1, 3);
            this.tblpCallandSearch.Controls.Add(this.tableLayoutPanel9, 1, 1);
            this.tblpCallandSearch.Controls.Add(this.pnlSearch, 1, 4);
            this.tblpCallandSearch.Controls.Add(this.pnlDisplayICDGMember, 1, 0);
            this.tblpCallandSearch.Controls.Add(this.pnlDialSearchDot, 0, 1);
            this.tblpCallandSearch.Controls.Add(this.pnlServerContactDot, 0, 3);
            this.tblpCallandSearch.Controls.Add(this.pnlICDDot, 0, 0);
            this.tblpCallandSearch.Controls.Add(this.pnlICDRightDot, 2, 0);
            this.tblpCallandSearch.Controls.Add(this.pnlDialSearchRightDot, 2, 1);
            this.tblpCallandSearch.Controls.Add(this.pnlServerContactRightDot, 2, 3);
            this.tblpCallandSearch.Controls.Add(this.tableLayoutPanel20, 1, 2);
            this.tblpCallandSearch.Controls.Add(this.pnlRightSearchDial, 2, 2);
            this.tblpCallandSearch.Controls.Add(this.pnlLeftSearchDial, 0, 2);
            this.tblpCallandSearch.Dock = DockStyle.Fill;
            this.tblpCallandSearch.ForeColor = System.Drawing.Color.White;
            this.tblpCallandSearch.Location = new System.Drawing.Point(0, 100);
            this.tblpCallandSearch.Margin = new Padding(0);
            this.tblpCallandSearch.Name = "tblpCallandSearch";
            this.tblpCallandSearch.RowCount = 7;
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.RowStyles.Add(new RowStyle());
            this.tblpCallandSearch.Size = new System.Drawing.Size(314, 235);
            this.tblpCallandSearch.TabIndex = 1;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.tableLayoutPanel8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel8.BackgroundImage")));
            this.tableLayoutPanel8.BackgroundImageLayout = ImageLayout.Stretch;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel12, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel13, 0, 1);
            this.tableLayoutPanel8.Dock = DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(7, 165);
            this.tableLayoutPanel8.Margin = new Padding(0);
            this.tableLayoutPanel8.MinimumSize = new System.Drawing.Size(301, 35);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(301, 70);
            this.tableLayoutPanel8.TabIndex = 29;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel8.SetColumnSpan(this.tableLayoutPanel12, 2);
            this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.tab_MyList, 1, 0);
            this.tableLayoutPanel12.Dock = DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel12.Margin = new Padding(0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel12.Size = new System.Drawing.Size(301, 35);
            this.tableLayoutPanel12.TabIndex = 5;
            // 
            // tab_MyList
            // 
            this.tab_MyList.Dock = DockStyle.Bottom;
            this.tab_MyList.iScrollBarLocation = 0;
            this.tab_MyList.Location = new System.Drawing.Point(0, 5);
            this.tab_MyList.Margin = new Padding(0, 5, 0, 5);
            this.tab_MyList.Name = "tab_MyList";
            this.tab_MyList.PreviousTab = null;
            this.tab_MyList.SelectedIndex = 0;
            this.tab_MyList.Size = new System.Drawing.Size(301, 25);
            this.tab_MyList.TabIndex = 0;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel13.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.cb_ContactListGroup, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.lbl_ContactGroupName, 0, 0);
            this.tableLayoutPanel13.Dock = DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(0, 35);
            this.tableLayoutPanel13.Margin = new Padding(0);
            this.tableLayoutPanel13.MaximumSize = new System.Drawing.Size(300, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel13.Size = new System.Drawing.Size(300, 35);
            this.tableLayoutPanel13.TabIndex = 8;
            // 
            // cb_ContactListGroup
            // 
            this.cb_ContactListGroup.Dock = DockStyle.Fill;
            this.cb_ContactListGroup.DrawMode = DrawMode.OwnerDrawVariable;
            this.cb_ContactListGroup.DropDownHeight = 402;
            this.cb_ContactListGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_ContactListGroup.DropDownWidth = 121;
            this.cb_ContactListGroup.ImeMode = ImeMode.On;
            this.cb_ContactListGroup.IntegralHeight = false;
            this.cb_ContactListGroup.ItemHeight = 16;
            this.cb_ContactListGroup.LineWidth = 1;
            this.cb_ContactListGroup.Location = new System.Drawing.Point(116, 6);
            this.cb_ContactListGroup.Margin = new Padding(0, 6, 0, 0);
            this.cb_ContactListGroup.MaxDropDownItems = 25;
            this.cb_ContactListGroup.Name = "cb_ContactListGroup";
            this.cb_ContactListGroup.Size = new System.Drawing.Size(184, 22);
            this.cb_ContactListGroup.TabIndex = 0;
            this.cb_ContactListGroup.SelectionChangeCommitted += new System.EventHandler(this.ContactGroup_SelectionChangeCommited);
            this.cb_ContactListGroup.SelectedIndexChanged += new System.EventHandler(this.ContactGroup_SelectedIndexChanged);
            this.cb_ContactListGroup.DropDown += new System.EventHandler(this.cb_ServerName_DrowDown);
            this.cb_ContactListGroup.SelectedIndexChanged += new System.EventHandler(this.cb_ServerName_IndexChanged);
            // 
            // lbl_ContactGroupName
            // 
            this.lbl_ContactGroupName.AutoSize = true;
            this.lbl_ContactGroupName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ContactGroupName.ForeColor = System.Drawing.Color.Black;
            this.lbl_ContactGroupName.Location = new System.Drawing.Point(3, 0);
            this.lbl_ContactGroupName.MinimumSize = new System.Drawing.Size(107, 35);
            this.lbl_ContactGroupName.Name = "lbl_ContactGroupName";
            this.lbl_ContactGroupName.Size = new System.Drawing.Size(110, 35);
            this.lbl_ContactGroupName.TabIndex = 2;
            this.lbl_ContactGroupName.Text = "Contact Group Name:";
            this.lbl_ContactGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.tableLayoutPanel9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel9.BackgroundImage")));
            this.tableLayoutPanel9.BackgroundImageLayout = ImageLayout.Stretch;
            this.tableLayoutPanel9.ColumnCount = 4;
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Controls.Add(this.btnCAMode, 2, 1);
            this.tableLayoutPanel9.Controls.Add(this.btnOffHook, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.btnOnHook, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel10, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel11, 0, 1);
            this.tableLayoutPanel9.Dock = DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(7, 35);
            this.tableLayoutPanel9.Margin = new Padding(0);
            this.tableLayoutPanel9.MinimumSize = new System.Drawing.Size(301, 35);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(301, 76);
            this.tableLayoutPanel9.TabIndex = 25;
            // 
            // btnCAMode
            // 
            this.btnCAMode.AutoSize = true;
            this.tableLayoutPanel9.SetColumnSpan(this.btnCAMode, 2);
            this.btnCAMode.Dock = DockStyle.Right;
            this.btnCAMode.ForeColor = System.Drawing.Color.Transparent;
            this.btnCAMode.Image = ((System.Drawing.Image)(resources.GetObject("btnCAMode.Image")));
            this.btnCAMode.Location = new System.Drawing.Point(271, 45);
            this.btnCAMode.Margin = new Padding(0, 7, 0, 0);
            this.btnCAMode.MaximumSize = new System.Drawing.Size(30, 20);
            this.btnCAMode.MinimumSize = new System.Drawing.Size(30, 20);
            this.btnCAMode.Name = "btnCAMode";
            this.btnCAMode.Padding = new Padding(0, 0, 0, 1);
            this.btnCAMode.Size = new System.Drawing.Size(30, 20);
            this.btnCAMode.TabIndex = 6;
            this.btnCAMode.UseVisualStyleBackColor = true;
            this.btnCAMode.Click += new System.EventHandler(this.btnCAMode_Click);
            // 
            // btnOffHook
            // 
            this.btnOffHook.ForeColor = System.Drawing.Color.Transparent;
            this.btnOffHook.Image = ((System.Drawing.Image)(resources.GetObject("btnOffHook.Image")));
            this.btnOffHook.Location = new System.Drawing.Point(234, 3);
            this.btnOffHook.Margin = new Padding(1, 3, 1, 3);
            this.btnOffHook.Name = "btnOffHook";
            this.btnOffHook.Size = new System.Drawing.Size(32, 32);
            this.btnOffHook.TabIndex = 3;
            this.btnOffHook.UseVisualStyleBackColor = true;
            this.btnOffHook.Click += new System.EventHandler(this.btnOffHook_Click);
            // 
            // btnOnHook
            // 
            this.btnOnHook.ForeColor = System.Drawing.Color.Transparent;
            this.btnOnHook.Image = ((System.Drawing.Image)(resources.GetObject("btnOnHook.Image")));
            this.btnOnHook.Location = new System.Drawing.Point(268, 3);
            this.btnOnHook.Margin = new Padding(1, 3, 1, 3);
            this.btnOnHook.Name = "btnOnHook";
            this.btnOnHook.Size = new System.Drawing.Size(32, 32);
            this.btnOnHook.TabIndex = 4;
            this.btnOnHook.UseVisualStyleBackColor = true;
            this.btnOnHook.Click += new System.EventHandler(this.btnOnHook_Click);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.lblDial, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.cbDialBox, 1, 0);
            this.tableLayoutPanel10.Dock = DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel10.Margin = new Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(233, 38);
            this.tableLayoutPanel10.TabIndex = 2;
            // 
            // lblDial
            // 
            this.lblDial.AutoSize = true;
            this.lblDial.BackColor = System.Drawing.Color.Transparent;
            this.lblDial.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblDial.ForeColor = System.Drawing.Color.Black;
            this.lblDial.Location = new System.Drawing.Point(0, 0);
            this.lblDial.Margin = new Padding(0);
            this.lblDial.MaximumSize = new System.Drawing.Size(100, 35);
            this.lblDial.MinimumSize = new System.Drawing.Size(53, 35);
            this.lblDial.Name = "lblDial";
            this.lblDial.Padding = new Padding(6, 0, 0, 0);
            this.lblDial.Size = new System.Drawing.Size(53, 35);
            this.lblDial.TabIndex = 1;
            this.lblDial.Text = "Dial";
            this.lblDial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbDialBox
            // 
            this.cbDialBox.Dock = DockStyle.Top;
            this.cbDialBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbDialBox.FormattingEnabled = true;
            this.cbDialBox.LineWidth = 1;
            this.cbDialBox.Location = new System.Drawing.Point(53, 6);
            this.cbDialBox.Margin = new Padding(0, 6, 0, 0);
            this.cbDialBox.MaxDropDownItems = 10;
            this.cbDialBox.MaxLength = 32;
            this.cbDialBox.Name = "cbDialBox";
            this.cbDialBox.Size = new System.Drawing.Size(180, 21);
            this.cbDialBox.TabIndex = 0;
            this.cbDialBox.PasteReceived += new System.EventHandler(this.cbDialBox_PasteActionReceived);
            this.cbDialBox.Enter += new System.EventHandler(this.cbDialBox_Enter);
            this.cbDialBox.KeyPress += new KeyPressEventHandler(this.cbDialBox_KeyPress);
            this.cbDialBox.KeyDown += new KeyEventHandler(this.cbDialBox_KeyDown);
            this.cbDialBox.TextChanged += new System.EventHandler(this.cbDialBox_TextChanged);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.lblSearch, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.tbSearchBox, 1, 0);
            this.tableLayoutPanel11.Dock = DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(0, 38);
            this.tableLayoutPanel11.Margin = new Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 1;
            this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(233, 38);
            this.tableLayoutPanel11.TabIndex = 5;
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblSearch.ForeColor = System.Drawing.Color.Black;
            this.lblSearch.Location = new System.Drawing.Point(0, 0);
            this.lblSearch.Margin = new Padding(0);
            this.lblSearch.MaximumSize = new System.Drawing.Size(100, 35);
            this.lblSearch.MinimumSize = new System.Drawing.Size(53, 35);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Padding = new Padding(6, 0, 0, 0);
            this.lblSearch.Size = new System.Drawing.Size(53, 35);
            this.lblSearch.TabIndex = 5;
            this.lblSearch.Text = "Search";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSearchBox
            // 
            this.tbSearchBox.Dock = DockStyle.Top;
            this.tbSearchBox.Location = new System.Drawing.Point(53, 6);
            this.tbSearchBox.Margin = new Padding(0, 6, 0, 0);
            this.tbSearchBox.MaxLength = 41;
            this.tbSearchBox.Name = "tbSearchBox";
            this.tbSearchBox.Size = new System.Drawing.Size(180, 20);
            this.tbSearchBox.TabIndex = 6;
            this.tbSearchBox.TextChanged += new System.EventHandler(this.tbSearchBox_TextChanged);
            this.tbSearchBox.KeyDown += new KeyEventHandler(this.tbSearchBox_KeyDown);
            this.tbSearchBox.Enter += new System.EventHandler(this.tbSearchBox_UpdateSearchGridViewMainMenu);
            // 
            // pnlSearch
            // 
            this.pnlSearch.AutoSize = true;
            this.pnlSearch.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlSearch.Dock = DockStyle.Fill;
            this.pnlSearch.Location = new System.Drawing.Point(7, 235);
            this.pnlSearch.Margin = new Padding(0);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(300, 1);
            this.pnlSearch.TabIndex = 18;
            // 
            // pnlDisplayICDGMember
            // 
            this.pnlDisplayICDGMember.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlDisplayICDGMember.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDisplayICDGMember.BackgroundImage")));
            this.pnlDisplayICDGMember.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlDisplayICDGMember.Controls.Add(this.chkbox_ICDDisplay);
            this.pnlDisplayICDGMember.Dock = DockStyle.Fill;
            this.pnlDisplayICDGMember.Location = new System.Drawing.Point(7, 0);
            this.pnlDisplayICDGMember.Margin = new Padding(0);
            this.pnlDisplayICDGMember.MinimumSize = new System.Drawing.Size(301, 35);
            this.pnlDisplayICDGMember.Name = "pnlDisplayICDGMember";
            this.pnlDisplayICDGMember.Size = new System.Drawing.Size(301, 35);
            this.pnlDisplayICDGMember.TabIndex = 0;
            // 
            // chkbox_ICDDisplay
            // 
            this.chkbox_ICDDisplay.AutoSize = true;
            this.chkbox_ICDDisplay.BackColor = System.Drawing.Color.Transparent;
            this.chkbox_ICDDisplay.BackgroundImageLayout = ImageLayout.Stretch;
            this.chkbox_ICDDisplay.Dock = DockStyle.Top;
            this.chkbox_ICDDisplay.ForeColor = System.Drawing.Color.Black;
            this.chkbox_ICDDisplay.Location = new System.Drawing.Point(0, 0);
            this.chkbox_ICDDisplay.Margin = new Padding(0);
            this.chkbox_ICDDisplay.Name = "chkbox_ICDDisplay";
            this.chkbox_ICDDisplay.Padding = new Padding(1, 7, 0, 0);
            this.chkbox_ICDDisplay.Size = new System.Drawing.Size(301, 25);
            this.chkbox_ICDDisplay.TabIndex = 0;
            this.chkbox_ICDDisplay.Text = "Display only ICD group member";
            this.chkbox_ICDDisplay.UseVisualStyleBackColor = false;
            this.chkbox_ICDDisplay.Visible = false;
            this.chkbox_ICDDisplay.CheckedChanged += new System.EventHandler(this.ICDChkBox_CheckedChanged);
            // 
            // pnlDialSearchDot
            // 
            this.pnlDialSearchDot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlDialSearchDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDialSearchDot.BackgroundImage")));
            this.pnlDialSearchDot.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlDialSearchDot.Dock = DockStyle.Left;
            this.pnlDialSearchDot.Location = new System.Drawing.Point(0, 35);
            this.pnlDialSearchDot.Margin = new Padding(0);
            this.pnlDialSearchDot.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlDialSearchDot.Name = "pnlDialSearchDot";
            this.pnlDialSearchDot.Size = new System.Drawing.Size(7, 76);
            this.pnlDialSearchDot.TabIndex = 19;
            // 
            // pnlServerContactDot
            // 
            this.pnlServerContactDot.AutoSize = true;
            this.pnlServerContactDot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlServerContactDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlServerContactDot.BackgroundImage")));
            this.pnlServerContactDot.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlServerContactDot.Dock = DockStyle.Left;
            this.pnlServerContactDot.Location = new System.Drawing.Point(0, 165);
            this.pnlServerContactDot.Margin = new Padding(0);
            this.pnlServerContactDot.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlServerContactDot.Name = "pnlServerContactDot";
            this.pnlServerContactDot.Size = new System.Drawing.Size(7, 70);
            this.pnlServerContactDot.TabIndex = 20;
            // 
            // pnlICDDot
            // 
            this.pnlICDDot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlICDDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlICDDot.BackgroundImage")));
            this.pnlICDDot.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlICDDot.Dock = DockStyle.Left;
            this.pnlICDDot.Location = new System.Drawing.Point(0, 0);
            this.pnlICDDot.Margin = new Padding(0);
            this.pnlICDDot.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlICDDot.Name = "pnlICDDot";
            this.pnlICDDot.Size = new System.Drawing.Size(7, 35);
            this.pnlICDDot.TabIndex = 21;
            // 
            // pnlICDRightDot
            // 
            this.pnlICDRightDot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlICDRightDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlICDRightDot.BackgroundImage")));
            this.pnlICDRightDot.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlICDRightDot.Dock = DockStyle.Right;
            this.pnlICDRightDot.Location = new System.Drawing.Point(307, 0);
            this.pnlICDRightDot.Margin = new Padding(0);
            this.pnlICDRightDot.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlICDRightDot.Name = "pnlICDRightDot";
            this.pnlICDRightDot.Size = new System.Drawing.Size(7, 35);
            this.pnlICDRightDot.TabIndex = 22;
            // 
            // pnlDialSearchRightDot
            // 
            this.pnlDialSearchRightDot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlDialSearchRightDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlDialSearchRightDot.BackgroundImage")));
            this.pnlDialSearchRightDot.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlDialSearchRightDot.Dock = DockStyle.Right;
            this.pnlDialSearchRightDot.Location = new System.Drawing.Point(307, 35);
            this.pnlDialSearchRightDot.Margin = new Padding(0);
            this.pnlDialSearchRightDot.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlDialSearchRightDot.Name = "pnlDialSearchRightDot";
            this.pnlDialSearchRightDot.Size = new System.Drawing.Size(7, 76);
            this.pnlDialSearchRightDot.TabIndex = 2;
            // 
            // pnlServerContactRightDot
            // 
            this.pnlServerContactRightDot.AutoSize = true;
            this.pnlServerContactRightDot.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlServerContactRightDot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlServerContactRightDot.BackgroundImage")));
            this.pnlServerContactRightDot.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlServerContactRightDot.Dock = DockStyle.Right;
            this.pnlServerContactRightDot.Location = new System.Drawing.Point(307, 165);
            this.pnlServerContactRightDot.Margin = new Padding(0);
            this.pnlServerContactRightDot.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlServerContactRightDot.Name = "pnlServerContactRightDot";
            this.pnlServerContactRightDot.Size = new System.Drawing.Size(7, 70);
            this.pnlServerContactRightDot.TabIndex = 24;
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel20.BackgroundImage")));
            this.tableLayoutPanel20.BackgroundImageLayout = ImageLayout.Stretch;
            this.tableLayoutPanel20.ColumnCount = 5;
            this.tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel20.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel20.Controls.Add(this.cbDialBox1, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.btnOffHook1, 2, 1);
            this.tableLayoutPanel20.Controls.Add(this.btnCAMode1, 4, 1);
            this.tableLayoutPanel20.Controls.Add(this.lblSearchDial, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.btnOnHook1, 3, 1);
            this.tableLayoutPanel20.Dock = DockStyle.Fill;
            this.tableLayoutPanel20.Location = new System.Drawing.Point(7, 111);
            this.tableLayoutPanel20.Margin = new Padding(0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 2;
            this.tableLayoutPanel20.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel20.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel20.Size = new System.Drawing.Size(300, 54);
            this.tableLayoutPanel20.TabIndex = 28;
            this.tableLayoutPanel20.Visible = false;
            // 
            // cbDialBox1
            // 
            this.cbDialBox1.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbDialBox1.FormattingEnabled = true;
            this.cbDialBox1.LineWidth = 1;
            this.cbDialBox1.Location = new System.Drawing.Point(0, 22);
            this.cbDialBox1.Margin = new Padding(0, 6, 0, 0);
            this.cbDialBox1.MaxDropDownItems = 10;
            this.cbDialBox1.MaxLength = 32;
            this.cbDialBox1.Name = "cbDialBox1";
            this.cbDialBox1.Size = new System.Drawing.Size(199, 21);
            this.cbDialBox1.TabIndex = 5;
            this.cbDialBox1.PasteReceived += new System.EventHandler(this.cbDialBox_PasteActionReceived);
            this.cbDialBox1.KeyPress += new KeyPressEventHandler(this.cbDialBox_KeyPress);
            this.cbDialBox1.KeyDown += new KeyEventHandler(this.cbDialBox_KeyDown);
            this.cbDialBox1.TextChanged += new System.EventHandler(this.cbDialBox_TextChanged);
            // 
            // btnOffHook1
            // 
            this.btnOffHook1.ForeColor = System.Drawing.Color.Transparent;
            this.btnOffHook1.Image = ((System.Drawing.Image)(resources.GetObject("btnOffHook1.Image")));
            this.btnOffHook1.Location = new System.Drawing.Point(200, 19);
            this.btnOffHook1.Margin = new Padding(1, 3, 1, 3);
            this.btnOffHook1.Name = "btnOffHook1";
            this.btnOffHook1.Size = new System.Drawing.Size(32, 32);
            this.btnOffHook1.TabIndex = 4;
            this.btnOffHook1.UseVisualStyleBackColor = true;
            this.btnOffHook1.Click += new System.EventHandler(this.btnOffHook_Click);
            // 
            // btnCAMode1
            // 
            this.btnCAMode1.AutoSize = true;
            this.btnCAMode1.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.btnCAMode1.Dock = DockStyle.Right;
            this.btnCAMode1.ForeColor = System.Drawing.Color.Transparent;
            this.btnCAMode1.Image = ((System.Drawing.Image)(resources.GetObject("btnCAMode1.Image")));
            this.btnCAMode1.Location = new System.Drawing.Point(270, 23);
            this.btnCAMode1.Margin = new Padding(0, 7, 0, 0);
            this.btnCAMode1.MaximumSize = new System.Drawing.Size(30, 20);
            this.btnCAMode1.MinimumSize = new System.Drawing.Size(30, 20);
            this.btnCAMode1.Name = "btnCAMode1";
            this.btnCAMode1.Padding = new Padding(0, 0, 0, 1);
            this.btnCAMode1.Size = new System.Drawing.Size(30, 20);
            this.btnCAMode1.TabIndex = 8;
            this.btnCAMode1.UseVisualStyleBackColor = true;
            this.btnCAMode1.Click += new System.EventHandler(this.btnCAMode_Click);
            // 
            // lblSearchDial
            // 
            this.lblSearchDial.AutoSize = true;
            this.lblSearchDial.ForeColor = System.Drawing.Color.Black;
            this.lblSearchDial.Location = new System.Drawing.Point(3, 2);
            this.lblSearchDial.Margin = new Padding(3, 2, 3, 0);
            this.lblSearchDial.Name = "lblSearchDial";
            this.lblSearchDial.Size = new System.Drawing.Size(65, 14);
            this.lblSearchDial.TabIndex = 9;
            this.lblSearchDial.Text = "Search /Dial";
            // 
            // btnOnHook1
            // 
            this.btnOnHook1.ForeColor = System.Drawing.Color.Transparent;
            this.btnOnHook1.Image = ((System.Drawing.Image)(resources.GetObject("btnOnHook1.Image")));
            this.btnOnHook1.Location = new System.Drawing.Point(234, 19);
            this.btnOnHook1.Margin = new Padding(1, 3, 1, 3);
            this.btnOnHook1.Name = "btnOnHook1";
            this.btnOnHook1.Size = new System.Drawing.Size(32, 32);
            this.btnOnHook1.TabIndex = 6;
            this.btnOnHook1.UseVisualStyleBackColor = true;
            this.btnOnHook1.Click += new System.EventHandler(this.btnOnHook_Click);
            // 
            // pnlRightSearchDial
            // 
            this.pnlRightSearchDial.AutoSize = true;
            this.pnlRightSearchDial.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlRightSearchDial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlRightSearchDial.BackgroundImage")));
            this.pnlRightSearchDial.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlRightSearchDial.Dock = DockStyle.Right;
            this.pnlRightSearchDial.Location = new System.Drawing.Point(307, 111);
            this.pnlRightSearchDial.Margin = new Padding(0);
            this.pnlRightSearchDial.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlRightSearchDial.Name = "pnlRightSearchDial";
            this.pnlRightSearchDial.Size = new System.Drawing.Size(7, 54);
            this.pnlRightSearchDial.TabIndex = 27;
            this.pnlRightSearchDial.Visible = false;
            // 
            // pnlLeftSearchDial
            // 
            this.pnlLeftSearchDial.AutoSize = true;
            this.pnlLeftSearchDial.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlLeftSearchDial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLeftSearchDial.BackgroundImage")));
            this.pnlLeftSearchDial.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlLeftSearchDial.Dock = DockStyle.Left;
            this.pnlLeftSearchDial.Location = new System.Drawing.Point(0, 111);
            this.pnlLeftSearchDial.Margin = new Padding(0);
            this.pnlLeftSearchDial.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlLeftSearchDial.Name = "pnlLeftSearchDial";
            this.pnlLeftSearchDial.Size = new System.Drawing.Size(7, 54);
            this.pnlLeftSearchDial.TabIndex = 26;
            this.pnlLeftSearchDial.Visible = false;
            // 
            // tblpLargeButtonBone
            // 
            this.tblpLargeButtonBone.BackColor = System.Drawing.Color.Transparent;
            this.tblpLargeButtonBone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblpLargeButtonBone.BackgroundImage")));
            this.tblpLargeButtonBone.BackgroundImageLayout = ImageLayout.Stretch;
            this.tblpLargeButtonBone.ColumnCount = 4;
            this.tblpLargeButtonBone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpLargeButtonBone.ColumnStyles.Add(new ColumnStyle());
            this.tblpLargeButtonBone.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpLargeButtonBone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tblpLargeButtonBone.Controls.Add(this.tblpLargeIcon, 1, 0);
            this.tblpLargeButtonBone.Controls.Add(this.pnlLargeButtonLeftFrame, 0, 0);
            this.tblpLargeButtonBone.Controls.Add(this.pnlLargeButtonRightFrame, 3, 0);
            this.tblpLargeButtonBone.Dock = DockStyle.Fill;
            this.tblpLargeButtonBone.Location = new System.Drawing.Point(0, 516);
            this.tblpLargeButtonBone.Margin = new Padding(0);
            this.tblpLargeButtonBone.Name = "tblpLargeButtonBone";
            this.tblpLargeButtonBone.RowCount = 1;
            this.tblpLargeButtonBone.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblpLargeButtonBone.Size = new System.Drawing.Size(314, 178);
            this.tblpLargeButtonBone.TabIndex = 4;
            // 
            // tblpLargeIcon
            // 
            this.tblpLargeIcon.BackColor = System.Drawing.Color.White;
            this.tblpLargeIcon.ColumnCount = 4;
            this.tblpLargeIcon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblpLargeIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpLargeIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpLargeIcon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tblpLargeIcon.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tblpLargeIcon.Controls.Add(this.btnPhoneOffice, 1, 0);
            this.tblpLargeIcon.Controls.Add(this.btnPhoneMobile, 2, 0);
            this.tblpLargeIcon.Controls.Add(this.btnPhoneHome, 1, 1);
            this.tblpLargeIcon.Controls.Add(this.btnVoiceMsg, 2, 1);
            this.tblpLargeIcon.Controls.Add(this.btnSendEmail, 1, 2);
            this.tblpLargeIcon.Controls.Add(this.btnWebAccess, 2, 2);
            this.tblpLargeIcon.Controls.Add(this.btnChat, 1, 3);
            this.tblpLargeIcon.Controls.Add(this.btnMore, 2, 3);
            this.tblpLargeIcon.Dock = DockStyle.Fill;
            this.tblpLargeIcon.Location = new System.Drawing.Point(7, 0);
            this.tblpLargeIcon.Margin = new Padding(0);
            this.tblpLargeIcon.Name = "tblpLargeIcon";
            this.tblpLargeIcon.RowCount = 5;
            this.tblpLargeIcon.RowStyles.Add(new RowStyle());
            this.tblpLargeIcon.RowStyles.Add(new RowStyle());
            this.tblpLargeIcon.RowStyles.Add(new RowStyle());
            this.tblpLargeIcon.RowStyles.Add(new RowStyle());
            this.tblpLargeIcon.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            this.tblpLargeIcon.Size = new System.Drawing.Size(300, 178);
            this.tblpLargeIcon.TabIndex = 0;
            // 
            // btnPhoneOffice
            // 
            this.btnPhoneOffice.Dock = DockStyle.Fill;
            this.btnPhoneOffice.Enabled = false;
            this.btnPhoneOffice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPhoneOffice.Image = ((System.Drawing.Image)(resources.GetObject("btnPhoneOffice.Image")));
            this.btnPhoneOffice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPhoneOffice.Location = new System.Drawing.Point(4, 1);
            this.btnPhoneOffice.Margin = new Padding(1);
            this.btnPhoneOffice.Name = "btnPhoneOffice";
            this.btnPhoneOffice.Size = new System.Drawing.Size(145, 41);
            this.btnPhoneOffice.TabIndex = 20;
            this.btnPhoneOffice.Text = "Office";
            this.btnPhoneOffice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPhoneOffice.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPhoneOffice.UseVisualStyleBackColor = true;
            this.btnPhoneOffice.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnPhoneMobile
            // 
            this.btnPhoneMobile.Dock = DockStyle.Fill;
            this.btnPhoneMobile.Enabled = false;
            this.btnPhoneMobile.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnPhoneMobile.Image = ((System.Drawing.Image)(resources.GetObject("btnPhoneMobile.Image")));
            this.btnPhoneMobile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPhoneMobile.Location = new System.Drawing.Point(151, 1);
            this.btnPhoneMobile.Margin = new Padding(1);
            this.btnPhoneMobile.Name = "btnPhoneMobile";
            this.btnPhoneMobile.Size = new System.Drawing.Size(145, 41);
            this.btnPhoneMobile.TabIndex = 21;
            this.btnPhoneMobile.Text = "Mobile";
            this.btnPhoneMobile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPhoneMobile.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPhoneMobile.UseVisualStyleBackColor = true;
            this.btnPhoneMobile.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnPhoneHome
            // 
            this.btnPhoneHome.Dock = DockStyle.Fill;
            this.btnPhoneHome.Enabled = false;
            this.btnPhoneHome.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnPhoneHome.Image = ((System.Drawing.Image)(resources.GetObject("btnPhoneHome.Image")));
            this.btnPhoneHome.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPhoneHome.Location = new System.Drawing.Point(4, 44);
            this.btnPhoneHome.Margin = new Padding(1);
            this.btnPhoneHome.Name = "btnPhoneHome";
            this.btnPhoneHome.Size = new System.Drawing.Size(145, 41);
            this.btnPhoneHome.TabIndex = 22;
            this.btnPhoneHome.Text = "Home";
            this.btnPhoneHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPhoneHome.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnPhoneHome.UseVisualStyleBackColor = true;
            this.btnPhoneHome.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnVoiceMsg
            // 
            this.btnVoiceMsg.Dock = DockStyle.Fill;
            this.btnVoiceMsg.Enabled = false;
            this.btnVoiceMsg.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnVoiceMsg.Image = ((System.Drawing.Image)(resources.GetObject("btnVoiceMsg.Image")));
            this.btnVoiceMsg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVoiceMsg.Location = new System.Drawing.Point(151, 44);
            this.btnVoiceMsg.Margin = new Padding(1);
            this.btnVoiceMsg.Name = "btnVoiceMsg";
            this.btnVoiceMsg.Size = new System.Drawing.Size(145, 41);
            this.btnVoiceMsg.TabIndex = 23;
            this.btnVoiceMsg.Text = "V. Message";
            this.btnVoiceMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnVoiceMsg.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnVoiceMsg.UseVisualStyleBackColor = true;
            this.btnVoiceMsg.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnSendEmail
            // 
            this.btnSendEmail.Dock = DockStyle.Fill;
            this.btnSendEmail.Enabled = false;
            this.btnSendEmail.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnSendEmail.Image = ((System.Drawing.Image)(resources.GetObject("btnSendEmail.Image")));
            this.btnSendEmail.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendEmail.Location = new System.Drawing.Point(4, 87);
            this.btnSendEmail.Margin = new Padding(1);
            this.btnSendEmail.Name = "btnSendEmail";
            this.btnSendEmail.Size = new System.Drawing.Size(145, 41);
            this.btnSendEmail.TabIndex = 24;
            this.btnSendEmail.Text = "button1";
            this.btnSendEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSendEmail.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSendEmail.UseVisualStyleBackColor = true;
            this.btnSendEmail.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnWebAccess
            // 
            this.btnWebAccess.Dock = DockStyle.Fill;
            this.btnWebAccess.Enabled = false;
            this.btnWebAccess.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnWebAccess.Image = ((System.Drawing.Image)(resources.GetObject("btnWebAccess.Image")));
            this.btnWebAccess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWebAccess.Location = new System.Drawing.Point(151, 87);
            this.btnWebAccess.Margin = new Padding(1);
            this.btnWebAccess.Name = "btnWebAccess";
            this.btnWebAccess.Size = new System.Drawing.Size(145, 41);
            this.btnWebAccess.TabIndex = 25;
            this.btnWebAccess.Text = "button2";
            this.btnWebAccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnWebAccess.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnWebAccess.UseVisualStyleBackColor = true;
            this.btnWebAccess.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnChat
            // 
            this.btnChat.Dock = DockStyle.Fill;
            this.btnChat.Enabled = false;
            this.btnChat.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnChat.Image = ((System.Drawing.Image)(resources.GetObject("btnChat.Image")));
            this.btnChat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChat.Location = new System.Drawing.Point(4, 130);
            this.btnChat.Margin = new Padding(1);
            this.btnChat.Name = "btnChat";
            this.btnChat.Size = new System.Drawing.Size(145, 41);
            this.btnChat.TabIndex = 26;
            this.btnChat.Text = "button3";
            this.btnChat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChat.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnChat.UseVisualStyleBackColor = true;
            this.btnChat.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnMore
            // 
            this.btnMore.Dock = DockStyle.Fill;
            this.btnMore.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnMore.Image = ((System.Drawing.Image)(resources.GetObject("btnMore.Image")));
            this.btnMore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMore.Location = new System.Drawing.Point(151, 130);
            this.btnMore.Margin = new Padding(1);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(145, 41);
            this.btnMore.TabIndex = 27;
            this.btnMore.Text = "button4";
            this.btnMore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMore.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnMore.UseVisualStyleBackColor = true;
            this.btnMore.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // pnlLargeButtonLeftFrame
            // 
            this.pnlLargeButtonLeftFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlLargeButtonLeftFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLargeButtonLeftFrame.BackgroundImage")));
            this.pnlLargeButtonLeftFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlLargeButtonLeftFrame.Dock = DockStyle.Left;
            this.pnlLargeButtonLeftFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlLargeButtonLeftFrame.Margin = new Padding(0);
            this.pnlLargeButtonLeftFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlLargeButtonLeftFrame.Name = "pnlLargeButtonLeftFrame";
            this.pnlLargeButtonLeftFrame.Size = new System.Drawing.Size(7, 178);
            this.pnlLargeButtonLeftFrame.TabIndex = 1;
            // 
            // pnlLargeButtonRightFrame
            // 
            this.pnlLargeButtonRightFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlLargeButtonRightFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLargeButtonRightFrame.BackgroundImage")));
            this.pnlLargeButtonRightFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlLargeButtonRightFrame.Dock = DockStyle.Right;
            this.pnlLargeButtonRightFrame.Location = new System.Drawing.Point(306, 0);
            this.pnlLargeButtonRightFrame.Margin = new Padding(0);
            this.pnlLargeButtonRightFrame.MinimumSize = new System.Drawing.Size(8, 0);
            this.pnlLargeButtonRightFrame.Name = "pnlLargeButtonRightFrame";
            this.pnlLargeButtonRightFrame.Size = new System.Drawing.Size(8, 178);
            this.pnlLargeButtonRightFrame.TabIndex = 2;
            // 
            // tblpSmallButtonBone
            // 
            this.tblpSmallButtonBone.BackColor = System.Drawing.Color.Transparent;
            this.tblpSmallButtonBone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblpSmallButtonBone.BackgroundImage")));
            this.tblpSmallButtonBone.ColumnCount = 4;
            this.tblpSmallButtonBone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpSmallButtonBone.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallButtonBone.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpSmallButtonBone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tblpSmallButtonBone.Controls.Add(this.tblpSmallIcon, 1, 0);
            this.tblpSmallButtonBone.Controls.Add(this.pnlSmallButtonLeftFrame, 0, 0);
            this.tblpSmallButtonBone.Controls.Add(this.pnlSmallButtonRightFrame, 3, 0);
            this.tblpSmallButtonBone.Dock = DockStyle.Fill;
            this.tblpSmallButtonBone.Location = new System.Drawing.Point(0, 694);
            this.tblpSmallButtonBone.Margin = new Padding(0);
            this.tblpSmallButtonBone.Name = "tblpSmallButtonBone";
            this.tblpSmallButtonBone.RowCount = 1;
            this.tblpSmallButtonBone.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblpSmallButtonBone.Size = new System.Drawing.Size(314, 40);
            this.tblpSmallButtonBone.TabIndex = 5;
            // 
            // tblpSmallIcon
            // 
            this.tblpSmallIcon.BackColor = System.Drawing.Color.White;
            this.tblpSmallIcon.ColumnCount = 11;
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 2F));
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 37F));
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle());
            this.tblpSmallIcon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpSmallIcon.Controls.Add(this.btnVoiceMsgSmall, 5, 0);
            this.tblpSmallIcon.Controls.Add(this.btnSendEmailSmall, 6, 0);
            this.tblpSmallIcon.Controls.Add(this.btnWebAccessSmall, 7, 0);
            this.tblpSmallIcon.Controls.Add(this.btnChatSmall, 8, 0);
            this.tblpSmallIcon.Controls.Add(this.btnMoreSmall, 9, 0);
            this.tblpSmallIcon.Controls.Add(this.btnPhoneOfficeSmall, 2, 0);
            this.tblpSmallIcon.Controls.Add(this.btnPhoneMobileSmall, 3, 0);
            this.tblpSmallIcon.Controls.Add(this.btnPhoneHomeSmall, 4, 0);
            this.tblpSmallIcon.Dock = DockStyle.Fill;
            this.tblpSmallIcon.Location = new System.Drawing.Point(7, 0);
            this.tblpSmallIcon.Margin = new Padding(0);
            this.tblpSmallIcon.Name = "tblpSmallIcon";
            this.tblpSmallIcon.RowCount = 2;
            this.tblpSmallIcon.RowStyles.Add(new RowStyle());
            this.tblpSmallIcon.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            this.tblpSmallIcon.Size = new System.Drawing.Size(300, 40);
            this.tblpSmallIcon.TabIndex = 0;
            // 
            // btnVoiceMsgSmall
            // 
            this.btnVoiceMsgSmall.Dock = DockStyle.Fill;
            this.btnVoiceMsgSmall.Enabled = false;
            this.btnVoiceMsgSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnVoiceMsgSmall.Image")));
            this.btnVoiceMsgSmall.Location = new System.Drawing.Point(114, 1);
            this.btnVoiceMsgSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnVoiceMsgSmall.Name = "btnVoiceMsgSmall";
            this.btnVoiceMsgSmall.Size = new System.Drawing.Size(35, 37);
            this.btnVoiceMsgSmall.TabIndex = 32;
            this.btnVoiceMsgSmall.UseVisualStyleBackColor = true;
            this.btnVoiceMsgSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnSendEmailSmall
            // 
            this.btnSendEmailSmall.Dock = DockStyle.Fill;
            this.btnSendEmailSmall.Enabled = false;
            this.btnSendEmailSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnSendEmailSmall.Image")));
            this.btnSendEmailSmall.Location = new System.Drawing.Point(151, 1);
            this.btnSendEmailSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnSendEmailSmall.Name = "btnSendEmailSmall";
            this.btnSendEmailSmall.Size = new System.Drawing.Size(35, 37);
            this.btnSendEmailSmall.TabIndex = 33;
            this.btnSendEmailSmall.UseVisualStyleBackColor = true;
            this.btnSendEmailSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnWebAccessSmall
            // 
            this.btnWebAccessSmall.Dock = DockStyle.Fill;
            this.btnWebAccessSmall.Enabled = false;
            this.btnWebAccessSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnWebAccessSmall.Image")));
            this.btnWebAccessSmall.Location = new System.Drawing.Point(188, 1);
            this.btnWebAccessSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnWebAccessSmall.Name = "btnWebAccessSmall";
            this.btnWebAccessSmall.Size = new System.Drawing.Size(35, 37);
            this.btnWebAccessSmall.TabIndex = 34;
            this.btnWebAccessSmall.UseVisualStyleBackColor = true;
            this.btnWebAccessSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnChatSmall
            // 
            this.btnChatSmall.Dock = DockStyle.Fill;
            this.btnChatSmall.Enabled = false;
            this.btnChatSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnChatSmall.Image")));
            this.btnChatSmall.Location = new System.Drawing.Point(225, 1);
            this.btnChatSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnChatSmall.Name = "btnChatSmall";
            this.btnChatSmall.Size = new System.Drawing.Size(35, 37);
            this.btnChatSmall.TabIndex = 35;
            this.btnChatSmall.UseVisualStyleBackColor = true;
            this.btnChatSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnMoreSmall
            // 
            this.btnMoreSmall.Dock = DockStyle.Fill;
            this.btnMoreSmall.Enabled = false;
            this.btnMoreSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnMoreSmall.Image")));
            this.btnMoreSmall.Location = new System.Drawing.Point(262, 1);
            this.btnMoreSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnMoreSmall.Name = "btnMoreSmall";
            this.btnMoreSmall.Size = new System.Drawing.Size(35, 37);
            this.btnMoreSmall.TabIndex = 36;
            this.btnMoreSmall.UseVisualStyleBackColor = true;
            this.btnMoreSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnPhoneOfficeSmall
            // 
            this.btnPhoneOfficeSmall.Dock = DockStyle.Fill;
            this.btnPhoneOfficeSmall.Enabled = false;
            this.btnPhoneOfficeSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnPhoneOfficeSmall.Image")));
            this.btnPhoneOfficeSmall.Location = new System.Drawing.Point(3, 1);
            this.btnPhoneOfficeSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnPhoneOfficeSmall.Name = "btnPhoneOfficeSmall";
            this.btnPhoneOfficeSmall.Size = new System.Drawing.Size(35, 37);
            this.btnPhoneOfficeSmall.TabIndex = 29;
            this.btnPhoneOfficeSmall.UseVisualStyleBackColor = true;
            this.btnPhoneOfficeSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnPhoneMobileSmall
            // 
            this.btnPhoneMobileSmall.Dock = DockStyle.Fill;
            this.btnPhoneMobileSmall.Enabled = false;
            this.btnPhoneMobileSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnPhoneMobileSmall.Image")));
            this.btnPhoneMobileSmall.Location = new System.Drawing.Point(40, 1);
            this.btnPhoneMobileSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnPhoneMobileSmall.Name = "btnPhoneMobileSmall";
            this.btnPhoneMobileSmall.Size = new System.Drawing.Size(35, 37);
            this.btnPhoneMobileSmall.TabIndex = 30;
            this.btnPhoneMobileSmall.UseVisualStyleBackColor = true;
            this.btnPhoneMobileSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // btnPhoneHomeSmall
            // 
            this.btnPhoneHomeSmall.Dock = DockStyle.Fill;
            this.btnPhoneHomeSmall.Enabled = false;
            this.btnPhoneHomeSmall.Image = ((System.Drawing.Image)(resources.GetObject("btnPhoneHomeSmall.Image")));
            this.btnPhoneHomeSmall.Location = new System.Drawing.Point(77, 1);
            this.btnPhoneHomeSmall.Margin = new Padding(1, 1, 1, 0);
            this.btnPhoneHomeSmall.Name = "btnPhoneHomeSmall";
            this.btnPhoneHomeSmall.Size = new System.Drawing.Size(35, 37);
            this.btnPhoneHomeSmall.TabIndex = 31;
            this.btnPhoneHomeSmall.UseVisualStyleBackColor = true;
            this.btnPhoneHomeSmall.Click += new System.EventHandler(this.OperationBtn_Click);
            // 
            // pnlSmallButtonLeftFrame
            // 
            this.pnlSmallButtonLeftFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlSmallButtonLeftFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSmallButtonLeftFrame.BackgroundImage")));
            this.pnlSmallButtonLeftFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlSmallButtonLeftFrame.Dock = DockStyle.Left;
            this.pnlSmallButtonLeftFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlSmallButtonLeftFrame.Margin = new Padding(0);
            this.pnlSmallButtonLeftFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlSmallButtonLeftFrame.Name = "pnlSmallButtonLeftFrame";
            this.pnlSmallButtonLeftFrame.Size = new System.Drawing.Size(7, 40);
            this.pnlSmallButtonLeftFrame.TabIndex = 1;
            // 
            // pnlSmallButtonRightFrame
            // 
            this.pnlSmallButtonRightFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlSmallButtonRightFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSmallButtonRightFrame.BackgroundImage")));
            this.pnlSmallButtonRightFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlSmallButtonRightFrame.Dock = DockStyle.Right;
            this.pnlSmallButtonRightFrame.Location = new System.Drawing.Point(306, 0);
            this.pnlSmallButtonRightFrame.Margin = new Padding(0);
            this.pnlSmallButtonRightFrame.MinimumSize = new System.Drawing.Size(8, 0);
            this.pnlSmallButtonRightFrame.Name = "pnlSmallButtonRightFrame";
            this.pnlSmallButtonRightFrame.Size = new System.Drawing.Size(8, 40);
            this.pnlSmallButtonRightFrame.TabIndex = 2;
            // 
            // tblpContactBone
            // 
            this.tblpContactBone.AutoSize = true;
            this.tblpContactBone.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tblpContactBone.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.tblpContactBone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tblpContactBone.BackgroundImage")));
            this.tblpContactBone.BackgroundImageLayout = ImageLayout.Stretch;
            this.tblpContactBone.ColumnCount = 3;
            this.tblpContactBone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpContactBone.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpContactBone.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tblpContactBone.Controls.Add(this.tab_ContactListGroup, 1, 0);
            this.tblpContactBone.Controls.Add(this.dgvContactList, 1, 1);
            this.tblpContactBone.Controls.Add(this.pnlContactBoneRightFrame, 2, 0);
            this.tblpContactBone.Controls.Add(this.pnlContactBoneLeftFrame, 0, 0);
            this.tblpContactBone.Dock = DockStyle.Fill;
            this.tblpContactBone.Location = new System.Drawing.Point(0, 335);
            this.tblpContactBone.Margin = new Padding(0);
            this.tblpContactBone.Name = "tblpContactBone";
            this.tblpContactBone.RowCount = 2;
            this.tblpContactBone.RowStyles.Add(new RowStyle());
            this.tblpContactBone.RowStyles.Add(new RowStyle());
            this.tblpContactBone.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblpContactBone.Size = new System.Drawing.Size(314, 158);
            this.tblpContactBone.TabIndex = 2;
            // 
            // tab_ContactListGroup
            // 
            this.tab_ContactListGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tab_ContactListGroup.BackgroundImage")));
            this.tab_ContactListGroup.BackgroundImageLayout = ImageLayout.Stretch;
            this.tab_ContactListGroup.Dock = DockStyle.Fill;
            this.tab_ContactListGroup.iScrollBarLocation = 0;
            this.tab_ContactListGroup.Location = new System.Drawing.Point(7, 0);
            this.tab_ContactListGroup.Margin = new Padding(0);
            this.tab_ContactListGroup.Name = "tab_ContactListGroup";
            this.tab_ContactListGroup.PreviousTab = null;
            this.tab_ContactListGroup.SelectedIndex = 0;
            this.tab_ContactListGroup.Size = new System.Drawing.Size(300, 25);
            this.tab_ContactListGroup.TabIndex = 0;
            this.tab_ContactListGroup.Visible = false;
            // 
            // dgvContactList
            // 
            this.dgvContactList.AllowDrop = true;
            this.dgvContactList.AllowUserToAddRows = false;
            this.dgvContactList.AllowUserToDeleteRows = false;
            this.dgvContactList.AllowUserToResizeColumns = true;
            this.dgvContactList.AllowUserToResizeRows = false;
            this.dgvContactList.AutoScroll = true;
            this.dgvContactList.AutoSize = true;
            this.dgvContactList.BackColor = System.Drawing.Color.Transparent;
            this.dgvContactList.BackgroundColor = System.Drawing.Color.White;
            this.dgvContactList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvContactList.ColumnHeadersHeight = 4;
            this.dgvContactList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContactList.ContactView = Components.CContactList.CCAContactList.View.DetailsView;
            this.dgvContactList.CurrentCell = null;
            this.dgvContactList.DataSource = null;
            this.dgvContactList.Dock = DockStyle.Fill;
            this.dgvContactList.FirstDisplayedScrollingRowIndex = -1;
            this.dgvContactList.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dgvContactList.IsBasicMode = false;
            this.dgvContactList.Location = new System.Drawing.Point(7, 26);
            this.dgvContactList.Margin = new Padding(0, 1, 0, 0);
            this.dgvContactList.MultiSelect = true;
            this.dgvContactList.Name = "dgvContactList";
            this.dgvContactList.ReadOnly = true;
            this.dgvContactList.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            this.dgvContactList.RowsDefaultCellStyle = dataGridViewCellStyle5;
            dataGridViewRow1.Height = 24;
            this.dgvContactList.RowTemplate = dataGridViewRow1;
            this.dgvContactList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.dgvContactList.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvContactList.Size = new System.Drawing.Size(300, 132);
            this.dgvContactList.TabIndex = 18;
            this.dgvContactList.KeyDown += new KeyEventHandler(this.dgvContactList_KeyDown);
            this.dgvContactList.QueryContinueDrag += new QueryContinueDragEventHandler(this.dgvContactList_QueryContinueDrag);
            this.dgvContactList.Sorted += new System.EventHandler(this.dgvContactList_Sorted);
            this.dgvContactList.CellMouseEnter += new DataGridViewCellEventHandler(this.dgvContactList_CellMouseEnter);
            this.dgvContactList.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.dgvContactList_RowsRemoved);
            this.dgvContactList.DataSourceChanged += new System.EventHandler(this.dgvContactList_DataSourceChanged);
            this.dgvContactList.DragOver += new DragEventHandler(this.dgvContactList_DragOver);
            this.dgvContactList.Scroll += new ScrollEventHandler(this.dgvContactList_Scroll);
            this.dgvContactList.DragLeave += new System.EventHandler(this.dgvContactList_DragLeave);
            this.dgvContactList.ColumnDividerDoubleClick += new DataGridViewColumnDividerDoubleClickEventHandler(this.dgvContactList_ColumnDividerDoubleClick);
            this.dgvContactList.CellMouseLeave += new DataGridViewCellEventHandler(this.dgvContactList_CellMouseLeave);
            this.dgvContactList.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvContactList_CellDoubleClick);
            this.dgvContactList.CellValueChanged += new DataGridViewCellEventHandler(this.dgvContactList_CellValueChanged);
            this.dgvContactList.KeyPress += new KeyPressEventHandler(this.dgvContactList_KeyPress);
            this.dgvContactList.DragDrop += new DragEventHandler(this.dgvContactList_DragDrop);
            this.dgvContactList.MouseUp += new MouseEventHandler(this.dgvContactList_MouseUp);
            this.dgvContactList.MouseDown += new MouseEventHandler(this.dgvContactList_MouseDown);
            this.dgvContactList.ContactListViewChanged += new System.EventHandler(this.dgvContactList_ContactListViewChanged);
            this.dgvContactList.GetContactDisplayName += new Components.CContactList.CCAContactList.ContactDisplayName(this.GetContactListDisplayName);
            this.dgvContactList.GetIconViewImage += new Components.CContactList.CCAContactList.imageDelegate(this.dgvContactList_GetIconViewImage);
            this.dgvContactList.GetStatusMessage += new Components.CContactList.CCAContactList.statusDelegate(this.dgvContactList_GetStatusMessage);
            this.dgvContactList.KeyUp += new KeyEventHandler(this.dgvContactList_KeyUp);
            this.dgvContactList.GiveFeedback += new GiveFeedbackEventHandler(this.dgvContactList_GiveFeedback);
            this.dgvContactList.DragEnter += new DragEventHandler(this.dgvContactList_DragEnter);
            this.dgvContactList.ClickedOnEmptySpace += new MouseEventHandler(this.dgvContactList_ClickedOnEmptySpace);
            this.dgvContactList.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dgvContactList_CellMouseClick);
            this.dgvContactList.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvContactList_CellPainting);
            // 
            // pnlContactBoneRightFrame
            // 
            this.pnlContactBoneRightFrame.AutoSize = true;
            this.pnlContactBoneRightFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlContactBoneRightFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlContactBoneRightFrame.BackgroundImage")));
            this.pnlContactBoneRightFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlContactBoneRightFrame.Dock = DockStyle.Right;
            this.pnlContactBoneRightFrame.Location = new System.Drawing.Point(307, 0);
            this.pnlContactBoneRightFrame.Margin = new Padding(0);
            this.pnlContactBoneRightFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlContactBoneRightFrame.Name = "pnlContactBoneRightFrame";
            this.tblpContactBone.SetRowSpan(this.pnlContactBoneRightFrame, 2);
            this.pnlContactBoneRightFrame.Size = new System.Drawing.Size(7, 158);
            this.pnlContactBoneRightFrame.TabIndex = 19;
            // 
            // pnlContactBoneLeftFrame
            // 
            this.pnlContactBoneLeftFrame.AutoSize = true;
            this.pnlContactBoneLeftFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlContactBoneLeftFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlContactBoneLeftFrame.BackgroundImage")));
            this.pnlContactBoneLeftFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlContactBoneLeftFrame.Dock = DockStyle.Left;
            this.pnlContactBoneLeftFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlContactBoneLeftFrame.Margin = new Padding(0);
            this.pnlContactBoneLeftFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlContactBoneLeftFrame.Name = "pnlContactBoneLeftFrame";
            this.pnlContactBoneLeftFrame.RightToLeft = RightToLeft.No;
            this.tblpContactBone.SetRowSpan(this.pnlContactBoneLeftFrame, 2);
            this.pnlContactBoneLeftFrame.Size = new System.Drawing.Size(7, 158);
            this.pnlContactBoneLeftFrame.TabIndex = 20;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel1.BackgroundImage")));
            this.tableLayoutPanel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel6, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlCompactButtonLeft, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlCompactButtonRight, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 493);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(314, 23);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel6.BackgroundImage")));
            this.tableLayoutPanel6.BackgroundImageLayout = ImageLayout.Stretch;
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tableLayoutPanel6.Controls.Add(this.btnChangeMode, 1, 0);
            this.tableLayoutPanel6.Dock = DockStyle.Bottom;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(7, 0);
            this.tableLayoutPanel6.Margin = new Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(299, 23);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // btnChangeMode
            // 
            this.btnChangeMode.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.btnChangeMode.Dock = DockStyle.Right;
            this.btnChangeMode.Image = ((System.Drawing.Image)(resources.GetObject("btnChangeMode.Image")));
            this.btnChangeMode.Location = new System.Drawing.Point(265, 3);
            this.btnChangeMode.Margin = new Padding(1, 3, 1, 1);
            this.btnChangeMode.Name = "btnChangeMode";
            this.btnChangeMode.Size = new System.Drawing.Size(30, 20);
            this.btnChangeMode.TabIndex = 19;
            this.btnChangeMode.UseVisualStyleBackColor = true;
            this.btnChangeMode.Click += new System.EventHandler(this.ChangeModeButton_Click);
            // 
            // pnlCompactButtonLeft
            // 
            this.pnlCompactButtonLeft.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlCompactButtonLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCompactButtonLeft.BackgroundImage")));
            this.pnlCompactButtonLeft.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlCompactButtonLeft.Dock = DockStyle.Left;
            this.pnlCompactButtonLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlCompactButtonLeft.Margin = new Padding(0);
            this.pnlCompactButtonLeft.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlCompactButtonLeft.Name = "pnlCompactButtonLeft";
            this.pnlCompactButtonLeft.Size = new System.Drawing.Size(7, 23);
            this.pnlCompactButtonLeft.TabIndex = 1;
            // 
            // pnlCompactButtonRight
            // 
            this.pnlCompactButtonRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCompactButtonRight.BackgroundImage")));
            this.pnlCompactButtonRight.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlCompactButtonRight.Dock = DockStyle.Right;
            this.pnlCompactButtonRight.Location = new System.Drawing.Point(306, 0);
            this.pnlCompactButtonRight.Margin = new Padding(0);
            this.pnlCompactButtonRight.MinimumSize = new System.Drawing.Size(8, 0);
            this.pnlCompactButtonRight.Name = "pnlCompactButtonRight";
            this.pnlCompactButtonRight.Size = new System.Drawing.Size(8, 23);
            this.pnlCompactButtonRight.TabIndex = 2;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 7F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel7.Controls.Add(this.pnlButtomLeftFrame, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.pnlButtomMiddleFrame, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.pnlButtomRightFrame, 2, 0);
            this.tableLayoutPanel7.Dock = DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 734);
            this.tableLayoutPanel7.Margin = new Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Absolute, 11F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(314, 11);
            this.tableLayoutPanel7.TabIndex = 6;
            // 
            // pnlButtomLeftFrame
            // 
            this.pnlButtomLeftFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlButtomLeftFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtomLeftFrame.BackgroundImage")));
            this.pnlButtomLeftFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlButtomLeftFrame.Dock = DockStyle.Left;
            this.pnlButtomLeftFrame.Location = new System.Drawing.Point(0, 0);
            this.pnlButtomLeftFrame.Margin = new Padding(0);
            this.pnlButtomLeftFrame.MinimumSize = new System.Drawing.Size(7, 0);
            this.pnlButtomLeftFrame.Name = "pnlButtomLeftFrame";
            this.pnlButtomLeftFrame.Size = new System.Drawing.Size(7, 11);
            this.pnlButtomLeftFrame.TabIndex = 0;
            // 
            // pnlButtomMiddleFrame
            // 
            this.pnlButtomMiddleFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlButtomMiddleFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtomMiddleFrame.BackgroundImage")));
            this.pnlButtomMiddleFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlButtomMiddleFrame.Dock = DockStyle.Bottom;
            this.pnlButtomMiddleFrame.Location = new System.Drawing.Point(7, 0);
            this.pnlButtomMiddleFrame.Margin = new Padding(0);
            this.pnlButtomMiddleFrame.Name = "pnlButtomMiddleFrame";
            this.pnlButtomMiddleFrame.Size = new System.Drawing.Size(299, 11);
            this.pnlButtomMiddleFrame.TabIndex = 1;
            // 
            // pnlButtomRightFrame
            // 
            this.pnlButtomRightFrame.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.pnlButtomRightFrame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlButtomRightFrame.BackgroundImage")));
            this.pnlButtomRightFrame.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlButtomRightFrame.Dock = DockStyle.Right;
            this.pnlButtomRightFrame.Location = new System.Drawing.Point(306, 0);
            this.pnlButtomRightFrame.Margin = new Padding(0);
            this.pnlButtomRightFrame.MinimumSize = new System.Drawing.Size(8, 0);
            this.pnlButtomRightFrame.Name = "pnlButtomRightFrame";
            this.pnlButtomRightFrame.Size = new System.Drawing.Size(8, 11);
            this.pnlButtomRightFrame.TabIndex = 2;
            // 
            // ContactRightMenu
            // 
            this.ContactRightMenu.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ContactRightMenu.Items.AddRange(new ToolStripItem[] {
            this.pickUpTheIncomingCallToolStripMenuItem,
            this.toolStripSeparator2,
            this.callPhoneOfficeToolStripMenuItem,
            this.callPhoneMobileToolStripMenuItem,
            this.callPhoneHomeToolStripMenuItem,
            this.callDoorphoneToolStripMenuItem,
            this.openDoorToolStripMenuItem1,
            this.toolStripSeparator3,
            this.redirectToolStripMenuItem,
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem,
            this.listenInToolStripMenuItem,
            this.overrideToolStripMenuItem,
            this.takeOverToolStripMenuItem,
            this.toolStripSeparator6,
            this.addMemberToConferenceToolStripMenuItem1,
            this.modifyContactToolStripMenuItem,
            this.deleteContactToolStripMenuItem1,
            this.deletemulcontactstoolStripMenuItem,
            this.toolStripSeparator7,
            this.addtoMyListMenuItem,
            this.addNewContactToolStripMenuItem1,
            this.copyContactListFromPBXExtensionListToolStripMenuItem,
            this.transferContactListFromCSVTitleToolStripMenuItem,
            this.saveContactListToCSVFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.callPhoneSecretaryToolStripMenuItem,
            this.leaveVoiceMessageToolStripMenuItem,
            this.sendEmailToolStripMenuItem,
            this.sendSMSToolStripMenuItem,
            this.accessWEBToolStripMenuItem,
            this.startChatToolStripMenuItem,
            this.chatCallBackToolStripMenuItem});
            this.ContactRightMenu.MaximumSize = new System.Drawing.Size(809, 0);
            this.ContactRightMenu.Name = "ContactRightMenu";
            this.ContactRightMenu.Size = new System.Drawing.Size(248, 650);
            this.ContactRightMenu.Closed += new ToolStripDropDownClosedEventHandler(this.ContactListMenu_Closed);
            this.ContactRightMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            this.ContactRightMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContactRightMenu_Opening);
            // 
            // pickUpTheIncomingCallToolStripMenuItem
            // 
            this.pickUpTheIncomingCallToolStripMenuItem.Name = "pickUpTheIncomingCallToolStripMenuItem";
            this.pickUpTheIncomingCallToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.pickUpTheIncomingCallToolStripMenuItem.Text = "Pick up the incoming call";
            this.pickUpTheIncomingCallToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(244, 6);
            this.toolStripSeparator2.Visible = false;
            // 
            // callPhoneOfficeToolStripMenuItem
            // 
            this.callPhoneOfficeToolStripMenuItem.Name = "callPhoneOfficeToolStripMenuItem";
            this.callPhoneOfficeToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.callPhoneOfficeToolStripMenuItem.Text = "Call phone (Office):";
            // 
            // callPhoneMobileToolStripMenuItem
            // 
            this.callPhoneMobileToolStripMenuItem.Name = "callPhoneMobileToolStripMenuItem";
            this.callPhoneMobileToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.callPhoneMobileToolStripMenuItem.Text = "Call phone (Mobile):";
            // 
            // callPhoneHomeToolStripMenuItem
            // 
            this.callPhoneHomeToolStripMenuItem.Name = "callPhoneHomeToolStripMenuItem";
            this.callPhoneHomeToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.callPhoneHomeToolStripMenuItem.Text = "Call phone (Home):";
            // 
            // callDoorphoneToolStripMenuItem
            // 
            this.callDoorphoneToolStripMenuItem.Name = "callDoorphoneToolStripMenuItem";
            this.callDoorphoneToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.callDoorphoneToolStripMenuItem.Text = "Call Doorphone";
            // 
            // openDoorToolStripMenuItem1
            // 
            this.openDoorToolStripMenuItem1.Name = "openDoorToolStripMenuItem1";
            this.openDoorToolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.openDoorToolStripMenuItem1.Text = "Open Door";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(244, 6);
            // 
            // redirectToolStripMenuItem
            // 
            this.redirectToolStripMenuItem.Name = "redirectToolStripMenuItem";
            this.redirectToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.redirectToolStripMenuItem.Text = "Redirect the incoming call";
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.loginToolStripMenuItem.Text = "Log-in to the group";
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.logoutToolStripMenuItem.Text = "Log-out from the group";
            // 
            // listenInToolStripMenuItem
            // 
            this.listenInToolStripMenuItem.Name = "listenInToolStripMenuItem";
            this.listenInToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.listenInToolStripMenuItem.Text = "Listen in the talking";
            // 
            // overrideToolStripMenuItem
            // 
            this.overrideToolStripMenuItem.Name = "overrideToolStripMenuItem";
            this.overrideToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.overrideToolStripMenuItem.Text = "Override the talking (Conference)";
            // 
            // takeOverToolStripMenuItem
            // 
            this.takeOverToolStripMenuItem.Name = "takeOverToolStripMenuItem";
            this.takeOverToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.takeOverToolStripMenuItem.Text = "Take Over the talking";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(244, 6);
            // 
            // addMemberToConferenceToolStripMenuItem1
            // 
            this.addMemberToConferenceToolStripMenuItem1.Enabled = false;
            this.addMemberToConferenceToolStripMenuItem1.Name = "addMemberToConferenceToolStripMenuItem1";
            this.addMemberToConferenceToolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.addMemberToConferenceToolStripMenuItem1.Text = "Add Member to Conference";
            // 
            // modifyContactToolStripMenuItem
            // 
            this.modifyContactToolStripMenuItem.Name = "modifyContactToolStripMenuItem";
            this.modifyContactToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.modifyContactToolStripMenuItem.Text = "View and modify this contact";
            // 
            // deleteContactToolStripMenuItem1
            // 
            this.deleteContactToolStripMenuItem1.Name = "deleteContactToolStripMenuItem1";
            this.deleteContactToolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.deleteContactToolStripMenuItem1.Text = "Delete this contact";
            // 
            // deletemulcontactstoolStripMenuItem
            // 
            this.deletemulcontactstoolStripMenuItem.Name = "deletemulcontactstoolStripMenuItem";
            this.deletemulcontactstoolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.deletemulcontactstoolStripMenuItem.Text = "Delete these contacts";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(244, 6);
            // 
            // addtoMyListMenuItem
            // 
            this.addtoMyListMenuItem.Name = "addtoMyListMenuItem";
            this.addtoMyListMenuItem.Size = new System.Drawing.Size(247, 22);
            this.addtoMyListMenuItem.Text = "Add to My List";
            this.addtoMyListMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.addtoMyListMenuItem_DropDownItemClicked);
            // 
            // addNewContactToolStripMenuItem1
            // 
            this.addNewContactToolStripMenuItem1.Name = "addNewContactToolStripMenuItem1";
            this.addNewContactToolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.addNewContactToolStripMenuItem1.Text = "Add new contact";
            // 
            // copyContactListFromPBXExtensionListToolStripMenuItem
            // 
            this.copyContactListFromPBXExtensionListToolStripMenuItem.Name = "copyContactListFromPBXExtensionListToolStripMenuItem";
            this.copyContactListFromPBXExtensionListToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.copyContactListFromPBXExtensionListToolStripMenuItem.Text = "Add contact list from PBX extension";
            // 
            // transferContactListFromCSVTitleToolStripMenuItem
            // 
            this.transferContactListFromCSVTitleToolStripMenuItem.Name = "transferContactListFromCSVTitleToolStripMenuItem";
            this.transferContactListFromCSVTitleToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.transferContactListFromCSVTitleToolStripMenuItem.Text = "Copy contact list from CSV title";
            this.transferContactListFromCSVTitleToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // saveContactListToCSVFileToolStripMenuItem
            // 
            this.saveContactListToCSVFileToolStripMenuItem.Name = "saveContactListToCSVFileToolStripMenuItem";
            this.saveContactListToCSVFileToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.saveContactListToCSVFileToolStripMenuItem.Text = "Save contact list to CSV file";
            this.saveContactListToCSVFileToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(244, 6);
            // 
            // callPhoneSecretaryToolStripMenuItem
            // 
            this.callPhoneSecretaryToolStripMenuItem.Name = "callPhoneSecretaryToolStripMenuItem";
            this.callPhoneSecretaryToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.callPhoneSecretaryToolStripMenuItem.Text = "Call secretary";
            // 
            // leaveVoiceMessageToolStripMenuItem
            // 
            this.leaveVoiceMessageToolStripMenuItem.Name = "leaveVoiceMessageToolStripMenuItem";
            this.leaveVoiceMessageToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.leaveVoiceMessageToolStripMenuItem.Text = "Leave voice message";
            // 
            // sendEmailToolStripMenuItem
            // 
            this.sendEmailToolStripMenuItem.Name = "sendEmailToolStripMenuItem";
            this.sendEmailToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.sendEmailToolStripMenuItem.Text = "Send E-mail:";
            // 
            // sendSMSToolStripMenuItem
            // 
            this.sendSMSToolStripMenuItem.Name = "sendSMSToolStripMenuItem";
            this.sendSMSToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.sendSMSToolStripMenuItem.Text = "Send SMS:";
            // 
            // accessWEBToolStripMenuItem
            // 
            this.accessWEBToolStripMenuItem.Name = "accessWEBToolStripMenuItem";
            this.accessWEBToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.accessWEBToolStripMenuItem.Text = "Access Web";
            // 
            // startChatToolStripMenuItem
            // 
            this.startChatToolStripMenuItem.Name = "startChatToolStripMenuItem";
            this.startChatToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.startChatToolStripMenuItem.Text = "Start chat";
            // 
            // chatCallBackToolStripMenuItem
            // 
            this.chatCallBackToolStripMenuItem.Name = "chatCallBackToolStripMenuItem";
            this.chatCallBackToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.chatCallBackToolStripMenuItem.Text = "Chat call back";
            // 
            // MoreMenu
            // 
            this.MoreMenu.Font = new System.Drawing.Font("Arial", 8.25F);
            this.MoreMenu.Items.AddRange(new ToolStripItem[] {
            this.openDoorToolStripMenuItem,
            this.pickToolStripMenuItem,
            this.toolStripSeparator4,
            this.addMemberToConferenceToolStripMenuItem,
            this.viewAndModifyContactToolStripMenuItem,
            this.deleteContactToolStripMenuItem,
            this.more_delmulcontactstoolStripMenuItem,
            this.toolStripSeparator8,
            this.addtoMyListMoreMenuItem,
            this.addNewContactToolStripMenuItem,
            this.copyContactListFromPBToolStripMenuItem,
            this.xExtensionListToolStripMenuItem,
            this.saveContactToCSVFileToolStripMenuItem,
            this.callPhoneSecretaryMoreButtonToolStripMenuItem,
            this.sendSMSMoreButtonToolStripMenuItem});
            this.MoreMenu.MaximumSize = new System.Drawing.Size(809, 0);
            this.MoreMenu.Name = "MoreMenu";
            this.MoreMenu.Size = new System.Drawing.Size(248, 302);
            this.MoreMenu.Closed += new ToolStripDropDownClosedEventHandler(this.ContactListMenu_Closed);
            this.MoreMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            this.MoreMenu.Opening += new System.ComponentModel.CancelEventHandler(this.MoreMenu_Opening);
            // 
            // openDoorToolStripMenuItem
            // 
            this.openDoorToolStripMenuItem.Enabled = false;
            this.openDoorToolStripMenuItem.Name = "openDoorToolStripMenuItem";
            this.openDoorToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.openDoorToolStripMenuItem.Text = "Open Door";
            // 
            // pickToolStripMenuItem
            // 
            this.pickToolStripMenuItem.Enabled = false;
            this.pickToolStripMenuItem.Name = "pickToolStripMenuItem";
            this.pickToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.pickToolStripMenuItem.Text = "Pick up the incoming call";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(244, 6);
            // 
            // addMemberToConferenceToolStripMenuItem
            // 
            this.addMemberToConferenceToolStripMenuItem.Enabled = false;
            this.addMemberToConferenceToolStripMenuItem.Name = "addMemberToConferenceToolStripMenuItem";
            this.addMemberToConferenceToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.addMemberToConferenceToolStripMenuItem.Text = "Add Member to Conference";
            // 
            // viewAndModifyContactToolStripMenuItem
            // 
            this.viewAndModifyContactToolStripMenuItem.Enabled = false;
            this.viewAndModifyContactToolStripMenuItem.Name = "viewAndModifyContactToolStripMenuItem";
            this.viewAndModifyContactToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.viewAndModifyContactToolStripMenuItem.Text = "View and modify this contact";
            // 
            // deleteContactToolStripMenuItem
            // 
            this.deleteContactToolStripMenuItem.Enabled = false;
            this.deleteContactToolStripMenuItem.Name = "deleteContactToolStripMenuItem";
            this.deleteContactToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.deleteContactToolStripMenuItem.Text = "Delete this contact";
            // 
            // more_delmulcontactstoolStripMenuItem
            // 
            this.more_delmulcontactstoolStripMenuItem.Name = "more_delmulcontactstoolStripMenuItem";
            this.more_delmulcontactstoolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.more_delmulcontactstoolStripMenuItem.Text = "Delete these contacts";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(244, 6);
            // 
            // addtoMyListMoreMenuItem
            // 
            this.addtoMyListMoreMenuItem.Name = "addtoMyListMoreMenuItem";
            this.addtoMyListMoreMenuItem.Size = new System.Drawing.Size(247, 22);
            this.addtoMyListMoreMenuItem.Text = "Add to My List";
            this.addtoMyListMoreMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.addtoMyListMenuItem_DropDownItemClicked);
            // 
            // addNewContactToolStripMenuItem
            // 
            this.addNewContactToolStripMenuItem.Name = "addNewContactToolStripMenuItem";
            this.addNewContactToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.addNewContactToolStripMenuItem.Text = "Add new contact";
            // 
            // copyContactListFromPBToolStripMenuItem
            // 
            this.copyContactListFromPBToolStripMenuItem.Name = "copyContactListFromPBToolStripMenuItem";
            this.copyContactListFromPBToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.copyContactListFromPBToolStripMenuItem.Text = "Add contact list from PBX extension";
            // 
            // xExtensionListToolStripMenuItem
            // 
            this.xExtensionListToolStripMenuItem.Name = "xExtensionListToolStripMenuItem";
            this.xExtensionListToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.xExtensionListToolStripMenuItem.Text = "Copy contact list from CSV file";
            this.xExtensionListToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // saveContactToCSVFileToolStripMenuItem
            // 
            this.saveContactToCSVFileToolStripMenuItem.Enabled = false;
            this.saveContactToCSVFileToolStripMenuItem.Name = "saveContactToCSVFileToolStripMenuItem";
            this.saveContactToCSVFileToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.saveContactToCSVFileToolStripMenuItem.Text = "Save contact list to CSV file";
            this.saveContactToCSVFileToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // callPhoneSecretaryMoreButtonToolStripMenuItem
            // 
            this.callPhoneSecretaryMoreButtonToolStripMenuItem.Name = "callPhoneSecretaryMoreButtonToolStripMenuItem";
            this.callPhoneSecretaryMoreButtonToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.callPhoneSecretaryMoreButtonToolStripMenuItem.Text = "Call secretary";
            // 
            // sendSMSMoreButtonToolStripMenuItem
            // 
            this.sendSMSMoreButtonToolStripMenuItem.Name = "sendSMSMoreButtonToolStripMenuItem";
            this.sendSMSMoreButtonToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.sendSMSMoreButtonToolStripMenuItem.Text = "Send SMS:";
            // 
            // MSWMenu
            // 
            this.MSWMenu.Font = new System.Drawing.Font("Arial", 8.25F);
            this.MSWMenu.Items.AddRange(new ToolStripItem[] {
            this.recordMyVoiceMessageToolStripMenuItem,
            this.callVoiceMailToolStripMenuItem,
            this.displayMessageWaitingListToolStripMenuItem});
            this.MSWMenu.Name = "MSWMenu";
            this.MSWMenu.Size = new System.Drawing.Size(211, 70);
            this.MSWMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // recordMyVoiceMessageToolStripMenuItem
            // 
            this.recordMyVoiceMessageToolStripMenuItem.Name = "recordMyVoiceMessageToolStripMenuItem";
            this.recordMyVoiceMessageToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.recordMyVoiceMessageToolStripMenuItem.Text = "Record my voice message";
            // 
            // callVoiceMailToolStripMenuItem
            // 
            this.callVoiceMailToolStripMenuItem.Name = "callVoiceMailToolStripMenuItem";
            this.callVoiceMailToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.callVoiceMailToolStripMenuItem.Text = "Call voice mail";
            // 
            // displayMessageWaitingListToolStripMenuItem
            // 
            this.displayMessageWaitingListToolStripMenuItem.Name = "displayMessageWaitingListToolStripMenuItem";
            this.displayMessageWaitingListToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.displayMessageWaitingListToolStripMenuItem.Text = "Display message waiting list";
            // 
            // m_openFileDialog
            // 
            this.m_openFileDialog.FileName = "openFileDialog1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0, 745);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(314, 0);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0, 745);
            this.panel2.TabIndex = 4;
            // 
            // imgContactStatus
            // 
            this.imgContactStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgContactStatus.ImageStream")));
            this.imgContactStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imgContactStatus.Images.SetKeyName(0, "");
            this.imgContactStatus.Images.SetKeyName(1, "");
            this.imgContactStatus.Images.SetKeyName(2, "");
            this.imgContactStatus.Images.SetKeyName(3, "");
            this.imgContactStatus.Images.SetKeyName(4, "");
            this.imgContactStatus.Images.SetKeyName(5, "");
            this.imgContactStatus.Images.SetKeyName(6, "");
            this.imgContactStatus.Images.SetKeyName(7, "");
            this.imgContactStatus.Images.SetKeyName(8, "");
            this.imgContactStatus.Images.SetKeyName(9, "");
            this.imgContactStatus.Images.SetKeyName(10, "");
            this.imgContactStatus.Images.SetKeyName(11, "");
            this.imgContactStatus.Images.SetKeyName(12, "");
            this.imgContactStatus.Images.SetKeyName(13, "");
            this.imgContactStatus.Images.SetKeyName(14, "");
            this.imgContactStatus.Images.SetKeyName(15, "");
            this.imgContactStatus.Images.SetKeyName(16, "");
            this.imgContactStatus.Images.SetKeyName(17, "");
            this.imgContactStatus.Images.SetKeyName(18, "");
            this.imgContactStatus.Images.SetKeyName(19, "");
            this.imgContactStatus.Images.SetKeyName(20, "2doorphone_new3a.png");
            this.imgContactStatus.Images.SetKeyName(21, "sensor5.png");
            this.imgContactStatus.Images.SetKeyName(22, "ico_disconnectedServer.png");
            // 
            // IdleTimer
            // 
            this.IdleTimer.Tick += new System.EventHandler(this.IdleTimer_Tick);
            // 
            // BackGroundUpdateWorker
            // 
            this.BackGroundUpdateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateAbsentMessage_DoWork);
            // 
            // tblpChangeButton
            // 
            this.tblpChangeButton.BackColor = System.Drawing.Color.Transparent;
            this.tblpChangeButton.ColumnCount = 2;
            this.tblpChangeButton.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblpChangeButton.ColumnStyles.Add(new ColumnStyle());
            this.tblpChangeButton.Dock = DockStyle.Fill;
            this.tblpChangeButton.Location = new System.Drawing.Point(0, 0);
            this.tblpChangeButton.Margin = new Padding(0);
            this.tblpChangeButton.Name = "tblpChangeButton";
            this.tblpChangeButton.RowCount = 2;
            this.tblpChangeButton.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblpChangeButton.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblpChangeButton.Size = new System.Drawing.Size(200, 100);
            this.tblpChangeButton.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // SpeedDialRightMenu
            // 
            this.SpeedDialRightMenu.Items.AddRange(new ToolStripItem[] {
            this.CalltoolStripMenuItem});
            this.SpeedDialRightMenu.Name = "SpeedDialRightMenu";
            this.SpeedDialRightMenu.Size = new System.Drawing.Size(91, 26);
            // 
            // CalltoolStripMenuItem
            // 
            this.CalltoolStripMenuItem.Name = "CalltoolStripMenuItem";
            this.CalltoolStripMenuItem.Size = new System.Drawing.Size(90, 22);
            this.CalltoolStripMenuItem.Text = "Call";
            this.CalltoolStripMenuItem.Click += new System.EventHandler(this.CalltoolStripMenuItem_Click);
            // 
            // fwdDndMenu
            // 
            this.fwdDndMenu.Items.AddRange(new ToolStripItem[] {
            this.clearForwardDoNotDisturbToolStripMenuItem,
            this.forwardVMToolStripMenuItem,
            this.forwardPhoneMobileToolStripMenuItem,
            this.forwardPhoneHomeToolStripMenuItem,
            this.forwardPhoneSecretaryToolStripMenuItem,
            this.doNotDisturbToolStripMenuItem,
            this.advancedSettingToolStripMenuItem});
            this.fwdDndMenu.Name = "fwdDndMenu";
            this.fwdDndMenu.Size = new System.Drawing.Size(234, 158);
            this.fwdDndMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // clearForwardDoNotDisturbToolStripMenuItem
            // 
            this.clearForwardDoNotDisturbToolStripMenuItem.Name = "clearForwardDoNotDisturbToolStripMenuItem";
            this.clearForwardDoNotDisturbToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.clearForwardDoNotDisturbToolStripMenuItem.Text = "Clear Forward / Do Not Disturb";
            // 
            // forwardVMToolStripMenuItem
            // 
            this.forwardVMToolStripMenuItem.Name = "forwardVMToolStripMenuItem";
            this.forwardVMToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.forwardVMToolStripMenuItem.Text = "Forward VM :";
            // 
            // forwardPhoneMobileToolStripMenuItem
            // 
            this.forwardPhoneMobileToolStripMenuItem.Name = "forwardPhoneMobileToolStripMenuItem";
            this.forwardPhoneMobileToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.forwardPhoneMobileToolStripMenuItem.Text = "Forward Phone (Mobile) :";
            // 
            // forwardPhoneHomeToolStripMenuItem
            // 
            this.forwardPhoneHomeToolStripMenuItem.Name = "forwardPhoneHomeToolStripMenuItem";
            this.forwardPhoneHomeToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.forwardPhoneHomeToolStripMenuItem.Text = "Forward Phone (Home) :";
            // 
            // forwardPhoneSecretaryToolStripMenuItem
            // 
            this.forwardPhoneSecretaryToolStripMenuItem.Name = "forwardPhoneSecretaryToolStripMenuItem";
            this.forwardPhoneSecretaryToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.forwardPhoneSecretaryToolStripMenuItem.Text = "Forward Phone (Secretary) :";
            // 
            // doNotDisturbToolStripMenuItem
            // 
            this.doNotDisturbToolStripMenuItem.Name = "doNotDisturbToolStripMenuItem";
            this.doNotDisturbToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.doNotDisturbToolStripMenuItem.Text = "Do not Disturb";
            // 
            // advancedSettingToolStripMenuItem
            // 
            this.advancedSettingToolStripMenuItem.Name = "advancedSettingToolStripMenuItem";
            this.advancedSettingToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.advancedSettingToolStripMenuItem.Text = "Advanced setting";
            // 
            // ContactGroupTimer
            // 
            this.ContactGroupTimer.Interval = 300;
            this.ContactGroupTimer.Tick += new System.EventHandler(this.ContactGroupTimer_tick);
            // 
            // ContactRightMenuOnSpace
            // 
            this.ContactRightMenuOnSpace.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContactRightMenuOnSpace.Items.AddRange(new ToolStripItem[] {
            this.addNewContactToolStripMenuItem2,
            this.addContactListFromPBXToolStripMenuItem,
            this.copyContactListFromCSVFileToolStripMenuItem,
            this.saveContactListToCSVFileToolStripMenuItem1});
            this.ContactRightMenuOnSpace.Name = "contextMenuStripOnSpace";
            this.ContactRightMenuOnSpace.Size = new System.Drawing.Size(248, 92);
            this.ContactRightMenuOnSpace.Closed += new ToolStripDropDownClosedEventHandler(this.ContactListMenu_Closed);
            this.ContactRightMenuOnSpace.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            this.ContactRightMenuOnSpace.Opening += new System.ComponentModel.CancelEventHandler(this.ContactRightMenuOnSpace_Opening);
            // 
            // addNewContactToolStripMenuItem2
            // 
            this.addNewContactToolStripMenuItem2.Name = "addNewContactToolStripMenuItem2";
            this.addNewContactToolStripMenuItem2.Size = new System.Drawing.Size(247, 22);
            this.addNewContactToolStripMenuItem2.Text = "Add new contact";
            // 
            // addContactListFromPBXToolStripMenuItem
            // 
            this.addContactListFromPBXToolStripMenuItem.Name = "addContactListFromPBXToolStripMenuItem";
            this.addContactListFromPBXToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.addContactListFromPBXToolStripMenuItem.Text = "Add contact list from PBX extension";
            // 
            // copyContactListFromCSVFileToolStripMenuItem
            // 
            this.copyContactListFromCSVFileToolStripMenuItem.Name = "copyContactListFromCSVFileToolStripMenuItem";
            this.copyContactListFromCSVFileToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.copyContactListFromCSVFileToolStripMenuItem.Text = "Copy contact list from CSV file";
            this.copyContactListFromCSVFileToolStripMenuItem.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // saveContactListToCSVFileToolStripMenuItem1
            // 
            this.saveContactListToCSVFileToolStripMenuItem1.Enabled = false;
            this.saveContactListToCSVFileToolStripMenuItem1.Name = "saveContactListToCSVFileToolStripMenuItem1";
            this.saveContactListToCSVFileToolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.saveContactListToCSVFileToolStripMenuItem1.Text = "Save contact list to CSV file";
            this.saveContactListToCSVFileToolStripMenuItem1.DropDownItemClicked += new ToolStripItemClickedEventHandler(this.exportImportContactListToolStripMenuItem_DropDownItemClicked);
            // 
            // MenuStripICDGroup
            // 
            this.MenuStripICDGroup.Items.AddRange(new ToolStripItem[] {
            this.LogIn,
            this.LogOut,
            this.More});
            this.MenuStripICDGroup.Name = "MenuStripICDGroup";
            this.MenuStripICDGroup.Size = new System.Drawing.Size(111, 70);
            this.MenuStripICDGroup.ItemClicked += new ToolStripItemClickedEventHandler(this.ICDGroupMenuItemSelect);
            // 
            // LogIn
            // 
            this.LogIn.Name = "LogIn";
            this.LogIn.Size = new System.Drawing.Size(110, 22);
            this.LogIn.Text = "Log-in";
            // 
            // LogOut
            // 
            this.LogOut.Name = "LogOut";
            this.LogOut.Size = new System.Drawing.Size(110, 22);
            this.LogOut.Text = "Log-out";
            // 
            // More
            // 
            this.More.Name = "More";
            this.More.Size = new System.Drawing.Size(110, 22);
            this.More.Text = "More";
            // 
            // BlinkMSWTimer
            // 
            this.BlinkMSWTimer.Interval = 500;
            this.BlinkMSWTimer.Tick += new System.EventHandler(this.BlinkMSWTimer_Tick);
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Fill;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(119, 10);
            this.button1.Margin = new Padding(3, 1, 3, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 19);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Dock = DockStyle.Fill;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(27, 10);
            this.button2.Margin = new Padding(3, 1, 3, 1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(30, 19);
            this.button2.TabIndex = 0;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Dock = DockStyle.Fill;
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(-9, 10);
            this.button4.Margin = new Padding(3, 1, 3, 1);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 19);
            this.button4.TabIndex = 0;
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button3
            // 
            this.button3.Dock = DockStyle.Fill;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(27, 10);
            this.button3.Margin = new Padding(3, 1, 3, 1);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 19);
            this.button3.TabIndex = 0;
            this.button3.UseVisualStyleBackColor = true;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Visible = false;
            this.dataGridViewImageColumn1.Width = 25;
            // 
            // LoginLogoutList
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.NullValue = null;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            this.LoginLogoutList.DefaultCellStyle = dataGridViewCellStyle13;
            this.LoginLogoutList.HeaderText = "";
            this.LoginLogoutList.Name = "LoginLogoutList";
            this.LoginLogoutList.ReadOnly = true;
            this.LoginLogoutList.Visible = false;
            this.LoginLogoutList.Width = 25;
            // 
            // AbsentMsgIcon
            // 
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.Color.Black;
            this.AbsentMsgIcon.DefaultCellStyle = dataGridViewCellStyle16;
            this.AbsentMsgIcon.HeaderText = "";
            this.AbsentMsgIcon.Name = "AbsentMsgIcon";
            this.AbsentMsgIcon.ReadOnly = true;
            this.AbsentMsgIcon.Resizable = DataGridViewTriState.False;
            this.AbsentMsgIcon.Width = 30;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.NullValue = null;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 42;
            // 
            // dataGridViewImageColumn3
            // 
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewImageColumn3.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewImageColumn3.HeaderText = "";
            this.dataGridViewImageColumn3.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn3.Image")));
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = DataGridViewTriState.False;
            this.dataGridViewImageColumn3.Width = 30;
            // 
            // Status
            // 
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.NullValue = null;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            this.Status.DefaultCellStyle = dataGridViewCellStyle24;
            this.Status.HeaderText = "";
            this.Status.Image = ((System.Drawing.Image)(resources.GetObject("Status.Image")));
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Resizable = DataGridViewTriState.False;
            this.Status.Width = 42;
            // 
            // timer_VScroll
            // 
            this.timer_VScroll.Interval = 50;
            // 
            // HeaderRightMenu
            // 
            this.HeaderRightMenu.Items.AddRange(new ToolStripItem[] {
            this.HdrContactNameToolStripMenuItem,
            this.HdrOfficeToolStripMenuItem,
            this.HdrPBXCodeToolStripMenuItem,
            this.HdrMobileToolStripMenuItem,
            this.HdrHomeToolStripMenuItem,
            this.HdrSecretaryToolStripMenuItem,
            this.HdrEmailToolStripMenuItem,
            this.HdrEmailToSMSToolStripMenuItem});
            this.HeaderRightMenu.Name = "HeaderRightMenu";
            this.HeaderRightMenu.Size = new System.Drawing.Size(144, 180);
            // 
            // HdrContactNameToolStripMenuItem
            // 
            this.HdrContactNameToolStripMenuItem.Checked = true;
            this.HdrContactNameToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HdrContactNameToolStripMenuItem.Enabled = false;
            this.HdrContactNameToolStripMenuItem.Name = "HdrContactNameToolStripMenuItem";
            this.HdrContactNameToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrContactNameToolStripMenuItem.Text = "Contact Name";
            // 
            // HdrOfficeToolStripMenuItem
            // 
            this.HdrOfficeToolStripMenuItem.CheckOnClick = true;
            this.HdrOfficeToolStripMenuItem.Name = "HdrOfficeToolStripMenuItem";
            this.HdrOfficeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrOfficeToolStripMenuItem.Text = "Office";
            this.HdrOfficeToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // HdrPBXCodeToolStripMenuItem
            // 
            this.HdrPBXCodeToolStripMenuItem.CheckOnClick = true;
            this.HdrPBXCodeToolStripMenuItem.Name = "HdrPBXCodeToolStripMenuItem";
            this.HdrPBXCodeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrPBXCodeToolStripMenuItem.Text = "PBX Code";
            this.HdrPBXCodeToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // HdrMobileToolStripMenuItem
            // 
            this.HdrMobileToolStripMenuItem.CheckOnClick = true;
            this.HdrMobileToolStripMenuItem.Name = "HdrMobileToolStripMenuItem";
            this.HdrMobileToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrMobileToolStripMenuItem.Text = "Mobile";
            this.HdrMobileToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // HdrHomeToolStripMenuItem
            // 
            this.HdrHomeToolStripMenuItem.CheckOnClick = true;
            this.HdrHomeToolStripMenuItem.Name = "HdrHomeToolStripMenuItem";
            this.HdrHomeToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrHomeToolStripMenuItem.Text = "Home";
            this.HdrHomeToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // HdrSecretaryToolStripMenuItem
            // 
            this.HdrSecretaryToolStripMenuItem.CheckOnClick = true;
            this.HdrSecretaryToolStripMenuItem.Name = "HdrSecretaryToolStripMenuItem";
            this.HdrSecretaryToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrSecretaryToolStripMenuItem.Text = "Secretary";
            this.HdrSecretaryToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // HdrEmailToolStripMenuItem
            // 
            this.HdrEmailToolStripMenuItem.CheckOnClick = true;
            this.HdrEmailToolStripMenuItem.Name = "HdrEmailToolStripMenuItem";
            this.HdrEmailToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrEmailToolStripMenuItem.Text = "E-mail";
            this.HdrEmailToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // HdrEmailToSMSToolStripMenuItem
            // 
            this.HdrEmailToSMSToolStripMenuItem.CheckOnClick = true;
            this.HdrEmailToSMSToolStripMenuItem.Name = "HdrEmailToSMSToolStripMenuItem";
            this.HdrEmailToSMSToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.HdrEmailToSMSToolStripMenuItem.Text = "SMS";
            this.HdrEmailToSMSToolStripMenuItem.Click += new System.EventHandler(this.HeaderRightMenu_Click);
            // 
            // MyUsingPhoneMenu
            // 
            this.MyUsingPhoneMenu.Items.AddRange(new ToolStripItem[] {
            this.followmePhoneOfficeToolStripMenuItem,
            this.followmePhoneMobileToolStripMenuItem,
            this.followmePhoneHomeToolStripMenuItem,
            this.followmeCustomPhoneNumberToolStripMenuItem});
            this.MyUsingPhoneMenu.Name = "MyUsingPhoneMenu";
            this.MyUsingPhoneMenu.Size = new System.Drawing.Size(188, 92);
            this.MyUsingPhoneMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // followmePhoneOfficeToolStripMenuItem
            // 
            this.followmePhoneOfficeToolStripMenuItem.Name = "followmePhoneOfficeToolStripMenuItem";
            this.followmePhoneOfficeToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.followmePhoneOfficeToolStripMenuItem.Text = "Phone(Office):";
            // 
            // followmePhoneMobileToolStripMenuItem
            // 
            this.followmePhoneMobileToolStripMenuItem.Name = "followmePhoneMobileToolStripMenuItem";
            this.followmePhoneMobileToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.followmePhoneMobileToolStripMenuItem.Text = "Phone(Mobile):";
            // 
            // followmePhoneHomeToolStripMenuItem
            // 
            this.followmePhoneHomeToolStripMenuItem.Name = "followmePhoneHomeToolStripMenuItem";
            this.followmePhoneHomeToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.followmePhoneHomeToolStripMenuItem.Text = "Phone(Home):";
            // 
            // followmeCustomPhoneNumberToolStripMenuItem
            // 
            this.followmeCustomPhoneNumberToolStripMenuItem.Name = "followmeCustomPhoneNumberToolStripMenuItem";
            this.followmeCustomPhoneNumberToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.followmeCustomPhoneNumberToolStripMenuItem.Text = "Custom Phone Number";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Arial", 8.25F);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn1.HeaderText = "Contact Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "ExtStatus";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle30.WrapMode = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle30;
            this.dataGridViewTextBoxColumn3.HeaderText = "DisplayName";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "contactID";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "ExtFlag";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "AbsentMsg";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "FwdDND";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Visible = false;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "CAStatus";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "PhoneOffice";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "ICDStatus";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "ContactGroup";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "ContactType";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Visible = false;
            // 
            // Contact
            // 
            this.Contact.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle37.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle37.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Contact.DefaultCellStyle = dataGridViewCellStyle37;
            this.Contact.HeaderText = "Contact Name";
            this.Contact.Name = "Contact";
            this.Contact.ReadOnly = true;
            // 
            // ExtStatus
            // 
            this.ExtStatus.HeaderText = "ExtStatus";
            this.ExtStatus.Name = "ExtStatus";
            this.ExtStatus.ReadOnly = true;
            this.ExtStatus.Visible = false;
            // 
            // DisplayName
            // 
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Arial", 9F);
            dataGridViewCellStyle51.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle51.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle51.WrapMode = DataGridViewTriState.True;
            this.DisplayName.DefaultCellStyle = dataGridViewCellStyle51;
            this.DisplayName.HeaderText = "DisplayName";
            this.DisplayName.Name = "DisplayName";
            this.DisplayName.ReadOnly = true;
            this.DisplayName.Visible = false;
            // 
            // contactID
            // 
            this.contactID.HeaderText = "contactID";
            this.contactID.Name = "contactID";
            this.contactID.ReadOnly = true;
            this.contactID.Visible = false;
            // 
            // ExtFlag
            // 
            this.ExtFlag.HeaderText = "ExtFlag";
            this.ExtFlag.Name = "ExtFlag";
            this.ExtFlag.ReadOnly = true;
            this.ExtFlag.Visible = false;
            // 
            // AbsentMsg
            // 
            this.AbsentMsg.HeaderText = "AbsentMsg";
            this.AbsentMsg.Name = "AbsentMsg";
            this.AbsentMsg.ReadOnly = true;
            this.AbsentMsg.Visible = false;
            // 
            // FwdDND
            // 
            this.FwdDND.HeaderText = "FwdDND";
            this.FwdDND.Name = "FwdDND";
            this.FwdDND.ReadOnly = true;
            this.FwdDND.Visible = false;
            // 
            // CAStatus
            // 
            this.CAStatus.HeaderText = "CAStatus";
            this.CAStatus.Name = "CAStatus";
            this.CAStatus.ReadOnly = true;
            this.CAStatus.Visible = false;
            // 
            // PhoneOffice
            // 
            this.PhoneOffice.HeaderText = "PhoneOffice";
            this.PhoneOffice.Name = "PhoneOffice";
            this.PhoneOffice.ReadOnly = true;
            this.PhoneOffice.Visible = false;
            // 
            // ICDStatus
            // 
            this.ICDStatus.HeaderText = "ICDStatus";
            this.ICDStatus.Name = "ICDStatus";
            this.ICDStatus.ReadOnly = true;
            this.ICDStatus.Visible = false;
            // 
            // ContactGroup
            // 
            this.ContactGroup.HeaderText = "ContactGroup";
            this.ContactGroup.Name = "ContactGroup";
            this.ContactGroup.ReadOnly = true;
            this.ContactGroup.Visible = false;
            // 
            // ContactType
            // 
            this.ContactType.HeaderText = "ContactType";
            this.ContactType.Name = "ContactType";
            this.ContactType.ReadOnly = true;
            this.ContactType.Visible = false;
            // 
            // CScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(314, 745);
            this.Controls.Add(this.tblpCScreen);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "CScreen";
            this.Text = "P";
            this.Shown += new System.EventHandler(this.CScreen_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CScreen_KeyDown);
            this.tblpCScreen.ResumeLayout(false);
            this.tblpCScreen.PerformLayout();
            this.tblpInfoPanel.ResumeLayout(false);
            this.tblpFwdDND.ResumeLayout(false);
            this.tblpFwdDND.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tblpAbsentMsg.ResumeLayout(false);
            this.tblpAbsentMsg.PerformLayout();
            this.msFunctionList.ResumeLayout(false);
            this.msFunctionList.PerformLayout();
            this.tblpCallandSearch.ResumeLayout(false);
            this.tblpCallandSearch.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.pnlDisplayICDGMember.ResumeLayout(false);
            this.pnlDisplayICDGMember.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.tblpLargeButtonBone.ResumeLayout(false);
            this.tblpLargeIcon.ResumeLayout(false);
            this.tblpSmallButtonBone.ResumeLayout(false);
            this.tblpSmallIcon.ResumeLayout(false);
            this.tblpContactBone.ResumeLayout(false);
            this.tblpContactBone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContactList)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.ContactRightMenu.ResumeLayout(false);
            this.MoreMenu.ResumeLayout(false);
            this.MSWMenu.ResumeLayout(false);
            this.SpeedDialRightMenu.ResumeLayout(false);
            this.fwdDndMenu.ResumeLayout(false);
            this.ContactRightMenuOnSpace.ResumeLayout(false);
            this.MenuStripICDGroup.ResumeLayout(false);
            this.HeaderRightMenu.ResumeLayout(false);
            this.MyUsingPhoneMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
        private TableLayoutPanel tblpCScreen;
        private TableLayoutPanel tblpLargeButtonBone;
        private TableLayoutPanel tblpSmallButtonBone;
        private TableLayoutPanel tblpLargeIcon;
        private Panel pnlLargeButtonLeftFrame;
        private Panel pnlLargeButtonRightFrame;
        private TableLayoutPanel tblpSmallIcon;
        private Panel pnlSmallButtonLeftFrame;
        private Panel pnlSmallButtonRightFrame;
        private TableLayoutPanel tblpBottom;
        private Panel pnlBottomLeftFrame;
        private Panel pnlBottomMiddleFrame;
        private Panel pnlBottomRightFrame;
        private Panel panel1;
        private Panel panel2;
        private Button btnPhoneOffice;
        private Button btnPhoneMobile;
        private Button btnPhoneHome;
        private Button btnVoiceMsg;
        private Button btnSendEmail;
        private Button btnWebAccess;
        private Button btnChat;
        private Button btnMore;
        private Button btnVoiceMsgSmall;
        private Button btnSendEmailSmall;
        private Button btnWebAccessSmall;
        private Button btnChatSmall;
        private Button btnMoreSmall;
        private Button btnPhoneOfficeSmall;
        private Button btnPhoneMobileSmall;
        private Button btnPhoneHomeSmall;
        private TableLayoutPanel tblpChangeButton;
        private TableLayoutPanel tblpCompactButton;
        private TableLayoutPanel tblpInfoPanel;
        private TableLayoutPanel tblpFwdDND;
        private Panel pnlInfoRightFrame;
        private Panel pnlInfoLeftFrame;
        private TableLayoutPanel tblpAbsentMsg;
        private Button btnMSW;
        private Button btnMissedCalls;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panel3;
        private ImageList imgContactStatus;
        private System.Windows.Forms.Timer IdleTimer;
        private System.Windows.Forms.ContextMenuStrip ContactRightMenu;
        private System.ComponentModel.BackgroundWorker BackGroundUpdateWorker;
        private System.ComponentModel.BackgroundWorker LAN_DisconnectedBackGroundWorker;
        private ToolStripMenuItem callPhoneOfficeToolStripMenuItem;
        private ToolStripMenuItem callPhoneMobileToolStripMenuItem;
        private ToolStripMenuItem callPhoneHomeToolStripMenuItem;
        private ContextMenuStrip fwdDndMenu;
        private ToolStripMenuItem doNotDisturbToolStripMenuItem;
        private ToolStripMenuItem forwardVMToolStripMenuItem;
        private ToolStripMenuItem forwardPhoneMobileToolStripMenuItem;
        private ToolStripMenuItem forwardPhoneHomeToolStripMenuItem;
        private ToolStripMenuItem forwardPhoneSecretaryToolStripMenuItem;
        private ContextMenuStrip ContactRightMenuOnSpace;
        private ToolStripMenuItem advancedSettingToolStripMenuItem;
        private ToolStripMenuItem clearForwardDoNotDisturbToolStripMenuItem;
        private ToolStripMenuItem callVoiceMailToolStripMenuItem;
        private LinkLabel lnkICDGroup;
        private ToolStripMenuItem redirectToolStripMenuItem;
        private ToolStripMenuItem loginToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.Timer ContactGroupTimer;
        private ContextMenuStrip MenuStripICDGroup;
        private ToolStripMenuItem LogIn;
        private ToolStripMenuItem LogOut;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem startChatToolStripMenuItem;
        private ToolStripMenuItem chatCallBackToolStripMenuItem;
        private Components.CCustomItems.ToolStripMenuItemWithEllipsis sendEmailToolStripMenuItem;
        private ToolStripMenuItem accessWEBToolStripMenuItem;
        private ContextMenuStrip MSWMenu;
        private ToolStripMenuItem recordMyVoiceMessageToolStripMenuItem;
        private ToolStripMenuItem displayMessageWaitingListToolStripMenuItem;
        private ToolStripMenuItem pickUpTheIncomingCallToolStripMenuItem;
        private Panel pnlContactBoneLeftFrame;
        private Panel pnlContactBoneRightFrame;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel6;
        private Button btnChangeMode;
        private Panel pnlCompactButtonLeft;
        private Panel pnlCompactButtonRight;
        private TableLayoutPanel tableLayoutPanel7;
        private Panel pnlButtomLeftFrame;
        private Panel pnlButtomMiddleFrame;
        private TableLayoutPanel tblpContactBone;
        private Panel pnlButtomRightFrame;
        private System.Windows.Forms.Timer BlinkMSWTimer;
        private Button button1;
        private Button button2;
        private Button button4;
        private Button button3;
        private ToolStripMenuItem listenInToolStripMenuItem;
        private ToolStripMenuItem overrideToolStripMenuItem;
        private ToolStripMenuItem takeOverToolStripMenuItem;
        private ToolStripMenuItem callPhoneSecretaryToolStripMenuItem;
        private ToolStripMenuItem leaveVoiceMessageToolStripMenuItem;
        private TableLayoutPanel tblpCallandSearch;
        private ToolStripMenuItem openDoorToolStripMenuItem1;
        private LinkLabel lblMyUsingPhoneNumber;
        private Label lblMyUsingPhone;
        private LinkLabel lblExternalFwdDND;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn Contact;
        private DataGridViewTextBoxColumn ExtStatus;
        private DataGridViewTextBoxColumn DisplayName;
        private DataGridViewTextBoxColumn contactID;
        private DataGridViewTextBoxColumn ExtFlag;
        private DataGridViewTextBoxColumn AbsentMsg;
        private DataGridViewTextBoxColumn FwdDND;
        private DataGridViewTextBoxColumn CAStatus;
        private DataGridViewTextBoxColumn PhoneOffice;
        private DataGridViewTextBoxColumn ICDStatus;
        private DataGridViewTextBoxColumn ContactGroup;
        private DataGridViewTextBoxColumn ContactType;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn LoginLogoutList;
        private DataGridViewImageColumn AbsentMsgIcon;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private DataGridViewImageColumn dataGridViewImageColumn3;
        private DataGridViewImageColumn Status;
        private System.Windows.Forms.Timer timer_VScroll;
        private TableLayoutPanel tblpInfo;
        private Label lblSelfExtension;
        private MenuStrip msFunctionList;
        private CFunctionListMenuItem dmFunctionList;
        private Components.CCustomizeToolStripMenuItem func01ToolStripMenuItem;
        private ToolStripMenuItem func20ToolStripMenuItem;
        private ToolStripMenuItem func19ToolStripMenuItem;
        private ToolStripMenuItem func18ToolStripMenuItem;
        private ToolStripMenuItem func17ToolStripMenuItem;
        private ToolStripMenuItem func16ToolStripMenuItem;
        private ToolStripMenuItem func15ToolStripMenuItem;
        private ToolStripMenuItem func14ToolStripMenuItem;
        private ToolStripMenuItem func13ToolStripMenuItem;
        private ToolStripMenuItem func12ToolStripMenuItem;
        private ToolStripMenuItem func11ToolStripMenuItem;
        private ToolStripMenuItem func10ToolStripMenuItem;
        private ToolStripMenuItem func09ToolStripMenuItem;
        private ToolStripMenuItem func08ToolStripMenuItem;
        private ToolStripMenuItem func07ToolStripMenuItem;
        private ToolStripMenuItem func06ToolStripMenuItem;
        private ToolStripMenuItem func05ToolStripMenuItem;
        private ToolStripMenuItem func04ToolStripMenuItem;
        private ToolStripMenuItem func03ToolStripMenuItem;
        private ToolStripMenuItem func02ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem scheduleToolStripMenuItem;
        private ToolStripMenuItem optionToolStripMenuItem;
        private ToolStripMenuItem modifyToolStripMenuItem;
        private ToolStripMenuItem newSettingToolStripMenuItem;
        private OpenFileDialog m_openFileDialog;
        private SaveFileDialog m_saveFileDialog;
        private ToolStripMenuItem addMemberToConferenceToolStripMenuItem;
        private ToolStripMenuItem addMemberToConferenceToolStripMenuItem1;
        private Components.CCustomItems.ToolStripMenuItemWithEllipsis sendSMSToolStripMenuItem1;
        private ToolStripMenuItem deleteContactToolStripMenuItem1;
        private ToolStripMenuItem modifyContactToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem addNewContactToolStripMenuItem;
        private ToolStripMenuItem saveContactToCSVFileToolStripMenuItem;
        private ContextMenuStrip SpeedDialRightMenu;
        private ToolStripMenuItem transferContactListFromCSVTitleToolStripMenuItem;
        private ToolStripMenuItem CalltoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem transferContactListFromDBTableToolStripMenuItem;
        private ToolStripMenuItem addNewContactToolStripMenuItem1;
        private ToolStripMenuItem saveContactListToCSVFileToolStripMenuItem;
        private ToolStripMenuItem callDoorphoneToolStripMenuItem;
        private ToolStripMenuItem copyContactListFromPBXExtensionListToolStripMenuItem;
        private ContextMenuStrip HeaderRightMenu;
        private ToolStripMenuItem HdrContactNameToolStripMenuItem;
        private ToolStripMenuItem HdrOfficeToolStripMenuItem;
        private ToolStripMenuItem HdrPBXCodeToolStripMenuItem;
        private ToolStripMenuItem HdrMobileToolStripMenuItem;
        private ToolStripMenuItem HdrHomeToolStripMenuItem;
        private ToolStripMenuItem HdrSecretaryToolStripMenuItem;
        private ToolStripMenuItem HdrEmailToolStripMenuItem;
        private ToolStripMenuItem HdrEmailToSMSToolStripMenuItem;
        private Button btnACDReport;
        private ToolStripMenuItem deletemulcontactstoolStripMenuItem;
        private TableLayoutPanel tblpMyfunctions;
        private ToolStripMenuItem More;
        private ToolStripSeparator toolStripSeparator4;
        private Label lblExternalCalls;
        private Label lblInternalCalls;
        private LinkLabel lblInternalFwdDND;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel12;
        private Components.CCustomTabControl.CCustomTabControl tab_MyList;
        private TableLayoutPanel tableLayoutPanel13;
        private Components.CImageComboBox.CDividerCombox cb_ContactListGroup;
        private Label lbl_ContactGroupName;
        private TableLayoutPanel tableLayoutPanel9;
        private Button btnCAMode;
        private Button btnOffHook;
        private Button btnOnHook;
        private TableLayoutPanel tableLayoutPanel10;
        private Label lblDial;
        private Components.CEventTextBox.CEventBox cbDialBox;
        private TableLayoutPanel tableLayoutPanel11;
        private Label lblSearch;
        private TextBox tbSearchBox;
        private Panel pnlSearch;
        private Panel pnlDisplayICDGMember;
        private CheckBox chkbox_ICDDisplay;
        private Panel pnlContactList;
        private Panel pnlDialSearchDot;
        private Panel pnlServerContactDot;
        private Panel pnlDot;
        private Panel pnlICDDot;
        private Panel pnlICDRightDot;
        private Panel pnlDialSearchRightDot;
        private Panel pnlServerContactRightDot;
        private Components.CContactList.CCAContactList dgvContactList;
        private TableLayoutPanel tableLayoutPanel20;
        private Components.CEventTextBox.CEventBox cbDialBox1;
        private Button btnOffHook1;
        private Button btnCAMode1;
        private Label lblSearchDial;
        private Button btnOnHook1;
        private Panel pnlRightSearchDial;
        private Panel pnlLeftSearchDial;
        private Button btnHideLeftWindow;
        private ContextMenuStrip MyUsingPhoneMenu;
        private ToolStripMenuItem followmePhoneOfficeToolStripMenuItem;
        private ToolStripMenuItem followmePhoneMobileToolStripMenuItem;
        private ToolStripMenuItem followmePhoneHomeToolStripMenuItem;
        private ToolStripMenuItem followmeCustomPhoneNumberToolStripMenuItem;
        private Components.CCustomTabControl.CCustomTabControl tab_ContactListGroup;
        private TableLayoutPanel tableLayoutPanel;
        private Components.CCustomItems.ToolStripMenuItemWithEllipsis sendEmailToolStripMenuItem1;
        private ContextMenuStrip MoreMenu;
        private ToolStripMenuItem openDoorToolStripMenuItem;
        private ToolStripMenuItem pickToolStripMenuItem;
        private ToolStripMenuItem viewAndModifyContactToolStripMenuItem;
        private ToolStripMenuItem deleteContactToolStripMenuItem;
        private ToolStripMenuItem addNewContactToolStripMenuItem2;
        private ToolStripMenuItem addContactListFromPBXToolStripMenuItem;
        private ToolStripMenuItem copyContactListFromCSVFileToolStripMenuItem;
        private ToolStripMenuItem saveContactListToCSVFileToolStripMenuItem1;
        private ToolStripMenuItem more_delmulcontactstoolStripMenuItem;
        private ToolStripMenuItem callPhoneSecretaryMoreButtonToolStripMenuItem;
        private ToolStripMenuItem copyContactListFromPBToolStripMenuItem;
        private ToolStripMenuItem xExtensionListToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem addtoMyListMenuItem;
        private Components.CCustomItems.ToolStripMenuItemWithEllipsis sendSMSToolStripMenuItem;
        private Components.CCustomItems.ToolStripMenuItemWithEllipsis sendSMSMoreButtonToolStripMenuItem;
        private ToolStripMenuItem addtoMyListMoreMenuItem;
    }
}
