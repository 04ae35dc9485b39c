namespace CA.Functionlist
{
    internal partial class FwdDNDPopup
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FwdDNDPopup));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbFwdDNDSetting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblEnternal = new System.Windows.Forms.Label();
            this.cbExternalFwdDNDOption = new Components.CImageComboBox.CDividerCombox();
            this.lblInternal = new System.Windows.Forms.Label();
            this.cbInternalFwdDNDOption = new Components.CImageComboBox.CDividerCombox();
            this.cbDNDSame = new System.Windows.Forms.CheckBox();
            this.cbInternalFwdDNDNumber = new Components.CEventTextBox.CEventBox();
            this.cbExternalFwdDNDNumber = new Components.CEventTextBox.CEventBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbFwdDNDSetting.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(444, 8);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(437, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(7, 174);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 174);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(437, 8);
            this.panel3.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(7, 166);
            this.panel4.TabIndex = 3;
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
            this.tableLayoutPanel1.Location = new System.Drawing.Point(7, 143);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(430, 31);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(251, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(342, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbFwdDNDSetting
            // 
            this.gbFwdDNDSetting.BackColor = System.Drawing.Color.Transparent;
            this.gbFwdDNDSetting.Controls.Add(this.tableLayoutPanel2);
            this.gbFwdDNDSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFwdDNDSetting.Location = new System.Drawing.Point(7, 8);
            this.gbFwdDNDSetting.Name = "gbFwdDNDSetting";
            this.gbFwdDNDSetting.Size = new System.Drawing.Size(430, 120);
            this.gbFwdDNDSetting.TabIndex = 5;
            this.gbFwdDNDSetting.TabStop = false;
            this.gbFwdDNDSetting.Text = "Forward/DND";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblEnternal, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cbExternalFwdDNDOption, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblInternal, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbInternalFwdDNDOption, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbDNDSame, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.cbInternalFwdDNDNumber, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.cbExternalFwdDNDNumber, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(424, 101);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblEnternal
            // 
            this.lblEnternal.AutoEllipsis = true;
            this.lblEnternal.AutoSize = true;
            this.lblEnternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnternal.Location = new System.Drawing.Point(3, 0);
            this.lblEnternal.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblEnternal.Name = "lblEnternal";
            this.lblEnternal.Size = new System.Drawing.Size(120, 27);
            this.lblEnternal.TabIndex = 0;
            this.lblEnternal.Text = "For external calls:";
            this.lblEnternal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbExternalFwdDNDOption
            // 
            this.cbExternalFwdDNDOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbExternalFwdDNDOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbExternalFwdDNDOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExternalFwdDNDOption.DropDownWidth = 240;
            this.cbExternalFwdDNDOption.FormattingEnabled = true;
            this.cbExternalFwdDNDOption.Items.AddRange(new object[] {
            "Always (All)",
            "Busy",
            "No answer",
            "Busy/No answer",
            "Do Not disturb",
            "Off"});
            this.cbExternalFwdDNDOption.LineWidth = 1;
            this.cbExternalFwdDNDOption.Location = new System.Drawing.Point(129, 3);
            this.cbExternalFwdDNDOption.Name = "cbExternalFwdDNDOption";
            this.cbExternalFwdDNDOption.Size = new System.Drawing.Size(140, 21);
            this.cbExternalFwdDNDOption.TabIndex = 1;
            this.cbExternalFwdDNDOption.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // lblInternal
            // 
            this.lblInternal.AutoEllipsis = true;
            this.lblInternal.AutoSize = true;
            this.lblInternal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInternal.Location = new System.Drawing.Point(3, 27);
            this.lblInternal.MinimumSize = new System.Drawing.Size(120, 0);
            this.lblInternal.Name = "lblInternal";
            this.lblInternal.Size = new System.Drawing.Size(120, 27);
            this.lblInternal.TabIndex = 3;
            this.lblInternal.Text = "For internal calls:";
            this.lblInternal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbInternalFwdDNDOption
            // 
            this.cbInternalFwdDNDOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbInternalFwdDNDOption.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbInternalFwdDNDOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInternalFwdDNDOption.DropDownWidth = 240;
            this.cbInternalFwdDNDOption.FormattingEnabled = true;
            this.cbInternalFwdDNDOption.Items.AddRange(new object[] {
            "Always (All)",
            "Busy",
            "No answer",
            "Busy/No answer",
            "Do Not disturb",
            "Off"});
            this.cbInternalFwdDNDOption.LineWidth = 1;
            this.cbInternalFwdDNDOption.Location = new System.Drawing.Point(129, 30);
            this.cbInternalFwdDNDOption.Name = "cbInternalFwdDNDOption";
            this.cbInternalFwdDNDOption.Size = new System.Drawing.Size(140, 21);
            this.cbInternalFwdDNDOption.TabIndex = 4;
            this.cbInternalFwdDNDOption.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // cbDNDSame
            // 
            this.cbDNDSame.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.cbDNDSame, 2);
            this.cbDNDSame.Location = new System.Drawing.Point(129, 57);
            this.cbDNDSame.Name = "cbDNDSame";
            this.cbDNDSame.Size = new System.Drawing.Size(195, 18);
            this.cbDNDSame.TabIndex = 6;
            this.cbDNDSame.Text = "For both external and internal calls.";
            this.cbDNDSame.UseVisualStyleBackColor = true;
            this.cbDNDSame.CheckedChanged += new System.EventHandler(this.cbDNDSame_CheckedChanged);
            // 
            // cbInternalFwdDNDNumber
            // 
            this.cbInternalFwdDNDNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbInternalFwdDNDNumber.DropDownWidth = 240;
            this.cbInternalFwdDNDNumber.FormattingEnabled = true;
            this.cbInternalFwdDNDNumber.LineWidth = 1;
            this.cbInternalFwdDNDNumber.Location = new System.Drawing.Point(275, 30);
            this.cbInternalFwdDNDNumber.MaxLength = 32;
            this.cbInternalFwdDNDNumber.Name = "cbInternalFwdDNDNumber";
            this.cbInternalFwdDNDNumber.Size = new System.Drawing.Size(146, 21);
            this.cbInternalFwdDNDNumber.TabIndex = 5;
            this.cbInternalFwdDNDNumber.PasteReceived += new System.EventHandler(this.cbInternalFwdDNDNumber_PasteReceived);
            this.cbInternalFwdDNDNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbExternalFwdDNDNumber_KeyPress);
            this.cbInternalFwdDNDNumber.TextChanged += new System.EventHandler(this.cbInternalFwdDNDNumber_TextChanged);
            // 
            // cbExternalFwdDNDNumber
            // 
            this.cbExternalFwdDNDNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbExternalFwdDNDNumber.DropDownWidth = 240;
            this.cbExternalFwdDNDNumber.FormattingEnabled = true;
            this.cbExternalFwdDNDNumber.LineWidth = 1;
            this.cbExternalFwdDNDNumber.Location = new System.Drawing.Point(275, 3);
            this.cbExternalFwdDNDNumber.MaxLength = 32;
            this.cbExternalFwdDNDNumber.Name = "cbExternalFwdDNDNumber";
            this.cbExternalFwdDNDNumber.Size = new System.Drawing.Size(146, 21);
            this.cbExternalFwdDNDNumber.TabIndex = 2;
            this.cbExternalFwdDNDNumber.SelectedIndexChanged += new System.EventHandler(this.cbExternalFwdDNDNumber_SelectedIndexChanged);
            this.cbExternalFwdDNDNumber.PasteReceived += new System.EventHandler(this.cbExternalFwdDNDNumber_PasteReceived);
            this.cbExternalFwdDNDNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbExternalFwdDNDNumber_KeyPress);
            this.cbExternalFwdDNDNumber.TextChanged += new System.EventHandler(this.cbExternalFwdDNDNumber_TextChanged);
            // 
            // FwdDNDPopup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = global::CA.Properties.Resources.img_434x164;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(444, 182);
            this.Controls.Add(this.gbFwdDNDSetting);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 209);
            this.Name = "FwdDNDPopup";
            this.Text = "Forward/DND Setting";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FwdDNDPopup_KeyPress);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbFwdDNDSetting.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbFwdDNDSetting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblEnternal;
        private System.Windows.Forms.Label lblInternal;
        private Components.CImageComboBox.CDividerCombox cbInternalFwdDNDOption;
        private System.Windows.Forms.CheckBox cbDNDSame;
        private Components.CEventTextBox.CEventBox cbInternalFwdDNDNumber;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Components.CEventTextBox.CEventBox cbExternalFwdDNDNumber;
        private Components.CImageComboBox.CDividerCombox cbExternalFwdDNDOption;
    }
}
