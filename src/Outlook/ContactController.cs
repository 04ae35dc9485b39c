/*
 * Connects the OIAPI integration API with the contact DataTables held in CDataBuffer, in both
 * directions. The constructor subscribes to OIAPI requests and to the row events of three group
 * tables. On a contacts-data request it rebuilds contactGroupList and sends it back: one group per
 * MyList tab in server mode, then a final Primary group, each with its list groups and its
 * contacts with presence attached. Row edits and callers' change reports become Contact,
 * ContactGroup or ContactListGroup objects, pushed to OIAPI as added, updated or deleted
 * notifications. Every public method returns early while OIAPI's ConnectionState is Invalid.
 */
using CA.Common;
using CA.Main;
using Components.CCustomItems;
using LoggerIF;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace CA.Outlook
{
    using Contact = Lorvolin.CA.OutlookIntegrationDataContracts.Contact;
    /// <summary>
    /// Keeps no contact data of its own apart from contactGroupList. Everything is read from
    /// CDataBuffer's static tables when a request or row event arrives, so each result reflects
    /// what those tables hold at that moment.
    /// </summary>
    public class ContactController : IContactController
    {
        /// <summary>
        /// Source of every incoming request and target of every notification. It stays null when
        /// the constructor was given null, and then no handlers are attached.
        /// </summary>
        private OIAPI OIAPI;
        /// <summary>
        /// Turns a raw network status into the presence text and the PC and phone status copied
        /// onto each Contact built from a table row.
        /// </summary>
        private IPresenceController presenceController;

        #region Events
        /// <summary>
        /// Raised with the association id, chat type and caller number exactly as OIAPI delivered
        /// them to OIAPI_OnStartChat.
        /// </summary>
        public event EventHandler<EventArgs<int, ChatType, string>> StartChat;
        /// <summary>
        /// Raised only for non-null contacts, and only when at least one subscriber exists when
        /// OIAPI asks for menu properties.
        /// </summary>
        public event EventHandler<EventArgs<Contact>> GetContactMenuProperty;
        /// <summary>
        /// Carries the dictionary from OIAPI as received. This class neither reads nor changes its
        /// entries.
        /// </summary>
        public event EventHandler<EventArgs<Dictionary<string, string>>> GetOutlookContactNameListResponse;
        #endregion

        #region Constructors
        /// <summary>
        /// CA Plug-in - ContactController Constructor
        /// </summary>
        public ContactController(OIAPI OIAPI, IPresenceController PresenceController)
        {
            // With a null OIAPI nothing is stored or subscribed, the DataTable row events
            // included, and both fields stay null.
            if (OIAPI != null)
            {
                // Both fields are assigned before any subscription, because
                // OIAPI_OnGetContactsData uses this.OIAPI and presenceController as soon as it
                // runs.
                this.OIAPI = OIAPI;
                this.presenceController = PresenceController;

                this.OIAPI.OnStartChat += new StartChatEventHandler(OIAPI_OnStartChat);
                this.OIAPI.OnGetOutlookContactNameResponse += new GetOutlookContactNameResponseEventHandler(OIAPI_OnGetOutlookContactNameResponse);
                this.OIAPI.OnGetOutlookContactNameListResponse += new GetOutlookContactNameListResponseEventHandler(OIAPI_OnGetOutlookContactNameListResponse);
                this.OIAPI.OnGetContactsData += OIAPI_OnGetContactsData;
                this.OIAPI.OnGetContactMenuProperty += OIAPI_OnGetContactMenuProperty;

                // Register ContactListManager RowChanged
                this.RegisterContactDataRowChangedEvent();
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Relays a chat start to StartChat subscribers. With no subscriber the request is dropped
        /// and nothing is logged.
        /// </summary>
        private void OIAPI_OnStartChat(int asscId, ChatType chatType, string callerNumber)
        {
            if (StartChat != null)
            {
                // Logging comes after the subscribers return, so an exception from a subscriber
                // skips the log line.
                StartChat(this, new EventArgs<int, ChatType, string>(asscId, chatType, callerNumber));
                CDebugLog.writeInfo(string.Format("[OIAPI] OnStartChat - asscId::{0}, chatType::{1}, callerNumber::{2}"
                                                    , asscId, chatType, callerNumber));
            }
        }

        /// <summary>
        /// Raises no event. The reply is written into CDataBuffer's static OutlookFindName, then
        /// OutlookResult is set to true, so other code can pick it up there. callerNumber is used
        /// only in the log.
        /// </summary>
        private void OIAPI_OnGetOutlookContactNameResponse(string callerNumber, string callerName)
        {
            CDataBuffer.OutlookFindName = callerName;
            CDataBuffer.OutlookResult = true;
            CDebugLog.writeInfo(string.Format("[OIAPI] OnGetOutlookContactNameResponse - callerNumber::{0}, callerName::{1}"
                                                    , callerNumber, callerName));
        }

        /// <summary>
        /// Forwards the reply only when someone listens. Otherwise it is discarded without logging.
        /// </summary>
        private void OIAPI_OnGetOutlookContactNameListResponse(Dictionary<string, string> contactDictionary)
        {
            if (GetOutlookContactNameListResponse != null)
            {
                GetOutlookContactNameListResponse(this, new EventArgs<Dictionary<string, string>>(contactDictionary));
                CDebugLog.writeInfo(string.Format("[OIAPI] OnGetOutlookContactNameListResponse - contactDictionary.count::{0}"
                                                        , contactDictionary.Count.ToString()));
            }
        }

        /// <summary>
        /// Cleared and rebuilt by each contacts-data request and otherwise only read. After a load
        /// its Count equals the Id of the Primary group added last. GetContact and
        /// dtblContactGroupList_RowChanged reuse that Count as the group id for local and server
        /// entries. Example: two MyList tabs give the Primary group Id 3, and Count becomes 3.
        /// Before the first request Count is 0.
        /// </summary>
        private List<ContactGroup> contactGroupList = new List<ContactGroup>();
        /// <summary>
        /// Answers OIAPI's contacts-data request by rebuilding contactGroupList and sending it
        /// back. LoadContactGroup catches its own errors, so a failure part way still sends the
        /// groups built so far. Only an exception in this method, from the console dump or the
        /// notify call, skips the response.
        /// </summary>
        private void OIAPI_OnGetContactsData()
        {
            try
            {
                // Clearing first keeps groups from an earlier request from being sent again, and
                // resets Count, from which the Primary group's Id and index are derived.
                this.contactGroupList.Clear();
                this.LoadContactGroup();

                if (this.contactGroupList != null)
                {
                    for (int i = 0; i < this.contactGroupList.Count; i++)
                    {
                        ContactGroup cg = this.contactGroupList[i];
                        // Writes every group and its contacts to the console. This output has no
                        // effect on what is sent.
                        Console.WriteLine("ID= " + cg.ContactGroupId.ToString() + " Name=" + cg.ContactGroupName);
                        Console.WriteLine("==========================================================================");
                        foreach (Contact c in cg.ContactsList)
                        {
                            Console.WriteLine("contact " + c.PhoneOffice + ", name " + c.ContactName + ", type " + c.ContactType
                                + "," + c.PhoneType.ToString() + ",  CG " + c.ContactGroupId.ToString() + ", CLG " + c.ContactListGroupId.ToString());
                        }
                    }
                }

                // Sent even when the list holds only the Primary group, as happens outside server
                // mode.
                this.OIAPI.NotifyGetContactsDataResponse(this.contactGroupList);
                CDebugLog.writeInfo(string.Format("[OIAPI] NotifyGetContactsDataResponse - contactGroupList.count::{0}"
                                                        , this.contactGroupList.Count.ToString()));
            }
            catch (Exception ex)
            {
                // Only the message is logged. OIAPI then gets no response for this request.
                CErrorLog.writeError(string.Format("[OIAPI] OnGetContactsData - {0}", ex.Message));
            }

        }

        /// <summary>
        /// Only when a subscriber exists is the contact checked. A null contact is then logged as
        /// an error and not forwarded. With no subscriber both cases are ignored silently.
        /// </summary>
        private void OIAPI_OnGetContactMenuProperty(Contact contact)
        {
            if (GetContactMenuProperty != null)
            {
                if (contact != null)
                {
                    GetContactMenuProperty(this, new EventArgs<Contact>(contact));
                    CDebugLog.writeInfo(string.Format("[OIAPI] OnGetContactMenuProperty - PhoneOffice::{0}, ContactName::{1}, ContactType::{2}, AsscId::{3}"
                                                                    , contact.PhoneOffice, contact.ContactName, contact.ContactType.ToString()
                                                                    , contact.AsscId.ToString()));
                }
                else
                {
                    CErrorLog.writeError("[OIAPI] OnGetContactMenuProperty - Null Contact is received.");
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Appends groups to contactGroupList. First comes one MyListPrimary group per
        /// dtblMYListTab row, in server mode only, then one Primary group named after the own
        /// server. Each group's list groups come from LoadContactListGroups. Its contacts are the
        /// concatenation of LoadContacts over those list groups, in list-group order.
        /// </summary>
        private void LoadContactGroup()
        {
            ContactGroup contactGroup = null;

            // One catch covers the whole build. An exception in any tab row, for example an ID
            // that is not an int, stops the loop, so neither the remaining tabs nor the Primary
            // group are added.
            try
            {
                // Outside server mode, or without the tab table, no MyList groups are produced.
                // The Primary group is then the only entry, with Id 1 and index 0.
                if (CDataBuffer.boIsServerMode && CDataBuffer.dtblMYListTab != null)
                {
                    foreach (DataRow dr in CDataBuffer.dtblMYListTab.Rows)
                    {
                        contactGroup = new ContactGroup();
                        contactGroup.ContactGroupId = (int)dr["ID"];
                        // Sequence is 1-based in the table while indexes are 0-based, so Sequence
                        // 1 gives ContactGroupIndex 0.
                        contactGroup.ContactGroupIndex = (int)dr["Sequence"] - 1;
                        contactGroup.ContactGroupName = dr["Group_Name"].ToString();
                        contactGroup.ContactGroupType = ContactGroupType.MyListPrimary;
                        // The tab's table ID is passed down, so its list groups and their contact
                        // filters refer to that tab.
                        contactGroup.ContactListGroupList = this.LoadContactListGroups(contactGroup.ContactGroupId, contactGroup.ContactGroupType);

                        List<Contact> contactList = new List<Contact>();
                        foreach (ContactListGroup clg in contactGroup.ContactListGroupList)
                        {
                            List<Contact> lstContacts = null;
                            // A list group with no matching contacts, where LoadContacts returns
                            // false, adds no contacts but stays in ContactListGroupList.
                            if (this.LoadContacts(clg, contactGroup.ContactGroupType, out lstContacts))
                            {
                                contactList.AddRange(lstContacts);
                            }
                        }
                        contactGroup.ContactsList = contactList;
                        this.contactGroupList.Add(contactGroup);
                    }
                }

                contactGroup = new ContactGroup();
                // Id and index follow the MyList groups already in the list. With two tabs loaded,
                // Id is 3 and index is 2.
                contactGroup.ContactGroupId = this.contactGroupList.Count + 1;
                contactGroup.ContactGroupIndex = this.contactGroupList.Count;
                contactGroup.ContactGroupName = CDataBuffer.OwnServerName;
                contactGroup.ContactGroupType = ContactGroupType.Primary;
                contactGroup.ContactListGroupList = this.LoadContactListGroups(contactGroup.ContactGroupId, contactGroup.ContactGroupType);

                List<Contact> contactsList = new List<Contact>();
                // Departments come first in this list, so their contacts lead ContactsList,
                // followed by those of the contact groups and placeholders.
                foreach (ContactListGroup clg in contactGroup.ContactListGroupList)
                {
                    List<Contact> lstContacts = null;
                    if (this.LoadContacts(clg, contactGroup.ContactGroupType, out lstContacts))
                    {
                        contactsList.AddRange(lstContacts);
                    }

                    // Replace CLGId to negative number for DragDrop purpose
                    if (clg.ContactListGroupType == ContactListGroupType.Department)
                    {
                        // Negated only after LoadContacts has filtered with the positive id. This
                        // matches the negative ContactListGroupId that LoadContacts gives server
                        // contacts. Example: department 4 is selected as ContactGroup = '4' and
                        // then reported as -4 on both the list group and its contacts.
                        clg.ContactListGroupId = -clg.ContactListGroupId;
                    }
                }
                contactGroup.ContactsList = contactsList;
                // Added last, so contactGroupList.Count equals this group's Id from here on.
                this.contactGroupList.Add(contactGroup);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactController - LoadContactGroup] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds the list groups for one group. MyListPrimary, in server mode only, gives one
        /// MyListSecondary per dtblMyListContactGroup row plus a trailing placeholder with id -1,
        /// index -1 and no name. Primary gives departments, then contact groups, then placeholders
        /// for ids used in the Main contact table but missing from both. Any other type yields an
        /// empty list; after an error the list returned holds whatever was collected before it.
        /// </summary>
        private List<ContactListGroup> LoadContactListGroups(int contactGroupId, ContactGroupType contactTab)
        {
            List<ContactListGroup> contactListGroupList = new List<ContactListGroup>();
            ContactListGroup contactListGroup;
            DataTable dt = null;

            try
            {
                switch (contactTab)
                {
                    case ContactGroupType.MyListPrimary: // CLG: My List Contact Group
                        // Outside server mode a MyList tab gets no list groups at all, and so no
                        // contacts.
                        if (CDataBuffer.boIsServerMode)
                        {
                            if (CDataBuffer.dtblMyListContactGroup != null)
                            {
                                foreach (DataRow dr in CDataBuffer.dtblMyListContactGroup.Rows)
                                {
                                    contactListGroup = this.CreateContactListGroup(contactGroupId, (int)dr["ID"]
                                                                                , (int)dr["Sequence"] - 1
                                                                                , dr["Group_Name"].ToString()
                                                                                , ContactListGroupType.MyListSecondary);
                                    contactListGroupList.Add(contactListGroup);
                                }
                            }

                            // The -1 placeholder is added even when the MyList group table is
                            // missing, so each tab in server mode has at least one list group.
                            // LoadContacts then selects rows with ContactGroup = '-1' for it.
                            contactListGroup = this.CreateContactListGroup(contactGroupId, -1, -1, string.Empty, ContactListGroupType.MyListSecondary);
                            contactListGroupList.Add(contactListGroup);
                        }
                        break;
                    case ContactGroupType.Primary: // CLG: UserList Contact Group
                        // CLG: Department
                        if (CDataBuffer.boIsServerMode && CDataBuffer.lstServerDepartment != null)
                        {
                            // Read only in server mode. Departments are listed in the order
                            // lstServerDepartment holds them.
                            foreach (ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment dep in CDataBuffer.lstServerDepartment)
                            {
                                // A department's id is its iLocation and its index is iLocation -
                                // 1, so location 3 gives index 2.
                                contactListGroup = this.CreateContactListGroup(contactGroupId, dep.iLocation, dep.iLocation - 1
                                                                                , dep.departmentName, ContactListGroupType.Department);
                                contactListGroupList.Add(contactListGroup);
                            }
                        }

                        // CLG: Contact Group
                        if (CDataBuffer.dtblContactGroupList != null)
                        {
                            // Contact groups are listed regardless of server mode, with index
                            // Sequence - 1 as for MyList groups.
                            foreach (DataRow dr in CDataBuffer.dtblContactGroupList.Rows)
                            {
                                contactListGroup = this.CreateContactListGroup(contactGroupId, (int)dr["ID"]
                                                                                , (int)dr["Sequence"] - 1
                                                                                , dr["Group_Name"].ToString()
                                                                                , ContactListGroupType.Group);
                                contactListGroupList.Add(contactListGroup);
                            }
                        }

                        // ToTable(true, ...) yields the distinct ContactType and ContactGroup
                        // pairs used by contacts in the Main table. Each id is therefore examined
                        // once per contact type, however many contacts use it.
                        dt = CDataBuffer.g_dsContactListInfo.Tables["Main"]
                                                .DefaultView.ToTable(true, new string[] { "ContactType", "ContactGroup" });
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                int cgId = 0;
                                // A ContactGroup value that does not parse as an integer leaves
                                // cgId at 0, and the pair is checked as id 0.
                                Int32.TryParse(dr["ContactGroup"].ToString(), out cgId);

                                // Only Server and LocalContact pairs can add a placeholder. Pairs
                                // of other contact types are skipped.
                                switch ((ContactType)dr["ContactType"])
                                {
                                    case ContactType.Server:
                                        // Adds an unnamed Department placeholder with index -1 for
                                        // a server group id that matches no department, so
                                        // LoadContacts is still run for those contacts. Example:
                                        // departments at locations 1 and 2 plus server contacts in
                                        // group 5 give an extra Department with id 5.
                                        if (!CDataBuffer.lstServerDepartment
                                                .Exists(dep => dep.iLocation == cgId))
                                        {
                                            contactListGroup = this.CreateContactListGroup(contactGroupId, cgId, -1, string.Empty, ContactListGroupType.Department);
                                            contactListGroupList.Add(contactListGroup);
                                        }
                                        break;
                                    case ContactType.LocalContact:
                                        // Rows.Contains looks the id up by the table's primary
                                        // key, so dtblContactGroupList needs one. Without a
                                        // primary key ADO.NET throws, the catch logs it, and the
                                        // list collected so far is returned.
                                        if (!CDataBuffer.dtblContactGroupList.Rows.Contains(cgId))
                                        {
                                            // Goes through CreateContactListGroup with an empty
                                            // name, so a placeholder is never promoted to Primary
                                            // and stays a Group.
                                            contactListGroup = this.CreateContactListGroup(contactGroupId, cgId, -1, string.Empty, ContactListGroupType.Group);
                                            contactListGroupList.Add(contactListGroup);
                                        }
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactController - LoadContactListGroups] {0}", ex.Message));
            }

            return contactListGroupList;
        }

        /// <summary>
        /// Fills a ContactListGroup from the arguments and settles its type. A Group named
        /// CEnum.Contact_Group.Business at index 0, or CEnum.Contact_Group.Private at index 1, is
        /// reported as Primary. The same names at other positions stay Group. On an exception the
        /// partly filled object is still returned.
        /// </summary>
        private ContactListGroup CreateContactListGroup(int contactGroupId, int contactListGroupId, int contactListGroupIndex
                                                            , string contactListGroupName, ContactListGroupType contactListGroupType)
        {
            ContactListGroup contactListGroup = new ContactListGroup();

            try
            {
                contactListGroup.ContactGroupId = contactGroupId;
                contactListGroup.ContactListGroupId = contactListGroupId;
                contactListGroup.ContactListGroupIndex = contactListGroupIndex;
                contactListGroup.ContactListGroupName = contactListGroupName;

                // Change Contact List Group Type to pass the CAGUI
                if (ContactListGroupType.Group == contactListGroupType)
                {
                    // A null name makes Equals throw here. The type assignment below is then
                    // skipped, and ContactListGroupType keeps the value the new object started
                    // with.
                    if (contactListGroupName.Equals(CEnum.Contact_Group.Business) && contactListGroupIndex == 0)
                    {
                        contactListGroupType = ContactListGroupType.Primary;
                    }
                    else if (contactListGroupName.Equals(CEnum.Contact_Group.Private) && contactListGroupIndex == 1)
                    {
                        contactListGroupType = ContactListGroupType.Primary;
                    }
                }

                // Every non-Group type, and any Group that is not promoted, is stored exactly as
                // passed in.
                contactListGroup.ContactListGroupType = contactListGroupType;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactController - CreateContactListGroup] {0}", ex.Message));
            }

            return contactListGroup;
        }

        /// <summary>
        /// Selects the rows of one list group and converts them with the row-based overload.
        /// Returns true only when at least one contact was produced. contactList is never null: it
        /// is empty after a failure and for a group type other than the two handled.
        /// </summary>
        private bool LoadContacts(ContactListGroup clg, ContactGroupType contactTab, out List<Contact> contactList)
        {
            contactList = new List<Contact>();
            StringBuilder strFilter = new StringBuilder();
            // The filter is a DataTable.Select expression with quoted values, so list group 5
            // starts as ContactGroup = '5'.
            strFilter.Append("ContactGroup = '"); // For both ContactMainList & MyListmng
            strFilter.Append(clg.ContactListGroupId + "'");

            try
            {
                switch (contactTab)
                {
                    case ContactGroupType.MyListPrimary:
                        // MyList rows must also match the tab. List group -1 of tab 2 becomes
                        // ContactGroup = '-1' AND TabGroupIndex = '2'.
                        strFilter.Append(" AND TabGroupIndex = '");
                        strFilter.Append(clg.ContactGroupId + "'");
                        DataRow[] mrows = CDataBuffer.g_dsContactListInfo.Tables["MYList"]
                                                .Select(strFilter.ToString());
                        // The group and list-group ids are passed on so every contact is stamped
                        // with the list group it was selected for.
                        contactList = this.LoadContacts(clg.ContactGroupId, clg.ContactListGroupId, mrows);
                        mrows = null;
                        break;
                    case ContactGroupType.Primary:
                        strFilter.Append(" AND ContactType = '");
                        // Group and promoted Primary list groups hold local contacts; Department
                        // list groups, placeholders included, hold server contacts. A department
                        // and a contact group can share a numeric id, so this type test decides
                        // which rows of that id are taken.
                        if (clg.ContactListGroupType == ContactListGroupType.Group
                            || clg.ContactListGroupType == ContactListGroupType.Primary)
                        {
                            strFilter.Append((int)ContactType.LocalContact + "'");
                        }
                        else
                        {
                            strFilter.Append((int)ContactType.Server + "'");
                        }
                        // Reads the Main table, the same one whose distinct pairs produced the
                        // placeholders in LoadContactListGroups.
                        DataRow[] urows = CDataBuffer.g_dsContactListInfo.Tables["Main"]
                                                .Select(strFilter.ToString());
                        contactList = this.LoadContacts(clg.ContactGroupId, clg.ContactListGroupId, urows);
                        urows = null;
                        break;
                }

                return contactList.Count > 0;
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactController - LoadContacts] {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Turns already filtered rows into Contacts. Each one gets the given group and list-group
        /// ids, its presence, and the availability and URLs for its type. If a row fails, the loop
        /// stops, the error is logged and the contacts finished before it are returned.
        /// </summary>
        private List<Contact> LoadContacts(int contactGroupId, int contactListGroupId, DataRow[] drFiltered)
        {
            List<Contact> contactList = new List<Contact>();
            DataRow drDetail;
            Contact contact;
            NetworkStatus netStatus;
            PresenceData presence;

            try
            {
                // A null or empty row array gives an empty list without touching the presence
                // controller.
                if (drFiltered != null && drFiltered.Length > 0)
                {
                    foreach (DataRow dr in drFiltered)
                    {
                        contact = new Contact();
                        contact.ContactGroupId = contactGroupId;
                        contact.ContactListGroupId = contactListGroupId;
                        // Every cast below needs the column to hold exactly that type. A DBNull or
                        // a different type throws and ends the loop, as described above.
                        contact.AsscId = (int)dr["PBXAssocId"];
                        contact.ContactId = (int)dr["contactID"];
                        contact.ContactName = dr["DisplayName"].ToString();
                        contact.ContactType = (ContactType)dr["ContactType"];
                        contact.PhoneType = (PhoneType)dr["PhoneType"];
                        // An Office phone with ExtFlag 1 is reported as SoftPhone. Other phone
                        // types keep their stored value even when the flag is set.
                        contact.PhoneType = ((int)dr["ExtFlag"] == 1
                                                && contact.PhoneType == PhoneType.Office)
                                            ? PhoneType.SoftPhone
                                            : contact.PhoneType;
                        contact.PhoneOffice = dr["PhoneOffice"].ToString();
                        contact.PhoneMobile = dr["PhoneMobile"].ToString();
                        contact.PhoneHome = dr["PhoneHome"].ToString();
                        contact.PhoneSecretary = dr["PhoneSecretary"].ToString();
                        contact.Door = dr["Door"].ToString();
                        contact.Sensor = dr["Sensor"].ToString();
                        contact.Email1 = dr["Email"].ToString();
                        contact.Email2 = dr["EmailToSMS"].ToString();

                        // Presence comes from the clsContactListOperation singleton, keyed by
                        // association id and office number, and then goes through
                        // presenceController. Both calls run for every row, whatever the contact
                        // type.
                        netStatus = clsContactListOperation.m_singleton.GetAllContactStatus(contact.AsscId, contact.PhoneOffice);
                        presence = this.presenceController.FilterContactPresenceStatus(netStatus, contact.AsscId);

                        contact.PresenceText = presence.presenceText;
                        contact.PCStatus = presence.pcStatus;
                        contact.PhoneStatus = presence.phoneStatus;

                        // A fresh availability object is set before the type switch, so every
                        // contact has one even when its type is not handled below.
                        contact.ContactAvailability = new ContactAvailability();
                        // MyList and LocalContact entries are fully enabled and take URLs from
                        // their detail table when a row with the same ContactId exists. Server
                        // entries take their flags and URLs from g_dtServerComContactList, looked
                        // up by office number.
                        switch (contact.ContactType)
                        {
                            case ContactType.MyList:
                                contact.ContactAvailability.PhoneOfficeEnabled = true;
                                contact.ContactAvailability.PhoneMobileEnabled = true;
                                contact.ContactAvailability.PhoneHomeEnabled = true;
                                contact.ContactAvailability.PhoneSecretaryEnabled = true;
                                contact.ContactAvailability.ChatEnabled = true;

                                // Rows.Find searches by primary key, so dtblMyList must be keyed
                                // on the contact id. A missing row leaves the URLs unset.
                                drDetail = CDataBuffer.dtblMyList.Rows.Find(contact.ContactId);
                                if (drDetail != null)
                                {
                                    contact.Url1 = drDetail["st_URL"].ToString();
                                    contact.Url2 = drDetail["nd_URL"].ToString();
                                    contact.Url3 = drDetail["th_URL"].ToString();
                                }
                                break;
                            case ContactType.Server:
                                // Looked up by office number, not ContactId. Without a matching
                                // row the availability flags and URLs stay as the new objects hold
                                // them.
                                drDetail = CDataBuffer.g_dtServerComContactList.Rows.Find(contact.PhoneOffice);
                                if (drDetail != null)
                                {
                                    contact.ContactAvailability.PhoneOfficeEnabled = (bool)drDetail["blPOfficeAvailable"];
                                    contact.ContactAvailability.PhoneMobileEnabled = (bool)drDetail["blPMobileAvailable"];
                                    contact.ContactAvailability.PhoneHomeEnabled = (bool)drDetail["blPHomeAvailable"];
                                    contact.ContactAvailability.PhoneSecretaryEnabled = (bool)drDetail["blPSecretaryAvailable"];
                                    contact.ContactAvailability.ChatEnabled = (bool)drDetail["blChatAvailable"];
                                    contact.Url1 = drDetail["url1st"].ToString();
                                    contact.Url2 = drDetail["url2nd"].ToString();
                                    contact.Url3 = drDetail["url3rd"].ToString();
                                }

                                // Required to change ContactListGroupId to negative number for DragDrop purpose
                                contact.ContactListGroupId = contactListGroupId * -1;
                                break;
                            case ContactType.LocalContact:
                                contact.ContactAvailability.PhoneOfficeEnabled = true;
                                contact.ContactAvailability.PhoneMobileEnabled = true;
                                contact.ContactAvailability.PhoneHomeEnabled = true;
                                contact.ContactAvailability.PhoneSecretaryEnabled = true;
                                contact.ContactAvailability.ChatEnabled = true;

                                // Same primary-key lookup as for MyList, but against
                                // dtblContactList.
                                drDetail = CDataBuffer.dtblContactList.Rows.Find(contact.ContactId);
                                if (drDetail != null)
                                {
                                    contact.Url1 = drDetail["st_URL"].ToString();
                                    contact.Url2 = drDetail["nd_URL"].ToString();
                                    contact.Url3 = drDetail["th_URL"].ToString();
                                }
                                break;
                        }
                        // A contact is added only after all its fields are set, so a row that
                        // throws part way contributes nothing.
                        contactList.Add(contact);
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactController - LoadContacts] {0}", ex.Message));
            }

            drDetail = null;

            return contactList;
        }
        #endregion

        #region Public method
        /// <summary>
        /// Sends a name lookup for one number. Nothing is returned here:
        /// OIAPI_OnGetOutlookContactNameResponse is the subscribed handler that stores a reply. An
        /// Invalid connection drops the request without logging.
        /// </summary>
        public void GetOutlookContactName(string callerNumber)
        {
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }

            try
            {
                this.OIAPI.GetOutlookContactName(callerNumber);
                CDebugLog.writeInfo(string.Format("[OIAPI] GetOutlookContactName - callerNumber::{0}"
                                                        , callerNumber));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] GetOutlookContactName - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Batch form of the lookup. An Invalid connection, a null list or an empty list each
        /// return without calling OIAPI or logging.
        /// </summary>
        public void GetOutlookContactNameList(List<string> callerNumber)
        {
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }

            if (callerNumber == null || callerNumber.Count == 0)
            {
                return;
            }

            try
            {
                // Any reply goes to OIAPI_OnGetOutlookContactNameListResponse, which passes it to
                // GetOutlookContactNameListResponse subscribers.
                this.OIAPI.GetOutlookContactNameList(callerNumber);
                CDebugLog.writeInfo(string.Format("[OIAPI] GetOutlookContactNameList - callerNumber count::{0}"
                                                        , callerNumber.Count.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] GetOutlookContactNameList - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Converts every row of dtContacts with GetContact and sends the whole batch in one added,
        /// updated or deleted notification. Nothing is sent for an Invalid connection, a null or
        /// empty table, or any other action, such as Commit or Rollback.
        /// </summary>
        public void InvokeContactChangedEvent(ContactType contactType, DataRowAction action, DataTable dtContacts)
        {
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }
            if (action != DataRowAction.Add && action != DataRowAction.Change
                && action != DataRowAction.Delete)
            {
                return;
            }
            if (dtContacts == null || dtContacts.Rows.Count == 0)
            {
                return;
            }

            // A failure while converting any row drops the whole batch, because the notify calls
            // come after the loop inside the same try.
            List<Contact> lstContacts = new List<Contact>();
            try
            {
                Contact contact;
                foreach (DataRow dr in dtContacts.Rows)
                {
                    contact = new Contact();
                    contact = GetContact(dr, contactType);
                    lstContacts.Add(contact);
                }

                // Add lands in default because the guard above admits only Add, Change and Delete.
                // The inner check keeps any other value out of NotifyContactAddedEvent. Example:
                // Change calls NotifyContactUpdatedEvent with the batch.
                switch (action)
                {
                    default:
                        if (action == DataRowAction.Add)
                        {
                            this.OIAPI.NotifyContactAddedEvent(lstContacts);
                        }
                        break;
                    case DataRowAction.Change:
                        this.OIAPI.NotifyContactUpdatedEvent(lstContacts);
                        break;
                    case DataRowAction.Delete:
                        this.OIAPI.NotifyContactDeletedEvent(lstContacts);
                        break;
                }
                CDebugLog.writeInfo(string.Format("[OIAPI] InvokeContactChangedEvent - contactType::{0}, action::{1}"
                                                    , contactType.ToString(), action.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] InvokeContactChangedEvent - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Passes menuProperty to OIAPI; callerNumber only labels the log lines. The logging reads
        /// the Transfer, CallTo, StartChat and ChatCallBack entries. If one is missing, the indexer
        /// throws after the notification has already been sent, and the catch logs it.
        /// </summary>
        public void InvokeContactMenuPropertyEvent(string callerNumber, Dictionary<ContextMenuPropertyType, ItemProperty> menuProperty)
        {
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }

            try
            {
                // A null menuProperty is passed to OIAPI as is. The log lines that follow then
                // throw, and the catch records that.
                this.OIAPI.NotifyGetContactMenuProperty(menuProperty);
                CDebugLog.writeInfo(string.Format("[OIAPI] {0}> NotifyGetContactMenuProperty (CallTo) - Enabled::{1}, Visible::{2}"
                                                    + ", (TransferTo) - Enabled::{3}, Visible::{4}"
                                                    , callerNumber
                                                    , menuProperty[ContextMenuPropertyType.Transfer].Enabled, menuProperty[ContextMenuPropertyType.Transfer].Visible
                                                    , menuProperty[ContextMenuPropertyType.CallTo].Enabled, menuProperty[ContextMenuPropertyType.CallTo].Visible));
                CDebugLog.writeInfo(string.Format("[OIAPI] {0}> NotifyGetContactMenuProperty (StartChat) - Enabled::{1}, Visible::{2}"
                                                    + ", (ChatCallBack) - Enabled::{3}, Visible::{4}"
                                                    , callerNumber
                                                    , menuProperty[ContextMenuPropertyType.StartChat].Enabled, menuProperty[ContextMenuPropertyType.StartChat].Visible
                                                    , menuProperty[ContextMenuPropertyType.ChatCallBack].Enabled, menuProperty[ContextMenuPropertyType.ChatCallBack].Visible));
            }
            catch(Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] InvokeContactMenuPropertyEvent - {0}", ex.Message));
            }
        }
        #endregion

        #region ContactListManager's Methods and Properties
        /// <summary>
        /// Invokes the ContactGroupAdded, ContactGroupUpdated and ContactGroupDeleted events
        /// </summary>
        /// <param name="action">row data action in contact group list</param>
        public void InvokeContactGroupChangedEvent(DataRowAction action, ContactGroup contactGroup)
        {
            // The row handler for MyList tabs also routes through here, so this guard silences tab
            // row events too while the connection is Invalid. The checks run connection first,
            // then null group, then action, and none of them logs.
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }
            if (contactGroup == null)
            {
                return;
            }
            if (action != DataRowAction.Add && action != DataRowAction.Change
                && action != DataRowAction.Delete)
            {
                return;
            }

            try
            {
                // Same dispatch as InvokeContactChangedEvent: the default branch covers Add once
                // the guard has passed.
                switch (action)
                {
                    default:
                        if (action == DataRowAction.Add)
                        {
                            this.OIAPI.NotifyContactGroupAddedEvent(contactGroup);
                        }
                        break;
                    case DataRowAction.Change:
                        this.OIAPI.NotifyContactGroupUpdatedEvent(contactGroup);
                        break;
                    case DataRowAction.Delete:
                        this.OIAPI.NotifyContactGroupDeletedEvent(contactGroup);
                        break;
                }
                // Logged only after a successful notify, with the action that was sent.
                CDebugLog.writeInfo(string.Format("[OIAPI] InvokeContactGroupChangedEvent - contactGroupId::{0}, contactGroupIndex::{1}, contactGroupType::{2}, action::{3}"
                                                    , contactGroup.ContactGroupId.ToString(), contactGroup.ContactGroupIndex.ToString()
                                                    , contactGroup.ContactGroupType.ToString(), action.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] InvokeContactGroupChangedEvent - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Invokes the ContactListGroupAdded, ContactListGroupUpdated and ContactListGroupDeleted events
        /// </summary>
        public void InvokeContactListGroupChangedEvent(DataRowAction action, ContactListGroup contactListGroup)
        {
            // Called by outside code and by the two list-group row handlers below, so this guard
            // also silences their row events while the connection is Invalid.
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }
            if (contactListGroup == null)
            {
                return;
            }
            if (action != DataRowAction.Add && action != DataRowAction.Change
                && action != DataRowAction.Delete)
            {
                return;
            }

            try
            {
                // Add is handled in default, as in the other Invoke methods. Change and Delete map
                // to the updated and deleted notifications.
                switch (action)
                {
                    default:
                        if (action == DataRowAction.Add)
                        {
                            this.OIAPI.NotifyContactListGroupAddedEvent(contactListGroup);
                        }
                        break;
                    case DataRowAction.Change:
                        this.OIAPI.NotifyContactListGroupUpdatedEvent(contactListGroup);
                        break;
                    case DataRowAction.Delete:
                        this.OIAPI.NotifyContactListGroupDeletedEvent(contactListGroup);
                        break;
                }
                CDebugLog.writeInfo(string.Format("[OIAPI] NotifyContactListGroupChangedEvent - contactGroupId::{0}, contactListGroupId::{1}, contactListGroupIndex::{2}, contactListGroupType::{3}, action::{4}"
                                                    , contactListGroup.ContactGroupId.ToString(), contactListGroup.ContactListGroupId.ToString()
                                                    , contactListGroup.ContactListGroupIndex.ToString()
                                                    , contactListGroup.ContactListGroupType.ToString(), action.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] InvokeContactListGroupChangedEvent - {0}", ex.Message));
            }
        }
        #endregion

        #region ContactListManager's private Methods
        /// <summary>
        /// Register the Contact Group-related DataRow events
        /// </summary>
        private void RegisterContactDataRowChangedEvent()
        {
            if (CDataBuffer.dtblContactGroupList != null)
            {
                CDataBuffer.dtblContactGroupList.RowChanged += this.dtblContactGroupList_RowChanged;
                CDataBuffer.dtblContactGroupList.RowDeleting += this.dtblContactGroupList_RowDeleting;
            }

            if (CDataBuffer.dtblMyListContactGroup != null)
            {
                CDataBuffer.dtblMyListContactGroup.RowChanged += this.dtblMyListContactGroup_RowChanged;
                CDataBuffer.dtblMyListContactGroup.RowDeleting += this.dtblMyListContactGroup_RowDeleting;
            }

            if (CDataBuffer.dtblMYListTab != null)
            {
                CDataBuffer.dtblMYListTab.RowChanged += this.dtblMyListTab_RowChanged;
                CDataBuffer.dtblMYListTab.RowDeleting += this.dtblMyListTab_RowDeleting;
            }
        }

        /// <summary>
        /// Maps one source-table row to a Contact for change notifications. The column names here
        /// differ from those of the Main and MYList views used by LoadContacts. Returns null only
        /// for a null row; after an error the partly filled contact is returned. Contact types
        /// other than the three handled get only an empty availability and no presence.
        /// </summary>
        private Contact GetContact(DataRow drContact, ContactType contactType)
        {
            if (drContact == null)
            {
                return null;
            }

            PresenceData presence = null;
            NetworkStatus netStatus = null;
            Contact contact = new Contact();
            contact.ContactAvailability = new ContactAvailability();

            try
            {
                switch (contactType)
                {
                    case ContactType.LocalContact:
                        contact.ContactListGroupId = (int)drContact["Contact_Group"];
                        // The display name is composed by CScreen.GetDisplayName from the row
                        // rather than read from one column.
                        contact.ContactName = CScreen.GetDisplayName(drContact, CEnum.CAContactType.CAContactList);
                        contact.ContactType = contactType;
                        contact.PhoneType = (PhoneType)drContact["Contact_Type"];
                        contact.PhoneType = ((int)drContact["Ext_Flag"] == 1
                                                && contact.PhoneType == PhoneType.Office)
                                            ? PhoneType.SoftPhone
                                            : contact.PhoneType;
                        contact.PhoneOffice = drContact["Phone_Office"].ToString();
                        contact.PhoneMobile = drContact["Phone_Mobile"].ToString();
                        contact.PhoneHome = drContact["Phone_Home"].ToString();
                        contact.PhoneSecretary = drContact["Phone_Scrty"].ToString();
                        contact.Door = drContact["Door_No"].ToString();
                        contact.Sensor = drContact["Sensor_No"].ToString();
                        contact.Email1 = drContact["Email"].ToString();
                        contact.Email2 = drContact["Email_To_SMS"].ToString();
                        contact.Url1 = drContact["st_URL"].ToString();
                        contact.Url2 = drContact["nd_URL"].ToString();
                        contact.Url3 = drContact["th_URL"].ToString();

                        // Local contacts are placed in the Primary group through
                        // contactGroupList.Count. That matches the group's Id only after a
                        // contacts-data load; before one it is 0.
                        contact.ContactGroupId = this.contactGroupList.Count;
                        contact.ContactId = (int)drContact["ContactID"];
                        // Local contacts always carry the own server's association id, which is
                        // also what their presence is looked up with.
                        contact.AsscId = CDataBuffer.OwnServerAscId;
                        contact.ContactAvailability.PhoneOfficeEnabled = true;
                        contact.ContactAvailability.PhoneMobileEnabled = true;
                        contact.ContactAvailability.PhoneHomeEnabled = true;
                        contact.ContactAvailability.PhoneSecretaryEnabled = true;
                        contact.ContactAvailability.ChatEnabled = true;
                        break;
                    case ContactType.MyList:
                        contact.ContactListGroupId = (int)drContact["Contact_Group"];
                        contact.ContactName = CScreen.GetDisplayName(drContact, CEnum.CAContactType.CAMyList);
                        contact.ContactType = contactType;
                        contact.PhoneType = (PhoneType)drContact["Contact_Type"];
                        contact.PhoneType = ((int)drContact["Ext_Flag"] == 1
                                                && contact.PhoneType == PhoneType.Office)
                                            ? PhoneType.SoftPhone
                                            : contact.PhoneType;
                        contact.PhoneOffice = drContact["Phone_Office"].ToString();
                        contact.PhoneMobile = drContact["Phone_Mobile"].ToString();
                        contact.PhoneHome = drContact["Phone_Home"].ToString();
                        contact.PhoneSecretary = drContact["Phone_Scrty"].ToString();
                        contact.Door = drContact["Door_No"].ToString();
                        contact.Sensor = drContact["Sensor_No"].ToString();
                        contact.Email1 = drContact["Email"].ToString();
                        contact.Email2 = drContact["Email_To_SMS"].ToString();
                        contact.Url1 = drContact["st_URL"].ToString();
                        contact.Url2 = drContact["nd_URL"].ToString();
                        contact.Url3 = drContact["th_URL"].ToString();

                        // MyList contacts take their tab and association ids from the row, unlike
                        // local and server contacts, which use the own server's.
                        contact.ContactGroupId = (int)drContact["Tab_Group"];
                        contact.ContactId = (int)drContact["ID"];
                        contact.AsscId = (int)drContact["PBXAssocId"];
                        contact.ContactAvailability.PhoneOfficeEnabled = true;
                        contact.ContactAvailability.PhoneMobileEnabled = true;
                        contact.ContactAvailability.PhoneHomeEnabled = true;
                        contact.ContactAvailability.PhoneSecretaryEnabled = true;
                        contact.ContactAvailability.ChatEnabled = true;
                        break;
                    case ContactType.Server:
                        // Server contacts get the same Primary group id as local ones. Their
                        // list-group id is not set from the row.
                        contact.ContactGroupId = this.contactGroupList.Count;
                        contact.ContactName = CScreen.GetDisplayName(drContact, CEnum.CAContactType.Common);
                        contact.ContactType = contactType;
                        contact.PhoneType = PhoneType.Office;
                        contact.PhoneOffice = drContact["phoneOffice"].ToString();
                        contact.PhoneMobile = drContact["phoneMobile"].ToString();
                        contact.PhoneHome = drContact["phoneHome"].ToString();
                        contact.PhoneSecretary = drContact["phoneSecretary"].ToString();
                        contact.Door = string.Empty;
                        contact.Sensor = string.Empty;
                        contact.Email1 = drContact["emailAddress"].ToString();
                        contact.Email2 = drContact["emailToSMS"].ToString();

                        // Server rows have no id column, so the office number is parsed instead:
                        // "2051" gives 2051, and a non-numeric number gives 0.
                        int contactId = 0;
                        Int32.TryParse(contact.PhoneOffice, out contactId);
                        contact.ContactId = contactId;
                        contact.AsscId = CDataBuffer.OwnServerAscId;
                        contact.ContactAvailability.PhoneOfficeEnabled = (bool)drContact["blPOfficeAvailable"];
                        contact.ContactAvailability.PhoneMobileEnabled = (bool)drContact["blPMobileAvailable"];
                        contact.ContactAvailability.PhoneHomeEnabled = (bool)drContact["blPHomeAvailable"];
                        contact.ContactAvailability.PhoneSecretaryEnabled = (bool)drContact["blPSecretaryAvailable"];
                        contact.ContactAvailability.ChatEnabled = (bool)drContact["blChatAvailable"];
                        contact.Url1 = drContact["url1st"].ToString();
                        contact.Url2 = drContact["url2nd"].ToString();
                        contact.Url3 = drContact["url3rd"].ToString();
                        break;
                }

                // Presence is attached after the type switch, so AsscId and PhoneOffice are
                // already set. An unhandled type skips it.
                switch (contactType)
                {
                    case ContactType.Server:
                    case ContactType.MyList:
                    case ContactType.LocalContact:
                        netStatus = clsContactListOperation.m_singleton.GetAllContactStatus(contact.AsscId, contact.PhoneOffice);
                        presence = this.presenceController.FilterContactPresenceStatus(netStatus, contact.AsscId);

                        contact.PresenceText = presence.presenceText;
                        contact.PCStatus = presence.pcStatus;
                        contact.PhoneStatus = presence.phoneStatus;
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactListManager - GetContact] {0}", ex.Message));
            }

            netStatus = null;
            presence = null;
            drContact = null;

            return contact;
        }
        #endregion

        #region RowChanged & RowDeleting
        /// <summary>
        /// Reports a change in the local contact-group table as one list-group notification under
        /// the Primary group, whose id is taken from contactGroupList.Count. The row goes through
        /// CreateContactListGroup as a Group, so Business at Sequence 1 or Private at Sequence 2 is
        /// sent as Primary, as in a full load.
        /// </summary>
        private void dtblContactGroupList_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Checking here as well avoids reading the row when nothing would be sent.
            if (this.OIAPI.ConnectionState == Lorvolin.CA.OutlookIntegrationDataContracts.ConnectionState.Invalid)
            {
                return;
            }
            if (e.Action != DataRowAction.Add && e.Action != DataRowAction.Change
                && e.Action != DataRowAction.Delete)
            {
                return;
            }

            try
            {
                ContactListGroup contactListGroup = this.CreateContactListGroup(this.contactGroupList.Count
                                                                                , (int)e.Row["ID"]
                                                                                , (int)e.Row["Sequence"] - 1
                                                                                , e.Row["Group_Name"].ToString()
                                                                                , ContactListGroupType.Group);
                this.InvokeContactListGroupChangedEvent(e.Action, contactListGroup);
                CDebugLog.writeInfo(string.Format("[ContactListManger - dtblContactGroupList_RowChanged] contactGroupId::{0}, contactListGroupId::{1}, contactListGroupIndex::{2}, contactListGroupType::{3}, action::{4}"
                                                    , contactListGroup.ContactGroupId.ToString(), contactListGroup.ContactListGroupId.ToString()
                                                    , contactListGroup.ContactListGroupIndex.ToString()
                                                    , contactListGroup.ContactListGroupType.ToString(), e.Action.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactListManager - dtblContactGroupList_RowChanged] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Deletions arrive here before the row is removed and are forwarded while ID, Sequence and
        /// Group_Name can still be read. Other RowDeleting actions are ignored.
        /// </summary>
        private void dtblContactGroupList_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
            {
                this.dtblContactGroupList_RowChanged(this, e);
            }
        }

        /// <summary>
        /// During a load every MyList list group appears under every MyList tab. So one change is
        /// sent once per row of dtblMYListTab, each time with that tab's ID as the group id: three
        /// tabs give three notifications for one edited row. With no tab table nothing is sent. The
        /// connection check is left to InvokeContactListGroupChangedEvent and runs once per tab.
        /// </summary>
        private void dtblMyListContactGroup_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action != DataRowAction.Add && e.Action != DataRowAction.Change
                && e.Action != DataRowAction.Delete)
            {
                return;
            }

            try
            {
                if (CDataBuffer.dtblMYListTab != null)
                {
                    foreach (DataRow dr in CDataBuffer.dtblMYListTab.Rows)
                    {
                        // The changed row supplies the list-group fields, and the tab row supplies
                        // only the group id.
                        ContactListGroup contactListGroup = this.CreateContactListGroup((int)dr["ID"]
                                                                                        , (int)e.Row["ID"]
                                                                                        , (int)e.Row["Sequence"] - 1
                                                                                        , e.Row["Group_Name"].ToString()
                                                                                        , ContactListGroupType.MyListSecondary);
                        this.InvokeContactListGroupChangedEvent(e.Action, contactListGroup);
                        CDebugLog.writeInfo(string.Format("[ContactListManger - dtblMyListContactGroup_RowChanged] contactGroupId::{0}, contactListGroupId::{1}, contactListGroupIndex::{2}, contactListGroupType::{3}, action::{4}"
                                                            , contactListGroup.ContactGroupId.ToString(), contactListGroup.ContactListGroupId.ToString()
                                                            , contactListGroup.ContactListGroupIndex.ToString()
                                                            , contactListGroup.ContactListGroupType.ToString(), e.Action.ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactListManager - dtblMyListContactGroup_RowChanged] {0}", ex.Message));
            }
        }

        /// <summary>
        /// A MyList group deletion is forwarded while the row is still readable, and so fans out to
        /// one deleted notification per tab.
        /// </summary>
        private void dtblMyListContactGroup_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
            {
                this.dtblMyListContactGroup_RowChanged(this, e);
            }
        }

        /// <summary>
        /// Reports a tab change as a whole ContactGroup. Its list groups are reloaded from the
        /// current tables, but its ContactsList is empty, so contacts are not resent here. Outside
        /// server mode the list-group list is empty as well.
        /// </summary>
        private void dtblMyListTab_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action != DataRowAction.Add && e.Action != DataRowAction.Change
                && e.Action != DataRowAction.Delete)
            {
                return;
            }

            try
            {
                ContactGroup contactGroup = new ContactGroup();
                contactGroup.ContactGroupId = (int)e.Row["ID"];
                contactGroup.ContactGroupIndex = (int)e.Row["Sequence"] - 1;
                contactGroup.ContactGroupName = e.Row["Group_Name"].ToString();
                contactGroup.ContactGroupType = ContactGroupType.MyListPrimary;
                // For a new tab in server mode this yields every MyList list group plus the -1
                // placeholder, as a full load would.
                contactGroup.ContactListGroupList = this.LoadContactListGroups(contactGroup.ContactGroupId, contactGroup.ContactGroupType);
                contactGroup.ContactsList = new List<Contact>();

                this.InvokeContactGroupChangedEvent(e.Action, contactGroup);
                CDebugLog.writeInfo(string.Format("[ContactListManger - dtblMyListTab_RowChanged] contactGroupId::{0}, contactGroupId::{1}, contactGroupIndex::{2}, contacGroupType::{3}, action::{4}"
                                                    , contactGroup.ContactGroupId.ToString(), contactGroup.ContactGroupId.ToString()
                                                    , contactGroup.ContactGroupIndex.ToString(), contactGroup.ContactGroupType.ToString()
                                                    , e.Action.ToString()));
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[ContactListManager - dtblMyListTab_RowChanged] {0}", ex.Message));
            }
        }

        /// <summary>
        /// A tab deletion is forwarded while the row is still readable, and goes out as a deleted
        /// ContactGroup notification.
        /// </summary>
        private void dtblMyListTab_RowDeleting(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
            {
                this.dtblMyListTab_RowChanged(this, e);
            }
        }
        #endregion
    }
}
