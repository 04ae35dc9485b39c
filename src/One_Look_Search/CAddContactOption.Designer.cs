namespace CA.One_Look_Search
{
    partial class CAddContactOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CAddContactOption));
            this.AddContactOption = new System.Windows.Forms.GroupBox();
            this.cboAddToContact = new Components.CEventTextBox.CEventBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.AddContactOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddContactOption
            // 
            this.AddContactOption.Controls.Add(this.cboAddToContact);
            this.AddContactOption.Location = new System.Drawing.Point(12, 12);
            this.AddContactOption.Name = "AddContactOption";
            this.AddContactOption.Size = new System.Drawing.Size(266, 54);
            this.AddContactOption.TabIndex = 0;
            this.AddContactOption.TabStop = false;
            this.AddContactOption.Text = "Add to";
            // 
            // cboAddToContact
            // 
            this.cboAddToContact.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboAddToContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddToContact.DropDownWidth = 205;
            this.cboAddToContact.FormattingEnabled = true;
            this.cboAddToContact.LineWidth = 1;
            this.cboAddToContact.Location = new System.Drawing.Point(30, 19);
            this.cboAddToContact.Name = "cboAddToContact";
            this.cboAddToContact.Size = new System.Drawing.Size(205, 21);
            this.cboAddToContact.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.AutoSize = true;
            this.btnOK.Location = new System.Drawing.Point(55, 79);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(146, 79);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CAddContactOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(292, 115);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.AddContactOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CAddContactOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add to";
            this.AddContactOption.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox AddContactOption;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Components.CEventTextBox.CEventBox cboAddToContact;
    }
}
