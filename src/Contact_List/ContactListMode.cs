namespace CA.Contact_List
{
    /// <summary>
    /// Which contact the contact editor works on; it decides where the editor reads and saves.
    /// PersonalContact is 0: the contact list takes 0 as a contact added from the history.
    /// </summary>
    public enum ContactListMode
    {
        PersonalContact = 0,
        MyList,
        CommonContact,
        OptionContact
    }

    /// <summary>
    /// Contact device as stored in Contact_Type and as the index of the editor's type box:
    /// 0 phone (extension), 1 door phone, 2 sensor.
    /// </summary>
    public enum DBVALUE_CONTACTTYPE
    {
        EXTENSION = 0,
        DOOR = 1,
        SENSOR = 2
    }
}
