namespace CA.ExtensionSetting
{
    partial class CExtensionSetting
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CExtensionSetting));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.FWDDNDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extensionPINClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wakeUpCallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.absentMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extensionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AbsentMsg = new System.Windows.Forms.Button();
            this.WakeUpCall = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.FWD_DND = new System.Windows.Forms.Button();
            this.groupNoName = new Components.CImageComboBox.CDividerCombox();
            this.ClearPinNo = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView = new Components.CExtensionSettingGrid();
            this.progressStatus = new System.Windows.Forms.ProgressBar();
            this.ExLockUnlock = new Components.CDropDownButton();
            this.ExtensionLockUnlockCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lockToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.unlockToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowMode_Timer = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.ExtensionLockUnlockCMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FWDDNDToolStripMenuItem,
            this.extensionPINClearToolStripMenuItem,
            this.wakeUpCallToolStripMenuItem,
            this.absentMessageToolStripMenuItem,
            this.extensionToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(170, 114);
            // 
            // FWDDNDToolStripMenuItem
            // 
            this.FWDDNDToolStripMenuItem.Enabled = false;
            this.FWDDNDToolStripMenuItem.Name = "FWDDNDToolStripMenuItem";
            this.FWDDNDToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.FWDDNDToolStripMenuItem.Text = "FWD/DND";
            this.FWDDNDToolStripMenuItem.Click += new System.EventHandler(this.FWD_DND_Click);
            // 
            // extensionPINClearToolStripMenuItem
            // 
            this.extensionPINClearToolStripMenuItem.Enabled = false;
            this.extensionPINClearToolStripMenuItem.Name = "extensionPINClearToolStripMenuItem";
            this.extensionPINClearToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.extensionPINClearToolStripMenuItem.Text = "Extension PIN Clear";
            this.extensionPINClearToolStripMenuItem.Click += new System.EventHandler(this.ClearPinNo_Click);
            // 
            // wakeUpCallToolStripMenuItem
            // 
            this.wakeUpCallToolStripMenuItem.Enabled = false;
            this.wakeUpCallToolStripMenuItem.Name = "wakeUpCallToolStripMenuItem";
            this.wakeUpCallToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.wakeUpCallToolStripMenuItem.Text = "Wake Up Call";
            this.wakeUpCallToolStripMenuItem.Click += new System.EventHandler(this.WakeUpCall_Click);
            // 
            // absentMessageToolStripMenuItem
            // 
            this.absentMessageToolStripMenuItem.Enabled = false;
            this.absentMessageToolStripMenuItem.Name = "absentMessageToolStripMenuItem";
            this.absentMessageToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.absentMessageToolStripMenuItem.Text = "Absent Message";
            this.absentMessageToolStripMenuItem.Click += new System.EventHandler(this.AbsentMsg_Click);
            // 
            // extensionToolStripMenuItem
            // 
            this.extensionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockToolStripMenuItem,
            this.unlockToolStripMenuItem});
            this.extensionToolStripMenuItem.Enabled = false;
            this.extensionToolStripMenuItem.Name = "extensionToolStripMenuItem";
            this.extensionToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.extensionToolStripMenuItem.Text = "Extension";
            // 
            // lockToolStripMenuItem
            // 
            this.lockToolStripMenuItem.Enabled = false;
            this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
            this.lockToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.lockToolStripMenuItem.Tag = "1";
            this.lockToolStripMenuItem.Text = "Lock";
            this.lockToolStripMenuItem.Click += new System.EventHandler(this.ExLock_Click);
            // 
            // unlockToolStripMenuItem
            // 
            this.unlockToolStripMenuItem.Enabled = false;
            this.unlockToolStripMenuItem.Name = "unlockToolStripMenuItem";
            this.unlockToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.unlockToolStripMenuItem.Tag = "0";
            this.unlockToolStripMenuItem.Text = "Unlock";
            this.unlockToolStripMenuItem.Click += new System.EventHandler(this.ExLock_Click);
            // 
            // AbsentMsg
            // 
            this.AbsentMsg.AutoEllipsis = true;
            this.AbsentMsg.Enabled = false;
            this.AbsentMsg.Image = global::CA.Properties.Resources.img_abs_msg;
            this.AbsentMsg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AbsentMsg.Location = new System.Drawing.Point(457, 14);
            this.AbsentMsg.Name = "AbsentMsg";
            this.AbsentMsg.Size = new System.Drawing.Size(142, 41);
            this.AbsentMsg.TabIndex = 3;
            this.AbsentMsg.Text = "Absent Message";
            this.AbsentMsg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.AbsentMsg.UseCompatibleTextRendering = true;
            this.AbsentMsg.UseVisualStyleBackColor = true;
            this.AbsentMsg.Click += new System.EventHandler(this.AbsentMsg_Click);
            // 
            // WakeUpCall
            // 
            this.WakeUpCall.AutoEllipsis = true;
            this.WakeUpCall.Enabled = false;
            this.WakeUpCall.Image = global::CA.Properties.Resources.img_wake_up;
            this.WakeUpCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.WakeUpCall.Location = new System.Drawing.Point(309, 14);
            this.WakeUpCall.Name = "WakeUpCall";
            this.WakeUpCall.Size = new System.Drawing.Size(142, 41);
            this.WakeUpCall.TabIndex = 2;
            this.WakeUpCall.Text = "Wake Up Call";
            this.WakeUpCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.WakeUpCall.UseCompatibleTextRendering = true;
            this.WakeUpCall.UseVisualStyleBackColor = true;
            this.WakeUpCall.Click += new System.EventHandler(this.WakeUpCall_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImage = global::CA.Properties.Resources.ImgExt_Setting_Body;
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.FWD_DND, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupNoName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ClearPinNo, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.WakeUpCall, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.AbsentMsg, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.progressStatus, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.ExLockUnlock, 5, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 11F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1043, 692);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // FWD_DND
            // 
            this.FWD_DND.AutoEllipsis = true;
            this.FWD_DND.Enabled = false;
            this.FWD_DND.Image = global::CA.Properties.Resources.img_Fwd_DND;
            this.FWD_DND.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FWD_DND.Location = new System.Drawing.Point(13, 14);
            this.FWD_DND.Name = "FWD_DND";
            this.FWD_DND.Size = new System.Drawing.Size(142, 41);
            this.FWD_DND.TabIndex = 0;
            this.FWD_DND.Text = "FWD/DND";
            this.FWD_DND.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.FWD_DND.UseCompatibleTextRendering = true;
            this.FWD_DND.UseVisualStyleBackColor = true;
            this.FWD_DND.Click += new System.EventHandler(this.FWD_DND_Click);
            // 
            // groupNoName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupNoName, 2);
            this.groupNoName.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupNoName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.groupNoName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.groupNoName.FormattingEnabled = true;
            this.groupNoName.LineWidth = 1;
            this.groupNoName.Location = new System.Drawing.Point(13, 61);
            this.groupNoName.Name = "groupNoName";
            this.groupNoName.Size = new System.Drawing.Size(290, 21);
            this.groupNoName.TabIndex = 6;
            this.groupNoName.SelectedIndexChanged += new System.EventHandler(this.GroupNoName_SelectedIndexChanged);
            // 
            // ClearPinNo
            // 
            this.ClearPinNo.AutoEllipsis = true;
            this.ClearPinNo.Enabled = false;
            this.ClearPinNo.Image = global::CA.Properties.Resources.img_pin_clear;
            this.ClearPinNo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ClearPinNo.Location = new System.Drawing.Point(161, 14);
            this.ClearPinNo.Name = "ClearPinNo";
            this.ClearPinNo.Size = new System.Drawing.Size(142, 41);
            this.ClearPinNo.TabIndex = 1;
            this.ClearPinNo.Text = "Ext. Pin Clear";
            this.ClearPinNo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ClearPinNo.UseCompatibleTextRendering = true;
            this.ClearPinNo.UseVisualStyleBackColor = true;
            this.ClearPinNo.Click += new System.EventHandler(this.ClearPinNo_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 7);
            this.panel1.Controls.Add(this.dataGridView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(13, 88);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1017, 590);
            this.panel1.TabIndex = 7;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.GridColor = System.Drawing.Color.White;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 24;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(1017, 590);
            this.dataGridView.StandardTab = true;
            this.dataGridView.TabIndex = 7;
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseMove);
            this.dataGridView.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnDisplayIndexChanged);
            this.dataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
            this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DataGridView1_DataError);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // progressStatus
            // 
            this.progressStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressStatus.Location = new System.Drawing.Point(13, 666);
            this.progressStatus.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.progressStatus.Name = "progressStatus";
            this.progressStatus.Size = new System.Drawing.Size(142, 23);
            this.progressStatus.TabIndex = 8;
            this.progressStatus.Visible = false;
            // 
            // ExLockUnlock
            // 
            this.ExLockUnlock.AutoEllipsis = true;
            this.ExLockUnlock.Enabled = false;
            this.ExLockUnlock.ContextMenuStrip = this.ExtensionLockUnlockCMS;
            this.ExLockUnlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExLockUnlock.Image = global::CA.Properties.Resources.img_ExtLock;
            this.ExLockUnlock.IsDropDown = false;
            this.ExLockUnlock.Location = new System.Drawing.Point(605, 14);
            this.ExLockUnlock.Name = "ExLockUnlock";
            this.ExLockUnlock.Size = new System.Drawing.Size(142, 41);
            this.ExLockUnlock.TabIndex = 4;
            this.ExLockUnlock.UseVisualStyleBackColor = true;
            this.ExLockUnlock.Click += new System.EventHandler(this.ExLock_Click);
            // 
            // ExtensionLockUnlockCMS
            // 
            this.ExtensionLockUnlockCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockToolStripMenu,
            this.unlockToolStripMenu});
            this.ExtensionLockUnlockCMS.Name = "ExtensionLockUnlockCMS";
            this.ExtensionLockUnlockCMS.Size = new System.Drawing.Size(106, 48);
            // 
            // lockToolStripMenu
            // 
            this.lockToolStripMenu.Name = "lockToolStripMenu";
            this.lockToolStripMenu.Size = new System.Drawing.Size(105, 22);
            this.lockToolStripMenu.Tag = "1";
            this.lockToolStripMenu.Text = "Lock";
            this.lockToolStripMenu.Click += new System.EventHandler(this.ExLock_Click);
            // 
            // unlockToolStripMenu
            // 
            this.unlockToolStripMenu.Name = "unlockToolStripMenu";
            this.unlockToolStripMenu.Size = new System.Drawing.Size(105, 22);
            this.unlockToolStripMenu.Tag = "0";
            this.unlockToolStripMenu.Text = "Unlock";
            this.unlockToolStripMenu.Click += new System.EventHandler(this.ExLock_Click);
            // 
            // ShowMode_Timer
            // 
            this.ShowMode_Timer.Interval = 200;
            this.ShowMode_Timer.Tick += new System.EventHandler(this.ShowMode_Timer_Tick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 44.37869F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Number";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 92.8697F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 105;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 138.2998F;
            this.dataGridViewTextBoxColumn3.HeaderText = "FWD/DND (Internal)";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 155;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 130.5746F;
            this.dataGridViewTextBoxColumn4.HeaderText = "FWD/DND (External)";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 148;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.FillWeight = 82.66144F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Display Lock";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 93;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.FillWeight = 82.99832F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Dial Lock";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 93;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.FillWeight = 83.30198F;
            this.dataGridViewTextBoxColumn7.HeaderText = "Wake Up";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 94;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewTextBoxColumn8.FillWeight = 125.3635F;
            this.dataGridViewTextBoxColumn8.HeaderText = "Absent Message";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 141;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.FillWeight = 119.552F;
            this.dataGridViewTextBoxColumn9.HeaderText = "Message Waiting";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 135;
            // 
            // CExtensionSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1043, 692);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(767, 319);
            this.Name = "CExtensionSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Extension Setting";
            this.ClientSizeChanged += new System.EventHandler(this.CExtensionSetting_ClientSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtensionSettingClosed);
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ExtensionLockUnlockCMS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FWDDNDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extensionPINClearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wakeUpCallToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem absentMessageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extensionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockToolStripMenuItem;
        private System.Windows.Forms.Button AbsentMsg;
        private System.Windows.Forms.Button WakeUpCall;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button ClearPinNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.Timer ShowMode_Timer;
        private System.Windows.Forms.Button FWD_DND;
        private Components.CExtensionSettingGrid dataGridView;
        private Components.CImageComboBox.CDividerCombox groupNoName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar progressStatus;
        private Components.CDropDownButton ExLockUnlock;
        private System.Windows.Forms.ContextMenuStrip ExtensionLockUnlockCMS;
        private System.Windows.Forms.ToolStripMenuItem lockToolStripMenu;
        private System.Windows.Forms.ToolStripMenuItem unlockToolStripMenu;
    }
}
