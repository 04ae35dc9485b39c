using System;
using System.Windows.Forms;

namespace Components.CSearchTextBox
{
    /// <summary>
    /// A text box that filters the rows of TargetGridView: TimeDelay milliseconds after the
    /// text changes (or at once on UpdateResult), only the rows whose ColumnName cell contains
    /// the text stay visible. FirstDisplayRow and DgvRow then give the first matching row,
    /// SearchResultCount the number of matches, and UpdateSearchGridViewMainMenu is raised so the
    /// form can update its buttons.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        private readonly Timer m_Timer = new Timer();

        public event EventHandler UpdateSearchGridViewMainMenu;

        public SearchTextBox()
        {
            FirstDisplayRow = -1;
            m_Timer.Tick += delegate(object sender, EventArgs e)
            {
                m_Timer.Stop();
                Filter(true);
            };
        }

        public DataGridView TargetGridView { get; set; }

        /// <summary>
        /// Name of the column searched.
        /// </summary>
        public string ColumnName { get; set; }

        public bool IgnoreCase { get; set; }

        /// <summary>
        /// Leading and trailing spaces of the text are not searched for.
        /// </summary>
        public bool TrimKeyword { get; set; }

        /// <summary>
        /// Most rows left visible; 0 means no limit.
        /// </summary>
        public int MaxResult { get; set; }

        /// <summary>
        /// Milliseconds between the last change of the text and the filtering.
        /// </summary>
        public int TimeDelay { get; set; }

        public int SearchResultCount { get; set; }

        /// <summary>
        /// Position of the first matching row, or -1.
        /// </summary>
        public int FirstDisplayRow { get; private set; }

        /// <summary>
        /// The first matching row, or null.
        /// </summary>
        public DataGridViewRow DgvRow { get; set; }

        /// <summary>
        /// Filters the rows now. The caller suspends the grid's binding around this call, because
        /// a bound grid cannot hide its current row otherwise.
        /// </summary>
        public void UpdateResult()
        {
            m_Timer.Stop();
            Filter(false);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            m_Timer.Stop();
            if (TimeDelay > 0)
            {
                m_Timer.Interval = TimeDelay;
                m_Timer.Start();
            }
            else
            {
                Filter(true);
            }
        }

        private void Filter(bool bSuspendBinding)
        {
            if (TargetGridView == null || ColumnName == null || !TargetGridView.Columns.Contains(ColumnName))
            {
                return;
            }
            string keyword = TrimKeyword ? this.Text.Trim() : this.Text;
            StringComparison comparison = IgnoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;

            CurrencyManager cm = null;
            if (bSuspendBinding && TargetGridView.DataSource != null)
            {
                cm = (CurrencyManager)TargetGridView.BindingContext[TargetGridView.DataSource];
                cm.SuspendBinding();
            }
            SearchResultCount = 0;
            FirstDisplayRow = -1;
            DgvRow = null;
            foreach (DataGridViewRow row in TargetGridView.Rows)
            {
                object value = row.Cells[ColumnName].Value;
                bool match = (value == null ? string.Empty : value.ToString()).IndexOf(keyword, comparison) >= 0
                    && (MaxResult <= 0 || SearchResultCount < MaxResult);
                row.Visible = match;
                if (match)
                {
                    if (SearchResultCount == 0)
                    {
                        FirstDisplayRow = row.Index;
                        DgvRow = row;
                    }
                    SearchResultCount++;
                }
            }
            if (cm != null)
            {
                cm.ResumeBinding();
            }
            if (UpdateSearchGridViewMainMenu != null)
            {
                UpdateSearchGridViewMainMenu(this, EventArgs.Empty);
            }
        }
    }
}
