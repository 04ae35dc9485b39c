using System.Windows.Forms;

namespace CA.Main
{
    /// <summary>
    /// The absent-message item of the main window. Its Paint handlers draw the holder image and
    /// the text over what the item renders itself, as Windows raises Paint after the rendering.
    /// Mono raises it before the background and text are rendered (the item's own text then showed
    /// beside the drawn one), so the handlers are kept here and run after the rendering.
    /// </summary>
    internal class CFunctionListMenuItem : ToolStripMenuItem
    {
        private PaintEventHandler m_Paint;

        public new event PaintEventHandler Paint
        {
            add
            {
                m_Paint += value;
            }
            remove
            {
                m_Paint -= value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Paint != null)
            {
                m_Paint(this, e);
            }
        }
    }
}
