namespace CA.One_Look_Search
{
    #region Other ldap constants

    /// <summary>
    /// Ldap attribute lengths and error codes
    /// </summary>
    public static class AttributeConstants
    {
        #region Public member constants
        /// <summary>
        /// The same limit sizes the name buffer in StLdapRecordDetail as (64 + 1) * 2 = 130 bytes,
        /// so changing it changes the record layout that must match the native engine.
        /// </summary>
        public const int MAX_NAME_ATTRIBUTE_LEN = 64;

        /// <summary>
        /// Maximum length for telephone number attribute
        /// </summary>
        public const int MAX_TELEPHONENUMBER_ATTRIBUTE_LEN = 64;

        /// <summary>
        /// Maximum length for email address attribute
        /// </summary>
        public const int MAX_EMAILADDRESS_ATTRIBUTE_LEN = 256;

        /// <summary>
        /// dll name
        /// </summary>
        public const string LDAP_CLIENT_ENGINE_IMPORT_NAME = @"LdapClientEngine.dll";

        /// <summary>
        /// No limit when search
        /// </summary>
        public const int MAX_UNLIMITED_SEARCH_COUNT = 0;

        /// <summary>
        /// Error code is returned from client application with Find operation is executing correctly.
        /// </summary>
        public const int ERROR_CODE_FIND_SUCCESSFUL = 0;

        /// <summary>
        /// Error code is returned from client application with Find operation is executing failed by cannot connect.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_NOT_CONNECTED = -1;

        /// <summary>
        /// Error code is returned from client application when Find operation is executing the incorrect syntax filter.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_BAD_FILTER = -2;

        /// <summary>
        /// Error code is returned from client application when Find operation is executing failed because the search expression is syntax error.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_BAD_SEARCH_EXPRESSION = -3;

        /// <summary>
        /// Error code is returned from client application when Find operation is executing the incorrect syntax filter because server not supports synchronized directory option.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_NOT_ACTIVE_DIRECTORY = -4;

        /// <summary>
        /// Error code is returned from client application when Find operation found the search exceeded of maximum number of server.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_EXCEEDED_MAX_SEARCH_COUNT = -5;

        /// <summary>
        /// Error code is returned from client application when Find operation received LDAP_REFERRAL result error.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_REFERRAL = -6;

        /// <summary>
        /// Error code is returned from client application when Find operation received LDAP_COUNT result error.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_COUNT = -7;

        /// <summary>
        /// Error code is returned from client application when Find operation is executing the incorrect syntax root_dn because server not supports synchronized directory option.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_BAD_ROOT_DN = -8;

        /// <summary>
        /// Error code is returned from client application when Find operation cannot identify the error.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_OTHER = -9;

        /// <summary>
        /// Error code is returned from client application when Find operation is executing the LDAP_SIZELIMIT_EXCEEDED result.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_ADMIN_LIMIT_EXCEEDED = -10;

        /// <summary>
        /// Error code is returned from client application when cannot connect to server.
        /// </summary>
        public const int ERROR_CODE_FIND_ERROR_CANNOT_CONNECT_TO_SERVER = -11;
        #endregion
    }

    #endregion
}
