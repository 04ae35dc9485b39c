namespace CA.Options
{
    partial class COption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used; the own contact's editor was never shown, so it is
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (myContact != null)
                {
                    myContact.Dispose();
                    myContact = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tc_Option = new System.Windows.Forms.TabControl();
            this.tp_MyContact = new System.Windows.Forms.TabPage();
            this.tp_KeyMapping = new System.Windows.Forms.TabPage();
            this.tblLayout_KeyMapping = new System.Windows.Forms.TableLayoutPanel();
            this.dgv_KeyMapping = new Components.CDataGridView.CustomDataGridView();
            this.col_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_KeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_AssignKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_KeyID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_KeyEdit = new System.Windows.Forms.Button();
            this.tp_VoiceMail = new System.Windows.Forms.TabPage();
            this.gb_CentralizedVM = new System.Windows.Forms.GroupBox();
            this.tblLayout_CentralizedVM = new System.Windows.Forms.TableLayoutPanel();
            this.dgv_CentralizedVM = new Components.CDataGridView.CustomDataGridView();
            this.col_PBXCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_ExtensionNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_VMName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_VMEdit = new System.Windows.Forms.Button();
            this.tp_PBXSystemAlarm = new System.Windows.Forms.TabPage();
            this.chk_PBXSysAlarm = new System.Windows.Forms.CheckBox();
            this.lbl_EmailAddress = new System.Windows.Forms.Label();
            this.txt_EmailAddress = new System.Windows.Forms.TextBox();
            this.lbl_EmailTitle = new System.Windows.Forms.Label();
            this.txt_EmailTitle = new System.Windows.Forms.TextBox();
            this.gb_AlarmNotes = new System.Windows.Forms.GroupBox();
            this.lbl_AlarmNotes = new System.Windows.Forms.Label();
            this.tp_LogonSecurity = new System.Windows.Forms.TabPage();
            this.chk_AutoLogin = new System.Windows.Forms.CheckBox();
            this.chk_AutoMinAfterLogin = new System.Windows.Forms.CheckBox();
            this.lbl_CurrentPwd = new System.Windows.Forms.Label();
            this.txt_CurrentPwd = new System.Windows.Forms.TextBox();
            this.lbl_NewPwd = new System.Windows.Forms.Label();
            this.txt_NewPwd = new System.Windows.Forms.TextBox();
            this.lbl_VerifyPwd = new System.Windows.Forms.Label();
            this.txt_VerifyPwd = new System.Windows.Forms.TextBox();
            this.btn_ChangePwd = new System.Windows.Forms.Button();
            this.tp_Macro = new System.Windows.Forms.TabPage();
            this.gb_CallInfoFile = new System.Windows.Forms.GroupBox();
            this.chk_MacroEnable = new System.Windows.Forms.CheckBox();
            this.lbl_MacroFormat = new System.Windows.Forms.Label();
            this.cmb_MacroFormat = new System.Windows.Forms.ComboBox();
            this.lbl_MacroFolder = new System.Windows.Forms.Label();
            this.txt_MacroPath = new System.Windows.Forms.TextBox();
            this.btn_MacroBrowse = new System.Windows.Forms.Button();
            this.gb_ILink = new System.Windows.Forms.GroupBox();
            this.rdo_ILinkEnable = new System.Windows.Forms.RadioButton();
            this.rdo_ILinkDisable = new System.Windows.Forms.RadioButton();
            this.tp_NetworkServer = new System.Windows.Forms.TabPage();
            this.gb_NetworkServerInfo = new System.Windows.Forms.GroupBox();
            this.dgv_NetworkServer = new Components.CDataGridView.CustomDataGridView();
            this.col_Connect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_PBXName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gb_NetworkNote = new System.Windows.Forms.GroupBox();
            this.lbl_NetworkNote = new System.Windows.Forms.Label();
            this.tp_MSExchange = new System.Windows.Forms.TabPage();
            this.tblLayout_Keyword = new System.Windows.Forms.TableLayoutPanel();
            this.dgv_Keyword = new Components.CDataGridView.CustomDataGridView();
            this.flp_KeywordButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_KeywordNew = new System.Windows.Forms.Button();
            this.btn_KeywordEdit = new System.Windows.Forms.Button();
            this.btn_KeywordDelete = new System.Windows.Forms.Button();
            this.btn_KeywordMoveUp = new System.Windows.Forms.Button();
            this.btn_KeywordMoveDown = new System.Windows.Forms.Button();
            // Display
            this.tp_Display = new System.Windows.Forms.TabPage();
            this.gb_Language = new System.Windows.Forms.GroupBox();
            this.rdo_PreLanguage = new System.Windows.Forms.RadioButton();
            this.cmb_Language = new System.Windows.Forms.ComboBox();
            this.rdo_AddLanguage = new System.Windows.Forms.RadioButton();
            this.txt_AddLanguage = new System.Windows.Forms.TextBox();
            this.btn_LanguageBrowse = new System.Windows.Forms.Button();
            this.gb_MinimiseTo = new System.Windows.Forms.GroupBox();
            this.rdo_MinTaskbar = new System.Windows.Forms.RadioButton();
            this.rdo_MinSysTray = new System.Windows.Forms.RadioButton();
            this.gb_CallPopup = new System.Windows.Forms.GroupBox();
            this.rdo_CallPopupEnable = new System.Windows.Forms.RadioButton();
            this.rdo_CallPopupDisable = new System.Windows.Forms.RadioButton();
            this.gb_CallCtrlPopup = new System.Windows.Forms.GroupBox();
            this.rdo_CallCtrlPopupEnable = new System.Windows.Forms.RadioButton();
            this.rdo_CallCtrlPopupDisable = new System.Windows.Forms.RadioButton();
            this.gb_OutlookPopup = new System.Windows.Forms.GroupBox();
            this.rdo_OutlookPopupEnable = new System.Windows.Forms.RadioButton();
            this.rdo_OutlookPopupDisable = new System.Windows.Forms.RadioButton();
            this.gb_SearchFormat = new System.Windows.Forms.GroupBox();
            this.rdo_SearchDialCombined = new System.Windows.Forms.RadioButton();
            this.rdo_SearchDialSeparate = new System.Windows.Forms.RadioButton();
            this.gb_CallControlFormat = new System.Windows.Forms.GroupBox();
            this.rdo_CallControlList = new System.Windows.Forms.RadioButton();
            this.rdo_CallControlIcon = new System.Windows.Forms.RadioButton();
            // Preference
            this.tp_Preference = new System.Windows.Forms.TabPage();
            this.flp_Preference = new System.Windows.Forms.FlowLayoutPanel();
            this.chk_AutoTransfer = new System.Windows.Forms.CheckBox();
            this.chk_UnscreenedTransfer = new System.Windows.Forms.CheckBox();
            this.chk_SaveICDHistory = new System.Windows.Forms.CheckBox();
            this.chk_ContactNameAutoUpdate = new System.Windows.Forms.CheckBox();
            this.chk_RemoveFirstDigit = new System.Windows.Forms.CheckBox();
            // Sounds
            this.tp_Sounds = new System.Windows.Forms.TabPage();
            this.chk_SoundOutside = new System.Windows.Forms.CheckBox();
            this.txt_SoundOutside = new System.Windows.Forms.TextBox();
            this.btn_SoundOutsideBrowse = new System.Windows.Forms.Button();
            this.btn_SoundOutsidePlay = new System.Windows.Forms.Button();
            this.chk_SoundIntercom = new System.Windows.Forms.CheckBox();
            this.txt_SoundIntercom = new System.Windows.Forms.TextBox();
            this.btn_SoundIntercomBrowse = new System.Windows.Forms.Button();
            this.btn_SoundIntercomPlay = new System.Windows.Forms.Button();
            this.chk_SoundDoorphone = new System.Windows.Forms.CheckBox();
            this.txt_SoundDoorphone = new System.Windows.Forms.TextBox();
            this.btn_SoundDoorphoneBrowse = new System.Windows.Forms.Button();
            this.btn_SoundDoorphonePlay = new System.Windows.Forms.Button();
            this.chk_SoundSensor = new System.Windows.Forms.CheckBox();
            this.txt_SoundSensor = new System.Windows.Forms.TextBox();
            this.btn_SoundSensorBrowse = new System.Windows.Forms.Button();
            this.btn_SoundSensorPlay = new System.Windows.Forms.Button();
            // Voice Mail (beside the centralized VM list)
            this.lbl_VoiceMail = new System.Windows.Forms.Label();
            this.cmb_VoiceMail = new System.Windows.Forms.ComboBox();
            this.gb_TVATVM = new System.Windows.Forms.GroupBox();
            this.chk_AutoRecordVM = new System.Windows.Forms.CheckBox();
            this.chk_UseVMA = new System.Windows.Forms.CheckBox();
            this.gb_UM = new System.Windows.Forms.GroupBox();
            this.lbl_UMIPAddress = new System.Windows.Forms.Label();
            this.txt_UMIPAddress = new System.Windows.Forms.TextBox();
            this.lbl_UMMailbox = new System.Windows.Forms.Label();
            this.txt_UMMailbox = new System.Windows.Forms.TextBox();
            this.lbl_UMPassword = new System.Windows.Forms.Label();
            this.txt_UMPassword = new System.Windows.Forms.TextBox();
            this.lbl_UMWebMCURL = new System.Windows.Forms.Label();
            this.txt_UMWebMCURL = new System.Windows.Forms.TextBox();
            this.lbl_UMTimer = new System.Windows.Forms.Label();
            this.cmb_UMTimer = new System.Windows.Forms.ComboBox();
            // Dial Modification
            this.tp_DialModification = new System.Windows.Forms.TabPage();
            this.lbl_PhoneNumModification = new System.Windows.Forms.Label();
            this.lbl_MinExtDigit = new System.Windows.Forms.Label();
            this.nud_MinExtDigit = new System.Windows.Forms.NumericUpDown();
            this.chk_RemoveZero = new System.Windows.Forms.CheckBox();
            this.dgv_DialModification = new Components.CDataGridView.CustomDataGridView();
            this.col_DMNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_LeadNoRemove = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_NoAdded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_DMDelete = new System.Windows.Forms.Button();
            this.lbl_Other = new System.Windows.Forms.Label();
            this.txt_Other = new System.Windows.Forms.TextBox();
            this.gb_DMNotes = new System.Windows.Forms.GroupBox();
            this.lbl_DMNotes = new System.Windows.Forms.Label();
            // Outlook Integration
            this.tp_OutlookIntegration = new System.Windows.Forms.TabPage();
            this.lbl_PresenceWidth = new System.Windows.Forms.Label();
            this.txt_PresenceWidth = new System.Windows.Forms.TextBox();
            // About
            this.tp_About = new System.Windows.Forms.TabPage();
            this.gb_SoftwareVersion = new System.Windows.Forms.GroupBox();
            this.lbl_SoftwareVersion = new System.Windows.Forms.Label();
            this.gb_Notice = new System.Windows.Forms.GroupBox();
            this.lbl_Notice = new System.Windows.Forms.Label();
            this.lbl_ABNotice = new System.Windows.Forms.Label();
            this.pnl_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.tc_Option.SuspendLayout();
            this.tp_KeyMapping.SuspendLayout();
            this.tblLayout_KeyMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_KeyMapping)).BeginInit();
            this.tp_VoiceMail.SuspendLayout();
            this.gb_CentralizedVM.SuspendLayout();
            this.tblLayout_CentralizedVM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CentralizedVM)).BeginInit();
            this.tp_PBXSystemAlarm.SuspendLayout();
            this.gb_AlarmNotes.SuspendLayout();
            this.tp_LogonSecurity.SuspendLayout();
            this.tp_Macro.SuspendLayout();
            this.gb_CallInfoFile.SuspendLayout();
            this.gb_ILink.SuspendLayout();
            this.tp_NetworkServer.SuspendLayout();
            this.gb_NetworkServerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NetworkServer)).BeginInit();
            this.gb_NetworkNote.SuspendLayout();
            this.tp_MSExchange.SuspendLayout();
            this.tblLayout_Keyword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Keyword)).BeginInit();
            this.flp_KeywordButtons.SuspendLayout();
            this.tp_Display.SuspendLayout();
            this.gb_Language.SuspendLayout();
            this.gb_MinimiseTo.SuspendLayout();
            this.gb_CallPopup.SuspendLayout();
            this.gb_CallCtrlPopup.SuspendLayout();
            this.gb_OutlookPopup.SuspendLayout();
            this.gb_SearchFormat.SuspendLayout();
            this.gb_CallControlFormat.SuspendLayout();
            this.tp_Preference.SuspendLayout();
            this.flp_Preference.SuspendLayout();
            this.tp_Sounds.SuspendLayout();
            this.gb_TVATVM.SuspendLayout();
            this.gb_UM.SuspendLayout();
            this.tp_DialModification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_MinExtDigit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DialModification)).BeginInit();
            this.gb_DMNotes.SuspendLayout();
            this.tp_OutlookIntegration.SuspendLayout();
            this.tp_About.SuspendLayout();
            this.gb_SoftwareVersion.SuspendLayout();
            this.gb_Notice.SuspendLayout();
            this.pnl_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tc_Option
            // 
            this.tc_Option.Controls.Add(this.tp_Display);
            this.tc_Option.Controls.Add(this.tp_MyContact);
            this.tc_Option.Controls.Add(this.tp_Preference);
            this.tc_Option.Controls.Add(this.tp_KeyMapping);
            this.tc_Option.Controls.Add(this.tp_Sounds);
            this.tc_Option.Controls.Add(this.tp_VoiceMail);
            this.tc_Option.Controls.Add(this.tp_DialModification);
            this.tc_Option.Controls.Add(this.tp_PBXSystemAlarm);
            this.tc_Option.Controls.Add(this.tp_LogonSecurity);
            this.tc_Option.Controls.Add(this.tp_Macro);
            this.tc_Option.Controls.Add(this.tp_NetworkServer);
            this.tc_Option.Controls.Add(this.tp_MSExchange);
            this.tc_Option.Controls.Add(this.tp_OutlookIntegration);
            this.tc_Option.Controls.Add(this.tp_About);
            this.tc_Option.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_Option.Location = new System.Drawing.Point(0, 0);
            this.tc_Option.Name = "tc_Option";
            this.tc_Option.SelectedIndex = 0;
            this.tc_Option.Size = new System.Drawing.Size(560, 445);
            this.tc_Option.TabIndex = 0;
            // 
            // tp_MyContact
            // 
            this.tp_MyContact.Location = new System.Drawing.Point(4, 22);
            this.tp_MyContact.Name = "tp_MyContact";
            this.tp_MyContact.Padding = new System.Windows.Forms.Padding(3);
            this.tp_MyContact.Size = new System.Drawing.Size(552, 419);
            this.tp_MyContact.TabIndex = 0;
            this.tp_MyContact.Text = "My Contact";
            this.tp_MyContact.UseVisualStyleBackColor = true;
            // 
            // tp_KeyMapping
            // 
            this.tp_KeyMapping.Controls.Add(this.tblLayout_KeyMapping);
            this.tp_KeyMapping.Location = new System.Drawing.Point(4, 22);
            this.tp_KeyMapping.Name = "tp_KeyMapping";
            this.tp_KeyMapping.Padding = new System.Windows.Forms.Padding(3);
            this.tp_KeyMapping.Size = new System.Drawing.Size(552, 419);
            this.tp_KeyMapping.TabIndex = 1;
            this.tp_KeyMapping.Text = "Key Mappings";
            this.tp_KeyMapping.UseVisualStyleBackColor = true;
            // 
            // tblLayout_KeyMapping
            // 
            this.tblLayout_KeyMapping.ColumnCount = 1;
            this.tblLayout_KeyMapping.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_KeyMapping.Controls.Add(this.dgv_KeyMapping, 0, 0);
            this.tblLayout_KeyMapping.Controls.Add(this.btn_KeyEdit, 0, 1);
            this.tblLayout_KeyMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_KeyMapping.Name = "tblLayout_KeyMapping";
            this.tblLayout_KeyMapping.RowCount = 2;
            this.tblLayout_KeyMapping.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_KeyMapping.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_KeyMapping.TabIndex = 0;
            // 
            // dgv_KeyMapping
            // 
            this.dgv_KeyMapping.AllowUserToAddRows = false;
            this.dgv_KeyMapping.AllowUserToDeleteRows = false;
            this.dgv_KeyMapping.AllowUserToResizeRows = false;
            this.dgv_KeyMapping.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_KeyMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_ID,
            this.col_KeyName,
            this.col_AssignKey,
            this.col_KeyID});
            this.dgv_KeyMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_KeyMapping.MultiSelect = false;
            this.dgv_KeyMapping.Name = "dgv_KeyMapping";
            this.dgv_KeyMapping.ReadOnly = true;
            this.dgv_KeyMapping.RowHeadersVisible = false;
            this.dgv_KeyMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_KeyMapping.TabIndex = 0;
            this.dgv_KeyMapping.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_KeyMapping_CellDoubleClick);
            // 
            // col_ID
            // 
            this.col_ID.HeaderText = "ID";
            this.col_ID.Name = "col_ID";
            this.col_ID.Visible = false;
            // 
            // col_KeyName
            // 
            this.col_KeyName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_KeyName.HeaderText = "Key Name";
            this.col_KeyName.Name = "col_KeyName";
            this.col_KeyName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_AssignKey
            // 
            this.col_AssignKey.HeaderText = "Assign Key";
            this.col_AssignKey.Name = "col_AssignKey";
            this.col_AssignKey.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_AssignKey.Width = 180;
            // 
            // col_KeyID
            // 
            this.col_KeyID.HeaderText = "KeyID";
            this.col_KeyID.Name = "col_KeyID";
            this.col_KeyID.Visible = false;
            // 
            // btn_KeyEdit
            // 
            this.btn_KeyEdit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_KeyEdit.Name = "btn_KeyEdit";
            this.btn_KeyEdit.Size = new System.Drawing.Size(85, 25);
            this.btn_KeyEdit.TabIndex = 1;
            this.btn_KeyEdit.Text = "Edit";
            this.btn_KeyEdit.UseVisualStyleBackColor = true;
            this.btn_KeyEdit.Click += new System.EventHandler(this.btn_KeyEdit_Click);
            // 
            // tp_VoiceMail
            // 
            this.tp_VoiceMail.Controls.Add(this.gb_CentralizedVM);
            this.tp_VoiceMail.Controls.Add(this.lbl_VoiceMail);
            this.tp_VoiceMail.Controls.Add(this.cmb_VoiceMail);
            this.tp_VoiceMail.Controls.Add(this.gb_TVATVM);
            this.tp_VoiceMail.Controls.Add(this.gb_UM);
            this.tp_VoiceMail.Location = new System.Drawing.Point(4, 22);
            this.tp_VoiceMail.Name = "tp_VoiceMail";
            this.tp_VoiceMail.Padding = new System.Windows.Forms.Padding(3);
            this.tp_VoiceMail.Size = new System.Drawing.Size(552, 419);
            this.tp_VoiceMail.TabIndex = 2;
            this.tp_VoiceMail.Text = "Voice Mail";
            this.tp_VoiceMail.UseVisualStyleBackColor = true;
            // 
            // gb_CentralizedVM
            // 
            this.gb_CentralizedVM.Controls.Add(this.tblLayout_CentralizedVM);
            this.gb_CentralizedVM.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_CentralizedVM.Name = "gb_CentralizedVM";
            this.gb_CentralizedVM.Size = new System.Drawing.Size(546, 150);
            this.gb_CentralizedVM.TabIndex = 0;
            this.gb_CentralizedVM.TabStop = false;
            this.gb_CentralizedVM.Text = "Centralized VM Setting";
            // 
            // tblLayout_CentralizedVM
            // 
            this.tblLayout_CentralizedVM.ColumnCount = 1;
            this.tblLayout_CentralizedVM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_CentralizedVM.Controls.Add(this.dgv_CentralizedVM, 0, 0);
            this.tblLayout_CentralizedVM.Controls.Add(this.btn_VMEdit, 0, 1);
            this.tblLayout_CentralizedVM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_CentralizedVM.Name = "tblLayout_CentralizedVM";
            this.tblLayout_CentralizedVM.RowCount = 2;
            this.tblLayout_CentralizedVM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_CentralizedVM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_CentralizedVM.TabIndex = 0;
            // 
            // dgv_CentralizedVM
            // 
            this.dgv_CentralizedVM.AllowUserToAddRows = false;
            this.dgv_CentralizedVM.AllowUserToDeleteRows = false;
            this.dgv_CentralizedVM.AllowUserToResizeRows = false;
            this.dgv_CentralizedVM.AutoGenerateColumns = false;
            this.dgv_CentralizedVM.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_CentralizedVM.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_PBXCode,
            this.col_ExtensionNo,
            this.col_VMName,
            this.col_IPAddress});
            this.dgv_CentralizedVM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_CentralizedVM.Name = "dgv_CentralizedVM";
            this.dgv_CentralizedVM.ReadOnly = true;
            this.dgv_CentralizedVM.RowHeadersVisible = false;
            this.dgv_CentralizedVM.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_CentralizedVM.TabIndex = 0;
            // 
            // col_PBXCode
            // 
            this.col_PBXCode.DataPropertyName = "PBXCode";
            this.col_PBXCode.HeaderText = "PBX Code";
            this.col_PBXCode.Name = "col_PBXCode";
            // 
            // col_ExtensionNo
            // 
            this.col_ExtensionNo.DataPropertyName = "ExtensionNo";
            this.col_ExtensionNo.HeaderText = "Extension Number";
            this.col_ExtensionNo.Name = "col_ExtensionNo";
            // 
            // col_VMName
            // 
            this.col_VMName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_VMName.DataPropertyName = "Name";
            this.col_VMName.HeaderText = "Name";
            this.col_VMName.Name = "col_VMName";
            // 
            // col_IPAddress
            // 
            this.col_IPAddress.DataPropertyName = "IPAddress";
            this.col_IPAddress.HeaderText = "IP Address";
            this.col_IPAddress.Name = "col_IPAddress";
            // 
            // btn_VMEdit
            // 
            this.btn_VMEdit.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_VMEdit.Name = "btn_VMEdit";
            this.btn_VMEdit.Size = new System.Drawing.Size(85, 25);
            this.btn_VMEdit.TabIndex = 1;
            this.btn_VMEdit.Text = "Edit";
            this.btn_VMEdit.UseVisualStyleBackColor = true;
            this.btn_VMEdit.Click += new System.EventHandler(this.btn_VMEdit_Click);
            // 
            // tp_PBXSystemAlarm
            // 
            this.tp_PBXSystemAlarm.Controls.Add(this.chk_PBXSysAlarm);
            this.tp_PBXSystemAlarm.Controls.Add(this.lbl_EmailAddress);
            this.tp_PBXSystemAlarm.Controls.Add(this.txt_EmailAddress);
            this.tp_PBXSystemAlarm.Controls.Add(this.lbl_EmailTitle);
            this.tp_PBXSystemAlarm.Controls.Add(this.txt_EmailTitle);
            this.tp_PBXSystemAlarm.Controls.Add(this.gb_AlarmNotes);
            this.tp_PBXSystemAlarm.Location = new System.Drawing.Point(4, 22);
            this.tp_PBXSystemAlarm.Name = "tp_PBXSystemAlarm";
            this.tp_PBXSystemAlarm.Padding = new System.Windows.Forms.Padding(3);
            this.tp_PBXSystemAlarm.Size = new System.Drawing.Size(552, 419);
            this.tp_PBXSystemAlarm.TabIndex = 4;
            this.tp_PBXSystemAlarm.Text = "PBX System Alarm";
            this.tp_PBXSystemAlarm.UseVisualStyleBackColor = true;
            // 
            // chk_PBXSysAlarm
            // 
            this.chk_PBXSysAlarm.Location = new System.Drawing.Point(12, 12);
            this.chk_PBXSysAlarm.Name = "chk_PBXSysAlarm";
            this.chk_PBXSysAlarm.Size = new System.Drawing.Size(520, 20);
            this.chk_PBXSysAlarm.TabIndex = 0;
            this.chk_PBXSysAlarm.Text = "Inform PBX system alarm using e-mail";
            this.chk_PBXSysAlarm.UseVisualStyleBackColor = true;
            this.chk_PBXSysAlarm.CheckedChanged += new System.EventHandler(this.chk_PBXSysAlarm_CheckedChanged);
            // 
            // lbl_EmailAddress
            // 
            this.lbl_EmailAddress.Location = new System.Drawing.Point(30, 44);
            this.lbl_EmailAddress.Name = "lbl_EmailAddress";
            this.lbl_EmailAddress.Size = new System.Drawing.Size(140, 18);
            this.lbl_EmailAddress.TabIndex = 1;
            this.lbl_EmailAddress.Text = "E-mail address";
            // 
            // txt_EmailAddress
            // 
            this.txt_EmailAddress.Location = new System.Drawing.Point(176, 42);
            this.txt_EmailAddress.MaxLength = 256;
            this.txt_EmailAddress.Name = "txt_EmailAddress";
            this.txt_EmailAddress.Size = new System.Drawing.Size(356, 20);
            this.txt_EmailAddress.TabIndex = 2;
            // 
            // lbl_EmailTitle
            // 
            this.lbl_EmailTitle.Location = new System.Drawing.Point(30, 72);
            this.lbl_EmailTitle.Name = "lbl_EmailTitle";
            this.lbl_EmailTitle.Size = new System.Drawing.Size(140, 18);
            this.lbl_EmailTitle.TabIndex = 3;
            this.lbl_EmailTitle.Text = "E-mail title";
            // 
            // txt_EmailTitle
            // 
            this.txt_EmailTitle.Location = new System.Drawing.Point(176, 70);
            this.txt_EmailTitle.MaxLength = 256;
            this.txt_EmailTitle.Name = "txt_EmailTitle";
            this.txt_EmailTitle.Size = new System.Drawing.Size(356, 20);
            this.txt_EmailTitle.TabIndex = 4;
            // 
            // gb_AlarmNotes
            // 
            this.gb_AlarmNotes.Controls.Add(this.lbl_AlarmNotes);
            this.gb_AlarmNotes.Location = new System.Drawing.Point(12, 110);
            this.gb_AlarmNotes.Name = "gb_AlarmNotes";
            this.gb_AlarmNotes.Size = new System.Drawing.Size(520, 80);
            this.gb_AlarmNotes.TabIndex = 5;
            this.gb_AlarmNotes.TabStop = false;
            this.gb_AlarmNotes.Text = "<Explanation>";
            // 
            // lbl_AlarmNotes
            // 
            this.lbl_AlarmNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_AlarmNotes.Name = "lbl_AlarmNotes";
            this.lbl_AlarmNotes.TabIndex = 0;
            // 
            // tp_LogonSecurity
            // 
            this.tp_LogonSecurity.Controls.Add(this.chk_AutoLogin);
            this.tp_LogonSecurity.Controls.Add(this.chk_AutoMinAfterLogin);
            this.tp_LogonSecurity.Controls.Add(this.lbl_CurrentPwd);
            this.tp_LogonSecurity.Controls.Add(this.txt_CurrentPwd);
            this.tp_LogonSecurity.Controls.Add(this.lbl_NewPwd);
            this.tp_LogonSecurity.Controls.Add(this.txt_NewPwd);
            this.tp_LogonSecurity.Controls.Add(this.lbl_VerifyPwd);
            this.tp_LogonSecurity.Controls.Add(this.txt_VerifyPwd);
            this.tp_LogonSecurity.Controls.Add(this.btn_ChangePwd);
            this.tp_LogonSecurity.Location = new System.Drawing.Point(4, 22);
            this.tp_LogonSecurity.Name = "tp_LogonSecurity";
            this.tp_LogonSecurity.Padding = new System.Windows.Forms.Padding(3);
            this.tp_LogonSecurity.Size = new System.Drawing.Size(552, 419);
            this.tp_LogonSecurity.TabIndex = 5;
            this.tp_LogonSecurity.Text = "Logon and Security";
            this.tp_LogonSecurity.UseVisualStyleBackColor = true;
            // 
            // chk_AutoLogin
            // 
            this.chk_AutoLogin.Location = new System.Drawing.Point(12, 12);
            this.chk_AutoLogin.Name = "chk_AutoLogin";
            this.chk_AutoLogin.Size = new System.Drawing.Size(520, 20);
            this.chk_AutoLogin.TabIndex = 0;
            this.chk_AutoLogin.Text = "Automatically login";
            this.chk_AutoLogin.UseVisualStyleBackColor = true;
            this.chk_AutoLogin.CheckedChanged += new System.EventHandler(this.chk_AutoLogin_CheckedChanged);
            // 
            // chk_AutoMinAfterLogin
            // 
            this.chk_AutoMinAfterLogin.Location = new System.Drawing.Point(30, 36);
            this.chk_AutoMinAfterLogin.Name = "chk_AutoMinAfterLogin";
            this.chk_AutoMinAfterLogin.Size = new System.Drawing.Size(502, 20);
            this.chk_AutoMinAfterLogin.TabIndex = 1;
            this.chk_AutoMinAfterLogin.Text = "Automatic minimise after automatically login";
            this.chk_AutoMinAfterLogin.UseVisualStyleBackColor = true;
            // 
            // lbl_CurrentPwd
            // 
            this.lbl_CurrentPwd.Location = new System.Drawing.Point(12, 78);
            this.lbl_CurrentPwd.Name = "lbl_CurrentPwd";
            this.lbl_CurrentPwd.Size = new System.Drawing.Size(160, 18);
            this.lbl_CurrentPwd.TabIndex = 2;
            this.lbl_CurrentPwd.Text = "Current Password";
            // 
            // txt_CurrentPwd
            // 
            this.txt_CurrentPwd.Location = new System.Drawing.Point(176, 76);
            this.txt_CurrentPwd.MaxLength = 16;
            this.txt_CurrentPwd.Name = "txt_CurrentPwd";
            this.txt_CurrentPwd.PasswordChar = '*';
            this.txt_CurrentPwd.Size = new System.Drawing.Size(200, 20);
            this.txt_CurrentPwd.TabIndex = 3;
            // 
            // lbl_NewPwd
            // 
            this.lbl_NewPwd.Location = new System.Drawing.Point(12, 106);
            this.lbl_NewPwd.Name = "lbl_NewPwd";
            this.lbl_NewPwd.Size = new System.Drawing.Size(160, 18);
            this.lbl_NewPwd.TabIndex = 4;
            this.lbl_NewPwd.Text = "New Password";
            // 
            // txt_NewPwd
            // 
            this.txt_NewPwd.Location = new System.Drawing.Point(176, 104);
            this.txt_NewPwd.MaxLength = 16;
            this.txt_NewPwd.Name = "txt_NewPwd";
            this.txt_NewPwd.PasswordChar = '*';
            this.txt_NewPwd.Size = new System.Drawing.Size(200, 20);
            this.txt_NewPwd.TabIndex = 5;
            // 
            // lbl_VerifyPwd
            // 
            this.lbl_VerifyPwd.Location = new System.Drawing.Point(12, 134);
            this.lbl_VerifyPwd.Name = "lbl_VerifyPwd";
            this.lbl_VerifyPwd.Size = new System.Drawing.Size(160, 18);
            this.lbl_VerifyPwd.TabIndex = 6;
            this.lbl_VerifyPwd.Text = "Verify Password";
            // 
            // txt_VerifyPwd
            // 
            this.txt_VerifyPwd.Location = new System.Drawing.Point(176, 132);
            this.txt_VerifyPwd.MaxLength = 16;
            this.txt_VerifyPwd.Name = "txt_VerifyPwd";
            this.txt_VerifyPwd.PasswordChar = '*';
            this.txt_VerifyPwd.Size = new System.Drawing.Size(200, 20);
            this.txt_VerifyPwd.TabIndex = 7;
            // 
            // btn_ChangePwd
            // 
            this.btn_ChangePwd.Location = new System.Drawing.Point(246, 164);
            this.btn_ChangePwd.Name = "btn_ChangePwd";
            this.btn_ChangePwd.Size = new System.Drawing.Size(130, 25);
            this.btn_ChangePwd.TabIndex = 8;
            this.btn_ChangePwd.Text = "Change &Password";
            this.btn_ChangePwd.UseVisualStyleBackColor = true;
            this.btn_ChangePwd.Click += new System.EventHandler(this.btn_ChangePwd_Click);
            // 
            // tp_Macro
            // 
            this.tp_Macro.Controls.Add(this.gb_CallInfoFile);
            this.tp_Macro.Controls.Add(this.gb_ILink);
            this.tp_Macro.Location = new System.Drawing.Point(4, 22);
            this.tp_Macro.Name = "tp_Macro";
            this.tp_Macro.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Macro.Size = new System.Drawing.Size(552, 419);
            this.tp_Macro.TabIndex = 6;
            this.tp_Macro.Text = "CRM Integration";
            this.tp_Macro.UseVisualStyleBackColor = true;
            // 
            // gb_CallInfoFile
            // 
            this.gb_CallInfoFile.Controls.Add(this.chk_MacroEnable);
            this.gb_CallInfoFile.Controls.Add(this.lbl_MacroFormat);
            this.gb_CallInfoFile.Controls.Add(this.cmb_MacroFormat);
            this.gb_CallInfoFile.Controls.Add(this.lbl_MacroFolder);
            this.gb_CallInfoFile.Controls.Add(this.txt_MacroPath);
            this.gb_CallInfoFile.Controls.Add(this.btn_MacroBrowse);
            this.gb_CallInfoFile.Location = new System.Drawing.Point(12, 12);
            this.gb_CallInfoFile.Name = "gb_CallInfoFile";
            this.gb_CallInfoFile.Size = new System.Drawing.Size(520, 110);
            this.gb_CallInfoFile.TabIndex = 0;
            this.gb_CallInfoFile.TabStop = false;
            this.gb_CallInfoFile.Text = "Call Information File";
            // 
            // chk_MacroEnable
            // 
            this.chk_MacroEnable.Location = new System.Drawing.Point(12, 20);
            this.chk_MacroEnable.Name = "chk_MacroEnable";
            this.chk_MacroEnable.Size = new System.Drawing.Size(496, 20);
            this.chk_MacroEnable.TabIndex = 0;
            this.chk_MacroEnable.Text = "Enable Call Information File";
            this.chk_MacroEnable.UseVisualStyleBackColor = true;
            this.chk_MacroEnable.CheckedChanged += new System.EventHandler(this.chk_MacroEnable_CheckedChanged);
            // 
            // lbl_MacroFormat
            // 
            this.lbl_MacroFormat.Location = new System.Drawing.Point(30, 50);
            this.lbl_MacroFormat.Name = "lbl_MacroFormat";
            this.lbl_MacroFormat.Size = new System.Drawing.Size(110, 18);
            this.lbl_MacroFormat.TabIndex = 1;
            this.lbl_MacroFormat.Text = "Select format:";
            // 
            // cmb_MacroFormat
            // 
            this.cmb_MacroFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_MacroFormat.Items.AddRange(new object[] {
            "CSV",
            "XML"});
            this.cmb_MacroFormat.Location = new System.Drawing.Point(146, 47);
            this.cmb_MacroFormat.Name = "cmb_MacroFormat";
            this.cmb_MacroFormat.Size = new System.Drawing.Size(80, 21);
            this.cmb_MacroFormat.TabIndex = 2;
            // 
            // lbl_MacroFolder
            // 
            this.lbl_MacroFolder.Location = new System.Drawing.Point(30, 78);
            this.lbl_MacroFolder.Name = "lbl_MacroFolder";
            this.lbl_MacroFolder.Size = new System.Drawing.Size(110, 18);
            this.lbl_MacroFolder.TabIndex = 3;
            this.lbl_MacroFolder.Text = "Select folder:";
            // 
            // txt_MacroPath
            // 
            this.txt_MacroPath.Location = new System.Drawing.Point(146, 76);
            this.txt_MacroPath.Name = "txt_MacroPath";
            this.txt_MacroPath.Size = new System.Drawing.Size(270, 20);
            this.txt_MacroPath.TabIndex = 4;
            // 
            // btn_MacroBrowse
            // 
            this.btn_MacroBrowse.Location = new System.Drawing.Point(423, 74);
            this.btn_MacroBrowse.Name = "btn_MacroBrowse";
            this.btn_MacroBrowse.Size = new System.Drawing.Size(85, 25);
            this.btn_MacroBrowse.TabIndex = 5;
            this.btn_MacroBrowse.Text = "Browse...";
            this.btn_MacroBrowse.UseVisualStyleBackColor = true;
            this.btn_MacroBrowse.Click += new System.EventHandler(this.btn_MacroBrowse_Click);
            // 
            // gb_ILink
            // 
            this.gb_ILink.Controls.Add(this.rdo_ILinkEnable);
            this.gb_ILink.Controls.Add(this.rdo_ILinkDisable);
            this.gb_ILink.Location = new System.Drawing.Point(12, 134);
            this.gb_ILink.Name = "gb_ILink";
            this.gb_ILink.Size = new System.Drawing.Size(520, 50);
            this.gb_ILink.TabIndex = 1;
            this.gb_ILink.TabStop = false;
            this.gb_ILink.Text = "Third Party CRM Integration";
            // 
            // rdo_ILinkEnable
            // 
            this.rdo_ILinkEnable.Location = new System.Drawing.Point(12, 20);
            this.rdo_ILinkEnable.Name = "rdo_ILinkEnable";
            this.rdo_ILinkEnable.Size = new System.Drawing.Size(150, 20);
            this.rdo_ILinkEnable.TabIndex = 0;
            this.rdo_ILinkEnable.Text = "Enable";
            this.rdo_ILinkEnable.UseVisualStyleBackColor = true;
            // 
            // rdo_ILinkDisable
            // 
            this.rdo_ILinkDisable.Location = new System.Drawing.Point(176, 20);
            this.rdo_ILinkDisable.Name = "rdo_ILinkDisable";
            this.rdo_ILinkDisable.Size = new System.Drawing.Size(150, 20);
            this.rdo_ILinkDisable.TabIndex = 1;
            this.rdo_ILinkDisable.Text = "Disable";
            this.rdo_ILinkDisable.UseVisualStyleBackColor = true;
            // 
            // tp_NetworkServer
            // 
            this.tp_NetworkServer.Controls.Add(this.gb_NetworkServerInfo);
            this.tp_NetworkServer.Controls.Add(this.gb_NetworkNote);
            this.tp_NetworkServer.Location = new System.Drawing.Point(4, 22);
            this.tp_NetworkServer.Name = "tp_NetworkServer";
            this.tp_NetworkServer.Padding = new System.Windows.Forms.Padding(3);
            this.tp_NetworkServer.Size = new System.Drawing.Size(552, 419);
            this.tp_NetworkServer.TabIndex = 7;
            this.tp_NetworkServer.Text = "Network Server";
            this.tp_NetworkServer.UseVisualStyleBackColor = true;
            // 
            // gb_NetworkServerInfo
            // 
            this.gb_NetworkServerInfo.Controls.Add(this.dgv_NetworkServer);
            this.gb_NetworkServerInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_NetworkServerInfo.Name = "gb_NetworkServerInfo";
            this.gb_NetworkServerInfo.TabIndex = 0;
            this.gb_NetworkServerInfo.TabStop = false;
            this.gb_NetworkServerInfo.Text = "Network Server Information";
            // 
            // dgv_NetworkServer
            // 
            this.dgv_NetworkServer.AllowUserToAddRows = false;
            this.dgv_NetworkServer.AllowUserToDeleteRows = false;
            this.dgv_NetworkServer.AllowUserToResizeRows = false;
            this.dgv_NetworkServer.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_NetworkServer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_Connect,
            this.col_PBXName,
            this.col_Status});
            this.dgv_NetworkServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_NetworkServer.MultiSelect = false;
            this.dgv_NetworkServer.Name = "dgv_NetworkServer";
            this.dgv_NetworkServer.RowHeadersVisible = false;
            this.dgv_NetworkServer.TabIndex = 0;
            // 
            // col_Connect
            // 
            this.col_Connect.HeaderText = "";
            this.col_Connect.Name = "col_Connect";
            this.col_Connect.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_Connect.Width = 40;
            // 
            // col_PBXName
            // 
            this.col_PBXName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_PBXName.HeaderText = "PBX Name";
            this.col_PBXName.Name = "col_PBXName";
            this.col_PBXName.ReadOnly = true;
            this.col_PBXName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_Status
            // 
            this.col_Status.HeaderText = "Current Status";
            this.col_Status.Name = "col_Status";
            this.col_Status.ReadOnly = true;
            this.col_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_Status.Width = 160;
            // 
            // gb_NetworkNote
            // 
            this.gb_NetworkNote.Controls.Add(this.lbl_NetworkNote);
            this.gb_NetworkNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gb_NetworkNote.Name = "gb_NetworkNote";
            this.gb_NetworkNote.Size = new System.Drawing.Size(546, 80);
            this.gb_NetworkNote.TabIndex = 1;
            this.gb_NetworkNote.TabStop = false;
            this.gb_NetworkNote.Text = "Note";
            // 
            // lbl_NetworkNote
            // 
            this.lbl_NetworkNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_NetworkNote.Name = "lbl_NetworkNote";
            this.lbl_NetworkNote.TabIndex = 0;
            // 
            // tp_MSExchange
            // 
            this.tp_MSExchange.Controls.Add(this.tblLayout_Keyword);
            this.tp_MSExchange.Location = new System.Drawing.Point(4, 22);
            this.tp_MSExchange.Name = "tp_MSExchange";
            this.tp_MSExchange.Padding = new System.Windows.Forms.Padding(3);
            this.tp_MSExchange.Size = new System.Drawing.Size(552, 419);
            this.tp_MSExchange.TabIndex = 3;
            this.tp_MSExchange.Text = "MS Exchange Integration";
            this.tp_MSExchange.UseVisualStyleBackColor = true;
            // 
            // tblLayout_Keyword
            // 
            this.tblLayout_Keyword.ColumnCount = 2;
            this.tblLayout_Keyword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Keyword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayout_Keyword.Controls.Add(this.dgv_Keyword, 0, 0);
            this.tblLayout_Keyword.Controls.Add(this.flp_KeywordButtons, 1, 0);
            this.tblLayout_Keyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_Keyword.Name = "tblLayout_Keyword";
            this.tblLayout_Keyword.RowCount = 1;
            this.tblLayout_Keyword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Keyword.TabIndex = 0;
            // 
            // dgv_Keyword
            // 
            this.dgv_Keyword.AllowUserToAddRows = false;
            this.dgv_Keyword.AllowUserToDeleteRows = false;
            this.dgv_Keyword.AllowUserToResizeRows = false;
            this.dgv_Keyword.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Keyword.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_Keyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Keyword.MultiSelect = false;
            this.dgv_Keyword.Name = "dgv_Keyword";
            this.dgv_Keyword.ReadOnly = true;
            this.dgv_Keyword.RowHeadersVisible = false;
            this.dgv_Keyword.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Keyword.TabIndex = 0;
            // 
            // flp_KeywordButtons
            // 
            this.flp_KeywordButtons.AutoSize = true;
            this.flp_KeywordButtons.Controls.Add(this.btn_KeywordNew);
            this.flp_KeywordButtons.Controls.Add(this.btn_KeywordEdit);
            this.flp_KeywordButtons.Controls.Add(this.btn_KeywordDelete);
            this.flp_KeywordButtons.Controls.Add(this.btn_KeywordMoveUp);
            this.flp_KeywordButtons.Controls.Add(this.btn_KeywordMoveDown);
            this.flp_KeywordButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flp_KeywordButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flp_KeywordButtons.Name = "flp_KeywordButtons";
            this.flp_KeywordButtons.TabIndex = 1;
            // 
            // btn_KeywordNew
            // 
            this.btn_KeywordNew.Name = "btn_KeywordNew";
            this.btn_KeywordNew.Size = new System.Drawing.Size(85, 25);
            this.btn_KeywordNew.TabIndex = 0;
            this.btn_KeywordNew.Text = "New";
            this.btn_KeywordNew.UseVisualStyleBackColor = true;
            this.btn_KeywordNew.Click += new System.EventHandler(this.btn_Keyword_Click);
            // 
            // btn_KeywordEdit
            // 
            this.btn_KeywordEdit.Name = "btn_KeywordEdit";
            this.btn_KeywordEdit.Size = new System.Drawing.Size(85, 25);
            this.btn_KeywordEdit.TabIndex = 1;
            this.btn_KeywordEdit.Text = "Edit";
            this.btn_KeywordEdit.UseVisualStyleBackColor = true;
            this.btn_KeywordEdit.Click += new System.EventHandler(this.btn_Keyword_Click);
            // 
            // btn_KeywordDelete
            // 
            this.btn_KeywordDelete.Name = "btn_KeywordDelete";
            this.btn_KeywordDelete.Size = new System.Drawing.Size(85, 25);
            this.btn_KeywordDelete.TabIndex = 2;
            this.btn_KeywordDelete.Text = "Delete";
            this.btn_KeywordDelete.UseVisualStyleBackColor = true;
            this.btn_KeywordDelete.Click += new System.EventHandler(this.btn_Keyword_Click);
            // 
            // btn_KeywordMoveUp
            // 
            this.btn_KeywordMoveUp.Name = "btn_KeywordMoveUp";
            this.btn_KeywordMoveUp.Size = new System.Drawing.Size(85, 25);
            this.btn_KeywordMoveUp.TabIndex = 3;
            this.btn_KeywordMoveUp.Text = "Move Up";
            this.btn_KeywordMoveUp.UseVisualStyleBackColor = true;
            this.btn_KeywordMoveUp.Click += new System.EventHandler(this.btn_Keyword_Click);
            // 
            // btn_KeywordMoveDown
            // 
            this.btn_KeywordMoveDown.Name = "btn_KeywordMoveDown";
            this.btn_KeywordMoveDown.Size = new System.Drawing.Size(85, 25);
            this.btn_KeywordMoveDown.TabIndex = 4;
            this.btn_KeywordMoveDown.Text = "Move Down";
            this.btn_KeywordMoveDown.UseVisualStyleBackColor = true;
            this.btn_KeywordMoveDown.Click += new System.EventHandler(this.btn_Keyword_Click);
            // 
            // tp_Display
            // 
            this.tp_Display.Controls.Add(this.gb_Language);
            this.tp_Display.Controls.Add(this.gb_MinimiseTo);
            this.tp_Display.Controls.Add(this.gb_CallPopup);
            this.tp_Display.Controls.Add(this.gb_CallCtrlPopup);
            this.tp_Display.Controls.Add(this.gb_OutlookPopup);
            this.tp_Display.Controls.Add(this.gb_SearchFormat);
            this.tp_Display.Controls.Add(this.gb_CallControlFormat);
            this.tp_Display.Name = "tp_Display";
            this.tp_Display.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Display.TabIndex = 4;
            this.tp_Display.Text = "Display";
            this.tp_Display.UseVisualStyleBackColor = true;
            // 
            // gb_Language
            // 
            this.gb_Language.Controls.Add(this.rdo_PreLanguage);
            this.gb_Language.Controls.Add(this.cmb_Language);
            this.gb_Language.Controls.Add(this.rdo_AddLanguage);
            this.gb_Language.Controls.Add(this.txt_AddLanguage);
            this.gb_Language.Controls.Add(this.btn_LanguageBrowse);
            this.gb_Language.Location = new System.Drawing.Point(6, 6);
            this.gb_Language.Name = "gb_Language";
            this.gb_Language.Size = new System.Drawing.Size(540, 82);
            this.gb_Language.TabIndex = 0;
            this.gb_Language.TabStop = false;
            this.gb_Language.Text = "Language";
            // 
            // rdo_PreLanguage
            // 
            this.rdo_PreLanguage.AutoSize = true;
            this.rdo_PreLanguage.Location = new System.Drawing.Point(12, 21);
            this.rdo_PreLanguage.Name = "rdo_PreLanguage";
            this.rdo_PreLanguage.TabIndex = 0;
            this.rdo_PreLanguage.TabStop = true;
            this.rdo_PreLanguage.Text = "Pre-installed language";
            this.rdo_PreLanguage.UseVisualStyleBackColor = true;
            this.rdo_PreLanguage.CheckedChanged += new System.EventHandler(this.rdo_Language_CheckedChanged);
            // 
            // cmb_Language
            // 
            this.cmb_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Language.FormattingEnabled = true;
            this.cmb_Language.Location = new System.Drawing.Point(190, 19);
            this.cmb_Language.Name = "cmb_Language";
            this.cmb_Language.Size = new System.Drawing.Size(200, 21);
            this.cmb_Language.TabIndex = 1;
            // 
            // rdo_AddLanguage
            // 
            this.rdo_AddLanguage.AutoSize = true;
            this.rdo_AddLanguage.Location = new System.Drawing.Point(12, 52);
            this.rdo_AddLanguage.Name = "rdo_AddLanguage";
            this.rdo_AddLanguage.TabIndex = 2;
            this.rdo_AddLanguage.TabStop = true;
            this.rdo_AddLanguage.Text = "Additional language";
            this.rdo_AddLanguage.UseVisualStyleBackColor = true;
            this.rdo_AddLanguage.CheckedChanged += new System.EventHandler(this.rdo_Language_CheckedChanged);
            // 
            // txt_AddLanguage
            // 
            this.txt_AddLanguage.Location = new System.Drawing.Point(190, 50);
            this.txt_AddLanguage.Name = "txt_AddLanguage";
            this.txt_AddLanguage.Size = new System.Drawing.Size(250, 20);
            this.txt_AddLanguage.TabIndex = 3;
            // 
            // btn_LanguageBrowse
            // 
            this.btn_LanguageBrowse.Location = new System.Drawing.Point(446, 47);
            this.btn_LanguageBrowse.Name = "btn_LanguageBrowse";
            this.btn_LanguageBrowse.Size = new System.Drawing.Size(85, 25);
            this.btn_LanguageBrowse.TabIndex = 4;
            this.btn_LanguageBrowse.Text = "Browse";
            this.btn_LanguageBrowse.UseVisualStyleBackColor = true;
            this.btn_LanguageBrowse.Click += new System.EventHandler(this.btn_LanguageBrowse_Click);
            // 
            // gb_MinimiseTo
            // 
            this.gb_MinimiseTo.Controls.Add(this.rdo_MinTaskbar);
            this.gb_MinimiseTo.Controls.Add(this.rdo_MinSysTray);
            this.gb_MinimiseTo.Location = new System.Drawing.Point(6, 94);
            this.gb_MinimiseTo.Name = "gb_MinimiseTo";
            this.gb_MinimiseTo.Size = new System.Drawing.Size(267, 48);
            this.gb_MinimiseTo.TabIndex = 1;
            this.gb_MinimiseTo.TabStop = false;
            this.gb_MinimiseTo.Text = "Minimise application to";
            // 
            // rdo_MinTaskbar
            // 
            this.rdo_MinTaskbar.AutoSize = true;
            this.rdo_MinTaskbar.Location = new System.Drawing.Point(12, 20);
            this.rdo_MinTaskbar.Name = "rdo_MinTaskbar";
            this.rdo_MinTaskbar.TabIndex = 0;
            this.rdo_MinTaskbar.TabStop = true;
            this.rdo_MinTaskbar.Text = "Taskbar";
            this.rdo_MinTaskbar.UseVisualStyleBackColor = true;
            // 
            // rdo_MinSysTray
            // 
            this.rdo_MinSysTray.AutoSize = true;
            this.rdo_MinSysTray.Location = new System.Drawing.Point(135, 20);
            this.rdo_MinSysTray.Name = "rdo_MinSysTray";
            this.rdo_MinSysTray.TabIndex = 1;
            this.rdo_MinSysTray.TabStop = true;
            this.rdo_MinSysTray.Text = "System tray";
            this.rdo_MinSysTray.UseVisualStyleBackColor = true;
            // 
            // gb_CallPopup
            // 
            this.gb_CallPopup.Controls.Add(this.rdo_CallPopupEnable);
            this.gb_CallPopup.Controls.Add(this.rdo_CallPopupDisable);
            this.gb_CallPopup.Location = new System.Drawing.Point(279, 94);
            this.gb_CallPopup.Name = "gb_CallPopup";
            this.gb_CallPopup.Size = new System.Drawing.Size(267, 48);
            this.gb_CallPopup.TabIndex = 2;
            this.gb_CallPopup.TabStop = false;
            this.gb_CallPopup.Text = "Incoming call pop-up for CA";
            // 
            // rdo_CallPopupEnable
            // 
            this.rdo_CallPopupEnable.AutoSize = true;
            this.rdo_CallPopupEnable.Location = new System.Drawing.Point(12, 20);
            this.rdo_CallPopupEnable.Name = "rdo_CallPopupEnable";
            this.rdo_CallPopupEnable.TabIndex = 0;
            this.rdo_CallPopupEnable.TabStop = true;
            this.rdo_CallPopupEnable.Text = "Enable";
            this.rdo_CallPopupEnable.UseVisualStyleBackColor = true;
            // 
            // rdo_CallPopupDisable
            // 
            this.rdo_CallPopupDisable.AutoSize = true;
            this.rdo_CallPopupDisable.Location = new System.Drawing.Point(135, 20);
            this.rdo_CallPopupDisable.Name = "rdo_CallPopupDisable";
            this.rdo_CallPopupDisable.TabIndex = 1;
            this.rdo_CallPopupDisable.TabStop = true;
            this.rdo_CallPopupDisable.Text = "Disable";
            this.rdo_CallPopupDisable.UseVisualStyleBackColor = true;
            // 
            // gb_CallCtrlPopup
            // 
            this.gb_CallCtrlPopup.Controls.Add(this.rdo_CallCtrlPopupEnable);
            this.gb_CallCtrlPopup.Controls.Add(this.rdo_CallCtrlPopupDisable);
            this.gb_CallCtrlPopup.Location = new System.Drawing.Point(6, 148);
            this.gb_CallCtrlPopup.Name = "gb_CallCtrlPopup";
            this.gb_CallCtrlPopup.Size = new System.Drawing.Size(267, 48);
            this.gb_CallCtrlPopup.TabIndex = 3;
            this.gb_CallCtrlPopup.TabStop = false;
            this.gb_CallCtrlPopup.Text = "Call Control Window pop-up for CA";
            // 
            // rdo_CallCtrlPopupEnable
            // 
            this.rdo_CallCtrlPopupEnable.AutoSize = true;
            this.rdo_CallCtrlPopupEnable.Location = new System.Drawing.Point(12, 20);
            this.rdo_CallCtrlPopupEnable.Name = "rdo_CallCtrlPopupEnable";
            this.rdo_CallCtrlPopupEnable.TabIndex = 0;
            this.rdo_CallCtrlPopupEnable.TabStop = true;
            this.rdo_CallCtrlPopupEnable.Text = "Enable";
            this.rdo_CallCtrlPopupEnable.UseVisualStyleBackColor = true;
            // 
            // rdo_CallCtrlPopupDisable
            // 
            this.rdo_CallCtrlPopupDisable.AutoSize = true;
            this.rdo_CallCtrlPopupDisable.Location = new System.Drawing.Point(135, 20);
            this.rdo_CallCtrlPopupDisable.Name = "rdo_CallCtrlPopupDisable";
            this.rdo_CallCtrlPopupDisable.TabIndex = 1;
            this.rdo_CallCtrlPopupDisable.TabStop = true;
            this.rdo_CallCtrlPopupDisable.Text = "Disable";
            this.rdo_CallCtrlPopupDisable.UseVisualStyleBackColor = true;
            // 
            // gb_OutlookPopup
            // 
            this.gb_OutlookPopup.Controls.Add(this.rdo_OutlookPopupEnable);
            this.gb_OutlookPopup.Controls.Add(this.rdo_OutlookPopupDisable);
            this.gb_OutlookPopup.Location = new System.Drawing.Point(279, 148);
            this.gb_OutlookPopup.Name = "gb_OutlookPopup";
            this.gb_OutlookPopup.Size = new System.Drawing.Size(267, 48);
            this.gb_OutlookPopup.TabIndex = 4;
            this.gb_OutlookPopup.TabStop = false;
            this.gb_OutlookPopup.Text = "Incoming call pop-up for Microsoft Outlook";
            // 
            // rdo_OutlookPopupEnable
            // 
            this.rdo_OutlookPopupEnable.AutoSize = true;
            this.rdo_OutlookPopupEnable.Location = new System.Drawing.Point(12, 20);
            this.rdo_OutlookPopupEnable.Name = "rdo_OutlookPopupEnable";
            this.rdo_OutlookPopupEnable.TabIndex = 0;
            this.rdo_OutlookPopupEnable.TabStop = true;
            this.rdo_OutlookPopupEnable.Text = "Enable";
            this.rdo_OutlookPopupEnable.UseVisualStyleBackColor = true;
            // 
            // rdo_OutlookPopupDisable
            // 
            this.rdo_OutlookPopupDisable.AutoSize = true;
            this.rdo_OutlookPopupDisable.Location = new System.Drawing.Point(135, 20);
            this.rdo_OutlookPopupDisable.Name = "rdo_OutlookPopupDisable";
            this.rdo_OutlookPopupDisable.TabIndex = 1;
            this.rdo_OutlookPopupDisable.TabStop = true;
            this.rdo_OutlookPopupDisable.Text = "Disable";
            this.rdo_OutlookPopupDisable.UseVisualStyleBackColor = true;
            // 
            // gb_SearchFormat
            // 
            this.gb_SearchFormat.Controls.Add(this.rdo_SearchDialCombined);
            this.gb_SearchFormat.Controls.Add(this.rdo_SearchDialSeparate);
            this.gb_SearchFormat.Location = new System.Drawing.Point(6, 202);
            this.gb_SearchFormat.Name = "gb_SearchFormat";
            this.gb_SearchFormat.Size = new System.Drawing.Size(267, 48);
            this.gb_SearchFormat.TabIndex = 5;
            this.gb_SearchFormat.TabStop = false;
            this.gb_SearchFormat.Text = "Combine Search and Dial";
            // 
            // rdo_SearchDialCombined
            // 
            this.rdo_SearchDialCombined.AutoSize = true;
            this.rdo_SearchDialCombined.Location = new System.Drawing.Point(12, 20);
            this.rdo_SearchDialCombined.Name = "rdo_SearchDialCombined";
            this.rdo_SearchDialCombined.TabIndex = 0;
            this.rdo_SearchDialCombined.TabStop = true;
            this.rdo_SearchDialCombined.Text = "Enable";
            this.rdo_SearchDialCombined.UseVisualStyleBackColor = true;
            // 
            // rdo_SearchDialSeparate
            // 
            this.rdo_SearchDialSeparate.AutoSize = true;
            this.rdo_SearchDialSeparate.Location = new System.Drawing.Point(135, 20);
            this.rdo_SearchDialSeparate.Name = "rdo_SearchDialSeparate";
            this.rdo_SearchDialSeparate.TabIndex = 1;
            this.rdo_SearchDialSeparate.TabStop = true;
            this.rdo_SearchDialSeparate.Text = "Disable";
            this.rdo_SearchDialSeparate.UseVisualStyleBackColor = true;
            // 
            // gb_CallControlFormat
            // 
            this.gb_CallControlFormat.Controls.Add(this.rdo_CallControlList);
            this.gb_CallControlFormat.Controls.Add(this.rdo_CallControlIcon);
            this.gb_CallControlFormat.Location = new System.Drawing.Point(279, 202);
            this.gb_CallControlFormat.Name = "gb_CallControlFormat";
            this.gb_CallControlFormat.Size = new System.Drawing.Size(267, 48);
            this.gb_CallControlFormat.TabIndex = 6;
            this.gb_CallControlFormat.TabStop = false;
            this.gb_CallControlFormat.Text = "Call Control Display Mode";
            // 
            // rdo_CallControlList
            // 
            this.rdo_CallControlList.AutoSize = true;
            this.rdo_CallControlList.Location = new System.Drawing.Point(12, 20);
            this.rdo_CallControlList.Name = "rdo_CallControlList";
            this.rdo_CallControlList.TabIndex = 0;
            this.rdo_CallControlList.TabStop = true;
            this.rdo_CallControlList.Text = "List";
            this.rdo_CallControlList.UseVisualStyleBackColor = true;
            // 
            // rdo_CallControlIcon
            // 
            this.rdo_CallControlIcon.AutoSize = true;
            this.rdo_CallControlIcon.Location = new System.Drawing.Point(135, 20);
            this.rdo_CallControlIcon.Name = "rdo_CallControlIcon";
            this.rdo_CallControlIcon.TabIndex = 1;
            this.rdo_CallControlIcon.TabStop = true;
            this.rdo_CallControlIcon.Text = "Icon";
            this.rdo_CallControlIcon.UseVisualStyleBackColor = true;
            // 
            // tp_Preference
            // 
            this.tp_Preference.Controls.Add(this.flp_Preference);
            this.tp_Preference.Name = "tp_Preference";
            this.tp_Preference.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Preference.TabIndex = 5;
            this.tp_Preference.Text = "Preferences";
            this.tp_Preference.UseVisualStyleBackColor = true;
            // 
            // flp_Preference
            // 
            this.flp_Preference.Controls.Add(this.chk_AutoTransfer);
            this.flp_Preference.Controls.Add(this.chk_UnscreenedTransfer);
            this.flp_Preference.Controls.Add(this.chk_SaveICDHistory);
            this.flp_Preference.Controls.Add(this.chk_ContactNameAutoUpdate);
            this.flp_Preference.Controls.Add(this.chk_RemoveFirstDigit);
            this.flp_Preference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flp_Preference.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flp_Preference.Name = "flp_Preference";
            this.flp_Preference.Padding = new System.Windows.Forms.Padding(6);
            this.flp_Preference.TabIndex = 0;
            this.flp_Preference.WrapContents = false;
            // 
            // chk_AutoTransfer
            // 
            this.chk_AutoTransfer.AutoSize = true;
            this.chk_AutoTransfer.Name = "chk_AutoTransfer";
            this.chk_AutoTransfer.TabIndex = 0;
            this.chk_AutoTransfer.Text = "Transfer automatically when new call is made during talking";
            this.chk_AutoTransfer.UseVisualStyleBackColor = true;
            // 
            // chk_UnscreenedTransfer
            // 
            this.chk_UnscreenedTransfer.AutoSize = true;
            this.chk_UnscreenedTransfer.Name = "chk_UnscreenedTransfer";
            this.chk_UnscreenedTransfer.TabIndex = 1;
            this.chk_UnscreenedTransfer.Text = "Automatic unscreened transfer";
            this.chk_UnscreenedTransfer.UseVisualStyleBackColor = true;
            // 
            // chk_SaveICDHistory
            // 
            this.chk_SaveICDHistory.AutoSize = true;
            this.chk_SaveICDHistory.Name = "chk_SaveICDHistory";
            this.chk_SaveICDHistory.TabIndex = 2;
            this.chk_SaveICDHistory.Text = "Save ICD group incoming call to history";
            this.chk_SaveICDHistory.UseVisualStyleBackColor = true;
            // 
            // chk_ContactNameAutoUpdate
            // 
            this.chk_ContactNameAutoUpdate.AutoSize = true;
            this.chk_ContactNameAutoUpdate.Name = "chk_ContactNameAutoUpdate";
            this.chk_ContactNameAutoUpdate.TabIndex = 3;
            this.chk_ContactNameAutoUpdate.Text = "Automatic contact name update for Hotel";
            this.chk_ContactNameAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // chk_RemoveFirstDigit
            // 
            this.chk_RemoveFirstDigit.AutoSize = true;
            this.chk_RemoveFirstDigit.Name = "chk_RemoveFirstDigit";
            this.chk_RemoveFirstDigit.TabIndex = 4;
            this.chk_RemoveFirstDigit.Text = "Remove the first \"1\" when caller ID is 11 digits";
            this.chk_RemoveFirstDigit.UseVisualStyleBackColor = true;
            // 
            // tp_Sounds
            // 
            this.tp_Sounds.Controls.Add(this.chk_SoundOutside);
            this.tp_Sounds.Controls.Add(this.txt_SoundOutside);
            this.tp_Sounds.Controls.Add(this.btn_SoundOutsideBrowse);
            this.tp_Sounds.Controls.Add(this.btn_SoundOutsidePlay);
            this.tp_Sounds.Controls.Add(this.chk_SoundIntercom);
            this.tp_Sounds.Controls.Add(this.txt_SoundIntercom);
            this.tp_Sounds.Controls.Add(this.btn_SoundIntercomBrowse);
            this.tp_Sounds.Controls.Add(this.btn_SoundIntercomPlay);
            this.tp_Sounds.Controls.Add(this.chk_SoundDoorphone);
            this.tp_Sounds.Controls.Add(this.txt_SoundDoorphone);
            this.tp_Sounds.Controls.Add(this.btn_SoundDoorphoneBrowse);
            this.tp_Sounds.Controls.Add(this.btn_SoundDoorphonePlay);
            this.tp_Sounds.Controls.Add(this.chk_SoundSensor);
            this.tp_Sounds.Controls.Add(this.txt_SoundSensor);
            this.tp_Sounds.Controls.Add(this.btn_SoundSensorBrowse);
            this.tp_Sounds.Controls.Add(this.btn_SoundSensorPlay);
            this.tp_Sounds.Name = "tp_Sounds";
            this.tp_Sounds.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Sounds.TabIndex = 6;
            this.tp_Sounds.Text = "Sounds";
            this.tp_Sounds.UseVisualStyleBackColor = true;
            // 
            // chk_SoundOutside
            // 
            this.chk_SoundOutside.Location = new System.Drawing.Point(12, 18);
            this.chk_SoundOutside.Name = "chk_SoundOutside";
            this.chk_SoundOutside.Size = new System.Drawing.Size(110, 20);
            this.chk_SoundOutside.TabIndex = 0;
            this.chk_SoundOutside.Text = "Outside";
            this.chk_SoundOutside.UseVisualStyleBackColor = true;
            // 
            // txt_SoundOutside
            // 
            this.txt_SoundOutside.Location = new System.Drawing.Point(125, 18);
            this.txt_SoundOutside.Name = "txt_SoundOutside";
            this.txt_SoundOutside.Size = new System.Drawing.Size(290, 20);
            this.txt_SoundOutside.TabIndex = 1;
            // 
            // btn_SoundOutsideBrowse
            // 
            this.btn_SoundOutsideBrowse.Location = new System.Drawing.Point(421, 15);
            this.btn_SoundOutsideBrowse.Name = "btn_SoundOutsideBrowse";
            this.btn_SoundOutsideBrowse.Size = new System.Drawing.Size(80, 25);
            this.btn_SoundOutsideBrowse.TabIndex = 2;
            this.btn_SoundOutsideBrowse.Text = "Browse";
            this.btn_SoundOutsideBrowse.UseVisualStyleBackColor = true;
            this.btn_SoundOutsideBrowse.Click += new System.EventHandler(this.btn_SoundBrowse_Click);
            // 
            // btn_SoundOutsidePlay
            // 
            this.btn_SoundOutsidePlay.Image = global::CA.Properties.Resources.img_PlaySound;
            this.btn_SoundOutsidePlay.Location = new System.Drawing.Point(507, 15);
            this.btn_SoundOutsidePlay.Name = "btn_SoundOutsidePlay";
            this.btn_SoundOutsidePlay.Size = new System.Drawing.Size(32, 25);
            this.btn_SoundOutsidePlay.TabIndex = 3;
            this.btn_SoundOutsidePlay.UseVisualStyleBackColor = true;
            this.btn_SoundOutsidePlay.Click += new System.EventHandler(this.btn_SoundPlay_Click);
            // 
            // chk_SoundIntercom
            // 
            this.chk_SoundIntercom.Location = new System.Drawing.Point(12, 52);
            this.chk_SoundIntercom.Name = "chk_SoundIntercom";
            this.chk_SoundIntercom.Size = new System.Drawing.Size(110, 20);
            this.chk_SoundIntercom.TabIndex = 4;
            this.chk_SoundIntercom.Text = "Intercom";
            this.chk_SoundIntercom.UseVisualStyleBackColor = true;
            // 
            // txt_SoundIntercom
            // 
            this.txt_SoundIntercom.Location = new System.Drawing.Point(125, 52);
            this.txt_SoundIntercom.Name = "txt_SoundIntercom";
            this.txt_SoundIntercom.Size = new System.Drawing.Size(290, 20);
            this.txt_SoundIntercom.TabIndex = 5;
            // 
            // btn_SoundIntercomBrowse
            // 
            this.btn_SoundIntercomBrowse.Location = new System.Drawing.Point(421, 49);
            this.btn_SoundIntercomBrowse.Name = "btn_SoundIntercomBrowse";
            this.btn_SoundIntercomBrowse.Size = new System.Drawing.Size(80, 25);
            this.btn_SoundIntercomBrowse.TabIndex = 6;
            this.btn_SoundIntercomBrowse.Text = "Browse";
            this.btn_SoundIntercomBrowse.UseVisualStyleBackColor = true;
            this.btn_SoundIntercomBrowse.Click += new System.EventHandler(this.btn_SoundBrowse_Click);
            // 
            // btn_SoundIntercomPlay
            // 
            this.btn_SoundIntercomPlay.Image = global::CA.Properties.Resources.img_PlaySound;
            this.btn_SoundIntercomPlay.Location = new System.Drawing.Point(507, 49);
            this.btn_SoundIntercomPlay.Name = "btn_SoundIntercomPlay";
            this.btn_SoundIntercomPlay.Size = new System.Drawing.Size(32, 25);
            this.btn_SoundIntercomPlay.TabIndex = 7;
            this.btn_SoundIntercomPlay.UseVisualStyleBackColor = true;
            this.btn_SoundIntercomPlay.Click += new System.EventHandler(this.btn_SoundPlay_Click);
            // 
            // chk_SoundDoorphone
            // 
            this.chk_SoundDoorphone.Location = new System.Drawing.Point(12, 86);
            this.chk_SoundDoorphone.Name = "chk_SoundDoorphone";
            this.chk_SoundDoorphone.Size = new System.Drawing.Size(110, 20);
            this.chk_SoundDoorphone.TabIndex = 8;
            this.chk_SoundDoorphone.Text = "Doorphone";
            this.chk_SoundDoorphone.UseVisualStyleBackColor = true;
            // 
            // txt_SoundDoorphone
            // 
            this.txt_SoundDoorphone.Location = new System.Drawing.Point(125, 86);
            this.txt_SoundDoorphone.Name = "txt_SoundDoorphone";
            this.txt_SoundDoorphone.Size = new System.Drawing.Size(290, 20);
            this.txt_SoundDoorphone.TabIndex = 9;
            // 
            // btn_SoundDoorphoneBrowse
            // 
            this.btn_SoundDoorphoneBrowse.Location = new System.Drawing.Point(421, 83);
            this.btn_SoundDoorphoneBrowse.Name = "btn_SoundDoorphoneBrowse";
            this.btn_SoundDoorphoneBrowse.Size = new System.Drawing.Size(80, 25);
            this.btn_SoundDoorphoneBrowse.TabIndex = 10;
            this.btn_SoundDoorphoneBrowse.Text = "Browse";
            this.btn_SoundDoorphoneBrowse.UseVisualStyleBackColor = true;
            this.btn_SoundDoorphoneBrowse.Click += new System.EventHandler(this.btn_SoundBrowse_Click);
            // 
            // btn_SoundDoorphonePlay
            // 
            this.btn_SoundDoorphonePlay.Image = global::CA.Properties.Resources.img_PlaySound;
            this.btn_SoundDoorphonePlay.Location = new System.Drawing.Point(507, 83);
            this.btn_SoundDoorphonePlay.Name = "btn_SoundDoorphonePlay";
            this.btn_SoundDoorphonePlay.Size = new System.Drawing.Size(32, 25);
            this.btn_SoundDoorphonePlay.TabIndex = 11;
            this.btn_SoundDoorphonePlay.UseVisualStyleBackColor = true;
            this.btn_SoundDoorphonePlay.Click += new System.EventHandler(this.btn_SoundPlay_Click);
            // 
            // chk_SoundSensor
            // 
            this.chk_SoundSensor.Location = new System.Drawing.Point(12, 120);
            this.chk_SoundSensor.Name = "chk_SoundSensor";
            this.chk_SoundSensor.Size = new System.Drawing.Size(110, 20);
            this.chk_SoundSensor.TabIndex = 12;
            this.chk_SoundSensor.Text = "Sensor";
            this.chk_SoundSensor.UseVisualStyleBackColor = true;
            // 
            // txt_SoundSensor
            // 
            this.txt_SoundSensor.Location = new System.Drawing.Point(125, 120);
            this.txt_SoundSensor.Name = "txt_SoundSensor";
            this.txt_SoundSensor.Size = new System.Drawing.Size(290, 20);
            this.txt_SoundSensor.TabIndex = 13;
            // 
            // btn_SoundSensorBrowse
            // 
            this.btn_SoundSensorBrowse.Location = new System.Drawing.Point(421, 117);
            this.btn_SoundSensorBrowse.Name = "btn_SoundSensorBrowse";
            this.btn_SoundSensorBrowse.Size = new System.Drawing.Size(80, 25);
            this.btn_SoundSensorBrowse.TabIndex = 14;
            this.btn_SoundSensorBrowse.Text = "Browse";
            this.btn_SoundSensorBrowse.UseVisualStyleBackColor = true;
            this.btn_SoundSensorBrowse.Click += new System.EventHandler(this.btn_SoundBrowse_Click);
            // 
            // btn_SoundSensorPlay
            // 
            this.btn_SoundSensorPlay.Image = global::CA.Properties.Resources.img_PlaySound;
            this.btn_SoundSensorPlay.Location = new System.Drawing.Point(507, 117);
            this.btn_SoundSensorPlay.Name = "btn_SoundSensorPlay";
            this.btn_SoundSensorPlay.Size = new System.Drawing.Size(32, 25);
            this.btn_SoundSensorPlay.TabIndex = 15;
            this.btn_SoundSensorPlay.UseVisualStyleBackColor = true;
            this.btn_SoundSensorPlay.Click += new System.EventHandler(this.btn_SoundPlay_Click);
            // 
            // lbl_VoiceMail
            // 
            this.lbl_VoiceMail.AutoSize = true;
            this.lbl_VoiceMail.Location = new System.Drawing.Point(9, 162);
            this.lbl_VoiceMail.Name = "lbl_VoiceMail";
            this.lbl_VoiceMail.TabIndex = 1;
            this.lbl_VoiceMail.Text = "Voice Mail:";
            // 
            // cmb_VoiceMail
            // 
            this.cmb_VoiceMail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cmb_VoiceMail.FormattingEnabled = true;
            this.cmb_VoiceMail.Location = new System.Drawing.Point(120, 159);
            this.cmb_VoiceMail.Name = "cmb_VoiceMail";
            this.cmb_VoiceMail.Size = new System.Drawing.Size(250, 21);
            this.cmb_VoiceMail.TabIndex = 2;
            this.cmb_VoiceMail.TextChanged += new System.EventHandler(this.cmb_VoiceMail_TextChanged);
            // 
            // gb_TVATVM
            // 
            this.gb_TVATVM.Controls.Add(this.chk_AutoRecordVM);
            this.gb_TVATVM.Controls.Add(this.chk_UseVMA);
            this.gb_TVATVM.Location = new System.Drawing.Point(3, 188);
            this.gb_TVATVM.Name = "gb_TVATVM";
            this.gb_TVATVM.Size = new System.Drawing.Size(546, 66);
            this.gb_TVATVM.TabIndex = 3;
            this.gb_TVATVM.TabStop = false;
            this.gb_TVATVM.Text = "TVA/TVM";
            // 
            // chk_AutoRecordVM
            // 
            this.chk_AutoRecordVM.AutoSize = true;
            this.chk_AutoRecordVM.Location = new System.Drawing.Point(12, 19);
            this.chk_AutoRecordVM.Name = "chk_AutoRecordVM";
            this.chk_AutoRecordVM.TabIndex = 0;
            this.chk_AutoRecordVM.Text = "Record to VM automatically";
            this.chk_AutoRecordVM.UseVisualStyleBackColor = true;
            // 
            // chk_UseVMA
            // 
            this.chk_UseVMA.AutoSize = true;
            this.chk_UseVMA.Location = new System.Drawing.Point(12, 41);
            this.chk_UseVMA.Name = "chk_UseVMA";
            this.chk_UseVMA.TabIndex = 1;
            this.chk_UseVMA.Text = "Use Voice Mail Assistant";
            this.chk_UseVMA.UseVisualStyleBackColor = true;
            // 
            // gb_UM
            // 
            this.gb_UM.Controls.Add(this.lbl_UMIPAddress);
            this.gb_UM.Controls.Add(this.txt_UMIPAddress);
            this.gb_UM.Controls.Add(this.lbl_UMMailbox);
            this.gb_UM.Controls.Add(this.txt_UMMailbox);
            this.gb_UM.Controls.Add(this.lbl_UMPassword);
            this.gb_UM.Controls.Add(this.txt_UMPassword);
            this.gb_UM.Controls.Add(this.lbl_UMWebMCURL);
            this.gb_UM.Controls.Add(this.txt_UMWebMCURL);
            this.gb_UM.Controls.Add(this.lbl_UMTimer);
            this.gb_UM.Controls.Add(this.cmb_UMTimer);
            this.gb_UM.Location = new System.Drawing.Point(3, 258);
            this.gb_UM.Name = "gb_UM";
            this.gb_UM.Size = new System.Drawing.Size(546, 134);
            this.gb_UM.TabIndex = 4;
            this.gb_UM.TabStop = false;
            this.gb_UM.Text = "UM";
            // 
            // lbl_UMIPAddress
            // 
            this.lbl_UMIPAddress.AutoSize = true;
            this.lbl_UMIPAddress.Location = new System.Drawing.Point(9, 22);
            this.lbl_UMIPAddress.Name = "lbl_UMIPAddress";
            this.lbl_UMIPAddress.TabIndex = 0;
            this.lbl_UMIPAddress.Text = "IP Address";
            // 
            // txt_UMIPAddress
            // 
            this.txt_UMIPAddress.Location = new System.Drawing.Point(117, 19);
            this.txt_UMIPAddress.Name = "txt_UMIPAddress";
            this.txt_UMIPAddress.Size = new System.Drawing.Size(150, 20);
            this.txt_UMIPAddress.TabIndex = 1;
            // 
            // lbl_UMMailbox
            // 
            this.lbl_UMMailbox.AutoSize = true;
            this.lbl_UMMailbox.Location = new System.Drawing.Point(282, 22);
            this.lbl_UMMailbox.Name = "lbl_UMMailbox";
            this.lbl_UMMailbox.TabIndex = 2;
            this.lbl_UMMailbox.Text = "Mailbox";
            // 
            // txt_UMMailbox
            // 
            this.txt_UMMailbox.Location = new System.Drawing.Point(380, 19);
            this.txt_UMMailbox.Name = "txt_UMMailbox";
            this.txt_UMMailbox.Size = new System.Drawing.Size(150, 20);
            this.txt_UMMailbox.TabIndex = 3;
            // 
            // lbl_UMPassword
            // 
            this.lbl_UMPassword.AutoSize = true;
            this.lbl_UMPassword.Location = new System.Drawing.Point(9, 48);
            this.lbl_UMPassword.Name = "lbl_UMPassword";
            this.lbl_UMPassword.TabIndex = 4;
            this.lbl_UMPassword.Text = "Password";
            // 
            // txt_UMPassword
            // 
            this.txt_UMPassword.Location = new System.Drawing.Point(117, 45);
            this.txt_UMPassword.PasswordChar = '*';
            this.txt_UMPassword.Name = "txt_UMPassword";
            this.txt_UMPassword.Size = new System.Drawing.Size(150, 20);
            this.txt_UMPassword.TabIndex = 5;
            // 
            // lbl_UMWebMCURL
            // 
            this.lbl_UMWebMCURL.AutoSize = true;
            this.lbl_UMWebMCURL.Location = new System.Drawing.Point(9, 74);
            this.lbl_UMWebMCURL.Name = "lbl_UMWebMCURL";
            this.lbl_UMWebMCURL.TabIndex = 6;
            this.lbl_UMWebMCURL.Text = "WebMC URL";
            // 
            // txt_UMWebMCURL
            // 
            this.txt_UMWebMCURL.Location = new System.Drawing.Point(117, 71);
            this.txt_UMWebMCURL.Name = "txt_UMWebMCURL";
            this.txt_UMWebMCURL.Size = new System.Drawing.Size(413, 20);
            this.txt_UMWebMCURL.TabIndex = 7;
            // 
            // lbl_UMTimer
            // 
            this.lbl_UMTimer.AutoSize = true;
            this.lbl_UMTimer.Location = new System.Drawing.Point(9, 102);
            this.lbl_UMTimer.Name = "lbl_UMTimer";
            this.lbl_UMTimer.TabIndex = 8;
            this.lbl_UMTimer.Text = "Automatically close playback window by Timer";
            // 
            // cmb_UMTimer
            // 
            this.cmb_UMTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_UMTimer.FormattingEnabled = true;
            this.cmb_UMTimer.Location = new System.Drawing.Point(380, 99);
            this.cmb_UMTimer.Name = "cmb_UMTimer";
            this.cmb_UMTimer.Size = new System.Drawing.Size(150, 21);
            this.cmb_UMTimer.TabIndex = 9;
            // 
            // tp_DialModification
            // 
            this.tp_DialModification.Controls.Add(this.lbl_PhoneNumModification);
            this.tp_DialModification.Controls.Add(this.lbl_MinExtDigit);
            this.tp_DialModification.Controls.Add(this.nud_MinExtDigit);
            this.tp_DialModification.Controls.Add(this.chk_RemoveZero);
            this.tp_DialModification.Controls.Add(this.dgv_DialModification);
            this.tp_DialModification.Controls.Add(this.btn_DMDelete);
            this.tp_DialModification.Controls.Add(this.lbl_Other);
            this.tp_DialModification.Controls.Add(this.txt_Other);
            this.tp_DialModification.Controls.Add(this.gb_DMNotes);
            this.tp_DialModification.Name = "tp_DialModification";
            this.tp_DialModification.Padding = new System.Windows.Forms.Padding(3);
            this.tp_DialModification.TabIndex = 7;
            this.tp_DialModification.Text = "Dial Modification";
            this.tp_DialModification.UseVisualStyleBackColor = true;
            // 
            // lbl_PhoneNumModification
            // 
            this.lbl_PhoneNumModification.AutoSize = true;
            this.lbl_PhoneNumModification.Location = new System.Drawing.Point(9, 9);
            this.lbl_PhoneNumModification.Name = "lbl_PhoneNumModification";
            this.lbl_PhoneNumModification.TabIndex = 0;
            this.lbl_PhoneNumModification.Text = "Telephone Number Modification";
            // 
            // lbl_MinExtDigit
            // 
            this.lbl_MinExtDigit.AutoSize = true;
            this.lbl_MinExtDigit.Location = new System.Drawing.Point(9, 33);
            this.lbl_MinExtDigit.Name = "lbl_MinExtDigit";
            this.lbl_MinExtDigit.TabIndex = 1;
            this.lbl_MinExtDigit.Text = "Minimum digits for public telephone number:";
            // 
            // nud_MinExtDigit
            // 
            this.nud_MinExtDigit.Location = new System.Drawing.Point(300, 31);
            this.nud_MinExtDigit.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nud_MinExtDigit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_MinExtDigit.Name = "nud_MinExtDigit";
            this.nud_MinExtDigit.Size = new System.Drawing.Size(60, 20);
            this.nud_MinExtDigit.TabIndex = 2;
            this.nud_MinExtDigit.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // chk_RemoveZero
            // 
            this.chk_RemoveZero.AutoSize = true;
            this.chk_RemoveZero.Location = new System.Drawing.Point(12, 57);
            this.chk_RemoveZero.Name = "chk_RemoveZero";
            this.chk_RemoveZero.TabIndex = 3;
            this.chk_RemoveZero.Text = "Remove \"(0)\"";
            this.chk_RemoveZero.UseVisualStyleBackColor = true;
            // 
            // dgv_DialModification
            // 
            this.dgv_DialModification.AllowUserToAddRows = false;
            this.dgv_DialModification.AllowUserToDeleteRows = false;
            this.dgv_DialModification.AllowUserToResizeRows = false;
            this.dgv_DialModification.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_DialModification.ColumnHeadersHeight = 36;
            this.dgv_DialModification.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_DialModification.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_DMNo,
            this.col_LeadNoRemove,
            this.col_NoAdded});
            this.dgv_DialModification.Location = new System.Drawing.Point(12, 82);
            this.dgv_DialModification.MultiSelect = false;
            this.dgv_DialModification.Name = "dgv_DialModification";
            this.dgv_DialModification.RowHeadersVisible = false;
            this.dgv_DialModification.RowTemplate.Height = 20;
            this.dgv_DialModification.Size = new System.Drawing.Size(420, 242);
            this.dgv_DialModification.TabIndex = 4;
            // 
            // col_DMNo
            // 
            this.col_DMNo.HeaderText = "No.";
            this.col_DMNo.ReadOnly = true;
            this.col_DMNo.Name = "col_DMNo";
            this.col_DMNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_DMNo.Width = 45;
            // 
            // col_LeadNoRemove
            // 
            this.col_LeadNoRemove.HeaderText = "Leading Digits to Remove\n(Max. 16 digits)";
            this.col_LeadNoRemove.MaxInputLength = 16;
            this.col_LeadNoRemove.Name = "col_LeadNoRemove";
            this.col_LeadNoRemove.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_LeadNoRemove.Width = 200;
            // 
            // col_NoAdded
            // 
            this.col_NoAdded.HeaderText = "Added Number\n(Max. 8 digits)";
            this.col_NoAdded.MaxInputLength = 8;
            this.col_NoAdded.Name = "col_NoAdded";
            this.col_NoAdded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_NoAdded.Width = 155;
            // 
            // btn_DMDelete
            // 
            this.btn_DMDelete.Location = new System.Drawing.Point(440, 82);
            this.btn_DMDelete.Name = "btn_DMDelete";
            this.btn_DMDelete.Size = new System.Drawing.Size(85, 25);
            this.btn_DMDelete.TabIndex = 5;
            this.btn_DMDelete.Text = "Delete";
            this.btn_DMDelete.UseVisualStyleBackColor = true;
            this.btn_DMDelete.Click += new System.EventHandler(this.btn_DMDelete_Click);
            // 
            // lbl_Other
            // 
            this.lbl_Other.AutoSize = true;
            this.lbl_Other.Location = new System.Drawing.Point(9, 335);
            this.lbl_Other.Name = "lbl_Other";
            this.lbl_Other.TabIndex = 6;
            this.lbl_Other.Text = "Other:";
            // 
            // txt_Other
            // 
            this.txt_Other.Location = new System.Drawing.Point(120, 332);
            this.txt_Other.MaxLength = 8;
            this.txt_Other.Name = "txt_Other";
            this.txt_Other.Size = new System.Drawing.Size(100, 20);
            this.txt_Other.TabIndex = 7;
            // 
            // gb_DMNotes
            // 
            this.gb_DMNotes.Controls.Add(this.lbl_DMNotes);
            this.gb_DMNotes.Location = new System.Drawing.Point(6, 358);
            this.gb_DMNotes.Name = "gb_DMNotes";
            this.gb_DMNotes.Size = new System.Drawing.Size(540, 56);
            this.gb_DMNotes.TabIndex = 8;
            this.gb_DMNotes.TabStop = false;
            this.gb_DMNotes.Text = "<Explanation>";
            // 
            // lbl_DMNotes
            // 
            this.lbl_DMNotes.Location = new System.Drawing.Point(8, 16);
            this.lbl_DMNotes.Name = "lbl_DMNotes";
            this.lbl_DMNotes.Size = new System.Drawing.Size(524, 34);
            this.lbl_DMNotes.TabIndex = 0;
            this.lbl_DMNotes.Text = "Public telephone number is modified automatically, when dial is copied from other application or call is made using contact list or history.";
            // 
            // tp_OutlookIntegration
            // 
            this.tp_OutlookIntegration.Controls.Add(this.lbl_PresenceWidth);
            this.tp_OutlookIntegration.Controls.Add(this.txt_PresenceWidth);
            this.tp_OutlookIntegration.Name = "tp_OutlookIntegration";
            this.tp_OutlookIntegration.Padding = new System.Windows.Forms.Padding(3);
            this.tp_OutlookIntegration.TabIndex = 9;
            this.tp_OutlookIntegration.Text = "Outlook Integration";
            this.tp_OutlookIntegration.UseVisualStyleBackColor = true;
            // 
            // lbl_PresenceWidth
            // 
            this.lbl_PresenceWidth.AutoSize = true;
            this.lbl_PresenceWidth.Location = new System.Drawing.Point(9, 15);
            this.lbl_PresenceWidth.Name = "lbl_PresenceWidth";
            this.lbl_PresenceWidth.TabIndex = 0;
            this.lbl_PresenceWidth.Text = "Presence Tile Width";
            // 
            // txt_PresenceWidth
            // 
            this.txt_PresenceWidth.Location = new System.Drawing.Point(160, 12);
            this.txt_PresenceWidth.MaxLength = 4;
            this.txt_PresenceWidth.Name = "txt_PresenceWidth";
            this.txt_PresenceWidth.Size = new System.Drawing.Size(80, 20);
            this.txt_PresenceWidth.TabIndex = 1;
            // 
            // tp_About
            // 
            this.tp_About.Controls.Add(this.gb_SoftwareVersion);
            this.tp_About.Controls.Add(this.gb_Notice);
            this.tp_About.Name = "tp_About";
            this.tp_About.Padding = new System.Windows.Forms.Padding(3);
            this.tp_About.TabIndex = 10;
            this.tp_About.Text = "About";
            this.tp_About.UseVisualStyleBackColor = true;
            // 
            // gb_SoftwareVersion
            // 
            this.gb_SoftwareVersion.Controls.Add(this.lbl_SoftwareVersion);
            this.gb_SoftwareVersion.Location = new System.Drawing.Point(6, 6);
            this.gb_SoftwareVersion.Name = "gb_SoftwareVersion";
            this.gb_SoftwareVersion.Size = new System.Drawing.Size(540, 78);
            this.gb_SoftwareVersion.TabIndex = 0;
            this.gb_SoftwareVersion.TabStop = false;
            this.gb_SoftwareVersion.Text = "Software version";
            // 
            // lbl_SoftwareVersion
            // 
            this.lbl_SoftwareVersion.Location = new System.Drawing.Point(8, 18);
            this.lbl_SoftwareVersion.Name = "lbl_SoftwareVersion";
            this.lbl_SoftwareVersion.Size = new System.Drawing.Size(524, 52);
            this.lbl_SoftwareVersion.TabIndex = 0;
            this.lbl_SoftwareVersion.Text = "";
            // 
            // gb_Notice
            // 
            this.gb_Notice.Controls.Add(this.lbl_Notice);
            this.gb_Notice.Controls.Add(this.lbl_ABNotice);
            this.gb_Notice.Location = new System.Drawing.Point(6, 90);
            this.gb_Notice.Name = "gb_Notice";
            this.gb_Notice.Size = new System.Drawing.Size(540, 220);
            this.gb_Notice.TabIndex = 1;
            this.gb_Notice.TabStop = false;
            this.gb_Notice.Text = "Notice";
            // 
            // lbl_Notice
            // 
            this.lbl_Notice.Location = new System.Drawing.Point(8, 18);
            this.lbl_Notice.Name = "lbl_Notice";
            this.lbl_Notice.Size = new System.Drawing.Size(524, 150);
            this.lbl_Notice.TabIndex = 0;
            this.lbl_Notice.Text = "";
            // 
            // lbl_ABNotice
            // 
            this.lbl_ABNotice.Location = new System.Drawing.Point(8, 172);
            this.lbl_ABNotice.Name = "lbl_ABNotice";
            this.lbl_ABNotice.Size = new System.Drawing.Size(524, 40);
            this.lbl_ABNotice.TabIndex = 1;
            this.lbl_ABNotice.Text = "";

            // 
            // pnl_Buttons
            // 
            this.pnl_Buttons.AutoSize = true;
            this.pnl_Buttons.Controls.Add(this.btn_Cancel);
            this.pnl_Buttons.Controls.Add(this.btn_OK);
            this.pnl_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_Buttons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnl_Buttons.Name = "pnl_Buttons";
            this.pnl_Buttons.TabIndex = 1;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 25);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(85, 25);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // COption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.Controls.Add(this.tc_Option);
            this.Controls.Add(this.pnl_Buttons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "COption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.COption_FormClosing);
            this.Shown += new System.EventHandler(this.COption_Shown);
            this.tc_Option.ResumeLayout(false);
            this.tp_KeyMapping.ResumeLayout(false);
            this.tblLayout_KeyMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_KeyMapping)).EndInit();
            this.tp_VoiceMail.ResumeLayout(false);
            this.tp_VoiceMail.PerformLayout();
            this.gb_CentralizedVM.ResumeLayout(false);
            this.tblLayout_CentralizedVM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CentralizedVM)).EndInit();
            this.tp_PBXSystemAlarm.ResumeLayout(false);
            this.gb_AlarmNotes.ResumeLayout(false);
            this.tp_LogonSecurity.ResumeLayout(false);
            this.tp_Macro.ResumeLayout(false);
            this.gb_CallInfoFile.ResumeLayout(false);
            this.gb_ILink.ResumeLayout(false);
            this.tp_NetworkServer.ResumeLayout(false);
            this.gb_NetworkServerInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NetworkServer)).EndInit();
            this.gb_NetworkNote.ResumeLayout(false);
            this.tp_MSExchange.ResumeLayout(false);
            this.tblLayout_Keyword.ResumeLayout(false);
            this.tblLayout_Keyword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Keyword)).EndInit();
            this.flp_KeywordButtons.ResumeLayout(false);
            this.tp_Display.ResumeLayout(false);
            this.tp_Display.PerformLayout();
            this.gb_Language.ResumeLayout(false);
            this.gb_Language.PerformLayout();
            this.gb_MinimiseTo.ResumeLayout(false);
            this.gb_MinimiseTo.PerformLayout();
            this.gb_CallPopup.ResumeLayout(false);
            this.gb_CallPopup.PerformLayout();
            this.gb_CallCtrlPopup.ResumeLayout(false);
            this.gb_CallCtrlPopup.PerformLayout();
            this.gb_OutlookPopup.ResumeLayout(false);
            this.gb_OutlookPopup.PerformLayout();
            this.gb_SearchFormat.ResumeLayout(false);
            this.gb_SearchFormat.PerformLayout();
            this.gb_CallControlFormat.ResumeLayout(false);
            this.gb_CallControlFormat.PerformLayout();
            this.tp_Preference.ResumeLayout(false);
            this.tp_Preference.PerformLayout();
            this.flp_Preference.ResumeLayout(false);
            this.flp_Preference.PerformLayout();
            this.tp_Sounds.ResumeLayout(false);
            this.tp_Sounds.PerformLayout();
            this.gb_TVATVM.ResumeLayout(false);
            this.gb_TVATVM.PerformLayout();
            this.gb_UM.ResumeLayout(false);
            this.gb_UM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_MinExtDigit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DialModification)).EndInit();
            this.tp_DialModification.ResumeLayout(false);
            this.tp_DialModification.PerformLayout();
            this.gb_DMNotes.ResumeLayout(false);
            this.tp_OutlookIntegration.ResumeLayout(false);
            this.tp_OutlookIntegration.PerformLayout();
            this.tp_About.ResumeLayout(false);
            this.gb_SoftwareVersion.ResumeLayout(false);
            this.gb_Notice.ResumeLayout(false);
            this.pnl_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl tc_Option;
        private System.Windows.Forms.TabPage tp_MyContact;
        private System.Windows.Forms.TabPage tp_KeyMapping;
        private System.Windows.Forms.TableLayoutPanel tblLayout_KeyMapping;
        private Components.CDataGridView.CustomDataGridView dgv_KeyMapping;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_KeyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_AssignKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_KeyID;
        private System.Windows.Forms.Button btn_KeyEdit;
        private System.Windows.Forms.TabPage tp_VoiceMail;
        private System.Windows.Forms.GroupBox gb_CentralizedVM;
        private System.Windows.Forms.TableLayoutPanel tblLayout_CentralizedVM;
        private Components.CDataGridView.CustomDataGridView dgv_CentralizedVM;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_PBXCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ExtensionNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_VMName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_IPAddress;
        private System.Windows.Forms.Button btn_VMEdit;
        private System.Windows.Forms.TabPage tp_PBXSystemAlarm;
        private System.Windows.Forms.CheckBox chk_PBXSysAlarm;
        private System.Windows.Forms.Label lbl_EmailAddress;
        private System.Windows.Forms.TextBox txt_EmailAddress;
        private System.Windows.Forms.Label lbl_EmailTitle;
        private System.Windows.Forms.TextBox txt_EmailTitle;
        private System.Windows.Forms.GroupBox gb_AlarmNotes;
        private System.Windows.Forms.Label lbl_AlarmNotes;
        private System.Windows.Forms.TabPage tp_LogonSecurity;
        private System.Windows.Forms.CheckBox chk_AutoLogin;
        private System.Windows.Forms.CheckBox chk_AutoMinAfterLogin;
        private System.Windows.Forms.Label lbl_CurrentPwd;
        private System.Windows.Forms.TextBox txt_CurrentPwd;
        private System.Windows.Forms.Label lbl_NewPwd;
        private System.Windows.Forms.TextBox txt_NewPwd;
        private System.Windows.Forms.Label lbl_VerifyPwd;
        private System.Windows.Forms.TextBox txt_VerifyPwd;
        private System.Windows.Forms.Button btn_ChangePwd;
        private System.Windows.Forms.TabPage tp_Macro;
        private System.Windows.Forms.GroupBox gb_CallInfoFile;
        private System.Windows.Forms.CheckBox chk_MacroEnable;
        private System.Windows.Forms.Label lbl_MacroFormat;
        private System.Windows.Forms.ComboBox cmb_MacroFormat;
        private System.Windows.Forms.Label lbl_MacroFolder;
        private System.Windows.Forms.TextBox txt_MacroPath;
        private System.Windows.Forms.Button btn_MacroBrowse;
        private System.Windows.Forms.GroupBox gb_ILink;
        private System.Windows.Forms.RadioButton rdo_ILinkEnable;
        private System.Windows.Forms.RadioButton rdo_ILinkDisable;
        private System.Windows.Forms.TabPage tp_NetworkServer;
        private System.Windows.Forms.GroupBox gb_NetworkServerInfo;
        private Components.CDataGridView.CustomDataGridView dgv_NetworkServer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_Connect;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_PBXName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Status;
        private System.Windows.Forms.GroupBox gb_NetworkNote;
        private System.Windows.Forms.Label lbl_NetworkNote;
        private System.Windows.Forms.TabPage tp_MSExchange;
        private System.Windows.Forms.TableLayoutPanel tblLayout_Keyword;
        private Components.CDataGridView.CustomDataGridView dgv_Keyword;
        private System.Windows.Forms.FlowLayoutPanel flp_KeywordButtons;
        private System.Windows.Forms.Button btn_KeywordNew;
        private System.Windows.Forms.Button btn_KeywordEdit;
        private System.Windows.Forms.Button btn_KeywordDelete;
        private System.Windows.Forms.Button btn_KeywordMoveUp;
        private System.Windows.Forms.Button btn_KeywordMoveDown;
        // Display
        private System.Windows.Forms.TabPage tp_Display;
        private System.Windows.Forms.GroupBox gb_Language;
        private System.Windows.Forms.RadioButton rdo_PreLanguage;
        private System.Windows.Forms.ComboBox cmb_Language;
        private System.Windows.Forms.RadioButton rdo_AddLanguage;
        private System.Windows.Forms.TextBox txt_AddLanguage;
        private System.Windows.Forms.Button btn_LanguageBrowse;
        private System.Windows.Forms.GroupBox gb_MinimiseTo;
        private System.Windows.Forms.RadioButton rdo_MinTaskbar;
        private System.Windows.Forms.RadioButton rdo_MinSysTray;
        private System.Windows.Forms.GroupBox gb_CallPopup;
        private System.Windows.Forms.RadioButton rdo_CallPopupEnable;
        private System.Windows.Forms.RadioButton rdo_CallPopupDisable;
        private System.Windows.Forms.GroupBox gb_CallCtrlPopup;
        private System.Windows.Forms.RadioButton rdo_CallCtrlPopupEnable;
        private System.Windows.Forms.RadioButton rdo_CallCtrlPopupDisable;
        private System.Windows.Forms.GroupBox gb_OutlookPopup;
        private System.Windows.Forms.RadioButton rdo_OutlookPopupEnable;
        private System.Windows.Forms.RadioButton rdo_OutlookPopupDisable;
        private System.Windows.Forms.GroupBox gb_SearchFormat;
        private System.Windows.Forms.RadioButton rdo_SearchDialCombined;
        private System.Windows.Forms.RadioButton rdo_SearchDialSeparate;
        private System.Windows.Forms.GroupBox gb_CallControlFormat;
        private System.Windows.Forms.RadioButton rdo_CallControlList;
        private System.Windows.Forms.RadioButton rdo_CallControlIcon;
        // Preference
        private System.Windows.Forms.TabPage tp_Preference;
        private System.Windows.Forms.FlowLayoutPanel flp_Preference;
        private System.Windows.Forms.CheckBox chk_AutoTransfer;
        private System.Windows.Forms.CheckBox chk_UnscreenedTransfer;
        private System.Windows.Forms.CheckBox chk_SaveICDHistory;
        private System.Windows.Forms.CheckBox chk_ContactNameAutoUpdate;
        private System.Windows.Forms.CheckBox chk_RemoveFirstDigit;
        // Sounds
        private System.Windows.Forms.TabPage tp_Sounds;
        private System.Windows.Forms.CheckBox chk_SoundOutside;
        private System.Windows.Forms.TextBox txt_SoundOutside;
        private System.Windows.Forms.Button btn_SoundOutsideBrowse;
        private System.Windows.Forms.Button btn_SoundOutsidePlay;
        private System.Windows.Forms.CheckBox chk_SoundIntercom;
        private System.Windows.Forms.TextBox txt_SoundIntercom;
        private System.Windows.Forms.Button btn_SoundIntercomBrowse;
        private System.Windows.Forms.Button btn_SoundIntercomPlay;
        private System.Windows.Forms.CheckBox chk_SoundDoorphone;
        private System.Windows.Forms.TextBox txt_SoundDoorphone;
        private System.Windows.Forms.Button btn_SoundDoorphoneBrowse;
        private System.Windows.Forms.Button btn_SoundDoorphonePlay;
        private System.Windows.Forms.CheckBox chk_SoundSensor;
        private System.Windows.Forms.TextBox txt_SoundSensor;
        private System.Windows.Forms.Button btn_SoundSensorBrowse;
        private System.Windows.Forms.Button btn_SoundSensorPlay;
        // Voice Mail (beside the centralized VM list)
        private System.Windows.Forms.Label lbl_VoiceMail;
        private System.Windows.Forms.ComboBox cmb_VoiceMail;
        private System.Windows.Forms.GroupBox gb_TVATVM;
        private System.Windows.Forms.CheckBox chk_AutoRecordVM;
        private System.Windows.Forms.CheckBox chk_UseVMA;
        private System.Windows.Forms.GroupBox gb_UM;
        private System.Windows.Forms.Label lbl_UMIPAddress;
        private System.Windows.Forms.TextBox txt_UMIPAddress;
        private System.Windows.Forms.Label lbl_UMMailbox;
        private System.Windows.Forms.TextBox txt_UMMailbox;
        private System.Windows.Forms.Label lbl_UMPassword;
        private System.Windows.Forms.TextBox txt_UMPassword;
        private System.Windows.Forms.Label lbl_UMWebMCURL;
        private System.Windows.Forms.TextBox txt_UMWebMCURL;
        private System.Windows.Forms.Label lbl_UMTimer;
        private System.Windows.Forms.ComboBox cmb_UMTimer;
        // Dial Modification
        private System.Windows.Forms.TabPage tp_DialModification;
        private System.Windows.Forms.Label lbl_PhoneNumModification;
        private System.Windows.Forms.Label lbl_MinExtDigit;
        private System.Windows.Forms.NumericUpDown nud_MinExtDigit;
        private System.Windows.Forms.CheckBox chk_RemoveZero;
        private Components.CDataGridView.CustomDataGridView dgv_DialModification;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_DMNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_LeadNoRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_NoAdded;
        private System.Windows.Forms.Button btn_DMDelete;
        private System.Windows.Forms.Label lbl_Other;
        private System.Windows.Forms.TextBox txt_Other;
        private System.Windows.Forms.GroupBox gb_DMNotes;
        private System.Windows.Forms.Label lbl_DMNotes;
        // Outlook Integration
        private System.Windows.Forms.TabPage tp_OutlookIntegration;
        private System.Windows.Forms.Label lbl_PresenceWidth;
        private System.Windows.Forms.TextBox txt_PresenceWidth;
        // About
        private System.Windows.Forms.TabPage tp_About;
        private System.Windows.Forms.GroupBox gb_SoftwareVersion;
        private System.Windows.Forms.Label lbl_SoftwareVersion;
        private System.Windows.Forms.GroupBox gb_Notice;
        private System.Windows.Forms.Label lbl_Notice;
        private System.Windows.Forms.Label lbl_ABNotice;
        private System.Windows.Forms.FlowLayoutPanel pnl_Buttons;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
    }
}
