/*
 * Shows a masked password box; only the OK button, also reached with Enter, stores the text in
 * CDataBuffer.strVMPassword before closing with OK, while Cancel or Escape closes without touching
 * it.
 */
using System;
using System.Windows.Forms;

using Components.CDialog;

namespace CA.Main
{
    /// <summary>
    /// Asks for the password of the user's mailbox before a voice message is recorded; OK keeps
    /// it in CDataBuffer.strVMPassword, which is dialled once the voice mail answers.
    /// </summary>
    public class CVMGPassword : CSmallDialog
    {
        private Label lbl_Password;
        private TextBox txt_Password;
        private Button btn_OK;
        private Button btn_Cancel;

        public CVMGPassword()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.VM_VoiceMail;
            lbl_Password.Text = CConstant.GetInstance.VM_EnterPassword;
            btn_OK.Text = CConstant.GetInstance.BT_OK;
            btn_Cancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Stored before DialogResult is set, so the value is in place when the caller sees OK;
            // an empty box stores an empty string.
            CDataBuffer.strVMPassword = txt_Password.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbl_Password = new Label();
            this.txt_Password = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            this.lbl_Password.Location = new System.Drawing.Point(12, 12);
            this.lbl_Password.Size = new System.Drawing.Size(256, 20);
            this.txt_Password.Location = new System.Drawing.Point(12, 36);
            this.txt_Password.Size = new System.Drawing.Size(256, 20);
            this.txt_Password.UseSystemPasswordChar = true;
            this.txt_Password.TabIndex = 0;
            this.btn_OK.Location = new System.Drawing.Point(112, 68);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(193, 68);
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(280, 103);
            this.Controls.Add(this.lbl_Password);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Name = "CVMGPassword";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
