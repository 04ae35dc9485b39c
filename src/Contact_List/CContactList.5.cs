using System.Windows.Forms;
using Components.CForm;
using Components.CDialog;
using LoggerIF;
using CA.Main;

namespace CA.Contact_List
{
    public partial class CContactList : CABaseForm
    {
        /// <summary>
        /// Starts at -1; nothing in this part of the class reads or changes it.
        /// </summary>
        private static int m_intAddNew = -1;

        public delegate bool GetIsParentPageShownDel();
        public delegate void ShowInvalidImageErrorOnFormShownDel(string errorMsg);
    }
}
