namespace CA.Options
{
    partial class CKeywordMappingSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblpKeywordSetting;
        private System.Windows.Forms.Label lblKeyword;
        private System.Windows.Forms.Label lblFunctionName;
        private System.Windows.Forms.TextBox txtScheduleKeyword;
        private System.Windows.Forms.ComboBox cboFunctionList;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CKeywordMappingSetting));
            this.tblpKeywordSetting = new System.Windows.Forms.TableLayoutPanel();
            this.lblKeyword = new System.Windows.Forms.Label();
            this.lblFunctionName = new System.Windows.Forms.Label();
            this.txtScheduleKeyword = new System.Windows.Forms.TextBox();
            this.cboFunctionList = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tblpKeywordSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblpKeywordSetting
            // 
            this.tblpKeywordSetting.AutoSize = true;
            this.tblpKeywordSetting.ColumnCount = 6;
            this.tblpKeywordSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpKeywordSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblpKeywordSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblpKeywordSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblpKeywordSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblpKeywordSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblpKeywordSetting.Controls.Add(this.btnOK, 3, 4);
            this.tblpKeywordSetting.Controls.Add(this.btnCancel, 4, 4);
            this.tblpKeywordSetting.Controls.Add(this.lblKeyword, 1, 1);
            this.tblpKeywordSetting.Controls.Add(this.lblFunctionName, 1, 2);
            this.tblpKeywordSetting.Controls.Add(this.txtScheduleKeyword, 3, 1);
            this.tblpKeywordSetting.Controls.Add(this.cboFunctionList, 3, 2);
            this.tblpKeywordSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblpKeywordSetting.Location = new System.Drawing.Point(0, 0);
            this.tblpKeywordSetting.Name = "tblpKeywordSetting";
            this.tblpKeywordSetting.RowCount = 5;
            this.tblpKeywordSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblpKeywordSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblpKeywordSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblpKeywordSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tblpKeywordSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblpKeywordSetting.Size = new System.Drawing.Size(374, 147);
            this.tblpKeywordSetting.TabIndex = 0;
            // 
            // lblKeyword
            // 
            this.lblKeyword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.Location = new System.Drawing.Point(23, 38);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.Size = new System.Drawing.Size(96, 13);
            this.lblKeyword.TabIndex = 0;
            this.lblKeyword.Text = "Schedule Keyword";
            // 
            // lblFunctionName
            // 
            this.lblFunctionName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFunctionName.AutoSize = true;
            this.lblFunctionName.Location = new System.Drawing.Point(23, 68);
            this.lblFunctionName.Name = "lblFunctionName";
            this.lblFunctionName.Size = new System.Drawing.Size(98, 13);
            this.lblFunctionName.TabIndex = 1;
            this.lblFunctionName.Text = "Function List Name";
            // 
            // txtScheduleKeyword
            // 
            this.tblpKeywordSetting.SetColumnSpan(this.txtScheduleKeyword, 2);
            this.txtScheduleKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtScheduleKeyword.Location = new System.Drawing.Point(137, 33);
            this.txtScheduleKeyword.MaxLength = 32;
            this.txtScheduleKeyword.Name = "txtScheduleKeyword";
            this.txtScheduleKeyword.Size = new System.Drawing.Size(214, 20);
            this.txtScheduleKeyword.TabIndex = 2;
            this.txtScheduleKeyword.TextChanged += new System.EventHandler(this.txtScheduleKeyword_TextChanged);
            // 
            // cboFunctionList
            // 
            this.tblpKeywordSetting.SetColumnSpan(this.cboFunctionList, 2);
            this.cboFunctionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboFunctionList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunctionList.FormattingEnabled = true;
            this.cboFunctionList.Location = new System.Drawing.Point(137, 63);
            this.cboFunctionList.Name = "cboFunctionList";
            this.cboFunctionList.Size = new System.Drawing.Size(214, 21);
            this.cboFunctionList.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(137, 101);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.KeywordMappingOperation_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(247, 101);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.KeywordMappingOperation_Click);
            // 
            // CKeywordMappingSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(374, 147);
            this.Controls.Add(this.tblpKeywordSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CKeywordMappingSetting";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Keyword Mapping Setting";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeywordMappingSetting_KeyPress);
            this.tblpKeywordSetting.ResumeLayout(false);
            this.tblpKeywordSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
