using System;
using System.Drawing;
using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// A button that, while IsDropDown is set, opens its ContextMenuStrip below itself when it is
    /// clicked and shows a small arrow at its right edge. Click is raised in both cases.
    /// </summary>
    public class CDropDownButton : Button
    {
        private bool m_IsDropDown;

        public bool IsDropDown
        {
            get { return m_IsDropDown; }
            set
            {
                m_IsDropDown = value;
                Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_IsDropDown && this.ContextMenuStrip != null)
            {
                this.ContextMenuStrip.Show(this, new Point(0, this.Height));
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (m_IsDropDown)
            {
                int x = this.ClientSize.Width - 12;
                int y = this.ClientSize.Height / 2 - 2;
                Point[] arrow = { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
                using (Brush brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
                {
                    pevent.Graphics.FillPolygon(brush, arrow);
                }
            }
        }
    }
}
