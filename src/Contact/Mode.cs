namespace CA.Contact
{
    /// <summary>
    /// Which group table the group editor works on: the groups of the personal contacts, the
    /// groups of the My List contacts, or the My List tabs. PUBLIC and MYLIST are other names of
    /// ContactListGroup and MyListContactGroup.
    /// </summary>
    public enum Mode
    {
        ContactListGroup = 0,
        MyListContactGroup,
        MyListTab,
        PUBLIC = ContactListGroup,
        MYLIST = MyListContactGroup
    }
}
