using System.ComponentModel;
using System.Windows.Forms;

namespace Components.CToolStrip
{
    /// <summary>
    /// A tool strip whose buttons work on the first click even when its window is not active
    /// (ClickThrough); a plain tool strip only activates the window on that click.
    /// </summary>
    public class CToolStripEx : ToolStrip
    {
        private const int WM_MOUSEACTIVATE = 0x21;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        public CToolStripEx(IContainer container)
        {
            container.Add(this);
        }

        public bool ClickThrough { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (ClickThrough && m.Msg == WM_MOUSEACTIVATE && m.Result == (System.IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (System.IntPtr)MA_ACTIVATE;
            }
        }
    }
}
