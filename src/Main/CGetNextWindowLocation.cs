using System.Drawing;
using System.Windows.Forms;

namespace MultipleWindowPrompt
{
    /// <summary>
    /// Places popup windows (call windows, memo reminders) in a cascade: each new window opens a
    /// step below and to the right of the last one, so it does not hide it.
    /// </summary>
    public static class CGetNextWindowLocation
    {
        // Cascade step in pixels
        private const int STEP = 20;

        /// <summary>
        /// Returns the position of the window after the one at ptCurrent. A window of szWindow
        /// that would leave the working area at that position starts again at its top-left corner.
        /// </summary>
        public static Point CGetNextLocation(Point ptCurrent, Size szWindow)
        {
            Rectangle rcWork = Screen.GetWorkingArea(ptCurrent);
            Point ptNext = new Point(ptCurrent.X + STEP, ptCurrent.Y + STEP);

            if (ptNext.X + szWindow.Width > rcWork.Right || ptNext.Y + szWindow.Height > rcWork.Bottom)
            {
                ptNext = rcWork.Location;
            }
            return ptNext;
        }
    }
}
