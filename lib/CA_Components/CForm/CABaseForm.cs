using System.Windows.Forms;

namespace Components.CForm
{
    /// <summary>
    /// Base of the program's forms. Every instance is known to FormCollector from construction
    /// until it is disposed, so a language change can re-text the forms that exist.
    /// </summary>
    public class CABaseForm : Form
    {
        public CABaseForm()
        {
            FormCollector.GetInstance.Add(this);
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
