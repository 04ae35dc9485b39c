namespace CA.History
{
    partial class CHistory
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.pnl_ShowMode = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_ShowMode = new System.Windows.Forms.Label();
            this.cb_ShowMode = new System.Windows.Forms.ComboBox();
            this.ts_History = new Components.CToolStrip.CToolStripEx(this.components);
            this.tsb_Call = new System.Windows.Forms.ToolStripButton();
            this.tsb_Contact = new System.Windows.Forms.ToolStripButton();
            this.tsb_SpeedDial = new System.Windows.Forms.ToolStripButton();
            this.tsb_Delete = new System.Windows.Forms.ToolStripButton();
            this.dgv_History = new Components.CDataGridView.CustomDataGridView();
            this.col_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_PhoneNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Duration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnl_ShowMode.SuspendLayout();
            this.ts_History.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_History)).BeginInit();
            this.SuspendLayout();
            // 
            // pnl_ShowMode
            // 
            this.pnl_ShowMode.AutoSize = true;
            this.pnl_ShowMode.Controls.Add(this.lbl_ShowMode);
            this.pnl_ShowMode.Controls.Add(this.cb_ShowMode);
            this.pnl_ShowMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_ShowMode.Name = "pnl_ShowMode";
            this.pnl_ShowMode.TabIndex = 0;
            // 
            // lbl_ShowMode
            // 
            this.lbl_ShowMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_ShowMode.AutoSize = true;
            this.lbl_ShowMode.Name = "lbl_ShowMode";
            this.lbl_ShowMode.TabIndex = 0;
            this.lbl_ShowMode.Text = "Show:";
            // 
            // cb_ShowMode
            // 
            this.cb_ShowMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ShowMode.Name = "cb_ShowMode";
            this.cb_ShowMode.Size = new System.Drawing.Size(220, 21);
            this.cb_ShowMode.TabIndex = 1;
            // 
            // ts_History
            // 
            this.ts_History.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_History.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_Call,
            this.tsb_Contact,
            this.tsb_SpeedDial,
            this.tsb_Delete});
            this.ts_History.Name = "ts_History";
            this.ts_History.TabIndex = 1;
            // 
            // tsb_Call
            // 
            this.tsb_Call.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Call.Name = "tsb_Call";
            this.tsb_Call.Text = "&Call";
            this.tsb_Call.Click += new System.EventHandler(this.tsb_Click);
            // 
            // tsb_Contact
            // 
            this.tsb_Contact.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Contact.Name = "tsb_Contact";
            this.tsb_Contact.Text = "Contact &List";
            this.tsb_Contact.Click += new System.EventHandler(this.tsb_Click);
            // 
            // tsb_SpeedDial
            // 
            this.tsb_SpeedDial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_SpeedDial.Name = "tsb_SpeedDial";
            this.tsb_SpeedDial.Text = "S&peed Dial";
            this.tsb_SpeedDial.Click += new System.EventHandler(this.tsb_Click);
            // 
            // tsb_Delete
            // 
            this.tsb_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Delete.Name = "tsb_Delete";
            this.tsb_Delete.Text = "&Delete";
            this.tsb_Delete.Click += new System.EventHandler(this.tsb_Click);
            // 
            // dgv_History
            // 
            this.dgv_History.AllowUserToAddRows = false;
            this.dgv_History.AllowUserToDeleteRows = false;
            this.dgv_History.AllowUserToResizeRows = false;
            this.dgv_History.AutoGenerateColumns = false;
            this.dgv_History.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_History.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_ID,
            this.col_Type,
            this.col_StartTime,
            this.col_Name,
            this.col_PhoneNo,
            this.col_Duration,
            this.col_Memo});
            this.dgv_History.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_History.Name = "dgv_History";
            this.dgv_History.ReadOnly = true;
            this.dgv_History.RowHeadersVisible = false;
            this.dgv_History.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_History.TabIndex = 2;
            this.dgv_History.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_History_CellDoubleClick);
            this.dgv_History.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_History_CellFormatting);
            this.dgv_History.SelectionChanged += new System.EventHandler(this.dgv_History_SelectionChanged);
            // 
            // col_ID
            // 
            this.col_ID.DataPropertyName = "ID";
            this.col_ID.Name = "col_ID";
            this.col_ID.Visible = false;
            // 
            // col_Type
            // 
            this.col_Type.DataPropertyName = "Type";
            this.col_Type.HeaderText = "Type";
            this.col_Type.Name = "col_Type";
            this.col_Type.Width = 160;
            // 
            // col_StartTime
            // 
            this.col_StartTime.DataPropertyName = "Start_Time";
            this.col_StartTime.HeaderText = "Start Time";
            this.col_StartTime.Name = "col_StartTime";
            this.col_StartTime.Width = 130;
            // 
            // col_Name
            // 
            this.col_Name.DataPropertyName = "Name";
            this.col_Name.HeaderText = "Name";
            this.col_Name.Name = "col_Name";
            this.col_Name.Width = 120;
            // 
            // col_PhoneNo
            // 
            this.col_PhoneNo.DataPropertyName = "Phone_No";
            this.col_PhoneNo.HeaderText = "Phone Number";
            this.col_PhoneNo.Name = "col_PhoneNo";
            // 
            // col_Duration
            // 
            this.col_Duration.DataPropertyName = "Duration";
            this.col_Duration.HeaderText = "Duration";
            this.col_Duration.Name = "col_Duration";
            this.col_Duration.Width = 70;
            // 
            // col_Memo
            // 
            this.col_Memo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_Memo.DataPropertyName = "Memo";
            this.col_Memo.HeaderText = "Memo";
            this.col_Memo.Name = "col_Memo";
            // 
            // CHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Controls.Add(this.dgv_History);
            this.Controls.Add(this.ts_History);
            this.Controls.Add(this.pnl_ShowMode);
            this.MinimumSize = new System.Drawing.Size(400, 250);
            this.Name = "CHistory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "History";
            this.pnl_ShowMode.ResumeLayout(false);
            this.pnl_ShowMode.PerformLayout();
            this.ts_History.ResumeLayout(false);
            this.ts_History.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_History)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnl_ShowMode;
        private System.Windows.Forms.Label lbl_ShowMode;
        private System.Windows.Forms.ComboBox cb_ShowMode;
        private Components.CToolStrip.CToolStripEx ts_History;
        private System.Windows.Forms.ToolStripButton tsb_Call;
        private System.Windows.Forms.ToolStripButton tsb_Contact;
        private System.Windows.Forms.ToolStripButton tsb_SpeedDial;
        private System.Windows.Forms.ToolStripButton tsb_Delete;
        private Components.CDataGridView.CustomDataGridView dgv_History;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_PhoneNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Duration;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Memo;
    }
}
