using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CDialog;

namespace CA.Function_Key
{
    /// <summary>
    /// Park retrieve: the user enters a park area number (0-99) and the phone system is asked to
    /// give the call parked there, by whichever phone parked it, to the own extension. Its answer
    /// (CMain.Response_ParkRetrieve) closes the dialog, or tells that no call is parked there.
    /// </summary>
    public class Park_Retrieve : CSmallDialog
    {
        /// <summary>
        /// The call that this client parked at the area of the last request, if any, removed from
        /// the parked call table once the retrieval succeeds.
        /// </summary>
        private static string s_RetrieveCallID = string.Empty;

        private Label m_lblParkArea;
        private TextBox m_txtParkArea;
        private Label m_lblRange;
        private Button m_btnOk;
        private Button m_btnCancel;

        public Park_Retrieve()
        {
            InitializeComponent();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.Btn_ParkRetrieve;
            m_lblParkArea.Text = CConstant.GetInstance.lbl_ParkRetrieve;
            m_lblRange.Text = CConstant.GetInstance.lbl_ParkRetrieve_0_99;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        public void SetDefaultFocus()
        {
            this.Activate();
            m_txtParkArea.Focus();
            m_txtParkArea.SelectAll();
        }

        /// <summary>
        /// The parked call that was retrieved is no longer parked.
        /// </summary>
        public static void ParkRetrieve_Validation()
        {
            if (!string.IsNullOrEmpty(s_RetrieveCallID))
            {
                CDataBuffer.RemoveParkCalledItem(s_RetrieveCallID);
                s_RetrieveCallID = string.Empty;
            }
        }

        /// <summary>
        /// The phone system's answer to the retrieval: the dialog closes on success and tells the
        /// user that no such call exists otherwise.
        /// </summary>
        public void ParkResult(bool bParkSuccess)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (bParkSuccess)
            {
                this.Close();
            }
            else
            {
                ShowNoCallMessage();
            }
        }

        private void ShowNoCallMessage()
        {
            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_ParkRetrieve, CMessageBox.buttontype.OK,
                CConstant.GetInstance.ErrMsg_ParkRetrieveTitle, CMessageBox.iconType.Warning);
            SetDefaultFocus();
        }

        /// <summary>
        /// The call parked at the park device of the given area, or an empty string.
        /// </summary>
        private static string FindParkedCall(int parkArea, out string parkDevice)
        {
            parkDevice = string.Empty;
            if (CDataBuffer.lstParkDevice == null)
            {
                return string.Empty;
            }
            foreach (CDataStructGetListMember.ParkDevice device in CDataBuffer.lstParkDevice)
            {
                if (device.areaNumber == parkArea)
                {
                    parkDevice = device.parkDevID.ToString();
                    foreach (DataRow row in CDataBuffer.dtblParkedCall.Rows)
                    {
                        if (row["DeviceID"].ToString() == parkDevice)
                        {
                            return row["id"].ToString();
                        }
                    }
                }
            }
            return string.Empty;
        }

        private void m_txtParkArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            int parkArea;
            string parkDevice;
            string callID = string.Empty;
            if (int.TryParse(m_txtParkArea.Text, out parkArea) && parkArea >= 0 && parkArea <= 99)
            {
                callID = FindParkedCall(parkArea, out parkDevice);
                if (CClientEngineClientIF.ParkRetrieve(CDataBuffer.strExt, parkArea))
                {
                    s_RetrieveCallID = callID;
                    return;
                }
            }
            ShowNoCallMessage();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.m_lblParkArea = new Label();
            this.m_txtParkArea = new TextBox();
            this.m_lblRange = new Label();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            this.SuspendLayout();
            this.m_lblParkArea.Location = new Point(12, 12);
            this.m_lblParkArea.Size = new Size(276, 20);
            this.m_txtParkArea.Location = new Point(12, 36);
            this.m_txtParkArea.MaxLength = 2;
            this.m_txtParkArea.Size = new Size(80, 20);
            this.m_txtParkArea.KeyPress += new KeyPressEventHandler(this.m_txtParkArea_KeyPress);
            this.m_lblRange.Location = new Point(100, 39);
            this.m_lblRange.Size = new Size(100, 20);
            this.m_btnOk.Location = new Point(132, 160);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(213, 160);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_lblParkArea);
            this.Controls.Add(this.m_txtParkArea);
            this.Controls.Add(this.m_lblRange);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
