using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CA.Contact_List;
using CA.DataBase;
using CA.Function_Key;
using CA.Main;
using CA.SpeedDial;
using Components.CCustomItems;
using Components.CDialog;
using Components.CForm;
using LoggerIF;

namespace CA.History
{
    /// <summary>
    /// The call history window: the calls of the user database in one of five views, from which a
    /// number is called, added to the personal contacts or deleted. The window shows itself when
    /// it is made.
    /// </summary>
    public partial class CHistory : CABaseForm
    {
        /// <summary>
        /// The views, in the order of the Show box and of CWrapManager.HistoryLoadTable.
        /// </summary>
        public enum CHistroySelectedMode
        {
            AllCall = 0,
            MissedCall = 1,
            ReceivedCall = 2,
            UnansweredCall = 3,
            AnsweredCall = 4
        }

        /// <summary>
        /// Raised when the window shows the missed calls, so the main screen clears its count of
        /// missed calls.
        /// </summary>
        public static event EventHandler<EventArgs<int>> UpdateMainScreen;

        /// <summary>
        /// Raised with the number to call.
        /// </summary>
        public event EventHandler<EventArgs<string>> AutoCallFunction;

        /// <summary>
        /// Raised after a number of the history was saved as a personal contact.
        /// </summary>
        public event EventHandler<EventArgs<ContactListMode, int>> UpdateToContactList;

        private CFunctionKey m_FunctionKey;
        private CSpeedDial m_SpeedDial;
        private bool m_bIsLANConnected = true;
        private bool m_bIsContactModificationDisabled = CDataBuffer.bIsContactNameAutoUpdate;

        public CHistory(int iShowMode, CFunctionKey funcKey)
        {
            InitializeComponent();
            m_FunctionKey = funcKey;
            InitLanguage();
            ShowModeSelectionChanged(iShowMode);
            this.Show();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.TL_HISTORY;
            lbl_ShowMode.Text = CConstant.GetInstance.LB_SHOWMODE;
            tsb_Call.Text = CConstant.GetInstance.OB_CALL;
            tsb_Contact.Text = CConstant.GetInstance.OB_CONTACT;
            tsb_SpeedDial.Text = CConstant.GetInstance.OB_SPEEDDIAL;
            tsb_Delete.Text = CConstant.GetInstance.OB_DELETE;
            col_Type.HeaderText = CConstant.GetInstance.GC_TYPE;
            col_StartTime.HeaderText = CConstant.GetInstance.GC_STARTTIME;
            col_Name.HeaderText = CConstant.GetInstance.GC_CALLER;
            col_PhoneNo.HeaderText = CConstant.GetInstance.CB_PN;
            col_Duration.HeaderText = CConstant.GetInstance.GC_DURATION;
            col_Memo.HeaderText = CConstant.GetInstance.GC_MEMO;

            int iSelected = cb_ShowMode.SelectedIndex;
            cb_ShowMode.SelectedIndexChanged -= cb_ShowMode_SelectedIndexChanged;
            cb_ShowMode.Items.Clear();
            cb_ShowMode.Items.AddRange(new object[] {
                CConstant.GetInstance.HS_ALLCALL,
                CConstant.GetInstance.HS_INCOMINGMISSEDCALL,
                CConstant.GetInstance.HS_INCOMINGRECEIVEDCALL,
                CConstant.GetInstance.HS_OUTGOINGUNANSWEREDCALL,
                CConstant.GetInstance.HS_OUTGOINGANSWEREDCALL });
            cb_ShowMode.SelectedIndex = iSelected;
            cb_ShowMode.SelectedIndexChanged += cb_ShowMode_SelectedIndexChanged;
        }

        #region Called by the owner

        /// <summary>
        /// Shows the view iShowMode (see CHistroySelectedMode) with the calls stored now.
        /// </summary>
        public void ShowModeSelectionChanged(int iShowMode)
        {
            if (cb_ShowMode.SelectedIndex == iShowMode)
            {
                LoadHistory();
            }
            else
            {
                cb_ShowMode.SelectedIndex = iShowMode;
            }
        }

        /// <summary>
        /// The phone system can no longer be reached: nothing is called from the window.
        /// </summary>
        public void LANDisconnectedEvent()
        {
            m_bIsLANConnected = false;
            UpdateButtons();
        }

        /// <summary>
        /// While the contact names are updated automatically, no contact is added from here.
        /// </summary>
        public void UpdateMenu_ContactNameAutoUpdate(bool bDisable)
        {
            m_bIsContactModificationDisabled = bDisable;
            UpdateButtons();
        }

        /// <summary>
        /// The speed dial button follows the speed dial restriction of the user's profile.
        /// </summary>
        public void UpdateSpeedDialMenuBtn()
        {
            UpdateButtons();
        }

        #endregion

        private void cb_ShowMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadHistory();
        }

        private void LoadHistory()
        {
            int iShowMode = cb_ShowMode.SelectedIndex;
            DataTable dtblHistory = null;
            try
            {
                dtblHistory = CWrapManager.HistoryLoadTable(iShowMode);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CHistory - LoadHistory] " + ex.Message);
            }

            if (dtblHistory != null)
            {
                dtblHistory.DefaultView.Sort = "Start_Time DESC";
                dgv_History.DataSource = dtblHistory.DefaultView;
            }
            else
            {
                dgv_History.DataSource = null;
            }
            UpdateButtons();

            if ((iShowMode == (int)CHistroySelectedMode.AllCall || iShowMode == (int)CHistroySelectedMode.MissedCall) && UpdateMainScreen != null)
            {
                UpdateMainScreen(this, new EventArgs<int>(0));
            }
        }

        private void UpdateButtons()
        {
            bool bSelected = dgv_History.SelectedRows.Count > 0;
            tsb_Call.Enabled = bSelected && m_bIsLANConnected;
            tsb_Contact.Enabled = bSelected && !m_bIsContactModificationDisabled;
            tsb_SpeedDial.Enabled = m_bIsLANConnected && !CDataBuffer.boIsSpeedDialRestrict;
            tsb_Delete.Enabled = bSelected;
        }

        private void dgv_History_SelectionChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// The stored type is the kind of call: 0 missed and 1 received incoming, 2 unanswered and
        /// 3 answered outgoing.
        /// </summary>
        private void dgv_History_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != col_Type.Index || e.Value == null || e.Value == DBNull.Value)
            {
                return;
            }
            switch (e.Value.ToString())
            {
                case "0":
                    e.Value = CConstant.GetInstance.HS_INCOMINGMISSEDCALL;
                    break;
                case "1":
                    e.Value = CConstant.GetInstance.HS_INCOMINGRECEIVEDCALL;
                    break;
                case "2":
                    e.Value = CConstant.GetInstance.HS_OUTGOINGUNANSWEREDCALL;
                    break;
                case "3":
                    e.Value = CConstant.GetInstance.HS_OUTGOINGANSWEREDCALL;
                    break;
            }
            e.FormattingApplied = true;
        }

        private void dgv_History_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && tsb_Call.Enabled)
            {
                CallSelected();
            }
        }

        private void tsb_Click(object sender, EventArgs e)
        {
            if (sender == tsb_Call)
            {
                CallSelected();
            }
            else if (sender == tsb_Contact)
            {
                AddSelectedToContactList();
            }
            else if (sender == tsb_SpeedDial)
            {
                OpenSpeedDial();
            }
            else if (sender == tsb_Delete)
            {
                DeleteSelected();
            }
        }

        private void CallSelected()
        {
            if (dgv_History.SelectedRows.Count == 0)
            {
                return;
            }
            string strPhoneNo = dgv_History.SelectedRows[0].Cells[col_PhoneNo.Index].Value.ToString();
            if (!string.IsNullOrEmpty(strPhoneNo) && AutoCallFunction != null)
            {
                AutoCallFunction(this, new EventArgs<string>(strPhoneNo));
            }
        }

        /// <summary>
        /// Opens a new personal contact filled from the selected call.
        /// </summary>
        private void AddSelectedToContactList()
        {
            if (dgv_History.SelectedRows.Count == 0)
            {
                return;
            }
            int iHistoryID = Convert.ToInt32(dgv_History.SelectedRows[0].Cells[col_ID.Index].Value);

            CContactList contactDlg = new CContactList(-1, ContactListMode.PersonalContact, -1);
            contactDlg.ReadHistoryInfo(iHistoryID);
            if (contactDlg.ShowDialog(this) == DialogResult.OK && UpdateToContactList != null)
            {
                UpdateToContactList(this, new EventArgs<ContactListMode, int>(ContactListMode.PersonalContact, -1));
            }
            contactDlg.Dispose();
        }

        private void OpenSpeedDial()
        {
            if (m_SpeedDial == null || m_SpeedDial.IsDisposed)
            {
                m_SpeedDial = new CSpeedDial(m_FunctionKey);
            }
            m_SpeedDial.Show();
            m_SpeedDial.Activate();
        }

        /// <summary>
        /// The selected calls are removed from the current mode's history once confirmed.
        /// </summary>
        private void DeleteSelected()
        {
            if (dgv_History.SelectedRows.Count == 0)
            {
                return;
            }
            if (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DELCONFIRMATIONMSG, CMessageBox.buttontype.YesNo, CConstant.GetInstance.TL_HISTORY, CMessageBox.iconType.Question) != DialogResult.Yes)
            {
                return;
            }

            ArrayList lstDelete = new ArrayList();
            foreach (DataGridViewRow row in dgv_History.SelectedRows)
            {
                lstDelete.Add(row.Cells[col_ID.Index].Value);
            }
            if (!CWrapManager.DeleteHistory(lstDelete, CEnum.DBTBL_INTEGER.db_history))
            {
                CErrorLog.writeError("[CHistory - DeleteSelected] The calls were not deleted.");
            }
            LoadHistory();
        }
    }
}
