using System.ComponentModel;
using System.Windows.Forms;

namespace Components.CCustomItems
{
    /// <summary>
    /// A menu item whose text is cut with "..." when it is wider than the menu allows (an e-mail
    /// address, for example). A cut text is shown in full as the item's tool tip.
    /// </summary>
    public class ToolStripMenuItemWithEllipsis : ToolStripMenuItem
    {
        private const int MAX_TEXT_WIDTH = 300;
        private const string ELLIPSIS = "...";

        public ToolStripMenuItemWithEllipsis(IContainer container)
        {
            container.Add(this);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string shown = value ?? string.Empty;
                if (TextRenderer.MeasureText(shown, this.Font).Width > MAX_TEXT_WIDTH)
                {
                    while (shown.Length > 0 && TextRenderer.MeasureText(shown + ELLIPSIS, this.Font).Width > MAX_TEXT_WIDTH)
                    {
                        shown = shown.Substring(0, shown.Length - 1);
                    }
                    shown += ELLIPSIS;
                    this.ToolTipText = value;
                }
                else
                {
                    this.ToolTipText = string.Empty;
                }
                base.Text = shown;
            }
        }
    }
}
