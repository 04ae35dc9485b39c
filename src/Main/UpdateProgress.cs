using System;
using System.Windows.Forms;

using Components.CForm;

namespace CA.Main
{
    /// <summary>
    /// A small modal window with a progress bar, shown while the contact list is reloaded or
    /// exported; in export mode it has a Cancel button.
    /// </summary>
    public partial class UpdateProgress : CABaseForm
    {
        /// <summary>
        /// Raised when the user cancels an export.
        /// </summary>
        public event EventHandler CancelExport;

        public UpdateProgress(bool bIsExport)
        {
            InitializeComponent();
            InitLanguage();
            InitFm(bIsExport);
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.PB_CA_TITLE;
            lbl_Status.Text = CConstant.GetInstance.PB_WAIT;
            btn_Cancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        /// <summary>
        /// Starts the bar again from empty; the Cancel button shows only for an export.
        /// </summary>
        public void InitFm(bool bIsExport)
        {
            pgb_Progress.Value = pgb_Progress.Minimum;
            btn_Cancel.Visible = bIsExport;
        }

        /// <summary>
        /// The bar, so that callers can read and reset its value.
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return pgb_Progress; }
        }

        /// <summary>
        /// Moves the bar one step.
        /// </summary>
        public void UpdateProgressBarStep()
        {
            pgb_Progress.PerformStep();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (CancelExport != null)
            {
                CancelExport(this, EventArgs.Empty);
            }
            this.Close();
        }
    }
}
