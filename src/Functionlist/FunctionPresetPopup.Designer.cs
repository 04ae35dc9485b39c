namespace CA.Functionlist
{
    partial class FunctionPresetPopup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunctionPresetPopup));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gbUMGreeting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.chbUMNum = new System.Windows.Forms.CheckBox();
            this.lblUMNum = new System.Windows.Forms.Label();
            this.cbUMNum = new Components.CEventTextBox.CEventBox();
            this.gbFeatureNum = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.chbEnableFNum = new System.Windows.Forms.CheckBox();
            this.lblFeaturenNum = new System.Windows.Forms.Label();
            this.tbFeatureNum = new System.Windows.Forms.TextBox();
            this.gbAbsentMessage = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.rbAbsent01 = new System.Windows.Forms.RadioButton();
            this.rbAbsent02 = new System.Windows.Forms.RadioButton();
            this.rbAbsent03 = new System.Windows.Forms.RadioButton();
            this.rbAbsent04 = new System.Windows.Forms.RadioButton();
            this.tbSameAsFuncname = new System.Windows.Forms.TextBox();
            this.tbNewAbsent = new System.Windows.Forms.TextBox();
            this.am_imageCombo = new Components.CImageComboBox.ImageCombo();
            this.gbForwardDND = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.chbDNDEnable = new System.Windows.Forms.CheckBox();
            this.lblDND01 = new System.Windows.Forms.Label();
            this.cbExternal = new Components.CImageComboBox.CDividerCombox();
            this.lblDND02 = new System.Windows.Forms.Label();
            this.cbInternal = new Components.CImageComboBox.CDividerCombox();
            this.chbDNDSame = new System.Windows.Forms.CheckBox();
            this.tbExternal = new Components.CEventTextBox.CEventBox();
            this.tbInternal = new Components.CEventTextBox.CEventBox();
            this.chbSaveNewFunction = new System.Windows.Forms.CheckBox();
            this.lblNewFunctionName = new System.Windows.Forms.Label();
            this.tbPresetName = new System.Windows.Forms.TextBox();
            this.gBAvailContact = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cBPhoneOffice = new System.Windows.Forms.CheckBox();
            this.cBPhoneMobile = new System.Windows.Forms.CheckBox();
            this.cBPhoneHome = new System.Windows.Forms.CheckBox();
            this.cBSecretary = new System.Windows.Forms.CheckBox();
            this.cBChat = new System.Windows.Forms.CheckBox();
            this.lblPhoneOffice = new System.Windows.Forms.Label();
            this.lblPhoneMobile = new System.Windows.Forms.Label();
            this.lblPhoneHome = new System.Windows.Forms.Label();
            this.lblSecretary = new System.Windows.Forms.Label();
            this.lblChat = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.am_imageList = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbFeatureNum.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.gbAbsentMessage.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbForwardDND.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gBAvailContact.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.gbUMGreeting.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 677);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(444, 8);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(7, 677);
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(7, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(437, 8);
            this.panel3.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(437, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(7, 669);
            this.panel4.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(7, 647);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(430, 30);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOK.Location = new System.Drawing.Point(273, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(74, 24);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(353, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(74, 24);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.gbFeatureNum, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.gbAbsentMessage, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.gbForwardDND, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.chbSaveNewFunction, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblNewFunctionName, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tbPresetName, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.gBAvailContact, 1, 10);
            this.tableLayoutPanel2.Controls.Add(this.gbUMGreeting, 1, 11);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(7, 8);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 12;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(430, 640);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.TabStop = true;
            // 
            // gbUMGreeting
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.gbUMGreeting, 2);
            this.gbUMGreeting.Controls.Add(this.tableLayoutPanel7);
            this.gbUMGreeting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbUMGreeting.Location = new System.Drawing.Point(3, 403);
            this.gbUMGreeting.Name = "gbUMGreeting";
            this.gbUMGreeting.Size = new System.Drawing.Size(424, 72);
            this.gbUMGreeting.Visible = false;
            this.gbUMGreeting.TabIndex = 9;
            this.gbUMGreeting.TabStop = false;
            this.gbUMGreeting.Text = "UM Personal Greeting Number";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.chbUMNum, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblUMNum, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.cbUMNum, 1, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(418, 58);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // chbUMNum
            // 
            this.chbUMNum.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.chbUMNum, 2);
            this.chbUMNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbUMNum.Location = new System.Drawing.Point(3, 3);
            this.chbUMNum.Name = "chbUMNum";
            this.chbUMNum.Size = new System.Drawing.Size(412, 18);
            this.chbUMNum.TabIndex = 23;
            this.chbUMNum.Text = "Change";
            this.chbUMNum.UseVisualStyleBackColor = true;
            this.chbUMNum.CheckedChanged += new System.EventHandler(this.chbEnableUMPerGreeting_CheckedChanged);
            // 
            // lblUMNum
            // 
            this.lblUMNum.AutoEllipsis = true;
            this.lblUMNum.AutoSize = true;
            this.lblUMNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUMNum.Location = new System.Drawing.Point(3, 24);
            this.lblUMNum.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblUMNum.Name = "lblUMNum";
            this.lblUMNum.Size = new System.Drawing.Size(120, 20);
            this.lblUMNum.TabIndex = 1;
            this.lblUMNum.Text = "UM Personal Greeting Number:";
            this.lblUMNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbUMNum
            // 
            this.cbUMNum.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbUMNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUMNum.DropDownWidth = 100;
            this.cbUMNum.Enabled = false;
            this.cbUMNum.FormattingEnabled = true;
            this.cbUMNum.Location = new System.Drawing.Point(129, 27);
            this.cbUMNum.Name = "cbUMNum";
            this.cbUMNum.Size = new System.Drawing.Size(1000, 20);
            this.cbUMNum.TabIndex = 24;
            // 
            // gbFeatureNum
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.gbFeatureNum, 2);
            this.gbFeatureNum.Controls.Add(this.tableLayoutPanel5);
            this.gbFeatureNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFeatureNum.Location = new System.Drawing.Point(3, 403);
            this.gbFeatureNum.Name = "gbFeatureNum";
            this.gbFeatureNum.Size = new System.Drawing.Size(424, 77);
            this.gbFeatureNum.TabIndex = 7;
            this.gbFeatureNum.TabStop = false;
            this.gbFeatureNum.Text = "Feature Number";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.chbEnableFNum, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblFeaturenNum, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tbFeatureNum, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(418, 58);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // chbEnableFNum
            // 
            this.chbEnableFNum.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.chbEnableFNum, 2);
            this.chbEnableFNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbEnableFNum.Location = new System.Drawing.Point(3, 3);
            this.chbEnableFNum.Name = "chbEnableFNum";
            this.chbEnableFNum.Size = new System.Drawing.Size(412, 18);
            this.chbEnableFNum.TabIndex = 16;
            this.chbEnableFNum.Text = "Enable";
            this.chbEnableFNum.UseVisualStyleBackColor = true;
            this.chbEnableFNum.CheckedChanged += new System.EventHandler(this.chbEnableFNum_CheckedChanged);
            // 
            // lblFeaturenNum
            // 
            this.lblFeaturenNum.AutoEllipsis = true;
            this.lblFeaturenNum.AutoSize = true;
            this.lblFeaturenNum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFeaturenNum.Location = new System.Drawing.Point(3, 24);
            this.lblFeaturenNum.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblFeaturenNum.Name = "lblFeaturenNum";
            this.lblFeaturenNum.Size = new System.Drawing.Size(120, 26);
            this.lblFeaturenNum.TabIndex = 1;
            this.lblFeaturenNum.Text = "Feature number:";
            this.lblFeaturenNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFeatureNum
            // 
            this.tbFeatureNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFeatureNum.Enabled = false;
            this.tbFeatureNum.Location = new System.Drawing.Point(129, 27);
            this.tbFeatureNum.MaxLength = 32;
            this.tbFeatureNum.Name = "tbFeatureNum";
            this.tbFeatureNum.Size = new System.Drawing.Size(286, 20);
            this.tbFeatureNum.TabIndex = 17;
            this.tbFeatureNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFeatureNum_KeyPress);
            this.tbFeatureNum.TextChanged += new System.EventHandler(this.tbFeatureNum_TextChanged);
            // 
            // gbAbsentMessage
            // 
            this.gbAbsentMessage.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.gbAbsentMessage, 2);
            this.gbAbsentMessage.Controls.Add(this.tableLayoutPanel3);
            this.gbAbsentMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAbsentMessage.Location = new System.Drawing.Point(3, 72);
            this.gbAbsentMessage.Name = "gbAbsentMessage";
            this.gbAbsentMessage.Size = new System.Drawing.Size(424, 181);
            this.gbAbsentMessage.TabIndex = 3;
            this.gbAbsentMessage.TabStop = false;
            this.gbAbsentMessage.Text = "Absent Message";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel3.Controls.Add(this.rbAbsent01, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbAbsent02, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.rbAbsent03, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.rbAbsent04, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.tbSameAsFuncname, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.tbNewAbsent, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.am_imageCombo, 2, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(418, 162);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // rbAbsent01
            // 
            this.rbAbsent01.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.rbAbsent01, 3);
            this.rbAbsent01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAbsent01.Enabled = false;
            this.rbAbsent01.Location = new System.Drawing.Point(3, 3);
            this.rbAbsent01.Name = "rbAbsent01";
            this.rbAbsent01.Size = new System.Drawing.Size(412, 18);
            this.rbAbsent01.TabIndex = 3;
            this.rbAbsent01.Text = "Same as function list name:";
            this.rbAbsent01.UseVisualStyleBackColor = true;
            this.rbAbsent01.Click += new System.EventHandler(this.rbAbsent01_Click);
            // 
            // rbAbsent02
            // 
            this.rbAbsent02.AutoSize = true;
            this.rbAbsent02.Checked = true;
            this.tableLayoutPanel3.SetColumnSpan(this.rbAbsent02, 3);
            this.rbAbsent02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAbsent02.Location = new System.Drawing.Point(3, 64);
            this.rbAbsent02.Name = "rbAbsent02";
            this.rbAbsent02.Size = new System.Drawing.Size(412, 18);
            this.rbAbsent02.TabIndex = 5;
            this.rbAbsent02.TabStop = true;
            this.rbAbsent02.Text = "Set absent message (16 characters):";
            this.rbAbsent02.UseVisualStyleBackColor = true;
            this.rbAbsent02.Click += new System.EventHandler(this.rbAbsent02_Click);
            this.rbAbsent02.CheckedChanged += new System.EventHandler(this.rbAbsent02_CheckedChanged);
            // 
            // rbAbsent03
            // 
            this.rbAbsent03.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.rbAbsent03, 3);
            this.rbAbsent03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAbsent03.Location = new System.Drawing.Point(3, 114);
            this.rbAbsent03.Name = "rbAbsent03";
            this.rbAbsent03.Size = new System.Drawing.Size(412, 18);
            this.rbAbsent03.TabIndex = 6;
            this.rbAbsent03.Text = "Do not change absent message.";
            this.rbAbsent03.UseVisualStyleBackColor = true;
            this.rbAbsent03.Click += new System.EventHandler(this.rbAbsent03_Click);
            // 
            // rbAbsent04
            // 
            this.rbAbsent04.AutoSize = true;
            this.rbAbsent04.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.SetColumnSpan(this.rbAbsent04, 3);
            this.rbAbsent04.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbAbsent04.Location = new System.Drawing.Point(3, 138);
            this.rbAbsent04.Name = "rbAbsent04";
            this.rbAbsent04.Size = new System.Drawing.Size(412, 21);
            this.rbAbsent04.TabIndex = 7;
            this.rbAbsent04.Text = "Clear absent message.";
            this.rbAbsent04.UseVisualStyleBackColor = false;
            this.rbAbsent04.Click += new System.EventHandler(this.rbAbsent04_Click);
            this.rbAbsent04.CheckedChanged += new System.EventHandler(this.rbAbsent04_CheckedChanged);
            // 
            // tbSameAsFuncname
            // 
            this.tbSameAsFuncname.Enabled = false;
            this.tbSameAsFuncname.Location = new System.Drawing.Point(123, 27);
            this.tbSameAsFuncname.Name = "tbSameAsFuncname";
            this.tbSameAsFuncname.Size = new System.Drawing.Size(150, 20);
            this.tbSameAsFuncname.TabIndex = 4;
            // 
            // tbNewAbsent
            // 
            this.tbNewAbsent.Location = new System.Drawing.Point(123, 88);
            this.tbNewAbsent.MaxLength = 16;
            this.tbNewAbsent.Name = "tbNewAbsent";
            this.tbNewAbsent.Size = new System.Drawing.Size(150, 20);
            this.tbNewAbsent.TabIndex = 8;
            this.tbNewAbsent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNewAbsent_KeyPress);
            this.tbNewAbsent.TextChanged += new System.EventHandler(this.tbNewAbsent_TextChanged);
            // 
            // am_imageCombo
            // 
            this.am_imageCombo.Dock = System.Windows.Forms.DockStyle.Left;
            this.am_imageCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.am_imageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.am_imageCombo.DropDownWidth = 50;
            this.am_imageCombo.FormattingEnabled = true;
            this.am_imageCombo.IntegralHeight = false;
            this.am_imageCombo.ItemHeight = 25;
            this.am_imageCombo.Location = new System.Drawing.Point(301, 27);
            this.am_imageCombo.Name = "am_imageCombo";
            this.am_imageCombo.Size = new System.Drawing.Size(40, 31);
            this.am_imageCombo.TabIndex = 9;
            // 
            // gbForwardDND
            // 
            this.gbForwardDND.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.gbForwardDND, 2);
            this.gbForwardDND.Controls.Add(this.tableLayoutPanel4);
            this.gbForwardDND.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbForwardDND.Location = new System.Drawing.Point(3, 264);
            this.gbForwardDND.Name = "gbForwardDND";
            this.gbForwardDND.Size = new System.Drawing.Size(424, 128);
            this.gbForwardDND.TabIndex = 5;
            this.gbForwardDND.TabStop = false;
            this.gbForwardDND.Text = "Forward/DND";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.chbDNDEnable, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblDND01, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.cbExternal, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblDND02, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.cbInternal, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.chbDNDSame, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.tbExternal, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.tbInternal, 2, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(418, 109);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // chbDNDEnable
            // 
            this.chbDNDEnable.AutoSize = true;
            this.chbDNDEnable.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.chbDNDEnable, 3);
            this.chbDNDEnable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDNDEnable.Location = new System.Drawing.Point(3, 3);
            this.chbDNDEnable.Name = "chbDNDEnable";
            this.chbDNDEnable.Size = new System.Drawing.Size(412, 18);
            this.chbDNDEnable.TabIndex = 10;
            this.chbDNDEnable.Text = "Change";
            this.chbDNDEnable.UseVisualStyleBackColor = false;
            this.chbDNDEnable.CheckedChanged += new System.EventHandler(this.chbDNDEnable_CheckedChanged);
            // 
            // lblDND01
            // 
            this.lblDND01.AutoEllipsis = true;
            this.lblDND01.AutoSize = true;
            this.lblDND01.BackColor = System.Drawing.Color.Transparent;
            this.lblDND01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDND01.Location = new System.Drawing.Point(3, 24);
            this.lblDND01.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDND01.Name = "lblDND01";
            this.lblDND01.Size = new System.Drawing.Size(120, 27);
            this.lblDND01.TabIndex = 1;
            this.lblDND01.Text = "For external calls:";
            this.lblDND01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbExternal
            // 
            this.cbExternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbExternal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExternal.DropDownWidth = 240;
            this.cbExternal.Enabled = false;
            this.cbExternal.FormattingEnabled = true;
            this.cbExternal.LineWidth = 1;
            this.cbExternal.Location = new System.Drawing.Point(129, 27);
            this.cbExternal.Name = "cbExternal";
            this.cbExternal.Size = new System.Drawing.Size(140, 21);
            this.cbExternal.TabIndex = 11;
            this.cbExternal.SelectedIndexChanged += new System.EventHandler(this.cbExternal_SelectedIndexChanged);
            // 
            // lblDND02
            // 
            this.lblDND02.AutoEllipsis = true;
            this.lblDND02.AutoSize = true;
            this.lblDND02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDND02.Location = new System.Drawing.Point(3, 51);
            this.lblDND02.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblDND02.Name = "lblDND02";
            this.lblDND02.Size = new System.Drawing.Size(120, 27);
            this.lblDND02.TabIndex = 3;
            this.lblDND02.Text = "For internal calls:";
            this.lblDND02.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbInternal
            // 
            this.cbInternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbInternal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbInternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInternal.DropDownWidth = 240;
            this.cbInternal.Enabled = false;
            this.cbInternal.FormattingEnabled = true;
            this.cbInternal.LineWidth = 1;
            this.cbInternal.Location = new System.Drawing.Point(129, 54);
            this.cbInternal.Name = "cbInternal";
            this.cbInternal.Size = new System.Drawing.Size(140, 21);
            this.cbInternal.TabIndex = 13;
            this.cbInternal.SelectedIndexChanged += new System.EventHandler(this.cbInternal_SelectedIndexChanged);
            // 
            // chbDNDSame
            // 
            this.chbDNDSame.AutoSize = true;
            this.tableLayoutPanel4.SetColumnSpan(this.chbDNDSame, 2);
            this.chbDNDSame.Dock = System.Windows.Forms.DockStyle.Top;
            this.chbDNDSame.Enabled = false;
            this.chbDNDSame.Location = new System.Drawing.Point(129, 81);
            this.chbDNDSame.Name = "chbDNDSame";
            this.chbDNDSame.Size = new System.Drawing.Size(286, 18);
            this.chbDNDSame.TabIndex = 15;
            this.chbDNDSame.Text = "Same for both internal and external calls.";
            this.chbDNDSame.UseVisualStyleBackColor = true;
            this.chbDNDSame.CheckedChanged += new System.EventHandler(this.chbDNDSame_CheckedChanged);
            // 
            // tbExternal
            // 
            this.tbExternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbExternal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbExternal.DropDownWidth = 240;
            this.tbExternal.FormattingEnabled = true;
            this.tbExternal.LineWidth = 1;
            this.tbExternal.Location = new System.Drawing.Point(275, 27);
            this.tbExternal.MaximumSize = new System.Drawing.Size(140, 0);
            this.tbExternal.MaxLength = 32;
            this.tbExternal.Name = "tbExternal";
            this.tbExternal.Size = new System.Drawing.Size(140, 21);
            this.tbExternal.TabIndex = 12;
            this.tbExternal.SelectedIndexChanged += new System.EventHandler(this.tbExternal_SelectedIndexChanged);
            this.tbExternal.PasteReceived += new System.EventHandler(this.tbExternal_PasteReceived);
            this.tbExternal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbExternal_KeyPress);
            this.tbExternal.TextChanged += new System.EventHandler(this.tbExternal_TextChanged);
            // 
            // tbInternal
            // 
            this.tbInternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbInternal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.tbInternal.DropDownWidth = 240;
            this.tbInternal.FormattingEnabled = true;
            this.tbInternal.LineWidth = 1;
            this.tbInternal.Location = new System.Drawing.Point(275, 54);
            this.tbInternal.MaximumSize = new System.Drawing.Size(140, 0);
            this.tbInternal.MaxLength = 32;
            this.tbInternal.Name = "tbInternal";
            this.tbInternal.Size = new System.Drawing.Size(140, 21);
            this.tbInternal.TabIndex = 14;
            this.tbInternal.PasteReceived += new System.EventHandler(this.tbInternal_PasteReceived);
            this.tbInternal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbExternal_KeyPress);
            this.tbInternal.TextChanged += new System.EventHandler(this.tbInternal_TextChanged);
            // 
            // chbSaveNewFunction
            // 
            this.chbSaveNewFunction.AutoSize = true;
            this.chbSaveNewFunction.Checked = true;
            this.chbSaveNewFunction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel2.SetColumnSpan(this.chbSaveNewFunction, 2);
            this.chbSaveNewFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbSaveNewFunction.Location = new System.Drawing.Point(3, 3);
            this.chbSaveNewFunction.Name = "chbSaveNewFunction";
            this.chbSaveNewFunction.Size = new System.Drawing.Size(424, 18);
            this.chbSaveNewFunction.TabIndex = 1;
            this.chbSaveNewFunction.Text = "Save to Function List";
            this.chbSaveNewFunction.UseVisualStyleBackColor = true;
            this.chbSaveNewFunction.CheckedChanged += new System.EventHandler(this.chbSaveNewFunction_CheckedChanged);
            // 
            // lblNewFunctionName
            // 
            this.lblNewFunctionName.AutoEllipsis = true;
            this.lblNewFunctionName.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.lblNewFunctionName, 2);
            this.lblNewFunctionName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNewFunctionName.Location = new System.Drawing.Point(3, 24);
            this.lblNewFunctionName.Name = "lblNewFunctionName";
            this.lblNewFunctionName.Size = new System.Drawing.Size(424, 14);
            this.lblNewFunctionName.TabIndex = 1;
            this.lblNewFunctionName.Text = "Function List Name (16 characters):";
            // 
            // tbPresetName
            // 
            this.tbPresetName.Location = new System.Drawing.Point(128, 41);
            this.tbPresetName.MaxLength = 16;
            this.tbPresetName.Name = "tbPresetName";
            this.tbPresetName.Size = new System.Drawing.Size(150, 20);
            this.tbPresetName.TabIndex = 2;
            this.tbPresetName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNewAbsent_KeyPress);
            this.tbPresetName.TextChanged += new System.EventHandler(this.tbPresetName_TextChanged);
            // 
            // gBAvailContact
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.gBAvailContact, 2);
            this.gBAvailContact.Controls.Add(this.tableLayoutPanel6);
            this.gBAvailContact.Dock = System.Windows.Forms.DockStyle.Top;
            this.gBAvailContact.Location = new System.Drawing.Point(3, 491);
            this.gBAvailContact.Name = "gBAvailContact";
            this.gBAvailContact.Size = new System.Drawing.Size(424, 142);
            this.gBAvailContact.TabIndex = 8;
            this.gBAvailContact.TabStop = false;
            this.gBAvailContact.Text = "Available Contact";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.label4, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.label3, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.label2, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.cBPhoneOffice, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cBPhoneMobile, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.cBPhoneHome, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.cBSecretary, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.cBChat, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.lblPhoneOffice, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblPhoneMobile, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.lblPhoneHome, 2, 2);
            this.tableLayoutPanel6.Controls.Add(this.lblSecretary, 2, 3);
            this.tableLayoutPanel6.Controls.Add(this.lblChat, 2, 4);
            this.tableLayoutPanel6.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(418, 123);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(106, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 24);
            this.label4.TabIndex = 13;
            this.label4.Text = ":";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(106, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 24);
            this.label3.TabIndex = 12;
            this.label3.Text = ":";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(106, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 24);
            this.label2.TabIndex = 11;
            this.label2.Text = ":";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cBPhoneOffice
            // 
            this.cBPhoneOffice.AutoSize = true;
            this.cBPhoneOffice.Checked = true;
            this.cBPhoneOffice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBPhoneOffice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cBPhoneOffice.Location = new System.Drawing.Point(3, 3);
            this.cBPhoneOffice.Name = "cBPhoneOffice";
            this.cBPhoneOffice.Size = new System.Drawing.Size(97, 18);
            this.cBPhoneOffice.TabIndex = 18;
            this.cBPhoneOffice.Text = "Phone (Office)";
            this.cBPhoneOffice.UseVisualStyleBackColor = true;
            // 
            // cBPhoneMobile
            // 
            this.cBPhoneMobile.AutoSize = true;
            this.cBPhoneMobile.Checked = true;
            this.cBPhoneMobile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBPhoneMobile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cBPhoneMobile.Location = new System.Drawing.Point(3, 27);
            this.cBPhoneMobile.Name = "cBPhoneMobile";
            this.cBPhoneMobile.Size = new System.Drawing.Size(97, 18);
            this.cBPhoneMobile.TabIndex = 19;
            this.cBPhoneMobile.Text = "Phone (Mobile)";
            this.cBPhoneMobile.UseVisualStyleBackColor = true;
            // 
            // cBPhoneHome
            // 
            this.cBPhoneHome.AutoSize = true;
            this.cBPhoneHome.Checked = true;
            this.cBPhoneHome.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBPhoneHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cBPhoneHome.Location = new System.Drawing.Point(3, 51);
            this.cBPhoneHome.Name = "cBPhoneHome";
            this.cBPhoneHome.Size = new System.Drawing.Size(97, 18);
            this.cBPhoneHome.TabIndex = 20;
            this.cBPhoneHome.Text = "Phone (Home)";
            this.cBPhoneHome.UseVisualStyleBackColor = true;
            // 
            // cBSecretary
            // 
            this.cBSecretary.AutoSize = true;
            this.cBSecretary.Checked = true;
            this.cBSecretary.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBSecretary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cBSecretary.Location = new System.Drawing.Point(3, 75);
            this.cBSecretary.Name = "cBSecretary";
            this.cBSecretary.Size = new System.Drawing.Size(97, 18);
            this.cBSecretary.TabIndex = 21;
            this.cBSecretary.Text = "Secretary";
            this.cBSecretary.UseVisualStyleBackColor = true;
            // 
            // cBChat
            // 
            this.cBChat.AutoSize = true;
            this.cBChat.Checked = true;
            this.cBChat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBChat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cBChat.Location = new System.Drawing.Point(3, 99);
            this.cBChat.Name = "cBChat";
            this.cBChat.Size = new System.Drawing.Size(97, 21);
            this.cBChat.TabIndex = 22;
            this.cBChat.Text = "Chat";
            this.cBChat.UseVisualStyleBackColor = true;
            // 
            // lblPhoneOffice
            // 
            this.lblPhoneOffice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhoneOffice.AutoEllipsis = true;
            this.lblPhoneOffice.Location = new System.Drawing.Point(122, 5);
            this.lblPhoneOffice.Name = "lblPhoneOffice";
            this.lblPhoneOffice.Size = new System.Drawing.Size(290, 13);
            this.lblPhoneOffice.TabIndex = 5;
            this.lblPhoneOffice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPhoneMobile
            // 
            this.lblPhoneMobile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhoneMobile.AutoEllipsis = true;
            this.lblPhoneMobile.Location = new System.Drawing.Point(122, 29);
            this.lblPhoneMobile.Name = "lblPhoneMobile";
            this.lblPhoneMobile.Size = new System.Drawing.Size(290, 13);
            this.lblPhoneMobile.TabIndex = 6;
            this.lblPhoneMobile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPhoneHome
            // 
            this.lblPhoneHome.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPhoneHome.AutoEllipsis = true;
            this.lblPhoneHome.Location = new System.Drawing.Point(122, 53);
            this.lblPhoneHome.Name = "lblPhoneHome";
            this.lblPhoneHome.Size = new System.Drawing.Size(290, 13);
            this.lblPhoneHome.TabIndex = 7;
            this.lblPhoneHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSecretary
            // 
            this.lblSecretary.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSecretary.AutoEllipsis = true;
            this.lblSecretary.Location = new System.Drawing.Point(122, 77);
            this.lblSecretary.Name = "lblSecretary";
            this.lblSecretary.Size = new System.Drawing.Size(290, 13);
            this.lblSecretary.TabIndex = 8;
            this.lblSecretary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblChat
            // 
            this.lblChat.AutoSize = true;
            this.lblChat.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblChat.Location = new System.Drawing.Point(122, 96);
            this.lblChat.Name = "lblChat";
            this.lblChat.Size = new System.Drawing.Size(0, 27);
            this.lblChat.TabIndex = 9;
            this.lblChat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(106, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 24);
            this.label1.TabIndex = 10;
            this.label1.Text = ":";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // am_imageList
            // 
            this.am_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.am_imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.am_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FunctionPresetPopup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::CA.Properties.Resources.img_434x570;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 685);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 645);
            this.Name = "FunctionPresetPopup";
            this.Text = "FunctionPresetPopup";
            this.Shown += new System.EventHandler(this.FunctionPresetPopup_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FunctionPresetPopup_KeyPress);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbFeatureNum.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.gbAbsentMessage.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gbForwardDND.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gBAvailContact.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.gbUMGreeting.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox chbSaveNewFunction;
        private System.Windows.Forms.Label lblNewFunctionName;
        private System.Windows.Forms.TextBox tbPresetName;
        private System.Windows.Forms.GroupBox gbAbsentMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.RadioButton rbAbsent01;
        private System.Windows.Forms.RadioButton rbAbsent02;
        private System.Windows.Forms.TextBox tbNewAbsent;
        private System.Windows.Forms.RadioButton rbAbsent03;
        private System.Windows.Forms.RadioButton rbAbsent04;
        private System.Windows.Forms.GroupBox gbForwardDND;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.CheckBox chbDNDEnable;
        private System.Windows.Forms.Label lblDND01;
        private Components.CImageComboBox.CDividerCombox cbExternal;
        private System.Windows.Forms.Label lblDND02;
        private Components.CImageComboBox.CDividerCombox cbInternal;
        private System.Windows.Forms.CheckBox chbDNDSame;
        private System.Windows.Forms.GroupBox gbUMGreeting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.CheckBox chbUMNum;
        private System.Windows.Forms.Label lblUMNum;
        private System.Windows.Forms.ComboBox cbUMNum;
        private System.Windows.Forms.GroupBox gbFeatureNum;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.CheckBox chbEnableFNum;
        private System.Windows.Forms.Label lblFeaturenNum;
        private System.Windows.Forms.TextBox tbFeatureNum;
        private System.Windows.Forms.TextBox tbSameAsFuncname;
        private Components.CEventTextBox.CEventBox tbExternal;
        private Components.CEventTextBox.CEventBox tbInternal;
        private System.Windows.Forms.GroupBox gBAvailContact;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.CheckBox cBPhoneOffice;
        private System.Windows.Forms.CheckBox cBPhoneMobile;
        private System.Windows.Forms.CheckBox cBPhoneHome;
        private System.Windows.Forms.CheckBox cBSecretary;
        private System.Windows.Forms.CheckBox cBChat;
        private System.Windows.Forms.Label lblPhoneOffice;
        private System.Windows.Forms.Label lblPhoneMobile;
        private System.Windows.Forms.Label lblPhoneHome;
        private System.Windows.Forms.Label lblSecretary;
        private System.Windows.Forms.Label lblChat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Components.CImageComboBox.ImageCombo am_imageCombo;
        private System.Windows.Forms.ImageList am_imageList;
    }
}
