namespace CA.Login
{
    partial class CLoginSetting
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
            this.lbl_Setting = new System.Windows.Forms.Label();
            this.lbl_Language = new System.Windows.Forms.Label();
            this.cmb_Language = new System.Windows.Forms.ComboBox();
            this.grp_DialModification = new System.Windows.Forms.GroupBox();
            this.lbl_IntCall = new System.Windows.Forms.Label();
            this.lbl_AccessCode = new System.Windows.Forms.Label();
            this.txt_AccessCode = new System.Windows.Forms.TextBox();
            this.lbl_AreaCode = new System.Windows.Forms.Label();
            this.txt_AreaCode = new System.Windows.Forms.TextBox();
            this.lbl_Example = new System.Windows.Forms.Label();
            this.grp_UserMode = new System.Windows.Forms.GroupBox();
            this.rdo_Basic = new System.Windows.Forms.RadioButton();
            this.rdo_Pro = new System.Windows.Forms.RadioButton();
            this.rdo_Supervisor = new System.Windows.Forms.RadioButton();
            this.rdo_Console = new System.Windows.Forms.RadioButton();
            this.chk_Softphone = new System.Windows.Forms.CheckBox();
            this.chk_UseNetwork = new System.Windows.Forms.CheckBox();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.grp_DialModification.SuspendLayout();
            this.grp_UserMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Setting
            // 
            this.lbl_Setting.Location = new System.Drawing.Point(20, 40);
            this.lbl_Setting.Name = "lbl_Setting";
            this.lbl_Setting.Size = new System.Drawing.Size(265, 24);
            this.lbl_Setting.TabIndex = 0;
            this.lbl_Setting.Text = "Setting";
            this.lbl_Setting.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            // 
            // lbl_Language
            // 
            this.lbl_Language.Location = new System.Drawing.Point(20, 76);
            this.lbl_Language.Name = "lbl_Language";
            this.lbl_Language.Size = new System.Drawing.Size(265, 16);
            this.lbl_Language.TabIndex = 1;
            this.lbl_Language.Text = "Select language";
            // 
            // cmb_Language
            // 
            this.cmb_Language.Location = new System.Drawing.Point(20, 94);
            this.cmb_Language.Name = "cmb_Language";
            this.cmb_Language.Size = new System.Drawing.Size(265, 21);
            this.cmb_Language.TabIndex = 2;
            this.cmb_Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // grp_DialModification
            // 
            this.grp_DialModification.Controls.Add(this.lbl_IntCall);
            this.grp_DialModification.Controls.Add(this.lbl_AccessCode);
            this.grp_DialModification.Controls.Add(this.txt_AccessCode);
            this.grp_DialModification.Controls.Add(this.lbl_AreaCode);
            this.grp_DialModification.Controls.Add(this.txt_AreaCode);
            this.grp_DialModification.Controls.Add(this.lbl_Example);
            this.grp_DialModification.Location = new System.Drawing.Point(20, 126);
            this.grp_DialModification.Name = "grp_DialModification";
            this.grp_DialModification.Size = new System.Drawing.Size(265, 160);
            this.grp_DialModification.TabIndex = 3;
            this.grp_DialModification.Text = "Dial Modification for Dial Copy Setting";
            // 
            // lbl_IntCall
            // 
            this.lbl_IntCall.Location = new System.Drawing.Point(10, 20);
            this.lbl_IntCall.Name = "lbl_IntCall";
            this.lbl_IntCall.Size = new System.Drawing.Size(245, 16);
            this.lbl_IntCall.TabIndex = 4;
            this.lbl_IntCall.Text = "International Call";
            // 
            // lbl_AccessCode
            // 
            this.lbl_AccessCode.Location = new System.Drawing.Point(10, 40);
            this.lbl_AccessCode.Name = "lbl_AccessCode";
            this.lbl_AccessCode.Size = new System.Drawing.Size(245, 16);
            this.lbl_AccessCode.TabIndex = 5;
            this.lbl_AccessCode.Text = "Enter Access Code for International Call";
            // 
            // txt_AccessCode
            // 
            this.txt_AccessCode.Location = new System.Drawing.Point(10, 58);
            this.txt_AccessCode.Name = "txt_AccessCode";
            this.txt_AccessCode.Size = new System.Drawing.Size(100, 20);
            this.txt_AccessCode.TabIndex = 6;
            this.txt_AccessCode.MaxLength = 8;
            // 
            // lbl_AreaCode
            // 
            this.lbl_AreaCode.Location = new System.Drawing.Point(10, 84);
            this.lbl_AreaCode.Name = "lbl_AreaCode";
            this.lbl_AreaCode.Size = new System.Drawing.Size(245, 16);
            this.lbl_AreaCode.TabIndex = 7;
            this.lbl_AreaCode.Text = "Enter International Area Code";
            // 
            // txt_AreaCode
            // 
            this.txt_AreaCode.Location = new System.Drawing.Point(10, 102);
            this.txt_AreaCode.Name = "txt_AreaCode";
            this.txt_AreaCode.Size = new System.Drawing.Size(100, 20);
            this.txt_AreaCode.TabIndex = 8;
            this.txt_AreaCode.MaxLength = 8;
            // 
            // lbl_Example
            // 
            this.lbl_Example.Location = new System.Drawing.Point(10, 128);
            this.lbl_Example.Name = "lbl_Example";
            this.lbl_Example.Size = new System.Drawing.Size(245, 28);
            this.lbl_Example.TabIndex = 9;
            this.lbl_Example.Text = "*) For example '81' for Japan or '44' for UK";
            // 
            // grp_UserMode
            // 
            this.grp_UserMode.Controls.Add(this.rdo_Basic);
            this.grp_UserMode.Controls.Add(this.rdo_Pro);
            this.grp_UserMode.Controls.Add(this.rdo_Supervisor);
            this.grp_UserMode.Controls.Add(this.rdo_Console);
            this.grp_UserMode.Location = new System.Drawing.Point(20, 294);
            this.grp_UserMode.Name = "grp_UserMode";
            this.grp_UserMode.Size = new System.Drawing.Size(265, 116);
            this.grp_UserMode.TabIndex = 10;
            this.grp_UserMode.Text = "CA User Mode";
            // 
            // rdo_Basic
            // 
            this.rdo_Basic.Location = new System.Drawing.Point(10, 18);
            this.rdo_Basic.Name = "rdo_Basic";
            this.rdo_Basic.Size = new System.Drawing.Size(245, 22);
            this.rdo_Basic.TabIndex = 11;
            this.rdo_Basic.Text = "Standard user (CA Basic-Express)";
            this.rdo_Basic.UseVisualStyleBackColor = true;
            this.rdo_Basic.TabStop = true;
            // 
            // rdo_Pro
            // 
            this.rdo_Pro.Location = new System.Drawing.Point(10, 40);
            this.rdo_Pro.Name = "rdo_Pro";
            this.rdo_Pro.Size = new System.Drawing.Size(245, 22);
            this.rdo_Pro.TabIndex = 12;
            this.rdo_Pro.Text = "Standard user (CA Pro)";
            this.rdo_Pro.UseVisualStyleBackColor = true;
            this.rdo_Pro.TabStop = true;
            // 
            // rdo_Supervisor
            // 
            this.rdo_Supervisor.Location = new System.Drawing.Point(10, 62);
            this.rdo_Supervisor.Name = "rdo_Supervisor";
            this.rdo_Supervisor.Size = new System.Drawing.Size(245, 22);
            this.rdo_Supervisor.TabIndex = 13;
            this.rdo_Supervisor.Text = "ICD Group Supervisor (CA Supervisor)";
            this.rdo_Supervisor.UseVisualStyleBackColor = true;
            this.rdo_Supervisor.TabStop = true;
            // 
            // rdo_Console
            // 
            this.rdo_Console.Location = new System.Drawing.Point(10, 84);
            this.rdo_Console.Name = "rdo_Console";
            this.rdo_Console.Size = new System.Drawing.Size(245, 22);
            this.rdo_Console.TabIndex = 14;
            this.rdo_Console.Text = "Operator Console (CA Operator Console)";
            this.rdo_Console.UseVisualStyleBackColor = true;
            this.rdo_Console.TabStop = true;
            // 
            // chk_Softphone
            // 
            this.chk_Softphone.Location = new System.Drawing.Point(20, 418);
            this.chk_Softphone.Name = "chk_Softphone";
            this.chk_Softphone.Size = new System.Drawing.Size(265, 20);
            this.chk_Softphone.TabIndex = 15;
            this.chk_Softphone.Text = "Use softphone";
            this.chk_Softphone.UseVisualStyleBackColor = true;
            // 
            // chk_UseNetwork
            // 
            this.chk_UseNetwork.Location = new System.Drawing.Point(20, 440);
            this.chk_UseNetwork.Name = "chk_UseNetwork";
            this.chk_UseNetwork.Size = new System.Drawing.Size(265, 20);
            this.chk_UseNetwork.TabIndex = 16;
            this.chk_UseNetwork.Text = "Use Network";
            this.chk_UseNetwork.UseVisualStyleBackColor = true;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(60, 474);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(85, 25);
            this.btn_Save.TabIndex = 17;
            this.btn_Save.Text = "&Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(160, 474);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(85, 25);
            this.btn_Exit.TabIndex = 18;
            this.btn_Exit.Text = "&Exit";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // CLoginSetting
            // 
            this.AcceptButton = this.btn_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 560);
            this.Controls.Add(this.lbl_Setting);
            this.Controls.Add(this.lbl_Language);
            this.Controls.Add(this.cmb_Language);
            this.Controls.Add(this.grp_DialModification);
            this.Controls.Add(this.grp_UserMode);
            this.Controls.Add(this.chk_Softphone);
            this.Controls.Add(this.chk_UseNetwork);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Exit);
            this.Name = "CLoginSetting";
            this.Text = "Communication Assistant";
            this.grp_DialModification.ResumeLayout(false);
            this.grp_DialModification.PerformLayout();
            this.grp_UserMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Setting;
        private System.Windows.Forms.Label lbl_Language;
        private System.Windows.Forms.ComboBox cmb_Language;
        private System.Windows.Forms.GroupBox grp_DialModification;
        private System.Windows.Forms.Label lbl_IntCall;
        private System.Windows.Forms.Label lbl_AccessCode;
        private System.Windows.Forms.TextBox txt_AccessCode;
        private System.Windows.Forms.Label lbl_AreaCode;
        private System.Windows.Forms.TextBox txt_AreaCode;
        private System.Windows.Forms.Label lbl_Example;
        private System.Windows.Forms.GroupBox grp_UserMode;
        private System.Windows.Forms.RadioButton rdo_Basic;
        private System.Windows.Forms.RadioButton rdo_Pro;
        private System.Windows.Forms.RadioButton rdo_Supervisor;
        private System.Windows.Forms.RadioButton rdo_Console;
        private System.Windows.Forms.CheckBox chk_Softphone;
        private System.Windows.Forms.CheckBox chk_UseNetwork;
        private System.Windows.Forms.Button btn_Save;
        private System.Windows.Forms.Button btn_Exit;
    }
}
