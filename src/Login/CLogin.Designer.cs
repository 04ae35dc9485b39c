namespace CA.Login
{
    partial class CLogin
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
            this.components = new System.ComponentModel.Container();
            this.lbl_UserLogin = new System.Windows.Forms.Label();
            this.lbl_IPAddress = new System.Windows.Forms.Label();
            this.txt_IPAddress = new System.Windows.Forms.TextBox();
            this.lbl_PortNo = new System.Windows.Forms.Label();
            this.txt_PortNo = new System.Windows.Forms.TextBox();
            this.lbl_ExtNumber = new System.Windows.Forms.Label();
            this.txt_ExtNumber = new System.Windows.Forms.TextBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.txt_Password = new System.Windows.Forms.TextBox();
            this.chk_AutoLogin = new System.Windows.Forms.CheckBox();
            this.btn_Login = new System.Windows.Forms.Button();
            this.btn_Quit = new System.Windows.Forms.Button();
            this.lnk_Setting = new System.Windows.Forms.LinkLabel();
            this.tmr_Reconnection = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_UserLogin
            // 
            this.lbl_UserLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbl_UserLogin.Location = new System.Drawing.Point(20, 140);
            this.lbl_UserLogin.Name = "lbl_UserLogin";
            this.lbl_UserLogin.Size = new System.Drawing.Size(265, 24);
            this.lbl_UserLogin.TabIndex = 0;
            this.lbl_UserLogin.Text = "User Login";
            // 
            // lbl_IPAddress
            // 
            this.lbl_IPAddress.Location = new System.Drawing.Point(20, 180);
            this.lbl_IPAddress.Name = "lbl_IPAddress";
            this.lbl_IPAddress.Size = new System.Drawing.Size(265, 16);
            this.lbl_IPAddress.TabIndex = 1;
            this.lbl_IPAddress.Text = "IP address of PBX";
            // 
            // txt_IPAddress
            // 
            this.txt_IPAddress.Location = new System.Drawing.Point(20, 198);
            this.txt_IPAddress.MaxLength = 255;
            this.txt_IPAddress.Name = "txt_IPAddress";
            this.txt_IPAddress.Size = new System.Drawing.Size(265, 20);
            this.txt_IPAddress.TabIndex = 2;
            // 
            // lbl_PortNo
            // 
            this.lbl_PortNo.Location = new System.Drawing.Point(20, 226);
            this.lbl_PortNo.Name = "lbl_PortNo";
            this.lbl_PortNo.Size = new System.Drawing.Size(265, 16);
            this.lbl_PortNo.TabIndex = 3;
            this.lbl_PortNo.Text = "Port";
            // 
            // txt_PortNo
            // 
            this.txt_PortNo.Location = new System.Drawing.Point(20, 244);
            this.txt_PortNo.MaxLength = 5;
            this.txt_PortNo.Name = "txt_PortNo";
            this.txt_PortNo.Size = new System.Drawing.Size(80, 20);
            this.txt_PortNo.TabIndex = 4;
            // 
            // lbl_ExtNumber
            // 
            this.lbl_ExtNumber.Location = new System.Drawing.Point(20, 272);
            this.lbl_ExtNumber.Name = "lbl_ExtNumber";
            this.lbl_ExtNumber.Size = new System.Drawing.Size(265, 16);
            this.lbl_ExtNumber.TabIndex = 5;
            this.lbl_ExtNumber.Text = "Extension Number";
            // 
            // txt_ExtNumber
            // 
            this.txt_ExtNumber.Location = new System.Drawing.Point(20, 290);
            this.txt_ExtNumber.MaxLength = 32;
            this.txt_ExtNumber.Name = "txt_ExtNumber";
            this.txt_ExtNumber.Size = new System.Drawing.Size(265, 20);
            this.txt_ExtNumber.TabIndex = 6;
            // 
            // lbl_Password
            // 
            this.lbl_Password.Location = new System.Drawing.Point(20, 318);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(265, 16);
            this.lbl_Password.TabIndex = 7;
            this.lbl_Password.Text = "Password";
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(20, 336);
            this.txt_Password.MaxLength = 16;
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(265, 20);
            this.txt_Password.TabIndex = 8;
            // 
            // chk_AutoLogin
            // 
            this.chk_AutoLogin.Location = new System.Drawing.Point(20, 364);
            this.chk_AutoLogin.Name = "chk_AutoLogin";
            this.chk_AutoLogin.Size = new System.Drawing.Size(265, 20);
            this.chk_AutoLogin.TabIndex = 9;
            this.chk_AutoLogin.Text = "Automatically login";
            this.chk_AutoLogin.UseVisualStyleBackColor = true;
            // 
            // btn_Login
            // 
            this.btn_Login.Location = new System.Drawing.Point(60, 396);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(85, 25);
            this.btn_Login.TabIndex = 10;
            this.btn_Login.Text = "&Login";
            this.btn_Login.UseVisualStyleBackColor = true;
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            // 
            // btn_Quit
            // 
            this.btn_Quit.Location = new System.Drawing.Point(160, 396);
            this.btn_Quit.Name = "btn_Quit";
            this.btn_Quit.Size = new System.Drawing.Size(85, 25);
            this.btn_Quit.TabIndex = 11;
            this.btn_Quit.Text = "&Quit";
            this.btn_Quit.UseVisualStyleBackColor = true;
            this.btn_Quit.Click += new System.EventHandler(this.btn_Quit_Click);
            // 
            // lnk_Setting
            // 
            this.lnk_Setting.Location = new System.Drawing.Point(20, 436);
            this.lnk_Setting.Name = "lnk_Setting";
            this.lnk_Setting.Size = new System.Drawing.Size(265, 18);
            this.lnk_Setting.TabIndex = 12;
            this.lnk_Setting.TabStop = true;
            this.lnk_Setting.Text = "Setting";
            this.lnk_Setting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Setting_LinkClicked);
            // 
            // tmr_Reconnection
            // 
            this.tmr_Reconnection.Interval = 15000;
            this.tmr_Reconnection.Tick += new System.EventHandler(this.tmr_Reconnection_Tick);
            // 
            // CLogin
            // 
            this.AcceptButton = this.btn_Login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 560);
            this.Controls.Add(this.lbl_UserLogin);
            this.Controls.Add(this.lbl_IPAddress);
            this.Controls.Add(this.txt_IPAddress);
            this.Controls.Add(this.lbl_PortNo);
            this.Controls.Add(this.txt_PortNo);
            this.Controls.Add(this.lbl_ExtNumber);
            this.Controls.Add(this.txt_ExtNumber);
            this.Controls.Add(this.lbl_Password);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.chk_AutoLogin);
            this.Controls.Add(this.btn_Login);
            this.Controls.Add(this.btn_Quit);
            this.Controls.Add(this.lnk_Setting);
            this.Name = "CLogin";
            this.Text = "Communication Assistant";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_UserLogin;
        private System.Windows.Forms.Label lbl_IPAddress;
        private System.Windows.Forms.TextBox txt_IPAddress;
        private System.Windows.Forms.Label lbl_PortNo;
        private System.Windows.Forms.TextBox txt_PortNo;
        private System.Windows.Forms.Label lbl_ExtNumber;
        private System.Windows.Forms.TextBox txt_ExtNumber;
        private System.Windows.Forms.Label lbl_Password;
        private System.Windows.Forms.TextBox txt_Password;
        private System.Windows.Forms.CheckBox chk_AutoLogin;
        private System.Windows.Forms.Button btn_Login;
        private System.Windows.Forms.Button btn_Quit;
        private System.Windows.Forms.LinkLabel lnk_Setting;
        private System.Windows.Forms.Timer tmr_Reconnection;
    }
}
