using System;
using System.Windows.Forms;
using Components.CImageComboBox;

namespace Components.CEventTextBox
{
    /// <summary>
    /// A number box with a drop-down list that tells its form when text is pasted into it
    /// (Ctrl+V or Shift+Insert), before the pasted text arrives, so the form can clean up the
    /// pasted number when the text changes.
    /// </summary>
    public class CEventBox : CDividerCombox
    {
        public event EventHandler PasteReceived;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert))
            {
                if (PasteReceived != null)
                {
                    PasteReceived(this, EventArgs.Empty);
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
