namespace CA.Options
{
    partial class CCentralizedVMSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btn_Cancel = new System.Windows.Forms.Button();
            btn_ok = new System.Windows.Forms.Button();
            lbl_CentralizedVM = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tbl_content = new System.Windows.Forms.TableLayoutPanel();
            lbl_No = new System.Windows.Forms.Label();
            lbl_PBXCode = new System.Windows.Forms.Label();
            lbl_ExtensionNo = new System.Windows.Forms.Label();
            lbl_Name = new System.Windows.Forms.Label();
            lbl_IPAddress = new System.Windows.Forms.Label();
            lnklbl_Del1 = new System.Windows.Forms.LinkLabel();
            lnklbl_Del2 = new System.Windows.Forms.LinkLabel();
            lbl_dummy = new System.Windows.Forms.Label();
            txtbox_IPAddress1 = new Components.CIPTextBox.CIPTextBox();
            txtbox_IPAddress2 = new Components.CIPTextBox.CIPTextBox();
            lbl_No1 = new System.Windows.Forms.Label();
            lbl_No2 = new System.Windows.Forms.Label();
            txtbox_PBXCode1 = new System.Windows.Forms.TextBox();
            txtbox_PBXCode2 = new System.Windows.Forms.TextBox();
            txtbox_ExtensioNo1 = new System.Windows.Forms.TextBox();
            txtbox_ExtensioNo2 = new System.Windows.Forms.TextBox();
            txtbox_Name1 = new System.Windows.Forms.TextBox();
            txtbox_Name2 = new System.Windows.Forms.TextBox();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tableLayoutPanel1.SuspendLayout();
            tbl_content.SuspendLayout();
            SuspendLayout();
            // 
            // btn_Cancel
            // 
            btn_Cancel.Location = new System.Drawing.Point(299, 152);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new System.Drawing.Size(75, 23);
            btn_Cancel.TabIndex = 20;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_ok
            // 
            btn_ok.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btn_ok.Location = new System.Drawing.Point(218, 152);
            btn_ok.Name = "btn_ok";
            btn_ok.Size = new System.Drawing.Size(75, 23);
            btn_ok.TabIndex = 19;
            btn_ok.Text = "OK";
            btn_ok.UseVisualStyleBackColor = true;
            btn_ok.Click += new System.EventHandler(this.btn_Click);
            // 
            // lbl_CentralizedVM
            // 
            lbl_CentralizedVM.AutoSize = true;
            lbl_CentralizedVM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lbl_CentralizedVM.Location = new System.Drawing.Point(13, 10);
            lbl_CentralizedVM.Name = "lbl_CentralizedVM";
            lbl_CentralizedVM.Size = new System.Drawing.Size(136, 13);
            lbl_CentralizedVM.TabIndex = 0;
            lbl_CentralizedVM.Text = "Centralized VM Setting";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            tableLayoutPanel1.Controls.Add(lbl_CentralizedVM, 1, 1);
            tableLayoutPanel1.Controls.Add(btn_ok, 1, 5);
            tableLayoutPanel1.Controls.Add(btn_Cancel, 2, 5);
            tableLayoutPanel1.Controls.Add(tbl_content, 1, 3);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 7;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            tableLayoutPanel1.Size = new System.Drawing.Size(594, 188);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tbl_content
            // 
            tbl_content.AutoSize = true;
            tbl_content.BackColor = System.Drawing.Color.White;
            tbl_content.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            tbl_content.ColumnCount = 6;
            tableLayoutPanel1.SetColumnSpan(tbl_content, 2);
            tbl_content.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbl_content.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbl_content.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbl_content.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tbl_content.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbl_content.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbl_content.Controls.Add(lbl_No, 0, 0);
            tbl_content.Controls.Add(lbl_PBXCode, 1, 0);
            tbl_content.Controls.Add(lbl_ExtensionNo, 2, 0);
            tbl_content.Controls.Add(lbl_Name, 3, 0);
            tbl_content.Controls.Add(lbl_IPAddress, 4, 0);
            tbl_content.Controls.Add(lnklbl_Del1, 5, 1);
            tbl_content.Controls.Add(lnklbl_Del2, 5, 2);
            tbl_content.Controls.Add(lbl_dummy, 5, 0);
            tbl_content.Controls.Add(txtbox_IPAddress1, 4, 1);
            tbl_content.Controls.Add(txtbox_IPAddress2, 4, 2);
            tbl_content.Controls.Add(lbl_No1, 0, 1);
            tbl_content.Controls.Add(lbl_No2, 0, 2);
            tbl_content.Controls.Add(txtbox_PBXCode1, 1, 1);
            tbl_content.Controls.Add(txtbox_PBXCode2, 1, 2);
            tbl_content.Controls.Add(txtbox_ExtensioNo1, 2, 1);
            tbl_content.Controls.Add(txtbox_ExtensioNo2, 2, 2);
            tbl_content.Controls.Add(txtbox_Name1, 3, 1);
            tbl_content.Controls.Add(txtbox_Name2, 3, 2);
            tbl_content.Dock = System.Windows.Forms.DockStyle.Fill;
            tbl_content.Location = new System.Drawing.Point(13, 36);
            tbl_content.Name = "tbl_content";
            tbl_content.RowCount = 3;
            tbl_content.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbl_content.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tbl_content.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tbl_content.Size = new System.Drawing.Size(566, 100);
            tbl_content.TabIndex = 3;
            // 
            // lbl_No
            // 
            lbl_No.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbl_No.AutoSize = true;
            lbl_No.BackColor = System.Drawing.Color.Navy;
            lbl_No.ForeColor = System.Drawing.Color.White;
            lbl_No.Location = new System.Drawing.Point(1, 1);
            lbl_No.Margin = new System.Windows.Forms.Padding(0);
            lbl_No.Name = "lbl_No";
            lbl_No.Size = new System.Drawing.Size(24, 48);
            lbl_No.TabIndex = 0;
            lbl_No.Text = "No.";
            lbl_No.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_PBXCode
            // 
            lbl_PBXCode.BackColor = System.Drawing.Color.Navy;
            lbl_PBXCode.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_PBXCode.ForeColor = System.Drawing.Color.White;
            lbl_PBXCode.Location = new System.Drawing.Point(26, 1);
            lbl_PBXCode.Margin = new System.Windows.Forms.Padding(0);
            lbl_PBXCode.Name = "lbl_PBXCode";
            lbl_PBXCode.Size = new System.Drawing.Size(75, 48);
            lbl_PBXCode.TabIndex = 1;
            lbl_PBXCode.Text = "PBX Code (Max 7 digits)";
            lbl_PBXCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ExtensionNo
            // 
            lbl_ExtensionNo.BackColor = System.Drawing.Color.Navy;
            lbl_ExtensionNo.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_ExtensionNo.ForeColor = System.Drawing.Color.White;
            lbl_ExtensionNo.Location = new System.Drawing.Point(102, 1);
            lbl_ExtensionNo.Margin = new System.Windows.Forms.Padding(0);
            lbl_ExtensionNo.Name = "lbl_ExtensionNo";
            lbl_ExtensionNo.Size = new System.Drawing.Size(112, 48);
            lbl_ExtensionNo.TabIndex = 2;
            lbl_ExtensionNo.Text = "Extension Number (Max 5 digits)";
            lbl_ExtensionNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Name
            // 
            lbl_Name.AutoSize = true;
            lbl_Name.BackColor = System.Drawing.Color.Navy;
            lbl_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_Name.ForeColor = System.Drawing.Color.White;
            lbl_Name.Location = new System.Drawing.Point(215, 1);
            lbl_Name.Margin = new System.Windows.Forms.Padding(0);
            lbl_Name.Name = "lbl_Name";
            lbl_Name.Size = new System.Drawing.Size(150, 48);
            lbl_Name.TabIndex = 3;
            lbl_Name.Text = "Name";
            lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_IPAddress
            // 
            lbl_IPAddress.AutoSize = true;
            lbl_IPAddress.BackColor = System.Drawing.Color.Navy;
            lbl_IPAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_IPAddress.ForeColor = System.Drawing.Color.White;
            lbl_IPAddress.Location = new System.Drawing.Point(366, 1);
            lbl_IPAddress.Margin = new System.Windows.Forms.Padding(0);
            lbl_IPAddress.Name = "lbl_IPAddress";
            lbl_IPAddress.Size = new System.Drawing.Size(152, 48);
            lbl_IPAddress.TabIndex = 4;
            lbl_IPAddress.Text = "IP Address";
            lbl_IPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnklbl_Del1
            // 
            lnklbl_Del1.AutoSize = true;
            lnklbl_Del1.Dock = System.Windows.Forms.DockStyle.Fill;
            lnklbl_Del1.Location = new System.Drawing.Point(522, 50);
            lnklbl_Del1.Name = "lnklbl_Del1";
            lnklbl_Del1.Size = new System.Drawing.Size(40, 24);
            lnklbl_Del1.TabIndex = 11;
            lnklbl_Del1.TabStop = true;
            lnklbl_Del1.Text = "Delete";
            lnklbl_Del1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabel_Click);
            // 
            // lnklbl_Del2
            // 
            lnklbl_Del2.AutoSize = true;
            lnklbl_Del2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            lnklbl_Del2.Dock = System.Windows.Forms.DockStyle.Fill;
            lnklbl_Del2.Location = new System.Drawing.Point(522, 75);
            lnklbl_Del2.Name = "lnklbl_Del2";
            lnklbl_Del2.Size = new System.Drawing.Size(40, 24);
            lnklbl_Del2.TabIndex = 17;
            lnklbl_Del2.TabStop = true;
            lnklbl_Del2.Text = "Delete";
            lnklbl_Del2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabel_Click);
            // 
            // lbl_dummy
            // 
            lbl_dummy.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lbl_dummy.AutoSize = true;
            lbl_dummy.BackColor = System.Drawing.Color.Navy;
            lbl_dummy.ForeColor = System.Drawing.Color.White;
            lbl_dummy.Location = new System.Drawing.Point(519, 1);
            lbl_dummy.Margin = new System.Windows.Forms.Padding(0);
            lbl_dummy.Name = "lbl_dummy";
            lbl_dummy.Size = new System.Drawing.Size(46, 48);
            lbl_dummy.TabIndex = 5;
            lbl_dummy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtbox_IPAddress1
            // 
            txtbox_IPAddress1.BackColor = System.Drawing.Color.Transparent;
            txtbox_IPAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_IPAddress1.Font = new System.Drawing.Font("Arial", 9F);
            txtbox_IPAddress1.Location = new System.Drawing.Point(366, 50);
            txtbox_IPAddress1.Margin = new System.Windows.Forms.Padding(0);
            txtbox_IPAddress1.Name = "txtbox_IPAddress1";
            txtbox_IPAddress1.Size = new System.Drawing.Size(152, 24);
            txtbox_IPAddress1.TabIndex = 10;
            // 
            // txtbox_IPAddress2
            // 
            txtbox_IPAddress2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            txtbox_IPAddress2.BackColor = System.Drawing.Color.Transparent;
            txtbox_IPAddress2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_IPAddress2.Font = new System.Drawing.Font("Arial", 9F);
            txtbox_IPAddress2.Location = new System.Drawing.Point(366, 75);
            txtbox_IPAddress2.Margin = new System.Windows.Forms.Padding(0);
            txtbox_IPAddress2.Name = "txtbox_IPAddress2";
            txtbox_IPAddress2.Size = new System.Drawing.Size(152, 24);
            txtbox_IPAddress2.TabIndex = 16;
            // 
            // lbl_No1
            // 
            lbl_No1.AutoSize = true;
            lbl_No1.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_No1.Location = new System.Drawing.Point(4, 50);
            lbl_No1.Name = "lbl_No1";
            lbl_No1.Size = new System.Drawing.Size(18, 24);
            lbl_No1.TabIndex = 6;
            lbl_No1.Text = "1.";
            // 
            // lbl_No2
            // 
            lbl_No2.AutoSize = true;
            lbl_No2.Dock = System.Windows.Forms.DockStyle.Fill;
            lbl_No2.Location = new System.Drawing.Point(4, 75);
            lbl_No2.Name = "lbl_No2";
            lbl_No2.Size = new System.Drawing.Size(18, 24);
            lbl_No2.TabIndex = 12;
            lbl_No2.Text = "2.";
            // 
            // txtbox_PBXCode1
            // 
            txtbox_PBXCode1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtbox_PBXCode1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_PBXCode1.Location = new System.Drawing.Point(29, 53);
            txtbox_PBXCode1.MaxLength = 7;
            txtbox_PBXCode1.Name = "txtbox_PBXCode1";
            txtbox_PBXCode1.Size = new System.Drawing.Size(69, 13);
            txtbox_PBXCode1.TabIndex = 7;
            txtbox_PBXCode1.TextChanged += new System.EventHandler(this.Txtbox_TextChanged);
            // 
            // txtbox_PBXCode2
            // 
            txtbox_PBXCode2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtbox_PBXCode2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_PBXCode2.Location = new System.Drawing.Point(29, 78);
            txtbox_PBXCode2.MaxLength = 7;
            txtbox_PBXCode2.Name = "txtbox_PBXCode2";
            txtbox_PBXCode2.Size = new System.Drawing.Size(69, 13);
            txtbox_PBXCode2.TabIndex = 13;
            txtbox_PBXCode2.TextChanged += new System.EventHandler(this.Txtbox_TextChanged);
            // 
            // txtbox_ExtensioNo1
            // 
            txtbox_ExtensioNo1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtbox_ExtensioNo1.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_ExtensioNo1.Location = new System.Drawing.Point(105, 53);
            txtbox_ExtensioNo1.MaxLength = 5;
            txtbox_ExtensioNo1.Name = "txtbox_ExtensioNo1";
            txtbox_ExtensioNo1.Size = new System.Drawing.Size(106, 13);
            txtbox_ExtensioNo1.TabIndex = 8;
            txtbox_ExtensioNo1.TextChanged += new System.EventHandler(this.Txtbox_TextChanged);
            // 
            // txtbox_ExtensioNo2
            // 
            txtbox_ExtensioNo2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtbox_ExtensioNo2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_ExtensioNo2.Location = new System.Drawing.Point(105, 78);
            txtbox_ExtensioNo2.MaxLength = 5;
            txtbox_ExtensioNo2.Name = "txtbox_ExtensioNo2";
            txtbox_ExtensioNo2.Size = new System.Drawing.Size(106, 13);
            txtbox_ExtensioNo2.TabIndex = 14;
            txtbox_ExtensioNo2.TextChanged += new System.EventHandler(this.Txtbox_TextChanged);
            // 
            // txtbox_Name1
            // 
            txtbox_Name1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtbox_Name1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtbox_Name1.Location = new System.Drawing.Point(218, 53);
            txtbox_Name1.MaxLength = 20;
            txtbox_Name1.Name = "txtbox_Name1";
            txtbox_Name1.Size = new System.Drawing.Size(144, 13);
            txtbox_Name1.TabIndex = 9;
            txtbox_Name1.TextChanged += new System.EventHandler(this.Txtbox_TextChanged);
            // 
            // txtbox_Name2
            // 
            txtbox_Name2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtbox_Name2.Dock = System.Windows.Forms.DockStyle.Fill;
            txtbox_Name2.Location = new System.Drawing.Point(218, 78);
            txtbox_Name2.MaxLength = 20;
            txtbox_Name2.Name = "txtbox_Name2";
            txtbox_Name2.Size = new System.Drawing.Size(144, 13);
            txtbox_Name2.TabIndex = 15;
            txtbox_Name2.TextChanged += new System.EventHandler(this.Txtbox_TextChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "No.";
            dataGridViewTextBoxColumn1.MaxInputLength = 2;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "PBX Code (Max 7 digits)";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.HeaderText = "Extension Number (Max 5 digits)";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.Width = 120;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.HeaderText = "Name";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.HeaderText = "IP Address";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.HeaderText = "";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // CCentralizedVMSetting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            ClientSize = new System.Drawing.Size(594, 188);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CCentralizedVMSetting";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "CCentralizedVMSetting";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tbl_content.ResumeLayout(false);
            tbl_content.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbl_CentralizedVM;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.TableLayoutPanel tbl_content;
        private System.Windows.Forms.Label lbl_No;
        private System.Windows.Forms.Label lbl_PBXCode;
        private System.Windows.Forms.Label lbl_ExtensionNo;
        private System.Windows.Forms.Label lbl_Name;
        private System.Windows.Forms.Label lbl_IPAddress;
        private System.Windows.Forms.LinkLabel lnklbl_Del1;
        private System.Windows.Forms.LinkLabel lnklbl_Del2;
        private System.Windows.Forms.Label lbl_dummy;
        private Components.CIPTextBox.CIPTextBox txtbox_IPAddress1;
        private Components.CIPTextBox.CIPTextBox txtbox_IPAddress2;
        private System.Windows.Forms.Label lbl_No1;
        private System.Windows.Forms.Label lbl_No2;
        private System.Windows.Forms.TextBox txtbox_PBXCode1;
        private System.Windows.Forms.TextBox txtbox_PBXCode2;
        private System.Windows.Forms.TextBox txtbox_ExtensioNo1;
        private System.Windows.Forms.TextBox txtbox_ExtensioNo2;
        private System.Windows.Forms.TextBox txtbox_Name1;
        private System.Windows.Forms.TextBox txtbox_Name2;
    }
}
