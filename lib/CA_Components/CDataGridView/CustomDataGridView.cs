using System.Windows.Forms;

namespace Components.CDataGridView
{
    /// <summary>
    /// The program's list grid; it paints through a buffer so that filtering and sorting do not
    /// flicker.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {
            this.DoubleBuffered = true;
        }
    }
}
