/*
 * Shows the contact groups from the shared CustomizeGroupCtrl singleton in a grid and lets the
 * user add, rename, delete and reorder them. The constructor has the singleton load its table for
 * the given mode and binds the grid to that table. DataSourceChanged then sets up the columns and
 * sorts by Sequence, and CellFormatting shows translated names for the two built-in groups. Each
 * button goes through btn_Click to a GridTask method, which asks the singleton to do the change
 * and sets m_dlgResult to OK when it succeeds. On closing, that flag decides whether
 * UpdateContactGroup is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Components.CForm;
using Components.CDialog;
using CA.Contact_List;
using LoggerIF;
using CA.Main;

namespace CA.Contact
{
    public class CContactListGroup : CABaseForm
    {
        #region Members
        /// <summary>
        /// Holds the add/edit name dialog only while a GridTask method is running. Each task
        /// disposes it and sets it to null afterwards, so the next task always builds a new one
        /// with the right initial name: null for New, the shown name for Edit.
        /// </summary>
        private CContact_List_AddNew _contactListAddNew;
        /// <summary>
        /// Starts as Cancel and becomes OK only after a singleton add, edit, delete or move call
        /// returns true. FormClosing reads it, and so can the caller after the form closes.
        /// </summary>
        public DialogResult m_dlgResult = DialogResult.Cancel;
        /// <summary>
        /// Read by InitLanguage, DataSourceChanged, CellFormatting and GridTask_Delete. It must be
        /// set before the grid is bound, because binding raises DataSourceChanged.
        /// </summary>
        private Mode currMode = Mode.ContactListGroup;
        #endregion

        #region Constructor
        public CContactListGroup(Mode mode)
        {
            InitializeComponent();
            currMode = mode;
            // Must run before InitLanguage, which takes the form title from the singleton, and
            // before dtblGroup is bound on the next lines.
            CustomizeGroupCtrl.m_singleton.SetDataTable(mode);
            InitLanguage();
            this.ShowInTaskbar = false;
            dgv_ContactList.DataSource = CustomizeGroupCtrl.m_singleton.dtblGroup;
            // ContactListGroup mode uses a shorter window (406x330, grid 291x230). Every other
            // mode uses 406x495 with the 291x393 grid size from the designer.
            if (mode == Mode.ContactListGroup)
            {
                this.Size = new Size(406, 330);
                dgv_ContactList.Size = new Size(291, 230);
            }
            else
            {
                this.Size = new Size(406, 495);
                dgv_ContactList.Size = new Size(291, 393);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Called from the constructor before the grid is bound. In that call the row loop sees no
        /// rows, and the default names are shown translated by dgvContactList_CellFormatting.
        /// </summary>
        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CustomizeGroupCtrl.m_singleton.Text;
            btn_new.Text = CConstant.GetInstance.LBL_NEW;
            btn_Edit.Text = CConstant.GetInstance.FLD_EDIT;
            btn_Close.Text = CConstant.GetInstance.MBX_CLOSE;
            btn_Delete.Text = CConstant.GetInstance.MBX_DELETE;
            btn_MoveUp.Text = CConstant.GetInstance.FLD_MOVEUP;
            btn_MoveDown.Text = CConstant.GetInstance.LBL_MOVEDOWN;
            // Only the built-in rows are renamed: ID 1 still holding the Business default name, or
            // ID 2 still holding the Private default. A built-in group the user has renamed keeps
            // its own name.
            if (currMode == Mode.ContactListGroup)
            {                
                for (int i = 0; i < dgv_ContactList.Rows.Count; i++)
                {
                    if ((int)dgv_ContactList["ID", i].Value == 1 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Business))
                    {
                        dgv_ContactList["Group_Name", i].Value = CConstant.GetInstance.CB_BUSINESS;                      
                    }
                    else if ((int)dgv_ContactList["ID", i].Value == 2 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Private))
                    {
                        dgv_ContactList["Group_Name", i].Value = CConstant.GetInstance.CB_PRIVATE;                        
                    }
                }
            }
            gb_ContactListGroup.Text = CConstant.GetInstance.GB_CONTACTLISTGROUP;
        }

        /// <summary>
        /// Runs when the constructor assigns dtblGroup. It assumes the source is a DataTable that
        /// has Group_Name, Sequence and ID columns.
        /// </summary>
        private void dgvContactList_DataSourceChanged(object sender, EventArgs e)
        {
            dgv_ContactList.Columns["Group_Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgv_ContactList.Columns["Group_Name"].SortMode = DataGridViewColumnSortMode.NotSortable;
            ((DataTable)dgv_ContactList.DataSource).DefaultView.Sort = "Sequence ASC ";
            dgv_ContactList.Columns["Sequence"].Visible = false;
            dgv_ContactList.Columns["ID"].Visible = false;
            // Only some of the tables loaded by SetDataTable have this column, so it is checked
            // before it is hidden.
            if (dgv_ContactList.Columns.Contains("ContactListGroup"))
            {
                dgv_ContactList.Columns["ContactListGroup"].Visible = false;
            }
            if (dgv_ContactList.Rows.Count > 0)
            {
                dgv_ContactList.CurrentCell = dgv_ContactList.Rows[0].Cells["Group_Name"];
            }

            // The row loop in InitLanguage runs before binding and sees no rows. Repainting the
            // built-in cells here makes CellFormatting show their translated names.
            if (currMode == Mode.ContactListGroup)
            {                
                for (int i = 0; i < dgv_ContactList.Rows.Count; i++)
                {
                    if ((int)dgv_ContactList["ID", i].Value == 1 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Business))
                    {
                        dgv_ContactList.InvalidateCell(dgv_ContactList["Group_Name", i]);
                    }
                    else if ((int)dgv_ContactList["ID", i].Value == 2 && dgv_ContactList["Group_Name", i].Value.ToString().Equals(CEnum.Contact_Group.Private))
                    {
                        dgv_ContactList.InvalidateCell(dgv_ContactList["Group_Name", i]);
                    }
                }
            }
        }

        /// <summary>
        /// Changes only the displayed text. The bound value keeps the stored default name, so the
        /// checks against CEnum.Contact_Group still match later. The early return skips header
        /// cells (RowIndex -1), null values, other columns and other modes.
        /// </summary>
        private void dgvContactList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (currMode != Mode.ContactListGroup || e.RowIndex < 0 || e.Value == null || dgv_ContactList.Columns[e.ColumnIndex].Name != "Group_Name")
                return;
            if ((int)dgv_ContactList["ID", e.RowIndex].Value == 1 && e.Value.ToString().Equals(CEnum.Contact_Group.Business))
            {
                e.Value = CConstant.GetInstance.CB_BUSINESS;
                // Setting FormattingApplied tells the grid the value is final, so it does no
                // further formatting on it.
                e.FormattingApplied = true;
            }
            else if ((int)dgv_ContactList["ID", e.RowIndex].Value == 2 && e.Value.ToString().Equals(CEnum.Contact_Group.Private))
            {
                e.Value = CConstant.GetInstance.CB_PRIVATE;
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// One handler for all six buttons, chosen by comparing sender.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (sender == btn_new)
            {
                // Example: with Limit 10 and 10 rows already in dtblGroup, New shows MessageText
                // and returns without opening the name dialog.
                if (CustomizeGroupCtrl.m_singleton.dtblGroup.Rows.Count >= CustomizeGroupCtrl.m_singleton.Limit)
                {
                    CMessageBox.GetInstances().showMsg(CustomizeGroupCtrl.m_singleton.MessageText, CMessageBox.buttontype.OK, CustomizeGroupCtrl.m_singleton.Text);
                    return;
                }
                GridTask_New();
                if (dgv_ContactList.Rows.Count > 0)
                {
                    // Puts the current cell on the last grid row after the add.
                    dgv_ContactList.CurrentCell = dgv_ContactList.Rows[dgv_ContactList.Rows.Count - 1].Cells["Group_Name"];
                }
            }
            else
            {
                if (sender == btn_Edit)
                {
                    GridTask_Edit();
                }
                else if (sender == btn_Delete)
                {
                    GridTask_Delete();
                }
                else if (sender == btn_MoveDown)
                {
                    GridTask_MoveDown();
                }
                else if (sender == btn_MoveUp)
                {
                    GridTask_MoveUp();
                }
                else if (sender == btn_Close)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Any exception is written to CErrorLog and not rethrown, so a failed add leaves
        /// m_dlgResult as it was.
        /// </summary>
        private void GridTask_New()
        {
            try
            {
                if (_contactListAddNew == null || _contactListAddNew.IsDisposed)
                    _contactListAddNew = new CContact_List_AddNew(null);

                _contactListAddNew.ShowDialog(this);
                if (_contactListAddNew.DialogResult == DialogResult.OK && CustomizeGroupCtrl.m_singleton.AddNewContactGroup(_contactListAddNew.strGroupName))
                {
                    m_dlgResult = DialogResult.OK;
                }
                _contactListAddNew.Dispose();
                _contactListAddNew = null;
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CContactListGroup - GridTask_New]" + e.Message);
            }
        }

        /// <summary>
        /// The grid allows one full-row selection only, so SelectedRows[0] is the single selected
        /// group. With nothing selected the method does nothing.
        /// </summary>
        private void GridTask_Edit()
        {
            string name = null;
            int contact_group_id = -1;
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    // FormattedValue is used so the dialog opens with the name as shown,
                    // translated for built-in groups, rather than the stored default name.
                    name = (string)dgv_ContactList.SelectedRows[0].Cells["Group_Name"].FormattedValue;
                    contact_group_id = (int)dgv_ContactList.SelectedRows[0].Cells["ID"].Value;
                    
                    if (_contactListAddNew == null || _contactListAddNew.IsDisposed)
                    {                        
                        _contactListAddNew = new CContact_List_AddNew(name);
                    }
                    _contactListAddNew.ShowDialog(this);
                    // The row ID, not the row index, identifies the group for the singleton,
                    // because indexes follow the Sequence sort.
                    if (_contactListAddNew.DialogResult == DialogResult.OK && CustomizeGroupCtrl.m_singleton.EditContactGroup(_contactListAddNew.strGroupName, contact_group_id))
                    {
                        m_dlgResult = DialogResult.OK;
                    }
                    _contactListAddNew.Dispose();
                    _contactListAddNew = null;                    
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CContactListGroup - GridTask_Edit] " + e.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation with a yes/no box before deleting.
        /// </summary>
        private void GridTask_Delete()
        {            
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    // In ContactListGroup mode, the first row in Sequence order cannot be deleted.
                    // In other modes any row can be.
                    if (dgv_ContactList.SelectedRows[0].Index == 0 && currMode == Mode.ContactListGroup)
                    {
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CANNOTDELETETOPLIST, CMessageBox.buttontype.OK, CustomizeGroupCtrl.m_singleton.Text);
                        return;
                    }
                     DialogResult imgDlgRes = CMessageBox.GetInstances().showMsg(CustomizeGroupCtrl.m_singleton.ConfirmationText, CMessageBox.buttontype.YESNO, CustomizeGroupCtrl.m_singleton.Text);
                     if (imgDlgRes == DialogResult.Yes)
                     {
                         // The index is read before the delete so the selection can stay at the
                         // same position. Example with 3 rows: deleting index 1 selects the row
                         // that moves up into index 1. Deleting index 2 leaves 2 rows, so 2 > 2
                         // fails and row 0 is selected.
                         int intNextIndex = dgv_ContactList.SelectedRows[0].Index;
                         int id = (int)dgv_ContactList.SelectedRows[0].Cells["ID"].Value;
                         if (CustomizeGroupCtrl.m_singleton.DeleteContactGroup(id))
                         {
                             m_dlgResult = DialogResult.OK;
                             if (dgv_ContactList.Rows.Count > intNextIndex)
                             {
                                 dgv_ContactList.CurrentCell = dgv_ContactList.Rows[intNextIndex].Cells["Group_Name"];
                             }
                             else if (dgv_ContactList.Rows.Count > 0)
                             {
                                 dgv_ContactList.CurrentCell = dgv_ContactList.Rows[0].Cells["Group_Name"];
                                 dgv_ContactList.CurrentCell.Selected = true;
                             }
                         }
                     }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CContactListGroup - GridTask_Delete] " + e.Message);
            }
        }

        /// <summary>
        /// Sends the IDs of the selected row and the row below it to the singleton, which does the
        /// reorder. Example: with row 1 of 4 selected, the IDs of rows 1 and 2 are sent. It returns
        /// early on the last row and never moves the selection itself.
        /// </summary>
        private void GridTask_MoveDown()
        {
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    int selectedRowIndex = dgv_ContactList.Rows.IndexOf(dgv_ContactList.SelectedRows[0]);
                    if (selectedRowIndex == dgv_ContactList.Rows.Count - 1)
                        return;
                    int cur_contact_group_id = (int)dgv_ContactList.Rows[selectedRowIndex].Cells["ID"].Value;
                    int down_contact_group_id = (int)dgv_ContactList.Rows[selectedRowIndex + 1].Cells["ID"].Value;
                    if (CustomizeGroupCtrl.m_singleton.MoveDownContactGroup(cur_contact_group_id, down_contact_group_id))
                    {
                        m_dlgResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CContactListGroup - GridTask_MoveDown] " + e.Message);
            }

        }

        /// <summary>
        /// Same as GridTask_MoveDown but with the row above. It returns at row 0, where no row
        /// above exists.
        /// </summary>
        private void GridTask_MoveUp()
        {
            try
            {
                if (dgv_ContactList.SelectedRows.Count > 0)
                {
                    int selectedRowIndex = dgv_ContactList.Rows.IndexOf(dgv_ContactList.SelectedRows[0]);
                    if (selectedRowIndex == 0)
                        return;
                    int cur_contact_group_id = (int)dgv_ContactList.Rows[selectedRowIndex].Cells["ID"].Value;
                    int up_contact_group_id = (int)dgv_ContactList.Rows[selectedRowIndex - 1].Cells["ID"].Value;
                    if (CustomizeGroupCtrl.m_singleton.MoveUpContactGroup(cur_contact_group_id, up_contact_group_id))
                    {
                        m_dlgResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CContactListGroup - GridTask_MoveUp] " + e.Message);
            }
        }

        /// <summary>
        /// UpdateContactGroup runs only if at least one change succeeded during this session. The
        /// form disposes itself here unless the close comes from an application exit.
        /// </summary>
        private void CContactList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_dlgResult == DialogResult.OK)
            {
                CustomizeGroupCtrl.m_singleton.UpdateContactGroup();
            }
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                this.Dispose();
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblLayout_Outer;
        private System.Windows.Forms.GroupBox gb_ContactListGroup;
        private System.Windows.Forms.TableLayoutPanel tblayout_Inner;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.DataGridView dgv_ContactList;
        private System.Windows.Forms.Button btn_new;
        private System.Windows.Forms.Button btn_Edit;
        private System.Windows.Forms.Button btn_Delete;
        private System.Windows.Forms.Button btn_MoveUp;
        private System.Windows.Forms.Button btn_MoveDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

        /// <summary>
        /// Disposes the designer component container, then the base form.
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
        /// Builds the layout and wires the events: DataSourceChanged and CellFormatting on the
        /// grid, all six button Clicks to btn_Click, and FormClosing on the form. The grid is
        /// read-only with single full-row selection and no add/delete rows, so changes come only
        /// through the buttons and SelectedRows holds at most one row.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblLayout_Outer = new System.Windows.Forms.TableLayoutPanel();
            this.gb_ContactListGroup = new System.Windows.Forms.GroupBox();
            this.tblayout_Inner = new System.Windows.Forms.TableLayoutPanel();
            this.dgv_ContactList = new System.Windows.Forms.DataGridView();
            this.btn_new = new System.Windows.Forms.Button();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.btn_Delete = new System.Windows.Forms.Button();
            this.btn_MoveUp = new System.Windows.Forms.Button();
            this.btn_MoveDown = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tblLayout_Outer.SuspendLayout();
            this.gb_ContactListGroup.SuspendLayout();
            this.tblayout_Inner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ContactList)).BeginInit();
            this.SuspendLayout();
            // 
            // tblLayout_Outer
            // 
            this.tblLayout_Outer.BackColor = System.Drawing.Color.Gainsboro;
            this.tblLayout_Outer.ColumnCount = 4;
            this.tblLayout_Outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayout_Outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayout_Outer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayout_Outer.Controls.Add(this.gb_ContactListGroup, 1, 1);
            this.tblLayout_Outer.Controls.Add(this.btn_Close, 2, 2);
            this.tblLayout_Outer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout_Outer.Location = new System.Drawing.Point(0, 0);
            this.tblLayout_Outer.Name = "tblLayout_Outer";
            this.tblLayout_Outer.RowCount = 4;
            this.tblLayout_Outer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayout_Outer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout_Outer.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblLayout_Outer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblLayout_Outer.Size = new System.Drawing.Size(400, 463);
            this.tblLayout_Outer.TabIndex = 0;
            // 
            // gb_ContactListGroup
            // 
            this.tblLayout_Outer.SetColumnSpan(this.gb_ContactListGroup, 2);
            this.gb_ContactListGroup.Controls.Add(this.tblayout_Inner);
            this.gb_ContactListGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ContactListGroup.Location = new System.Drawing.Point(8, 8);
            this.gb_ContactListGroup.Name = "gb_ContactListGroup";
            this.gb_ContactListGroup.Size = new System.Drawing.Size(384, 418);
            this.gb_ContactListGroup.TabIndex = 0;
            this.gb_ContactListGroup.TabStop = false;
            this.gb_ContactListGroup.Text = "Contact List Groups:";
            // 
            // tblayout_Inner
            // 
            this.tblayout_Inner.ColumnCount = 2;
            this.tblayout_Inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblayout_Inner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblayout_Inner.Controls.Add(this.dgv_ContactList, 0, 0);
            this.tblayout_Inner.Controls.Add(this.btn_new, 1, 0);
            this.tblayout_Inner.Controls.Add(this.btn_Edit, 1, 1);
            this.tblayout_Inner.Controls.Add(this.btn_Delete, 1, 2);
            this.tblayout_Inner.Controls.Add(this.btn_MoveUp, 1, 3);
            this.tblayout_Inner.Controls.Add(this.btn_MoveDown, 1, 4);
            this.tblayout_Inner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblayout_Inner.Location = new System.Drawing.Point(3, 16);
            this.tblayout_Inner.Name = "tblayout_Inner";
            this.tblayout_Inner.RowCount = 6;
            this.tblayout_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblayout_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblayout_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblayout_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblayout_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblayout_Inner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblayout_Inner.Size = new System.Drawing.Size(378, 399);
            this.tblayout_Inner.TabIndex = 0;
            // 
            // dgv_ContactList
            // 
            this.dgv_ContactList.AllowUserToAddRows = false;
            this.dgv_ContactList.AllowUserToDeleteRows = false;
            this.dgv_ContactList.AllowUserToOrderColumns = true;
            this.dgv_ContactList.AllowUserToResizeColumns = false;
            this.dgv_ContactList.AllowUserToResizeRows = false;
            this.dgv_ContactList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_ContactList.BackgroundColor = System.Drawing.Color.White;
            this.dgv_ContactList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ContactList.ColumnHeadersVisible = false;
            this.dgv_ContactList.GridColor = System.Drawing.Color.White;
            this.dgv_ContactList.Location = new System.Drawing.Point(3, 3);
            this.dgv_ContactList.MultiSelect = false;
            this.dgv_ContactList.Name = "dgv_ContactList";
            this.dgv_ContactList.ReadOnly = true;
            this.dgv_ContactList.RowHeadersVisible = false;
            this.tblayout_Inner.SetRowSpan(this.dgv_ContactList, 6);
            this.dgv_ContactList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ContactList.Size = new System.Drawing.Size(291, 393);
            this.dgv_ContactList.StandardTab = true;
            this.dgv_ContactList.TabIndex = 0;
            this.dgv_ContactList.DataSourceChanged += new System.EventHandler(this.dgvContactList_DataSourceChanged);
            this.dgv_ContactList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvContactList_CellFormatting);
            // 
            // btn_new
            // 
            this.btn_new.AutoSize = true;
            this.btn_new.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_new.Location = new System.Drawing.Point(300, 3);
            this.btn_new.Name = "btn_new";
            this.btn_new.Size = new System.Drawing.Size(75, 23);
            this.btn_new.TabIndex = 1;
            this.btn_new.Text = "New";
            this.btn_new.UseVisualStyleBackColor = true;
            this.btn_new.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.AutoSize = true;
            this.btn_Edit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Edit.Location = new System.Drawing.Point(300, 32);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(75, 23);
            this.btn_Edit.TabIndex = 2;
            this.btn_Edit.Text = "Edit";
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.AutoSize = true;
            this.btn_Delete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_Delete.Location = new System.Drawing.Point(300, 61);
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(75, 23);
            this.btn_Delete.TabIndex = 3;
            this.btn_Delete.Text = "Delete";
            this.btn_Delete.UseVisualStyleBackColor = true;
            this.btn_Delete.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_MoveUp
            // 
            this.btn_MoveUp.AutoSize = true;
            this.btn_MoveUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_MoveUp.Location = new System.Drawing.Point(300, 90);
            this.btn_MoveUp.Name = "btn_MoveUp";
            this.btn_MoveUp.Size = new System.Drawing.Size(75, 23);
            this.btn_MoveUp.TabIndex = 4;
            this.btn_MoveUp.Text = "Move Up";
            this.btn_MoveUp.UseVisualStyleBackColor = true;
            this.btn_MoveUp.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_MoveDown
            // 
            this.btn_MoveDown.AutoSize = true;
            this.btn_MoveDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.btn_MoveDown.Location = new System.Drawing.Point(300, 119);
            this.btn_MoveDown.Name = "btn_MoveDown";
            this.btn_MoveDown.Size = new System.Drawing.Size(75, 23);
            this.btn_MoveDown.TabIndex = 5;
            this.btn_MoveDown.Text = "Move Down";
            this.btn_MoveDown.UseVisualStyleBackColor = true;
            this.btn_MoveDown.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.AutoSize = true;
            this.btn_Close.Location = new System.Drawing.Point(317, 432);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ContactGroupName";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Sequence";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // CContactListGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 463);
            this.Controls.Add(this.tblLayout_Outer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CContactListGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CContactListGroup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CContactList_FormClosing);
            this.tblLayout_Outer.ResumeLayout(false);
            this.tblLayout_Outer.PerformLayout();
            this.gb_ContactListGroup.ResumeLayout(false);
            this.tblayout_Inner.ResumeLayout(false);
            this.tblayout_Inner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ContactList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
