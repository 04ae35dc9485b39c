namespace CA.Contact_List
{
    partial class CContactList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CContactList));
            this.but_OK = new System.Windows.Forms.Button();
            this.but_Cancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.imageToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.LoadImage_BackGroudWorker = new System.ComponentModel.BackgroundWorker();
            this.textToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tc_ContactList = new System.Windows.Forms.TabControl();
            this.tp_General = new System.Windows.Forms.TabPage();
            this.tblLayout_SummaryImage = new System.Windows.Forms.TableLayoutPanel();
            this.pic_SummaryImage = new System.Windows.Forms.PictureBox();
            this.txtbox32 = new System.Windows.Forms.TextBox();
            this.gb_SPopup = new System.Windows.Forms.GroupBox();
            this.tblLayout_Popup = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_stURL = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lbl_ndURL = new System.Windows.Forms.Label();
            this.lbl_rdURL = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.gb_SCompany = new System.Windows.Forms.GroupBox();
            this.tblLayout_Company = new System.Windows.Forms.TableLayoutPanel();
            this.label26 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.lbl_Department = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lbl_Fax = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lbl_PostCode = new System.Windows.Forms.Label();
            this.lbl_Section = new System.Windows.Forms.Label();
            this.lbl_Address = new System.Windows.Forms.Label();
            this.lbl_CompanyName = new System.Windows.Forms.Label();
            this.gb_SContact = new System.Windows.Forms.GroupBox();
            this.tblLayout_Contact = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_Email = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lbl_PNoMobile = new System.Windows.Forms.Label();
            this.lbl_CName = new System.Windows.Forms.Label();
            this.lbl_PNoOffice = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl_EmailToSMS = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lbl_PNoHome = new System.Windows.Forms.Label();
            this.lbl_PSecretary = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lbl_Location = new System.Windows.Forms.Label();
            this.lbl_PBXName = new System.Windows.Forms.Label();
            this.lbl_Memo = new System.Windows.Forms.Label();
            this.tp_Contact = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lbl_CVoiceMail = new System.Windows.Forms.Label();
            this.Voice_Mail = new Components.CImageComboBox.OptionCombox();
            this.Email_To_SMS = new System.Windows.Forms.TextBox();
            this.lbl_CEmailToSMS = new System.Windows.Forms.Label();
            this.Email = new System.Windows.Forms.TextBox();
            this.lbl_CEmail = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.PBX_NAME = new System.Windows.Forms.TextBox();
            this.lbl_PBXLocation = new System.Windows.Forms.Label();
            this.cb_ContactListGroup = new Components.CImageComboBox.CDividerCombox();
            this.lbl_ContactListGroup = new System.Windows.Forms.Label();
            this.First_Name = new System.Windows.Forms.TextBox();
            this.Last_Name = new System.Windows.Forms.TextBox();
            this.Contact_Name = new System.Windows.Forms.TextBox();
            this.lbl_CLastName = new System.Windows.Forms.Label();
            this.lbl_CstName = new System.Windows.Forms.Label();
            this.lbl_CContactName = new System.Windows.Forms.Label();
            this.gb_Phone = new System.Windows.Forms.GroupBox();
            this.Phone_Scrty = new System.Windows.Forms.TextBox();
            this.lbl_PhoneSecretary = new System.Windows.Forms.Label();
            this.cb_contactType = new Components.CImageComboBox.CDividerCombox();
            this.lbl_ContactType = new System.Windows.Forms.Label();
            this.lbl_Sensor = new System.Windows.Forms.Label();
            this.lbl_Door = new System.Windows.Forms.Label();
            this.Sensor_No = new System.Windows.Forms.TextBox();
            this.Phone_Home = new System.Windows.Forms.TextBox();
            this.Door_No = new System.Windows.Forms.TextBox();
            this.Phone_Mobile = new System.Windows.Forms.TextBox();
            this.Phone_Office = new System.Windows.Forms.TextBox();
            this.lbl_HomeNo = new System.Windows.Forms.Label();
            this.lbl_MobileNo = new System.Windows.Forms.Label();
            this.lbl_OfficeNo = new System.Windows.Forms.Label();
            this.tp_Company = new System.Windows.Forms.TabPage();
            this.gb_Company = new System.Windows.Forms.GroupBox();
            this.FAX = new System.Windows.Forms.TextBox();
            this.PostCode = new System.Windows.Forms.TextBox();
            this.Address = new System.Windows.Forms.TextBox();
            this.Section = new System.Windows.Forms.TextBox();
            this.Department = new System.Windows.Forms.TextBox();
            this.Company_Name = new System.Windows.Forms.TextBox();
            this.lbl_CFax = new System.Windows.Forms.Label();
            this.lbl_CPostCode = new System.Windows.Forms.Label();
            this.lbl_CAddress = new System.Windows.Forms.Label();
            this.lbl_CSection = new System.Windows.Forms.Label();
            this.lbl_CDepartment = new System.Windows.Forms.Label();
            this.lbl_Company = new System.Windows.Forms.Label();
            this.tp_Popup = new System.Windows.Forms.TabPage();
            this.tblLayout_PopupImage = new System.Windows.Forms.TableLayoutPanel();
            this.pic_PopupImage = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Memo = new System.Windows.Forms.TextBox();
            this.lbl_PMemo = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btn_RingPlay = new System.Windows.Forms.Button();
            this.btn_BrowseRing = new System.Windows.Forms.Button();
            this.Ring_URL = new System.Windows.Forms.TextBox();
            this.ChkBox_Ring = new System.Windows.Forms.CheckBox();
            this.btn_BrowseImage = new System.Windows.Forms.Button();
            this.Image_URL = new System.Windows.Forms.TextBox();
            this.Chkbox_Image = new System.Windows.Forms.CheckBox();
            this.gb_URL = new System.Windows.Forms.GroupBox();
            this.th_URL = new System.Windows.Forms.TextBox();
            this.nd_URL = new System.Windows.Forms.TextBox();
            this.st_URL = new System.Windows.Forms.TextBox();
            this.lbl_3rdURL = new System.Windows.Forms.Label();
            this.lbl_2ndURL = new System.Windows.Forms.Label();
            this.lbl_1stURL = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tc_ContactList.SuspendLayout();
            this.tp_General.SuspendLayout();
            this.tblLayout_SummaryImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_SummaryImage)).BeginInit();
            this.gb_SPopup.SuspendLayout();
            this.tblLayout_Popup.SuspendLayout();
            this.gb_SCompany.SuspendLayout();
            this.tblLayout_Company.SuspendLayout();
            this.gb_SContact.SuspendLayout();
            this.tblLayout_Contact.SuspendLayout();
            this.tp_Contact.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.gb_Phone.SuspendLayout();
            this.tp_Company.SuspendLayout();
            this.gb_Company.SuspendLayout();
            this.tp_Popup.SuspendLayout();
            this.tblLayout_PopupImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_PopupImage)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.gb_URL.SuspendLayout();
            this.SuspendLayout();
            // 
            // but_OK
            // 
            this.but_OK.Location = new System.Drawing.Point(280, 11);
            this.but_OK.Name = "but_OK";
            this.but_OK.Size = new System.Drawing.Size(85, 24);
            this.but_OK.TabIndex = 27;
            this.but_OK.Text = "OK";
            this.but_OK.UseVisualStyleBackColor = true;
            this.but_OK.Click += new System.EventHandler(this.ButtonOK_Clicked);
            // 
            // but_Cancel
            // 
            this.but_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.but_Cancel.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.but_Cancel.FlatAppearance.BorderSize = 2;
            this.but_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.but_Cancel.Location = new System.Drawing.Point(367, 11);
            this.but_Cancel.Name = "but_Cancel";
            this.but_Cancel.Size = new System.Drawing.Size(85, 24);
            this.but_Cancel.TabIndex = 28;
            this.but_Cancel.Text = "Cancel";
            this.but_Cancel.UseVisualStyleBackColor = true;
            this.but_Cancel.Click += new System.EventHandler(this.ButtonClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "OpenFileDialog";
            // 
            // LoadImage_BackGroudWorker
            // 
            this.LoadImage_BackGroudWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadImage_DoWork);
            this.LoadImage_BackGroudWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.LoadImage_RunWorkerCompleted);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::CA.Properties.Resources.contact_bottom_;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.but_OK);
            this.panel2.Controls.Add(this.but_Cancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 531);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(463, 37);
            this.panel2.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::CA.Properties.Resources.contact_top_;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.tc_ContactList);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(463, 531);
            this.panel1.TabIndex = 5;
            // 
            // tc_ContactList
            // 
            this.tc_ContactList.Controls.Add(this.tp_General);
            this.tc_ContactList.Controls.Add(this.tp_Contact);
            this.tc_ContactList.Controls.Add(this.tp_Company);
            this.tc_ContactList.Controls.Add(this.tp_Popup);
            this.tc_ContactList.Location = new System.Drawing.Point(16, 9);
            this.tc_ContactList.Name = "tc_ContactList";
            this.tc_ContactList.SelectedIndex = 0;
            this.tc_ContactList.Size = new System.Drawing.Size(435, 513);
            this.tc_ContactList.TabIndex = 1;
            this.tc_ContactList.SelectedIndexChanged += new System.EventHandler(this.PageTab_SelectedIndexChanged);
            // 
            // tp_General
            // 
            this.tp_General.Controls.Add(this.tblLayout_SummaryImage);
            this.tp_General.Controls.Add(this.txtbox32);
            this.tp_General.Controls.Add(this.gb_SPopup);
            this.tp_General.Controls.Add(this.gb_SCompany);
            this.tp_General.Controls.Add(this.gb_SContact);
            this.tp_General.Controls.Add(this.lbl_Memo);
            this.tp_General.Location = new System.Drawing.Point(4, 22);
            this.tp_General.Name = "tp_General";
            this.tp_General.Padding = new System.Windows.Forms.Padding(3);
            this.tp_General.Size = new System.Drawing.Size(427, 487);
            this.tp_General.TabIndex = 0;
            this.tp_General.Text = "General";
            this.tp_General.UseVisualStyleBackColor = true;
            // 
            // tblLayout_SummaryImage
            // 
            this.tblLayout_SummaryImage.ColumnCount = 1;
            this.tblLayout_SummaryImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_SummaryImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tblLayout_SummaryImage.Controls.Add(this.pic_SummaryImage, 0, 0);
            this.tblLayout_SummaryImage.Location = new System.Drawing.Point(304, 19);
            this.tblLayout_SummaryImage.Margin = new System.Windows.Forms.Padding(2);
            this.tblLayout_SummaryImage.Name = "tblLayout_SummaryImage";
            this.tblLayout_SummaryImage.RowCount = 1;
            this.tblLayout_SummaryImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_SummaryImage.Size = new System.Drawing.Size(96, 116);
            this.tblLayout_SummaryImage.TabIndex = 5;
            // 
            // pic_SummaryImage
            // 
            this.pic_SummaryImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_SummaryImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_SummaryImage.Image = global::CA.Properties.Resources.Contact_user;
            this.pic_SummaryImage.Location = new System.Drawing.Point(3, 3);
            this.pic_SummaryImage.Name = "pic_SummaryImage";
            this.pic_SummaryImage.Size = new System.Drawing.Size(90, 110);
            this.pic_SummaryImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_SummaryImage.TabIndex = 1;
            this.pic_SummaryImage.TabStop = false;
            // 
            // txtbox32
            // 
            this.txtbox32.Location = new System.Drawing.Point(109, 409);
            this.txtbox32.MaxLength = 256;
            this.txtbox32.Multiline = true;
            this.txtbox32.Name = "txtbox32";
            this.txtbox32.ReadOnly = true;
            this.txtbox32.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtbox32.Size = new System.Drawing.Size(279, 63);
            this.txtbox32.TabIndex = 4;
            // 
            // gb_SPopup
            // 
            this.gb_SPopup.Controls.Add(this.tblLayout_Popup);
            this.gb_SPopup.Location = new System.Drawing.Point(16, 323);
            this.gb_SPopup.Name = "gb_SPopup";
            this.gb_SPopup.Size = new System.Drawing.Size(375, 80);
            this.gb_SPopup.TabIndex = 3;
            this.gb_SPopup.TabStop = false;
            this.gb_SPopup.Text = "Popup";
            // 
            // tblLayout_Popup
            // 
            this.tblLayout_Popup.ColumnCount = 2;
            this.tblLayout_Popup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayout_Popup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Popup.Controls.Add(this.lbl_stURL, 0, 1);
            this.tblLayout_Popup.Controls.Add(this.label31, 1, 3);
            this.tblLayout_Popup.Controls.Add(this.lbl_ndURL, 0, 2);
            this.tblLayout_Popup.Controls.Add(this.lbl_rdURL, 0, 3);
            this.tblLayout_Popup.Controls.Add(this.label30, 1, 2);
            this.tblLayout_Popup.Controls.Add(this.label29, 1, 1);
            this.tblLayout_Popup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_Popup.Location = new System.Drawing.Point(3, 16);
            this.tblLayout_Popup.Name = "tblLayout_Popup";
            this.tblLayout_Popup.RowCount = 5;
            this.tblLayout_Popup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout_Popup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Popup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Popup.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Popup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout_Popup.Size = new System.Drawing.Size(369, 61);
            this.tblLayout_Popup.TabIndex = 7;
            // 
            // lbl_stURL
            // 
            this.lbl_stURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_stURL.Location = new System.Drawing.Point(3, 11);
            this.lbl_stURL.Name = "lbl_stURL";
            this.lbl_stURL.Size = new System.Drawing.Size(85, 13);
            this.lbl_stURL.TabIndex = 0;
            this.lbl_stURL.Text = "1st URL:";
            this.lbl_stURL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label31.AutoEllipsis = true;
            this.label31.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label31.Location = new System.Drawing.Point(94, 37);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(272, 13);
            this.label31.TabIndex = 6;
            this.label31.Text = "label31";
            this.label31.UseMnemonic = false;
            // 
            // lbl_ndURL
            // 
            this.lbl_ndURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_ndURL.Location = new System.Drawing.Point(3, 24);
            this.lbl_ndURL.Name = "lbl_ndURL";
            this.lbl_ndURL.Size = new System.Drawing.Size(85, 13);
            this.lbl_ndURL.TabIndex = 1;
            this.lbl_ndURL.Text = "2nd URL:";
            this.lbl_ndURL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_rdURL
            // 
            this.lbl_rdURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_rdURL.Location = new System.Drawing.Point(3, 37);
            this.lbl_rdURL.Name = "lbl_rdURL";
            this.lbl_rdURL.Size = new System.Drawing.Size(85, 13);
            this.lbl_rdURL.TabIndex = 2;
            this.lbl_rdURL.Text = "3rd URL:";
            this.lbl_rdURL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label30
            // 
            this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label30.AutoEllipsis = true;
            this.label30.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label30.Location = new System.Drawing.Point(94, 24);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(272, 13);
            this.label30.TabIndex = 5;
            this.label30.Text = "label30";
            this.label30.UseMnemonic = false;
            // 
            // label29
            // 
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label29.AutoEllipsis = true;
            this.label29.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label29.Location = new System.Drawing.Point(94, 11);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(272, 13);
            this.label29.TabIndex = 4;
            this.label29.Text = "label29";
            this.label29.UseMnemonic = false;
            // 
            // gb_SCompany
            // 
            this.gb_SCompany.Controls.Add(this.tblLayout_Company);
            this.gb_SCompany.Location = new System.Drawing.Point(16, 160);
            this.gb_SCompany.Name = "gb_SCompany";
            this.gb_SCompany.Size = new System.Drawing.Size(375, 157);
            this.gb_SCompany.TabIndex = 2;
            this.gb_SCompany.TabStop = false;
            this.gb_SCompany.Text = "Company";
            // 
            // tblLayout_Company
            // 
            this.tblLayout_Company.ColumnCount = 2;
            this.tblLayout_Company.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayout_Company.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Company.Controls.Add(this.label26, 1, 4);
            this.tblLayout_Company.Controls.Add(this.label28, 1, 6);
            this.tblLayout_Company.Controls.Add(this.label23, 1, 1);
            this.tblLayout_Company.Controls.Add(this.label27, 1, 5);
            this.tblLayout_Company.Controls.Add(this.lbl_Department, 0, 2);
            this.tblLayout_Company.Controls.Add(this.label24, 1, 2);
            this.tblLayout_Company.Controls.Add(this.lbl_Fax, 0, 6);
            this.tblLayout_Company.Controls.Add(this.label25, 1, 3);
            this.tblLayout_Company.Controls.Add(this.lbl_PostCode, 0, 5);
            this.tblLayout_Company.Controls.Add(this.lbl_Section, 0, 3);
            this.tblLayout_Company.Controls.Add(this.lbl_Address, 0, 4);
            this.tblLayout_Company.Controls.Add(this.lbl_CompanyName, 0, 1);
            this.tblLayout_Company.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_Company.Location = new System.Drawing.Point(3, 16);
            this.tblLayout_Company.Name = "tblLayout_Company";
            this.tblLayout_Company.RowCount = 8;
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Company.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout_Company.Size = new System.Drawing.Size(369, 138);
            this.tblLayout_Company.TabIndex = 12;
            // 
            // label26
            // 
            this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label26.AutoEllipsis = true;
            this.label26.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label26.Location = new System.Drawing.Point(121, 56);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(245, 43);
            this.label26.TabIndex = 9;
            this.label26.UseMnemonic = false;
            // 
            // label28
            // 
            this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label28.AutoEllipsis = true;
            this.label28.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label28.Location = new System.Drawing.Point(121, 112);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(245, 13);
            this.label28.TabIndex = 11;
            this.label28.Text = "label28";
            this.label28.UseMnemonic = false;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoEllipsis = true;
            this.label23.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label23.Location = new System.Drawing.Point(121, 13);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(245, 17);
            this.label23.TabIndex = 6;
            this.label23.Text = "label23";
            this.label23.UseMnemonic = false;
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label27.AutoEllipsis = true;
            this.label27.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label27.Location = new System.Drawing.Point(121, 99);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(245, 13);
            this.label27.TabIndex = 10;
            this.label27.Text = "label27";
            this.label27.UseMnemonic = false;
            // 
            // lbl_Department
            // 
            this.lbl_Department.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Department.Location = new System.Drawing.Point(3, 30);
            this.lbl_Department.Name = "lbl_Department";
            this.lbl_Department.Size = new System.Drawing.Size(112, 13);
            this.lbl_Department.TabIndex = 1;
            this.lbl_Department.Text = "Department:";
            this.lbl_Department.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.AutoEllipsis = true;
            this.label24.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label24.Location = new System.Drawing.Point(121, 30);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(245, 13);
            this.label24.TabIndex = 7;
            this.label24.Text = "label24";
            this.label24.UseMnemonic = false;
            // 
            // lbl_Fax
            // 
            this.lbl_Fax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Fax.Location = new System.Drawing.Point(3, 112);
            this.lbl_Fax.Name = "lbl_Fax";
            this.lbl_Fax.Size = new System.Drawing.Size(112, 13);
            this.lbl_Fax.TabIndex = 5;
            this.lbl_Fax.Text = "Fax:";
            this.lbl_Fax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.AutoEllipsis = true;
            this.label25.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(121, 43);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(245, 13);
            this.label25.TabIndex = 8;
            this.label25.Text = "label25";
            this.label25.UseMnemonic = false;
            // 
            // lbl_PostCode
            // 
            this.lbl_PostCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_PostCode.Location = new System.Drawing.Point(3, 99);
            this.lbl_PostCode.Name = "lbl_PostCode";
            this.lbl_PostCode.Size = new System.Drawing.Size(112, 13);
            this.lbl_PostCode.TabIndex = 4;
            this.lbl_PostCode.Text = "Postal Code:";
            this.lbl_PostCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_Section
            // 
            this.lbl_Section.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Section.Location = new System.Drawing.Point(3, 43);
            this.lbl_Section.Name = "lbl_Section";
            this.lbl_Section.Size = new System.Drawing.Size(112, 13);
            this.lbl_Section.TabIndex = 2;
            this.lbl_Section.Text = "Section:";
            this.lbl_Section.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_Address
            // 
            this.lbl_Address.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Address.Location = new System.Drawing.Point(3, 56);
            this.lbl_Address.Name = "lbl_Address";
            this.lbl_Address.Size = new System.Drawing.Size(112, 43);
            this.lbl_Address.TabIndex = 3;
            this.lbl_Address.Text = "Address:";
            this.lbl_Address.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_CompanyName
            // 
            this.lbl_CompanyName.AutoSize = true;
            this.lbl_CompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_CompanyName.Location = new System.Drawing.Point(3, 13);
            this.lbl_CompanyName.Name = "lbl_CompanyName";
            this.lbl_CompanyName.Size = new System.Drawing.Size(112, 17);
            this.lbl_CompanyName.TabIndex = 0;
            this.lbl_CompanyName.Text = "Company Name:";
            this.lbl_CompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gb_SContact
            // 
            this.gb_SContact.Controls.Add(this.tblLayout_Contact);
            this.gb_SContact.Location = new System.Drawing.Point(16, 6);
            this.gb_SContact.Name = "gb_SContact";
            this.gb_SContact.Size = new System.Drawing.Size(283, 150);
            this.gb_SContact.TabIndex = 0;
            this.gb_SContact.TabStop = false;
            this.gb_SContact.Text = "Contact";
            // 
            // tblLayout_Contact
            // 
            this.tblLayout_Contact.ColumnCount = 2;
            this.tblLayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayout_Contact.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Contact.Controls.Add(this.lbl_Email, 0, 2);
            this.tblLayout_Contact.Controls.Add(this.label21, 1, 7);
            this.tblLayout_Contact.Controls.Add(this.label20, 1, 4);
            this.tblLayout_Contact.Controls.Add(this.label22, 1, 8);
            this.tblLayout_Contact.Controls.Add(this.lbl_PNoMobile, 0, 7);
            this.tblLayout_Contact.Controls.Add(this.lbl_CName, 0, 1);
            this.tblLayout_Contact.Controls.Add(this.lbl_PNoOffice, 0, 4);
            this.tblLayout_Contact.Controls.Add(this.label18, 1, 1);
            this.tblLayout_Contact.Controls.Add(this.label3, 0, 5);
            this.tblLayout_Contact.Controls.Add(this.lbl_EmailToSMS, 0, 3);
            this.tblLayout_Contact.Controls.Add(this.label4, 0, 6);
            this.tblLayout_Contact.Controls.Add(this.lbl_PNoHome, 0, 8);
            this.tblLayout_Contact.Controls.Add(this.lbl_PSecretary, 0, 9);
            this.tblLayout_Contact.Controls.Add(this.label2, 1, 9);
            this.tblLayout_Contact.Controls.Add(this.label19, 1, 2);
            this.tblLayout_Contact.Controls.Add(this.label32, 1, 3);
            this.tblLayout_Contact.Controls.Add(this.lbl_Location, 0, 10);
            this.tblLayout_Contact.Controls.Add(this.lbl_PBXName, 1, 10);
            this.tblLayout_Contact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_Contact.Location = new System.Drawing.Point(3, 16);
            this.tblLayout_Contact.Name = "tblLayout_Contact";
            this.tblLayout_Contact.RowCount = 12;
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Contact.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayout_Contact.Size = new System.Drawing.Size(277, 131);
            this.tblLayout_Contact.TabIndex = 12;
            // 
            // lbl_Email
            // 
            this.lbl_Email.AutoSize = true;
            this.lbl_Email.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Email.Location = new System.Drawing.Point(3, 13);
            this.lbl_Email.Name = "lbl_Email";
            this.lbl_Email.Size = new System.Drawing.Size(95, 13);
            this.lbl_Email.TabIndex = 1;
            this.lbl_Email.Text = "E-mail:";
            this.lbl_Email.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.AutoEllipsis = true;
            this.label21.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label21.Location = new System.Drawing.Point(104, 78);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(137, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "label21";
            this.label21.UseMnemonic = false;
            // 
            // label20
            // 
            this.label20.AutoEllipsis = true;
            this.label20.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label20.Location = new System.Drawing.Point(104, 39);
            this.label20.Name = "label20";
            this.tblLayout_Contact.SetRowSpan(this.label20, 3);
            this.label20.Size = new System.Drawing.Size(137, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "label20";
            this.label20.UseMnemonic = false;
            // 
            // label22
            // 
            this.label22.AutoEllipsis = true;
            this.label22.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label22.Location = new System.Drawing.Point(104, 91);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(137, 13);
            this.label22.TabIndex = 9;
            this.label22.Text = "label22";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label22.UseMnemonic = false;
            // 
            // lbl_PNoMobile
            // 
            this.lbl_PNoMobile.AutoSize = true;
            this.lbl_PNoMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_PNoMobile.Location = new System.Drawing.Point(3, 78);
            this.lbl_PNoMobile.Name = "lbl_PNoMobile";
            this.lbl_PNoMobile.Size = new System.Drawing.Size(95, 13);
            this.lbl_PNoMobile.TabIndex = 12;
            this.lbl_PNoMobile.Text = "Phone (Mobile):";
            this.lbl_PNoMobile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_CName
            // 
            this.lbl_CName.AllowDrop = true;
            this.lbl_CName.AutoSize = true;
            this.lbl_CName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_CName.Location = new System.Drawing.Point(3, 0);
            this.lbl_CName.Name = "lbl_CName";
            this.lbl_CName.Size = new System.Drawing.Size(95, 13);
            this.lbl_CName.TabIndex = 0;
            this.lbl_CName.Text = "Contact Name:";
            this.lbl_CName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_PNoOffice
            // 
            this.lbl_PNoOffice.AutoSize = true;
            this.lbl_PNoOffice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_PNoOffice.Location = new System.Drawing.Point(3, 39);
            this.lbl_PNoOffice.Name = "lbl_PNoOffice";
            this.lbl_PNoOffice.Size = new System.Drawing.Size(95, 13);
            this.lbl_PNoOffice.TabIndex = 10;
            this.lbl_PNoOffice.Text = "Phone (Office):";
            this.lbl_PNoOffice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.AutoEllipsis = true;
            this.label18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label18.Location = new System.Drawing.Point(104, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(137, 13);
            this.label18.TabIndex = 5;
            this.label18.Text = "label18";
            this.label18.UseMnemonic = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Door:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_EmailToSMS
            // 
            this.lbl_EmailToSMS.AutoSize = true;
            this.lbl_EmailToSMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_EmailToSMS.Location = new System.Drawing.Point(3, 26);
            this.lbl_EmailToSMS.Name = "lbl_EmailToSMS";
            this.lbl_EmailToSMS.Size = new System.Drawing.Size(95, 13);
            this.lbl_EmailToSMS.TabIndex = 15;
            this.lbl_EmailToSMS.Text = "E-mail To SMS:";
            this.lbl_EmailToSMS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Sensor:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_PNoHome
            // 
            this.lbl_PNoHome.AutoSize = true;
            this.lbl_PNoHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_PNoHome.Location = new System.Drawing.Point(3, 91);
            this.lbl_PNoHome.Name = "lbl_PNoHome";
            this.lbl_PNoHome.Size = new System.Drawing.Size(95, 13);
            this.lbl_PNoHome.TabIndex = 4;
            this.lbl_PNoHome.Text = "Phone (Home):";
            this.lbl_PNoHome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_PSecretary
            // 
            this.lbl_PSecretary.AutoSize = true;
            this.lbl_PSecretary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_PSecretary.Location = new System.Drawing.Point(3, 104);
            this.lbl_PSecretary.Name = "lbl_PSecretary";
            this.lbl_PSecretary.Size = new System.Drawing.Size(95, 14);
            this.lbl_PSecretary.TabIndex = 13;
            this.lbl_PSecretary.Text = "Phone (Secretary):";
            this.lbl_PSecretary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(104, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(137, 14);
            this.label2.TabIndex = 14;
            this.label2.Text = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.AutoEllipsis = true;
            this.label19.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label19.Location = new System.Drawing.Point(104, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(137, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "label19";
            this.label19.UseMnemonic = false;
            // 
            // label32
            // 
            this.label32.AutoEllipsis = true;
            this.label32.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label32.Location = new System.Drawing.Point(104, 26);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(137, 13);
            this.label32.TabIndex = 16;
            this.label32.Text = "label32";
            this.label32.UseMnemonic = false;
            // 
            // lbl_Location
            // 
            this.lbl_Location.Location = new System.Drawing.Point(3, 118);
            this.lbl_Location.Name = "lbl_Location";
            this.lbl_Location.Size = new System.Drawing.Size(95, 14);
            this.lbl_Location.TabIndex = 17;
            this.lbl_Location.Text = "Location";
            this.lbl_Location.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_PBXName
            // 
            this.lbl_PBXName.AutoEllipsis = true;
            this.lbl_PBXName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PBXName.Location = new System.Drawing.Point(104, 118);
            this.lbl_PBXName.Name = "lbl_PBXName";
            this.lbl_PBXName.Size = new System.Drawing.Size(137, 14);
            this.lbl_PBXName.TabIndex = 18;
            this.lbl_PBXName.Text = "label1";
            // 
            // lbl_Memo
            // 
            this.lbl_Memo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Memo.Location = new System.Drawing.Point(10, 412);
            this.lbl_Memo.Name = "lbl_Memo";
            this.lbl_Memo.Size = new System.Drawing.Size(85, 13);
            this.lbl_Memo.TabIndex = 3;
            this.lbl_Memo.Text = "Memo:";
            this.lbl_Memo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tp_Contact
            // 
            this.tp_Contact.Controls.Add(this.panel4);
            this.tp_Contact.Controls.Add(this.panel3);
            this.tp_Contact.Controls.Add(this.gb_Phone);
            this.tp_Contact.Location = new System.Drawing.Point(4, 22);
            this.tp_Contact.Name = "tp_Contact";
            this.tp_Contact.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Contact.Size = new System.Drawing.Size(427, 487);
            this.tp_Contact.TabIndex = 1;
            this.tp_Contact.Text = "Contact";
            this.tp_Contact.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbl_CVoiceMail);
            this.panel4.Controls.Add(this.Voice_Mail);
            this.panel4.Controls.Add(this.Email_To_SMS);
            this.panel4.Controls.Add(this.lbl_CEmailToSMS);
            this.panel4.Controls.Add(this.Email);
            this.panel4.Controls.Add(this.lbl_CEmail);
            this.panel4.Location = new System.Drawing.Point(11, 380);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(398, 90);
            this.panel4.TabIndex = 4;
            // 
            // lbl_CVoiceMail
            // 
            this.lbl_CVoiceMail.Location = new System.Drawing.Point(19, 6);
            this.lbl_CVoiceMail.Name = "lbl_CVoiceMail";
            this.lbl_CVoiceMail.Size = new System.Drawing.Size(78, 18);
            this.lbl_CVoiceMail.TabIndex = 18;
            this.lbl_CVoiceMail.Text = "Voice Mail:";
            this.lbl_CVoiceMail.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Voice_Mail
            // 
            this.Voice_Mail.FormattingEnabled = true;
            this.Voice_Mail.Location = new System.Drawing.Point(103, 3);
            this.Voice_Mail.Name = "Voice_Mail";
            this.Voice_Mail.Size = new System.Drawing.Size(210, 21);
            this.Voice_Mail.TabIndex = 13;
            // 
            // Email_To_SMS
            // 
            this.Email_To_SMS.Location = new System.Drawing.Point(103, 63);
            this.Email_To_SMS.MaxLength = 256;
            this.Email_To_SMS.Name = "Email_To_SMS";
            this.Email_To_SMS.Size = new System.Drawing.Size(210, 20);
            this.Email_To_SMS.TabIndex = 17;
            // 
            // lbl_CEmailToSMS
            // 
            this.lbl_CEmailToSMS.Location = new System.Drawing.Point(16, 66);
            this.lbl_CEmailToSMS.Name = "lbl_CEmailToSMS";
            this.lbl_CEmailToSMS.Size = new System.Drawing.Size(80, 13);
            this.lbl_CEmailToSMS.TabIndex = 16;
            this.lbl_CEmailToSMS.Text = "E-mail To SMS:";
            this.lbl_CEmailToSMS.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Email
            // 
            this.Email.Location = new System.Drawing.Point(103, 35);
            this.Email.MaxLength = 256;
            this.Email.Name = "Email";
            this.Email.Size = new System.Drawing.Size(210, 20);
            this.Email.TabIndex = 15;
            this.Email.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Email.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // lbl_CEmail
            // 
            this.lbl_CEmail.Location = new System.Drawing.Point(17, 38);
            this.lbl_CEmail.Name = "lbl_CEmail";
            this.lbl_CEmail.Size = new System.Drawing.Size(80, 13);
            this.lbl_CEmail.TabIndex = 12;
            this.lbl_CEmail.Text = "E-mail:";
            this.lbl_CEmail.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.PBX_NAME);
            this.panel3.Controls.Add(this.lbl_PBXLocation);
            this.panel3.Controls.Add(this.cb_ContactListGroup);
            this.panel3.Controls.Add(this.lbl_ContactListGroup);
            this.panel3.Controls.Add(this.First_Name);
            this.panel3.Controls.Add(this.Last_Name);
            this.panel3.Controls.Add(this.Contact_Name);
            this.panel3.Controls.Add(this.lbl_CLastName);
            this.panel3.Controls.Add(this.lbl_CstName);
            this.panel3.Controls.Add(this.lbl_CContactName);
            this.panel3.Location = new System.Drawing.Point(6, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(403, 152);
            this.panel3.TabIndex = 1;
            this.panel3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseMove);
            // 
            // PBX_NAME
            // 
            this.PBX_NAME.Location = new System.Drawing.Point(182, 125);
            this.PBX_NAME.MaxLength = 20;
            this.PBX_NAME.Name = "PBX_NAME";
            this.PBX_NAME.ReadOnly = true;
            this.PBX_NAME.Size = new System.Drawing.Size(122, 20);
            this.PBX_NAME.TabIndex = 13;
            // 
            // lbl_PBXLocation
            // 
            this.lbl_PBXLocation.AutoSize = true;
            this.lbl_PBXLocation.Location = new System.Drawing.Point(6, 125);
            this.lbl_PBXLocation.MinimumSize = new System.Drawing.Size(150, 0);
            this.lbl_PBXLocation.Name = "lbl_PBXLocation";
            this.lbl_PBXLocation.Size = new System.Drawing.Size(150, 13);
            this.lbl_PBXLocation.TabIndex = 12;
            this.lbl_PBXLocation.Text = "Location:";
            this.lbl_PBXLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cb_ContactListGroup
            // 
            this.cb_ContactListGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_ContactListGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ContactListGroup.FormattingEnabled = true;
            this.cb_ContactListGroup.LineWidth = 1;
            this.cb_ContactListGroup.Location = new System.Drawing.Point(182, 93);
            this.cb_ContactListGroup.Name = "cb_ContactListGroup";
            this.cb_ContactListGroup.Size = new System.Drawing.Size(121, 21);
            this.cb_ContactListGroup.TabIndex = 11;
            // 
            // lbl_ContactListGroup
            // 
            this.lbl_ContactListGroup.AutoSize = true;
            this.lbl_ContactListGroup.Location = new System.Drawing.Point(6, 95);
            this.lbl_ContactListGroup.MinimumSize = new System.Drawing.Size(150, 0);
            this.lbl_ContactListGroup.Name = "lbl_ContactListGroup";
            this.lbl_ContactListGroup.Size = new System.Drawing.Size(150, 13);
            this.lbl_ContactListGroup.TabIndex = 10;
            this.lbl_ContactListGroup.Text = "Contact List Group:";
            this.lbl_ContactListGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // First_Name
            // 
            this.First_Name.Location = new System.Drawing.Point(291, 52);
            this.First_Name.MaxLength = 20;
            this.First_Name.Name = "First_Name";
            this.First_Name.Size = new System.Drawing.Size(93, 20);
            this.First_Name.TabIndex = 3;
            // 
            // Last_Name
            // 
            this.Last_Name.Location = new System.Drawing.Point(108, 52);
            this.Last_Name.MaxLength = 20;
            this.Last_Name.Name = "Last_Name";
            this.Last_Name.Size = new System.Drawing.Size(93, 20);
            this.Last_Name.TabIndex = 2;
            // 
            // Contact_Name
            // 
            this.Contact_Name.Location = new System.Drawing.Point(108, 18);
            this.Contact_Name.MaxLength = 32;
            this.Contact_Name.Name = "Contact_Name";
            this.Contact_Name.Size = new System.Drawing.Size(176, 20);
            this.Contact_Name.TabIndex = 1;
            this.Contact_Name.TextChanged += new System.EventHandler(this.ContactName_TextChanged);
            this.Contact_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContactName_KeyDown);
            // 
            // lbl_CLastName
            // 
            this.lbl_CLastName.Location = new System.Drawing.Point(6, 55);
            this.lbl_CLastName.Name = "lbl_CLastName";
            this.lbl_CLastName.Size = new System.Drawing.Size(99, 13);
            this.lbl_CLastName.TabIndex = 8;
            this.lbl_CLastName.Text = "Último Nome:";
            this.lbl_CLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_CstName
            // 
            this.lbl_CstName.Location = new System.Drawing.Point(207, 55);
            this.lbl_CstName.Name = "lbl_CstName";
            this.lbl_CstName.Size = new System.Drawing.Size(78, 13);
            this.lbl_CstName.TabIndex = 7;
            this.lbl_CstName.Text = "Primeiro Nome:";
            this.lbl_CstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_CContactName
            // 
            this.lbl_CContactName.Location = new System.Drawing.Point(6, 21);
            this.lbl_CContactName.Name = "lbl_CContactName";
            this.lbl_CContactName.Size = new System.Drawing.Size(99, 13);
            this.lbl_CContactName.TabIndex = 6;
            this.lbl_CContactName.Text = "Nome de Contacto:";
            this.lbl_CContactName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gb_Phone
            // 
            this.gb_Phone.Controls.Add(this.Phone_Scrty);
            this.gb_Phone.Controls.Add(this.lbl_PhoneSecretary);
            this.gb_Phone.Controls.Add(this.cb_contactType);
            this.gb_Phone.Controls.Add(this.lbl_ContactType);
            this.gb_Phone.Controls.Add(this.lbl_Sensor);
            this.gb_Phone.Controls.Add(this.lbl_Door);
            this.gb_Phone.Controls.Add(this.Sensor_No);
            this.gb_Phone.Controls.Add(this.Phone_Home);
            this.gb_Phone.Controls.Add(this.Door_No);
            this.gb_Phone.Controls.Add(this.Phone_Mobile);
            this.gb_Phone.Controls.Add(this.Phone_Office);
            this.gb_Phone.Controls.Add(this.lbl_HomeNo);
            this.gb_Phone.Controls.Add(this.lbl_MobileNo);
            this.gb_Phone.Controls.Add(this.lbl_OfficeNo);
            this.gb_Phone.Location = new System.Drawing.Point(11, 164);
            this.gb_Phone.Name = "gb_Phone";
            this.gb_Phone.Size = new System.Drawing.Size(398, 210);
            this.gb_Phone.TabIndex = 3;
            this.gb_Phone.TabStop = false;
            this.gb_Phone.Text = "Phone";
            // 
            // Phone_Scrty
            // 
            this.Phone_Scrty.Location = new System.Drawing.Point(176, 126);
            this.Phone_Scrty.MaxLength = 64;
            this.Phone_Scrty.Name = "Phone_Scrty";
            this.Phone_Scrty.Size = new System.Drawing.Size(151, 20);
            this.Phone_Scrty.TabIndex = 20;
            this.Phone_Scrty.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Phone_Scrty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // lbl_PhoneSecretary
            // 
            this.lbl_PhoneSecretary.Location = new System.Drawing.Point(22, 126);
            this.lbl_PhoneSecretary.Name = "lbl_PhoneSecretary";
            this.lbl_PhoneSecretary.Size = new System.Drawing.Size(135, 13);
            this.lbl_PhoneSecretary.TabIndex = 19;
            this.lbl_PhoneSecretary.Text = "Phone Number (Secretary):";
            this.lbl_PhoneSecretary.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cb_contactType
            // 
            this.cb_contactType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cb_contactType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_contactType.FormattingEnabled = true;
            this.cb_contactType.Items.AddRange(new object[] {
            "Phone",
            "Door",
            "Sensor"});
            this.cb_contactType.LineWidth = 1;
            this.cb_contactType.Location = new System.Drawing.Point(176, 19);
            this.cb_contactType.Name = "cb_contactType";
            this.cb_contactType.Size = new System.Drawing.Size(121, 21);
            this.cb_contactType.TabIndex = 4;
            this.cb_contactType.SelectedIndexChanged += new System.EventHandler(this.ContactType_changed);
            // 
            // lbl_ContactType
            // 
            this.lbl_ContactType.Location = new System.Drawing.Point(22, 22);
            this.lbl_ContactType.Name = "lbl_ContactType";
            this.lbl_ContactType.Size = new System.Drawing.Size(135, 13);
            this.lbl_ContactType.TabIndex = 18;
            this.lbl_ContactType.Text = "Contact";
            this.lbl_ContactType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_Sensor
            // 
            this.lbl_Sensor.Location = new System.Drawing.Point(22, 182);
            this.lbl_Sensor.Name = "lbl_Sensor";
            this.lbl_Sensor.Size = new System.Drawing.Size(135, 13);
            this.lbl_Sensor.TabIndex = 17;
            this.lbl_Sensor.Text = "Sensor:";
            this.lbl_Sensor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_Door
            // 
            this.lbl_Door.Location = new System.Drawing.Point(22, 155);
            this.lbl_Door.Name = "lbl_Door";
            this.lbl_Door.Size = new System.Drawing.Size(135, 13);
            this.lbl_Door.TabIndex = 16;
            this.lbl_Door.Text = "Door:";
            this.lbl_Door.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Sensor_No
            // 
            this.Sensor_No.Location = new System.Drawing.Point(176, 182);
            this.Sensor_No.MaxLength = 2;
            this.Sensor_No.Name = "Sensor_No";
            this.Sensor_No.Size = new System.Drawing.Size(74, 20);
            this.Sensor_No.TabIndex = 9;
            this.Sensor_No.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Sensor_No.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // Phone_Home
            // 
            this.Phone_Home.Location = new System.Drawing.Point(176, 98);
            this.Phone_Home.MaxLength = 64;
            this.Phone_Home.Name = "Phone_Home";
            this.Phone_Home.Size = new System.Drawing.Size(151, 20);
            this.Phone_Home.TabIndex = 7;
            this.Phone_Home.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Phone_Home.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // Door_No
            // 
            this.Door_No.Location = new System.Drawing.Point(176, 154);
            this.Door_No.MaxLength = 2;
            this.Door_No.Name = "Door_No";
            this.Door_No.Size = new System.Drawing.Size(74, 20);
            this.Door_No.TabIndex = 8;
            this.Door_No.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Door_No.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // Phone_Mobile
            // 
            this.Phone_Mobile.Location = new System.Drawing.Point(176, 71);
            this.Phone_Mobile.MaxLength = 64;
            this.Phone_Mobile.Name = "Phone_Mobile";
            this.Phone_Mobile.Size = new System.Drawing.Size(151, 20);
            this.Phone_Mobile.TabIndex = 6;
            this.Phone_Mobile.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Phone_Mobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // Phone_Office
            // 
            this.Phone_Office.Location = new System.Drawing.Point(176, 46);
            this.Phone_Office.MaxLength = 64;
            this.Phone_Office.Name = "Phone_Office";
            this.Phone_Office.Size = new System.Drawing.Size(151, 20);
            this.Phone_Office.TabIndex = 5;
            this.Phone_Office.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.Phone_Office.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // lbl_HomeNo
            // 
            this.lbl_HomeNo.Location = new System.Drawing.Point(22, 100);
            this.lbl_HomeNo.Name = "lbl_HomeNo";
            this.lbl_HomeNo.Size = new System.Drawing.Size(135, 13);
            this.lbl_HomeNo.TabIndex = 2;
            this.lbl_HomeNo.Text = "Phone Number (Home):";
            this.lbl_HomeNo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_MobileNo
            // 
            this.lbl_MobileNo.Location = new System.Drawing.Point(22, 74);
            this.lbl_MobileNo.Name = "lbl_MobileNo";
            this.lbl_MobileNo.Size = new System.Drawing.Size(135, 13);
            this.lbl_MobileNo.TabIndex = 1;
            this.lbl_MobileNo.Text = "Phone Number (Mobile):";
            this.lbl_MobileNo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_OfficeNo
            // 
            this.lbl_OfficeNo.Location = new System.Drawing.Point(22, 48);
            this.lbl_OfficeNo.Name = "lbl_OfficeNo";
            this.lbl_OfficeNo.Size = new System.Drawing.Size(135, 13);
            this.lbl_OfficeNo.TabIndex = 0;
            this.lbl_OfficeNo.Text = "Phone Number (Office):";
            this.lbl_OfficeNo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tp_Company
            // 
            this.tp_Company.Controls.Add(this.gb_Company);
            this.tp_Company.Location = new System.Drawing.Point(4, 22);
            this.tp_Company.Name = "tp_Company";
            this.tp_Company.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Company.Size = new System.Drawing.Size(427, 487);
            this.tp_Company.TabIndex = 2;
            this.tp_Company.Text = "Company";
            this.tp_Company.UseVisualStyleBackColor = true;
            // 
            // gb_Company
            // 
            this.gb_Company.Controls.Add(this.FAX);
            this.gb_Company.Controls.Add(this.PostCode);
            this.gb_Company.Controls.Add(this.Address);
            this.gb_Company.Controls.Add(this.Section);
            this.gb_Company.Controls.Add(this.Department);
            this.gb_Company.Controls.Add(this.Company_Name);
            this.gb_Company.Controls.Add(this.lbl_CFax);
            this.gb_Company.Controls.Add(this.lbl_CPostCode);
            this.gb_Company.Controls.Add(this.lbl_CAddress);
            this.gb_Company.Controls.Add(this.lbl_CSection);
            this.gb_Company.Controls.Add(this.lbl_CDepartment);
            this.gb_Company.Controls.Add(this.lbl_Company);
            this.gb_Company.Location = new System.Drawing.Point(6, 23);
            this.gb_Company.Name = "gb_Company";
            this.gb_Company.Size = new System.Drawing.Size(402, 403);
            this.gb_Company.TabIndex = 0;
            this.gb_Company.TabStop = false;
            this.gb_Company.Text = "Company";
            // 
            // FAX
            // 
            this.FAX.Location = new System.Drawing.Point(132, 225);
            this.FAX.MaxLength = 64;
            this.FAX.Name = "FAX";
            this.FAX.Size = new System.Drawing.Size(124, 20);
            this.FAX.TabIndex = 16;
            this.FAX.TextChanged += new System.EventHandler(this.Phone_TextChanged);
            this.FAX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_KeyPress);
            // 
            // PostCode
            // 
            this.PostCode.Location = new System.Drawing.Point(132, 194);
            this.PostCode.MaxLength = 16;
            this.PostCode.Name = "PostCode";
            this.PostCode.Size = new System.Drawing.Size(124, 20);
            this.PostCode.TabIndex = 15;
            // 
            // Address
            // 
            this.Address.Location = new System.Drawing.Point(132, 131);
            this.Address.MaxLength = 128;
            this.Address.Multiline = true;
            this.Address.Name = "Address";
            this.Address.Size = new System.Drawing.Size(249, 52);
            this.Address.TabIndex = 14;
            this.Address.Leave += new System.EventHandler(this.Address_Leave);
            this.Address.Enter += new System.EventHandler(this.Address_Enter);
            // 
            // Section
            // 
            this.Section.Location = new System.Drawing.Point(132, 100);
            this.Section.MaxLength = 64;
            this.Section.Name = "Section";
            this.Section.Size = new System.Drawing.Size(249, 20);
            this.Section.TabIndex = 13;
            // 
            // Department
            // 
            this.Department.Location = new System.Drawing.Point(132, 69);
            this.Department.MaxLength = 64;
            this.Department.Name = "Department";
            this.Department.Size = new System.Drawing.Size(249, 20);
            this.Department.TabIndex = 12;
            // 
            // Company_Name
            // 
            this.Company_Name.Location = new System.Drawing.Point(132, 38);
            this.Company_Name.MaxLength = 64;
            this.Company_Name.Name = "Company_Name";
            this.Company_Name.Size = new System.Drawing.Size(249, 20);
            this.Company_Name.TabIndex = 11;
            // 
            // lbl_CFax
            // 
            this.lbl_CFax.Location = new System.Drawing.Point(11, 228);
            this.lbl_CFax.Name = "lbl_CFax";
            this.lbl_CFax.Size = new System.Drawing.Size(116, 13);
            this.lbl_CFax.TabIndex = 5;
            this.lbl_CFax.Text = "FAX:";
            this.lbl_CFax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_CPostCode
            // 
            this.lbl_CPostCode.Location = new System.Drawing.Point(11, 194);
            this.lbl_CPostCode.Name = "lbl_CPostCode";
            this.lbl_CPostCode.Size = new System.Drawing.Size(116, 13);
            this.lbl_CPostCode.TabIndex = 4;
            this.lbl_CPostCode.Text = "Postal Code:";
            this.lbl_CPostCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_CAddress
            // 
            this.lbl_CAddress.Location = new System.Drawing.Point(11, 134);
            this.lbl_CAddress.Name = "lbl_CAddress";
            this.lbl_CAddress.Size = new System.Drawing.Size(116, 13);
            this.lbl_CAddress.TabIndex = 3;
            this.lbl_CAddress.Text = "Address:";
            this.lbl_CAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_CSection
            // 
            this.lbl_CSection.Location = new System.Drawing.Point(11, 99);
            this.lbl_CSection.Name = "lbl_CSection";
            this.lbl_CSection.Size = new System.Drawing.Size(116, 13);
            this.lbl_CSection.TabIndex = 2;
            this.lbl_CSection.Text = "Section:";
            this.lbl_CSection.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_CDepartment
            // 
            this.lbl_CDepartment.Location = new System.Drawing.Point(11, 72);
            this.lbl_CDepartment.Name = "lbl_CDepartment";
            this.lbl_CDepartment.Size = new System.Drawing.Size(116, 13);
            this.lbl_CDepartment.TabIndex = 1;
            this.lbl_CDepartment.Text = "Department:";
            this.lbl_CDepartment.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbl_Company
            // 
            this.lbl_Company.Location = new System.Drawing.Point(11, 41);
            this.lbl_Company.Name = "lbl_Company";
            this.lbl_Company.Size = new System.Drawing.Size(116, 13);
            this.lbl_Company.TabIndex = 0;
            this.lbl_Company.Text = "Nombre de la empresa:";
            this.lbl_Company.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tp_Popup
            // 
            this.tp_Popup.Controls.Add(this.tblLayout_PopupImage);
            this.tp_Popup.Controls.Add(this.groupBox1);
            this.tp_Popup.Controls.Add(this.panel5);
            this.tp_Popup.Controls.Add(this.gb_URL);
            this.tp_Popup.Location = new System.Drawing.Point(4, 22);
            this.tp_Popup.Name = "tp_Popup";
            this.tp_Popup.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Popup.Size = new System.Drawing.Size(427, 487);
            this.tp_Popup.TabIndex = 3;
            this.tp_Popup.Text = "Popup";
            this.tp_Popup.UseVisualStyleBackColor = true;
            // 
            // tblLayout_PopupImage
            // 
            this.tblLayout_PopupImage.ColumnCount = 1;
            this.tblLayout_PopupImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_PopupImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tblLayout_PopupImage.Controls.Add(this.pic_PopupImage, 0, 0);
            this.tblLayout_PopupImage.Location = new System.Drawing.Point(312, 25);
            this.tblLayout_PopupImage.Margin = new System.Windows.Forms.Padding(2);
            this.tblLayout_PopupImage.Name = "tblLayout_PopupImage";
            this.tblLayout_PopupImage.RowCount = 1;
            this.tblLayout_PopupImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_PopupImage.Size = new System.Drawing.Size(96, 116);
            this.tblLayout_PopupImage.TabIndex = 4;
            // 
            // pic_PopupImage
            // 
            this.pic_PopupImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pic_PopupImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_PopupImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic_PopupImage.Image = global::CA.Properties.Resources.Contact_user;
            this.pic_PopupImage.Location = new System.Drawing.Point(3, 3);
            this.pic_PopupImage.Name = "pic_PopupImage";
            this.pic_PopupImage.Size = new System.Drawing.Size(90, 110);
            this.pic_PopupImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_PopupImage.TabIndex = 1;
            this.pic_PopupImage.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Memo);
            this.groupBox1.Controls.Add(this.lbl_PMemo);
            this.groupBox1.Location = new System.Drawing.Point(6, 381);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(402, 100);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // Memo
            // 
            this.Memo.Location = new System.Drawing.Point(79, 19);
            this.Memo.MaxLength = 256;
            this.Memo.Multiline = true;
            this.Memo.Name = "Memo";
            this.Memo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Memo.Size = new System.Drawing.Size(303, 67);
            this.Memo.TabIndex = 11;
            this.Memo.TextChanged += new System.EventHandler(this.TxtRing_TextChanged);
            this.Memo.Leave += new System.EventHandler(this.Memo_Leave);
            this.Memo.Enter += new System.EventHandler(this.Memo_Enter);
            // 
            // lbl_PMemo
            // 
            this.lbl_PMemo.AutoSize = true;
            this.lbl_PMemo.Location = new System.Drawing.Point(6, 19);
            this.lbl_PMemo.Name = "lbl_PMemo";
            this.lbl_PMemo.Size = new System.Drawing.Size(39, 13);
            this.lbl_PMemo.TabIndex = 4;
            this.lbl_PMemo.Text = "Memo:";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btn_RingPlay);
            this.panel5.Controls.Add(this.btn_BrowseRing);
            this.panel5.Controls.Add(this.Ring_URL);
            this.panel5.Controls.Add(this.ChkBox_Ring);
            this.panel5.Controls.Add(this.btn_BrowseImage);
            this.panel5.Controls.Add(this.Image_URL);
            this.panel5.Controls.Add(this.Chkbox_Image);
            this.panel5.Location = new System.Drawing.Point(3, 15);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(310, 151);
            this.panel5.TabIndex = 1;
            // 
            // btn_RingPlay
            // 
            this.btn_RingPlay.BackColor = System.Drawing.Color.Transparent;
            this.btn_RingPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_RingPlay.Enabled = false;
            this.btn_RingPlay.ForeColor = System.Drawing.Color.Transparent;
            this.btn_RingPlay.Image = ((System.Drawing.Image)(resources.GetObject("btn_RingPlay.Image")));
            this.btn_RingPlay.Location = new System.Drawing.Point(224, 118);
            this.btn_RingPlay.Name = "btn_RingPlay";
            this.btn_RingPlay.Size = new System.Drawing.Size(71, 24);
            this.btn_RingPlay.TabIndex = 7;
            this.btn_RingPlay.UseVisualStyleBackColor = false;
            this.btn_RingPlay.Click += new System.EventHandler(this.ButtonClick);
            // 
            // btn_BrowseRing
            // 
            this.btn_BrowseRing.AutoSize = true;
            this.btn_BrowseRing.Location = new System.Drawing.Point(224, 89);
            this.btn_BrowseRing.Name = "btn_BrowseRing";
            this.btn_BrowseRing.Size = new System.Drawing.Size(71, 27);
            this.btn_BrowseRing.TabIndex = 6;
            this.btn_BrowseRing.Text = "Browse";
            this.btn_BrowseRing.UseVisualStyleBackColor = true;
            this.btn_BrowseRing.Click += new System.EventHandler(this.ButtonClick);
            // 
            // Ring_URL
            // 
            this.Ring_URL.BackColor = System.Drawing.SystemColors.Control;
            this.Ring_URL.Enabled = false;
            this.Ring_URL.Location = new System.Drawing.Point(12, 92);
            this.Ring_URL.MaxLength = 256;
            this.Ring_URL.Name = "Ring_URL";
            this.Ring_URL.Size = new System.Drawing.Size(206, 20);
            this.Ring_URL.TabIndex = 5;
            this.Ring_URL.TextChanged += new System.EventHandler(this.TxtRing_TextChanged);
            // 
            // ChkBox_Ring
            // 
            this.ChkBox_Ring.AutoSize = true;
            this.ChkBox_Ring.Location = new System.Drawing.Point(12, 69);
            this.ChkBox_Ring.Name = "ChkBox_Ring";
            this.ChkBox_Ring.Size = new System.Drawing.Size(80, 17);
            this.ChkBox_Ring.TabIndex = 4;
            this.ChkBox_Ring.Text = "Ring Profile";
            this.ChkBox_Ring.UseVisualStyleBackColor = true;
            this.ChkBox_Ring.CheckedChanged += new System.EventHandler(this.Popup_CheckChanged);
            // 
            // btn_BrowseImage
            // 
            this.btn_BrowseImage.AutoSize = true;
            this.btn_BrowseImage.Location = new System.Drawing.Point(224, 30);
            this.btn_BrowseImage.Name = "btn_BrowseImage";
            this.btn_BrowseImage.Size = new System.Drawing.Size(71, 27);
            this.btn_BrowseImage.TabIndex = 3;
            this.btn_BrowseImage.Text = "Browse";
            this.btn_BrowseImage.UseVisualStyleBackColor = true;
            this.btn_BrowseImage.Click += new System.EventHandler(this.ButtonClick);
            // 
            // Image_URL
            // 
            this.Image_URL.BackColor = System.Drawing.SystemColors.Control;
            this.Image_URL.Enabled = false;
            this.Image_URL.Location = new System.Drawing.Point(12, 34);
            this.Image_URL.MaxLength = 256;
            this.Image_URL.Name = "Image_URL";
            this.Image_URL.Size = new System.Drawing.Size(206, 20);
            this.Image_URL.TabIndex = 2;
            this.Image_URL.TextChanged += new System.EventHandler(this.TxtRing_TextChanged);
            this.Image_URL.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // Chkbox_Image
            // 
            this.Chkbox_Image.AutoSize = true;
            this.Chkbox_Image.Location = new System.Drawing.Point(12, 10);
            this.Chkbox_Image.Name = "Chkbox_Image";
            this.Chkbox_Image.Size = new System.Drawing.Size(116, 17);
            this.Chkbox_Image.TabIndex = 1;
            this.Chkbox_Image.Text = "„P„€„r„„„€„‚„~„\u008D„z „~„p„q„€„‚";
            this.Chkbox_Image.UseVisualStyleBackColor = true;
            this.Chkbox_Image.CheckedChanged += new System.EventHandler(this.Popup_CheckChanged);
            // 
            // gb_URL
            // 
            this.gb_URL.Controls.Add(this.th_URL);
            this.gb_URL.Controls.Add(this.nd_URL);
            this.gb_URL.Controls.Add(this.st_URL);
            this.gb_URL.Controls.Add(this.lbl_3rdURL);
            this.gb_URL.Controls.Add(this.lbl_2ndURL);
            this.gb_URL.Controls.Add(this.lbl_1stURL);
            this.gb_URL.Location = new System.Drawing.Point(6, 181);
            this.gb_URL.Name = "gb_URL";
            this.gb_URL.Size = new System.Drawing.Size(402, 194);
            this.gb_URL.TabIndex = 2;
            this.gb_URL.TabStop = false;
            this.gb_URL.Text = "URL";
            // 
            // th_URL
            // 
            this.th_URL.Location = new System.Drawing.Point(6, 161);
            this.th_URL.MaxLength = 256;
            this.th_URL.Name = "th_URL";
            this.th_URL.Size = new System.Drawing.Size(376, 20);
            this.th_URL.TabIndex = 10;
            this.th_URL.TextChanged += new System.EventHandler(this.TxtRing_TextChanged);
            // 
            // nd_URL
            // 
            this.nd_URL.Location = new System.Drawing.Point(6, 122);
            this.nd_URL.MaxLength = 256;
            this.nd_URL.Name = "nd_URL";
            this.nd_URL.Size = new System.Drawing.Size(376, 20);
            this.nd_URL.TabIndex = 9;
            this.nd_URL.TextChanged += new System.EventHandler(this.TxtRing_TextChanged);
            // 
            // st_URL
            // 
            this.st_URL.Location = new System.Drawing.Point(6, 57);
            this.st_URL.MaxLength = 256;
            this.st_URL.Name = "st_URL";
            this.st_URL.Size = new System.Drawing.Size(376, 20);
            this.st_URL.TabIndex = 8;
            this.st_URL.TextChanged += new System.EventHandler(this.TxtRing_TextChanged);
            // 
            // lbl_3rdURL
            // 
            this.lbl_3rdURL.AutoSize = true;
            this.lbl_3rdURL.Location = new System.Drawing.Point(3, 145);
            this.lbl_3rdURL.Name = "lbl_3rdURL";
            this.lbl_3rdURL.Size = new System.Drawing.Size(232, 13);
            this.lbl_3rdURL.TabIndex = 2;
            this.lbl_3rdURL.Text = "3rd URL for Database (Access from main menu)";
            // 
            // lbl_2ndURL
            // 
            this.lbl_2ndURL.AutoSize = true;
            this.lbl_2ndURL.Location = new System.Drawing.Point(3, 89);
            this.lbl_2ndURL.Name = "lbl_2ndURL";
            this.lbl_2ndURL.Size = new System.Drawing.Size(273, 13);
            this.lbl_2ndURL.TabIndex = 1;
            this.lbl_2ndURL.Text = "2nd URL for Database (Automatic pop-up for phone call)";
            // 
            // lbl_1stURL
            // 
            this.lbl_1stURL.AutoSize = true;
            this.lbl_1stURL.Location = new System.Drawing.Point(3, 25);
            this.lbl_1stURL.Name = "lbl_1stURL";
            this.lbl_1stURL.Size = new System.Drawing.Size(386, 13);
            this.lbl_1stURL.TabIndex = 0;
            this.lbl_1stURL.Text = "1st URL for Network Camera(Automatic pop-up for call/Automatic close after call";
            // 
            // CContactList
            // 
            this.AcceptButton = this.but_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CA.Properties.Resources.contact;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.but_Cancel;
            this.ClientSize = new System.Drawing.Size(463, 568);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CContactList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CContactList";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CContactList_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CContact_Closing);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tc_ContactList.ResumeLayout(false);
            this.tp_General.ResumeLayout(false);
            this.tp_General.PerformLayout();
            this.tblLayout_SummaryImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_SummaryImage)).EndInit();
            this.gb_SPopup.ResumeLayout(false);
            this.tblLayout_Popup.ResumeLayout(false);
            this.gb_SCompany.ResumeLayout(false);
            this.tblLayout_Company.ResumeLayout(false);
            this.tblLayout_Company.PerformLayout();
            this.gb_SContact.ResumeLayout(false);
            this.tblLayout_Contact.ResumeLayout(false);
            this.tblLayout_Contact.PerformLayout();
            this.tp_Contact.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.gb_Phone.ResumeLayout(false);
            this.gb_Phone.PerformLayout();
            this.tp_Company.ResumeLayout(false);
            this.gb_Company.ResumeLayout(false);
            this.gb_Company.PerformLayout();
            this.tp_Popup.ResumeLayout(false);
            this.tblLayout_PopupImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_PopupImage)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.gb_URL.ResumeLayout(false);
            this.gb_URL.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
