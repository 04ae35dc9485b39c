namespace Components.CCustomItems
{
    /// <summary>
    /// The pictures a contact list asks its window for (CCAContactList.GetIconViewImage): the
    /// contact's status picture and its message picture.
    /// </summary>
    public static class CDataGridViewMyList
    {
        public enum enIconViewImage
        {
            sContact,
            sMessage
        }
    }
}
