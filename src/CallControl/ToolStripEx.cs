/*
 * Lets a click on this tool strip act on its item even while the owning window is inactive,
 * instead of that first click only activating the window.
 */
using System;
using System.Windows.Forms;

namespace CA.CallControl
{
    public class ToolStripEx : ToolStrip
    {
        private bool clickThrough = true;
        public bool ClickThrough
        {
            get { return clickThrough; }
            set { clickThrough = value; }
        }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // After default handling, a reply of MA_ACTIVATEANDEAT (activate and discard the
            // click) becomes MA_ACTIVATE, so the click is delivered too. Setting ClickThrough to
            // false keeps the default reply.
            if (clickThrough && m.Msg == NativeConstants.WM_MOUSEACTIVATE
                 && m.Result == (IntPtr)NativeConstants.MA_ACTIVATEANDEAT)
            {
                m.Result = (IntPtr)NativeConstants.MA_ACTIVATE;
            }
        }
    }

    internal sealed class NativeConstants
    {
        internal const uint WM_MOUSEACTIVATE = 0x0021;
        internal const uint MA_ACTIVATE = 1;
        internal const uint MA_ACTIVATEANDEAT = 2;
        internal const uint MA_NOACTIVATE = 3;
        internal const uint MA_NOACTIVATEANDEAT = 4;
    }
}
