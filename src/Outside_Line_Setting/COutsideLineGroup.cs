using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ClientEngine.DataStructure;
using Components.CCustomItems;
using CA.Main;
using LoggerIF;

namespace CA.Outside_Line_Setting
{
    /// <summary>
    /// Outside line group window: a combo box of the trunk groups and a grid of the lines of the
    /// chosen group with their status. The tables come from COutsideLineGroupDataManager, one per
    /// group; a group whose table is not loaded yet is asked for through
    /// m_OutsideLineComboBoxValueChange. A double click on a line hands the group's dial prefix to
    /// the main window's dial box.
    /// </summary>
    public partial class COutsideLineGroup : Components.CForm.CABaseForm
    {
        #region Members
        /// <summary>
        /// Number of grid columns whose order and width are saved (line number and status).
        /// </summary>
        private const int NUMBER_OF_COLUMNS = 2;
        /// <summary>
        /// Default window size used when no size was saved.
        /// </summary>
        private Size OUTSIDELINESIZE = new Size(420, 480);
        private Point m_LastPosition = Point.Empty;
        private Size m_LastSize = Size.Empty;
        private CA.Function_Key.CFunctionKey m_FunctionKey;
        /// <summary>
        /// False while a group's lines are being fetched; a group change waits until the IF sets it
        /// back when the reply (or its failure) has been handled.
        /// </summary>
        private bool m_bCanProceed = true;
        private SetOutSideLineGroupNo_Event m_SetOutSideLineGroupNo;

        /// <summary>
        /// Raised with the group number when a group without a loaded table is chosen.
        /// </summary>
        public event EventHandler<EventArgs<int>> m_OutsideLineComboBoxValueChange;

        /// <summary>
        /// Puts a number into the main window's dial box.
        /// </summary>
        public delegate void SetOutSideLineGroupNo_Event(string dialingNumber);
        #endregion Members

        #region Properties
        public bool bCanProceed
        {
            get { return m_bCanProceed; }
            set { m_bCanProceed = value; }
        }
        #endregion Properties

        #region Constructor
        public COutsideLineGroup(CA.Function_Key.CFunctionKey m_FunctionKey)
        {
            InitializeComponent();
            InitLanguage();

            this.m_FunctionKey = m_FunctionKey;
        }
        #endregion Constructor

        #region Public Method
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.OLG_OUTSIDELINEGROUP;
            this.dataGridView.Columns["OutsideLineNumber"].HeaderText = CConstant.GetInstance.OLG_NUMBER;
            this.dataGridView.Columns["Status"].HeaderText = CConstant.GetInstance.OLG_STATUS;

            // The status texts are made when the rows are filled, so a language change refills them.
            if (COutsideLineGroupDataManager.GetInstance.DtSetOutsideLineGroup.Tables[COutsideLineGroupDataManager.GetInstance.LastSelectedGroup.ToString()] != null)
            {
                UpdateDataGridView();
            }
        }

        public void Register_SetOutSideLineGroupNoDelegate(SetOutSideLineGroupNo_Event setOutSideLineGroupNo)
        {
            m_SetOutSideLineGroupNo = setOutSideLineGroupNo;
        }

        /// <summary>
        /// Lists the groups as "groupNo : groupName" and selects the last selected group.
        /// </summary>
        public void UpdateComboBoxValue()
        {
            try
            {
                groupNoName.Items.Clear();

                if (COutsideLineGroupDataManager.GetInstance.OutsideLineGroupList != null)
                {
                    foreach (CDataStructGetListMember.TrunkGroupList item in COutsideLineGroupDataManager.GetInstance.OutsideLineGroupList)
                    {
                        int index = groupNoName.Items.Add(item.trunkGroupNo + " : " + item.trunkGroupName);

                        // The selection event sees the same group as LastSelectedGroup, so it asks
                        // for nothing.
                        if (item.trunkGroupNo == COutsideLineGroupDataManager.GetInstance.LastSelectedGroup)
                        {
                            groupNoName.SelectedIndex = index;
                        }
                    }
                }

                groupNoName.Enabled = true;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COutsideLineGroup-UpdateComboBoxValue] " + ex.Message);
            }
        }

        /// <summary>
        /// Fills the grid from the table of the last selected group, keeping the selected line.
        /// </summary>
        public void UpdateDataGridView()
        {
            try
            {
                DataTable table = COutsideLineGroupDataManager.GetInstance.DtSetOutsideLineGroup.Tables[COutsideLineGroupDataManager.GetInstance.LastSelectedGroup.ToString()];
                int selectedIndex = (dataGridView.SelectedRows.Count > 0) ? dataGridView.SelectedRows[0].Index : 0;

                dataGridView.Rows.Clear();

                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        dataGridView.Rows.Add(row[CEnum.DtOutsideLine.OUTSIDELINENUMBER].ToString(),
                            StatusText(row[CEnum.DtOutsideLine.STATUS].ToString()),
                            row[CEnum.DtOutsideLine.DEVICE_NUMBER]);
                    }
                }

                if (dataGridView.Rows.Count > 0)
                {
                    dataGridView.ClearSelection();
                    dataGridView.Rows[Math.Min(selectedIndex, dataGridView.Rows.Count - 1)].Selected = true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COutsideLineGroup-UpdateDataGridView] " + ex.Message);
            }
        }

        public void LoadFormSizeAndLocation()
        {
            try
            {
                Point tPosition = Point.Empty;
                Size tSize = OUTSIDELINESIZE;
                string columnWidth = string.Empty;
                string displayIndex = string.Empty;

                if (DataBase.CWrapManager.Find(CEnum.GRID_COL_NAME.COL_OUTSIDELINE, CEnum.DBTBL_INTEGER.db_gridviewsetting))
                {
                    StartPosition = FormStartPosition.Manual;

                    if (DataBase.CWrapManager.Get("X_Location") != DBNull.Value && DataBase.CWrapManager.Get("Y_Location") != DBNull.Value)
                    {
                        tPosition.X = (int)DataBase.CWrapManager.Get("X_Location");
                        tPosition.Y = (int)DataBase.CWrapManager.Get("Y_Location");
                    }

                    if ((DataBase.CWrapManager.Get("Height_Size") != DBNull.Value) && (DataBase.CWrapManager.Get("Width_Size") != DBNull.Value))
                    {
                        tSize.Width = (int)DataBase.CWrapManager.Get("Width_Size");
                        tSize.Height = (int)DataBase.CWrapManager.Get("Height_Size");
                    }

                    // Saved lists end with a separator, e.g. "80,120,".
                    columnWidth = DataBase.CWrapManager.Get("Column_Width").ToString().TrimEnd(',');
                    displayIndex = DataBase.CWrapManager.Get("Sort_Position").ToString().TrimEnd(',');

                    if ((DataBase.CWrapManager.Get("WindowState") != DBNull.Value) && ((int)DataBase.CWrapManager.Get("WindowState") == 1))
                    {
                        this.WindowState = FormWindowState.Maximized;
                    }
                }

                string[] size = columnWidth.Split(',');
                string[] order = displayIndex.Split(',');

                for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
                {
                    if (index < size.Length && size[index].Length > 0)
                    {
                        dataGridView.Columns[index].Width = Convert.ToInt32(size[index]);
                    }

                    if (index < order.Length && order[index].Length > 0)
                    {
                        dataGridView.Columns[index].DisplayIndex = Convert.ToInt32(order[index]);
                    }
                }

                this.Size = tSize;

                if (this.m_FunctionKey != null)
                {
                    this.m_FunctionKey.AdjustPositionForFunctionKey(ref tPosition, this.Size);
                }

                this.Location = tPosition;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COutsideLineGroup-LoadFormSizeAndLocation] " + ex.Message);
            }
        }

        /// <summary>
        /// Saves the column widths and order, the window position and size and whether it is
        /// maximized, under the outside line grid's name.
        /// </summary>
        public bool GridViewSettingUpdate()
        {
            bool result = false;
            string[] columnWidth = new string[NUMBER_OF_COLUMNS];
            string[] displayIndex = new string[NUMBER_OF_COLUMNS];

            try
            {
                for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
                {
                    displayIndex[index] = this.dataGridView.Columns[index].DisplayIndex.ToString();
                    columnWidth[index] = this.dataGridView.Columns[index].Width.ToString();
                }

                if (this.m_LastSize.IsEmpty)
                {
                    this.m_LastSize = this.OUTSIDELINESIZE;
                }

                result = DataBase.CWrapManager.GridViewSetting(CEnum.GRID_COL_NAME.COL_OUTSIDELINE,
                                                             columnWidth,
                                                             -1,
                                                             -1,
                                                             displayIndex,
                                                             this.m_LastPosition.X,
                                                             this.m_LastPosition.Y,
                                                             this.m_LastSize.Width,
                                                             this.m_LastSize.Height,
                                                             false,
                                                             false,
                                                             (this.WindowState == FormWindowState.Maximized) ? 1 : 0);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COutsideLineGroup-GridViewSettingUpdate] " + ex.Message);
            }

            return result;
        }

        public void LANDisconnectedEvent()
        {
            groupNoName.Enabled = false;
        }
        #endregion Public Method

        #region Private Method
        /// <summary>
        /// Text of a line status as the table holds it: "Idle" and "OUS" as written by the data
        /// manager, or the name of a CDataStrucMain.LineStatus value from a status event.
        /// </summary>
        private string StatusText(string status)
        {
            CDataStrucMain.LineStatus lineStatus;

            if (status == "OUS")
            {
                return CConstant.GetInstance.OLG_NOT_USE;
            }

            if (Enum.TryParse(status, out lineStatus))
            {
                switch (lineStatus)
                {
                    case CDataStrucMain.LineStatus.Idle:
                        return "Idle";
                    case CDataStrucMain.LineStatus.BSY:
                        return "BSY";
                    case CDataStrucMain.LineStatus.INV:
                        return "INV";
                    default:
                        break;
                }
            }

            return status;
        }
        #endregion Private Method

        #region Event Methods
        private void GroupNoName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Items have the form "groupNo : groupName".
                int iGroupNo = int.Parse(groupNoName.Text.Split(':')[0].Trim());

                if (iGroupNo == COutsideLineGroupDataManager.GetInstance.LastSelectedGroup)
                {
                    return;
                }

                // While a group is being fetched the choice goes back to that group.
                if (!m_bCanProceed)
                {
                    UpdateComboBoxValue();
                    return;
                }

                COutsideLineGroupDataManager.GetInstance.LastSelectedGroup = iGroupNo;

                if (COutsideLineGroupDataManager.GetInstance.DtSetOutsideLineGroup.Tables[iGroupNo.ToString()] != null)
                {
                    UpdateDataGridView();
                }
                else
                {
                    m_bCanProceed = false;
                    dataGridView.Rows.Clear();

                    if (m_OutsideLineComboBoxValueChange != null)
                    {
                        m_OutsideLineComboBoxValueChange(this, new EventArgs<int>(iGroupNo));
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[COutsideLineGroup-GroupNoName_SelectedIndexChanged] " + ex.Message);
            }
        }

        /// <summary>
        /// A double click on a line puts the outside line prefix and the group number into the
        /// main window's dial box, so the user can dial out on that group.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (m_SetOutSideLineGroupNo != null))
            {
                m_SetOutSideLineGroupNo(GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(CEnum.FeatureID.FeatureID_OutsideLinePrefix)
                    + COutsideLineGroupDataManager.GetInstance.LastSelectedGroup.ToString());
            }
        }

        private void OutsideLineGroupClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the window so it can be shown again with its data;
            // other closes except application exit dispose it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
            }
            else if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                if (!this.IsDisposed)
                {
                    this.Dispose();
                }
            }
        }

        protected override void OnMove(EventArgs e)
        {
            // Only the Normal state is recorded, so a maximized window keeps its restore bounds.
            if (this.WindowState == FormWindowState.Normal)
            {
                m_LastPosition = this.Location;
                m_LastSize = this.Size;
            }

            base.OnMove(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                m_LastSize = this.Size;
            }

            base.OnResize(e);
        }
        #endregion Event Methods
    }
}
