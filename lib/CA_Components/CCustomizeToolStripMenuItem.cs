using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Components
{
    /// <summary>
    /// A menu item that tells its form when Escape is pressed in the menu it belongs to, so the
    /// form can close the whole menu rather than only the innermost level.
    /// </summary>
    public class CCustomizeToolStripMenuItem : ToolStripMenuItem
    {
        private ToolStrip m_Owner;

        public event EventHandler EscapeButton_Press;

        public CCustomizeToolStripMenuItem(IContainer container)
        {
            container.Add(this);
        }

        protected override void OnOwnerChanged(EventArgs e)
        {
            if (m_Owner != null)
            {
                m_Owner.PreviewKeyDown -= Owner_PreviewKeyDown;
            }
            m_Owner = this.Owner;
            if (m_Owner != null)
            {
                m_Owner.PreviewKeyDown += Owner_PreviewKeyDown;
            }
            base.OnOwnerChanged(e);
        }

        private void Owner_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && EscapeButton_Press != null)
            {
                EscapeButton_Press(this, EventArgs.Empty);
            }
        }
    }
}
