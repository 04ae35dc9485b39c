using System;
using System.Windows.Forms;

using CA.Main;
using Components.CForm;

namespace CA.Login
{
    /// <summary>
    /// A small window with a text and a progress bar, shown while data of another server is being
    /// downloaded (the network server or the LDAP servers of the CA server).
    /// </summary>
    public partial class NetworkModalProgressBar : CABaseForm
    {
        public NetworkModalProgressBar()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.PB_CA_TITLE;
        }

        public void UpdateLabel(string strLabel)
        {
            lbl_Status.Text = strLabel;
            lbl_Status.Refresh();
        }

        /// <summary>
        /// Moves the bar one step; when it is full it starts again, as the number of steps of a
        /// download is not known beforehand.
        /// </summary>
        public void UpdateProgressBarStep()
        {
            if (pgb_Progress.Value >= pgb_Progress.Maximum)
            {
                pgb_Progress.Value = pgb_Progress.Minimum;
            }
            pgb_Progress.PerformStep();
        }

        /// <summary>
        /// Ends the download display: a full bar after a success, then the window closes.
        /// </summary>
        public void ProgressBar_FormClosing(bool bSuccess)
        {
            if (bSuccess)
            {
                pgb_Progress.Value = pgb_Progress.Maximum;
            }
            this.Close();
        }
    }
}
