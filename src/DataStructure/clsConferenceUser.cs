/*
 * Models contacts and conference participants. clsUser holds a contact's identity and phone
 * fields, and its Copy and IsEqual walk the same thirteen fields. clsConferenceUser extends it
 * with call and request state and builds a list of labeled phone entries from the phone fields.
 * Callers pick an entry by index with SetSelectedExt and read it back with GetSelectedExt, either
 * with or without its label. clsConferenceUsers matches members by the unlabeled value, so
 * changing the label format or the list order changes which members count as the same.
 */
namespace CA.DataStructure
{
    public class clsUser
    {
        /// <summary>
        /// String constants for column names; some name values with no matching field here, such as
        /// LASTNAME and FIRSTNAME.
        /// </summary>
        public struct COL
        {
            public const string ID = "UserID";
            public const string DISPLAYNAME = "DisplayName";
            public const string LASTNAME = "LastName";
            public const string FIRSTNAME = "FirstName";
            public const string OFFICEPHONE = "OfficePhone";
            public const string MOBILEPHONE = "MobilePhone";
            public const string HOMEPHONE = "HomePhone";
            public const string EXTERNALPHONE = "ExternalPhone";
            public const string EXTERNALPHONENAME = "ExternalPhoneName";
            public const string EXTENSIONFLAG = "ExtensionFlag";
            public const string SERVERTYPE = "SERVERTYPE";
            public const string SELECTEDINDEX = "SelectedIndex";
            public const string CACONTACTTYPE = "CAContactType";
            public const string CONTACTINDEX = "ContactIndex";
            public const string PBXCODE = "PBXCode";
            public const string SERVERID = "ServerID";
        }

        public enum EXTFLAG
        {
            EXTENSION = 0,
            OTHER = 1,
            /// <summary>
            /// LENGTH is 2, the count of the flags before it.
            /// </summary>
            LENGTH = 2
        }

        public string ID = string.Empty;
        public EXTFLAG ExtensionFlag;
        public string DisplayName = string.Empty;
        public CA.Main.CEnum.CAContactType CAContactType =
            CA.Main.CEnum.CAContactType.Common;
        public string OfficePhone = string.Empty;
        public string MobilePhone = string.Empty;
        public string HomePhone = string.Empty;
        public string SecretaryPhone = string.Empty;
        /// <summary>
        /// ExtensionStatus has no initializer, so it starts at the enum's zero value.
        /// </summary>
        public ClientEngine.DataStructure.CDataStrucMain.LineStatus ExtensionStatus;
        public int ServerType =
            ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer;
        public string ExternalPhone = string.Empty;
        /// <summary>
        /// ContactIndex starts at -1 rather than 0, so a fresh user does not match index 0.
        /// </summary>
        public int ContactIndex = -1;
        public string ServerID = string.Empty;

        public clsUser() { }

        public clsUser(clsUser Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Copies each data field from Clone by assignment; strings and enums need no deeper copy.
        /// A null Clone leaves this object unchanged.
        /// </summary>
        public virtual void Copy(clsUser Clone)
        {
            if (Clone == null)
                return;

            ID = Clone.ID;
            ExtensionFlag = Clone.ExtensionFlag;
            DisplayName = Clone.DisplayName;
            CAContactType = Clone.CAContactType;
            OfficePhone = Clone.OfficePhone;
            MobilePhone = Clone.MobilePhone;
            HomePhone = Clone.HomePhone;
            SecretaryPhone = Clone.SecretaryPhone;
            ExtensionStatus = Clone.ExtensionStatus;
            ServerType = Clone.ServerType;
            ExternalPhone = Clone.ExternalPhone;
            ContactIndex = Clone.ContactIndex;
            ServerID = Clone.ServerID;
        }

        /// <summary>
        /// Compares the same thirteen fields that Copy assigns, comparing strings by value; x must
        /// not be null, because its fields are read directly.
        /// </summary>
        public bool IsEqual(clsUser x)
        {
            if (x.ID == ID && 
                x.ExtensionFlag == ExtensionFlag && 
                x.DisplayName == DisplayName && 
                x.CAContactType == CAContactType && 
                x.OfficePhone == OfficePhone && 
                x.MobilePhone == MobilePhone && 
                x.HomePhone == HomePhone && 
                x.SecretaryPhone == SecretaryPhone && 
                x.ExtensionStatus == ExtensionStatus && 
                x.ServerType == ServerType && 
                x.ExternalPhone == ExternalPhone && 
                x.ContactIndex == ContactIndex && 
                x.ServerID == ServerID)
                return true;

            return false;
        }
    }

    public class clsUsers :
        System.Collections.Generic.List<CA.DataStructure.clsUser>
    {
        public clsUsers() { }
    }

    public class clsConferenceUser : clsUser
    {
        public enum OPERATION
        {
            CALLID = 0,
            PRIORITYNO = 1
        }

        public enum REQUESTTYPE
        {
            NORMAL = 0,
            JOIN = 1
        }

        public enum CALLFLOWTYPE
        {
            INCOMING = 0,
            OUTGOING = 1
        }

        public enum REQUEST_OPER
        {
            OK = 0,
            REQUESTING = 1,
            WAITRESPONSE = 2
        }

        /// <summary>
        /// Created together with the user, so CallInfo is non-null after construction; Copy and
        /// IsEqual call into it directly.
        /// </summary>
        public clsConferenceCallInfo CallInfo = 
            new clsConferenceCallInfo();
        public REQUEST_OPER RequestOperation;
        public REQUESTTYPE RequestType;
        public string PBXAccessCode = string.Empty;
        public string ServerIP = string.Empty;
        public bool IsOwnServer = true;
        public string DirectIn = string.Empty;
        public string OutsideLine = string.Empty;
        public string CallFor = string.Empty;
        /// <summary>
        /// A position in ExtensionList, not a phone number. Within this class only SetSelectedExt
        /// and Copy write it.
        /// </summary>
        private int m_SelectedIndex;
        public CALLFLOWTYPE CallFlowType = CALLFLOWTYPE.OUTGOING;
        public CA.CallControl.CBaseCallControl.DisplayNameType 
            DisplayNamePriority;
        public ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus
            FlowStatus = ClientEngine.DataStructure.CDataStrucMain.
                ConfFlowStatus.NONE;
        public bool IsDisableUnmute;

        public clsConferenceUser() { }

        public clsConferenceUser(clsConferenceUser Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Overload for the derived type: it runs the clsUser copy first, then copies the
        /// conference fields. CallInfo is copied into the existing object rather than shared, and
        /// m_SelectedIndex is copied as-is without checking it against this user's phone list.
        /// </summary>
        public virtual void Copy(clsConferenceUser Clone)
        {
            if (Clone == null)
                return;

            base.Copy(Clone);

            RequestOperation = Clone.RequestOperation;
            RequestType = Clone.RequestType;

            CallInfo.Copy(Clone.CallInfo);

            PBXAccessCode = Clone.PBXAccessCode;
            ServerIP = Clone.ServerIP;
            IsOwnServer = Clone.IsOwnServer;
            DirectIn = Clone.DirectIn;
            OutsideLine = Clone.OutsideLine;
            CallFor = Clone.CallFor;
            m_SelectedIndex = Clone.m_SelectedIndex;
            CallFlowType = Clone.CallFlowType;
            DisplayNamePriority = Clone.DisplayNamePriority;
            FlowStatus = Clone.FlowStatus;
            IsDisableUnmute = Clone.IsDisableUnmute;
        }

        /// <summary>
        /// Runs the clsUser comparison first and returns false early if it fails, then checks the
        /// conference fields, comparing CallInfo through its own IsEqual.
        /// </summary>
        public bool IsEqual(clsConferenceUser x)
        {
            if (!base.IsEqual(x))
                return false;

            if (x.RequestOperation == RequestOperation &&
                x.RequestType == RequestType &&
                x.CallInfo.IsEqual(CallInfo) &&
                x.PBXAccessCode == PBXAccessCode && 
                x.ServerIP == ServerIP && 
                x.IsOwnServer == IsOwnServer && 
                x.DirectIn == DirectIn && 
                x.OutsideLine == OutsideLine && 
                x.CallFor == CallFor && 
                x.m_SelectedIndex == m_SelectedIndex && 
                x.CallFlowType == CallFlowType && 
                x.DisplayNamePriority == DisplayNamePriority && 
                x.FlowStatus == FlowStatus && 
                x.IsDisableUnmute == IsDisableUnmute)
                return true;

            return false;
        }

        /// <summary>
        /// Rebuilt on every read from the current phone fields, in the fixed order office, mobile,
        /// home, external, skipping blank ones. An index into it therefore shifts with the data:
        /// with an empty office phone, mobile is entry 0 and home is entry 1.
        /// </summary>
        public string[] ExtensionList
        {
            get
            {
                System.Collections.Generic.List<string> exts =
                    new System.Collections.Generic.List<string>();

                if (!string.IsNullOrEmpty(OfficePhone.Trim()))
                {
                    // Each entry is the phone label, the field title in parentheses, a colon and
                    // the trimmed number; FilterExt drops everything up to the last colon to get
                    // the number back.
                    exts.Add(
                        CA.Main.CConstant.GetInstance.LB_PHONE +
                        "(" + 
                        CA.Main.CConstant.GetInstance.CA_HDRPHONEOFFICE + "): " +
                        OfficePhone.Trim()
                        );
                }
                if (!string.IsNullOrEmpty(MobilePhone.Trim()))
                {
                    exts.Add(
                        CA.Main.CConstant.GetInstance.LB_PHONE +
                        "(" +
                        CA.Main.CConstant.GetInstance.CA_HDRPHONEMOBILE + "): " +
                        MobilePhone.Trim()
                        );
                }
                if (!string.IsNullOrEmpty(HomePhone.Trim()))
                {
                    exts.Add(
                        CA.Main.CConstant.GetInstance.LB_PHONE +
                        "(" +
                        CA.Main.CConstant.GetInstance.CA_HDRPHONEHOME + "): " +
                        HomePhone.Trim()
                        );
                }
                // The external number gets no label, so FilterExt returns it trimmed unless it
                // contains a colon itself.
                if (!string.IsNullOrEmpty(ExternalPhone))
                {
                    exts.Add(ExternalPhone.Trim());
                }

                // Copies the entries into a fresh array, so callers cannot change the user's data
                // through the result.
                string[] strs = new string[exts.Count];
                for (int i=0; i<exts.Count; i++)
                {
                    strs[i] = exts[i];
                }

                return strs;
            }
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
        }

        /// <summary>
        /// Checks Index against the list as it is now. An out-of-range value is ignored and the
        /// previous selection kept; when no phone field is set, every value is ignored.
        /// </summary>
        public void SetSelectedExt(int Index)
        {
            string[] exts = ExtensionList;

            if (Index >= exts.Length || Index < 0)
                return;

            m_SelectedIndex = Index;
        }

        /// <summary>
        /// The selection is checked against the list here. If phone fields were cleared after
        /// selecting and m_SelectedIndex passes the end, the first entry is used.
        /// </summary>
        public string GetSelectedExt(bool ShowTitle)
        {
            string[] exts = ExtensionList;
            
            if (exts.Length == 0)
                return string.Empty;

            int index = (m_SelectedIndex >= 0 && m_SelectedIndex < exts.Length) ? m_SelectedIndex : 0;

            if (ShowTitle)
            {
                return exts[index];
            }
            else
            {
                // Without the title, FilterExt reduces the entry to the bare number, which
                // clsConferenceUsers uses to match members.
                return FilterExt(exts[index]);
            }
        }

        /// <summary>
        /// Returns the trimmed text after the last colon, or the whole trimmed string if there is
        /// no colon. For "Label(Title): 201" the split gives "Label(Title)" and " 201", so the
        /// result is "201". Ext must not be null.
        /// </summary>
        public static string FilterExt(string Ext)
        {
            if (!Ext.Contains(":"))
                return Ext.Trim();

            string[] strs = Ext.Split(
                ":".ToCharArray()
                );
            return strs[strs.Length - 1].Trim();
        }
    }
}
