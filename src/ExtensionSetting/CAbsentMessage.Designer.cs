namespace CA.ExtensionSetting
{
    internal partial class CAbsentMessage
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
            this.chkAbsentMessage = new System.Windows.Forms.CheckBox();
            this.txtAbsentMessage = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkAbsentMessage
            // 
            this.chkAbsentMessage.AutoSize = true;
            this.chkAbsentMessage.Location = new System.Drawing.Point(12, 12);
            this.chkAbsentMessage.Name = "chkAbsentMessage";
            this.chkAbsentMessage.Size = new System.Drawing.Size(230, 18);
            this.chkAbsentMessage.TabIndex = 0;
            this.chkAbsentMessage.Text = "Set absent message (Max. 16 characters):";
            this.chkAbsentMessage.UseVisualStyleBackColor = true;
            this.chkAbsentMessage.CheckedChanged += new System.EventHandler(this.chkAbsentMessage_CheckedChanged);
            // 
            // txtAbsentMessage
            // 
            this.txtAbsentMessage.Location = new System.Drawing.Point(30, 38);
            this.txtAbsentMessage.MaxLength = 16;
            this.txtAbsentMessage.Name = "txtAbsentMessage";
            this.txtAbsentMessage.Size = new System.Drawing.Size(258, 20);
            this.txtAbsentMessage.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(132, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CAbsentMessage
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 113);
            this.Controls.Add(this.chkAbsentMessage);
            this.Controls.Add(this.txtAbsentMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CAbsentMessage";
            this.Text = "Absent Message";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkAbsentMessage;
        private System.Windows.Forms.TextBox txtAbsentMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
