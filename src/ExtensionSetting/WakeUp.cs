using System;
using System.Windows.Forms;
using CA.Main;

namespace CA.ExtensionSetting
{
    /// <summary>
    /// Wake-up call dialog of the extension setting window: on or off, once or daily, and the time.
    /// The hour is 0 to 23 in 24-hour form; in 12-hour form it is 1 to 12 with m_AMOrPMIndex 0 for
    /// AM and 1 for PM. The caller sets the values before ShowDialog and reads them after OK.
    /// </summary>
    internal partial class WakeUp : Components.CDialog.CSmallDialog
    {
        public WakeUp(bool bIsTwentyFourHourFormat)
        {
            InitializeComponent();
            InitLanguage();
            ShowWakeUpWindowFormat(bIsTwentyFourHourFormat);
            EnableTimeControls();
        }

        #region Properties
        public bool checkWakeUp
        {
            get { return chkWakeUp.Checked; }
            set { chkWakeUp.Checked = value; }
        }

        /// <summary>
        /// True for a single wake-up call, false for a daily one.
        /// </summary>
        public bool Once
        {
            get { return rbOnce.Checked; }
            set
            {
                rbOnce.Checked = value;
                rbDaily.Checked = !value;
            }
        }

        public int hour
        {
            get { return (int)nudHour.Value; }
            set { nudHour.Value = value; }
        }

        public int min
        {
            get { return (int)nudMinute.Value; }
            set { nudMinute.Value = value; }
        }

        public int m_AMOrPMIndex
        {
            get { return cboAMPM.SelectedIndex; }
            set { cboAMPM.SelectedIndex = value; }
        }
        #endregion Properties

        public override void InitLanguage()
        {
            base.InitLanguage();
            int amOrPm = (cboAMPM.SelectedIndex < 0) ? 0 : cboAMPM.SelectedIndex;

            this.Text = CConstant.GetInstance.ES_WAKE_UP_CALL_SETTING;
            chkWakeUp.Text = CConstant.GetInstance.ES_WAKE_UP_CALL;
            gbSchedule.Text = CConstant.GetInstance.ES_DAILY_SETTING;
            rbOnce.Text = CConstant.GetInstance.ES_ONCE;
            rbDaily.Text = CConstant.GetInstance.ES_DAILY;
            lblHour.Text = CConstant.GetInstance.ES_HOUR;
            lblMinute.Text = CConstant.GetInstance.ES_MINUTE;
            cboAMPM.Items.Clear();
            cboAMPM.Items.AddRange(new object[] { CConstant.GetInstance.DDD_AM, CConstant.GetInstance.DDD_PM });
            cboAMPM.SelectedIndex = amOrPm;
            btnOK.Text = CConstant.GetInstance.MBX_OK;
            btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        /// <summary>
        /// Switches the hour box between 0-23 and 1-12 with AM/PM; the caller sets the hour again
        /// in the new form afterwards.
        /// </summary>
        public void ShowWakeUpWindowFormat(bool bIsTwentyFourHourFormat)
        {
            if (bIsTwentyFourHourFormat)
            {
                nudHour.Minimum = 0;
                nudHour.Maximum = 23;
            }
            else
            {
                nudHour.Maximum = 12;
                nudHour.Minimum = 1;
            }
            cboAMPM.Visible = !bIsTwentyFourHourFormat;
        }

        private void EnableTimeControls()
        {
            gbSchedule.Enabled = nudHour.Enabled = nudMinute.Enabled = cboAMPM.Enabled = chkWakeUp.Checked;
        }

        private void chkWakeUp_CheckedChanged(object sender, EventArgs e)
        {
            EnableTimeControls();
        }
    }
}
