namespace CA.CallControl
{
    partial class CParkCall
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
            this.lblParked = new System.Windows.Forms.Label();
            this.lblParkedNum = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblParked
            // 
            this.lblParked.AutoSize = true;
            this.lblParked.Location = new System.Drawing.Point(20, 30);
            this.lblParked.Name = "lblParked";
            this.lblParked.Size = new System.Drawing.Size(80, 14);
            this.lblParked.TabIndex = 0;
            this.lblParked.Text = "Parked number";
            // 
            // lblParkedNum
            // 
            this.lblParkedNum.AutoSize = true;
            this.lblParkedNum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblParkedNum.Location = new System.Drawing.Point(160, 27);
            this.lblParkedNum.Name = "lblParkedNum";
            this.lblParkedNum.Size = new System.Drawing.Size(20, 19);
            this.lblParkedNum.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(107, 75);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CParkCall
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(300, 115);
            this.Controls.Add(this.lblParked);
            this.Controls.Add(this.lblParkedNum);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "CParkCall";
            this.Text = "Call Parked";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblParked;
        private System.Windows.Forms.Label lblParkedNum;
        private System.Windows.Forms.Button btnOK;
    }
}
