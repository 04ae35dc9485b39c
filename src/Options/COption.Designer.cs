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
