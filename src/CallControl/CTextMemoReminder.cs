using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CA.Main;
using Components.CForm;

namespace CA.TextMemo
{
    /// <summary>
    /// Shows the memo kept for a number (CClsCallControl.GetLatestMemo) while that number calls.
    /// The main window keeps it in CMain.htTxtMemoReminder under the number and closes it when
    /// the call ends.
    /// </summary>
    public partial class CTextMemoReminder : CABaseForm
    {
        public CTextMemoReminder(DataRow drMemo)
        {
            InitializeComponent();
            lblCaller.Text = drMemo["Phone_No"].ToString();
            lblDate.Text = drMemo["Date"].ToString();
            txtMemo.Text = drMemo["Memo"].ToString();
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FRM_TEXTMEMOREMINDER;
            lblMemo.Text = CConstant.GetInstance.LB_MEMO;
            btnClose.Text = CConstant.GetInstance.BT_MEMOCLOSE;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The next reminder opens where this one was. A reminder closed by the user is taken out
        /// of the main window's list.
        /// </summary>
        private void CTextMemoReminder_FormClosed(object sender, FormClosedEventArgs e)
        {
            CMain.SaveLastLocation(this.Location.X, this.Location.Y, CEnum.WindowType.MemoReminder);
            foreach (DictionaryEntry de in CMain.htTxtMemoReminder)
            {
                if (de.Value == this)
                {
                    CMain.htTxtMemoReminder.Remove(de.Key);
                    break;
                }
            }
        }
    }
}
