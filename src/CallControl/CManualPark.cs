using System;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;

namespace CA.CallControl
{
    /// <summary>
    /// Manual park: the user names the park area, and the call is parked at that area's park
    /// device. The dialog stays open when the area is unknown or the park fails.
    /// </summary>
    public partial class CManualPark : CSmallDialog
    {
        private string strCallID;

        public CManualPark(string strCallID)
        {
            InitializeComponent();
            this.strCallID = strCallID;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_MANUALPARK;
            lblParkArea.Text = CConstant.GetInstance.LB_ENTERPARKAREA;
            btnOK.Text = CConstant.GetInstance.BT_OK;
            btnCancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int iAreaNum;
            int iParkDevice = -1;
            if (int.TryParse(txtParkArea.Text.Trim(), out iAreaNum))
            {
                iParkDevice = CClsCallControl.GetParkDeviceNum(iAreaNum);
            }
            if (iParkDevice == -1)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                txtParkArea.Focus();
                return;
            }

            // As with the automatic park, a listen-in or recording on the call is stopped first
            // and the park is sent once it has been cleared.
            if (!(CMain.htActiveCalls.ContainsKey(strCallID) &&
                ((CCallControl)CMain.htActiveCalls[strCallID]).CheckPreCondition(true, true, CCallControl.SetPreCondition(CEnum.RQ_CALL.ParkCall, strCallID, string.Empty, iParkDevice, string.Empty))))
            {
                CClientEngineClientIF.ParkCall(CDataBuffer.strExt, strCallID, iParkDevice);
            }
            // The answer (CMain.Response_ParkCall) closes the dialog, or shows the failure with
            // the dialog still open to correct the area.
        }

        private void txtParkArea_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
