namespace CA.Login
{
    partial class ForcedPasswordEntry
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
            this.lbl_Assign = new System.Windows.Forms.Label();
            this.lbl_Characters = new System.Windows.Forms.Label();
            this.lbl_NewPassword = new System.Windows.Forms.Label();
            this.txt_NewPassword = new System.Windows.Forms.TextBox();
            this.lbl_VerifyPassword = new System.Windows.Forms.Label();
            this.txt_VerifyPassword = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Logout = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Assign
            // 
            this.lbl_Assign.Location = new System.Drawing.Point(12, 12);
            this.lbl_Assign.Name = "lbl_Assign";
            this.lbl_Assign.Size = new System.Drawing.Size(300, 18);
            this.lbl_Assign.TabIndex = 0;
            this.lbl_Assign.Text = "Password must be assigned.";
            // 
            // lbl_Characters
            // 
            this.lbl_Characters.Location = new System.Drawing.Point(12, 32);
            this.lbl_Characters.Name = "lbl_Characters";
            this.lbl_Characters.Size = new System.Drawing.Size(300, 18);
            this.lbl_Characters.TabIndex = 1;
            this.lbl_Characters.Text = "A-Z, a-z, 0-9, * and # can be used for password.";
            // 
            // lbl_NewPassword
            // 
            this.lbl_NewPassword.Location = new System.Drawing.Point(12, 60);
            this.lbl_NewPassword.Name = "lbl_NewPassword";
            this.lbl_NewPassword.Size = new System.Drawing.Size(300, 18);
            this.lbl_NewPassword.TabIndex = 2;
            this.lbl_NewPassword.Text = "New Password (Max.16 characters)";
            // 
            // txt_NewPassword
            // 
            this.txt_NewPassword.Location = new System.Drawing.Point(12, 80);
            this.txt_NewPassword.MaxLength = 16;
            this.txt_NewPassword.Name = "txt_NewPassword";
            this.txt_NewPassword.PasswordChar = '*';
            this.txt_NewPassword.Size = new System.Drawing.Size(300, 20);
            this.txt_NewPassword.TabIndex = 3;
            // 
            // lbl_VerifyPassword
            // 
            this.lbl_VerifyPassword.Location = new System.Drawing.Point(12, 108);
            this.lbl_VerifyPassword.Name = "lbl_VerifyPassword";
            this.lbl_VerifyPassword.Size = new System.Drawing.Size(300, 18);
            this.lbl_VerifyPassword.TabIndex = 4;
            this.lbl_VerifyPassword.Text = "Verify Password";
            // 
            // txt_VerifyPassword
            // 
            this.txt_VerifyPassword.Location = new System.Drawing.Point(12, 128);
            this.txt_VerifyPassword.MaxLength = 16;
            this.txt_VerifyPassword.Name = "txt_VerifyPassword";
            this.txt_VerifyPassword.PasswordChar = '*';
            this.txt_VerifyPassword.Size = new System.Drawing.Size(300, 20);
            this.txt_VerifyPassword.TabIndex = 5;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(156, 162);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 6;
            this.btn_OK.Text = "&OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Logout
            // 
            this.btn_Logout.Location = new System.Drawing.Point(237, 162);
            this.btn_Logout.Name = "btn_Logout";
            this.btn_Logout.Size = new System.Drawing.Size(75, 23);
            this.btn_Logout.TabIndex = 7;
            this.btn_Logout.Text = "&Cancel";
            this.btn_Logout.UseVisualStyleBackColor = true;
            this.btn_Logout.Click += new System.EventHandler(this.btn_Logout_Click);
            // 
            // ForcedPasswordEntry
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Logout;
            this.ClientSize = new System.Drawing.Size(324, 197);
            this.Controls.Add(this.lbl_Assign);
            this.Controls.Add(this.lbl_Characters);
            this.Controls.Add(this.lbl_NewPassword);
            this.Controls.Add(this.txt_NewPassword);
            this.Controls.Add(this.lbl_VerifyPassword);
            this.Controls.Add(this.txt_VerifyPassword);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Logout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ForcedPasswordEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Communication Assistant - Password";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ForcedPasswordEntry_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Assign;
        private System.Windows.Forms.Label lbl_Characters;
        private System.Windows.Forms.Label lbl_NewPassword;
        private System.Windows.Forms.TextBox txt_NewPassword;
        private System.Windows.Forms.Label lbl_VerifyPassword;
        private System.Windows.Forms.TextBox txt_VerifyPassword;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Logout;
    }
}
