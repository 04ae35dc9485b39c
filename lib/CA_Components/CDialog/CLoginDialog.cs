using System.Drawing;
using System.Windows.Forms;

namespace Components.CDialog
{
    /// <summary>
    /// The notice shown at log-in about the mode the user is logged in to: a headline, the
    /// details below it, and OK to go on (Cancel, or closing the window, to stop).
    /// </summary>
    public class CLoginDialog : Form
    {
        private const int MARGIN = 12;
        private const int MAX_TEXT_WIDTH = 400;

        private readonly Label m_Headline = new Label();
        private readonly Label m_Details = new Label();
        private readonly Button m_OK = new Button();
        private readonly Button m_Cancel = new Button();

        public CLoginDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            m_Headline.Font = new Font(this.Font, FontStyle.Bold);

            m_OK.Text = "OK";
            m_OK.DialogResult = DialogResult.OK;
            m_Cancel.Text = "Cancel";
            m_Cancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(m_Headline);
            this.Controls.Add(m_Details);
            this.Controls.Add(m_OK);
            this.Controls.Add(m_Cancel);
            this.AcceptButton = m_OK;
            this.CancelButton = m_Cancel;
        }

        /// <summary>
        /// Shows the headline and the details modally and returns OK or Cancel. The Cancel button
        /// is shown only when bShowCancel is true; closing the window always gives Cancel.
        /// </summary>
        public DialogResult showMsg(string headline, string details, bool bShowCancel = false)
        {
            m_Headline.Text = headline;
            m_Details.Text = details;
            m_Headline.Bounds = new Rectangle(new Point(MARGIN, MARGIN), MeasureText(headline, m_Headline.Font));
            m_Details.Bounds = new Rectangle(new Point(MARGIN, m_Headline.Bottom + MARGIN), MeasureText(details, m_Details.Font));
            m_Cancel.Visible = bShowCancel;

            int buttonTop = m_Details.Bottom + MARGIN;
            int width = System.Math.Max(System.Math.Max(m_Headline.Width, m_Details.Width) + 2 * MARGIN, 260);
            m_Cancel.Location = new Point(width - MARGIN - m_Cancel.Width, buttonTop);
            m_OK.Location = new Point((bShowCancel ? m_Cancel.Left - 6 : width - MARGIN) - m_OK.Width, buttonTop);
            this.ClientSize = new Size(width, buttonTop + m_OK.Height + MARGIN);
            return this.ShowDialog();
        }

        private static Size MeasureText(string text, Font font)
        {
            return TextRenderer.MeasureText(text, font, new Size(MAX_TEXT_WIDTH, 0), TextFormatFlags.WordBreak);
        }

        /// <summary>
        /// Makes sure the window handle exists, so that Close goes through the normal closing path
        /// even for a dialog that was never shown.
        /// </summary>
        public void CheckHandle()
        {
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
        }
    }
}
