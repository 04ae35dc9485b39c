/*
 * Holds the English text for the LDAP search, location list, server settings, message box and
 * progress windows. It also holds listview header text, a string-to-string translation delegate
 * and an interop struct that pairs a record count with a pointer to native memory. An ampersand in
 * a string makes the next letter the Windows Forms access key, and within each group of controls
 * those letters differ. The struct uses sequential layout so that its count and pointer line up
 * with the native side.
 */
using System;

using System.Runtime.InteropServices;

namespace CA.One_Look_Search
{
	/// <summary>
	/// Constant text for supporting miltilingual
	/// </summary>
	public static class CTranslatableResources
	{
		/// <summary>
		/// Same text as CLdapServerSettings_ServerName, but a separate constant, so changing one
		/// label leaves the other as it is.
		/// </summary>
		public const string CLdap_ServerName = @"&Location:";
		public const string CLdap_Setting = @"Setting";
		public const string CLdap_Name = @"&Name:";
		public const string CLdap_Find = @"Search";
		/// <summary>
		/// Plain labels without access keys; the _ContextMenu versions below add &amp;C, &amp;E and
		/// &amp;A for menu use.
		/// </summary>
		public const string CLdap_CallThisContact = @"Call this contact";
		public const string CLdap_EmailThisContact = @"Email this contact";
		public const string CLdap_AddToContactList = @"Add to contact list";

		// Context Menu
		public const string CLdap_CallThisContact_ContextMenu = @"&Call this contact";
		public const string CLdap_EmailThisContact_ContextMenu = @"&Email this contact";
		public const string CLdap_AddToContactList_ContextMenu = @"&Add to contact list";

		/// <summary>
		/// Field names carry no ampersand, unlike the &amp;Name: label above, so they display
		/// exactly as written.
		/// </summary>
		public const string CLdap_NameField = @"Name";
		public const string CLdap_PhoneNumberField = @"Phone Number";
		public const string CLdap_EmailAddressField = @"Email Address";

		// LDAP callback delegate
		public const string CLdap_CannotConnectToServer = @"Connection to LDAP Server failed.";

		// message
		public const string CLdap_InvalidPortNumber = @"Invalid port number.";
		public const string CLdap_NoResultsFound = @"No result found.";
		/// <summary>
		/// The 100 is literal text; nothing in this file ties it to a search limit, and
		/// MAX_UNLIMITED_SEARCH_COUNT is 0.
		/// </summary>
		public const string CLdap_ExceededLimit =
			@"Number of LDAP search result exceeds the limit. Only first 100 result entries displayed.";
		public const string CLdap_ErrorWhileSearching = @"Error while searching for LDAP result.";
		/// <summary>
		/// CannotMakeCall and CannotEmail cover a missing number or address, while FailToMakeCall
		/// and FailToEmail cover an attempt that failed.
		/// </summary>
		public const string CLdap_CannotMakeCall = @"Cannot make call. No telephone number.";
		public const string CLdap_CannotEmail = @"Cannot send email. No email address.";
		public const string CLdap_FailToMakeCall = @"Failed to make call.";
		public const string CLdap_FailToEmail = @"Failed to open email software.";

		// ServerNameList
		public const string CServerNameList_ServerNameList = @"LDAP Location List";
		public const string CServerNameList_New = @"&New...";
		public const string CServerNameList_Edit = @"&Edit...";
		public const string CServerNameList_Delete = @"&Delete";
		public const string CServerNameList_MoveUp = @"Move &Up";
		/// <summary>
		/// Access keys in this list are N, E, D, U, O and C; Delete already takes D, so Move Down
		/// uses o.
		/// </summary>
		public const string CServerNameList_MoveDown = @"Move D&own";
		public const string CServerNameList_Close = @"&Close";

		/// <summary>
		/// The limit of 10 is literal text here, not read from any constant.
		/// </summary>
		public const string CServerNameList_CannotAddToList = @"Cannot add more than 10 servers to list.";
		public const string CServerNameList_DeleteServerQuestion =
			@"Are you sure you want to delete this location?";
		public const string CServerNameList_AddExistingServerQuestion =
			@"Cannot add new location. Location already exists. Do you want to edit existing location instead?";

		// LdapServerSettings
		public const string CLdapServerSettings_ServerSettings = @"LDAP Server settings";

		public const string CLdapServerSettings_ServerName = @"&Location:";
		public const string CLdapServerSettings_ServerAddress = @"&Server Address:";
		public const string CLdapServerSettings_PortNumber = @"Port &Number:";
		public const string CLdapServerSettings_AccountName = @"&Account Name:";
		public const string CLdapServerSettings_Password = @"&Password:";
		public const string CLdapServerSettings_UseSSL = @"Use SSL";
		/// <summary>
		/// OK and Cancel take O and C, clear of the L, S, N, A and P used by the field labels
		/// above.
		/// </summary>
		public const string CLdapServerSettings_Ok = @"&OK";
		public const string CLdapServerSettings_Cancel = @"&Cancel";

		public const string CLdapServerSettings_ServerNameEmpty = @"Location cannot be empty.";
		public const string CLdapServerSettings_ServerNameSameAsServerAddress = @"Location cannot be the same as server address.";
		public const string CLdapServerSettings_ServerAddressEmpty = @"Server address cannot be empty.";
		/// <summary>
		/// Same text as CLdap_InvalidPortNumber, but the two are separate constants, so each can be
		/// changed alone.
		/// </summary>
		public const string CLdapServerSettings_BadPortNumber = @"Invalid port number.";
		public const string CLdapServerSettings_AccountNamePasswordEmpty = @"Account name / password cannot be empty.";

		// LdapMessageBox
		public const string CLdapMessageBox_Ok = @"&OK";
		public const string CLdapMessageBox_Cancel = @"&Cancel";
		public const string CLdapMessageBox_Yes = @"&Yes";
		public const string CLdapMessageBox_No = @"&No";
		/// <summary>
		/// Abort, Retry and Ignore have no ampersand, so these three buttons get no access key.
		/// </summary>
		public const string CLdapMessageBox_Abort = @"Abort";
		public const string CLdapMessageBox_Retry = @"Retry";
		public const string CLdapMessageBox_Ignore = @"Ignore";

		// LdapFindProgress
		public const string CLdapFindProgress_Label = @"Searching for contacts...";
		/// <summary>
		/// Connection-stage text; CLdapFindProgress_Label is the searching-stage text.
		/// </summary>
		public const string CLdapFindProgress_Login_Label = @"Connecting to LDAP server...";
	}

	/// <summary>
	/// Translates a text into the current language
	/// </summary>
	public delegate string InternationalizationDelegateType(string textToTranslate);

	/// <summary>
	/// String use by LdapResultForm
	/// </summary>
	public static class LdapFormConstants
	{
		/// <summary>
		/// Ldap form title
		/// </summary>
        public const string LDAP_CA_TITLE = "Communications Assistant";


		/// <summary>
		/// String used on listview header
		/// </summary>
		public const string NAME_FIELD_DISPLAY = @"Name";

		/// <summary>
		/// String used on listview header
		/// </summary>
		public const string TELEPHONE_NUMBER_DISPLAY = @"Phone Number";

		/// <summary>
		/// String used on listview header
		/// </summary>
		public const string EMAIL_FIELD_DISPLAY = @"Email Address";
	}

	/// <summary>
	/// Ldap record data list which use separate memory on C++.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct StLdapRecord
	{
		/// <summary>
		/// Number of ldap record
		/// </summary>
		public int m_Count;

		/// <summary>
		/// Memory pointer of a list of ldap record.
		/// </summary>
		public IntPtr m_LdapRecords;
	}
}
