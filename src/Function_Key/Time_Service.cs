/*
 * Lists the four modes in a fixed order so that a list index equals the mode number read from
 * CDataBuffer.TimeServiceMode and sent to SetTimeService. InitLanguage refills the list, which
 * clears the selection, so it selects the stored mode again. SetDefaultFocus does the same each
 * time the dialog is brought up, picking up a newer stored value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// Shows the system's time service mode (Day, Night, Lunch, Break) as the last GetTimeService
    /// answer left it in CDataBuffer.TimeServiceMode, and OK sets the mode chosen for the tenant
    /// of the own extension's group. CMain.Response_SetTimeService shows a failure or asks for the
    /// mode again.
    /// </summary>
    public class Time_Service : CSmallDialog
    {
        private Label m_lblMode;
        private ComboBox m_cbboxMode;
        private Button m_btnOk;
        private Button m_btnCancel;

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
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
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
            m_cbboxMode.Focus();
        }

        private void ShowCurrentMode()
        {
            int mode;
            // Text that is not a number, or is negative, or is 4 or more, leaves the selection
            // unchanged. For example, "1" selects index 1, the Night item.
            if (int.TryParse(CDataBuffer.TimeServiceMode, out mode) && mode >= 0 && mode < m_cbboxMode.Items.Count)
            {
                m_cbboxMode.SelectedIndex = mode;
            }
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            int tenantNo = CA.Login.AcqInfoFrmPBX.OwnTenantNo();
            // Nothing is sent when no mode is selected or OwnTenantNo returns a negative number,
            // but the dialog closes in every case.
            if (m_cbboxMode.SelectedIndex >= 0 && tenantNo >= 0)
            {
                CClientEngineClientIF.SetTimeService(tenantNo, m_cbboxMode.SelectedIndex);
            }
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblMode = new Label();
            this.m_cbboxMode = new ComboBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblMode.Location = new Point(12, 12);
            this.m_lblMode.Size = new Size(276, 20);
            this.m_cbboxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxMode.Location = new Point(12, 36);
            this.m_cbboxMode.Size = new Size(150, 21);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblMode);
            this.Controls.Add(this.m_cbboxMode);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
