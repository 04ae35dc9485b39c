/*
 * Shows the extensions of one group in a grid and sends per-extension changes for the selected
 * rows: forward/DND, PIN clear, wake-up call, absent message and dial lock. Rows come from a
 * DataTable in CExtensionSettingDataManager, keyed by the group number as text, and
 * TranslateDataGridViewLanguage rebuilds the visible text columns from hidden raw columns. Each
 * action queues requests on _setExtensionSettingData and starts them with StartExecuteRequest. The
 * form then stays disabled behind a progress bar until EndProgressBar runs. Column order, widths,
 * sort and window bounds are read from and written to the EXT_Setting record through
 * DataBase.CWrapManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Components;
using Components.CDialog;
using CA.Main;


namespace CA.ExtensionSetting
{
    public partial class CExtensionSetting : Components.CForm.CABaseForm
    {
        #region Members
	    /// <summary>
	    /// Count of leading grid columns whose order and width are saved and restored. The loops
	    /// over Columns[0..9] and over the split strings in LoadGridSettings use it, so a saved
	    /// list with fewer entries makes those loops throw into their catch blocks.
	    /// </summary>
	    private const int NUMBER_OF_COLUMNS = 10;
	    /// <summary>
	    /// Grid column index of the last sort, or -1 for none. It is compared with
	    /// ExtensionSettingColumnList values, saved as the sort section, and reset to -1 after each
	    /// save and after the first load.
	    /// </summary>
	    private int m_columnIndex			= -1;
        /// <summary>
        /// Sort direction text used in DataView.Sort expressions, either "ASC" or "DESC".
        /// </summary>
        private string m_sortOrder			= "ASC";
        /// <summary>
        /// Stays true until the first UpdateDataGridView, which is the only call that restores
        /// saved grid settings.
        /// </summary>
        private bool m_1stLogin				= true;
        /// <summary>
        /// Numeric sort direction as stored: 0 is ascending, 1 is descending and -1 means nothing
        /// is pending.
        /// </summary>
        private int m_SortOrder				= -1;
        /// <summary>
        /// Location and size recorded only while the window is in normal state, so a save from a
        /// maximized or minimized window still stores normal bounds.
        /// </summary>
        private Point m_LastPosition		= Point.Empty;
        private Size m_LastSize				= Size.Empty;
        /// <summary>
        /// Window size used when no saved size exists, and at save time for any zero dimension of
        /// m_LastSize.
        /// </summary>
        private Size EXTSETTINGSIZE			= new Size(936, 726);
		/// <summary>
		/// Extension numbers of the rows to reselect after a refresh; RememberCurrentSelectedRows
		/// fills it and ShowPreviousSelectedRows reads it.
		/// </summary>
		private List<string> _selectedRows	= new List<string>();

	    /// <summary>
	    /// Raised from ShowMode_Timer_Tick when the chosen group has no table loaded yet; the form
	    /// only records the group number and leaves the grid unchanged.
	    /// </summary>
	    public EventHandler m_EHComboBoxValueChange;
	    /// <summary>
	    /// Forward/DND dialog, held only while FWD_DND_Click shows it and disposed afterwards.
	    /// </summary>
	    private CA.Functionlist.FwdDNDPopup newSetting;
	    /// <summary>
	    /// Number of consecutive sorts on the WakeUp column. Its parity decides in
	    /// dataGridView_Sorted whether the glyph direction is reversed, and a sort on any other
	    /// listed column resets it to 0.
	    /// </summary>
	    public int m_counter;
	    /// <summary>
	    /// Adjusts saved and restored positions through AdjustPositionForFunctionKey; when it is
	    /// null, positions are used unchanged.
	    /// </summary>
	    private CA.Function_Key.CFunctionKey m_FunctionKey;
        /// <summary>
        /// Last window state other than Minimized, brought back by RestorePreviousState.
        /// </summary>
        private FormWindowState m_PreviousState;
        /// <summary>
        /// Wake-up dialog, kept in a field while open so that a locale change can convert its hour
        /// between 12- and 24-hour display.
        /// </summary>
        private WakeUp wakeup;
        private bool m_bCOSManager;
        /// <summary>
        /// Time format captured when the wake-up dialog opens; it is used both to fill the dialog
        /// and to convert the chosen hour back.
        /// </summary>
        private bool m_bIsTwentyFourHourFormat;
	    /// <summary>
	    /// Request queue shared by every action button; the constructor creates it and
	    /// EndProgressBar clears it.
	    /// </summary>
	    private SetExtensionSettingRequest _setExtensionSettingData;
		/// <summary>
		/// Created on the first auto-stepping progress start; it ticks every 500 ms to advance the
		/// bar.
		/// </summary>
		private System.Windows.Forms.Timer _updateProgressBarTimer;
		/// <summary>
		/// Created on the first StartMismatchTimer call; if 60 s pass without a progress step, it
		/// ends the progress and shows an error.
		/// </summary>
		private System.Windows.Forms.Timer _mismatchTimer;
        #endregion Members

		#region Properties
		public SetExtensionSettingRequest SetExtensionSettingData
	    {
		    get { return _setExtensionSettingData; }
	    }

        public bool COSManager
        {
            get { return m_bCOSManager; }
            set { m_bCOSManager = value; }
        }
		#endregion Properties

        #region Constructor
        public CExtensionSetting(CA.Function_Key.CFunctionKey m_FunctionKey)
        {
            // InitializeComponent must run first because the columns are added to the grid it
            // creates. InitGridColumns must come before InitColumnOrder and InitLanguage, which
            // address columns by index and by name.
            InitializeComponent();
            InitGridColumns();
            InitColumnOrder();
            InitLanguage();

            this.m_FunctionKey = m_FunctionKey;
            
            // Listens for locale changes, which can switch between 12- and 24-hour time and
            // require the wake-up text to be rebuilt.
            SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;

            // The field is always null at this point in the constructor, so a new queue is always
            // created.
            if (_setExtensionSettingData == null)
            {
                _setExtensionSettingData = new SetExtensionSettingRequest();
            }
        }
        #endregion Constructor

        #region Private Method
        /// <summary>
        /// Adds one read-only text column for each ExtensionSettingColumnList value from 0 through
        /// UMPresenceNo, in enum order, so each column's index equals its enum value. Sorting,
        /// Blank handling and the saved-layout loops all depend on that match.
        /// </summary>
        private void InitGridColumns()
        {
            // Turned off so that binding the group table adds no columns beyond the ones created
            // here.
            dataGridView.AutoGenerateColumns = false;

            for (int index = 0; index <= (int)ExtensionSettingColumnList.UMPresenceNo; index++)
            {
                var column = new DataGridViewTextBoxColumn();
                column.ReadOnly = true;

                switch (index)
                {
                    // Visible columns get fixed widths and no auto-sizing, so the Blank filler
                    // after them takes any spare width.
                    case (int)ExtensionSettingColumnList.Number:
                        column.DataPropertyName = "Number";
                        column.Name = "Number";
                        column.Width = 80;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.name:
                        column.DataPropertyName = "Name";
                        column.Name = "Name";
                        column.Width = 120;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.IntFwd:
                        column.DataPropertyName = "IntFwd";
                        column.Name = "IntFwd";
                        column.Width = 140;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.ExtFwd:
                        column.DataPropertyName = "ExtFwd";
                        column.Name = "ExtFwd";
                        column.Width = 140;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.DisplayLock:
                        column.DataPropertyName = "DisplayLock";
                        column.Name = "DisplayLock";
                        column.Width = 100;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.DialLock:
                        column.DataPropertyName = "DialLock";
                        column.Name = "DialLock";
                        column.Width = 80;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.WakeUp:
                        column.DataPropertyName = "WakeUp";
                        column.Name = "WakeUp";
                        column.Width = 90;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    case (int)ExtensionSettingColumnList.AbsentMessage:
                        column.DataPropertyName = "AbsentMessage";
                        column.Name = "AbsentMessage";
                        column.Width = 140;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    // No width is set here, so MessageWaiting keeps the default column width
                    // unless a saved width overrides it.
                    case (int)ExtensionSettingColumnList.MessageWaiting:
                        column.DataPropertyName = "MessageWaiting";
                        column.Name = "MessageWaiting";
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                        break;
                    // Filler column with Fill sizing that absorbs spare width; it has no data
                    // binding and cannot be sorted. It starts at the smallest width a column
                    // takes (a width below MinimumWidth throws).
                    case (int)ExtensionSettingColumnList.Blank:
                        column.Width = column.MinimumWidth;
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        break;
                    // Columns after Blank carry raw values that the translation and action
                    // handlers read: status flags, types, dial numbers, hour, minute, schedule,
                    // untranslated lock and message-waiting text, and the presence number.
                    // HideUnusedDataGridViewColumn hides them.
                    case (int)ExtensionSettingColumnList.IntFwdStatus:
                        column.DataPropertyName = "IntFwdStatus";
                        column.Name = "IntFwdStatus";
                        break;
                    case (int)ExtensionSettingColumnList.ExtFwdStatus:
                        column.DataPropertyName = "ExtFwdStatus";
                        column.Name = "ExtFwdStatus";
                        break;
                    case (int)ExtensionSettingColumnList.IntFwdType:
                        column.DataPropertyName = "IntFwdType";
                        column.Name = "IntFwdType";
                        break;
                    case (int)ExtensionSettingColumnList.ExtFwdType:
                        column.DataPropertyName = "ExtFwdType";
                        column.Name = "ExtFwdType";
                        break;
                    case (int)ExtensionSettingColumnList.IntDialNo:
                        column.DataPropertyName = "IntDialNo";
                        column.Name = "IntDialNo";
                        break;
                    case (int)ExtensionSettingColumnList.ExtDialNo:
                        column.DataPropertyName = "ExtDialNo";
                        column.Name = "ExtDialNo";
                        break;
                    case (int)ExtensionSettingColumnList.Hour:
                        column.DataPropertyName = "Hour";
                        column.Name = "Hour";
                        break;
                    case (int)ExtensionSettingColumnList.Minute:
                        column.DataPropertyName = "Minute";
                        column.Name = "Minute";
                        break;
                    case (int)ExtensionSettingColumnList.Schedule:
                        column.DataPropertyName = "Schedule";
                        column.Name = "Schedule";
                        break;
                    case (int)ExtensionSettingColumnList.CheckBox:
                        column.DataPropertyName = "CheckBox";
                        column.Name = "CheckBox";
                        break;
                    case (int)ExtensionSettingColumnList.StandardMessageWaiting:
                        column.DataPropertyName = "StandardMessageWaiting";
                        column.Name = "StandardMessageWaiting";
                        break;
                    case (int)ExtensionSettingColumnList.StandardDisplayLock:
                        column.DataPropertyName = "StandardDisplayLock";
                        column.Name = "StandardDisplayLock";
                        break;
                    case (int)ExtensionSettingColumnList.StandardDialLock:
                        column.DataPropertyName = "StandardDialLock";
                        column.Name = "StandardDialLock";
                        break;
                    case (int)ExtensionSettingColumnList.UMPresenceNo:
                        column.DataPropertyName = "UMPresenceNo";
                        column.Name = "UMPresenceNo";
                        break;
                    default:
                        break;
                }
                this.dataGridView.Columns.Add(column);
                column.Dispose();
            }
        }

        /// <summary>
        /// Applies a fixed display order to the first ten columns, but only when an EXT_Setting
        /// record already exists. LoadGridSettings, on the first data load, sets the order again
        /// from the record.
        /// </summary>
        private void InitColumnOrder()
        {
            // Entry n is the DisplayIndex given to column n; for example, column 0 moves to
            // display position 2 and column 7 to position 0.
            string displayIndex = "2,6,1,8,3,4,5,0,7,9";
            string[] temp = new string[NUMBER_OF_COLUMNS];

            try
            {
                // Find is called before each group of CWrapManager.Get calls in this class; here
                // its result only decides whether the reorder happens.
                if (DataBase.CWrapManager.Find("EXT_Setting", CEnum.DBTBL_INTEGER.db_gridviewsetting))
                {
                    if (!string.IsNullOrEmpty(displayIndex))
                    {
                        temp = displayIndex.Split(new char[] { ',' });
                    }

                    for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
                    {
                        if (!string.IsNullOrEmpty(temp[index]))
                        {
                            // Setting DisplayIndex shifts the other columns, so the final order
                            // depends on applying the entries from column 0 upward.
                            dataGridView.Columns[index].DisplayIndex = Convert.ToInt32(temp[index]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting-InitColumnOrder] " + e.Message);
            }
        }
	    #endregion Private Method

        #region Layout Methods

        #region Language Methods
        /// <summary>
        /// Refreshes the window title and the button and menu texts, then the grid headers and the
        /// translated cell text; failures are logged, not raised.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            try
            {
				TranslateButtonAndStripMenuLanguage();
				TranslateDataGridViewLanguage();
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][InitLanguage] " + e.Message);
            }
        }

	    /// <summary>
	    /// The Lock and Unlock texts go to both menus: the Extension submenu of the row context
	    /// menu and the drop-down of ExLockUnlock.
	    /// </summary>
	    public void TranslateButtonAndStripMenuLanguage()
	    {
		    Text = CConstant.GetInstance.ES_EXTENSIONSETTING;
		    this.FWD_DND.Text = CConstant.GetInstance.ES_RCM_FWDDND;
		    this.ClearPinNo.Text = CConstant.GetInstance.ES_BTN_EXT_PIN_CLEAR;
		    this.WakeUpCall.Text = CConstant.GetInstance.ES_BTN_WAKE_UP_CALL;
		    this.AbsentMsg.Text = CConstant.GetInstance.ES_RCM_ABSENTMSG;

		    this.FWDDNDToolStripMenuItem.Text = CConstant.GetInstance.ES_RCM_FWDDND;
		    this.extensionPINClearToolStripMenuItem.Text = CConstant.GetInstance.ES_RCM_EXTENSION_PIN_CLEAR;
		    this.wakeUpCallToolStripMenuItem.Text = CConstant.GetInstance.ES_RCM_WAKE_UP;
		    this.absentMessageToolStripMenuItem.Text = CConstant.GetInstance.ES_RCM_ABSENTMSG;
            this.extensionToolStripMenuItem.Text = CConstant.GetInstance.ES_RCM_EXTENSION;
            this.lockToolStripMenuItem.Text = this.lockToolStripMenu.Text = CConstant.GetInstance.ES_RCM_LOCK;
            this.unlockToolStripMenuItem.Text = this.unlockToolStripMenu.Text = CConstant.GetInstance.ES_RCM_UNLOCK;
	    }

		/// <summary>
		/// Rewrites the display columns of every row in the current group's table from the hidden
		/// raw columns, so a language or time-format change shows at once. It does nothing unless
		/// the grid is bound and holds rows.
		/// </summary>
		public void TranslateDataGridViewLanguage()
	    {
		    bool wakeUpStatus = false;
		    bool wakeUpType = false;
			string strFwdType = CConstant.GetInstance.FS_NOFWDDND;
		    string strExtFwdType = CConstant.GetInstance.FS_NOFWDDND;
		    string strFwdValue = string.Empty;
		    int i = 0;

		    try
		    {
				DataGridViewHeader();

				if (dataGridView != null)
			    {
				    if (dataGridView.Rows.Count > 0)
					{
						// Locks the table object, so other code that locks the same table cannot
						// change rows during the rewrite.
						lock (CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()])
						{
							foreach (DataRow dataRow in CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()].Rows)
							{
								// Reset for each row, so a row without an active forward shows the
								// no-forward text instead of the previous row's value.
								strFwdType = CConstant.GetInstance.FS_NOFWDDND;
								strExtFwdType = CConstant.GetInstance.FS_NOFWDDND;

								// An empty status counts as off. Otherwise the stored type name
								// and dial number form the text; for example, a busy forward to
								// 201 becomes the busy label followed by " 201".
								if ((dataRow["IntFwdStatus"].ToString() != string.Empty) && (Convert.ToBoolean(dataRow["IntFwdStatus"])))
								{
									strFwdType = changeIntFwdDndTypeToString(changeIntFwdDndTypeToEnum(dataRow["IntFwdType"].ToString()), dataRow["IntDialNo"].ToString());
								}

								if ((dataRow["ExtFwdStatus"].ToString() != string.Empty) && (Convert.ToBoolean(dataRow["ExtFwdStatus"])))
								{
									strExtFwdType = changeExtFwdDndTypeToString(changeExtFwdDndTypeToEnum(dataRow["ExtFwdType"].ToString()), dataRow["ExtDialNo"].ToString());
								}

								dataRow["IntFwd"] = strFwdType;
								dataRow["ExtFwd"] = strExtFwdType;
								// Raw "Lock" gives the translated lock word and anything else an
								// empty cell. SelectFirstRow, ExLock_Click and the lock button
								// later compare DialLock with that same translated word.
								dataRow["DisplayLock"] = TranslateLock(dataRow["StandardDisplayLock"].ToString());
								dataRow["DialLock"] = TranslateLock(dataRow["StandardDialLock"].ToString());

								try
								{
									// A schedule of 0 or empty means no wake-up, 1 means active
									// without the Once flag, and 2 means active with the Once
									// flag. Any other number leaves both flags as the previous row
									// set them.
									strFwdValue = dataRow["Schedule"].ToString();

									if (strFwdValue.Length > 0)
									{
										i = Convert.ToInt32(strFwdValue);
									}
									else
									{
										i = 0;
									}

									if (i == 0)
									{
										wakeUpStatus = false;
										wakeUpType = false;
									}
									else if (i == 1)
									{
										wakeUpStatus = true;
										wakeUpType = false;
									}
									else if (i == 2)
									{
										wakeUpStatus = true;
										wakeUpType = true;
									}

									// The WakeUp text is rewritten only for rows whose CheckBox
									// column is true; other rows keep whatever WakeUp already
									// holds.
									if ((dataRow["CheckBox"].ToString() != string.Empty) && (Convert.ToBoolean(dataRow["CheckBox"])))
									{
										dataRow["WakeUp"] = DisplayWakeUpCallMethod(wakeUpStatus, wakeUpType, dataRow["Hour"].ToString(), dataRow["Minute"].ToString());
									}
								}
								catch (Exception e)
								{
									LoggerIF.CErrorLog.writeError("[CExtensionSetting][TranslateDataGridViewLanguage]" + e.Message);
								}

								// Raw "On" gives the translated on text and anything else an empty
								// cell.
								dataRow["MessageWaiting"] = TranslateOn(dataRow["StandardMessageWaiting"].ToString());
							}

							// AcceptChanges marks the rewritten cells as unchanged, so these
							// display edits are not treated as pending row changes.
							CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()].AcceptChanges();

							// Always select the first row
							SelectFirstRow();
						}
				    }
			    }
		    }
		    catch (Exception e)
		    {
                LoggerIF.CErrorLog.writeError("[Extension Setting] " + e.Message);
		    }
	    }
        #endregion Language Methods

        #region DataGridView Event Methods
        /// <summary>
        /// Starts an empty drag with no allowed effect while a selection exists and a button is
        /// held over a data row below the first. DoDragDrop runs a modal loop until the button is
        /// released, so the grid does not receive these moves for drag selection. Row 0 and header
        /// cells (index -1) are excluded.
        /// </summary>
        private void dataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((dataGridView.SelectedRows == null) || (dataGridView.SelectedRows.Count < 1) || (e.RowIndex <= 0))
            {
                return;
            }

            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                dataGridView.DoDragDrop(string.Empty, DragDropEffects.None);
            }
        }

        /// <summary>
        /// A right click on a row outside the selection first clears the selection so only that row
        /// ends up selected, and Ctrl+left toggles a single row. The lock button is refreshed with
        /// false, so a multi-row selection does not yet switch it to drop-down mode.
        /// </summary>
        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (dataGridView.SelectedRows.Count > 0 && e.Button == MouseButtons.Right && !dataGridView.Rows[e.RowIndex].Selected)
                {
                    dataGridView.ClearSelection();
                }

                if (e.RowIndex >= 0)
                {
                    if ((Control.ModifierKeys == Keys.Control) && (e.Button == MouseButtons.Left))
                    {
                        if (dataGridView.Rows[e.RowIndex].Selected)
                        {
                            dataGridView.Rows[e.RowIndex].Selected = false;
                        }
                        else
                        {
                            dataGridView.Rows[e.RowIndex].Selected = true;
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        dataGridView.Rows[e.RowIndex].Selected = true;
                    }
                }

                LockUnlockButtonAppearance(false);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][dataGridView_CellMouseClick]" + ex.Message);
            }
        }

        /// <summary>
        /// Repeats the selection rules on release, using a hit test for the row. A right release
        /// over a row opens contextMenuStrip1 at the cursor. The lock button is refreshed with
        /// true, so a multi-row selection now turns it into a drop-down.
        /// </summary>
        private void dataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                var hit = dataGridView.HitTest(e.X, e.Y);

                if (hit.RowIndex >= 0)
                {
                    if (dataGridView.SelectedRows.Count > 0 && e.Button == MouseButtons.Right && !dataGridView.Rows[hit.RowIndex].Selected)
                    {
                        dataGridView.ClearSelection();
                    }

                    if ((Control.ModifierKeys == Keys.Control) && (e.Button == MouseButtons.Left))
                    {
                        if (dataGridView.Rows[hit.RowIndex].Selected)
                        {
                            dataGridView.Rows[hit.RowIndex].Selected = false;
                        }
                        else
                        {
                            dataGridView.Rows[hit.RowIndex].Selected = true;
                        }
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        dataGridView.Rows[hit.RowIndex].Selected = true;
                    }

                    if (e.Button == MouseButtons.Right)
                    {
                        this.contextMenuStrip1.Show(Control.MousePosition);
                    }
                }

                LockUnlockButtonAppearance(true);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][dataGridView_CellMouseClick]" + ex.Message);
            }
        }

        /// <summary>
        /// Handles both KeyDown and KeyUp, so selection changes made with the keyboard update the
        /// lock button's text, image and drop-down mode.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                LockUnlockButtonAppearance(true);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][dataGridView_KeyDown]" + ex.Message);
            }
        }
        #endregion DataGridView Event Methods

        #region Button and DropDownButtonItem Event Methods
        /// <summary>
        /// Opens the forward/DND dialog, seeded from the row's values only when exactly one row is
        /// selected; with several rows only the extension number, taken from the last SelectedRows
        /// entry, is filled in. On OK, one SetFwdDnd request per selected row is queued with the
        /// same settings.
        /// </summary>
        private void FWD_DND_Click(object sender, EventArgs e)
        {
            CA.Main.CScreen.FwdDNDInfo fwdDNDTemp;
			fwdDNDTemp = new CA.Main.CScreen.FwdDNDInfo();

            try
            {
				bool intStatusTemp = false;
                bool extStatusTemp = false;
                string temp1 = string.Empty;
                string temp2 = string.Empty;
                int index;

                if (dataGridView.SelectedRows.Count > 0)
                {
					int selectedRowsCount		= dataGridView.SelectedRows.Count;
					int selectedRowsCountIndex	= selectedRowsCount - 1;
					int rowsIndex				= dataGridView.SelectedRows[selectedRowsCountIndex].Index;

					if (selectedRowsCount == 1)
					{
						// Empty status text counts as off, and a direction's type and dial number
						// are passed to the dialog only when that direction is active.
						temp1 = dataGridView.Rows[rowsIndex].Cells["ExtFwdStatus"].Value.ToString();

						if (temp1.Length > 0)
						{
							extStatusTemp = Convert.ToBoolean(temp1);
						}

						temp2 = dataGridView.Rows[rowsIndex].Cells["IntFwdStatus"].Value.ToString();

						if (temp2.Length > 0)
						{
							intStatusTemp = Convert.ToBoolean(temp2);
						}

						if (extStatusTemp)
						{
							fwdDNDTemp.extDialNumber = dataGridView.Rows[rowsIndex].Cells["ExtDialNo"].Value.ToString();
							fwdDNDTemp.extType = changeExtFwdDndTypeToEnum(dataGridView.Rows[rowsIndex].Cells["ExtFwdType"].Value.ToString().Trim());
							fwdDNDTemp.extFwdStatus = extStatusTemp;
						}

						if (intStatusTemp)
						{
							fwdDNDTemp.intFwdStatus = intStatusTemp;
							fwdDNDTemp.intDialNumber = dataGridView.Rows[rowsIndex].Cells["IntDialNo"].Value.ToString();
							fwdDNDTemp.intType = changeIntFwdDndTypeToEnum(dataGridView.Rows[rowsIndex].Cells["IntFwdType"].Value.ToString().Trim());
						}
					}

					fwdDNDTemp.strExt = dataGridView.Rows[rowsIndex].Cells["Number"].Value.ToString().Trim();

                    newSetting = new CA.Functionlist.FwdDNDPopup(fwdDNDTemp);
                    newSetting.m_IsSetFwdDndInScreen = false;

                    if (newSetting.ShowDialog() == DialogResult.OK)
                    {
						FwdDndInfo fwdDndInfo;

						// The new settings are read from CA.Main.CDataBuffer.FwdDndInfo, not from
						// the dialog object. Every selected row gets the same values with its own
						// extension number, queued from the last SelectedRows entry down to the
						// first.
						for (index = selectedRowsCountIndex; index >= 0; index--)
                        {
							fwdDndInfo = new FwdDndInfo();
							rowsIndex = dataGridView.SelectedRows[index].Index;

							fwdDndInfo.strExt = dataGridView.Rows[rowsIndex].Cells["Number"].Value.ToString();
							fwdDndInfo.intType = CA.Main.CDataBuffer.FwdDndInfo.intType;
							fwdDndInfo.intDialNumber = CA.Main.CDataBuffer.FwdDndInfo.intDialNumber;
							fwdDndInfo.intFwdStatus = CA.Main.CDataBuffer.FwdDndInfo.intFwdStatus;
							fwdDndInfo.extType = CA.Main.CDataBuffer.FwdDndInfo.extType;
							fwdDndInfo.extDialNumber = CA.Main.CDataBuffer.FwdDndInfo.extDialNumber;
							fwdDndInfo.extFwdStatus = CA.Main.CDataBuffer.FwdDndInfo.extFwdStatus;

							_setExtensionSettingData.RegisterRequest(new SetFwdDnd(CDataBuffer.OwnServerAscId, fwdDndInfo));
						}

						// The dialog's own request is not a reply the screen waits for (it is not a
						// user data request), so the queue is started here as for the other actions.
						if (_setExtensionSettingData.StartExecuteRequest() != State.Fail)
						{
							// false makes one progress step now instead of starting the 500 ms
							// auto-step timer.
							InitProgressbar(false);
						}
					}

                    if (newSetting != null)
                    {
                        newSetting.Dispose();
                        newSetting = null;
                    }
                }
            }
            catch (Exception fwdDNDEx)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][FWD_DND_Click]" + fwdDNDEx.Message);
            }
        }

        /// <summary>
        /// After a confirmation, queues one SetExtensionPINClear carrying every selected number
        /// plus CDataBuffer.strExt. A failed start shows the illegal-request message, and a
        /// successful one starts the auto-stepping progress bar.
        /// </summary>
        private void ClearPinNo_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedRowsCount		= dataGridView.SelectedRows.Count;

				if ((selectedRowsCount > 0) && (CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ES_EXTENSIONSETTING_CLEARPIN, CMessageBox.buttontype.OKCancel, CConstant.GetInstance.ES_EXTENSION_PIN_CLEAR, CMessageBox.iconType.Warning) == DialogResult.OK))
				{
					int selectedRowsCountIndex	= selectedRowsCount - 1;
					int rowsIndex;

					List<string> listExtNumber = new List<string>();

					string strExtNumber = string.Empty;

					// Collects the numbers from the last SelectedRows entry down to the first; for
					// example, entries 0 and 1 holding 101 and 102 give the list 102, 101.
					for (int index = selectedRowsCountIndex; index >= 0; index--)
					{
						rowsIndex		= dataGridView.SelectedRows[index].Index;
						strExtNumber	= dataGridView.Rows[rowsIndex].Cells["Number"].Value.ToString();
						listExtNumber.Add(strExtNumber);
					}

					_setExtensionSettingData.RegisterRequest(new SetExtensionPINClear(CDataBuffer.OwnServerAscId, CDataBuffer.strExt, listExtNumber));

                    if (_setExtensionSettingData.StartExecuteRequest() == State.Fail)
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.Ok, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Error);
                    }
                    else
                    {
                        InitProgressbar(true);
                    }
				}
            }
            catch (Exception pinClearEx)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][ClearPinNo_Click]" + pinClearEx.Message);
            }
        }

        /// <summary>
        /// Opens the wake-up dialog in the current 12/24-hour format. With exactly one row, the
        /// dialog is filled from that row's schedule, hour and minute; otherwise it keeps its
        /// defaults. On OK, one SetWakeUpCall per selected row is queued with the same time and
        /// schedule.
        /// </summary>
        private void WakeUpCall_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedRowsCount = dataGridView.SelectedRows.Count;

                if (selectedRowsCount > 0)
                {
					// The format is read fresh from CExtensionSettingDataManager on each click and
					// kept so the chosen hour can be converted back in the same format.
					m_bIsTwentyFourHourFormat	= CExtensionSettingDataManager.GetInstance.bIsTwentyFourHourFormat;
					wakeup						= new WakeUp(m_bIsTwentyFourHourFormat);
					int selectedRowsCountIndex	= selectedRowsCount - 1;
					int rowsIndex				= dataGridView.SelectedRows[selectedRowsCountIndex].Index;

					if (selectedRowsCount == 1)
					{
                        int hourVal = 0;
                        int minVal = 0;

						bool wakeupType			= false;
						bool wakeupStatus		= true;

						// Schedule text maps as follows: empty or 0 clears the check box, 2 sets
						// Once, and 1 or any other number keeps the check box on with Once off.
						int iSchedule			= 1;

						string strSchedule		= string.Empty;
						strSchedule				= dataGridView.Rows[rowsIndex].Cells["Schedule"].Value.ToString();

						if (strSchedule.Length > 0)
						{
							iSchedule = Convert.ToInt32(strSchedule);
						}
						else
						{
							iSchedule = 0;
						}
						
						if (iSchedule == 2)
						{
							wakeupType = true;
						}
						else if (iSchedule == 0)
						{
							wakeupStatus = false;
						}

						wakeup.Once = wakeupType;
						wakeup.checkWakeUp = wakeupStatus;

						// Unparsable hour or minute text becomes 0. SetWakeUpHourWindow splits the
						// 24-hour value into a 12-hour value and an AM/PM index when needed; for
						// example, 15 becomes 3 with PM index 1.
						int.TryParse(dataGridView.Rows[rowsIndex].Cells["Hour"].Value.ToString(), out hourVal);
						SetWakeUpHourWindow(wakeup, hourVal, m_bIsTwentyFourHourFormat);
                        int.TryParse(dataGridView.Rows[rowsIndex].Cells["Minute"].Value.ToString(), out minVal);
                        wakeup.min = minVal;
					}

                    if (wakeup.ShowDialog() == DialogResult.OK)
                    {
						ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp information;
                        for(int index = selectedRowsCountIndex; index >= 0; index--)
                        {
							information = new ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp();

                            rowsIndex = dataGridView.SelectedRows[index].Index;
                            information.extNumber = dataGridView.Rows[rowsIndex].Cells["Number"].Value.ToString();
							information.bltime = true;

							// Schedule sent to the server: unchecked gives 0, checked with Once
							// gives 1, and checked without Once gives 2.
							if (wakeup.checkWakeUp)
							{
								if (wakeup.Once)
								{
									information.schedule = 1;
								}
								else
								{
									information.schedule = 2;
								}
							}
							else
							{
								information.schedule = 0;
							}

							information.minute = wakeup.min.ToString();
							// The dialog hour is turned back into a 24-hour value; for example, 12
							// with AM index 0 becomes "0" and 3 with PM index 1 becomes "15".
							information.hour = WakeUpHour(wakeup, wakeup.hour, m_bIsTwentyFourHourFormat);

							_setExtensionSettingData.RegisterRequest(new SetWakeUpCall(CDataBuffer.OwnServerAscId, information));
						}

						if (_setExtensionSettingData.StartExecuteRequest() != State.Fail)
						{
							InitProgressbar(false);
						}
					}

                    // Disposing the dialog and clearing the field stops the locale handler from
                    // converting a closed dialog.
                    if (wakeup != null)
                    {
                        wakeup.Dispose();
                        wakeup = null;
                    }
                }
            }
            catch (Exception wakeupCallEx)
            {
				LoggerIF.CErrorLog.writeError("[CExtensionSetting][WakeUpCall_Click] " + wakeupCallEx.Message);
            }
        }

        /// <summary>
        /// Opens the absent-message dialog. For a single selected row, it is prefilled with the
        /// row's text and the box is ticked when that text is non-empty. On OK, one
        /// SetAbsentMessage per selected row is queued.
        /// </summary>
        private void AbsentMsg_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedRowsCount = dataGridView.SelectedRows.Count;

                if (selectedRowsCount > 0)
                {
					int selectedRowsCountIndex	= selectedRowsCount - 1;
					int rowsIndex				= dataGridView.SelectedRows[selectedRowsCountIndex].Index;

					CAbsentMessage msgObj		= new CAbsentMessage();

					if (selectedRowsCount == 1)
					{
						if (dataGridView.Rows[rowsIndex].Cells["AbsentMessage"].Value.ToString().Length > 0)
						{
							msgObj.checkAbsMsg = true;
						}
						else
						{
							msgObj.checkAbsMsg = false;
						}

						msgObj.AMTxt = dataGridView.Rows[rowsIndex].Cells["AbsentMessage"].Value.ToString();
					}

                    if (msgObj.ShowDialog() == DialogResult.OK)
                    {
						for (int index = selectedRowsCountIndex; index >= 0; index--)
						{
							rowsIndex = dataGridView.SelectedRows[index].Index;

							// An unticked box sends empty text, whatever was typed in the dialog.
							if (!msgObj.checkAbsMsg)
							{
								msgObj.AMTxt = string.Empty;
							}

							int presenceNo = 0;
							// The row's presence number is sent with the message; empty or
							// unparsable text sends 0.
							int.TryParse(dataGridView.Rows[rowsIndex].Cells["UMPresenceNo"].Value.ToString(), out presenceNo);

							_setExtensionSettingData.RegisterRequest(new SetAbsentMessage(CDataBuffer.OwnServerAscId, dataGridView.Rows[rowsIndex].Cells["Number"].Value.ToString(), msgObj.AMTxt, presenceNo));
						}

						if (_setExtensionSettingData.StartExecuteRequest() != State.Fail)
						{
							InitProgressbar(false);
						}
                    }

                    if (msgObj != null)
                    {
                        msgObj.Dispose();
                        msgObj = null;
                    }
                }
            }
            catch (Exception absentMsgEx)
            {
				LoggerIF.CErrorLog.writeError("[CExtensionSetting][AbsentMsg_Click]" + absentMsgEx.Message);
            }
        }

        /// <summary>
        /// Sets or clears dial lock for the selected rows. With one row the state toggles: a
        /// DialLock cell equal to the translated lock word sends unlock, and anything else sends
        /// lock. With several rows the state comes from the clicked menu item's Tag: "1" locks and
        /// any other value unlocks.
        /// </summary>
        private void ExLock_Click(object sender, EventArgs e)
        {
            try
            {
                // In drop-down mode a click on the button itself is ignored; only clicks coming
                // from the Lock or Unlock menu items continue.
                if (ExLockUnlock.IsDropDown && (!(sender is ToolStripMenuItem)))
                {
                    return;
                }

                int selectedRowsCount = dataGridView.SelectedRows.Count;

                if (selectedRowsCount > 0)
                {
                    bool lockStatus = false;
                    int index = selectedRowsCount - 1;
                    int rowIndex = dataGridView.SelectedRows[index].Index;

                    if (selectedRowsCount == 1)
                    {
                        if (dataGridView.Rows[rowIndex].Cells["DialLock"].Value.ToString() == CConstant.GetInstance.ES_LOCK)
                        {
                            lockStatus = false;
                        }
                        else
                        {
                            lockStatus = true;
                        }
                    }
                    else
                    {
                        ToolStripMenuItem dropDownToolStripItem = sender as ToolStripMenuItem;

                        if (dropDownToolStripItem != null)
                        {
                            if (dropDownToolStripItem.Tag.ToString() == "1")
                            {
                                lockStatus = true;
                            }
                            else
                            {
                                lockStatus = false;
                            }
                        }
                    }

                    for (int i = index; i >= 0; i--)
                    {
                        rowIndex = dataGridView.SelectedRows[i].Index;

                        _setExtensionSettingData.RegisterRequest(new SetRemoteLock(CDataBuffer.OwnServerAscId, dataGridView.Rows[rowIndex].Cells["Number"].Value.ToString(), lockStatus));
                    }

                    if (_setExtensionSettingData.StartExecuteRequest() != State.Fail)
                    {
                        InitProgressbar(false);
                    }
                }
            }
            catch (Exception remoteLockEx)
            {
				LoggerIF.CErrorLog.writeError("[CExtensionSetting][ExLock_Click]" + remoteLockEx.Message);
            }
        }
        #endregion Button and DropDownButtonItem Event Methods

        #region Others Event Methods
        /// <summary>
        /// Mirrors the grid's sort onto the table's DefaultView, adding Number as a tie-breaker in
        /// the same direction; for example, sorting DialLock descending gives "DialLock DESC,
        /// Number DESC". Columns that are not listed leave the view's sort unchanged. The first row
        /// is selected afterwards.
        /// </summary>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count > 0)
                {
                    SortOrder columnSortOrder = SortOrder.None;
                    // Index of the sorted column; it can be compared with
                    // ExtensionSettingColumnList values because column indexes equal the enum
                    // values.
                    m_columnIndex = dataGridView.SortedColumn.Index;

                    DataView dv = CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()].DefaultView;

                    columnSortOrder = dataGridView.SortedColumn.HeaderCell.SortGlyphDirection;
                    m_sortOrder = SortDirection(columnSortOrder);

                    switch (m_columnIndex)
                    {
                        case (int)ExtensionSettingColumnList.Number:
                            dv.Sort = "Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.name:
                            dv.Sort = "Name " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.IntFwd:
                            dv.Sort = "IntFwd " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.ExtFwd:
                            dv.Sort = "ExtFwd " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.DisplayLock:
                            dv.Sort = "DisplayLock " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.DialLock:
                            dv.Sort = "DialLock " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.AbsentMessage:
                            dv.Sort = "AbsentMessage " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.MessageWaiting:
                            dv.Sort = "MessageWaiting " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter = 0;
                            break;
                        case (int)ExtensionSettingColumnList.WakeUp:
                            // WakeUp sorts by the hidden Schedule, Hour and Minute columns. On
                            // even counts the glyph direction is used, and on odd counts it is
                            // reversed; for example, count 1 with an Ascending glyph sorts DESC.
                            // The count then increases, so consecutive WakeUp sorts alternate.
                            if ((m_counter % 2) == 0)
                            {
                                switch (columnSortOrder)
                                {
                                    case SortOrder.Ascending:
                                        this.m_sortOrder = "ASC";
                                        break;
                                    case SortOrder.Descending:
                                        this.m_sortOrder = "DESC";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                switch (columnSortOrder)
                                {
                                    case SortOrder.Ascending:
                                        this.m_sortOrder = "DESC";
                                        break;
                                    case SortOrder.Descending:
                                        this.m_sortOrder = "ASC";
                                        break;
                                    default:
                                        break;
                                }
                            }

                            dv.Sort = "Schedule " + m_sortOrder + ", Hour " + m_sortOrder + ", Minute " + m_sortOrder + ", Number " + m_sortOrder;
                            m_counter++;
                            break;
                        default:
                            break;
                    }


                    // Copies the glyph of the hidden Schedule column onto the visible WakeUp
                    // header.
                    dataGridView.Columns["WakeUp"].HeaderCell.SortGlyphDirection = dataGridView.Columns["Schedule"].HeaderCell.SortGlyphDirection;
                    SelectFirstRow();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][dataGridView_Sorted] " + ex.Message);
            }
        }

        /// <summary>
        /// A user close only hides the form and cancels the close, so the same instance and its
        /// data can be shown again. Closes for any other reason except ApplicationExitCall dispose
        /// the form.
        /// </summary>
        private void ExtensionSettingClosed(object sender, FormClosingEventArgs e)
        {
            LoggerIF.CDebugLog.writeInfo("[CExtensionSetting][ExtensionSettingClosed] Close Reason:" + e.CloseReason.ToString());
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

        /// <summary>
        /// Turning the 200 ms timer off and on restarts its countdown, so quick changes in the
        /// combo load only the group still selected when the changes stop.
        /// </summary>
        private void GroupNoName_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowMode_Timer.Enabled = false;
            this.ShowMode_Timer.Enabled = true;
        }

        /// <summary>
        /// Loads the group chosen in the combo when the debounce timer fires; the timer is stopped
        /// first so each restart acts only once.
        /// </summary>
        private void ShowMode_Timer_Tick(object sender, EventArgs e)
        {
            int iGroupNo = 0;
            this.Focus();
            this.ShowMode_Timer.Enabled = false;

            if (dataGridView != null)
            {
                // Combo items have the form "groupNo : groupName"; the number before the colon
                // selects the table. With no item chosen (the rebuilt list lacks the remembered
                // group) the text is empty and nothing is loaded.
                string[] textArray = groupNoName.Text.Split(new char[] { ':' });
                // For example, "12 : Sales" splits into "12 " and " Sales", which gives group 12.
                if (!int.TryParse(textArray[0].Trim(), out iGroupNo))
                {
                    return;
                }

                // A loaded table is bound only when it differs from the current group. A group
                // without a table is recorded as LastSelectedGroup and announced through
                // m_EHComboBoxValueChange, leaving the grid as it is.
                if (CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[iGroupNo.ToString()] != null)
                {
                    if (iGroupNo != CExtensionSettingDataManager.GetInstance.LastSelectedGroup)
                    {
                        CExtensionSettingDataManager.GetInstance.LastSelectedGroup = iGroupNo;
                        UpdateDataGridView();
                        this.groupNoName.Focus();
                    }
                }
                else
                {
                    CExtensionSettingDataManager.GetInstance.LastSelectedGroup = iGroupNo;
                    if (m_EHComboBoxValueChange != null)
                    {
                        m_EHComboBoxValueChange(this, new EventArgs());
                    }
                }
            }   
        }

		/// <summary>
		/// When the Blank filler column is dragged to another display position, a one-shot MouseUp
		/// handler moves it back to the display position equal to its enum value once the mouse is
		/// released, then detaches itself.
		/// </summary>
		private void dataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
            try
            {
                if ((e.Column.Index == (int)ExtensionSettingColumnList.Blank) && (e.Column.DisplayIndex != (int)ExtensionSettingColumnList.Blank))
                {
                    // The handler removes itself through this variable; the lambda captures the
                    // variable rather than its value, so it sees the handler assigned just below.
                    MouseEventHandler mouseEventHandlerToRemove = null;
                    MouseEventHandler mouseEventHandler = (sender1, mouseEventArgs) =>
                    {
                        dataGridView.Columns[(int)ExtensionSettingColumnList.Blank].DisplayIndex = (int)ExtensionSettingColumnList.Blank;
                        dataGridView.MouseUp -= mouseEventHandlerToRemove;
                    };

                    mouseEventHandlerToRemove = mouseEventHandler;
                    dataGridView.MouseUp += mouseEventHandler;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting][dataGridView_ColumnDisplayIndexChanged] " + ex.Message);
            }
		}
		#endregion Others Event Methods
        #endregion Layout Methods

        #region Form Methods
        /// <summary>
        /// Records location and size only in normal state, so the saved bounds are not those of a
        /// maximized or minimized window.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                m_LastPosition = this.Location;
                m_LastSize = this.Size;
            }

            base.OnMove(e);
        }

        /// <summary>
        /// When the form is activated while still minimized, the remembered normal position is
        /// re-adjusted for the function-key area and applied.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            if ((this.WindowState == FormWindowState.Minimized) && (this.m_FunctionKey != null))
            {
                m_FunctionKey.AdjustPositionForFunctionKey(ref m_LastPosition, m_LastSize);
                this.Location = m_LastPosition;
            }

            base.OnActivated(e);
        }

        /// <summary>
        /// Keeps m_LastSize in normal state and m_PreviousState for any state other than Minimized,
        /// so RestorePreviousState brings back either Normal or Maximized.
        /// </summary>
        private void CExtensionSetting_ClientSizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                m_LastSize = this.Size;
            }

            if (this.WindowState != FormWindowState.Minimized)
            {
                m_PreviousState = this.WindowState;
            }
        }

        /// <summary>
        /// On a locale change, recomputes the 12/24-hour setting. If it changed while data updates
        /// are active, the grid text is rebuilt and an open wake-up dialog is switched to the new
        /// format. Its hour is converted from the old format to 24-hour and then into the new one;
        /// for example, 3 PM becomes 15 when moving to 24-hour.
        /// </summary>
        private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
        {
			bool nCurrentMode = false;
			bool bTemp = false;
			int iValue = 0;

            try
            {
                switch (e.Category)
                {
					case UserPreferenceCategory.Locale:
						nCurrentMode = CExtensionSettingDataManager.GetInstance.bIsTwentyFourHourFormat;
						CExtensionSettingDataManager.GetInstance.DefineTimeFormat();
						bTemp = CExtensionSettingDataManager.GetInstance.bIsTwentyFourHourFormat;

						if ((nCurrentMode != bTemp) && (CExtensionSettingDataManager.GetInstance.m_UpdateData))
						{
							TranslateDataGridViewLanguage();
							if ((wakeup != null) && (!wakeup.IsDisposed))
							{
								iValue = wakeup.hour;
								wakeup.ShowWakeUpWindowFormat(bTemp);
								// WakeUpHour is given the old format (!bTemp) so it reads the
								// dialog's current value correctly; SetWakeUpHourWindow then fills
								// the dialog for the new format.
								SetWakeUpHourWindow(wakeup, int.Parse(WakeUpHour(wakeup, iValue, !bTemp)), bTemp);
							}
						}

						break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CExtensionSetting - SystemEvents_UserPreferenceChanged] - " + ex.Message);
            }
        }

		/// <summary>
		/// Each 500 ms tick advances the bar and cancels any pending mismatch timeout.
		/// </summary>
		private void _updateProgressBarTimer_Tick(object sender, EventArgs e)
		{
			UpdateProgressBarStep();
		}

		/// <summary>
		/// Fires when no progress step arrived within the mismatch interval. It ends the progress,
		/// which also stops this timer and clears the queued requests, and reports an illegal
		/// request.
		/// </summary>
		private void _mismatchTimer_Tick(object sender, EventArgs e)
		{
			EndProgressBar();
			CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.buttontype.Ok, CConstant.GetInstance.ErrMsg_APiFailureTitle, CMessageBox.iconType.Error);
		}

		#region Private Method
		/// <summary>
		/// Only the exact raw value "Lock" yields the translated word; any other text, including
		/// empty, gives an empty string.
		/// </summary>
		private string TranslateLock(string data)
		{
			string temp = string.Empty;

			if (data == "Lock")
			{
				temp = CConstant.GetInstance.ES_LOCK;
			}

			return temp;
		}

		/// <summary>
		/// Only the exact raw value "On" yields the translated text; anything else gives an empty
		/// string.
		/// </summary>
		private string TranslateOn(string data)
		{
			string temp = string.Empty;

			if (data == "On")
			{
				temp = CConstant.GetInstance.ES_On;
			}

			return temp;
		}

		/// <summary>
		/// Gives the raw word "Once" for true and "Daily" for false.
		/// </summary>
		private string GetWakeUpSettingType(bool data)
		{
			string temp = string.Empty;

			if (data)
			{
				temp = "Once";
			}
			else
			{
				temp = "Daily";
			}

			return temp;
		}

		/// <summary>
		/// Any value other than "Once", including empty, maps to the daily text.
		/// </summary>
		private string TranslateWakeUpCall(string data)
		{
			string temp = string.Empty;

			if (data == "Once")
			{
				temp = CConstant.GetInstance.ES_ONCE;
			}
			else
			{
				temp = CConstant.GetInstance.ES_DAILY;
			}

			return temp;
		}

		/// <summary>
		/// Builds the display text for an internal forward. Forward kinds get their label followed
		/// by a space and the dial number, DND and no-data get the label alone, and an unlisted
		/// value returns null.
		/// </summary>
		private string changeIntFwdDndTypeToString(ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType data, string dialNum)
		{
			string strReturn = null;

			switch (data)
			{
				case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.NoData:
					strReturn = CConstant.GetInstance.FS_NOFWDDND;
					break;
				case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.BusyInt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSY, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.NoAnsInt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDNOANSWER, dialNum);
    				break;
				case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.ImmInt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDALL, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.BusyNoAnswerInt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSYNOANSWER, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.DNDInt:
					strReturn = CConstant.GetInstance.FS_DONOTDISTURB;
					break;
				default:
					break;
			}

			return strReturn;
		}

		/// <summary>
		/// Builds the display text for an external forward with the same rules, using the external
		/// enum values.
		/// </summary>
		private string changeExtFwdDndTypeToString(ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType data, string dialNum)
		{
			string strReturn = null;

			switch (data)
			{
				case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.NoData:
					strReturn = CConstant.GetInstance.FS_NOFWDDND;
					break;
				case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.BusyExt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSY, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.NoAnsExt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDNOANSWER, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.ImmExt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDALL, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.BusyNoAnswerExt:
					strReturn = string.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSYNOANSWER, dialNum);
					break;
				case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.DNDExt:
					strReturn = CConstant.GetInstance.FS_DONOTDISTURB;
					break;
				default:
					break;
			}

			return strReturn;
		}

		private ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType changeIntFwdDndTypeToEnum(string data)
		{
			// Starts as ImmInt, which remains the result when the text is neither a listed case
			// nor a name or number that Enum.TryParse accepts.
			ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.ImmInt;

			switch (data)
			{
				case "NoData":
					type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.NoData;
					break;
				case "BusyInt":
					type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.BusyInt;
					break;
				case "BusyNoAnswerInt":
					type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.BusyNoAnswerInt;
					break;
				case "DNDInt":
					type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.DNDInt;
					break;
				case "ImmInt":
					type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.ImmInt;
					break;
				case "NoAnsInt":
					type = ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.NoAnsInt;
					break;
				default:
					// The table holds the type as the enum names itself, which may be any name of
					// the value (e.g. "FwdBusy" for a busy forward).
					ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType parsed;
					if (Enum.TryParse(data, out parsed))
					{
						type = parsed;
					}
					break;
			}

			return type;
		}

		private ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType changeExtFwdDndTypeToEnum(string data)
		{
			// Starts as ImmExt, which remains the result when the text is neither a listed case
			// nor a name or number that Enum.TryParse accepts.
			ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.ImmExt;

			switch (data)
			{
				case "NoData":
					type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.NoData;
					break;
				case "BusyExt":
					type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.BusyExt;
					break;
				case "BusyNoAnswerExt":
					type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.BusyNoAnswerExt;
					break;
				case "DNDExt":
					type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.DNDExt;
					break;
				case "ImmExt":
					type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.ImmExt;
					break;
				case "NoAnsExt":
					type = ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.NoAnsExt;
					break;
				default:
					// The table holds the type as the enum names itself, which may be any name of
					// the value (e.g. "FwdBusy" for a busy forward).
					ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType parsed;
					if (Enum.TryParse(data, out parsed))
					{
						type = parsed;
					}
					break;
			}

			return type;
		}

		/// <summary>
		/// Formats a wake-up cell. An empty hour or minute counts as "00", and DateTime.Parse of
		/// "hour:minute" both checks the time and supplies the 12-hour parts. In 24-hour format,
		/// "7" and "5" give 07, the hour label, 05, the minute label and the Once/Daily text. In
		/// 12-hour format, 19:05 gives the culture's PM designator, 07, the labels and the
		/// Once/Daily text. An inactive wake-up or an unparsable time yields an empty string.
		/// </summary>
		private string DisplayWakeUpCallMethod(bool checkWakeUp, bool wakeUpType, string hour, string minute)
		{
			string temp1 = string.Empty;
			string temp2 = string.Empty;

			if (hour.Length <= 0)
			{
				hour = "00";
			}

			if (minute.Length <= 0)
			{
				minute = "00";
			}

			string strInputTime = hour + ":" + minute;

			try
			{
				DateTime dateTimeObj = DateTime.Parse(strInputTime);

				if (checkWakeUp)
				{
					if (wakeUpType)
					{
						temp1 = CConstant.GetInstance.ES_ONCE;
					}
					else
					{
						temp1 = CConstant.GetInstance.ES_DAILY;
					}

					if (CExtensionSettingDataManager.GetInstance.bIsTwentyFourHourFormat)
					{
						temp2 = Convert.ToInt32(hour).ToString("00") + CConstant.GetInstance.ES_HOUR + " " + Convert.ToInt32(minute).ToString("00") + CConstant.GetInstance.ES_MINUTE + " " + temp1;
					}
					else
					{
						temp2 = dateTimeObj.ToString("tt") + " " + dateTimeObj.ToString("hh") + CConstant.GetInstance.ES_HOUR + " " + dateTimeObj.ToString("mm") + CConstant.GetInstance.ES_MINUTE + " " + temp1;
					}
					
				}
				else
				{
					temp2 = string.Empty;
				}
			}
			catch (Exception ex)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting - DisplayWakeUpCallMethod] - " + ex.Message);
			}

			return temp2;
		}

		/// <summary>
		/// Sets translated header text on the visible columns; it is skipped when the grid or the
		/// current group's table is missing.
		/// </summary>
		private void DataGridViewHeader()
		{
		    try
		    {
		        if (dataGridView == null) return;
		        if (CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()]
		            == null) return;
		        dataGridView.Columns["Number"].HeaderText = CConstant.GetInstance.ES_NUMBER;
		        dataGridView.Columns["Name"].HeaderText = CConstant.GetInstance.CB_NAME;
		        dataGridView.Columns["IntFwd"].HeaderText = CConstant.GetInstance.ES_FWDDND_INTERNAL;
		        dataGridView.Columns["ExtFwd"].HeaderText = CConstant.GetInstance.ES_FWDDND_EXTERNAL;
		        dataGridView.Columns["DisplayLock"].HeaderText = CConstant.GetInstance.ES_DISPLAY_LOCK;
		        dataGridView.Columns["DialLock"].HeaderText = CConstant.GetInstance.ES_DIAL_LOCK;
		        dataGridView.Columns["WakeUp"].HeaderText = CConstant.GetInstance.ES_WAKE_UP;
		        dataGridView.Columns["AbsentMessage"].HeaderText = CConstant.GetInstance.FLD_ABSENTMSG;
		        dataGridView.Columns["MessageWaiting"].HeaderText = CConstant.GetInstance.CA_MESSAGEWAITING;
		    }
		    catch (Exception ex)
		    {
		        LoggerIF.CErrorLog.writeError("[CExtensionSetting - DataGridViewHeader] - " + ex.Message);
		    }
		}

		/// <summary>
		/// Hides the raw data columns and also MessageWaiting; it is skipped when the current
		/// group's table is missing.
		/// </summary>
		private void HideUnusedDataGridViewColumn()
		{
		    try
		    {
		        if (dataGridView == null) return;
		        if (CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()]
		            == null) return;
		        dataGridView.Columns["IntFwdStatus"].Visible = false;
		        dataGridView.Columns["ExtFwdStatus"].Visible = false;
		        dataGridView.Columns["IntFwdType"].Visible = false;
		        dataGridView.Columns["ExtFwdType"].Visible = false;
		        dataGridView.Columns["IntDialNo"].Visible = false;
		        dataGridView.Columns["ExtDialNo"].Visible = false;
		        dataGridView.Columns["Hour"].Visible = false;
		        dataGridView.Columns["Minute"].Visible = false;
		        dataGridView.Columns["Schedule"].Visible = false;
		        dataGridView.Columns["CheckBox"].Visible = false;
		        dataGridView.Columns["StandardMessageWaiting"].Visible = false;
		        dataGridView.Columns["StandardDisplayLock"].Visible = false;
		        dataGridView.Columns["StandardDialLock"].Visible = false;
		        dataGridView.Columns["MessageWaiting"].Visible = false;
		        dataGridView.Columns["UMPresenceNo"].Visible = false;
		    }
		    catch (Exception ex)
		    {
		        LoggerIF.CErrorLog.writeError("[CExtensionSetting - HideUnusedDataGridViewColumn] - " + ex.Message);
		    }
		}

		/// <summary>
		/// Reapplies a remembered sort to the DataView using the same expressions as
		/// dataGridView_Sorted, without touching m_counter. m_columnIndex and m_sortOrder must be
		/// set before the call.
		/// </summary>
		private void DisplayPreviousSorting()
		{
			try
			{
				if (dataGridView.Rows.Count > 0)
				{
                    DataView dv = CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()].DefaultView;

                    switch (m_columnIndex)
					{
						case (int)ExtensionSettingColumnList.Number:
							dv.Sort = "Number " + m_sortOrder;
							break;
                        case (int)ExtensionSettingColumnList.name:
							dv.Sort = "Name " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.IntFwd:
							dv.Sort = "IntFwd " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.ExtFwd:
							dv.Sort = "ExtFwd " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.DisplayLock:
							dv.Sort = "DisplayLock " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.DialLock:
							dv.Sort = "DialLock " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.AbsentMessage:
							dv.Sort = "AbsentMessage " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.MessageWaiting:
							dv.Sort = "MessageWaiting " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						case (int)ExtensionSettingColumnList.WakeUp:
							dv.Sort = "Schedule " + m_sortOrder + ", Hour " + m_sortOrder + ", Minute " + m_sortOrder + ", Number " + m_sortOrder;
							break;
						default:
							break;
					}

                    dataGridView.Columns["WakeUp"].HeaderCell.SortGlyphDirection = dataGridView.Columns["Schedule"].HeaderCell.SortGlyphDirection;
				}
			}
			catch (Exception pSortEx)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting - DisplayPreviousSorting] - " + pSortEx.Message);
			}
		}

		/// <summary>
		/// With rows present, enables every action and refreshes the lock button in drop-down mode;
		/// with no rows, disables everything through InvisibleAllButton.
		/// </summary>
		private void ButtonAppearance()
		{
			try
			{
				if (dataGridView.Rows.Count > 0)
				{
					FWD_DND.Enabled = true;
					ClearPinNo.Enabled = true;
					WakeUpCall.Enabled = true;
					AbsentMsg.Enabled = true;
                    ExLockUnlock.Enabled = true;

					FWDDNDToolStripMenuItem.Enabled = true;
					extensionPINClearToolStripMenuItem.Enabled = true;
					wakeUpCallToolStripMenuItem.Enabled = true;
					absentMessageToolStripMenuItem.Enabled = true;
                    extensionToolStripMenuItem.Enabled = true;

                    LockUnlockButtonAppearance(true);
                }
                else
                {
					InvisibleAllButton();
				}
			}
			catch (Exception ButtonAppearanceEx)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting - ButtonAppearance] - " + ButtonAppearanceEx.Message);
			}
		}

		/// <summary>
		/// Disables all buttons and menu items, including the Lock and Unlock submenu items, and
		/// resets the lock button to its lock text and image.
		/// </summary>
		private void InvisibleAllButton()
		{
			FWD_DND.Enabled = false;
			ClearPinNo.Enabled = false;
			WakeUpCall.Enabled = false;
			AbsentMsg.Enabled = false;
			ExLockUnlock.Enabled = false;

			FWDDNDToolStripMenuItem.Enabled = false;
			extensionPINClearToolStripMenuItem.Enabled = false;
			wakeUpCallToolStripMenuItem.Enabled = false;
			absentMessageToolStripMenuItem.Enabled = false;
			extensionToolStripMenuItem.Enabled = false;

			ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_LOCK;

			if (ExLockUnlock.Image != null)
			{
				ExLockUnlock.Image.Dispose();
				ExLockUnlock.Image = null;
			}

			ExLockUnlock.Image = Properties.Resources.img_ExtLock;
            lockToolStripMenuItem.Enabled = false;
            unlockToolStripMenuItem.Enabled = false;
		}

        /// <summary>
        /// With no selection nothing changes. With one row, the button leaves drop-down mode and
        /// offers unlock when DialLock equals the translated lock word, or lock otherwise, enabling
        /// only the matching Extension submenu item. With several rows, the button becomes a
        /// lock/unlock drop-down with both items enabled only when ShowDropDownButton is true; with
        /// false it keeps its previous look.
        /// </summary>
        private void LockUnlockButtonAppearance(bool ShowDropDownButton)
        {
            if (dataGridView != null)
            {
                if (dataGridView.Rows.Count > 0)
                {
                    int selectedRowsCount = dataGridView.SelectedRows.Count;

                    if (selectedRowsCount > 0)
                    {
                        if (selectedRowsCount == 1)
                        {
                            ExLockUnlock.IsDropDown = false;

                            if (dataGridView.Rows[dataGridView.SelectedRows[0].Index].Cells["DialLock"].Value.ToString() == CConstant.GetInstance.ES_LOCK)
                            {
                                ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_UNLOCK;

                                if (ExLockUnlock.Image != null)
                                {
                                    ExLockUnlock.Image.Dispose();
                                    ExLockUnlock.Image = null;
                                }

                                ExLockUnlock.Image = Properties.Resources.img_ExtUnLock;
                                lockToolStripMenuItem.Enabled = false;
                                unlockToolStripMenuItem.Enabled = true;
                            }
                            else
                            {
                                ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_LOCK;

                                if (ExLockUnlock.Image != null)
                                {
                                    ExLockUnlock.Image.Dispose();
                                    ExLockUnlock.Image = null;
                                }

                                ExLockUnlock.Image = Properties.Resources.img_ExtLock;
                                lockToolStripMenuItem.Enabled = true;
                                unlockToolStripMenuItem.Enabled = false;
                            }
                        }
                        else
                        {
                            if (ShowDropDownButton)
                            {
                                lockToolStripMenuItem.Enabled = true;
                                unlockToolStripMenuItem.Enabled = true;
                                ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_LOCKUNLOCK;

                                if (ExLockUnlock.Image != null)
                                {
                                    ExLockUnlock.Image.Dispose();
                                    ExLockUnlock.Image = null;
                                }

                                ExLockUnlock.Image = Properties.Resources.img_ExtLock_UnLock;
                                ExLockUnlock.IsDropDown = true;
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Restores the saved column order, widths, horizontal scroll position and sort;
		/// UpdateDataGridView calls it only on the first data load. Without a saved record, the
		/// defaults below give identity order and fixed widths.
		/// </summary>
		private void LoadGridSettings()
		{
			try
			{
                // Defaults used when nothing is saved: identity order and fixed widths, Blank
                // at the smallest column width (5).
                string displayIndex = "0,1,2,3,4,5,6,7,8,9";
                string columnWidth  = "80,120,140,140,100,80,90,140,115,5";

                string[] size = new string[NUMBER_OF_COLUMNS];
                string[] temp = new string[NUMBER_OF_COLUMNS];

				if (DataBase.CWrapManager.Find("EXT_Setting", CEnum.DBTBL_INTEGER.db_gridviewsetting))
				{
					columnWidth = DataBase.CWrapManager.Get("Column_Width").ToString();
					if (columnWidth.Length > 0)
					{
						// Each stored list loses its final character before splitting, and entry n
						// then applies to column n.
						columnWidth = columnWidth.Remove(columnWidth.Length - 1, 1);
					}

					displayIndex = DataBase.CWrapManager.Get("Sort_Position").ToString();
					if (displayIndex.Length > 0)
					{
						displayIndex = displayIndex.Remove(displayIndex.Length - 1, 1);
					}

					if (DataBase.CWrapManager.Get("Sort_Section") != DBNull.Value)
					{
						// A remembered sort is applied only when both Sort_Section and Sort_Order
						// are present, because the loop below requires neither to be -1.
						this.m_columnIndex = (int)DataBase.CWrapManager.Get("Sort_Section");
					}

					if (DataBase.CWrapManager.Get("Sort_Order") != DBNull.Value)
					{
						m_SortOrder = (int)DataBase.CWrapManager.Get("Sort_Order");
					}
				}

				if (!string.IsNullOrEmpty(columnWidth))
				{
					size = columnWidth.Split(new char[] { ',' });
				}

				if (!string.IsNullOrEmpty(displayIndex))
				{
					temp = displayIndex.Split(new char[] { ',' });
				}

				for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
				{
					if (!string.IsNullOrEmpty(temp[index]))
					{
						dataGridView.Columns[index].DisplayIndex = Convert.ToInt32(temp[index]);
					}

					if (!string.IsNullOrEmpty(size[index]))
					{
						dataGridView.Columns[index].Width = Convert.ToInt32(size[index]);
					}
				}

                // When the grid allows horizontal scrolling, it scrolls so that the column at
                // display position 0 is the first one shown.
                switch (this.dataGridView.ScrollBars)
				{
					case ScrollBars.Horizontal:
					case ScrollBars.Both:
						for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
						{
							if (temp[index] == "0")
							{
								dataGridView.FirstDisplayedScrollingColumnIndex = index;
								break;
							}
						}

						break;
					case ScrollBars.None:
						break;
				}

				// The saved section is compared with each column's display index. On a match,
				// order 0 becomes "ASC" and 1 becomes "DESC", and DisplayPreviousSorting, which
				// switches on m_columnIndex, is applied. Any other order value applies nothing.
				for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
				{
					if (m_columnIndex != -1 && m_SortOrder != -1)
					{
						if (dataGridView.Columns[index].DisplayIndex == m_columnIndex)
						{
							m_sortOrder = string.Empty;

							switch (m_SortOrder)
							{
								case 0:
									m_sortOrder = "ASC";
									break;
								case 1:
									m_sortOrder = "DESC";
									break;
							}

							if (m_SortOrder >= 0 && m_sortOrder != string.Empty)
							{
								DisplayPreviousSorting();
							}
						}
					}
				}

                // Resetting both means the restored sort is applied once; a later save stores -1
                // unless a new sort sets m_columnIndex.
                m_SortOrder		= -1;
                m_columnIndex	= -1;

			    dataGridView.Update();
			}
			catch (Exception loadGirdSettingsEx)
			{
                LoggerIF.CErrorLog.writeError("[CExtensionSetting-LoadGridSettings] " + loadGirdSettingsEx.Message);
			}
		}

		/// <summary>
		/// Sets the window size and position from the saved record, or uses EXTSETTINGSIZE at point
		/// (0,0) when there is none. The position goes through the function-key adjustment, and the
		/// window is maximized when the saved WindowState is 1.
		/// </summary>
		public void LoadFormSizeAndLocation()
		{
			try
			{
				Point tPosition = Point.Empty;
				Size tSize		= EXTSETTINGSIZE;

                if (DataBase.CWrapManager.Find("EXT_Setting", CEnum.DBTBL_INTEGER.db_gridviewsetting))
				{
					StartPosition = FormStartPosition.Manual;

					if (DataBase.CWrapManager.Get("X_Location") != DBNull.Value && DataBase.CWrapManager.Get("Y_Location") != DBNull.Value)
					{
						tPosition.X = (int)DataBase.CWrapManager.Get("X_Location");
						tPosition.Y = (int)DataBase.CWrapManager.Get("Y_Location");
					}

					if ((DataBase.CWrapManager.Get("Height_Size") != DBNull.Value) && (DataBase.CWrapManager.Get("Width_Size") != DBNull.Value))
					{
						tSize.Width  = (int)DataBase.CWrapManager.Get("Width_Size");
						tSize.Height = (int)DataBase.CWrapManager.Get("Height_Size");
					}

					if ((int)DataBase.CWrapManager.Get("WindowState") == 1)
					{
						this.WindowState = FormWindowState.Maximized;
					}
				}

				this.Size = tSize;

				if (this.m_FunctionKey != null)
				{
				    this.m_FunctionKey.AdjustPositionForFunctionKey(ref tPosition, this.Size);
				}

				this.Location = tPosition;
			}
			catch (Exception formSLEx)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting-LoadFormSizeAndLocation] " + formSLEx.Message);
			}
		}

		/// <summary>
		/// Fills the dialog hour from a 24-hour value. In 24-hour format, values above 23 become 0.
		/// In 12-hour format, 13–23 subtract 12 with PM index 1, 12 stays 12 PM, 0 becomes 12 AM,
		/// and 1–11 stay as they are with AM index 0; for example, 18 gives 6 PM.
		/// </summary>
		private void SetWakeUpHourWindow(WakeUp wakeup, int hour, bool bIsTwentyFourHourFormat)
		{
			if (bIsTwentyFourHourFormat)
			{
				if (hour > 23)
				{
					wakeup.hour = 0;
				}
				else
				{
					wakeup.hour = hour;
				}
			}
			else
			{
				if (hour > 12)
				{
					wakeup.hour = hour - 12;
					wakeup.m_AMOrPMIndex = 1;
				}
				else if (12 == hour)
				{
					wakeup.hour = hour;
					wakeup.m_AMOrPMIndex = 1;
				}
				else if (hour == 0)
				{
					wakeup.hour = 12;
					wakeup.m_AMOrPMIndex = 0;
				}
				else
				{
					wakeup.hour = hour;
				    wakeup.m_AMOrPMIndex = 0;
				}
			}
		}

		/// <summary>
		/// Reverses the 12-hour split and returns the result as text. AM with 12 gives "0", PM with
		/// 12 gives "12", other PM hours add 12 (6 PM gives "18"), and other AM hours are
		/// unchanged. In 24-hour format the hour is returned as it is.
		/// </summary>
		private string WakeUpHour(WakeUp wakeup, int wakeUpHour, bool bIsTwentyFourHourFormat)
		{
			string data = string.Empty;

            if (bIsTwentyFourHourFormat)
            {
                data = wakeUpHour.ToString();
            }
            else
            {
                if (wakeup.m_AMOrPMIndex == 0)
                {
                    if (wakeUpHour == 12)
                    {
                        int iValue = 0;
                        data = iValue.ToString();
                    }
                    else
                    {
                        data = wakeUpHour.ToString();
                    }
                }
                else
                {
                    if (wakeUpHour == 12)
                    {
                        data = wakeUpHour.ToString();
                    }
                    else
                    {
                        data = (wakeUpHour + 12).ToString();
                    }
                }
            }

			return data;
		}

		/// <summary>
		/// Maps a glyph direction to sort text; None and any other value count as ascending.
		/// </summary>
		private string SortDirection(SortOrder direction)
		{
            string sortDetail = "ASC";

			switch (direction)
			{
				case SortOrder.Ascending:
					sortDetail = "ASC";
					break;
				case SortOrder.Descending:
					sortDetail = "DESC";
					break;
				default:
					sortDetail = "ASC";
					break;
			}

			return sortDetail;
		}

		/// <summary>
		/// Method to select the first row of the datagridview
		/// </summary>
		private void SelectFirstRow()
		{
			// Also sets the lock button to match row 0 and leaves drop-down mode, but does not
			// change the Extension submenu items.
			if (dataGridView.Rows.Count > 0)
			{
				dataGridView.ClearSelection();
				dataGridView.Rows[0].Selected = true;

                if (dataGridView.Rows[0].Cells["DialLock"].Value.ToString() == CConstant.GetInstance.ES_LOCK)
				{
					ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_UNLOCK;

					if (ExLockUnlock.Image != null)
					{
						ExLockUnlock.Image.Dispose();
						ExLockUnlock.Image = null;
					}

					ExLockUnlock.Image = Properties.Resources.img_ExtUnLock;
				}
				else
				{
					ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_LOCK;

					if (ExLockUnlock.Image != null)
					{
						ExLockUnlock.Image.Dispose();
						ExLockUnlock.Image = null;
					}

					ExLockUnlock.Image = Properties.Resources.img_ExtLock;
				}
			}

            ExLockUnlock.IsDropDown = false;
		}
		#endregion Private Method

		#region Public Method
		/// <summary>
		/// Rebuilds the group combo as "number : name" items and selects the entry for
		/// LastSelectedGroup. Selecting it raises SelectedIndexChanged, which restarts the load
		/// timer.
		/// </summary>
		public void UpdateComboBoxValue()
		{
			try
			{
				if (groupNoName.Items.Count > 0)
				{
					groupNoName.Items.Clear();
				}

				string TempStr = string.Empty;
				int index = 0;

				foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList Item in CExtensionSettingDataManager.GetInstance.ExtensionGroupList)
				{
                    TempStr = Item.extGroupNo + " : " + Item.extGroupName;
					groupNoName.Items.Add(TempStr);
	 
					if (Item.extGroupNo == CExtensionSettingDataManager.GetInstance.LastSelectedGroup)
					{
						groupNoName.SelectedIndex = index;
					}

					index++;
				}
			}
			catch (Exception e)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting-UpdateComboBoxValue] "+ e.Message);
			}
		}

		/// <summary>
		/// Binds the grid to the current group's table, then translates it (InitLanguage rewrites
		/// the display cells), hides the raw columns and sets button state. The saved layout is
		/// applied only on the first call, after the columns are bound.
		/// </summary>
		public void UpdateDataGridView()
		{
			try
			{
				dataGridView.DataSource = CExtensionSettingDataManager.GetInstance.DtSetExtGroup.Tables[CExtensionSettingDataManager.GetInstance.LastSelectedGroup.ToString()];
				InitLanguage();
				HideUnusedDataGridViewColumn();
				ButtonAppearance();

				if (m_1stLogin)
				{
					LoadGridSettings();
					m_1stLogin = false;
				}
			}
			catch (Exception UpdateDataGridViewEx)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting - UpdateDataGridView] " + UpdateDataGridViewEx.Message);
			}
		}

		/// <summary>
		/// Saves column order, widths, sort, normal bounds and the maximized flag to EXT_Setting,
		/// and returns the result of the DB call, or false if anything throws. m_SortOrder becomes
		/// 1 for "DESC" and 0 otherwise, and a zero width or height in m_LastSize falls back to
		/// EXTSETTINGSIZE. The sort fields are reset to -1 afterwards.
		/// </summary>
		public bool GridViewSettingUpdate()
		{
			bool result = false;
			int temp1 = 0;
            string[] columnWidth    = new string[NUMBER_OF_COLUMNS];
            string[] displayIndex   = new string[NUMBER_OF_COLUMNS];

			try
			{
				this.Focus();

                if (m_sortOrder == "DESC")
                {
                    m_SortOrder = 1;
                }
                else
                {
                    m_SortOrder = 0;
                }

                for (int index = 0; index < NUMBER_OF_COLUMNS; index++)
                {
                    displayIndex[index]     = this.dataGridView.Columns[index].DisplayIndex.ToString();
                    columnWidth[index]      = this.dataGridView.Columns[index].Width.ToString();
                }

                if (this.WindowState == FormWindowState.Maximized)
                {
                    temp1 = 1;
                }

                if (this.m_LastSize.Width == 0)
                {
                    this.m_LastSize.Width = this.EXTSETTINGSIZE.Width;
                }

                if (this.m_LastSize.Height == 0)
                {
                    this.m_LastSize.Height = this.EXTSETTINGSIZE.Height;
                }

                // The saved position is the last normal-state location, which stays (0,0) if the
                // window never moved while in normal state.
                result = DataBase.CWrapManager.GridViewSetting("EXT_Setting", 
                                                             columnWidth, 
                                                             m_SortOrder, 
                                                             m_columnIndex, 
                                                             displayIndex, 
                                                             this.m_LastPosition.X, 
                                                             this.m_LastPosition.Y, 
                                                             this.m_LastSize.Width, 
                                                             this.m_LastSize.Height, 
                                                             false, 
                                                             false, 
                                                             temp1);

				this.m_columnIndex = -1;
				this.m_SortOrder = -1;
			}
			catch (Exception gridViewSettingEx)
			{
                LoggerIF.CErrorLog.writeError("[CExtensionSetting-GridViewSettingUpdate] " + gridViewSettingEx.Message);
			}

			return result;
		}

        /// <summary>
        /// Follows the same single- and multi-row rules as LockUnlockButtonAppearance but only sets
        /// text and image; drop-down mode and the menu items are left as they are.
        /// </summary>
        public void UpdateExtensionLockButton()
        {
            int selectedRowsCount = dataGridView.SelectedRows.Count;

            if (selectedRowsCount > 0)
            {
                if (selectedRowsCount == 1)
                {
                    if (dataGridView.Rows[dataGridView.SelectedRows[0].Index].Cells["DialLock"].Value.ToString() == CConstant.GetInstance.ES_LOCK)
                    {
                        ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_UNLOCK;

                        if (ExLockUnlock.Image != null)
                        {
                            ExLockUnlock.Image.Dispose();
                            ExLockUnlock.Image = null;
                        }

                        ExLockUnlock.Image = Properties.Resources.img_ExtUnLock;
                    }
                    else
                    {
                        ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_LOCK;

                        if (ExLockUnlock.Image != null)
                        {
                            ExLockUnlock.Image.Dispose();
                            ExLockUnlock.Image = null;
                        }

                        ExLockUnlock.Image = Properties.Resources.img_ExtLock;
                    }
                }
                else
                {
                    ExLockUnlock.Text = CConstant.GetInstance.ES_EXTENSION_LOCKUNLOCK;

                    if (ExLockUnlock.Image != null)
                    {
                        ExLockUnlock.Image.Dispose();
                        ExLockUnlock.Image = null;
                    }

                    ExLockUnlock.Image = Properties.Resources.img_ExtLock_UnLock;
                }
            }
        }

		/// <summary>
		/// Disables every action and the group combo, then ends any progress, which also clears the
		/// queued requests.
		/// </summary>
		public void LANDisconnectedEvent()
        {
			FWD_DND.Enabled = false;
			ClearPinNo.Enabled = false;
			WakeUpCall.Enabled = false;
			AbsentMsg.Enabled = false;
			ExLockUnlock.Enabled = false;

			FWDDNDToolStripMenuItem.Enabled = false;
			extensionPINClearToolStripMenuItem.Enabled = false;
			wakeUpCallToolStripMenuItem.Enabled = false;
			absentMessageToolStripMenuItem.Enabled = false;
			extensionToolStripMenuItem.Enabled = false;
            lockToolStripMenuItem.Enabled = false;
            unlockToolStripMenuItem.Enabled = false;

			groupNoName.Enabled = false;

		    EndProgressBar();
        }

        public void RestorePreviousState()
        {
            this.WindowState = this.m_PreviousState;
        }

		#region ProgressBar Methods
		/// <summary>
		/// Shows the bar and disables the whole form until EndProgressBar runs. With true, a 500 ms
		/// timer steps the bar repeatedly; it is created once and restarted on later calls. With
		/// false, a single step is made now.
		/// </summary>
		public void InitProgressbar(bool autoUpdateProgressBarStep)
		{
			progressStatus.Visible = true;
			Enabled = false;

			if (autoUpdateProgressBarStep)
			{
				if (_updateProgressBarTimer == null)
				{
					_updateProgressBarTimer = new System.Windows.Forms.Timer();
					_updateProgressBarTimer.Interval = 500;
					_updateProgressBarTimer.Start();
					// The Tick handler is added after Start; Windows Forms timers tick through the
					// UI message loop, so no tick can run before this line.
					_updateProgressBarTimer.Tick += new EventHandler(_updateProgressBarTimer_Tick);
				}
				else
				{
					_updateProgressBarTimer.Start();
				}
			}
			else
			{
				UpdateProgressBarStep();
			}
		}

		/// <summary>
		/// Advances the bar by its Step and wraps at Maximum; with the ProgressBar defaults
		/// (Maximum 100, Step 10), a full bar goes to 0 and then 10. Any step also stops the
		/// mismatch timer.
		/// </summary>
		public void UpdateProgressBarStep()
		{
            progressStatus.Style = ProgressBarStyle.Blocks;
			if (progressStatus.Value == progressStatus.Maximum)
			{
				progressStatus.Value = 0;
			}

			if (progressStatus.Value < progressStatus.Maximum)
			{
				progressStatus.PerformStep();
			}

			if ((_mismatchTimer != null) && (_mismatchTimer.Enabled))
			{
				_mismatchTimer.Stop();
			}
		}

		/// <summary>
		/// Clears the request queue, stops both timers, hides and zeroes the bar, re-enables the
		/// form and refreshes the lock button in drop-down mode.
		/// </summary>
		public void EndProgressBar()
		{
			_setExtensionSettingData.ClearRequestList();

			if ((_updateProgressBarTimer != null) && (_updateProgressBarTimer.Enabled))
			{
				_updateProgressBarTimer.Stop();
			}

			if ((_mismatchTimer != null) && (_mismatchTimer.Enabled))
			{
				_mismatchTimer.Stop();
			}

			progressStatus.Visible = false;
			progressStatus.Value = 0;
            Enabled = true;

            LockUnlockButtonAppearance(true);
		}

		/// <summary>
		/// Keeps the selected extension numbers only when update is true and the grid is sorted by
		/// columnName or its paired column (IntFwd pairs with ExtFwd, WakeUp with Schedule);
		/// otherwise the list stays empty. For example, if the grid is sorted on ExtFwd and the
		/// call passes "IntFwd", the selection is remembered.
		/// </summary>
		public void RememberCurrentSelectedRows(bool update, string columnName)
		{
			try
			{
				_selectedRows.Clear();

				if (!update)
				{
					return;
				}

				if (dataGridView != null)
				{
					if (dataGridView.SortedColumn == null)
					{
						return;
					}

					string columnName2 = string.Empty;

					if (columnName.Equals("IntFwd"))
					{
						columnName2 = "ExtFwd";
					}
					else if (columnName.Equals("WakeUp"))
					{
						columnName2 = "Schedule";
					}

					if (!(columnName.Equals(dataGridView.SortedColumn.Name) || columnName2.Equals(dataGridView.SortedColumn.Name)))
					{
						return;
					}

					int selectedRowsCount = dataGridView.SelectedRows.Count;
					int rowsIndex;

					for (int index = 0; index < selectedRowsCount; index++)
					{
						rowsIndex = dataGridView.SelectedRows[index].Index;
						_selectedRows.Add(dataGridView.Rows[rowsIndex].Cells["Number"].Value.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting][RememberCurrentSelectedRows] " + ex.Message);
			}
		}

		/// <summary>
		/// Reselects rows by extension number and deselects all others; it does nothing when update
		/// is false or no numbers were remembered.
		/// </summary>
		public void ShowPreviousSelectedRows(bool update)
		{
			if (!update)
			{
				return;
			}

			if (_selectedRows.Count <= 0)
			{
				return;
			}

			if (dataGridView != null)
			{
				foreach (DataGridViewRow dgRow in dataGridView.Rows)
				{
					if (_selectedRows.Contains(dgRow.Cells["Number"].Value.ToString()))
					{
						dgRow.Selected = true;
					}
					else
					{
						dgRow.Selected = false;
					}
				}
			}
		}

		/// <summary>
		/// Starts or restarts a 60-second timeout. A progress step stops it; if none arrives,
		/// _mismatchTimer_Tick ends the progress with an error.
		/// </summary>
		public void StartMismatchTimer()
		{
			if (_mismatchTimer == null)
			{
				_mismatchTimer = new System.Windows.Forms.Timer();
				_mismatchTimer.Interval = 60000;
				_mismatchTimer.Start();
				_mismatchTimer.Tick += new EventHandler(_mismatchTimer_Tick);
			}
			else
			{
				_mismatchTimer.Start();
			}
		}
		#endregion ProgressBar Methods

		#endregion Public Method

        /// <summary>
        /// Logs the source, message and stack trace of every grid data error. A ConstraintException
        /// is marked not to be rethrown, and other errors keep the grid's default handling.
        /// </summary>
        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs anError)
        {
            LoggerIF.CErrorLog.writeError(string.Format("[CExtensionSetting - DataError]{0}:{1}, {2}",
                             anError.Exception.Source.ToString(),
                             anError.Exception.Message.ToString(),
							 anError.Exception.StackTrace.ToString()));

			if (anError.Exception is ConstraintException)
			{
				LoggerIF.CErrorLog.writeError("[CExtensionSetting - DataError]ConstraintException");
				anError.ThrowException = false;
			}
        }
		#endregion Form Methods
    }
}
