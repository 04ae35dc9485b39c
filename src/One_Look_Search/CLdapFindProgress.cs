using System;
using System.Drawing;
using System.Windows.Forms;

namespace CA.One_Look_Search
{
    /// <summary>
    /// Small window shown over the search window while it connects to the LDAP server and
    /// searches. It has no close box: the search window hides it when the result arrives.
    /// </summary>
    public class CLdapFindProgress : System.Windows.Forms.Form
    {
        #region Private Variables...
        InternationalizationDelegateType m_InternationalizationDelegate;
        #endregion

        #region Component Designer generated code
        private System.Windows.Forms.Label m_lblProgress;
        private System.Windows.Forms.ProgressBar m_progressBar;
        #endregion

        #region CLdapFindProgress...
        public CLdapFindProgress(Form owner, InternationalizationDelegateType internationalizationDelegate)
        {
            m_InternationalizationDelegate = internationalizationDelegate;

            InitializeComponent();

            Owner = owner;
            SetText(CTranslatableResources.CLdapFindProgress_Label);
        }
        #endregion

        #region SetText()
        /// <summary>
        /// Shows the text in the current language; a text that is already translated stays as it
        /// is.
        /// </summary>
        public void SetText(string text)
        {
            m_lblProgress.Text = (m_InternationalizationDelegate != null) ? m_InternationalizationDelegate(text) : text;
        }
        #endregion

        #region OnVisibleChanged()
        /// <summary>
        /// The window is shown many times without being modal, so it is centred over the search
        /// window each time it appears.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && Owner != null)
            {
                Location = new Point(Owner.Left + (Owner.Width - Width) / 2, Owner.Top + (Owner.Height - Height) / 2);
            }
            base.OnVisibleChanged(e);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblProgress = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // m_lblProgress
            // 
            this.m_lblProgress.AutoSize = true;
            this.m_lblProgress.Location = new System.Drawing.Point(13, 13);
            this.m_lblProgress.Name = "m_lblProgress";
            this.m_lblProgress.Size = new System.Drawing.Size(133, 13);
            this.m_lblProgress.TabIndex = 0;
            this.m_lblProgress.Text = "Searching for contacts...";
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(16, 36);
            this.m_progressBar.MarqueeAnimationSpeed = 50;
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(268, 18);
            this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.m_progressBar.TabIndex = 1;
            // 
            // CLdapFindProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.ClientSize = new System.Drawing.Size(300, 70);
            this.ControlBox = false;
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_lblProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CLdapFindProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = LdapFormConstants.LDAP_CA_TITLE;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
