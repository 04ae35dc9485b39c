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
