using System.Drawing;
using System.Windows.Forms;
using Components.CForm;

namespace Components.CDialog
{
    /// <summary>
    /// Base of the program's fixed-size dialogs: no resizing, no task bar button, centred on the
    /// owner. The three sizes differ only in the starting client size.
    /// </summary>
    public class CSmallDialog : CABaseForm
    {
        public CSmallDialog()
        {
            CMediumDialog.SetDialogStyle(this, new Size(300, 200));
        }
    }

    public class CMediumDialog : CABaseForm
    {
        public CMediumDialog()
        {
            SetDialogStyle(this, new Size(420, 360));
        }

        internal static void SetDialogStyle(Form form, Size clientSize)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = clientSize;
        }
    }

    public class CLargeDialog : CABaseForm
    {
        public CLargeDialog()
        {
            CMediumDialog.SetDialogStyle(this, new Size(560, 480));
        }
    }
}
