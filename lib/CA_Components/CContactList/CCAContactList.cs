/*
 * Wraps one DataGridView, created in the constructor and docked to fill the control, and hooks
 * five of its events to private handlers that turn grid activity into this control's own events.
 * Those handlers read the mutable state at the moment each event fires: ContactView for tool tips,
 * IsBasicMode for presence clicks and bIsDataSourceChanged for selection. The window can therefore
 * change any of these at any time without re-wiring. The notification events this control raises
 * itself pass this control as sender, while the pass-through events are added straight to the
 * grid, whose handlers then receive the grid as sender. The internal handlers are attached first,
 * so on a shared grid event such as MouseDown or CellMouseClick they run before any handler the
 * window adds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Components.CCustomItems;

namespace Components.CContactList
{
    /// <summary>
    /// Raised with the row that became selected, or null when no row is selected.
    /// </summary>
    public delegate void ContactSelectionChangedEventHandler(object sender, EventArgs<DataGridViewRow> e);

    /// <summary>
    /// The contact list of the main window: a grid of contacts (ContactGridView) inside a panel.
    /// The grid's members that the window uses are passed through, and its mouse, key and drop
    /// events are raised from the grid with grid coordinates (the grid fills the panel, so they
    /// are the same as the panel's). On top of the grid it adds: the contact column shows the name
    /// given by GetContactDisplayName; outside the Default view a contact's tool tip is the
    /// status text given by GetStatusMessage; a click on the presence column raises
    /// PresenceCellMouseClick (not in basic mode, which has no presence); a press below the rows
    /// raises ClickedOnEmptySpace; and a change of selection raises SelectedItemChanged, except
    /// while bIsDataSourceChanged is set.
    /// </summary>
    public class CCAContactList : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Setting a view only raises ContactListViewChanged; the grid is not rebuilt here. Of the
        /// three values, the code here treats only Default differently: it turns off the status
        /// tool tips.
        /// </summary>
        public enum View
        {
            Default,
            DetailsView,
            ListView
        }

        /// <summary>
        /// GetRowColIndex returns the column index for Col and the row index for both Row and
        /// RowIndex.
        /// </summary>
        public enum RowColIndex
        {
            Row,
            RowIndex,
            Col
        }

        public delegate string ContactDisplayName(DataGridViewRow row);
        public delegate Image imageDelegate(int imageType, int rowIndex);
        public delegate string statusDelegate(int rowIndex);

        /// <summary>
        /// Columns are matched by Name, not header text. If no column is named Contact, display
        /// names are never applied and GetListViewCellSize reports width 0.
        /// </summary>
        private const string CONTACT_COLUMN = "Contact";
        /// <summary>
        /// Only a left click in the column with this Name counts as a presence click.
        /// </summary>
        private const string PRESENCE_COLUMN = "Status";

        /// <summary>
        /// The only child control. Every pass-through member reads or writes this grid, so the list
        /// keeps no row state of its own.
        /// </summary>
        private readonly DataGridView m_Grid = new DataGridView();
        /// <summary>
        /// One ToolTip for the whole grid control, set by SetToolTip; it is separate from the
        /// per-cell text that GetStatusMessage supplies.
        /// </summary>
        private readonly ToolTip m_ToolTip = new ToolTip();
        /// <summary>
        /// Starts at Default, so status tool tips stay off until the window picks another view.
        /// </summary>
        private View m_ContactView = View.Default;

        /// <summary>
        /// Set by the window while it swaps the grid's data source; selection changes are not
        /// reported meanwhile.
        /// </summary>
        public bool bIsDataSourceChanged;

        /// <summary>
        /// The args carry CurrentSelectedRow at the time of the change, which is null once the
        /// selection is cleared.
        /// </summary>
        public event ContactSelectionChangedEventHandler SelectedItemChanged;
        public event DataGridViewCellMouseEventHandler PresenceCellMouseClick;
        public event MouseEventHandler ClickedOnEmptySpace;
        public event EventHandler ContactListViewChanged;
        /// <summary>
        /// Called for each Contact cell as it is formatted. With several subscribers only the last
        /// one's return value is used, as with any multicast delegate.
        /// </summary>
        public event ContactDisplayName GetContactDisplayName;
        /// <summary>
        /// Receives the grid row index, not the row object.
        /// </summary>
        public event statusDelegate GetStatusMessage;

        /// <summary>
        /// Images for a view that draws contacts as pictures. The row views here draw none, so
        /// it is not asked.
        /// </summary>
        public event imageDelegate GetIconViewImage;

        /// <summary>
        /// The internal handlers are attached here, before any outside code can subscribe, which
        /// places them ahead of the window's handlers on the same grid events.
        /// </summary>
        public CCAContactList()
        {
            // Allows a BackColor with alpha below 255 on this control; without this style, setting
            // such a colour throws.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.BorderStyle = BorderStyle.None;
            m_Grid.SelectionChanged += Grid_SelectionChanged;
            m_Grid.CellFormatting += Grid_CellFormatting;
            m_Grid.CellToolTipTextNeeded += Grid_CellToolTipTextNeeded;
            m_Grid.CellMouseClick += Grid_CellMouseClick;
            m_Grid.MouseDown += Grid_MouseDown;
            this.Controls.Add(m_Grid);
        }

        /// <summary>
        /// Gives direct access to the grid. Changes made through it skip this wrapper, so setting
        /// AllowDrop there leaves this control's own AllowDrop unchanged.
        /// </summary>
        public DataGridView ContactGridView
        {
            get { return m_Grid; }
        }

        /// <summary>
        /// The designer code initialises the list as it would a grid: passed on to the grid.
        /// </summary>
        public void BeginInit()
        {
            ((ISupportInitialize)m_Grid).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)m_Grid).EndInit();
        }

        public View ContactView
        {
            get { return m_ContactView; }
            // There is no equality check, so assigning the current view again still raises
            // ContactListViewChanged.
            set
            {
                m_ContactView = value;
                if (ContactListViewChanged != null)
                {
                    ContactListViewChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Read on every presence click, so a change takes effect at the next click.
        /// </summary>
        public bool IsBasicMode { get; set; }

        /// <summary>
        /// The first selected row, or null.
        /// </summary>
        public DataGridViewRow CurrentSelectedRow
        {
            // With MultiSelect on, this is just one of the selected rows.
            get { return m_Grid.SelectedRows.Count > 0 ? m_Grid.SelectedRows[0] : null; }
        }

        /// <summary>
        /// The row of the current cell; when there is none, a row outside the grid (Index -1).
        /// </summary>
        public DataGridViewRow ModifyRow
        {
            // Index -1 is not a valid position in Rows; check it before using the row there.
            get { return m_Grid.CurrentRow ?? m_Grid.RowTemplate; }
        }

        public int GetRowColIndex(int x, int y, RowColIndex which)
        {
            // HitTest gives -1 for whichever part misses a cell: on a column header, RowIndex is
            // -1 while ColumnIndex is that column's index.
            DataGridView.HitTestInfo hit = m_Grid.HitTest(x, y);
            return which == RowColIndex.Col ? hit.ColumnIndex : hit.RowIndex;
        }

        /// <summary>
        /// The first visible row at or after the given position, or null.
        /// </summary>
        public DataGridViewRow SearchVisibleDGVRow(int start)
        {
            // Linear scan from start; a start at or past Rows.Count returns null without reading a
            // row. Example: with rows 0 to 2, row 1 hidden and start 1, row 2 is returned.
            for (int i = start; i < m_Grid.Rows.Count; i++)
            {
                if (m_Grid.Rows[i].Visible)
                {
                    return m_Grid.Rows[i];
                }
            }
            return null;
        }

        public bool IsSelectedFirstRow()
        {
            // Hidden rows are skipped, so with rows 0 and 1 hidden, selecting row 2 makes this
            // true; an empty or all-hidden grid gives false.
            DataGridViewRow first = SearchVisibleDGVRow(0);
            return first != null && first.Selected;
        }

        /// <summary>
        /// The size of one contact cell.
        /// </summary>
        public Size GetListViewCellSize()
        {
            // The height comes from RowTemplate, not from a real row, so rows resized later are
            // not reflected.
            int width = m_Grid.Columns.Contains(CONTACT_COLUMN) ? m_Grid.Columns[CONTACT_COLUMN].Width : 0;
            return new Size(width, m_Grid.RowTemplate.Height);
        }

        /// <summary>
        /// Redraws the row after its contact changed.
        /// </summary>
        public void ResumeIconViewLayout(int rowIndex, string text)
        {
            // text is not used; only the row is repainted, which runs CellFormatting again and so
            // asks GetContactDisplayName afresh.
            m_Grid.InvalidateRow(rowIndex);
        }

        public void SetToolTip(string text)
        {
            // Applies to the grid control as a whole, not to one cell.
            m_ToolTip.SetToolTip(m_Grid, text);
        }

        public void RemoveToolTip()
        {
            // Passing null clears the text set by SetToolTip.
            m_ToolTip.SetToolTip(m_Grid, null);
        }

        /// <summary>
        /// new hides rather than overrides, so code that holds this list as a Control and calls
        /// Focus focuses the panel, not the grid.
        /// </summary>
        public new bool Focus()
        {
            return m_Grid.Focus();
        }

        /// <summary>
        /// Hidden with new as well, so a Control reference reads the panel's focus, not the grid's.
        /// </summary>
        public new bool Focused
        {
            get { return m_Grid.Focused; }
        }

        /// <summary>
        /// Both are set so the panel and the grid agree. The drop events passed through below come
        /// from the grid, which needs AllowDrop itself, and the getter reports the grid's value.
        /// </summary>
        public override bool AllowDrop
        {
            get { return m_Grid.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                m_Grid.AllowDrop = value;
            }
        }

        #region Grid members passed through

        public DataGridViewColumnCollection Columns
        {
            get { return m_Grid.Columns; }
        }

        public DataGridViewRowCollection Rows
        {
            get { return m_Grid.Rows; }
        }

        public DataGridViewSelectedRowCollection SelectedRows
        {
            get { return m_Grid.SelectedRows; }
        }

        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return m_Grid.SelectedCells; }
        }

        public DataGridViewColumn SortedColumn
        {
            get { return m_Grid.SortedColumn; }
        }

        public SortOrder SortOrder
        {
            get { return m_Grid.SortOrder; }
        }

        public int RowCount
        {
            get { return m_Grid.RowCount; }
        }

        [DefaultValue(null)]
        public object DataSource
        {
            get { return m_Grid.DataSource; }
            set { m_Grid.DataSource = value; }
        }

        /// <summary>
        /// Hidden from the designer so that no CurrentCell is written into designer code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewCell CurrentCell
        {
            get { return m_Grid.CurrentCell; }
            set { m_Grid.CurrentCell = value; }
        }

        /// <summary>
        /// -1 when the grid has no row, as on Windows (Mono's grid gives 0 then). -1 (no row)
        /// leaves the grid as it is.
        /// </summary>
        public int FirstDisplayedScrollingRowIndex
        {
            // Example: with 0 rows this reports -1; with 10 rows scrolled to the top it reports
            // the grid's own value, 0.
            get { return m_Grid.RowCount == 0 ? -1 : m_Grid.FirstDisplayedScrollingRowIndex; }
            set
            {
                // Negative values, such as the -1 read back from an empty grid, are ignored and
                // not passed to the grid.
                if (value >= 0)
                {
                    m_Grid.FirstDisplayedScrollingRowIndex = value;
                }
            }
        }

        public ScrollBars ScrollBars
        {
            get { return m_Grid.ScrollBars; }
            set { m_Grid.ScrollBars = value; }
        }

        public int ColumnHeadersHeight
        {
            get { return m_Grid.ColumnHeadersHeight; }
            set { m_Grid.ColumnHeadersHeight = value; }
        }

        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode
        {
            get { return m_Grid.ColumnHeadersHeightSizeMode; }
            set { m_Grid.ColumnHeadersHeightSizeMode = value; }
        }

        public DataGridViewRow RowTemplate
        {
            get { return m_Grid.RowTemplate; }
            set { m_Grid.RowTemplate = value; }
        }

        public Color GridColor
        {
            get { return m_Grid.GridColor; }
            set { m_Grid.GridColor = value; }
        }

        public Color BackgroundColor
        {
            get { return m_Grid.BackgroundColor; }
            set { m_Grid.BackgroundColor = value; }
        }

        public DataGridViewCellStyle RowsDefaultCellStyle
        {
            get { return m_Grid.RowsDefaultCellStyle; }
            set { m_Grid.RowsDefaultCellStyle = value; }
        }

        public DataGridViewCellBorderStyle CellBorderStyle
        {
            get { return m_Grid.CellBorderStyle; }
            set { m_Grid.CellBorderStyle = value; }
        }

        public bool RowHeadersVisible
        {
            get { return m_Grid.RowHeadersVisible; }
            set { m_Grid.RowHeadersVisible = value; }
        }

        public bool ReadOnly
        {
            get { return m_Grid.ReadOnly; }
            set { m_Grid.ReadOnly = value; }
        }

        public DataGridViewSelectionMode SelectionMode
        {
            get { return m_Grid.SelectionMode; }
            set { m_Grid.SelectionMode = value; }
        }

        public bool MultiSelect
        {
            get { return m_Grid.MultiSelect; }
            set { m_Grid.MultiSelect = value; }
        }

        public bool AllowUserToAddRows
        {
            get { return m_Grid.AllowUserToAddRows; }
            set { m_Grid.AllowUserToAddRows = value; }
        }

        public bool AllowUserToDeleteRows
        {
            get { return m_Grid.AllowUserToDeleteRows; }
            set { m_Grid.AllowUserToDeleteRows = value; }
        }

        public bool AllowUserToResizeColumns
        {
            get { return m_Grid.AllowUserToResizeColumns; }
            set { m_Grid.AllowUserToResizeColumns = value; }
        }

        public bool AllowUserToResizeRows
        {
            get { return m_Grid.AllowUserToResizeRows; }
            set { m_Grid.AllowUserToResizeRows = value; }
        }

        public void ClearSelection()
        {
            m_Grid.ClearSelection();
        }

        public void Sort(DataGridViewColumn column, ListSortDirection direction)
        {
            m_Grid.Sort(column, direction);
        }

        public void InvalidateRow(int rowIndex)
        {
            m_Grid.InvalidateRow(rowIndex);
        }

        public void InvalidateColumn(int columnIndex)
        {
            m_Grid.InvalidateColumn(columnIndex);
        }

        /// <summary>
        /// Each pass-through event adds the handler to the grid itself, so handlers receive the
        /// grid as sender, and removal must pass the same delegate.
        /// </summary>
        public event EventHandler DataSourceChanged
        {
            add { m_Grid.DataSourceChanged += value; }
            remove { m_Grid.DataSourceChanged -= value; }
        }

        public event EventHandler Sorted
        {
            add { m_Grid.Sorted += value; }
            remove { m_Grid.Sorted -= value; }
        }

        /// <summary>
        /// Hidden with new, so a handler added through a Control reference goes to the panel's
        /// Scroll, not the grid's.
        /// </summary>
        public new event ScrollEventHandler Scroll
        {
            add { m_Grid.Scroll += value; }
            remove { m_Grid.Scroll -= value; }
        }

        public event DataGridViewRowsRemovedEventHandler RowsRemoved
        {
            add { m_Grid.RowsRemoved += value; }
            remove { m_Grid.RowsRemoved -= value; }
        }

        public event DataGridViewCellEventHandler CellValueChanged
        {
            add { m_Grid.CellValueChanged += value; }
            remove { m_Grid.CellValueChanged -= value; }
        }

        public event DataGridViewCellEventHandler CellMouseEnter
        {
            add { m_Grid.CellMouseEnter += value; }
            remove { m_Grid.CellMouseEnter -= value; }
        }

        public event DataGridViewCellEventHandler CellMouseLeave
        {
            add { m_Grid.CellMouseLeave += value; }
            remove { m_Grid.CellMouseLeave -= value; }
        }

        public event DataGridViewCellEventHandler CellDoubleClick
        {
            add { m_Grid.CellDoubleClick += value; }
            remove { m_Grid.CellDoubleClick -= value; }
        }

        public event DataGridViewCellMouseEventHandler CellMouseMove
        {
            add { m_Grid.CellMouseMove += value; }
            remove { m_Grid.CellMouseMove -= value; }
        }

        /// <summary>
        /// Shares the grid's CellMouseClick with the presence-click handler, which was attached
        /// first and so runs first.
        /// </summary>
        public event DataGridViewCellMouseEventHandler CellMouseClick
        {
            add { m_Grid.CellMouseClick += value; }
            remove { m_Grid.CellMouseClick -= value; }
        }

        public event DataGridViewCellPaintingEventHandler CellPainting
        {
            add { m_Grid.CellPainting += value; }
            remove { m_Grid.CellPainting -= value; }
        }

        public event DataGridViewColumnDividerDoubleClickEventHandler ColumnDividerDoubleClick
        {
            add { m_Grid.ColumnDividerDoubleClick += value; }
            remove { m_Grid.ColumnDividerDoubleClick -= value; }
        }

        /// <summary>
        /// Handlers added here run after the internal empty-space check on the same grid event.
        /// </summary>
        public new event MouseEventHandler MouseDown
        {
            add { m_Grid.MouseDown += value; }
            remove { m_Grid.MouseDown -= value; }
        }

        public new event MouseEventHandler MouseUp
        {
            add { m_Grid.MouseUp += value; }
            remove { m_Grid.MouseUp -= value; }
        }

        public new event KeyEventHandler KeyDown
        {
            add { m_Grid.KeyDown += value; }
            remove { m_Grid.KeyDown -= value; }
        }

        public new event KeyEventHandler KeyUp
        {
            add { m_Grid.KeyUp += value; }
            remove { m_Grid.KeyUp -= value; }
        }

        public new event KeyPressEventHandler KeyPress
        {
            add { m_Grid.KeyPress += value; }
            remove { m_Grid.KeyPress -= value; }
        }

        public new event EventHandler GotFocus
        {
            add { m_Grid.GotFocus += value; }
            remove { m_Grid.GotFocus -= value; }
        }

        public new event DragEventHandler DragEnter
        {
            add { m_Grid.DragEnter += value; }
            remove { m_Grid.DragEnter -= value; }
        }

        public new event DragEventHandler DragOver
        {
            add { m_Grid.DragOver += value; }
            remove { m_Grid.DragOver -= value; }
        }

        public new event EventHandler DragLeave
        {
            add { m_Grid.DragLeave += value; }
            remove { m_Grid.DragLeave -= value; }
        }

        public new event DragEventHandler DragDrop
        {
            add { m_Grid.DragDrop += value; }
            remove { m_Grid.DragDrop -= value; }
        }

        #endregion

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // While the flag is set, the grid's selection changes are dropped, not queued, so no
            // SelectedItemChanged follows once it is cleared.
            if (!bIsDataSourceChanged && SelectedItemChanged != null)
            {
                SelectedItemChanged(this, new EventArgs<DataGridViewRow>(CurrentSelectedRow));
            }
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // RowIndex -1 is the header row, which keeps its header text. Example: for row 3 of
            // the Contact column, e.Value becomes the callback's return, and FormattingApplied
            // stops the grid from formatting the bound value itself.
            if (e.RowIndex >= 0 && GetContactDisplayName != null && m_Grid.Columns[e.ColumnIndex].Name == CONTACT_COLUMN)
            {
                e.Value = GetContactDisplayName(m_Grid.Rows[e.RowIndex]);
                e.FormattingApplied = true;
            }
        }

        private void Grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // In the Default view, or with no subscriber, the cell's tool tip text is left as the
            // grid set it.
            if (e.RowIndex >= 0 && m_ContactView != View.Default && GetStatusMessage != null)
            {
                e.ToolTipText = GetStatusMessage(e.RowIndex);
            }
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // ColumnIndex -1 is the row header and is checked before Columns is indexed; right and
            // middle clicks are ignored.
            if (!IsBasicMode && e.Button == MouseButtons.Left && e.ColumnIndex >= 0
                && m_Grid.Columns[e.ColumnIndex].Name == PRESENCE_COLUMN && PresenceCellMouseClick != null)
            {
                PresenceCellMouseClick(this, e);
            }
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTestType None means the point is on no cell, header or scroll bar, such as the
            // space under the last row.
            if (m_Grid.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.None && ClickedOnEmptySpace != null)
            {
                ClickedOnEmptySpace(this, e);
            }
        }
    }
}
