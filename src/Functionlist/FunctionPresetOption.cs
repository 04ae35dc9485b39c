/*
 * Loads the first row of CDataBuffer.dtblOption into the controls. On OK it writes them back to
 * that row, passes the table to CWrapManager.Option and then has AbsentMessageIcon save the icon
 * grid and the do-not-disturb picture. Both function lists are filled from the undeleted rows of
 * CDataBuffer.dtblFunctionList in the same order as m_Sequences, so a list index maps straight to
 * a Sequence and back. The 4 by 5 icon grid and the picture box are drawn and edited only through
 * AbsentMessageIcon. Cancel writes nothing to the option row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CA.DataBase;
using CA.Main;
using Components.CDialog;

namespace CA.Functionlist
{
    /// <summary>
    /// Absent message options: the automatic absent message when the PC is idle (Auto_Idle, 0 =
    /// on, after Auto_Idle_Minute:Auto_Idle_Second), the function executed when CA starts
    /// (Clear_On_Start) and when it closes (Assign_On_Close), both 0 = on, and the images of the
    /// absent message icons 1 to 20 and of the do-not-disturb icon. OK writes the option row and
    /// the icons to the database.
    /// </summary>
    internal class FunctionPresetOption : CLargeDialog
    {
        /// <summary>
        /// Image file of the do-not-disturb icon while the dialog is open, saved on OK.
        /// </summary>
        public static string fwdDndImagePath = null;

        /// <summary>
        /// Four columns by five rows gives twenty cells, one for each absent message icon 1 to 20.
        /// </summary>
        private const int ICON_COLUMNS = 4;
        private const int ICON_ROWS = 5;

        private CheckBox m_chkAutoIdle;
        private Label m_lblMMSS;
        private NumericUpDown m_numMinute;
        private NumericUpDown m_numSecond;
        private CheckBox m_chkClearOnStart;
        private ComboBox m_cbboxClearOnStart;
        private CheckBox m_chkAssignOnClose;
        private ComboBox m_cbboxAssignOnClose;
        private Label m_lblIconList;
        private DataGridView m_dgvIcon;
        private Label m_lblDndIcon;
        private PictureBox m_picDndIcon;
        private Button m_btnOk;
        private Button m_btnCancel;
        /// <summary>
        /// The Sequence of each function the two lists offer, in their order: the option columns
        /// hold the Sequence of the function chosen (CScreen.ExecuteFunctionOption).
        /// </summary>
        private readonly List<string> m_Sequences = new List<string>();

        public FunctionPresetOption()
        {
            InitializeComponent();
            InitLanguage();
            // LoadOptions runs after InitializeComponent, since it fills and sets the controls
            // created there. The icon grid is filled only after its columns and rows exist.
            LoadOptions();
            AbsentMessageIcon.GetInstance.InitAbsentMsgIconGridView(m_dgvIcon);
            AbsentMessageIcon.GetInstance.InitAbsentMsgIconDnd(m_picDndIcon);
        }

        public override void InitLanguage()
        {
            base.InitLanguage();
            this.Text = CConstant.GetInstance.AMO_TITLE;
            m_chkAutoIdle.Text = CConstant.GetInstance.AMO_AUTOIDLE;
            m_lblMMSS.Text = CConstant.GetInstance.AMO_MMSS;
            m_chkClearOnStart.Text = CConstant.GetInstance.AMO_AUTOCLEAR;
            m_chkAssignOnClose.Text = CConstant.GetInstance.AMO_AUTOASSIGN;
            m_lblIconList.Text = CConstant.GetInstance.AMO_ABSENTMSGICON_LIST;
            m_lblDndIcon.Text = CConstant.GetInstance.AMO_DNDICON;
            m_btnOk.Text = CConstant.GetInstance.MBX_OK;
            m_btnCancel.Text = CConstant.GetInstance.MBX_CANCEL;
        }

        /// <summary>
        /// The functions of the server's list are kept in the server columns, the local ones in
        /// the local columns.
        /// </summary>
        private string FunctionNameColumn(string localColumn, string serverColumn)
        {
            // Example: with boIsServerMode true, the Clear_On_Start pair resolves to
            // Clear_On_Start_Server_Funct_Name, and the other mode's column is neither read nor
            // written.
            return CDataBuffer.boIsServerMode ? serverColumn : localColumn;
        }

        private void LoadOptions()
        {
            foreach (DataRow row in CDataBuffer.dtblFunctionList.Rows)
            {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                // This keeps the list positions lined up with m_Sequences.
                if (row.RowState != DataRowState.Deleted)
                {
                    m_cbboxClearOnStart.Items.Add(row["FN_Name"].ToString());
                    m_cbboxAssignOnClose.Items.Add(row["FN_Name"].ToString());
                    m_Sequences.Add(row["Sequence"].ToString());
                }
            }
            // The option table must hold at least one row; only the first is used, here and in
            // m_btnOk_Click.
            DataRow option = CDataBuffer.dtblOption.Rows[0];
            m_chkAutoIdle.Checked = (int)option["Auto_Idle"] == (int)CEnum.AutoIdle.SET_AUTO_IDLE;
            // Setting NumericUpDown.Value outside its 0 to 59 range throws, so stored values are
            // clamped: 75 shows as 59 and -3 as 0.
            m_numMinute.Value = Math.Min(m_numMinute.Maximum, Math.Max(0, (int)option["Auto_Idle_Minute"]));
            m_numSecond.Value = Math.Min(m_numSecond.Maximum, Math.Max(0, (int)option["Auto_Idle_Second"]));
            // A DBNull value counts as off; only 0 checks the box.
            m_chkClearOnStart.Checked = option["Clear_On_Start"] != DBNull.Value && (int)option["Clear_On_Start"] == 0;
            // IndexOf gives -1 when the stored Sequence is empty or no longer in the list, and
            // index -1 leaves nothing selected. For example, a stored "5" held third in
            // m_Sequences selects item 2.
            m_cbboxClearOnStart.SelectedIndex = m_Sequences.IndexOf(option[FunctionNameColumn("Clear_On_Start_Funct_Name", "Clear_On_Start_Server_Funct_Name")].ToString());
            m_chkAssignOnClose.Checked = option["Assign_On_Close"] != DBNull.Value && (int)option["Assign_On_Close"] == 0;
            m_cbboxAssignOnClose.SelectedIndex = m_Sequences.IndexOf(option[FunctionNameColumn("Assign_On_Close_Funct_Name", "Assign_On_Close_Server_Funct_Name")].ToString());
            // The handlers are called directly because CheckedChanged does not fire when Checked
            // is set to the value it already has. Without these calls, the enabled state would
            // stay as designed instead of following the loaded values.
            m_chkAutoIdle_CheckedChanged(null, EventArgs.Empty);
            m_chkClearOnStart_CheckedChanged(null, EventArgs.Empty);
            m_chkAssignOnClose_CheckedChanged(null, EventArgs.Empty);
        }

        private void m_chkAutoIdle_CheckedChanged(object sender, EventArgs e)
        {
            m_numMinute.Enabled = m_chkAutoIdle.Checked;
            m_numSecond.Enabled = m_chkAutoIdle.Checked;
        }

        private void m_chkClearOnStart_CheckedChanged(object sender, EventArgs e)
        {
            m_cbboxClearOnStart.Enabled = m_chkClearOnStart.Checked;
        }

        private void m_chkAssignOnClose_CheckedChanged(object sender, EventArgs e)
        {
            m_cbboxAssignOnClose.Enabled = m_chkAssignOnClose.Checked;
        }

        /// <summary>
        /// Asks for an image file; null when the user cancels.
        /// </summary>
        private string ChooseImageFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Image files (*.bmp;*.gif;*.jpg;*.png;*.ico)|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.ico";
                // Passing this makes the options dialog the owner of the file dialog.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    return dialog.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Double-clicking an icon cell chooses its image; Delete clears the selected cell's image.
        /// </summary>
        private void m_dgvIcon_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row or column index means a header, not an icon cell.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            string path = ChooseImageFile();
            if (path != null)
            {
                AbsentMessageIcon.GetInstance.UpdateAbsentMsgIconGridView(m_dgvIcon, e.RowIndex, e.ColumnIndex, path);
            }
        }

        private void m_dgvIcon_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && m_dgvIcon.CurrentCell != null)
            {
                // A null path clears the image of the selected cell.
                AbsentMessageIcon.GetInstance.UpdateAbsentMsgIconGridView(m_dgvIcon, m_dgvIcon.CurrentCell.RowIndex, m_dgvIcon.CurrentCell.ColumnIndex, null);
            }
        }

        private void m_picDndIcon_DoubleClick(object sender, EventArgs e)
        {
            string path = ChooseImageFile();
            if (path != null)
            {
                AbsentMessageIcon.GetInstance.UpdateAbsentMsgIconDndPicBox(m_picDndIcon, path);
            }
        }

        /// <summary>
        /// The Sequence of the function chosen in the list, empty for none.
        /// </summary>
        private string Sequence(ComboBox functions)
        {
            // With nothing selected the stored Sequence is empty. LoadOptions later reads that
            // back as no selection, unless some function has an empty Sequence.
            return functions.SelectedIndex < 0 ? string.Empty : m_Sequences[functions.SelectedIndex];
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            DataRow option = CDataBuffer.dtblOption.Rows[0];
            // Off is written as 1, as for Clear_On_Start and Assign_On_Close below.
            option["Auto_Idle"] = m_chkAutoIdle.Checked ? (int)CEnum.AutoIdle.SET_AUTO_IDLE : 1;
            option["Auto_Idle_Minute"] = (int)m_numMinute.Value;
            option["Auto_Idle_Second"] = (int)m_numSecond.Value;
            option["Clear_On_Start"] = m_chkClearOnStart.Checked ? 0 : 1;
            option[FunctionNameColumn("Clear_On_Start_Funct_Name", "Clear_On_Start_Server_Funct_Name")] = Sequence(m_cbboxClearOnStart);
            option["Assign_On_Close"] = m_chkAssignOnClose.Checked ? 0 : 1;
            option[FunctionNameColumn("Assign_On_Close_Funct_Name", "Assign_On_Close_Server_Funct_Name")] = Sequence(m_cbboxAssignOnClose);
            // The whole table goes to CWrapManager.Option after all option columns are set.
            CWrapManager.Option(CDataBuffer.dtblOption);

            AbsentMessageIcon.GetInstance.UpdateAbsentMsgIconDB(m_dgvIcon);
            AbsentMessageIcon.GetInstance.UpdateAbsentMsgIconDndDB();
            AbsentMessageIcon.GetInstance.UpdateActiveAbsentMsgIcon();
            // DialogResult OK tells a caller using ShowDialog that the options were saved; Cancel
            // sets Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The grid is ReadOnly with single-cell selection, so a double-click reaches
        /// CellDoubleClick to pick an image instead of opening a text editor in the cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_chkAutoIdle = new CheckBox();
            this.m_lblMMSS = new Label();
            this.m_numMinute = new NumericUpDown();
            this.m_numSecond = new NumericUpDown();
            this.m_chkClearOnStart = new CheckBox();
            this.m_cbboxClearOnStart = new ComboBox();
            this.m_chkAssignOnClose = new CheckBox();
            this.m_cbboxAssignOnClose = new ComboBox();
            this.m_lblIconList = new Label();
            this.m_dgvIcon = new DataGridView();
            this.m_lblDndIcon = new Label();
            this.m_picDndIcon = new PictureBox();
            this.m_btnOk = new Button();
            this.m_btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picDndIcon)).BeginInit();
            this.SuspendLayout();
            this.m_chkAutoIdle.Location = new Point(12, 12);
            this.m_chkAutoIdle.Size = new Size(536, 32);
            this.m_chkAutoIdle.CheckedChanged += new EventHandler(this.m_chkAutoIdle_CheckedChanged);
            this.m_lblMMSS.Location = new Point(30, 50);
            this.m_lblMMSS.Size = new Size(60, 20);
            this.m_numMinute.Location = new Point(96, 48);
            this.m_numMinute.Maximum = 59;
            this.m_numMinute.Size = new Size(50, 20);
            this.m_numSecond.Location = new Point(152, 48);
            this.m_numSecond.Maximum = 59;
            this.m_numSecond.Size = new Size(50, 20);
            this.m_chkClearOnStart.Location = new Point(12, 80);
            this.m_chkClearOnStart.Size = new Size(536, 24);
            this.m_chkClearOnStart.CheckedChanged += new EventHandler(this.m_chkClearOnStart_CheckedChanged);
            this.m_cbboxClearOnStart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxClearOnStart.Location = new Point(30, 106);
            this.m_cbboxClearOnStart.Size = new Size(250, 21);
            this.m_chkAssignOnClose.Location = new Point(12, 136);
            this.m_chkAssignOnClose.Size = new Size(536, 24);
            this.m_chkAssignOnClose.CheckedChanged += new EventHandler(this.m_chkAssignOnClose_CheckedChanged);
            this.m_cbboxAssignOnClose.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbboxAssignOnClose.Location = new Point(30, 162);
            this.m_cbboxAssignOnClose.Size = new Size(250, 21);
            this.m_lblIconList.Location = new Point(12, 196);
            this.m_lblIconList.Size = new Size(300, 20);
            this.m_dgvIcon.AllowUserToAddRows = false;
            this.m_dgvIcon.AllowUserToDeleteRows = false;
            this.m_dgvIcon.AllowUserToResizeRows = false;
            this.m_dgvIcon.ColumnHeadersVisible = false;
            this.m_dgvIcon.RowHeadersVisible = false;
            this.m_dgvIcon.ReadOnly = true;
            this.m_dgvIcon.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.m_dgvIcon.MultiSelect = false;
            this.m_dgvIcon.Location = new Point(12, 220);
            this.m_dgvIcon.Size = new Size(400, 112);
            for (int i = 0; i < ICON_COLUMNS; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.CellTemplate = new TextAndImageCell();
                column.Width = 97;
                this.m_dgvIcon.Columns.Add(column);
            }
            this.m_dgvIcon.Rows.Add(ICON_ROWS);
            this.m_dgvIcon.CellDoubleClick += new DataGridViewCellEventHandler(this.m_dgvIcon_CellDoubleClick);
            this.m_dgvIcon.KeyDown += new KeyEventHandler(this.m_dgvIcon_KeyDown);
            this.m_lblDndIcon.Location = new Point(12, 344);
            this.m_lblDndIcon.Size = new Size(200, 20);
            this.m_picDndIcon.BorderStyle = BorderStyle.FixedSingle;
            this.m_picDndIcon.Location = new Point(220, 342);
            this.m_picDndIcon.Size = new Size(20, 20);
            this.m_picDndIcon.DoubleClick += new EventHandler(this.m_picDndIcon_DoubleClick);
            this.m_btnOk.Location = new Point(392, 440);
            this.m_btnOk.Size = new Size(75, 25);
            this.m_btnOk.Click += new EventHandler(this.m_btnOk_Click);
            this.m_btnCancel.Location = new Point(473, 440);
            this.m_btnCancel.Size = new Size(75, 25);
            this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
            this.AcceptButton = this.m_btnOk;
            this.CancelButton = this.m_btnCancel;
            this.Controls.Add(this.m_chkAutoIdle);
            this.Controls.Add(this.m_lblMMSS);
            this.Controls.Add(this.m_numMinute);
            this.Controls.Add(this.m_numSecond);
            this.Controls.Add(this.m_chkClearOnStart);
            this.Controls.Add(this.m_cbboxClearOnStart);
            this.Controls.Add(this.m_chkAssignOnClose);
            this.Controls.Add(this.m_cbboxAssignOnClose);
            this.Controls.Add(this.m_lblIconList);
            this.Controls.Add(this.m_dgvIcon);
            this.Controls.Add(this.m_lblDndIcon);
            this.Controls.Add(this.m_picDndIcon);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_btnCancel);
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picDndIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
