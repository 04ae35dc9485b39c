using System;
using System.Windows.Forms;
using CA.Main;

namespace CA.ExtensionSetting
{
    /// <summary>
    /// Absent message dialog of the extension setting window: whether an absent message is set,
    /// and its text (at most 16 characters). The caller sets both before ShowDialog and reads them
    /// after OK; with the box unticked the caller sends an empty message.
    /// </summary>
    internal partial class CAbsentMessage : Components.CDialog.CSmallDialog
    {
        public CAbsentMessage()
        {
            InitializeComponent();
            InitLanguage();
            txtAbsentMessage.Enabled = chkAbsentMessage.Checked;
        }

        #region Properties
        public bool checkAbsMsg
        {
            get { return chkAbsentMessage.Checked; }
            set { chkAbsentMessage.Checked = value; }
        }

        public string AMTxt
        {
            get { return txtAbsentMessage.Text; }
            set { txtAbsentMessage.Text = value; }
        }
        #endregion Properties

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FLD_ABSENTMSG;
            chkAbsentMessage.Text = CConstant.GetInstance.FLD_SETABSENTMSG;
            btnOK.Text = CConstant.GetInstance.MBX_OK;
            btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        private void chkAbsentMessage_CheckedChanged(object sender, EventArgs e)
        {
            txtAbsentMessage.Enabled = chkAbsentMessage.Checked;
        }
    }
}
