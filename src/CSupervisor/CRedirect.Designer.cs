namespace CSupervisor
{
    partial class CRedirect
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rd_PhoneMobile = new System.Windows.Forms.RadioButton();
            this.rd_PhoneHome = new System.Windows.Forms.RadioButton();
            this.rd_Option = new System.Windows.Forms.RadioButton();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.rb_VM = new System.Windows.Forms.RadioButton();
            this.lbl_strVM = new System.Windows.Forms.Label();
            this.txtbox_Option = new System.Windows.Forms.TextBox();
            this.lbl_strPhoneMobile = new System.Windows.Forms.Label();
            this.lbl_strphoneHome = new System.Windows.Forms.Label();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.rd_PhoneMobile, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.rd_PhoneHome, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.rd_Option, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btn_Ok, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.rb_VM, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbl_strVM, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtbox_Option, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbl_strPhoneMobile, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_strphoneHome, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btn_Cancel, 3, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.45454F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(325, 178);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // rd_PhoneMobile
            // 
            this.rd_PhoneMobile.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.rd_PhoneMobile, 2);
            this.rd_PhoneMobile.Location = new System.Drawing.Point(64, 49);
            this.rd_PhoneMobile.Name = "rd_PhoneMobile";
            this.rd_PhoneMobile.Size = new System.Drawing.Size(102, 18);
            this.rd_PhoneMobile.TabIndex = 1;
            this.rd_PhoneMobile.Text = "Phone (Mobile) :";
            this.rd_PhoneMobile.UseVisualStyleBackColor = true;
            // 
            // rd_PhoneHome
            // 
            this.rd_PhoneHome.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.rd_PhoneHome, 2);
            this.rd_PhoneHome.Location = new System.Drawing.Point(64, 73);
            this.rd_PhoneHome.Name = "rd_PhoneHome";
            this.rd_PhoneHome.Size = new System.Drawing.Size(102, 18);
            this.rd_PhoneHome.TabIndex = 2;
            this.rd_PhoneHome.Text = "Phone (Home) : ";
            this.rd_PhoneHome.UseVisualStyleBackColor = true;
            // 
            // rd_Option
            // 
            this.rd_Option.AutoSize = true;
            this.rd_Option.Location = new System.Drawing.Point(64, 97);
            this.rd_Option.Name = "rd_Option";
            this.rd_Option.Size = new System.Drawing.Size(62, 18);
            this.rd_Option.TabIndex = 3;
            this.rd_Option.Text = "Option :";
            this.rd_Option.UseVisualStyleBackColor = true;
            // 
            // btn_Ok
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btn_Ok, 2);
            this.btn_Ok.Location = new System.Drawing.Point(64, 127);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(85, 25);
            this.btn_Ok.TabIndex = 5;
            this.btn_Ok.Text = "Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.Btn_Click);
            // 
            // rb_VM
            // 
            this.rb_VM.AutoSize = true;
            this.rb_VM.Checked = true;
            this.rb_VM.Location = new System.Drawing.Point(64, 25);
            this.rb_VM.Name = "rb_VM";
            this.rb_VM.Size = new System.Drawing.Size(47, 18);
            this.rb_VM.TabIndex = 0;
            this.rb_VM.TabStop = true;
            this.rb_VM.Text = "VM :";
            this.rb_VM.UseVisualStyleBackColor = true;
            // 
            // lbl_strVM
            // 
            this.lbl_strVM.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_strVM, 2);
            this.lbl_strVM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_strVM.Location = new System.Drawing.Point(132, 22);
            this.lbl_strVM.Name = "lbl_strVM";
            this.lbl_strVM.Size = new System.Drawing.Size(128, 24);
            this.lbl_strVM.TabIndex = 7;
            this.lbl_strVM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtbox_Option
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtbox_Option, 2);
            this.txtbox_Option.Location = new System.Drawing.Point(132, 97);
            this.txtbox_Option.MaxLength = 32;
            this.txtbox_Option.Name = "txtbox_Option";
            this.txtbox_Option.Size = new System.Drawing.Size(128, 20);
            this.txtbox_Option.TabIndex = 4;
            this.txtbox_Option.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Option_KeyUp);
            this.txtbox_Option.TextChanged += new System.EventHandler(this.OptiontxtBox_TextChanged);
            this.txtbox_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Option_KeyDown);
            // 
            // lbl_strPhoneMobile
            // 
            this.lbl_strPhoneMobile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_strPhoneMobile.AutoEllipsis = true;
            this.lbl_strPhoneMobile.Location = new System.Drawing.Point(172, 51);
            this.lbl_strPhoneMobile.Name = "lbl_strPhoneMobile";
            this.lbl_strPhoneMobile.Size = new System.Drawing.Size(88, 13);
            this.lbl_strPhoneMobile.TabIndex = 8;
            this.lbl_strPhoneMobile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_strphoneHome
            // 
            this.lbl_strphoneHome.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbl_strphoneHome.AutoEllipsis = true;
            this.lbl_strphoneHome.Location = new System.Drawing.Point(172, 75);
            this.lbl_strphoneHome.Name = "lbl_strphoneHome";
            this.lbl_strphoneHome.Size = new System.Drawing.Size(88, 13);
            this.lbl_strphoneHome.TabIndex = 9;
            this.lbl_strphoneHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(172, 127);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 25);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.Btn_Click);
            // 
            // CRedirect
            // 
            this.AcceptButton = this.btn_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImage = global::CA.Properties.Resources.img_442x410;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(325, 178);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CRedirect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CRedirect";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton rb_VM;
        private System.Windows.Forms.RadioButton rd_PhoneMobile;
        private System.Windows.Forms.RadioButton rd_PhoneHome;
        private System.Windows.Forms.RadioButton rd_Option;
        private System.Windows.Forms.TextBox txtbox_Option;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.Label lbl_strVM;
        private System.Windows.Forms.Label lbl_strPhoneMobile;
        private System.Windows.Forms.Label lbl_strphoneHome;
    }
}
