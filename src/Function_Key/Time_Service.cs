using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// Shows the system's time service mode (Day, Night, Lunch, Break) as the last GetTimeService
    /// answer left it in CDataBuffer.TimeServiceMode. The phone system interface
    /// (CClientEngineClientIF) offers no request that sets the mode, so the mode is only shown.
    /// </summary>
    public class Time_Service : CSmallDialog
    {
        private Label m_lblMode;
        private ComboBox m_cbboxMode;
        private Button m_btnClose;

        public Time_Service()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.Btn_TimeService;
            m_lblMode.Text = CConstant.GetInstance.lbl_TimeService;
            m_btnClose.Text = CConstant.GetInstance.MBX_OK;
            m_cbboxMode.Items.Clear();
            m_cbboxMode.Items.Add(CConstant.GetInstance.comboItm_Day);
            m_cbboxMode.Items.Add(CConstant.GetInstance.comboItm_Night);
            m_cbboxMode.Items.Add(CConstant.GetInstance.comboItm_Lunch);
            m_cbboxMode.Items.Add(CConstant.GetInstance.comboItm_Break);
            ShowCurrentMode();
        }

        public void SetDefaultFocus()
        {
            this.Activate();
            ShowCurrentMode();
            m_btnClose.Focus();
        }

        private void ShowCurrentMode()
        {
            int mode;
            if (int.TryParse(CDataBuffer.TimeServiceMode, out mode) && mode >= 0 && mode < m_cbboxMode.Items.Count)
            {
                m_cbboxMode.SelectedIndex = mode;
            }
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblMode = new Label();
            this.m_cbboxMode = new ComboBox();
            this.m_btnClose = new Button();
            this.SuspendLayout();
            this.m_lblMode.Location = new Point(12, 12);
            this.m_lblMode.Size = new Size(276, 20);
            this.m_cbboxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxMode.Enabled = false;
            this.m_cbboxMode.Location = new Point(12, 36);
            this.m_cbboxMode.Size = new Size(150, 21);
            this.m_btnClose.Location = new Point(213, 160);
            this.m_btnClose.Size = new Size(75, 25);
            this.m_btnClose.Click += new EventHandler(this.m_btnClose_Click);
            this.AcceptButton = this.m_btnClose;
            this.CancelButton = this.m_btnClose;
            this.Controls.Add(this.m_lblMode);
            this.Controls.Add(this.m_cbboxMode);
            this.Controls.Add(this.m_btnClose);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
