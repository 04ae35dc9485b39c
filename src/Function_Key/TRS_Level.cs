/*
 * Sends the chosen TRS level through CClientEngineClientIF.TollChange for the own extension
 * CDataBuffer.strExt. Only when that request is accepted does it run the registered hang-up and
 * close. Without a call to change, or when the request is refused, it shows a warning and stays
 * open so the user can retry or cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CA.CallControl;
using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// TRS level change of the current call: the chosen level (1-8) is sent for the talking call
    /// (or, without one, the held call), then the registered hang-up ends the call. A failure that
    /// the phone system answers is shown by CMain.Response_TollChange.
    /// </summary>
    public class TRS_Level : CSmallDialog
    {
        /// <summary>
        /// Hangs up the call once its TRS level has been changed.
        /// </summary>
        public delegate void TRSChange_Event();
        /// <summary>
        /// Set by Register_TRSChange; while null, a successful change just closes the dialog.
        /// </summary>
        private TRSChange_Event m_DelTRSChange;

        private Label m_lblLevel;
        private ComboBox m_cbboxLevel;
        private Button m_btnOk;
        private Button m_btnCancel;

        public TRS_Level()
        {
            InitializeComponent();
            InitLanguage();
            for (int level = 1; level <= 8; level++)
            {
                m_cbboxLevel.Items.Add(level.ToString());
            }
            // Level 1 is preselected and the list is a DropDownList, so SelectedIndex is always 0
            // to 7 when OK is pressed.
            m_cbboxLevel.SelectedIndex = 0;
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.Btn_TRSChange;
            m_lblLevel.Text = CConstant.GetInstance.lbl_TRSChange;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        public void Register_TRSChange(TRSChange_Event funcPointer)
        {
            m_DelTRSChange = funcPointer;
        }

        public void SetDefaultFocus()
        {
            this.Activate();
            m_cbboxLevel.Focus();
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            string callID = CClsCallControl.GetCallControlInstance().GetActiveCallIDForCHold();
            if (string.IsNullOrEmpty(callID))
            {
                callID = CClsCallControl.FindSpecificCallType(CClient.CALLTYPE_HOLD);
            }
            // The level is the index plus one, so the third item, index 2, sends level 3. With no
            // call ID, TollChange is not called at all.
            if (string.IsNullOrEmpty(callID) ||
                !CClientEngineClientIF.TollChange(CDataBuffer.strExt, callID, m_cbboxLevel.SelectedIndex + 1))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_TRSChange, CMessageBox.buttontype.OK,
                    CConstant.GetInstance.ErrMsg_TRSChangeTitle, CMessageBox.iconType.Warning);
                return;
            }
            // The hang-up delegate runs before Close, and only after TollChange returned true.
            if (m_DelTRSChange != null)
            {
                m_DelTRSChange();
            }
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblLevel = new Label();
            this.m_cbboxLevel = new ComboBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblLevel.Location = new Point(12, 12);
            this.m_lblLevel.Size = new Size(276, 20);
            this.m_cbboxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxLevel.Location = new Point(12, 36);
            this.m_cbboxLevel.Size = new Size(80, 21);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblLevel);
            this.Controls.Add(this.m_cbboxLevel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
