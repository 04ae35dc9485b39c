using System.Drawing;

namespace Components.CForm
{
    /// <summary>
    /// The program's main window in its first (login) size, 321 x 736: a new one gives the bounds
    /// that a first-run window is centred with.
    /// </summary>
    public class CMainForm : CABaseForm
    {
        public CMainForm()
        {
            this.Size = new Size(321, 736);
        }
    }
}
