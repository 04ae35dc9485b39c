namespace CA.ExtensionSetting
{
    internal partial class WakeUp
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
            this.chkWakeUp = new System.Windows.Forms.CheckBox();
            this.gbSchedule = new System.Windows.Forms.GroupBox();
            this.rbOnce = new System.Windows.Forms.RadioButton();
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.cboAMPM = new System.Windows.Forms.ComboBox();
            this.nudHour = new System.Windows.Forms.NumericUpDown();
            this.lblHour = new System.Windows.Forms.Label();
            this.nudMinute = new System.Windows.Forms.NumericUpDown();
            this.lblMinute = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinute)).BeginInit();
            this.SuspendLayout();
            // 
            // chkWakeUp
            // 
            this.chkWakeUp.AutoSize = true;
            this.chkWakeUp.Location = new System.Drawing.Point(12, 12);
            this.chkWakeUp.Name = "chkWakeUp";
            this.chkWakeUp.Size = new System.Drawing.Size(95, 18);
            this.chkWakeUp.TabIndex = 0;
            this.chkWakeUp.Text = "Wake Up Call";
            this.chkWakeUp.UseVisualStyleBackColor = true;
            this.chkWakeUp.CheckedChanged += new System.EventHandler(this.chkWakeUp_CheckedChanged);
            // 
            // gbSchedule
            // 
            this.gbSchedule.Controls.Add(this.rbOnce);
            this.gbSchedule.Controls.Add(this.rbDaily);
            this.gbSchedule.Location = new System.Drawing.Point(12, 38);
            this.gbSchedule.Name = "gbSchedule";
            this.gbSchedule.Size = new System.Drawing.Size(276, 50);
            this.gbSchedule.TabIndex = 1;
            this.gbSchedule.TabStop = false;
            this.gbSchedule.Text = "Daily Setting";
            // 
            // rbOnce
            // 
            this.rbOnce.AutoSize = true;
            this.rbOnce.Checked = true;
            this.rbOnce.Location = new System.Drawing.Point(12, 20);
            this.rbOnce.Name = "rbOnce";
            this.rbOnce.Size = new System.Drawing.Size(50, 18);
            this.rbOnce.TabIndex = 0;
            this.rbOnce.TabStop = true;
            this.rbOnce.Text = "Once";
            this.rbOnce.UseVisualStyleBackColor = true;
            // 
            // rbDaily
            // 
            this.rbDaily.AutoSize = true;
            this.rbDaily.Location = new System.Drawing.Point(140, 20);
            this.rbDaily.Name = "rbDaily";
            this.rbDaily.Size = new System.Drawing.Size(50, 18);
            this.rbDaily.TabIndex = 1;
            this.rbDaily.Text = "Daily";
            this.rbDaily.UseVisualStyleBackColor = true;
            // 
            // cboAMPM
            // 
            this.cboAMPM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAMPM.Location = new System.Drawing.Point(12, 100);
            this.cboAMPM.Name = "cboAMPM";
            this.cboAMPM.Size = new System.Drawing.Size(56, 22);
            this.cboAMPM.TabIndex = 2;
            // 
            // nudHour
            // 
            this.nudHour.Location = new System.Drawing.Point(80, 100);
            this.nudHour.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.nudHour.Name = "nudHour";
            this.nudHour.Size = new System.Drawing.Size(50, 20);
            this.nudHour.TabIndex = 3;
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(134, 103);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(13, 14);
            this.lblHour.TabIndex = 4;
            this.lblHour.Text = "h";
            // 
            // nudMinute
            // 
            this.nudMinute.Location = new System.Drawing.Point(170, 100);
            this.nudMinute.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.nudMinute.Name = "nudMinute";
            this.nudMinute.Size = new System.Drawing.Size(50, 20);
            this.nudMinute.TabIndex = 5;
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.Location = new System.Drawing.Point(224, 103);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(23, 14);
            this.lblMinute.TabIndex = 6;
            this.lblMinute.Text = "min";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(132, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(213, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // WakeUp
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 177);
            this.Controls.Add(this.chkWakeUp);
            this.Controls.Add(this.gbSchedule);
            this.Controls.Add(this.cboAMPM);
            this.Controls.Add(this.nudHour);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.nudMinute);
            this.Controls.Add(this.lblMinute);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WakeUp";
            this.Text = "Wake Up Call Setting";
            this.gbSchedule.ResumeLayout(false);
            this.gbSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkWakeUp;
        private System.Windows.Forms.GroupBox gbSchedule;
        private System.Windows.Forms.RadioButton rbOnce;
        private System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.ComboBox cboAMPM;
        private System.Windows.Forms.NumericUpDown nudHour;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.NumericUpDown nudMinute;
        private System.Windows.Forms.Label lblMinute;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
