using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Ldap.LdapCommunicationsHelper
{
    /// <summary>
    /// The application that starts the LDAP client.
    /// </summary>
    public enum ApplicationType
    {
        APPLICATION_TYPE_COMMUNICATION_ASSISTANT
    }

    /// <summary>
    /// One LDAP server profile (location) of the ten that the LDAP client keeps.
    /// </summary>
    public struct StServerProfile
    {
        public string m_ProfileName;
        public string m_ServerAddress;
        public int m_PortNumber;
        /// <summary>
        /// Bind name; with an empty name or password the server is searched anonymously.
        /// </summary>
        public string m_AccountName;
        public string m_Password;
        public bool m_UseSSL;
        public bool m_IsServerSelected;
        /// <summary>
        /// LDAP attributes read as the name, the phone number and the e-mail address; empty
        /// means the client's defaults.
        /// </summary>
        public string m_NameField;
        public string m_PhoneNumberField;
        public string m_EmailAddressField;
    }

    /// <summary>
    /// Everything the LDAP client gets from the calling application: its culture, log files,
    /// window position, the callbacks (as function pointers of the delegates below), the ten
    /// server profiles, the last ten searched names, and the search base and filter.
    /// </summary>
    public struct StCommunicationsBlock
    {
        public ApplicationType m_ECallingApplication;
        public string m_CultureCode;
        public string m_ErrorLogFilePath;
        public string m_UsageLogFilePath;
        /// <summary>
        /// Saved window position; -1 means none.
        /// </summary>
        public int m_Ldap_X_Location;
        public int m_Ldap_Y_Location;
        public IntPtr m_GetInternationalizedTextCallBack;
        public IntPtr m_SaveUIPositionCallBack;
        public IntPtr m_SaveServerListCallBack;
        public IntPtr m_SaveNameListCallBack;
        public IntPtr m_DialCallBack;
        public IntPtr m_EmailCallBack;
        public IntPtr m_AddToContactCallBack;
        public StServerProfile[] m_ServerProfile;
        public string[] m_NameList;
        /// <summary>
        /// Search base and extra search filter; empty means the server's naming context and no
        /// extra filter.
        /// </summary>
        public string m_RootDN;
        public string m_SearchFilter;
    }

    /// <summary>
    /// Translates text and returns the translation and its length in characters. The builder
    /// is marshalled as an object reference: Mono cannot build a native entry point for a
    /// StringBuilder passed by reference as a string and aborts the process.
    /// </summary>
    public delegate void GetInternationalTextCallBackType(string text, [MarshalAs(UnmanagedType.IUnknown)] ref StringBuilder translatedText, ref uint translatedTextLength);

    public delegate void SaveUIPositionCallBackType(int x_position, int y_position);

    public delegate void SaveServerListCallBackType(StServerProfile[] serverProfiles);

    public delegate void SaveNameListCallBackType(string[] nameList);

    public delegate bool DialCallBackType(string name, string phoneNumber);

    /// <summary>
    /// Opens the mail program for the address; true when that succeeded.
    /// </summary>
    public delegate bool EmailCallBackType(string name, string emailAddress);

    public delegate void AddToContactCallBackType(string name, string phoneNumber, string emailAddress);
}
