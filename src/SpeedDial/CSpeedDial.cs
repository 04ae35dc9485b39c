/*
 * Shows the system speed-dial list from CDataBuffer.lstSystemSpeedDial in a sortable, searchable
 * grid and offers Call, Modify, Add New and Delete from a toolbar and a context menu. BindTable
 * copies the list into the static dtblSpeedDial, and GridView_Sorted rebinds the grid to that
 * table's sorted DefaultView and re-runs any active search. Add and Modify open a SpeedDial_Modify
 * dialog, while Delete sends an empty entry through CClientEngineClientIF.SetSystemSpeedDial.
 * Results arrive later through PBXRequestReturn or the CMain.UpdateSpeedDial event. Those handlers
 * rely on static state set before the request (Coperation, intAddNew, m_Temp, m_speedDialName,
 * SelectedRow) to patch the list and then rebind. The window position is read from and written
 * back to the first row of CDataBuffer.dtblLoginInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Components.CForm;
using Components;
using CA.Main;
using CA.Function_Key;
using Components.CDialog;
using GlobalData;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using CA.DataStructure;
using CA.DataBase;
using Components.CDataGridView;
using Components.CCustomItems;
using Components.CSearchTextBox;
using Components.CImageComboBox;
using Components.CToolStrip;

namespace CA.SpeedDial
{
    /// <summary>
    /// Most of the state below is static, so every instance of this form shares the data table, the
    /// pending operation and the selected row. The public static fields can be read and written
    /// from outside the class.
    /// </summary>
    public class CSpeedDial : CABaseForm
    {
        #region Attribute
        #region Code
        /// <summary>
        /// Records which change is waiting for the server's answer, so the completion handlers know
        /// how to patch the cached list. None means the list is only rebound, with no patching.
        /// </summary>
        public enum SpeedDialSetup
        {
            AddNew = 0,
            Modify = 1,
            Delete = 2,
            None = 3
        }
        #endregion

        #region Sorting
        /// <summary>
        /// Last column and direction the user sorted by. GridView_Sorted restores them when the
        /// grid is rebound and no longer reports a sorted column itself.
        /// </summary>
        private DataGridViewColumn m_SortColumn;
        private SortOrder m_SortOrder;
        #endregion

        #region Struct
        /// <summary>
        /// The header texts are read once, when these static fields are first initialised.
        /// InitLanguage later sets the headers directly, so a language change does not depend on
        /// these values.
        /// </summary>
        struct GridColumnName
        {
            public static string COL1 = CConstant.GetInstance.SD_SPEEDDIALNUMBER;
            public static string COL2 = CConstant.GetInstance.SD_NAME;
            public static string COL3 = CConstant.GetInstance.SD_PHONENUMBER;
        }
        /// <summary>
        /// One-row table holding the name, number and speed-dial code of the entry being edited. It
        /// is filled from the selected grid row before the Modify dialog opens. SpeedDialListUpdate
        /// reads row 0 of it for AddNew and Modify. CloseForm disposes it and sets it to null.
        /// </summary>
        public static DataTable m_Temp = null;
        

        /// <summary>
        /// Name of the entry chosen for deletion. It is used in the confirmation prompt and again
        /// in the success message shown by PBXRequestReturn.
        /// </summary>
        static string m_speedDialName = null;
        /// <summary>
        /// PBXRequestReturn treats a result as an add or modify when this is true, and as a delete
        /// when it is false. MainMenu_Click resets it to false before every action.
        /// </summary>
        public static bool m_SpeedDialModify = false; 
        /// <summary>
        /// Set to true once PBXRequestReturn has applied a successful result. UpdateSpeedDial_Event
        /// then patches the list using Coperation before rebinding. When it is false, that handler
        /// only rebinds.
        /// </summary>
        public static bool bIsReturn = false;
        /// <summary>
        /// Grid row index of the row chosen for Modify or Delete, starting at -1. After a delete,
        /// SetupSpeedDial uses it to select the row above the removed one.
        /// </summary>
        static int m_selectedRow = -1;
        /// <summary>
        /// Set to -1 for Add New. After a failed modify it is passed, as a string, to the dialog
        /// that is reopened.
        /// </summary>
        public static int m_speedDialID = -1;
        /// <summary>
        /// Shared source table, created by InitDataTable only while it is null. CloseForm disposes
        /// it and sets it to null, so the next form builds a fresh one.
        /// </summary>
        private static DataTable dtblSpeedDial = null;
        /// <summary>
        /// Serial number the pending operation targets. Delete sets it from the grid.
        /// SpeedDialListUpdate matches list entries against it, and SetupSpeedDial reselects the
        /// grid row carrying it.
        /// </summary>
        public static int intAddNew = -1;

        /// <summary>
        /// Backing delegate for SDMakeCall. It carries the number to dial when the user calls, and
        /// a null string after every refresh in SetupSpeedDial.
        /// </summary>
        private EventHandler<EventArgs<string>> m_SDMakeCall;
        internal event EventHandler<EventArgs<string>> SDMakeCall
        {
            // Synchronized on an instance accessor locks on the form itself, so adding and
            // removing handlers from different threads cannot interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_SDMakeCall += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_SDMakeCall -= value;
            }
        }

        /// <summary>
        /// Indexes 0 to 3 label the four menu items in order, and 4 to 6 fill the search combo box.
        /// This initializer uses the language current at construction, and InitLanguage rebuilds
        /// the array whenever the language changes.
        /// </summary>
        string[] strlabel = { CConstant.GetInstance.SD_CALL, 
                                  CConstant.GetInstance.SD_MODIFY, 
                                  CConstant.GetInstance.SD_ADDNEW, 
                                  CConstant.GetInstance.MBX_DELETE,
                        
                                  CConstant.GetInstance.SD_NAME, 
                                  CConstant.GetInstance.SD_PHONENUMBER,
                                  CConstant.GetInstance.SD_SPEEDDIALNUMBER };

        /// <summary>
        /// Reset to None once a result has been applied. A following UpdateSpeedDial_Event then
        /// finds nothing left to patch.
        /// </summary>
        public static SpeedDialSetup Coperation = SpeedDialSetup.None;
        /// <summary>
        /// False while the form is open, set to true in CloseForm.
        /// </summary>
        public static bool boIsClose = false;
        private UpdateProgress m_progressbar;
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gb_search;
        private System.Windows.Forms.Label lbl_search;
        private CDividerCombox cb_search;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ContextMenuStrip m_RightGridMenu;
        private System.Windows.Forms.ToolStripMenuItem callToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private SearchTextBox stxt_search;
        private CustomDataGridView m_GridView;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripButton tsCall;
        private System.Windows.Forms.ToolStripButton tsModify;
        private System.Windows.Forms.ToolStripButton tsAddNew;
        private System.Windows.Forms.ToolStripButton tsDelete;
        private CToolStripEx m_MainMenu;
        #endregion
        #endregion
        #region Main
        /// <summary>
        /// The order matters here. The grid columns must exist before InitLanguage sets their
        /// headers, and the data table must exist before BindTable fills it. funcKey may be null,
        /// in which case the saved position is used unadjusted.
        /// </summary>
        public CSpeedDial(CFunctionKey funcKey)
        {
            // Cleared again in CSpeedDial_FormClosed.
            CDataBuffer.m_CommonData.IsSpeedDialUIOpened = true;
            InitializeComponent();
            InitializeGridColumns();

            InitLanguage();
            InitDataTable();

            BindTable();
            boIsClose = false;

            this.ShowInTaskbar = false;
            
            cb_search.SelectedIndex = 0;

            // CMain.UpdateSpeedDial is static, so CloseForm removes this handler; otherwise the
            // closed form would keep receiving updates.
            CMain.UpdateSpeedDial += new EventHandler(UpdateSpeedDial_Event);
            stxt_search.UpdateSearchGridViewMainMenu += new EventHandler(stxt_search_UpdateMainMenu);

            // A missing (DBNull) coordinate counts as 0. Both coordinates at -1 becomes (0, 0). If
            // only one of them is -1, for example (-1, 200), the saved position is skipped and the
            // designer location is kept.
            int locX = 0;
            int locY = 0;
            if (CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialXLocation"] != System.DBNull.Value)
            {
                locX = (int)CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialXLocation"];
            }

            if (CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialYLocation"] != System.DBNull.Value)
            {
                locY = (int)CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialYLocation"];
            }

            if ((locX == -1) && (locY == -1))
            {
                locY = locX = 0;
            }

            if ((locX != -1) && (locY != -1))
            {
                Point pt = new Point(locX, locY);
                // AdjustPositionForFunctionKey may shift pt according to the form size before the
                // location is applied.
                if (funcKey != null)
                {
                    funcKey.AdjustPositionForFunctionKey(ref pt, this.Size);
                }
                
                this.Location = pt;
            }

            #region Guest mode
            // In server mode only Call stays visible. Add, Modify and Delete are hidden in both
            // the toolbar and the right-click menu.
            if (CDataBuffer.boIsServerMode)
            {
                // disable toolstrip
                tsAddNew.Visible = false;
                tsDelete.Visible = false;
                tsModify.Visible = false;

                // disable right click menu
                deleteToolStripMenuItem.Visible = false;
                addNewToolStripMenuItem.Visible = false;
                modifyToolStripMenuItem.Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// Columns.Add with only a name creates string columns. Their names must match the grid's
        /// DataPropertyName values and the keys used in BindTable and GridView_Sorted.
        /// </summary>
        private void InitDataTable()
        {
            if (dtblSpeedDial == null)
            {
                dtblSpeedDial = new DataTable();
                dtblSpeedDial.Columns.Add("SpeedDial");
                dtblSpeedDial.Columns.Add("SDName");
                dtblSpeedDial.Columns.Add("Phone_No");
            }
        }

        /// <summary>
        /// Linear search comparing the formatted SpeedDial text. Because the codes are zero-padded,
        /// "5" does not match "005". Returns the first matching row, or null when none matches.
        /// </summary>
        private DataRow FindSelectedRow(string strMatch)
        {
            for (int i = 0; i < dtblSpeedDial.Rows.Count; i++)
            {
                string v = dtblSpeedDial.Rows[i]["SpeedDial"].ToString();
                if (v == strMatch)
                {
                    return dtblSpeedDial.Rows[i];
                }
            }

            return null;
        }
        #endregion
        #region Init language
        public override void InitLanguage()
        {
            // The base class runs first, and then this form's captions are replaced with texts
            // from the current language.
            base.InitLanguage();
            this.Text = CConstant.GetInstance.FM_SPEEDDIAL;
            lbl_search.Text = CConstant.GetInstance.LB_SEARCHIN;
            gb_search.Text = CConstant.GetInstance.LB_SEARCH;

            string[] strlabel1 = {  CConstant.GetInstance.SD_CALL, 
                                   CConstant.GetInstance.SD_MODIFY, 
                                   CConstant.GetInstance.SD_ADDNEW, 
                                   CConstant.GetInstance.MBX_DELETE,
                                   
                                   CConstant.GetInstance.SD_NAME, 
                                   CConstant.GetInstance.SD_PHONENUMBER,
                                   CConstant.GetInstance.SD_SPEEDDIALNUMBER };
            strlabel = strlabel1;

            InitFm();

            // The guard skips the headers while the grid has no columns. Indexes 0 to 2 follow the
            // order InitializeGridColumns adds them in.
            if (m_GridView.Columns.Count > 0)
            {
                m_GridView.Columns[0].HeaderText = CConstant.GetInstance.SD_SPEEDDIALNUMBER;
                m_GridView.Columns[1].HeaderText = CConstant.GetInstance.SD_NAME;
                m_GridView.Columns[2].HeaderText = CConstant.GetInstance.SD_PHONENUMBER;
            }
        }

        /// <summary>
        /// Each menu must have no more items than strlabel has entries, or strlabel[i++] throws and
        /// the relabelling stops partway.
        /// </summary>
        private void InitFm()
        {
            int i = 0;
            // The label order, Call, Modify, Add New, Delete, must match the item order of both
            // menus; indexes 4 to 6 fill the search combo box.
            foreach (ToolStripItem target in m_MainMenu.Items)
            {
                target.Text = strlabel[i++];
            }
            i = 0;
            foreach (ToolStripItem target in m_RightGridMenu.Items)
            {
                target.Text = strlabel[i++];
            }

            #region Init combo box items.
            // The combo box is refilled with three entries, Name, Phone Number and Speed Dial
            // Number, and reset to the first one, which also triggers a re-filter.
            cb_search.Items.Clear();
            for (int t = 4; t < 7; t++)
            {
                cb_search.Items.Add(strlabel[t]);
            }
            cb_search.SelectedIndex = 0;
            #endregion
        }
        #endregion
        #region UI
        /// <summary>
        /// Each column's Name equals its DataPropertyName. This lets cells be read by name, for
        /// example Cells["SpeedDial"], and lets GridView_Sorted switch on Name.
        /// </summary>
        private void InitializeGridColumns()
        {
            DataGridViewTextBoxColumn target;
            for (int i = 0; i <= 2; i++)
            {
                target = new DataGridViewTextBoxColumn();
                target.ReadOnly = true;
                switch (i)
                {
                    case 0:
                        target.DataPropertyName = "SpeedDial";
                        target.Name = "SpeedDial";
                        target.HeaderText = GridColumnName.COL1;
                        target.DataPropertyName = "SpeedDial";
                        break;
                    case 1:
                        target.DataPropertyName = "SDName";
                        target.Name = "SDName";
                        target.HeaderText = GridColumnName.COL2;
                        target.DataPropertyName = "SDName";
                        break;
                    case 2:
                        target.DataPropertyName = "Phone_No";
                        target.Name = "Phone_No";
                        target.HeaderText = GridColumnName.COL3;
                        target.DataPropertyName = "Phone_No";
                        break;
                }
                m_GridView.Columns.Add(target);
            }
        }
        #endregion
        #region Method
        /// <summary>
        /// boflag controls only Call, Modify and Delete. Add New depends solely on the list size:
        /// 999 entries keeps it enabled, and 1000 or more disables it, whether or not a row is
        /// selected.
        /// </summary>
        private void IsButtonEnable(bool boflag)
        {
            tsCall.Enabled = boflag;
            tsDelete.Enabled = boflag;
            tsModify.Enabled = boflag;
            callToolStripMenuItem.Enabled = boflag;
            deleteToolStripMenuItem.Enabled = boflag;
            modifyToolStripMenuItem.Enabled = boflag;

            if (CDataBuffer.lstSystemSpeedDial.Count < 1000)
            {
                tsAddNew.Enabled = true;
                addNewToolStripMenuItem.Enabled = true;
            }
            else
            {
                tsAddNew.Enabled = false;
                addNewToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Bind data to speed dial table.
        /// </summary>
        public void BindTable()
        {
            // When lstSystemSpeedDial is null, the table and grid are left as they were. Any
            // exception is logged and swallowed.
            try
            {
                if (CDataBuffer.lstSystemSpeedDial != null)
                {
                    #region Bind data
                    // Rows.Add() appends an empty row, and iCnt is that row's index, so the fields
                    // are filled in place.
                    dtblSpeedDial.Rows.Clear();
                    int iCnt = 0;

                    foreach (CDataStructGetListMember.SystemSpeedDial target in CDataBuffer.lstSystemSpeedDial)
                    {
                        dtblSpeedDial.Rows.Add();
                        dtblSpeedDial.Rows[iCnt]["SDName"] = target.speedDialName;
                        dtblSpeedDial.Rows[iCnt]["Phone_No"] = target.registeredDigits;
                        // The serial number is zero-padded to three digits, so 7 becomes "007" and
                        // 42 becomes "042". The column is text, so this padding is what lets a
                        // string sort follow numeric order up to 999.
                        dtblSpeedDial.Rows[iCnt]["SpeedDial"] = String.Format("{0:000}", target.serialNumber);
                        iCnt++;
                    }
                    #endregion
                    // GridView_Sorted immediately rebinds the grid to dtblSpeedDial's sorted
                    // DefaultView and re-applies the search text.
                    m_GridView.DataSource = dtblSpeedDial.Copy();
                    //tab all columns sort the whole table and update search text box.
                    GridView_Sorted(null, new EventArgs());
                    // Selecting row 0 and making it current gives the action buttons a defined
                    // target. An empty grid disables them instead.
                    if (m_GridView.Rows.Count > 0)
                    {
                        m_GridView.Rows[0].Selected = true;
                        m_GridView.CurrentCell = m_GridView.Rows[0].Cells["SpeedDial"];
                        IsButtonEnable(true); //Enable buttons.
                    }
                    else
                    {
                        IsButtonEnable(false); //Disable buttons.
                    }

                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -BindTable]" + ex.ToString());
            }
        }

        #region Process
        /// <summary>
        /// The dialled string is the text from GetFeatureNum(6) followed by the selected
        /// three-digit code, for example that prefix plus "007". Subscribers receive it with a null
        /// sender, and the form closes after a call. With no selected row, nothing happens.
        /// </summary>
        private void GridTaskCall()
        {
            try
            {
                if (m_GridView.SelectedRows != null && m_GridView.SelectedRows.Count > 0)
                {
                    string sMakeCallNumber = CGlobalDialModifier.GetInstance().GetFeatureNum(6)
                        + m_GridView.SelectedRows[0].Cells["SpeedDial"].Value.ToString();

                    if (m_SDMakeCall != null)
                    {
                        m_SDMakeCall.Invoke(null, new EventArgs<string>(sMakeCallNumber));
                    }

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -GridTaskCall]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shared across instances because it wraps the static m_selectedRow. MainMenu_Click sets
        /// it just before Modify or Delete runs.
        /// </summary>
        private static int SelectedRow
        {
            get { return m_selectedRow; }
            set { m_selectedRow = value; }
        }

        /// <summary>
        /// Only the request is sent here. The cached list is changed later, when PBXRequestReturn
        /// or UpdateSpeedDial_Event applies the result. The method relies on SelectedRow having
        /// been set by MainMenu_Click.
        /// </summary>
        private void GridTaskDelete()
        {
            try
            {
                #region Process
                DialogResult Result = DialogResult.Cancel;
                
                m_speedDialName = m_GridView["SDName", SelectedRow].Value.ToString();
                
                Result = CMessageBox.GetInstances().showMsg(
                    CConstant.GetInstance.MBX_CONTACTDELETE1 + m_speedDialName + CConstant.GetInstance.MBX_CONTACTDELETE2,
                    CMessageBox.buttontype.YesNo, 
                    CConstant.GetInstance.CA_APPNAME, 
                    CMessageBox.iconType.Question);
                
                if (Result == DialogResult.Yes)
                {
                    // The zero-padded code is parsed back, so "007" becomes 7. It is stored in
                    // intAddNew so the completion step can find the entry to remove.
                    int intExt = int.Parse(m_GridView["SpeedDial", SelectedRow].Value.ToString());
                    intAddNew = intExt;
                    // Deleting is done by sending the code with an empty name and empty digits.
                    if (!CClientEngineClientIF.SetSystemSpeedDial(CDataBuffer.strExt, intExt, "", CDataStrucMain.CharacterType.SINGLE_BYTE, ""))
                    {
                        // With bIsReturn false, a later UpdateSpeedDial_Event only rebinds the
                        // grid and does not remove anything.
                        bIsReturn = false;
                        
                        CMessageBox.GetInstances().showMsg(
                            CConstant.GetInstance.MBX_SD_ILLEGALREQ, 
                            CMessageBox.buttontype.OK, 
                            CConstant.GetInstance.CA_APPNAME, 
                            CMessageBox.iconType.Error);
                    }
                    else
                    {
                        CClsSpeedDial.GetInstance().SetSpeedDialFlag(false);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -GridTaskDelete]" + ex.Message.ToString());
            }
        }
        #endregion

        //Using main menu's sender as flag.
        private void MainMenu_Click(object sender, EventArgs e)	
        {
            // Add New runs first and needs no selection. The other three actions need a selected
            // row and are matched by comparing sender with the toolbar button or the menu item.
            // Call is the only action allowed while CClsSpeedDial reports busy.
            try
            {
                #region Pre Processing.
                // IPTQSCNAKE-0001: Prevent users from being able to click other functions 
                // when the Speed Dial server is busy.
                if (sender != tsCall && CClsSpeedDial.GetInstance().m_IsBusy)
                {
                    MessageBoxPrompt(CConstant.GetInstance.MBX_SPEEDDIALSERVERBUSY, CMessageBox.iconType.Information);
                    return;
                }

                m_GridView.Focus();

                m_SpeedDialModify = false;
                #endregion

                #region Processing
                // After the Add dialog closes, control still reaches the selection check below,
                // but sender matches none of the branches there.
                if (sender == tsAddNew || sender == addNewToolStripMenuItem)
                {
                    #region Setup indexer
                    Coperation = SpeedDialSetup.AddNew;
                    m_speedDialID = -1;
                    #endregion

                    #region Processing
                    // The constructor arguments differ by path: (-1, -1, null) here, (0, -1, null)
                    // for Modify, and (-3, -2, code) when a failed change is retried.
                    SpeedDial_Modify newfrm = new SpeedDial_Modify(-1, -1, null);

                    
                    // OK marks the speed-dial request as outstanding, the same way a sent delete
                    // does. The dialog is disposed whatever its result.
                    if (newfrm.ShowDialog() == DialogResult.OK)
                    {
                        CClsSpeedDial.GetInstance().SetSpeedDialFlag(false);
                    }

                    if(newfrm != null)
                    {
                        newfrm.Dispose();
                        newfrm = null;
                    }
                    #endregion
                }
                if(m_GridView.SelectedRows.Count > 0)
                {
                    if (sender == tsModify || sender == modifyToolStripMenuItem)
                    {
                        #region Setup indexer
                        Coperation = SpeedDialSetup.Modify;
                        // The row index is captured before the dialog opens, because later code
                        // reads SelectedRow, not the current grid selection.
                        SelectedRow = m_GridView.SelectedRows[0].Index;
                        #endregion

                        #region Set up m_Temp data table
                        // The schema is assumed to contain a row 0. The three cells are copied so
                        // the dialog and SpeedDialListUpdate work from this snapshot.
                        m_Temp = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_speeddial, false);
                        m_Temp.Rows[0]["SDName"] = m_GridView["SDName", SelectedRow].Value;
                        m_Temp.Rows[0]["Phone_No"] = m_GridView["Phone_No", SelectedRow].Value;
                        m_Temp.Rows[0]["SpeedDial"] = m_GridView["SpeedDial", SelectedRow].Value;
                        #endregion

                        #region processing
                        SpeedDial_Modify frm = new SpeedDial_Modify(0, -1, null);
                        
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            CClsSpeedDial.GetInstance().SetSpeedDialFlag(false);
                        }

                        if(frm != null)
                        {
                            frm.Dispose();
                            frm = null;
                        }
                        #endregion
                    }
                    else if (sender == tsCall || sender == callToolStripMenuItem)
                    {
                        #region Setup indexer
                        // A call leaves the list unchanged, so no operation is left pending.
                        Coperation = SpeedDialSetup.None;
                        GridTaskCall();
                        #endregion
                    }
                    else if (sender == tsDelete || sender == deleteToolStripMenuItem)
                    {
                        #region Setup indexer
                        Coperation = SpeedDialSetup.Delete;
                        SelectedRow = m_GridView.SelectedRows[0].Index;
                        #endregion

                        GridTaskDelete();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -MainMenu_Click]" + ex.Message.ToString());
            }
        }
        #endregion
        #region Interface
        /// <summary>
        /// Completion callback for a modify or delete request, selected by m_SpeedDialModify. On
        /// success the cached list is patched first, because SetupSpeedDial's BindTable reads that
        /// list. Coperation ends as None, so if UpdateSpeedDial_Event then fires with bIsReturn
        /// true, it only rebinds.
        /// </summary>
        public void PBXRequestReturn(bool strComplete)
        {
            try
            {
                #region Pre Processing 
                bIsReturn = false;
                CClsSpeedDial.GetInstance().SetSpeedDialFlag(true);
                #endregion

                #region Processing
                if (m_SpeedDialModify)
                {
                    #region Modify 
                    if (strComplete)
                    {
                        SpeedDialListUpdate(Coperation);
                        SetupSpeedDial(Coperation);

                        Coperation = SpeedDialSetup.None;
                        m_SpeedDialModify = false;

                        bIsReturn = true;

                        // The Modify dialog is told the request finished, only on success.
                        SpeedDial_Modify.RequestComplete(strComplete);
                    }
                    else
                    {
                        MessageBoxPrompt(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.iconType.Error);
                        // On failure the dialog is reopened with the code of the entry, so the
                        // user can retry.
                        SpeedDial_Modify newfrm = new SpeedDial_Modify(-3, -2, m_speedDialID.ToString());
                        newfrm.ShowDialog();
                        if(newfrm != null)
                        {
                            newfrm.Dispose();
                            newfrm = null;
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Delete
                    // bIsReturn is set before the list is patched. The message uses the name
                    // captured in GridTaskDelete.
                    if (strComplete)
                    {
                        bIsReturn = true;

                        SpeedDialListUpdate(Coperation);
                        SetupSpeedDial(Coperation);						

                        Coperation = SpeedDialSetup.None;

                        MessageBoxPrompt(
                            m_speedDialName + CConstant.GetInstance.MBX_CONTACTDELETESUCCESS,
                            CMessageBox.iconType.Information);
                    }
                    else
                    {
                        MessageBoxPrompt(CConstant.GetInstance.MBX_SD_ILLEGALREQ, CMessageBox.iconType.Error);
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -PBXRequestReturn]" + ex.Message.ToString());
            }
        }
        #endregion
        #region Event Handler
        /// <summary>
        /// Negative indexes mean a header cell, so only a left double-click on a data cell places a
        /// call. Unlike the menu, this path skips the server-busy check.
        /// </summary>
        private void m_GridView_DoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                m_GridView.Rows[e.RowIndex].Selected = true;
                GridTaskCall();
            }
        }

        /// <summary>
        /// Entering any data row enables the row actions.
        /// </summary>
        private void GridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && m_GridView.SelectedRows != null)
                {
                    IsButtonEnable(true);
                }
                else if (m_GridView.SelectedRows == null)
                {
                    IsButtonEnable(false);
                }

            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -GridView_RowEnter]" + ex.Message.ToString());
            }
        }
        /// <summary>
        /// The combo box index maps to the search column, in the same order as strlabel indexes 4
        /// to 6: 0 is SDName, 1 is Phone_No and 2 is SpeedDial. Any other index, such as -1, leaves
        /// the search column unchanged.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string colName = null;
                int index = cb_search.SelectedIndex;
                CurrencyManager cm = (CurrencyManager)this.BindingContext[m_GridView.DataSource];

                switch (index)
                {
                    case 0:
                        colName = "SDName";
                        break;
                    case 1:
                        colName = "Phone_No";
                        break;
                    case 2:
                        colName = "SpeedDial";
                        break;
                    default:
                        break;
                }

                // stop syncing with grid.
                if (colName != null)
                {
                    cm.SuspendBinding();
                    stxt_search.ColumnName = colName;
                    cm.ResumeBinding();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -TextBox_TextChanged]" + ex.Message);
            }
        }

        /// <summary>
        /// Also called directly with a null sender from GridView_Sorted. Because the grid's
        /// DataSource is replaced on every sort, the target grid, column and text are set again
        /// before UpdateResult re-filters. The menu state is then refreshed from the selected row.
        /// </summary>
        private void SearchTextbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_GridView.DataSource != null)
                {
                    // need to re-filter when switch between columns
                    SearchTextBox refTextbox = stxt_search;
                    string colName = null;
                    int index = cb_search.SelectedIndex;
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[m_GridView.DataSource];
                    string strText; 

                    switch (index)
                    {
                        case 0:
                            colName = "SDName";
                            break;
                        case 1:
                            colName = "Phone_No";
                            break;
                        case 2:
                            colName = "SpeedDial";
                            break;
                        default:
                            break;
                    }

                    strText = stxt_search.Text;
                    if (colName != null)
                    {
                        // stop syncing with grid.
                        cm.SuspendBinding();
                        refTextbox.TargetGridView = m_GridView;
                        refTextbox.ColumnName = colName;
                        refTextbox.Text = strText;
                        refTextbox.UpdateResult();
                        cm.ResumeBinding();
                    }

                    UpdateMainMenu();

                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -SearchTextbox_SelectedIndexChanged]" + ex.Message);
            }
        }
        /// <summary>
        /// Handler for CMain.UpdateSpeedDial. When a completed result is marked by bIsReturn, the
        /// list is patched with the pending operation. Otherwise the grid is only rebound from the
        /// list as it stands.
        /// </summary>
        private void UpdateSpeedDial_Event(object sender, EventArgs e)
        { 
            try
            {
                if (bIsReturn)
                {
                    SpeedDialListUpdate(Coperation);
                    SetupSpeedDial(Coperation);

                    Coperation = SpeedDialSetup.None;
                    m_SpeedDialModify = false;
                }
                else
                {
                    SetupSpeedDial(SpeedDialSetup.None);
                }
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -UpdateSpeedDial_Event]" + ex.Message.ToString());
            }
        }
        /// <summary>
        /// BindTable runs first, so every branch starts from the list as it stands now. AddNew and
        /// Modify reselect the row whose code equals intAddNew. Delete selects the row above the
        /// old index. None, or Delete with no stored row, falls through to a second BindTable. Any
        /// active search is then re-applied.
        /// </summary>
        private void SetupSpeedDial(SpeedDialSetup SpeedDialOperation)
        {
            try
            {
                bool boIsUpdate = false;
                BindTable();

                switch (SpeedDialOperation)
                {
                    case SpeedDialSetup.AddNew:
                    case SpeedDialSetup.Modify:

                        #region replace add new
                        GridView_Sorted(null, new EventArgs());

                        for (int i = 0; i < m_GridView.Rows.Count; i++)
                        {
                            // Each code is parsed, so "012" becomes 12 and can be compared with
                            // intAddNew. The first match becomes the selected and current row.
                            int xxx = int.Parse(m_GridView["SpeedDial", i].Value.ToString());
                            if (intAddNew == xxx)
                            {
                                m_GridView.Rows[i].Selected = true;
                                m_GridView.CurrentCell = m_GridView[0, m_GridView.Rows[i].Index];
                                break;
                            }
                        }

                        boIsUpdate = true;
                        Coperation = SpeedDialSetup.None;
                        #endregion

                        break;
                    case SpeedDialSetup.Delete:
                        if (SelectedRow != -1)
                        {
                            //tab all columns sort the whole table and update search text box.
                            GridView_Sorted(null, new EventArgs());

                            // Example: deleting the entry at index 3 selects index 2 of the
                            // rebound grid. When index 0 was deleted, the first row that BindTable
                            // selected stays selected.
                            if (SelectedRow > 0)
                            {
                                m_GridView.Rows[SelectedRow - 1].Selected = true;
                                m_GridView.CurrentCell = m_GridView[0, m_GridView.Rows[SelectedRow - 1].Index];
                            }

                            boIsUpdate = true;
                            Coperation = SpeedDialSetup.None;
                        }
                        break;
                }
                // The buttons follow the list size here, not the selection.
                if (CDataBuffer.lstSystemSpeedDial.Count == 0)
                {
                    IsButtonEnable(false); //Disable buttons.
                }
                else
                {
                    IsButtonEnable(true); //Enable buttons.
                }

                if (!boIsUpdate)
                    BindTable();

                CurrencyManager cm = (CurrencyManager)this.BindingContext[m_GridView.DataSource];
                cm.SuspendBinding();
                if (stxt_search.Text != "")
                    stxt_search.UpdateResult();
                cm.ResumeBinding();

                // Subscribers receive a null number after every refresh, which they can tell apart
                // from a call request.
                if (m_SDMakeCall != null)
                {
                    m_SDMakeCall.Invoke(null, new EventArgs<string>(null));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -SetupSpeedDial]" + ex.Message.ToString());
            }
        }

        private void stxt_search_UpdateMainMenu(object sender, EventArgs e)
        {
            UpdateMainMenu();
        }

        /// <summary>
        /// A selected row whose Visible is false, which is how the search can leave it, disables
        /// the row actions the same as having no selection.
        /// </summary>
        private void UpdateMainMenu()
        {
            try
            {
                if (m_GridView.SelectedRows.Count > 0)
                {
                    DataGridViewRow target = m_GridView.SelectedRows[0];
                    IsButtonEnable(target.Visible);
                }
                else
                {
                    IsButtonEnable(false);
                }

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -UpdateMainMenu]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Pressing Up while the first row the search shows is selected, or pressing Escape, moves
        /// focus back to the search box.
        /// </summary>
        private void mGridView_keyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (m_GridView.FirstDisplayedCell != null)
                    {
                        if (m_GridView.Rows[stxt_search.FirstDisplayRow].Selected)
                        {
                            stxt_search.Focus();
                        }
                    }
                    break;
                case Keys.Escape:
                    #region Escape
                    if (m_GridView.Focused)
                        stxt_search.Focus();
                    #endregion
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Return moves focus into the grid and selects the first row the search displays, and
        /// marks the key as handled. Down does the same only when the caret is at the end of the
        /// text and FirstDisplayRow is 0 or more. Nothing happens while the grid is empty.
        /// </summary>
        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_GridView.Rows.Count > 0)
            {
                #region Key return
                if (e.KeyCode == Keys.Return)
                {
                    if (m_GridView.FirstDisplayedCell != null && stxt_search.DgvRow != null)
                    {
                        m_GridView.Focus();
                        m_GridView.ClearSelection(); //clear all then find again
                        m_GridView.Rows[stxt_search.FirstDisplayRow].Selected = true;
                    }
                    e.Handled = true;
                    return;
                }
                #endregion
                #region Key Down
                else if (e.KeyCode == Keys.Down)
                {
                    if (stxt_search.SelectionStart == stxt_search.Text.Length && stxt_search.FirstDisplayRow >= 0) //Cursor in last word
                    {
                        if (m_GridView.FirstDisplayedCell != null)
                        {
                            m_GridView.Focus();
                            m_GridView.ClearSelection(); //clear all then find again
                            m_GridView.Rows[stxt_search.FirstDisplayRow].Selected = true;
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// A right-click selects the row under the pointer, if there is one, and opens the context
        /// menu at the cursor even over empty grid space.
        /// </summary>
        private void m_GridView_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTest = m_GridView.HitTest(e.X, e.Y);

                if (hitTest.RowIndex > -1 && m_GridView.SelectedRows != null)
                {
                    IsButtonEnable(true);
                }
                else if (m_GridView.SelectedRows == null)
                {
                    IsButtonEnable(false);
                }

                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (hitTest.RowIndex > -1)
                    {
                        m_GridView.Rows[hitTest.RowIndex].Selected = true;
                    }
                    m_RightGridMenu.Show(System.Windows.Forms.Control.MousePosition);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial -mGridView_CellMouseClick]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Rebinds the grid to a sorted view of dtblSpeedDial. A user sort is remembered; a
        /// programmatic call with no sorted column restores the remembered one, or falls back to
        /// the first column ascending. The following keys break ties in the same direction, so two
        /// entries named "Bob" with codes 012 and 003 list as 003 then 012 when ascending.
        /// </summary>
        private void GridView_Sorted(object sender, EventArgs e)
        {
            try
            {
                DataGridViewColumn newColumn = m_GridView.SortedColumn;

                SortOrder newSortOrder = SortOrder.None;
                string strSortOrder = "ASC";

                #region To save/maintain the column and sortorder when user only sorts 1 column.
                if (newColumn != null)  //the grid reports a column sorted by the user
                {
                    m_SortColumn = newColumn;
                    newSortOrder = newColumn.HeaderCell.SortGlyphDirection;
                    m_SortOrder = newSortOrder;
                }
                else
                {
                    newColumn = m_SortColumn;   //restore previously stored column and sortorder (because of refreshing of table not as a result of user sorted column)
                    newSortOrder = m_SortOrder;
                }

                if (newColumn == null)
                {
                    newColumn = m_GridView.Columns[0]; //default to first col
                    newSortOrder = SortOrder.Ascending;
                }
                #endregion

                switch (newSortOrder)
                {
                    case SortOrder.Ascending:
                        strSortOrder = " ASC";
                        break;
                    case SortOrder.Descending:
                        strSortOrder = " DESC";
                        break;
                }

                DataView sortedView = dtblSpeedDial.DefaultView;

                switch (newColumn.Name)
                {
                    case "SDName":
                        sortedView.Sort = "SDName" + strSortOrder + ",SpeedDial" + strSortOrder;
                        break;
                    case "SpeedDial":
                        sortedView.Sort = "SpeedDial" + strSortOrder + ",SDName" + strSortOrder + ",Phone_No" + strSortOrder;
                        break;
                    case "Phone_No":
                        sortedView.Sort = "Phone_No" + strSortOrder + ",SpeedDial" + strSortOrder + ",SDName" + strSortOrder;
                        break;
                }

                // The grid is bound to the DefaultView of the shared table itself, not to a copy.
                m_GridView.DataSource = sortedView;

                // update searchtextbox result when there is search text.
                if (stxt_search.Text != "")
                    SearchTextbox_SelectedIndexChanged(null, new EventArgs());
                
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial - GridView_Sorted] " + ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// The position is written back to the same login-info columns the constructor reads.
        /// Disposing dtblSpeedDial and setting it to null makes InitDataTable build a new table for
        /// the next form.
        /// </summary>
        private void CloseForm(object sender, FormClosingEventArgs e)
        {
            try
            {
                CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialXLocation"] = this.Location.X;
                CDataBuffer.dtblLoginInfo.Rows[0]["SpeedDialYLocation"] = this.Location.Y;

                boIsClose = true;
                CMain.UpdateSpeedDial -= new System.EventHandler(UpdateSpeedDial_Event);

                if (m_Temp != null)
                {
                    m_Temp.Dispose();
                    m_Temp = null;
                }

                if (dtblSpeedDial != null)
                {
                    dtblSpeedDial.Dispose();
                    dtblSpeedDial = null;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CSpeedDial - CloseForm] " + ex.Message);
            }
        }
        #region Method
        /// <summary>
        /// Applies a confirmed change to CDataBuffer.lstSystemSpeedDial. AddNew and Modify read
        /// m_Temp, and Delete and Modify match entries on intAddNew. None, or an empty m_Temp,
        /// changes nothing.
        /// </summary>
        private void SpeedDialListUpdate(SpeedDialSetup SpeedDialOperation)
        {
            switch(SpeedDialOperation)
            {
                case SpeedDialSetup.AddNew:
                    if (m_Temp != null && m_Temp.Rows.Count > 0)
                    {
                        #region Add new
                        CDataStructGetListMember.SystemSpeedDial target = new CDataStructGetListMember.SystemSpeedDial();
                        target.registeredDigits = m_Temp.Rows[0]["Phone_No"].ToString();
                        // A code that fails to parse leaves serialNumber at 0. "007" parses to 7.
                        int.TryParse(m_Temp.Rows[0]["SpeedDial"].ToString(), out target.serialNumber);
                        target.speedDialName = m_Temp.Rows[0]["SDName"].ToString();
                        #endregion
                        CDataBuffer.lstSystemSpeedDial.Add(target);
                    }
                    break;

                case SpeedDialSetup.Delete:
                    #region Delete
                    foreach (CDataStructGetListMember.SystemSpeedDial target in CDataBuffer.lstSystemSpeedDial)
                    {
                        if (intAddNew.Equals(target.serialNumber))
                        {
                            // Only the first matching entry is removed. The break ends the foreach
                            // before the changed collection would be enumerated again.
                            CDataBuffer.lstSystemSpeedDial.Remove(target);
                            break;
                        }
                    }
                    #endregion
                    break;

                case SpeedDialSetup.Modify:
                    if (m_Temp != null && m_Temp.Rows.Count > 0)
                    {
                        #region Modify
                        foreach (CDataStructGetListMember.SystemSpeedDial target in CDataBuffer.lstSystemSpeedDial)
                        {
                            // The loop variable refers to the stored entry, so setting its fields
                            // updates the list in place. The serial number is kept.
                            if (intAddNew.Equals(target.serialNumber))
                            {
                                target.registeredDigits = m_Temp.Rows[0]["Phone_No"].ToString();
                                target.speedDialName = m_Temp.Rows[0]["SDName"].ToString();
                                break;
                            }
                        }
                        #endregion
                    }
                    break;
            }
        }

        /// <summary>
        /// In server mode a separate message box is owned by this form (unless the form is
        /// disposed), centred on it, and disposed afterwards. Otherwise the shared instance from
        /// GetInstances is used.
        /// </summary>
        private void MessageBoxPrompt(string strErr,CMessageBox.iconType ErrIcon)
        {
            if (CDataBuffer.boIsServerMode)
            {
                CMessageBox msg = new CMessageBox();

                if (!this.IsDisposed)
                {
                    msg.Owner = this;
                }

                msg.StartPosition = FormStartPosition.CenterParent;
                msg.showMsg(strErr,
                    CMessageBox.buttontype.OK,
                    CConstant.GetInstance.FM_SPEEDDIAL,
                    ErrIcon);

                if (msg != null)
                {
                    msg.Dispose();
                    msg = null;
                }
            }
            else
            {
                CMessageBox.GetInstances().showMsg(strErr
                    , CMessageBox.buttontype.OK
                    , CConstant.GetInstance.FM_SPEEDDIAL
                    , ErrIcon);
            }
        }

        /// <summary>
        /// Server mode only. true hides and closes an existing progress form. false reuses or
        /// creates one, shows it modally, and disposes it once ShowDialog returns.
        /// </summary>
        private void PromptProgressBar(bool bIsClose)
        {
            if (CDataBuffer.boIsServerMode)
            {
                if (bIsClose)
                {
                    if (m_progressbar != null)
                    {
                        m_progressbar.Hide();
                        m_progressbar.Close();
                        m_progressbar = null;
                    }
                }
                else
                {
                    if (m_progressbar != null && !m_progressbar.IsDisposed)
                    {
                        m_progressbar.InitFm(false);
                    }
                    else
                    {
                        m_progressbar = new UpdateProgress(false);
                    }
                    m_progressbar.ShowDialog();
                    m_progressbar.Dispose();
                    m_progressbar = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs after CloseForm. It clears the open flag set in the constructor and raises the
        /// collector event for the SpeedDial type.
        /// </summary>
        private void CSpeedDial_FormClosed(object sender, FormClosedEventArgs e)
        {
            CDataBuffer.m_CommonData.IsSpeedDialUIOpened = false;
            CDataBuffer.m_CommonData.TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType.SpeedDial);
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum size are equal, so the form cannot be resized. StartPosition Manual
        /// lets the constructor place it. The designer items of cb_search are replaced by InitFm.
        /// The menu item order Call, Modify, Add New, Delete must match strlabel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSpeedDial));
            this.panel1 = new System.Windows.Forms.Panel();
            this.gb_search = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.stxt_search = new SearchTextBox();
            this.m_GridView = new CustomDataGridView();
            this.cb_search = new CDividerCombox();
            this.lbl_search = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_RightGridMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.callToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tsCall = new System.Windows.Forms.ToolStripButton();
            this.tsModify = new System.Windows.Forms.ToolStripButton();
            this.tsAddNew = new System.Windows.Forms.ToolStripButton();
            this.tsDelete = new System.Windows.Forms.ToolStripButton();
            this.m_MainMenu = new CToolStripEx(this.components);
            this.panel1.SuspendLayout();
            this.gb_search.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).BeginInit();
            this.m_RightGridMenu.SuspendLayout();
            this.m_MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.gb_search);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 64);
            this.panel1.TabIndex = 2;
            // 
            // gb_search
            // 
            this.gb_search.Controls.Add(this.tableLayoutPanel1);
            this.gb_search.Location = new System.Drawing.Point(10, 5);
            this.gb_search.Name = "gb_search";
            this.gb_search.Size = new System.Drawing.Size(424, 52);
            this.gb_search.TabIndex = 2;
            this.gb_search.TabStop = false;
            this.gb_search.Text = "Search";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 199F));
            this.tableLayoutPanel1.Controls.Add(this.stxt_search, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_search, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbl_search, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(418, 33);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // stxt_search
            // 
            this.stxt_search.ColumnName = null;
            this.stxt_search.DgvRow = null;
            this.stxt_search.IgnoreCase = true;
            this.stxt_search.Location = new System.Drawing.Point(222, 3);
            this.stxt_search.MaxLength = 32;
            this.stxt_search.MaxResult = 0;
            this.stxt_search.Name = "stxt_search";
            this.stxt_search.SearchResultCount = 0;
            this.stxt_search.Size = new System.Drawing.Size(128, 20);
            this.stxt_search.TabIndex = 3;
            this.stxt_search.TargetGridView = this.m_GridView;
            this.stxt_search.TimeDelay = 250;
            this.stxt_search.TrimKeyword = true;
            this.stxt_search.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            this.stxt_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
            // 
            // m_GridView
            // 
            this.m_GridView.AllowUserToAddRows = false;
            this.m_GridView.AllowUserToDeleteRows = false;
            this.m_GridView.AllowUserToResizeColumns = false;
            this.m_GridView.AllowUserToResizeRows = false;
            this.m_GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.m_GridView.BackgroundColor = System.Drawing.Color.White;
            this.m_GridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_GridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.m_GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_GridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridView.GridColor = System.Drawing.Color.White;
            this.m_GridView.Location = new System.Drawing.Point(10, 124);
            this.m_GridView.MultiSelect = false;
            this.m_GridView.Name = "m_GridView";
            this.m_GridView.RowHeadersVisible = false;
            this.m_GridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_GridView.Size = new System.Drawing.Size(426, 466);
            this.m_GridView.StandardTab = true;
            this.m_GridView.TabIndex = 6;
            this.m_GridView.Sorted += new System.EventHandler(this.GridView_Sorted);
            this.m_GridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridView_RowEnter);
            this.m_GridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_GridView_MouseClick);
            this.m_GridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.m_GridView_DoubleClick);
            this.m_GridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mGridView_keyDown);
            // 
            // cb_search
            // 
            this.cb_search.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cb_search.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_search.FormattingEnabled = true;
            this.cb_search.Items.AddRange(new object[] {
            "Name",
            "Phone Number",
            "Speed Dial No."});
            this.cb_search.LineWidth = 1;
            this.cb_search.Location = new System.Drawing.Point(62, 3);
            this.cb_search.Name = "cb_search";
            this.cb_search.Size = new System.Drawing.Size(154, 21);
            this.cb_search.TabIndex = 0;
            this.cb_search.SelectedIndexChanged += new System.EventHandler(this.SearchTextbox_SelectedIndexChanged);
            // 
            // lbl_search
            // 
            this.lbl_search.AutoSize = true;
            this.lbl_search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_search.Location = new System.Drawing.Point(3, 0);
            this.lbl_search.Name = "lbl_search";
            this.lbl_search.Size = new System.Drawing.Size(53, 33);
            this.lbl_search.TabIndex = 2;
            this.lbl_search.Text = "Search In";
            this.lbl_search.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 590);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(446, 11);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(436, 124);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(10, 466);
            this.panel3.TabIndex = 4;
            // 
            // m_RightGridMenu
            // 
            this.m_RightGridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.callToolStripMenuItem,
            this.modifyToolStripMenuItem,
            this.addNewToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.m_RightGridMenu.Name = "m_GridMenu";
            this.m_RightGridMenu.Size = new System.Drawing.Size(118, 92);
            // 
            // callToolStripMenuItem
            // 
            this.callToolStripMenuItem.Name = "callToolStripMenuItem";
            this.callToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.callToolStripMenuItem.Text = "Call";
            this.callToolStripMenuItem.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // modifyToolStripMenuItem
            // 
            this.modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            this.modifyToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.modifyToolStripMenuItem.Text = "Modify";
            this.modifyToolStripMenuItem.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // addNewToolStripMenuItem
            // 
            this.addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
            this.addNewToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.addNewToolStripMenuItem.Text = "Add New";
            this.addNewToolStripMenuItem.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 124);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(10, 466);
            this.panel4.TabIndex = 5;
            // 
            // tsCall
            // 
            this.tsCall.AutoToolTip = false;
            this.tsCall.Image = global::CA.Properties.Resources.Img_Speed_call;
            this.tsCall.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsCall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCall.Name = "tsCall";
            this.tsCall.Size = new System.Drawing.Size(36, 57);
            this.tsCall.Text = "Call";
            this.tsCall.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsCall.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsCall.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // tsModify
            // 
            this.tsModify.AutoToolTip = false;
            this.tsModify.Image = global::CA.Properties.Resources.Img_Speed_Modify;
            this.tsModify.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsModify.Name = "tsModify";
            this.tsModify.Size = new System.Drawing.Size(43, 57);
            this.tsModify.Text = "Modify";
            this.tsModify.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsModify.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // tsAddNew
            // 
            this.tsAddNew.AutoToolTip = false;
            this.tsAddNew.Image = global::CA.Properties.Resources.Img_Speed_AddNew;
            this.tsAddNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAddNew.Name = "tsAddNew";
            this.tsAddNew.Size = new System.Drawing.Size(54, 57);
            this.tsAddNew.Text = "Add New";
            this.tsAddNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsAddNew.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // tsDelete
            // 
            this.tsDelete.AutoToolTip = false;
            this.tsDelete.Image = global::CA.Properties.Resources.Img_Speed_delete;
            this.tsDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(42, 57);
            this.tsDelete.Text = "Delete";
            this.tsDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsDelete.Click += new System.EventHandler(this.MainMenu_Click);
            // 
            // m_MainMenu
            // 
            this.m_MainMenu.AutoSize = false;
            this.m_MainMenu.BackColor = System.Drawing.Color.Transparent;
            this.m_MainMenu.ClickThrough = true;
            this.m_MainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCall,
            this.tsModify,
            this.tsAddNew,
            this.tsDelete});
            this.m_MainMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_MainMenu.Location = new System.Drawing.Point(0, 0);
            this.m_MainMenu.Name = "m_MainMenu";
            this.m_MainMenu.Size = new System.Drawing.Size(446, 60);
            this.m_MainMenu.TabIndex = 1;
            this.m_MainMenu.Text = "toolStrip1";
            // 
            // CSpeedDial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CA.Properties.Resources.img_442x604;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(446, 601);
            this.Controls.Add(this.m_GridView);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_MainMenu);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(452, 633);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(452, 633);
            this.Name = "CSpeedDial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CSpeedDial1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CSpeedDial_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CloseForm);
            this.panel1.ResumeLayout(false);
            this.gb_search.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).EndInit();
            this.m_RightGridMenu.ResumeLayout(false);
            this.m_MainMenu.ResumeLayout(false);
            this.m_MainMenu.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
