namespace CA.CAConsole.ConsoleCallControl
{
    partial class CParkDock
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnExpand = new System.Windows.Forms.Button();
            this.dgvParkCall = new System.Windows.Forms.DataGridView();
            this.colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParkCall)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExpand, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgvParkCall, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.dgvParkCall, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 213);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Location = new System.Drawing.Point(3, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 14);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Park";
            // 
            // btnExpand
            // 
            this.btnExpand.Location = new System.Drawing.Point(472, 2);
            this.btnExpand.Margin = new System.Windows.Forms.Padding(2);
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Size = new System.Drawing.Size(26, 22);
            this.btnExpand.TabIndex = 1;
            this.btnExpand.Text = "-";
            this.btnExpand.UseVisualStyleBackColor = true;
            this.btnExpand.Click += new System.EventHandler(this.btnExpand_Click);
            // 
            // dgvParkCall
            // 
            this.dgvParkCall.AllowDrop = true;
            this.dgvParkCall.AllowUserToAddRows = false;
            this.dgvParkCall.AllowUserToDeleteRows = false;
            this.dgvParkCall.AllowUserToResizeRows = false;
            this.dgvParkCall.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParkCall.BackgroundColor = System.Drawing.Color.White;
            this.dgvParkCall.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvParkCall.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLocation,
            this.colName,
            this.colNumber,
            this.colStartTime});
            this.dgvParkCall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParkCall.Location = new System.Drawing.Point(0, 26);
            this.dgvParkCall.Margin = new System.Windows.Forms.Padding(0);
            this.dgvParkCall.MultiSelect = false;
            this.dgvParkCall.Name = "dgvParkCall";
            this.dgvParkCall.ReadOnly = true;
            this.dgvParkCall.RowHeadersVisible = false;
            this.dgvParkCall.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParkCall.Size = new System.Drawing.Size(500, 187);
            this.dgvParkCall.TabIndex = 2;
            this.dgvParkCall.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgvParkCall_DragDrop);
            this.dgvParkCall.DragEnter += new System.Windows.Forms.DragEventHandler(this.dgvParkCall_DragEnter);
            // 
            // colLocation
            // 
            this.colLocation.DataPropertyName = "ID";
            this.colLocation.FillWeight = 20F;
            this.colLocation.HeaderText = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.FillWeight = 35F;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colNumber
            // 
            this.colNumber.DataPropertyName = "Number";
            this.colNumber.FillWeight = 25F;
            this.colNumber.HeaderText = "Number";
            this.colNumber.Name = "colNumber";
            this.colNumber.ReadOnly = true;
            // 
            // colStartTime
            // 
            this.colStartTime.DataPropertyName = "Start_Time";
            this.colStartTime.FillWeight = 20F;
            this.colStartTime.HeaderText = "Start Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            // 
            // CParkDock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "CParkDock";
            this.Size = new System.Drawing.Size(500, 213);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParkCall)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblTitle;
        public System.Windows.Forms.Button btnExpand;
        public System.Windows.Forms.DataGridView dgvParkCall;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
    }
}
