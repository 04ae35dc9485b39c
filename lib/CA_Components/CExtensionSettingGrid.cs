using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// The grid of the extension settings; it paints through a buffer so that the many status
    /// updates do not flicker.
    /// </summary>
    public class CExtensionSettingGrid : DataGridView
    {
        public CExtensionSettingGrid()
        {
            this.DoubleBuffered = true;
        }
    }
}
