namespace CA.CallControl
{
    partial class CManualPark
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
            this.lblParkArea = new System.Windows.Forms.Label();
            this.txtParkArea = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblParkArea
            // 
            this.lblParkArea.AutoSize = true;
            this.lblParkArea.Location = new System.Drawing.Point(20, 24);
            this.lblParkArea.Name = "lblParkArea";
            this.lblParkArea.Size = new System.Drawing.Size(160, 14);
            this.lblParkArea.TabIndex = 0;
            this.lblParkArea.Text = "Please enter specific park area";
            // 
            // txtParkArea
            // 
            this.txtParkArea.Location = new System.Drawing.Point(23, 48);
            this.txtParkArea.MaxLength = 2;
            this.txtParkArea.Name = "txtParkArea";
            this.txtParkArea.Size = new System.Drawing.Size(60, 20);
            this.txtParkArea.TabIndex = 1;
            this.txtParkArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParkArea_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(60, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(155, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CManualPark
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 135);
            this.Controls.Add(this.lblParkArea);
            this.Controls.Add(this.txtParkArea);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.Name = "CManualPark";
            this.Text = "Manual Park";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblParkArea;
        private System.Windows.Forms.TextBox txtParkArea;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
