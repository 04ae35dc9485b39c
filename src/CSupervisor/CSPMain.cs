using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using Components.CForm;
using LoggerIF;

namespace CSupervisor
{
    /// <summary>
    /// The supervisor panel that CMain places in its ICD panel in supervisor mode: the supervised
    /// ICD group (CDataBuffer.strICDExt), chosen among the CA-enabled groups and kept as PreICD of
    /// the supervisor options for the next login, its agents with their log-in state as the
    /// contact table holds them (rows marked IsICDGroup, state in ICDStatus), the number of agents
    /// logged in and out, and the Option button that opens the supervisor options (CSPOption).
    /// </summary>
    public class CSPMain : CABaseForm
    {
        private const string COL_NAME = "DisplayName";
        private const string COL_EXTENSION = "PhoneOffice";
        private const string COL_STATE = "State";

        private DataTable m_AgentTable = new DataTable();
        private CSPOption m_OptionDialog;
        /// <summary>
        /// The group watched on this login; null until one is chosen.
        /// </summary>
        private string m_MonitoredGroup;

        private Label m_lblGroup;
        private ComboBox m_cboGroup;
        private Label m_lblLoginCount;
        private Label m_lblLogoutCount;
        private Button m_btnOption;
        private DataGridView m_dgvAgent;

        public CSPMain()
        {
            m_AgentTable.Columns.Add(COL_NAME, typeof(string));
            m_AgentTable.Columns.Add(COL_EXTENSION, typeof(string));
            m_AgentTable.Columns.Add(COL_STATE, typeof(string));
            InitializeComponent();
            m_dgvAgent.DataSource = m_AgentTable;
            InitLanguage();
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.MBX_HEADER;
            m_btnOption.Text = CConstant.GetInstance.FL_OPTION;
            if (m_dgvAgent.Columns.Count == 3)
            {
                m_dgvAgent.Columns[COL_NAME].HeaderText = CConstant.GetInstance.SD_NAME;
                m_dgvAgent.Columns[COL_EXTENSION].HeaderText = CConstant.GetInstance.lbl_ICDGroupExtNo;
                m_dgvAgent.Columns[COL_STATE].HeaderText = CConstant.GetInstance.lbl_MyStatus;
            }
            UpdateCounters();
        }

        /// <summary>
        /// Lists the CA-enabled ICD groups of this login and chooses the one supervised last time
        /// (PreICD), else the first.
        /// </summary>
        public void LoadEnabledSupervisor()
        {
            m_lblGroup.Text = CConstant.GetInstance.LBL_ICDGROUP;
            m_MonitoredGroup = null;
            m_cboGroup.Items.Clear();
            foreach (object enabled in CDataBuffer.lstICDGroupEnabledList)
            {
                string group = enabled.ToString();
                if (GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(group))
                {
                    group += " : " + GlobalData.CAcqInfo.IncomingGroupDictionary[group].incomingGroupName;
                }
                m_cboGroup.Items.Add(group);
            }
            object previous = CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_icdsp) ? CA.DataBase.CWrapManager.Get(CEnum.DB_COL.SP_PREICD) : null;
            int index = previous == null ? -1 : CDataBuffer.lstICDGroupEnabledList.IndexOf(previous.ToString());
            if (m_cboGroup.Items.Count > 0)
            {
                m_cboGroup.SelectedIndex = Math.Max(index, 0);
            }
        }

        /// <summary>
        /// Watches the chosen group instead of the one before, keeps it as PreICD and asks for
        /// its agents' log-in state (CMain.Response_GetICDGroupLoginLogoutState lists them).
        /// </summary>
        private void m_cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Emptying the list for a new login leaves no choice.
            if (m_cboGroup.SelectedIndex < 0)
            {
                return;
            }
            string group = CDataBuffer.lstICDGroupEnabledList[m_cboGroup.SelectedIndex].ToString();
            if (group == m_MonitoredGroup)
            {
                return;
            }
            if (m_MonitoredGroup != null)
            {
                CClientEngineClientIF.StopMonitorICDGroup(m_MonitoredGroup);
            }
            m_MonitoredGroup = group;
            CDataBuffer.strICDExt = group;
            if (CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_icdsp))
            {
                CA.DataBase.CWrapManager.Set(CEnum.DB_COL.SP_PREICD, group);
                CA.DataBase.CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_icdsp);
            }
            CClientEngineClientIF.StartMonitorICDGroup(group);
            CClientEngineClientIF.GetICDGroupLoginLogoutState(group);
        }

        /// <summary>
        /// Lists the agents of the supervised group (ICDGroupExt holds the groups of an agent,
        /// comma-separated) in the contact table with their log-in state. An extension that
        /// appears twice (contact list and My List) is listed once.
        /// </summary>
        public void ContactStatusCounter(DataTable dtblContact)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<DataTable>(ContactStatusCounter), dtblContact);
                return;
            }
            m_AgentTable.Rows.Clear();
            HashSet<string> listed = new HashSet<string>();
            if (dtblContact != null && dtblContact.Columns.Contains("IsICDGroup") && dtblContact.Columns.Contains("ICDGroupExt") && dtblContact.Columns.Contains("ICDStatus"))
            {
                foreach (DataRow row in dtblContact.Rows)
                {
                    string extension = row[COL_EXTENSION].ToString();
                    // IsICDGroup holds "True" as text in the contact tables; ICDStatus may hold the
                    // state's number.
                    if (row["IsICDGroup"].ToString() == bool.TrueString
                        && Array.IndexOf(row["ICDGroupExt"].ToString().Split(','), CDataBuffer.strICDExt) >= 0
                        && listed.Add(extension))
                    {
                        bool loggedIn = !(row["ICDStatus"] is DBNull)
                            && (CDataStrucMain.AgentLoginStatus)row["ICDStatus"] == CDataStrucMain.AgentLoginStatus.Login;
                        m_AgentTable.Rows.Add(row[COL_NAME].ToString(), extension,
                            loggedIn ? CConstant.GetInstance.btn_Log_in : CConstant.GetInstance.btn_Log_out);
                    }
                }
            }
            UpdateCounters();
        }

        private void UpdateCounters()
        {
            int loggedIn = 0;
            foreach (DataRow row in m_AgentTable.Rows)
            {
                if (row[COL_STATE].ToString() == CConstant.GetInstance.btn_Log_in)
                {
                    loggedIn++;
                }
            }
            m_lblLoginCount.Text = CConstant.GetInstance.btn_Log_in + " : " + loggedIn;
            m_lblLogoutCount.Text = CConstant.GetInstance.btn_Log_out + " : " + (m_AgentTable.Rows.Count - loggedIn);
        }

        /// <summary>
        /// The supervisor report, group call monitor and group call report answers carry no data
        /// the panel shows (their data structures hold only the common reply fields); their arrival
        /// is logged.
        /// </summary>
        public void UpdateSupervisorReport(CDataStrucPBXControl.GetSupervisorReport result)
        {
            CDebugLog.writeInfo("[CSPMain] Supervisor report received: " + result.reqResult);
        }

        public void UpdateGroupCallMonitor(CDataStrucPBXEvent.ICDGroupMonitorEvent result)
        {
            CDebugLog.writeInfo("[CSPMain] Group call monitor event received");
        }

        public void UpdateGroupCallReport(CDataStrucPBXEvent.ICDGroupReportEvent result)
        {
            CDebugLog.writeInfo("[CSPMain] Group call report event received");
        }

        /// <summary>
        /// Once the group's monitoring has stopped, no agent state is shown any more.
        /// </summary>
        public void ResponseStortMonitor(CDataStrucICDGroup.StopMonitorICDGroup result)
        {
            if (result.reqResult == CDataStrucMain.RequestCommonResult.Successful)
            {
                ContactStatusCounter(null);
            }
        }

        /// <summary>
        /// With the LAN gone the agent states are unknown: the list is cleared and an open option
        /// dialog is closed.
        /// </summary>
        public void LANDisconnectedEvent()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(LANDisconnectedEvent));
                return;
            }
            ContactStatusCounter(null);
            if (m_OptionDialog != null && !m_OptionDialog.IsDisposed)
            {
                m_OptionDialog.Close();
            }
        }

        private void m_btnOption_Click(object sender, EventArgs e)
        {
            m_OptionDialog = new CSPOption();
            m_OptionDialog.StartPosition = FormStartPosition.CenterParent;
            m_OptionDialog.ShowDialog(this.TopLevelControl as Form);
            m_OptionDialog.Dispose();
            m_OptionDialog = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_AgentTable.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_lblGroup = new Label();
            this.m_cboGroup = new ComboBox();
            this.m_lblLoginCount = new Label();
            this.m_lblLogoutCount = new Label();
            this.m_btnOption = new Button();
            this.m_dgvAgent = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvAgent)).BeginInit();
            this.SuspendLayout();
            this.m_lblGroup.Location = new Point(8, 8);
            this.m_lblGroup.Size = new Size(80, 20);
            this.m_cboGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cboGroup.Location = new Point(90, 6);
            this.m_cboGroup.Size = new Size(210, 21);
            this.m_cboGroup.SelectedIndexChanged += new EventHandler(this.m_cboGroup_SelectedIndexChanged);
            this.m_lblLoginCount.Location = new Point(8, 32);
            this.m_lblLoginCount.Size = new Size(140, 20);
            this.m_lblLogoutCount.Location = new Point(152, 32);
            this.m_lblLogoutCount.Size = new Size(140, 20);
            this.m_btnOption.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_btnOption.Location = new Point(312, 6);
            this.m_btnOption.Size = new Size(80, 25);
            this.m_btnOption.Click += new EventHandler(this.m_btnOption_Click);
            this.m_dgvAgent.AllowUserToAddRows = false;
            this.m_dgvAgent.AllowUserToDeleteRows = false;
            this.m_dgvAgent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.m_dgvAgent.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.m_dgvAgent.BackgroundColor = Color.White;
            this.m_dgvAgent.Location = new Point(8, 58);
            this.m_dgvAgent.ReadOnly = true;
            this.m_dgvAgent.RowHeadersVisible = false;
            this.m_dgvAgent.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_dgvAgent.Size = new Size(384, 234);
            this.ClientSize = new Size(400, 300);
            this.Controls.Add(this.m_lblGroup);
            this.Controls.Add(this.m_cboGroup);
            this.Controls.Add(this.m_lblLoginCount);
            this.Controls.Add(this.m_lblLogoutCount);
            this.Controls.Add(this.m_btnOption);
            this.Controls.Add(this.m_dgvAgent);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "CSPMain";
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvAgent)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
