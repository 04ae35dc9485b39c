using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.CA.OutlookIntegrationDataContracts
{
    [DataContract]
    public class Contact
    {
        [DataMember] public int ContactId;
        [DataMember] public int AsscId;
        [DataMember] public int ContactGroupId;
        [DataMember] public int ContactListGroupId;
        [DataMember] public string ContactName;
        [DataMember] public ContactType ContactType;
        [DataMember] public PhoneType PhoneType;
        [DataMember] public string PhoneOffice;
        [DataMember] public string PhoneMobile;
        [DataMember] public string PhoneHome;
        [DataMember] public string PhoneSecretary;
        [DataMember] public string Door;
        [DataMember] public string Sensor;
        [DataMember] public string Email1;
        [DataMember] public string Email2;
        [DataMember] public string Url1;
        [DataMember] public string Url2;
        [DataMember] public string Url3;
        [DataMember] public string PresenceText;
        [DataMember] public PCStatus PCStatus;
        [DataMember] public PhoneStatus PhoneStatus;
        [DataMember] public ContactAvailability ContactAvailability;
    }

    /// <summary>
    /// Which of the contact's numbers and chat the add-in offers.
    /// </summary>
    [DataContract]
    public class ContactAvailability
    {
        [DataMember] public bool PhoneOfficeEnabled;
        [DataMember] public bool PhoneMobileEnabled;
        [DataMember] public bool PhoneHomeEnabled;
        [DataMember] public bool PhoneSecretaryEnabled;
        [DataMember] public bool ChatEnabled;
    }

    /// <summary>
    /// A tab of the contact list (the Primary list or a My List tab) with its sub-groups and
    /// contacts.
    /// </summary>
    [DataContract]
    public class ContactGroup
    {
        [DataMember] public int ContactGroupId;
        [DataMember] public int ContactGroupIndex;
        [DataMember] public string ContactGroupName;
        [DataMember] public ContactGroupType ContactGroupType;
        [DataMember] public List<ContactListGroup> ContactListGroupList;
        [DataMember] public List<Contact> ContactsList;
    }

    /// <summary>
    /// A sub-group of a tab: a department, a contact group or a My List group.
    /// </summary>
    [DataContract]
    public class ContactListGroup
    {
        [DataMember] public int ContactGroupId;
        [DataMember] public int ContactListGroupId;
        [DataMember] public int ContactListGroupIndex;
        [DataMember] public string ContactListGroupName;
        [DataMember] public ContactListGroupType ContactListGroupType;
    }

    /// <summary>
    /// A contact's changed presence, found by its extension (PhoneOffice) and PBX (AsscId).
    /// </summary>
    [DataContract]
    public class ContactPresenceData
    {
        [DataMember] public int AsscId;
        [DataMember] public string PhoneOffice;
        [DataMember] public PCStatus PCStatus;
        [DataMember] public PhoneStatus PhoneStatus;
        [DataMember] public string PresenceText;
    }
}
