namespace CA.One_Look_Search
{
    /// <summary>
    /// Kind of number in the PhoneType column of a search result. The alternate kind shares 0 with
    /// CEnum.PhoneType.PhoneNumber, so contacts and directory people are dialled as they are; an
    /// enterprise number gets the branch network access code in front, and an office number is not
    /// dialled from the search window. Door (1) and sensor (2) rows are none of these.
    /// </summary>
    public enum EnumCaPhoneNumType
    {
        PhoneNumTypeAlternate = 0,
        PhoneNumTypeEnterprise = 3,
        PhoneNumTypeOffice = 4
    }
}
