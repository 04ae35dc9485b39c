namespace CA.CallControl
{
    partial class CSendDTMF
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
            this.tlpKeypad = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tlpKeypad.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpKeypad
            // 
            this.tlpKeypad.ColumnCount = 3;
            this.tlpKeypad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpKeypad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpKeypad.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpKeypad.Location = new System.Drawing.Point(12, 12);
            this.tlpKeypad.Name = "tlpKeypad";
            this.tlpKeypad.RowCount = 4;
            this.tlpKeypad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpKeypad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpKeypad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpKeypad.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpKeypad.Size = new System.Drawing.Size(156, 152);
            this.tlpKeypad.TabIndex = 0;
            string[] keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "*", "0", "#" };
            for (int i = 0; i < keys.Length; i++)
            {
                System.Windows.Forms.Button btnDigit = new System.Windows.Forms.Button();
                btnDigit.Dock = System.Windows.Forms.DockStyle.Fill;
                btnDigit.Name = "btnDigit" + i;
                btnDigit.TabIndex = i;
                btnDigit.Text = keys[i];
                btnDigit.UseVisualStyleBackColor = true;
                btnDigit.Click += new System.EventHandler(this.btnDigit_Click);
                this.tlpKeypad.Controls.Add(btnDigit, i % 3, i / 3);
            }
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(48, 176);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CSendDTMF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(180, 212);
            this.Controls.Add(this.tlpKeypad);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.KeyPreview = true;
            this.Name = "CSendDTMF";
            this.Text = "DTMF Tone";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CSendDTMF_KeyPress);
            this.tlpKeypad.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpKeypad;
        private System.Windows.Forms.Button btnClose;
    }
}
