using System;
using System.Data;
using System.Windows.Forms;
using CA.CallControl;
using CA.DataBase;
using CA.Main;
using Components.CForm;

namespace CA.TextMemo
{
    /// <summary>
    /// Memo window of a call (CCallControl.CallWriteMemo). Save stores the memo with the call: on
    /// its active-call row while the call lasts, so that it goes into the history with the call,
    /// or on its history record once that is written (inthistory). Message keeps the memo for
    /// the number, and it is shown as a reminder when that number calls again.
    /// </summary>
    public partial class CTextMemo : CABaseForm
    {
        /// <summary>
        /// The number the memo is about.
        /// </summary>
        public string strCallExt;

        /// <summary>
        /// ID of the call's history record, -1 until the call has been written to the history.
        /// </summary>
        public int inthistory = -1;

        private string strCallID;

        public CTextMemo(string strCallExt, string strCallID, bool bLeaveMsgWaiting)
        {
            InitializeComponent();
            this.strCallExt = strCallExt;
            this.strCallID = strCallID;
            // A memo written after leaving a message waiting is meant for the called number, so
            // Enter keeps it as a message rather than with the call.
            this.AcceptButton = bLeaveMsgWaiting ? btnMessage : btnSave;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_TEXTMEMO;
            lblMemo.Text = CConstant.GetInstance.LB_MEMO;
            lblCaller.Text = (strCallExt + " " + CClsCallControl.GetCallerName(strCallExt, "Phone", strCallID)).Trim();
            btnMessage.Text = CConstant.GetInstance.BT_MEMOMESSAGE;
            btnSave.Text = CConstant.GetInstance.BT_MEMOSAVE;
            btnClose.Text = CConstant.GetInstance.BT_MEMOCLOSE;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (inthistory != -1)
                {
                    DataTable dtblMemo = new DataTable();
                    dtblMemo.Columns.Add(CEnum.DB_COL.HS_MEMO, typeof(string));
                    dtblMemo.Rows.Add(txtMemo.Text);
                    CWrapManager.History(dtblMemo, inthistory, false);
                }
                else
                {
                    DataRow drCall = CClsCallControl.dtblActiveCall.Rows.Find(strCallID);
                    if (drCall != null)
                    {
                        drCall["dcCallMemo"] = txtMemo.Text;
                        drCall.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CTextMemo - Save] " + ex.Message);
            }
            this.Close();
        }

        private void btnMessage_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtblMessage = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_message, false);
                DataRow drMessage = dtblMessage.Rows[0];
                drMessage["Phone_No"] = strCallExt;
                drMessage["Memo"] = txtMemo.Text;
                drMessage["Date"] = DateTime.Now;
                CWrapManager.Message(dtblMessage, -1, null);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CTextMemo - Message] " + ex.Message);
            }
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The next memo opens where this one was, and a new memo can be written once this one
        /// is closed.
        /// </summary>
        private void CTextMemo_FormClosed(object sender, FormClosedEventArgs e)
        {
            CMain.SaveLastLocation(this.Location.X, this.Location.Y, CEnum.WindowType.MemoReminder);
            if (CCallControl.frmTextMemo == this)
            {
                CCallControl.frmTextMemo = null;
            }
        }
    }
}
