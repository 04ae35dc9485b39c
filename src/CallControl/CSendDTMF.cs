using System;
using System.Windows.Forms;
using CA.Main;
using Components.CDialog;

namespace CA.CallControl
{
    /// <summary>
    /// Tone keypad for a talking call: each key pressed, on the pad or on the keyboard, is sent
    /// at once. The owner reads the key from strDigitToSent in its setDTMFParam handler.
    /// </summary>
    public partial class CSendDTMF : CSmallDialog
    {
        /// <summary>
        /// Raised for each key; strDigitToSent holds the key.
        /// </summary>
        public event EventHandler setDTMFParam;

        public string strDigitToSent = string.Empty;

        public CSendDTMF()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_DTMFTONE;
            btnClose.Text = CConstant.GetInstance.BT_MEMOCLOSE;
        }

        private void SendDigit(string strDigit)
        {
            strDigitToSent = strDigit;
            if (setDTMFParam != null)
            {
                setDTMFParam(this, EventArgs.Empty);
            }
        }

        private void btnDigit_Click(object sender, EventArgs e)
        {
            SendDigit(((Button)sender).Text);
        }

        private void CSendDTMF_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || e.KeyChar == '*' || e.KeyChar == '#')
            {
                SendDigit(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
