/*
 * Lets the user enter an account code, either typed or chosen from the history rows loaded into
 * the combo box when the dialog is built. Typing accepts only digits and control keys, up to ten
 * characters. On OK a trimmed, non-blank code is stored and sent to the history update before the
 * dialog closes. A blank entry leaves the dialog open, and Cancel closes it without storing
 * anything.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.DataBase;
using CA.Main;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// Account code entry: the code typed or picked from the history is kept in
    /// CDataBuffer.strAccountCode, and the call control dials it in front of the next number it
    /// dials. The code also goes to the top of the account code history.
    /// </summary>
    public class Account_Code : CSmallDialog
    {
        private Label m_lblAccountCode;
        private ComboBox m_cbboxAccountCode;
        private Button m_btnOk;
        private Button m_btnCancel;

        public Account_Code()
        {
            InitializeComponent();
            InitLanguage();
            // With no history table the list simply starts empty.
            if (CDataBuffer.dtblAccountCodeHistory != null)
            {
                foreach (DataRow row in CDataBuffer.dtblAccountCodeHistory.Rows)
                {
                    m_cbboxAccountCode.Items.Add(row["AccountCode"].ToString());
                }
            }
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.Btn_Account;
            m_lblAccountCode.Text = CConstant.GetInstance.lbl_AccountCode;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        public void SetDefaultFocus()
        {
            this.Activate();
            m_cbboxAccountCode.Focus();
            m_cbboxAccountCode.SelectAll();
        }

        private void m_cbboxAccountCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace still get through, so the text stays editable;
            // any other non-digit key is swallowed.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            string accountCode = m_cbboxAccountCode.Text.Trim();
            // Text of only spaces trims to length 0, so nothing is stored and the text is selected
            // again for retyping.
            if (accountCode.Length == 0)
            {
                SetDefaultFocus();
                return;
            }
            CDataBuffer.strAccountCode = accountCode;
            CWrapManager.AccountCodeHistoryUpdate(accountCode);
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblAccountCode = new Label();
            this.m_cbboxAccountCode = new ComboBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblAccountCode.Location = new Point(12, 12);
            this.m_lblAccountCode.Size = new Size(276, 20);
            this.m_cbboxAccountCode.Location = new Point(12, 36);
            this.m_cbboxAccountCode.MaxLength = 10;
            this.m_cbboxAccountCode.Size = new Size(180, 21);
            this.m_cbboxAccountCode.KeyPress += new KeyPressEventHandler(this.m_cbboxAccountCode_KeyPress);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblAccountCode);
            this.Controls.Add(this.m_cbboxAccountCode);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
