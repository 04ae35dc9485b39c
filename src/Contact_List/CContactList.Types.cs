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

        /// <summary>
        /// Contact types of the main contact table as the contact list names them: the contacts
        /// of the My Contact group are the My List contacts.
        /// </summary>
        public enum ContactTypeList
        {
            MyContactGroup = CEnum.CAContactType.MYList
        }
    }
}
