using System.Collections.Generic;

namespace Components.CForm
{
    /// <summary>
    /// Keeps the forms that exist, in the order they were made, so that UpdateLanguage can give
    /// each one the texts of a newly loaded language.
    /// </summary>
    public class FormCollector
    {
        private static FormCollector m_Instance;
        private readonly List<CABaseForm> m_Forms = new List<CABaseForm>();

        private FormCollector()
        {
        }

        public static FormCollector GetInstance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new FormCollector();
                }
                return m_Instance;
            }
        }

        internal void Add(CABaseForm form)
        {
            lock (m_Forms)
            {
                m_Forms.Add(form);
            }
        }

        internal void Remove(CABaseForm form)
        {
            lock (m_Forms)
            {
                m_Forms.Remove(form);
            }
        }

        /// <summary>
        /// Calls InitLanguage on every form that is not disposed. The list is copied first,
        /// because a form may make or close other forms while it re-texts itself.
        /// </summary>
        public void UpdateLanguage()
        {
            CABaseForm[] forms;
            lock (m_Forms)
            {
                forms = m_Forms.ToArray();
            }
            foreach (CABaseForm form in forms)
            {
                if (!form.IsDisposed)
                {
                    form.InitLanguage();
                }
            }
        }
    }
}
