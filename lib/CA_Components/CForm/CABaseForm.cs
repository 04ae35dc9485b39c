using System;
using System.Windows.Forms;

namespace Components.CForm
{
    /// <summary>
    /// Base of the program's forms. Every instance is known to FormCollector from construction
    /// until it is disposed, so a language change can re-text the forms that exist.
    /// </summary>
    public class CABaseForm : Form
    {
        private bool m_bInVisibleChanged;

        public CABaseForm()
        {
            FormCollector.GetInstance.Add(this);
        }

        /// <summary>
        /// Mono raises VisibleChanged again while it maps the window of a form that sits inside
        /// another form's panel; a change raised from inside the handler is not handled again.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (m_bInVisibleChanged)
            {
                return;
            }
            m_bInVisibleChanged = true;
            try
            {
                base.OnVisibleChanged(e);
            }
            finally
            {
                m_bInVisibleChanged = false;
            }
        }

        /// <summary>
        /// Mono makes the window of a hidden form visible when its handle is made again (e.g.
        /// ShowInTaskbar set after the handle exists, as the options page's own contact does);
        /// Windows keeps it hidden.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (RecreatingHandle && !Visible)
                {
                    cp.Style &= ~0x10000000; // WS_VISIBLE
                }
                return cp;
            }
        }

        /// <summary>
        /// Windows keeps a window with a border inside its MinimumSize and MaximumSize whatever
        /// sets its bounds, the AutoSize layout too; Mono leaves that to the window manager, so
        /// an AutoSize form shrank below its MinimumSize. The same limits are kept here.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (TopLevel && FormBorderStyle != FormBorderStyle.None && WindowState == FormWindowState.Normal)
            {
                if (MaximumSize.Width > 0)
                {
                    width = Math.Min(width, MaximumSize.Width);
                }
                if (MaximumSize.Height > 0)
                {
                    height = Math.Min(height, MaximumSize.Height);
                }
                width = Math.Max(width, MinimumSize.Width);
                height = Math.Max(height, MinimumSize.Height);
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Sets the form's texts from the current language. Derived forms override it, call the
        /// base first and then set their own texts.
        /// </summary>
        public virtual void InitLanguage()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FormCollector.GetInstance.Remove(this);
            }
            base.Dispose(disposing);
        }
    }
}
