using System;
using CA.Main;
using Components.CDialog;

namespace CA.CallControl
{
    /// <summary>
    /// Shown when transfer or conference is pressed with no held call: the other party is to be
    /// dialled from the main window. "Do not show this again" is kept in the login info
    /// (Call_ChkBox); OK moves the focus to the main window (CDataBuffer.bCloseTransferConf).
    /// </summary>
    public partial class CTransferConfInfo : CSmallDialog
    {
        /// <summary>
        /// 0 - transfer, 1 - conference
        /// </summary>
        private int iTransferConf;

        public CTransferConfInfo(string strCallID, int iTransferConf)
        {
            InitializeComponent();
            this.iTransferConf = iTransferConf;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = iTransferConf == 1 ? CConstant.GetInstance.TS_MAKECONFERENCE : CConstant.GetInstance.TS_TRANSFERCALL;
            lblInfo.Text = CConstant.GetInstance.LB_TRANSFERCONFINFO;
            chkNotShowAgain.Text = CConstant.GetInstance.CHK_NOTSHOWAGAIN;
            btnOK.Text = CConstant.GetInstance.BT_OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (chkNotShowAgain.Checked)
            {
                CDataBuffer.dtblLoginInfo.Rows[0][CEnum.DB_COL.LG_CALL_CHKBOX] = true;
                if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    CA.DataBase.CWrapManager.Set(CEnum.DB_COL.LG_CALL_CHKBOX, true);
                    CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
                }
            }
            CDataBuffer.bCloseTransferConf = true;
            this.Close();
        }
    }
}
