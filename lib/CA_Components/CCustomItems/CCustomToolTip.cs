using System.Windows.Forms;

namespace Components.CCustomItems
{
    /// <summary>
    /// One tool tip shared by the program's buttons.
    /// </summary>
    public static class CCustomToolTip
    {
        private static readonly ToolTip m_ToolTip = new ToolTip();

        /// <summary>
        /// Shows text as the control's tool tip; an empty text removes it.
        /// </summary>
        public static void AttachToolTips(Control control, string text)
        {
            m_ToolTip.SetToolTip(control, text);
        }
    }
}
