using System;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.Controller;
using Components.CDialog;

namespace CA.CallControl
{
    /// <summary>
    /// Transfer to voice mail: the call goes to the voice mail group, into the mailbox of the
    /// extension the user names. The dialog stays open until the reply comes back
    /// (CClsCallControl.CloseVMTransferWin).
    /// </summary>
    public partial class VMTransfer : CSmallDialog
    {
        /// <summary>
        /// The call being transferred; the console closes the dialog only for this call.
        /// </summary>
        public string strCallID;

        public VMTransfer(string strCallID)
        {
            InitializeComponent();
            this.strCallID = strCallID;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_VMTRANSFER;
            lblExtension.Text = CConstant.GetInstance.LB_EXTENSIONNUM;
            btnOK.Text = CConstant.GetInstance.BT_OK;
            btnCancel.Text = CConstant.GetInstance.BT_CANCEL;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strDest = txtExtension.Text.Trim();
            string strVMGroup = CClsCallControl.GetCallControlInstance().GetVMGroup();
            if (string.IsNullOrEmpty(strDest) || string.IsNullOrEmpty(strVMGroup))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
                return;
            }

            // A listen-in or recording on the call is stopped first; the transfer is then sent
            // once the listen-in connection has been cleared.
            if (CMain.htActiveCalls.ContainsKey(strCallID) &&
                ((CCallControl)CMain.htActiveCalls[strCallID]).CheckPreCondition(true, true, CCallControl.SetPreCondition(CEnum.RQ_CALL.VMTransfer, strCallID, strVMGroup, 0, strDest)))
            {
                return;
            }
            if (!CClientEngineClientIF.TransferToVM(CDataBuffer.strExt, strCallID, strVMGroup, strDest))
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_OperationFailed, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Information);
            }
        }

        private void txtExtension_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
