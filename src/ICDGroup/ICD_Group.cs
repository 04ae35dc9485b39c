/*
 * Shows the ICD groups that the current extension (CDataBuffer.strExt) belongs to, with the
 * agent's login status in each, and sends login, logout and wrap-up requests through
 * CClientEngineClientIF. The grid is built from the shared list CDataBuffer.lstAgentLoginStatus,
 * keeping only entries listed for the extension in CAcqInfo.IncomingGroupMemberDictionary. Column
 * widths, sort and window position are read from and written to CWrapManager. Button and menu
 * handlers do not change rows themselves: they record the target in static fields and set
 * bIsLoginOwnGroup. A later call to setupICDGroupStatus reads those fields, rewrites the rows,
 * recomputes the aggregate state and raises updateIcdDisplayStatus. A timer blinks the status icon
 * while CDataBuffer.CurrentStatus is Not Ready or Wrap Up, and on close the grid statuses are
 * copied back into the shared list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CA.DataBase;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using GlobalData;
using CA.Function_Key;
using CA.Main;
using Components.CForm;
using Components.CCustomItems;
using LoggerIF;
using System.Runtime.CompilerServices;

namespace CA.ICDGroup
{
    public class ICD_Group : CABaseForm
    {

        #region Private Variables

        /// <summary>
        /// Windows message identifiers tested in WndProc; only the WM_CLOSE test decides whether
        /// settings are saved.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Tick interval, in milliseconds, for the blinking status icon. It is applied once in the
        /// constructor, so changing it later has no effect on an existing form.
        /// </summary>
        private static int BlinkIntervalTimer = 500;
        /// <summary>
        /// Callback run by the compact button with the current target group number. It is replaced
        /// by Register_CallCompactMode and called without a null check, so it must be registered
        /// before the button can be clicked.
        /// </summary>
        public CallCompactMode_Event m_DelCallCompactMode;
        /// <summary>
        /// Dial number of the row last targeted by a click, a right-click menu or a list rebuild,
        /// where it is the first filled row. Empty means no target. It is static, so every instance
        /// of the form shares it.
        /// </summary>
        private static string strICDGrpDialNumber = "";

        /// <summary>
        /// Group number of the latest single login, logout or wrap-up request.
        /// setupICDGroupStatus(bool) finds the row with this number to apply the reply. All-login
        /// and all-logout reset it to empty so their replies take the bulk path.
        /// </summary>
        public static string strUpdateICDNumber = "";
        /// <summary>
        /// Set by the All Log-in button and cleared by the next setupICDGroupStatus(bool), which
        /// then writes Log-in into every row.
        /// </summary>
        private static bool boUpdateAllLogin = false;
        /// <summary>
        /// Set by the All Log-out button and cleared by the next setupICDGroupStatus(bool), which
        /// then writes Log-out into every row except those listed in listNonChangeIndexSeq.
        /// </summary>
        private static bool boUpdateAllLogout = false;
        private CICDGridViewImageTextBox imageStatus;
        public static int IndexSeqNo = 0;
        /// <summary>
        /// Grid row positions that keep Log-in when an all-logout reply is applied; null or empty
        /// means every row becomes Log-out. The All Log-out button resets it to null before sending
        /// requests.
        /// </summary>
        public static List<int> listNonChangeIndexSeq = null;
        /// <summary>
        /// True from an All Log-out request until the next single or all-login request. While it is
        /// true, setupICDGroupStatus(bool) skips both single-row paths and goes straight to the
        /// bulk handling.
        /// </summary>
        public static bool boAllLogoutIsTriggered = false;
        /// <summary>
        /// Plain storage behind setOutgoingCallStatus and getOutgoingCallStatus; it is static, so
        /// all instances see one value.
        /// </summary>
        private static bool boCallStatus = false;
        /// <summary>
        /// Assigned in the constructor to the same list object as CDataBuffer.lstAgentLoginStatus.
        /// The grid is built from it, and updateAgentList writes grid states back into its items.
        /// </summary>
        public static List<CDataStrucICDGroup.AgentLoginStatus> listAgentStatus = null;

        /// <summary>
        /// Signature of the compact callback; the argument can be an empty string when no row is
        /// targeted.
        /// </summary>
        public delegate void CallCompactMode_Event(string strICDGrpDialNumber);

        /// <summary>
        /// Localized Log-in and Log-out captions. They are read when the struct's static fields are
        /// initialized and are not refreshed by InitLanguage.
        /// </summary>
        public struct Status_Type
        {
            public static string Login = CConstant.GetInstance.btn_Log_in;
            public static string Logout = CConstant.GetInstance.btn_Log_out;
        }

        private Rectangle selectedRect = new Rectangle(0, 0, 0, 0);

        /// <summary>
        /// Windows Forms timer that raises Tick on the UI thread and drives WrapUpIconDisplay.
        /// </summary>
        private Timer IconBlinkTimer = new Timer();

        /// <summary>
        /// Backing delegate for updateIcdDisplayStatus. setupICDGroupStatus invokes it without a
        /// null check, so a subscriber must be attached before any status reply is applied.
        /// </summary>
        private EventHandler<EventArgs<CEnum.ICDGroupLoginState>> updateIcdDisplayStatusHandler;
        /// <summary>
        /// Last computed aggregate of the grid statuses; it starts as mixed (LogIn_Out). The All
        /// Log-in and All Log-out buttons do nothing when it already equals their target state.
        /// </summary>
        private CEnum.ICDGroupLoginState groupLoginStatus = CEnum.ICDGroupLoginState.LogIn_Out;
        /// <summary>
        /// Optional function-key window. When it is visible, positions set by Activated and
        /// InitializePosition are adjusted around it.
        /// </summary>
        private CFunctionKey m_FunctionKey;

        /// <summary>
        /// Last normal-state size and location. Move records them and Activated uses them to place
        /// a minimized form.
        /// </summary>
        private Size m_LastWndSize = new Size();
        private Point m_LastWndLoc = new Point();
        /// <summary>
        /// Marks a request issued from this form. The next status update that sees it clears it,
        /// recomputes groupLoginStatus and raises the event once.
        /// </summary>
        private bool bIsLoginOwnGroup = false;
        /// <summary>
        /// Four width strings in grid column order; saved by GridViewSettingUpdate and parsed by
        /// LoadGridSettings.
        /// </summary>
        private string[] m_ColumnWidth = new string[4];
        /// <summary>
        /// Saved sort direction: -1 means none, 0 ascending, 1 descending. While it is -1, each
        /// list rebuild sorts by column 0 ascending.
        /// </summary>
        private int m_SortOrder = -1;
        #endregion

        #region Public Methods
        /// <summary>
        /// Replaces any earlier callback rather than adding to it.
        /// </summary>
        public void Register_CallCompactMode(CallCompactMode_Event funcPointer)
        {
            m_DelCallCompactMode = funcPointer;
        }

        /// <summary>
        /// The order of the steps matters. InitializeComponent creates the controls. The handle is
        /// forced so that InvokeRequired and BeginInvoke in UpdateICDGroupStatus work before the
        /// form is shown. Columns are created before rows are filled, and saved widths and sort are
        /// applied last, to the filled grid.
        /// </summary>
        public ICD_Group()
        {
            // Marks the window as open in shared data; FormClosed clears the flag.
            CDataBuffer.m_CommonData.IsICDGroupUIOpened = true;
            InitializeComponent();
            if (this.Handle == IntPtr.Zero)
            {
                this.CreateHandle();
            }
            // Copies the reference, so this form and CDataBuffer read and change the same list
            // object.
            ICD_Group.listAgentStatus = CDataBuffer.lstAgentLoginStatus;
            // No grid columns exist yet at this point, so InitLanguage sets captions and the
            // status panel but skips rebuilding the list.
            this.InitLanguage();
            IconBlinkTimer.Tick += new EventHandler(WrapUpIconDisplay);
            IconBlinkTimer.Interval = BlinkIntervalTimer;
            InitGripColumns();
            InitizeAlignment();
            // Must follow InitGripColumns, because rows are filled by the column names
            // ICDGrpExtNo, ICDGrpName and MyStatus.
            setupICDGroupList();
            LoadGridSettings();
            this.UpdateICDGroupStatus();
        }

        /// <summary>
        /// Rebuilds the rows from the shared list and refreshes the status panel, without
        /// recreating columns or reloading saved settings.
        /// </summary>
        public void InitializeForm()
        {
            this.setupICDGroupList();
            this.UpdateICDGroupStatus();
        }

        /// <summary>
        /// Custom accessors synchronized on the instance, so subscribers added or removed from
        /// different threads do not overwrite each other's change to the handler field.
        /// </summary>
        internal event EventHandler<EventArgs<CEnum.ICDGroupLoginState>> updateIcdDisplayStatus
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.updateIcdDisplayStatusHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.updateIcdDisplayStatusHandler -= value;
            }
        }

        /// <summary>
        /// Reapplies every caption from CConstant and refreshes the status panel. Status cells hold
        /// caption strings and are compared against the current captions elsewhere, so when columns
        /// exist the list is rebuilt to hold the new-language captions.
        /// </summary>
        public override void InitLanguage()
        {
            loginToolStripMenuItem.Text = CConstant.GetInstance.Log_in;
            logoutToolStripMenuItem.Text = CConstant.GetInstance.Log_out;

            // The leading space separates the caption from the button image.
            LoginButton.Text = " " + CConstant.GetInstance.btn_Log_in;
            LogoutButton.Text = " " + CConstant.GetInstance.btn_Log_out;
            AllLoginButton.Text = " " + CConstant.GetInstance.btn_AllLogin;
            AllLogoutButton.Text = " " + CConstant.GetInstance.btn_AllLogout;
            dataGridViewTextBoxColumn1.HeaderText = CConstant.GetInstance.lbl_ICDGroupExtNo;
            dataGridViewTextBoxColumn2.HeaderText = CConstant.GetInstance.lbl_ICDGroupName;
            dataGridViewTextBoxColumn3.HeaderText = CConstant.GetInstance.lbl_MyStatus;
            this.Text = CConstant.GetInstance.LBL_ICDGROUP;
            UpdateICDGroupStatus();
            // Runtime columns are addressed by position here: 0 number, 1 name, 2 status.
            if (m_GripView.Columns.Count > 0)
            {
                m_GripView.Columns[0].HeaderText = CConstant.GetInstance.lbl_ICDGroupExtNo;
                m_GripView.Columns[1].HeaderText = CConstant.GetInstance.lbl_ICDGroupName;
                m_GripView.Columns[2].HeaderText = CConstant.GetInstance.lbl_MyStatus;
                this.setupICDGroupList();
            }
            base.InitLanguage();
        }

        public void Register_FunctionKey(CFunctionKey functionKey)
        {
            m_FunctionKey = functionKey;
        }
        #endregion

        #region Member Control Method
        /// <summary>
        /// Builds four unbound columns in this order: group number, group name, status as a
        /// CICDGridViewImageTextBox column, and an unnamed filler column with no data that fills
        /// the leftover width. The starting widths 158, 159 and 153 match the default string in
        /// LoadGridSettings.
        /// </summary>
        private void InitGripColumns()
        {
            m_GripView.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn c;
            for (int i = 0; i <= 3; i++)
            {
                c = new DataGridViewTextBoxColumn();
                c.ReadOnly = true;
                switch (i)
                {
                    case 0:
                        c.DataPropertyName = "ICDGrpExtNo";
                        c.Name = "ICDGrpExtNo";
                        c.Visible = true;
                        c.HeaderText = CConstant.GetInstance.lbl_ICDGroupExtNo;
                        c.Resizable = DataGridViewTriState.True;
                        c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case 1:
                        c.DataPropertyName = "ICDGrpName";
                        c.Name = "ICDGrpName";
                        c.Visible = true;
                        c.HeaderText = CConstant.GetInstance.lbl_ICDGroupName;
                        c.Resizable = DataGridViewTriState.True;
                        c.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case 2:
                        // The status column is a different type, so it is created separately and
                        // inserted at index 2 once columns 0 and 1 are in place; the text column
                        // made in this pass is not added.
                        imageStatus = new CICDGridViewImageTextBox();
                        imageStatus.HeaderText = CConstant.GetInstance.lbl_MyStatus;
                        imageStatus.DataPropertyName = "MyStatus";
                        imageStatus.Name = "MyStatus";
                        imageStatus.Resizable = DataGridViewTriState.True;
                        imageStatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        imageStatus.ReadOnly = true;
                        m_GripView.Columns.Insert(2, imageStatus);
                        break;
                    // Filler column: it has no DataPropertyName, cannot be sorted, and its minimum
                    // width of 5 matches the last entry of the default width string.
                    case 3:
                        c.Visible = true;
                        c.Resizable = DataGridViewTriState.True;
                        c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;
                        c.MinimumWidth = 5;
                        break; ;
                    default:
                        break;
                }
                if (i != 2)
                {
                    m_GripView.Columns.Add(c);
                }
                c.Dispose();
            }

            // Centers the group numbers; the other columns keep the default alignment.
            m_GripView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.m_GripView.Columns[0].Width = 158;
            this.m_GripView.Columns[1].Width = 159;
            this.m_GripView.Columns[2].Width = 153;
        }

        /// <summary>
        /// The status label and both wrap-up buttons draw their image to the left of the text; the
        /// status methods pad the label text with spaces to leave room for it.
        /// </summary>
        public void InitizeAlignment()
        {
            label1.TextAlign = ContentAlignment.MiddleLeft;
            label1.ImageAlign = ContentAlignment.MiddleLeft;
            button2.TextImageRelation = TextImageRelation.ImageBeforeText;
            Button3.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        /// <summary>
        /// Rebuilds all rows for the current extension. When the extension has no member groups (a
        /// count of 0), the grid is left exactly as it is, with existing rows kept.
        /// </summary>
        public void setupICDGroupList()
        {
            CDebugLog.writeInfo("[MAIN] Setup ICD Group List");
            int iTemp = 0;
            int iTotal = m_GripViewCheckICDCount();
            if (iTotal != 0)
            {
                m_GripView.Rows.Clear();
                // Rows are pre-allocated to the member count and filled in list order. If the
                // status list holds fewer member groups than the count, the trailing rows are
                // removed after filling.
                m_GripView.Rows.Add(iTotal);

                // A null or empty status list leaves every pre-allocated row blank, and the loop
                // below then removes all of them.
                if (ICD_Group.listAgentStatus != null && ICD_Group.listAgentStatus.Count > 0)
                {
                    foreach (CDataStrucICDGroup.AgentLoginStatus agentStatus in ICD_Group.listAgentStatus)
                    {
                        // Entries for groups the extension is not a member of are skipped and do
                        // not use up a row.
                        if (m_GripViewCheckICDMember(agentStatus.icdGroupDialNumber))
                        {
                            // The number is stored wrapped in CCSSortableItem; other methods read
                            // it back with ToString() to compare it against dial numbers.
                            m_GripView.Rows[iTemp].Cells["ICDGrpExtNo"].Value = new CCSSortableItem(agentStatus.icdGroupDialNumber);
                            // The status cell holds the localized caption itself, and the rest of
                            // the class reads the state by comparing against these captions.
                            if (agentStatus.loggedInState == true)
                            {
                                m_GripView.Rows[iTemp].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                            }
                            else
                            {
                                m_GripView.Rows[iTemp].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_out;
                            }
                            // The name cell stays empty when IncomingGroupDictionary has no entry
                            // for the number.
                            m_GripViewUpdateICDName(agentStatus.icdGroupDialNumber, iTemp);
                            // The first filled row is selected and its number becomes the default
                            // target for the wrap-up buttons and the compact callback.
                            if (iTemp == 0)
                            {
                                m_GripView.Rows[iTemp].Selected = true;
                                strICDGrpDialNumber = m_GripView.Rows[iTemp].Cells["ICDGrpExtNo"].Value.ToString();
                            }
                            iTemp++;
                        }
                    }
                }
                // Example: a member count of 3 adds rows 0 to 2. If only 2 list entries are
                // members, iTemp ends at 2 and row 2 is removed.
                while (m_GripView.Rows.Count > iTemp)
                {
                    m_GripView.Rows.RemoveAt(iTemp);
                }

                // With no saved sort the rows are ordered by number, ascending; with a saved sort,
                // no sort is applied here.
                if (m_SortOrder == -1)
                {
                    m_GripView.Sort(m_GripView.Columns[0], ListSortDirection.Ascending);                    
                }
            }
        }

        /// <summary>
        /// Applies the saved widths and sort only when GridViewShowMode finds a saved record for
        /// this form; otherwise the widths from InitGripColumns stay. Any exception is logged and
        /// the columns already set keep their new widths.
        /// </summary>
        private void LoadGridSettings()
        {
            try
            {
                string Column_Width = "";
                if (GridViewShowMode())
                {
                    m_SortOrder = -1;
                    Column_Width = "";
                    int Section = -1;

                    // A stored value that is not DBNull is cast straight to int.
                    if (CWrapManager.Get("Sort_Order") != DBNull.Value)
                    {
                        m_SortOrder = (int)CWrapManager.Get("Sort_Order");
                    }
                    // If the stored value is DBNull its ToString() is an empty string, so the
                    // default widths below are used.
                    string sColumn_Width = CWrapManager.Get("Column_Width").ToString();
                    if (sColumn_Width != null && !"".Equals(sColumn_Width))
                    {
                        Column_Width = sColumn_Width;
                    }
                    if (CWrapManager.Get("Sort_Section") != DBNull.Value)
                    {
                        Section = (int)CWrapManager.Get("Sort_Section");
                    }
                    // Default widths in column order; the last value is the filler column.
                    if (Column_Width == "")
                    {
                        Column_Width = "158,159,153,5";
                    }
                    // Example: "160,150,,5" sets columns 0, 1 and 3 to 160, 150 and 5, and column
                    // 2 keeps its width because its part is empty.
                    m_ColumnWidth = Column_Width.Split(',');

                    for (int i = 0; i <= 3; i++)
                    {
                        if (m_ColumnWidth[i] != null && !"".Equals(m_ColumnWidth[i]))
                        {
                            switch (i)
                            {
                                case 0:
                                    m_GripView.Columns[i].Width = int.Parse(m_ColumnWidth[i]);
                                    break;
                                case 1:
                                    m_GripView.Columns[i].Width = int.Parse(m_ColumnWidth[i]);
                                    break;
                                case 2:
                                    m_GripView.Columns[i].Width = int.Parse(m_ColumnWidth[i]);
                                    break;
                                case 3:
                                    m_GripView.Columns[i].Width = int.Parse(m_ColumnWidth[i]);
                                    break;
                            }
                        }
                    }

                    // Applies the saved direction to the saved column index (Sort_Section).
                    if (m_SortOrder != -1)
                    {
                        switch (m_SortOrder)
                        {
                            case 0:
                                m_GripView.Sort(m_GripView.Columns[Section], ListSortDirection.Ascending);
                                break;
                            case 1:
                                m_GripView.Sort(m_GripView.Columns[Section], ListSortDirection.Descending);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[ICDGroup_Load GridViewSetting] " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true when CWrapManager has a grid-setting record named "ICD_Group". Callers read
        /// CWrapManager.Get values only after this returns true.
        /// </summary>
        private bool GridViewShowMode()
        {
            bool retBool = false;
            retBool = CWrapManager.Find("ICD_Group", CEnum.DBTBL_INTEGER.db_gridviewsetting);
            return retBool;
        }

        /// <summary>
        /// With false, captures the current sort direction, column widths and window location
        /// before saving. With true, saves the stored widths and sort order unchanged, together
        /// with the current location and size. The sort column index is saved as 0 when the grid is
        /// not sorted.
        /// </summary>
        private void GridViewSettingUpdate(bool boUpdateFlag)
        {
            try
            {
                DataGridViewColumn column = m_GripView.SortedColumn;
                int index = 0;
                if (column != null)
                {
                    index = column.Index;
                }

                if (!boUpdateFlag)
                {
                    if (column != null)
                    {
                        // Glyph directions other than Ascending or Descending leave m_SortOrder as
                        // it was.
                        SortOrder order = column.HeaderCell.SortGlyphDirection;
                        switch (order)
                        {
                            case SortOrder.Ascending:
                                m_SortOrder = 0;
                                break;
                            case SortOrder.Descending:
                                m_SortOrder = 1;
                                break;
                            default:
                                break;
                        }
                        column.Dispose();
                    }

                    // Widths are stored as strings in column order, matching the format that
                    // LoadGridSettings splits on commas.
                    for (int i = 0; i <= 3; i++)
                    {
                        m_ColumnWidth[i] = m_GripView.Columns[i].Width.ToString();
                    }

                    Point location = this.Location;
                    // A minimized window's Location is not its normal position, so the
                    // normal-state location from RestoreBounds is saved instead.
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        location = this.RestoreBounds.Location;
                    }
                    CWrapManager.GridViewSetting("ICD_Group", m_ColumnWidth, m_SortOrder, index, null, location.X, location.Y, this.Size.Width, this.Size.Height, false, false, -1);
                }
                else
                {
                    // This path does not refresh m_ColumnWidth, so it writes the widths from the
                    // last load or save.
                    CWrapManager.GridViewSetting("ICD_Group", m_ColumnWidth, m_SortOrder, index, null, this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height, false, false, -1);
                }
            }
            catch (Exception exc)
            {
                CErrorLog.writeError("[ICD_Group] - GridViewSettingUpdate " + exc.Message.ToString());
            }
        }
        #endregion

        #region User Control Methods
        //This function checks the status of the IC and sets the appropriate image and status text
        public void UpdateICDGroupStatus()
        {
            // BugID 37128
            if (this.InvokeRequired)
            {
                // When called from another thread, this re-posts itself to the UI thread and
                // returns at once; the labels change later, when the UI thread runs it.
                this.BeginInvoke(new GenericEventHandler(this.UpdateICDGroupStatus));
            }
            else
            {
                // Chooses the status panel for CDataBuffer.CurrentStatus. Not Ready and Wrap Up
                // also start the blink timer; any other value leaves the panel unchanged.
                if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ready)
                {
                    ICDReadyStatus();
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready)
                {
                    ICDNotReadyStatus();
                    WrapUpBlinkDisplay();
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Wrap_Up)
                {
                    ICDWrapUpStatus();
                    WrapUpBlinkDisplay();
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ringing)
                {
                    ICDRingingStatus();
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Talking)
                {
                    ICDTalkingtatus();
                }

                // Sets the label icon again for each state except Wrap Up, whose icon
                // ICDWrapUpStatus sets and the blink timer toggles.
                if (CDataBuffer.CurrentStatus != CEnum.ICDStatus.Wrap_Up)
                {
                    if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ready)
                    {
                        label1.Image = CA.Properties.Resources.icon_login;
                    }
                    else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready)
                    {
                        label1.Image = CA.Properties.Resources.icon_wrapup_32_;
                    }
                    else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ringing)
                    {
                        label1.Image = CA.Properties.Resources.img_StatusRinging;
                    }
                    else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Talking)
                    {
                        label1.Image = CA.Properties.Resources.img_StatusOnThePhone;
                    }
                }
            }
        }

        // BugID 38911
        private void WrapUpBlinkDisplay()
        {
            // Calling Start on a timer that is already running keeps it enabled and adds no second
            // tick handler.
            IconBlinkTimer.Start();
        }

        //This function blinks the Not_Ready/Wrap_Up icon and restores the status icon once that state has ended
        private void WrapUpIconDisplay(Object myObject, EventArgs myEventArgs)
        {
            // On each tick, once the status has left Wrap Up and Not Ready, the timer stops and
            // the icon for the new state is restored; Ready also reapplies its full panel.
            if (CDataBuffer.CurrentStatus != CEnum.ICDStatus.Wrap_Up
                    && CDataBuffer.CurrentStatus != CEnum.ICDStatus.Not__Ready)
            {
                IconBlinkTimer.Stop();
                if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ready)
                {
                    label1.Image = CA.Properties.Resources.icon_login;
                    ICDReadyStatus();
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Not__Ready)
                {
                    label1.Image = CA.Properties.Resources.icon_wrapup_32_;
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Ringing)
                {
                    label1.Image = CA.Properties.Resources.img_StatusRinging;
                }
                else if (CDataBuffer.CurrentStatus == CEnum.ICDStatus.Talking)
                {
                    label1.Image = CA.Properties.Resources.img_StatusOnThePhone;
                }
            }
            else
            {
                // While the status stays in either state, the icon toggles between the wrap-up
                // image and none on each tick. At 500 ms per tick that is one on-off cycle per
                // second.
                if (label1.Image == null)
                {
                    label1.Image = CA.Properties.Resources.icon_wrapup_32_;
                }
                else
                {
                    label1.Image = null;
                }
            }
        }

        /// <summary>
        /// Applies the reply to a login or logout request using the static fields set by the
        /// handlers. A grid with no rows is rebuilt first, with columns created if none exist.
        /// </summary>
        public void setupICDGroupStatus(bool boICDGrpStatus)
        {
            int iTotal = m_GripView.Rows.Count;
            // BugID 40794
            if (iTotal <= 0)
            {
                if (m_GripView.Columns.Count == 0)
                {
                    InitGripColumns();
                }
                setupICDGroupList();
            }
            iTotal = m_GripView.Rows.Count;
            // The single-row paths run only when no all-logout is pending.
            if (!boAllLogoutIsTriggered)
            {
                // Updates the row whose number equals strUpdateICDNumber and returns at once, so
                // pending all-login or all-logout flags wait for a later call. If no row matches,
                // control falls through to the bulk handling below.
                if (strUpdateICDNumber != "")
                {
                    for (int i = 0; i < iTotal; i++)
                    {
                        // ToString() is called on each number cell, so every row must have a
                        // number value.
                        if (m_GripView.Rows[i].Cells["ICDGrpExtNo"].Value.ToString() == strUpdateICDNumber)
                        {
                            if (boICDGrpStatus)
                            {
                                m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                                if (bIsLoginOwnGroup)
                                {
                                    bIsLoginOwnGroup = false;
                                    groupLoginStatus = getAllLoginStatus();
                                    updateIcdDisplayStatusHandler(this, new EventArgs<CEnum.ICDGroupLoginState>(groupLoginStatus));
                                }
                            }
                            else
                            {
                                m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_out;
                                if (bIsLoginOwnGroup)
                                {
                                    bIsLoginOwnGroup = false;
                                    groupLoginStatus = getAllLoginStatus();
                                    updateIcdDisplayStatusHandler(this, new EventArgs<CEnum.ICDGroupLoginState>(groupLoginStatus));
                                }
                            }
                            return;
                        }
                    }
                }
                else if (CScreen.bIsFromICDGroupScreen)
                {
                    for (int i = 0; i < iTotal; i++)
                    {
                        if (m_GripView.Rows[i].Selected == true)
                        {
                            if (boICDGrpStatus)
                            {
                                m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                            }
                            else
                            {
                                m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_out;
                            }
                        }

                    }
                }
            }
            // Only one of the two bulk flags is handled per call, and the one handled is cleared
            // so the next reply does not repeat it.
            if (boUpdateAllLogin)
            {
                for (int i = 0; i < iTotal; i++)
                {
                    m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                }
                boUpdateAllLogin = false;
            }
            else if (boUpdateAllLogout)
            {
                for (int i = 0; i < iTotal; i++)
                {
                    // The indexes are row positions in the grid's current order. Example: 3 rows
                    // with listNonChangeIndexSeq = {1} give Log-out, Log-in, Log-out, which
                    // getAllLoginStatus reports as LogIn_Out.
                    if (listNonChangeIndexSeq != null && listNonChangeIndexSeq.Count > 0 && listNonChangeIndexSeq.Contains(i))
                    {
                        m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                    }
                    else
                    {
                        m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_out;
                    }

                }
                boUpdateAllLogout = false;
            }

            // Consumes the own-request flag that was not consumed above, so the aggregate is
            // recomputed and the event raised once per request.
            if (bIsLoginOwnGroup)
            {
                bIsLoginOwnGroup = false;
                groupLoginStatus = getAllLoginStatus();
                updateIcdDisplayStatusHandler(this, new EventArgs<CEnum.ICDGroupLoginState>(groupLoginStatus));
            }


        }

        /// <summary>
        /// Acts only when the number is non-empty and strUpdateICDNumber equals the agent's own
        /// extension. It updates the matching row, recomputes the aggregate and raises the event
        /// even when bIsLoginOwnGroup is false. When no row matches, nothing changes and no event
        /// is raised.
        /// </summary>
        public void setupICDGroupStatus(bool boICDGrpStatus, string strICDGrpNumbner)
        {
            int iTotal = m_GripView.Rows.Count;
            if (strICDGrpNumbner != "" && ICD_Group.strUpdateICDNumber.Equals(CDataBuffer.strExt))
            {
                for (int i = 0; i < iTotal; i++)
                {
                    if (m_GripView.Rows[i].Cells["ICDGrpExtNo"].Value.ToString() == strICDGrpNumbner)
                    {
                        if (boICDGrpStatus)
                        {
                            m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                        }
                        else
                        {
                            m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_out;
                        }
                        groupLoginStatus = getAllLoginStatus();
                        updateIcdDisplayStatusHandler(this, new EventArgs<CEnum.ICDGroupLoginState>(groupLoginStatus));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites only the rows whose positions are in listNonChangeIndexSeq and leaves every
        /// other row as it is. A null or empty list changes nothing.
        /// </summary>
        public void setupICDGroupStatusNonChange(bool boICDGrpStatus)
        {
            int iTotal = m_GripView.Rows.Count;
            for (int i = 0; i < iTotal; i++)
            {
                if (listNonChangeIndexSeq != null && listNonChangeIndexSeq.Count > 0 && listNonChangeIndexSeq.Contains(i))
                {
                    if (boICDGrpStatus)
                    {
                        m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_in;
                    }
                    else
                    {
                        m_GripView.Rows[i].Cells["MyStatus"].Value = CConstant.GetInstance.btn_Log_out;
                    }
                }
            }
        }

        private void m_GripViewUpdateICDName(string icdGroupDialNumber, int iTemp)
        {
            // Looks the name up by group number and leaves the cell unchanged when the number is
            // not in IncomingGroupDictionary.
            if (GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(icdGroupDialNumber))
            {
                m_GripView.Rows[iTemp].Cells["ICDGrpName"].Value = GlobalData.CAcqInfo.IncomingGroupDictionary[icdGroupDialNumber].incomingGroupName;
            }
        }

        /// <summary>
        /// Number of member groups listed for CDataBuffer.strExt. It is 0 when the member
        /// dictionary is null or has no entry for the extension, and setupICDGroupList treats 0 as
        /// a reason not to rebuild.
        /// </summary>
        private int m_GripViewCheckICDCount()
        {
            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(CDataBuffer.strExt))
            {
                return GlobalData.CAcqInfo.IncomingGroupMemberDictionary[CDataBuffer.strExt].Count;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Uses the same member dictionary and extension key as the count above, so a row is filled
        /// only for a group that is part of that count.
        /// </summary>
        private bool m_GripViewCheckICDMember(string ICDGroupNumber)
        {
            if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary != null && GlobalData.CAcqInfo.IncomingGroupMemberDictionary.ContainsKey(CDataBuffer.strExt))
            {
                if (GlobalData.CAcqInfo.IncomingGroupMemberDictionary[CDataBuffer.strExt].Contains(ICDGroupNumber))
                {
                    return true;                    
                }
            }
            return false;
        }

        private void Compact_Button_Click(object sender, EventArgs e)
        {
            // Passes the current target number, which is empty after a click outside any cell.
            m_DelCallCompactMode(strICDGrpDialNumber);
        }

        /// <summary>
        /// Every click first clears the selection and the target number. A click on a header, or
        /// with any button other than left or right, therefore leaves nothing selected and the
        /// target empty.
        /// </summary>
        private void m_GripView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            m_GripView.Focus();
            m_GripView.ClearSelection();
            strICDGrpDialNumber = "";
            if (e.Button == MouseButtons.Left)
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    if (m_GripView.SelectedRows != null)
                    {
                        m_GripView.Rows[e.RowIndex].Selected = true;
                        strICDGrpDialNumber = m_GripView.Rows[e.RowIndex].Cells["ICDGrpExtNo"].Value.ToString();
                    }
                }
            }

            if (e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex > -1)
                {
                    m_GripView.ClearSelection();
                    if (e.RowIndex > -1 && e.ColumnIndex > -1)
                    {
                        // Enables only the menu item opposite to the row's current caption. A
                        // status matching neither caption leaves both items as they were.
                        if (m_GripView.Rows[e.RowIndex].Cells["MyStatus"].Value.ToString() == CConstant.GetInstance.btn_Log_in)
                        {
                            loginToolStripMenuItem.Enabled = false;
                            logoutToolStripMenuItem.Enabled = true;
                        }
                        else if (m_GripView.Rows[e.RowIndex].Cells["MyStatus"].Value.ToString() == CConstant.GetInstance.btn_Log_out)
                        {
                            loginToolStripMenuItem.Enabled = true;
                            logoutToolStripMenuItem.Enabled = false;
                        }
                        m_GripView.Rows[e.RowIndex].Selected = true;
                        // ContextMenuStrip.Show returns without waiting for a choice, and the next
                        // line sets the target number before either menu item's Click handler can
                        // run.
                        ICDMenuStrip.Show(Control.MousePosition);
                        strICDGrpDialNumber = m_GripView.Rows[e.RowIndex].Cells["ICDGrpExtNo"].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Needs exactly one selected row; otherwise nothing is sent, but the screen flag and the
        /// all-logout flag are still changed. Clearing boAllLogoutIsTriggered lets the reply be
        /// applied to the single row whose number is recorded in strUpdateICDNumber.
        /// </summary>
        private void LoginButton_Click(object sender, EventArgs e)
        {
            CScreen.bIsFromICDGroupScreen = true;
            int iTotal = m_GripView.Rows.GetRowCount(DataGridViewElementStates.Selected);
            boAllLogoutIsTriggered = false;
            if (iTotal == 1)
            {
                strICDGrpDialNumber = GetSelectedExtGrpNo();
                if (strICDGrpDialNumber != "")
                {
                    bIsLoginOwnGroup = true;
                    strUpdateICDNumber = strICDGrpDialNumber;
                    CClientEngineClientIF.ICDGroupLogin(CDataBuffer.strExt, strICDGrpDialNumber);
                }
            }
        }

        /// <summary>
        /// Same steps as LoginButton_Click but sends a logout request.
        /// </summary>
        private void LogoutButton_Click(object sender, EventArgs e)
        {
            CScreen.bIsFromICDGroupScreen = true;
            int iTotal = m_GripView.Rows.GetRowCount(DataGridViewElementStates.Selected);
            boAllLogoutIsTriggered = false;
            if (iTotal == 1)
            {
                strICDGrpDialNumber = GetSelectedExtGrpNo();
                if (strICDGrpDialNumber != "")
                {
                    bIsLoginOwnGroup = true;
                    strUpdateICDNumber = strICDGrpDialNumber;
                    CClientEngineClientIF.ICDGroupLogout(CDataBuffer.strExt, strICDGrpDialNumber);
                }
            }
        }

        /// <summary>
        /// Returns the number of the first selected row in grid order, or an empty string when no
        /// row is selected.
        /// </summary>
        public string GetSelectedExtGrpNo()
        {
            int iTotal = m_GripView.Rows.Count;
            for (int i = 0; i < iTotal; i++)
            {
                if (m_GripView.Rows[i].Selected)
                {
                    return m_GripView.Rows[i].Cells["ICDGrpExtNo"].Value.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Skipped when every row already shows Log-in. Otherwise it sends one login request per
        /// row (4 rows give 4 requests) and clears strUpdateICDNumber, so the reply is applied
        /// through the all-login flag instead of to a single row.
        /// </summary>
        private void AllLoginButton_Click(object sender, EventArgs e)
        {
            if (groupLoginStatus != CEnum.ICDGroupLoginState.AllLogin)
            {
                bIsLoginOwnGroup = true;

                CScreen.bIsFromICDGroupScreen = true;
                int iTotal = m_GripView.Rows.Count;
                string strGroupNo = "";
                strUpdateICDNumber = "";

                boUpdateAllLogin = true;
                boAllLogoutIsTriggered = false;
                for (int i = 0; i < iTotal; i++)
                {
                    strGroupNo = m_GripView.Rows[i].Cells["ICDGrpExtNo"].Value.ToString();
                    CClientEngineClientIF.ICDGroupLogin(CDataBuffer.strExt, strGroupNo);
                }
            }
        }

        /// <summary>
        /// Skipped when every row already shows Log-out. It sends one logout request per row,
        /// resets the keep-logged-in list, and sets boAllLogoutIsTriggered so the reply bypasses
        /// the single-row paths.
        /// </summary>
        private void AllLogoutButton_Click(object sender, EventArgs e)
        {
            if (groupLoginStatus != CEnum.ICDGroupLoginState.AllLogout)
            {
                bIsLoginOwnGroup = true;
                CScreen.bIsFromICDGroupScreen = true;
                int iTotal = m_GripView.Rows.Count;
                string strGroupNo = "";
                strUpdateICDNumber = "";
                listNonChangeIndexSeq = null;

                boUpdateAllLogout = true;
                boAllLogoutIsTriggered = true;
                IndexSeqNo = 0;
                for (int i = 0; i < iTotal; i++)
                {
                    strGroupNo = m_GripView.Rows[i].Cells["ICDGrpExtNo"].Value.ToString();
                    CClientEngineClientIF.ICDGroupLogout(CDataBuffer.strExt, strGroupNo);
                }
            }
        }

        /// <summary>
        /// Targets the number recorded by the right-click, not the current selection, and needs no
        /// row count check.
        /// </summary>
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CScreen.bIsFromICDGroupScreen = true;
            boAllLogoutIsTriggered = false;
            if (strICDGrpDialNumber != "")
            {
                bIsLoginOwnGroup = true;
                strUpdateICDNumber = strICDGrpDialNumber;
                CClientEngineClientIF.ICDGroupLogin(CDataBuffer.strExt, strICDGrpDialNumber);
            }
        }

        /// <summary>
        /// Right-click menu counterpart of LogoutButton_Click, using the number recorded when the
        /// menu opened.
        /// </summary>
        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CScreen.bIsFromICDGroupScreen = true;
            boAllLogoutIsTriggered = false;
            if (strICDGrpDialNumber != "")
            {
                bIsLoginOwnGroup = true;
                strUpdateICDNumber = strICDGrpDialNumber;
                CClientEngineClientIF.ICDGroupLogout(CDataBuffer.strExt, strICDGrpDialNumber);
            }
        }

        /// <summary>
        /// Reselects the double-clicked row without changing the target number.
        /// </summary>
        private void m_GripView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                if (m_GripView.SelectedRows != null)
                {
                    m_GripView.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Ready panel: Start Wrap-up is enabled and Stop Wrap-up is disabled. The leading spaces
        /// in the label text keep it clear of the left-aligned image.
        /// </summary>
        private void ICDReadyStatus()
        {
            label1.Text = "            " + CConstant.GetInstance.txtWrapUpStatus_Ready;
            label1.Image = CA.Properties.Resources.icon_login;

            button2.Text = "  " + CConstant.GetInstance.btn_StartWrapUp;
            button2.Image = CA.Properties.Resources.icon_WrapUp_start_;
            button2.Enabled = true;

            Button3.Text = "  " + CConstant.GetInstance.btn_StopWrapUp;
            Button3.Image = CA.Properties.Resources.icon_login;
            Button3.Enabled = false;
        }

        /// <summary>
        /// Not Ready panel: Start Wrap-up is disabled and Stop Wrap-up is enabled.
        /// </summary>
        private void ICDNotReadyStatus()
        {
            label1.Text = "            " + CConstant.GetInstance.txtWrapUpStatus_NotReady;
            label1.Image = CA.Properties.Resources.icon_wrapup_32_;

            button2.Text = "  " + CConstant.GetInstance.btn_StartWrapUp;
            button2.Image = CA.Properties.Resources.icon_WrapUp_start_;
            button2.Enabled = false;

            Button3.Text = "  " + CConstant.GetInstance.btn_StopWrapUp;
            Button3.Image = CA.Properties.Resources.icon_login;
            Button3.Enabled = true;
        }

        /// <summary>
        /// Wrap Up panel: button2 is relabeled Extend Wrap-up and both buttons are enabled.
        /// </summary>
        private void ICDWrapUpStatus()
        {
            label1.Text = "            " + CConstant.GetInstance.txtWrapUpStatus_WrapUp;
            label1.Image = CA.Properties.Resources.icon_wrapup_32_;

            button2.Text = "  " + CConstant.GetInstance.btn_ExtendWrapUp;
            button2.Image = CA.Properties.Resources.icon_WrapUp_start_;
            button2.Enabled = true;

            Button3.Text = "  " + CConstant.GetInstance.btn_StopWrapUp;
            Button3.Image = CA.Properties.Resources.icon_login;
            Button3.Enabled = true;
        }

        /// <summary>
        /// Ringing panel: both wrap-up buttons are disabled.
        /// </summary>
        private void ICDRingingStatus()
        {
            label1.Text = "            " + CConstant.GetInstance.iconlbl_Ringing;
            label1.Image = CA.Properties.Resources.img_StatusRinging;

            button2.Text = "  " + CConstant.GetInstance.btn_StartWrapUp;
            button2.Image = CA.Properties.Resources.icon_WrapUp_start_;
            button2.Enabled = false;

            Button3.Text = "  " + CConstant.GetInstance.btn_StopWrapUp;
            Button3.Image = CA.Properties.Resources.icon_login;
            Button3.Enabled = false;
        }

        /// <summary>
        /// Talking panel: both wrap-up buttons are disabled, as when ringing.
        /// </summary>
        private void ICDTalkingtatus()
        {
            label1.Text = "            " + CConstant.GetInstance.iconlbl_OnThePhone;
            label1.Image = CA.Properties.Resources.img_StatusOnThePhone;

            button2.Text = "  " + CConstant.GetInstance.btn_StartWrapUp;
            button2.Image = CA.Properties.Resources.icon_WrapUp_start_;
            button2.Enabled = false;

            Button3.Text = "  " + CConstant.GetInstance.btn_StopWrapUp;
            Button3.Image = CA.Properties.Resources.icon_login;
            Button3.Enabled = false;
        }
        #endregion

        #region Windows Proc
        // Save the window position when the window is closed
        protected override void WndProc(ref Message m)
        {
            // Saves settings and copies statuses back when a WM_CLOSE message arrives, before the
            // base handler processes it, while the window still has its open size and location.
            if (m.Msg != WM_SYSCOMMAND && m.Msg == WM_CLOSE)
            {

                this.SavePosition();
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Button Click
        /// <summary>
        /// Copies each row's status into the shared list entry with the same group number: the
        /// Log-in caption gives true and any other value gives false. Entries without a row keep
        /// their state. Errors are logged and not rethrown.
        /// </summary>
        public void updateAgentList()
        {
            try
            {
                if (ICD_Group.listAgentStatus != null && ICD_Group.listAgentStatus.Count > 0)
                {
                    int total = m_GripView.Rows.Count;
                    foreach (CDataStrucICDGroup.AgentLoginStatus agentStatus in ICD_Group.listAgentStatus)
                    {
                        for (int i = 0; i < total; i++)
                        {
                            if (agentStatus.icdGroupDialNumber.Equals(m_GripView.Rows[i].Cells["ICDGrpExtNo"].Value.ToString()))
                            {
                                if (m_GripView.Rows[i].Cells["MyStatus"].Value.ToString() == CConstant.GetInstance.btn_Log_in)
                                {

                                    agentStatus.loggedInState = true;
                                }
                                else
                                {
                                    agentStatus.loggedInState = false;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                CErrorLog.writeError("[ICD_Group]- updateAgentList" + exc.Message.ToString());
            }

        }

        /// <summary>
        /// Updates the shared list without a form, and only when strUpdateICDNumber equals the
        /// agent's own extension. The first entry with a matching number is changed and the search
        /// stops.
        /// </summary>
        public static void updateAgentList(string icdGroupNo, bool isLogin)
        {
            if (ICD_Group.listAgentStatus != null && ICD_Group.listAgentStatus.Count > 0)
            {
                if (ICD_Group.strUpdateICDNumber.Equals(CDataBuffer.strExt))
                {
                    foreach (CDataStrucICDGroup.AgentLoginStatus agentStatus in ICD_Group.listAgentStatus)
                    {

                        if (agentStatus.icdGroupDialNumber.Equals(icdGroupNo))
                        {
                            if (isLogin)
                            {
                                agentStatus.loggedInState = true;
                            }
                            else
                            {
                                agentStatus.loggedInState = false;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On becoming visible, the form moves to its saved position. On every visibility change,
        /// showing or hiding, the stored widths and sort are saved with the current location.
        /// </summary>
        private void ICD_Group_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                InitializePosition();
            }
            GridViewSettingUpdate(true);
        }

        /// <summary>
        /// Starts or extends wrap-up. It needs exactly one selected row but sends the recorded
        /// target number rather than reading the selection, and it records that number in
        /// strUpdateICDNumber.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int iTotal = m_GripView.Rows.GetRowCount(DataGridViewElementStates.Selected);
            if (iTotal == 1)
            {
                if (strICDGrpDialNumber != "")
                {
                    strUpdateICDNumber = strICDGrpDialNumber;
                    CClientEngineClientIF.SetWrapUp(CDataBuffer.strExt, strUpdateICDNumber);
                }
            }
        }

        /// <summary>
        /// Cancels wrap-up, with the same selection rule and target as button2_Click.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            int iTotal = m_GripView.Rows.GetRowCount(DataGridViewElementStates.Selected);
            if (iTotal == 1)
            {
                if (strICDGrpDialNumber != "")
                {
                    strUpdateICDNumber = strICDGrpDialNumber;
                    CClientEngineClientIF.CancelWrapUp(CDataBuffer.strExt, strUpdateICDNumber);
                }
            }
        }

        #endregion

        public void setOutgoingCallStatus(bool bCallStatus)
        {
            // The value is static, so every instance of the form reads the same one.
            ICD_Group.boCallStatus = bCallStatus;
        }

        /// <summary>
        /// Get current ICD Group form outgoing status:
        /// </summary>
        public bool getOutgoingCallStatus()
        {
            return ICD_Group.boCallStatus;
        }

        /// <summary>
        /// Entry point for other code to run All Log-in or All Log-out. It does nothing on an empty
        /// grid, and the handlers' own already-in-state checks still apply.
        /// </summary>
        public void setAllLogin(object sender, EventArgs e, bool AllLogin)
        {
            if (m_GripView != null && m_GripView.RowCount > 0)
            {
                if (AllLogin)
                {
                    this.AllLoginButton_Click(sender, e);
                }
                else
                {
                    this.AllLogoutButton_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Compares each row's status value with the previous row's, and any difference gives
        /// LogIn_Out. If all rows match, a first row showing the Log-in caption gives AllLogin and
        /// any other value, including null, gives AllLogout. An empty grid or an exception gives
        /// LogIn_Out. Example: Log-in, Log-in, Log-out differ at rows 1 and 2, so the result is
        /// LogIn_Out.
        /// </summary>
        public CEnum.ICDGroupLoginState getAllLoginStatus()
        {
            try
            {
                for (int i = 1; i < m_GripView.RowCount; i++)
                {
                    if (m_GripView.Rows[i].Cells["MyStatus"].Value != m_GripView.Rows[i - 1].Cells["MyStatus"].Value)
                    {
                        return CEnum.ICDGroupLoginState.LogIn_Out;
                    }
                }
                if (m_GripView.RowCount > 0)
                {
                    if (m_GripView.Rows[0].Cells["MyStatus"].Value != null)
                    {
                        if (m_GripView.Rows[0].Cells["MyStatus"].Value.ToString() == CConstant.GetInstance.btn_Log_in)
                        {
                            return CEnum.ICDGroupLoginState.AllLogin;
                        }
                        else
                        {
                            return CEnum.ICDGroupLoginState.AllLogout;
                        }
                    }
                    return CEnum.ICDGroupLoginState.AllLogout;
                }
                return CEnum.ICDGroupLoginState.LogIn_Out;
            }
            catch (Exception exc)
            {
                CErrorLog.writeError("[getAllLoginStatus] " + exc.Message.ToString());
            }
            return CEnum.ICDGroupLoginState.LogIn_Out;
        }

        private void ICD_Group_Activated(object sender, EventArgs e)
        {
            // When the form is activated while minimized and the function-key window is visible,
            // the form goes back to its last normal location, adjusted to clear that window.
            if (WindowState == FormWindowState.Minimized && m_FunctionKey != null && m_FunctionKey.Visible)
            {
                m_FunctionKey.AdjustPositionForFunctionKey(ref m_LastWndLoc, (m_LastWndSize));
                this.Location = m_LastWndLoc;
            }
        }

        private void ICD_Group_Move(object sender, EventArgs e)
        {
            Point p = this.Location;
            // Positions with a negative X or Y are not recorded, so the last recorded position
            // stays.
            if (p.X >= 0 && this.Location.Y >= 0)
            {
                m_LastWndLoc = this.Location;
                m_LastWndSize = this.Size;
            }
        }

        /// <summary>
        /// Uses the saved X and Y when a saved record has both, otherwise (0, 0), then adjusts the
        /// point for a visible function-key window.
        /// </summary>
        private void InitializePosition()
        {
            Point p = Point.Empty;
            if (GridViewShowMode() && CWrapManager.Get("X_Location") != DBNull.Value
            && CWrapManager.Get("Y_Location") != DBNull.Value)
            {
                p.X = (int)CWrapManager.Get("X_Location");
                p.Y = (int)CWrapManager.Get("Y_Location");
            }
            if (m_FunctionKey != null && m_FunctionKey.Visible)
            {
                m_FunctionKey.AdjustPositionForFunctionKey(ref p, Size);
            }
            Location = p;
        }

        /// <summary>
        /// Save current position. This is called when closing this form.
        /// </summary>
        public void SavePosition()
        {
            // In compact mode the grid settings are not written, but the statuses are still copied
            // back to the shared list.
            if (!CDataBuffer.boICDGroupCompact)
            {
                GridViewSettingUpdate(false);
            }
            this.updateAgentList();
        }

        private void ICD_Group_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the open flag set in the constructor and asks the shared data to run its ICD
            // group cleanup.
            CDataBuffer.m_CommonData.IsICDGroupUIOpened = false;
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(DataStructure.GarbageCollectorEventArgs.CollectType.ICDGroup);
        }

        #region Designer
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel2;
        private Button Compact_Button;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private Button button2;
        private Button Button3;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Button LoginButton;
        private Button LogoutButton;
        private Button AllLoginButton;
        private Button AllLogoutButton;
        private ContextMenuStrip ICDMenuStrip;
        private ToolStripMenuItem loginToolStripMenuItem;
        private ToolStripMenuItem logoutToolStripMenuItem;
        private DataGridView m_GripView;

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a status panel (label plus the two wrap-up buttons) on the
        /// left, the four login buttons on the right, a row holding the compact button, and the
        /// grid below. The grid uses full-row selection and blocks adding, deleting and row
        /// resizing by users, and a context menu holds the Log-in and Log-out items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ICD_Group));
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label1 = new Label();
            this.button2 = new Button();
            this.Button3 = new Button();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.Compact_Button = new Button();
            this.ICDMenuStrip = new ContextMenuStrip(this.components);
            this.loginToolStripMenuItem = new ToolStripMenuItem();
            this.logoutToolStripMenuItem = new ToolStripMenuItem();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.LoginButton = new Button();
            this.LogoutButton = new Button();
            this.AllLoginButton = new Button();
            this.AllLogoutButton = new Button();
            this.m_GripView = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ICDMenuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.m_GripView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = Color.Transparent;
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 141F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 35F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.button2, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.Button3, 2, 3);
            this.tableLayoutPanel3.Location = new Point(8, 10);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 88.2353F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 11.7647F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableLayoutPanel3.Size = new Size(207, 115);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.label1, 3);
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImageAlign = ContentAlignment.MiddleLeft;
            this.label1.Location = new Point(13, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(191, 30);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // button2
            // 
            this.button2.AutoSize = true;
            this.button2.BackgroundImage = CA.Properties.Resources.btn_icd7;
            this.button2.BackgroundImageLayout = ImageLayout.Stretch;
            this.button2.Dock = DockStyle.Fill;
            this.button2.Location = new Point(33, 33);
            this.button2.Name = "button2";
            this.button2.Size = new Size(135, 34);
            this.button2.TabIndex = 0;
            this.button2.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // Button3
            // 
            this.Button3.AutoSize = true;
            this.Button3.BackgroundImage = CA.Properties.Resources.btn_icd8;
            this.Button3.BackgroundImageLayout = ImageLayout.Stretch;
            this.Button3.Dock = DockStyle.Fill;
            this.Button3.Location = new Point(33, 77);
            this.Button3.Name = "Button3";
            this.Button3.Size = new Size(135, 35);
            this.Button3.TabIndex = 1;
            this.Button3.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.Button3.UseVisualStyleBackColor = true;
            this.Button3.Click += new EventHandler(this.Button3_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 95.1417F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 4.8583F));
            this.tableLayoutPanel2.Controls.Add(this.Compact_Button, 1, 0);
            this.tableLayoutPanel2.Location = new Point(6, 126);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(479, 23);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // Compact_Button
            // 
            this.Compact_Button.BackgroundImage = CA.Properties.Resources.btn_icd4;
            this.Compact_Button.Dock = DockStyle.Fill;
            this.Compact_Button.Image = CA.Properties.Resources.img_changeDisplayUp;
            this.Compact_Button.Location = new Point(458, 3);
            this.Compact_Button.Name = "Compact_Button";
            this.Compact_Button.Size = new Size(18, 17);
            this.Compact_Button.TabIndex = 6;
            this.Compact_Button.UseVisualStyleBackColor = true;
            this.Compact_Button.Click += new EventHandler(this.Compact_Button_Click);
            // 
            // ICDMenuStrip
            // 
            this.ICDMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.loginToolStripMenuItem,
            this.logoutToolStripMenuItem});
            this.ICDMenuStrip.Name = "contextMenuStrip1";
            this.ICDMenuStrip.Size = new Size(112, 48);
            // 
            // loginToolStripMenuItem
            // 
            this.loginToolStripMenuItem.Name = "loginToolStripMenuItem";
            this.loginToolStripMenuItem.Size = new Size(111, 22);
            this.loginToolStripMenuItem.Text = "Log-in";
            this.loginToolStripMenuItem.Click += new EventHandler(this.loginToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new Size(111, 22);
            this.logoutToolStripMenuItem.Text = "Log-out";
            this.logoutToolStripMenuItem.Click += new EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Location = new Point(6, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(215, 125);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.LoginButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.LogoutButton, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.AllLoginButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.AllLogoutButton, 1, 1);
            this.tableLayoutPanel1.Location = new Point(221, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(264, 115);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // LoginButton
            // 
            this.LoginButton.AutoSize = true;
            this.LoginButton.BackgroundImage = CA.Properties.Resources.btn_icd_130x53_4;
            this.LoginButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.LoginButton.Dock = DockStyle.Fill;
            this.LoginButton.Image = CA.Properties.Resources.img_login5;
            this.LoginButton.Location = new Point(3, 3);
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new Size(126, 51);
            this.LoginButton.TabIndex = 2;
            this.LoginButton.Text = " Log-in";
            this.LoginButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.LoginButton.UseVisualStyleBackColor = true;
            this.LoginButton.Click += new EventHandler(this.LoginButton_Click);
            // 
            // LogoutButton
            // 
            this.LogoutButton.AutoSize = true;
            this.LogoutButton.BackgroundImage = CA.Properties.Resources.btn_icd_130x53_5;
            this.LogoutButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.LogoutButton.Dock = DockStyle.Fill;
            this.LogoutButton.Image = CA.Properties.Resources.img_logout1;
            this.LogoutButton.Location = new Point(3, 60);
            this.LogoutButton.Name = "LogoutButton";
            this.LogoutButton.Size = new Size(126, 52);
            this.LogoutButton.TabIndex = 3;
            this.LogoutButton.Text = " Log-out";
            this.LogoutButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.LogoutButton.UseVisualStyleBackColor = true;
            this.LogoutButton.Click += new EventHandler(this.LogoutButton_Click);
            // 
            // AllLoginButton
            // 
            this.AllLoginButton.AutoSize = true;
            this.AllLoginButton.BackgroundImage = CA.Properties.Resources.btn_icd_130x53_7;
            this.AllLoginButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.AllLoginButton.Dock = DockStyle.Fill;
            this.AllLoginButton.Image = CA.Properties.Resources.img_all_login1;
            this.AllLoginButton.Location = new Point(135, 3);
            this.AllLoginButton.Name = "AllLoginButton";
            this.AllLoginButton.Size = new Size(126, 51);
            this.AllLoginButton.TabIndex = 4;
            this.AllLoginButton.Text = " All Log-in";
            this.AllLoginButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.AllLoginButton.UseVisualStyleBackColor = true;
            this.AllLoginButton.Click += new EventHandler(this.AllLoginButton_Click);
            // 
            // AllLogoutButton
            // 
            this.AllLogoutButton.AutoSize = true;
            this.AllLogoutButton.BackgroundImage = CA.Properties.Resources.btn_icd_130x53_6;
            this.AllLogoutButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.AllLogoutButton.Dock = DockStyle.Fill;
            this.AllLogoutButton.Image = CA.Properties.Resources.img_all_logout1;
            this.AllLogoutButton.Location = new Point(135, 60);
            this.AllLogoutButton.Name = "AllLogoutButton";
            this.AllLogoutButton.Size = new Size(126, 52);
            this.AllLogoutButton.TabIndex = 5;
            this.AllLogoutButton.Text = " All Log-out";
            this.AllLogoutButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.AllLogoutButton.UseVisualStyleBackColor = true;
            this.AllLogoutButton.Click += new EventHandler(this.AllLogoutButton_Click);
            // 
            // m_GripView
            // 
            this.m_GripView.AllowUserToAddRows = false;
            this.m_GripView.AllowUserToDeleteRows = false;
            this.m_GripView.AllowUserToResizeRows = false;
            this.m_GripView.BackgroundColor = Color.White;
            this.m_GripView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.False;
            this.m_GripView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.m_GripView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_GripView.GridColor = Color.Black;
            this.m_GripView.Location = new Point(6, 152);
            this.m_GripView.MaximumSize = new Size(477, 249);
            this.m_GripView.Name = "m_GripView";
            this.m_GripView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.m_GripView.RowHeadersVisible = false;
            this.m_GripView.RowHeadersWidth = 30;
            this.m_GripView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_GripView.RowTemplate.Height = 24;
            this.m_GripView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.m_GripView.Size = new Size(477, 185);
            this.m_GripView.StandardTab = true;
            this.m_GripView.TabIndex = 8;
            this.m_GripView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.m_GripView_CellMouseClick);
            this.m_GripView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.m_GripView_CellMouseDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "ICD Group Extension Number";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "ICD Group Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "My Status";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // ICD_Group
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = CA.Properties.Resources.img_985x653;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(488, 346);
            this.Controls.Add(this.m_GripView);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(496, 378);
            this.Name = "ICD_Group";
            this.Text = "ICD Group";
            this.Activated += new EventHandler(this.ICD_Group_Activated);
            this.VisibleChanged += new EventHandler(this.ICD_Group_VisibleChanged);
            this.FormClosed += new FormClosedEventHandler(this.ICD_Group_FormClosed);
            this.Move += new EventHandler(this.ICD_Group_Move);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ICDMenuStrip.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.m_GripView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
