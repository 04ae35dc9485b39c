using System;
using System.Drawing;
using System.Windows.Forms;

using Components.CForm;

namespace ShellLib
{
    /// <summary>
    /// Where a desktop tool bar sits: docked at one edge of the primary screen, or floating at
    /// its own location. A thin client's bar always floats.
    /// </summary>
    public enum AppBarEdges
    {
        Left,
        Top,
        Right,
        Bottom,
        Float,
        ThinClientFloat
    }

    /// <summary>
    /// Called once the user has dragged the bar and let go, with the screen point where the mouse
    /// was released.
    /// </summary>
    public delegate void OnDropFunctionBarHandler(Point pt);

    /// <summary>
    /// Base of the function key bar. Setting Edge docks the form along that edge of the primary
    /// screen's working area (full width for Top and Bottom, full height for Left and Right); a
    /// floating bar keeps its location and size. The bar is a plain top-most form: it takes no
    /// space from other windows' working area.
    /// </summary>
    public class ApplicationDesktopToolbar : CABaseForm
    {
        /// <summary>
        /// The window that owns the bar's dialogs.
        /// </summary>
        protected Form parentForm;

        /// <summary>
        /// Layout sizes taken from a key button by SetButtonSize: one key column's width, one and
        /// two key rows' height, the height of all visible keys in one column and the width of the
        /// visible keys laid out for a bar docked at the top or bottom.
        /// </summary>
        protected int oneColumnButtonWidth;
        protected int oneRowButtonHeight;
        protected int twoRowButtonHeight;
        protected int allFunctionButtonsLayoutHeight;
        protected int horizontalFunctionButtonsLayoutWidth;

        private AppBarEdges m_Edge = AppBarEdges.Float;
        private int m_BarRowsHeight;
        private bool m_Docking = false;
        private bool m_Dragging = false;
        private OnDropFunctionBarHandler m_DropHandler;
        private Timer m_DropTimer = new Timer();

        public ApplicationDesktopToolbar()
        {
            this.StartPosition = FormStartPosition.Manual;
            m_DropTimer.Interval = 200;
            m_DropTimer.Tick += new EventHandler(DropTimer_Tick);
        }

        /// <summary>
        /// The edge the bar is docked at. Setting a docking edge moves and sizes the bar at once.
        /// </summary>
        public AppBarEdges Edge
        {
            get { return m_Edge; }
            set
            {
                m_Edge = value;
                DockToEdge();
            }
        }

        public void RegisterDropFunctionBarHandler(OnDropFunctionBarHandler dropHandler)
        {
            m_DropHandler = dropHandler;
        }

        /// <summary>
        /// Takes the layout sizes from a key button (its size plus margins) for the given number of
        /// visible keys. A bar at the top or bottom lays out up to six keys in one row and more in
        /// two rows.
        /// </summary>
        protected void SetButtonSize(Button button, int visibleKeys)
        {
            oneColumnButtonWidth = button.Width + button.Margin.Horizontal;
            oneRowButtonHeight = button.Height + button.Margin.Vertical;
            twoRowButtonHeight = 2 * oneRowButtonHeight;
            allFunctionButtonsLayoutHeight = visibleKeys * oneRowButtonHeight;
            int columns = visibleKeys > 6 ? (visibleKeys + 1) / 2 : visibleKeys;
            horizontalFunctionButtonsLayoutWidth = columns * oneColumnButtonWidth;
        }

        /// <summary>
        /// Height of a bar docked at the top or bottom: one key row or two.
        /// </summary>
        protected void setAppBarHeight(bool oneRow)
        {
            m_BarRowsHeight = oneRow ? oneRowButtonHeight : twoRowButtonHeight;
            DockToEdge();
        }

        private void DockToEdge()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int frameWidth = this.Width - this.ClientSize.Width;
            int frameHeight = this.Height - this.ClientSize.Height;
            int rowsHeight = m_BarRowsHeight > 0 ? m_BarRowsHeight : twoRowButtonHeight;
            Rectangle bounds;
            switch (m_Edge)
            {
                case AppBarEdges.Top:
                    bounds = new Rectangle(area.Left, area.Top, area.Width, rowsHeight + frameHeight);
                    break;
                case AppBarEdges.Bottom:
                    bounds = new Rectangle(area.Left, area.Bottom - rowsHeight - frameHeight, area.Width, rowsHeight + frameHeight);
                    break;
                case AppBarEdges.Left:
                    bounds = new Rectangle(area.Left, area.Top, oneColumnButtonWidth + frameWidth, area.Height);
                    break;
                case AppBarEdges.Right:
                    bounds = new Rectangle(area.Right - oneColumnButtonWidth - frameWidth, area.Top, oneColumnButtonWidth + frameWidth, area.Height);
                    break;
                default:
                    return;
            }
            m_Docking = true;
            this.Bounds = bounds;
            m_Docking = false;
        }

        /// <summary>
        /// A move made while the left mouse button is down is the user dragging the bar; the drop
        /// is reported once the button is released.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (!m_Docking && (Control.MouseButtons & MouseButtons.Left) != 0)
            {
                m_Dragging = true;
                m_DropTimer.Stop();
                m_DropTimer.Start();
            }
        }

        private void DropTimer_Tick(object sender, EventArgs e)
        {
            if ((Control.MouseButtons & MouseButtons.Left) != 0)
            {
                return;
            }
            m_DropTimer.Stop();
            if (m_Dragging)
            {
                m_Dragging = false;
                if (m_DropHandler != null)
                {
                    m_DropHandler(Control.MousePosition);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_DropTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
