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
            this.pnl_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tc_Option
            // 
            this.tc_Option.Controls.Add(this.tp_MyContact);
            this.tc_Option.Controls.Add(this.tp_KeyMapping);
            this.tc_Option.Controls.Add(this.tp_VoiceMail);
            this.tc_Option.Controls.Add(this.tp_PBXSystemAlarm);
            this.tc_Option.Controls.Add(this.tp_LogonSecurity);
            this.tc_Option.Controls.Add(this.tp_Macro);
            this.tc_Option.Controls.Add(this.tp_NetworkServer);
            this.tc_Option.Controls.Add(this.tp_MSExchange);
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
        private System.Windows.Forms.FlowLayoutPanel pnl_Buttons;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_OK;
    }
}
