using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Components.CImageComboBox
{
    /// <summary>
    /// A combo box that draws divider lines between sections of its list and can show items as
    /// disabled. DrawLine(n) puts a line above item n, i.e. after the n items added so far.
    /// Choosing a disabled item goes back to the last committed choice. The lines and disabled
    /// items are drawn when DrawMode is an owner-draw mode.
    /// </summary>
    public class CDividerCombox : ComboBox
    {
        private readonly List<int> m_Lines = new List<int>();
        private readonly List<int> m_DisabledItems = new List<int>();
        private int m_CommitedIndex = -1;

        public CDividerCombox()
        {
            LineWidth = 1;
        }

        /// <summary>
        /// Width of the divider lines, in pixels.
        /// </summary>
        public int LineWidth { get; set; }

        /// <summary>
        /// The line before the last section of the list, i.e. the first item after the
        /// second-to-last line (the last line comes before the closing entry of the list).
        /// </summary>
        public int LastLineIndex
        {
            get
            {
                if (m_Lines.Count >= 2)
                {
                    return m_Lines[m_Lines.Count - 2];
                }
                return m_Lines.Count == 1 ? m_Lines[0] : 0;
            }
        }

        /// <summary>
        /// The last index chosen that is not disabled.
        /// </summary>
        public int CommitedIndex
        {
            get { return m_CommitedIndex; }
        }

        public string CommitedText
        {
            get { return m_CommitedIndex >= 0 && m_CommitedIndex < Items.Count ? GetItemText(Items[m_CommitedIndex]) : string.Empty; }
        }

        public void DrawLine(int index)
        {
            m_Lines.Add(index);
            Invalidate();
        }

        /// <summary>
        /// Removes every line and every disabled mark, before the list is filled again.
        /// </summary>
        public void ResetDrawLine()
        {
            m_Lines.Clear();
            m_DisabledItems.Clear();
            Invalidate();
        }

        public void DisabledItems(int index)
        {
            m_DisabledItems.Add(index);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (m_DisabledItems.Contains(SelectedIndex))
            {
                SelectedIndex = m_CommitedIndex < Items.Count ? m_CommitedIndex : -1;
                return;
            }
            m_CommitedIndex = SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                base.OnDrawItem(e);
                return;
            }
            bool disabled = m_DisabledItems.Contains(e.Index);
            e.DrawBackground();
            Color textColor = disabled ? SystemColors.GrayText : e.ForeColor;
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            // A line above item n is drawn at the top of item n, except in the edit part of the
            // box (which has no neighbours).
            if (m_Lines.Contains(e.Index) && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark, LineWidth))
                {
                    e.Graphics.DrawLine(pen, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Top);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
