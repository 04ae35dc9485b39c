namespace CA.Login
{
    partial class AcqInfoFrmPBX
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lbl_Wait = new System.Windows.Forms.Label();
            this.lbl_Server = new System.Windows.Forms.Label();
            this.pgb_Acquisition = new System.Windows.Forms.ProgressBar();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Wait
            // 
            this.lbl_Wait.Location = new System.Drawing.Point(20, 200);
            this.lbl_Wait.Name = "lbl_Wait";
            this.lbl_Wait.Size = new System.Drawing.Size(265, 20);
            this.lbl_Wait.TabIndex = 0;
            this.lbl_Wait.Text = "Please Wait...";
            this.lbl_Wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Server
            // 
            this.lbl_Server.Location = new System.Drawing.Point(20, 225);
            this.lbl_Server.Name = "lbl_Server";
            this.lbl_Server.Size = new System.Drawing.Size(265, 20);
            this.lbl_Server.TabIndex = 1;
            this.lbl_Server.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pgb_Acquisition
            // 
            this.pgb_Acquisition.Location = new System.Drawing.Point(20, 250);
            this.pgb_Acquisition.Name = "pgb_Acquisition";
            this.pgb_Acquisition.Size = new System.Drawing.Size(265, 20);
            this.pgb_Acquisition.Step = 1;
            this.pgb_Acquisition.TabIndex = 2;
            // 
            // lbl_Status
            // 
            this.lbl_Status.Location = new System.Drawing.Point(20, 275);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(265, 34);
            this.lbl_Status.TabIndex = 3;
            this.lbl_Status.Text = "Connecting";
            this.lbl_Status.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(115, 320);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "&Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // AcqInfoFrmPBX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 560);
            this.Controls.Add(this.lbl_Wait);
            this.Controls.Add(this.lbl_Server);
            this.Controls.Add(this.pgb_Acquisition);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.btn_Cancel);
            this.Name = "AcqInfoFrmPBX";
            this.Text = "CA Application";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_Wait;
        private System.Windows.Forms.Label lbl_Server;
        private System.Windows.Forms.ProgressBar pgb_Acquisition;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
