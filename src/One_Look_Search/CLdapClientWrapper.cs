using System;
using System.Data;
using System.DirectoryServices;
using System.IO;

namespace CA.One_Look_Search
{
    /// <summary>
    /// LDAP client of the search window. Connect or Login opens one server, the Set methods
    /// shape the search, FindRecords searches a name and keeps the entries found as a table with
    /// the columns Name, Phone Number and Email Address. One search runs at a time, so the state
    /// is static.
    /// </summary>
    public static class CLdapClientWrapper
    {
        #region Constants
        private const string DEFAULT_NAME_ATTRIBUTE = "cn";
        private const string DEFAULT_TELEPHONENUMBER_ATTRIBUTE = "telephoneNumber";
        private const string DEFAULT_EMAILADDRESS_ATTRIBUTE = "mail";
        #endregion

        #region MemberFields
        private static DirectoryEntry m_Server;
        private static string m_UserName;
        private static string m_Password;
        private static AuthenticationTypes m_AuthenticationType;
        private static string m_ErrorLogFilePath;
        /// <summary>
        /// First naming context of the server, searched when no root DN is set.
        /// </summary>
        private static string m_NamingContext;
        private static string m_RootDN;
        private static string m_SearchFilter;
        private static string m_NameAttribute;
        private static string m_TelephoneNumberAttribute;
        private static string m_EmailAddressAttribute;
        private static bool m_IsSearchPartial;
        /// <summary>
        /// Most entries kept by a search and shown on one result page; 0 is no limit.
        /// </summary>
        private static int m_MaxWindowSize;
        private static DataTable m_Records = NewRecordTable();
        #endregion

        #region Connection
        /// <summary>
        /// Connects to the server anonymously. The log paths other than the error log are not
        /// used.
        /// </summary>
        public static bool Connect(string serverName, int port, bool useSSL, string errorLogFilePath, string usageLogFilePath, string debugLogFilePath)
        {
            return Open(serverName, port, useSSL, null, null, errorLogFilePath);
        }

        /// <summary>
        /// Connects to the server with a simple bind of the account name and password.
        /// </summary>
        public static bool Login(string serverName, int port, bool useSSL, string userName, string password, string errorLogFilePath, string usageLogFilePath, string debugLogFilePath)
        {
            return Open(serverName, port, useSSL, userName, password, errorLogFilePath);
        }

        /// <summary>
        /// Every connection starts with the default search settings, so a setting of one profile
        /// never carries over to the next.
        /// </summary>
        private static bool Open(string serverName, int port, bool useSSL, string userName, string password, string errorLogFilePath)
        {
            Disconnect();
            m_ErrorLogFilePath = errorLogFilePath;
            m_RootDN = string.Empty;
            m_SearchFilter = string.Empty;
            m_NameAttribute = DEFAULT_NAME_ATTRIBUTE;
            m_TelephoneNumberAttribute = DEFAULT_TELEPHONENUMBER_ATTRIBUTE;
            m_EmailAddressAttribute = DEFAULT_EMAILADDRESS_ATTRIBUTE;
            m_IsSearchPartial = false;
            m_MaxWindowSize = AttributeConstants.MAX_UNLIMITED_SEARCH_COUNT;
            m_Records = NewRecordTable();

            m_UserName = userName;
            m_Password = password;
            m_AuthenticationType = (useSSL ? AuthenticationTypes.SecureSocketsLayer : AuthenticationTypes.None)
                                   | (userName == null ? AuthenticationTypes.Anonymous : AuthenticationTypes.None);
            try
            {
                m_Server = new DirectoryEntry("LDAP://" + serverName + ":" + port, m_UserName, m_Password, m_AuthenticationType);

                // The bind happens at the first request. Reading the root DSE makes it now, so a
                // server that does not answer or refuses the account fails here, and it names the
                // naming context to search when no root DN is set.
                DirectorySearcher rootDse = new DirectorySearcher(m_Server, "(objectClass=*)", new string[] { "namingContexts" }, SearchScope.Base);
                SearchResult result = rootDse.FindOne();
                m_NamingContext = GetFirstValue(result, "namingContexts");
                return true;
            }
            catch (Exception ex)
            {
                WriteErrorLog("Connect to " + serverName + ":" + port + " failed: " + ex.Message);
                Disconnect();
                return false;
            }
        }

        public static void Disconnect()
        {
            if (m_Server != null)
            {
                m_Server.Dispose();
                m_Server = null;
            }
        }
        #endregion

        #region Search settings
        public static void SetRootDN(string rootDN)
        {
            m_RootDN = rootDN;
        }

        /// <summary>
        /// An LDAP filter, e.g. "(objectClass=person)", that entries must match besides the name.
        /// </summary>
        public static void SetSearchFilter(string searchFilter)
        {
            m_SearchFilter = searchFilter;
        }

        public static void SetLdapNameAttribute(string nameAttribute)
        {
            m_NameAttribute = nameAttribute;
        }

        public static void SetLdapTelephoneNumberAttribute(string telephoneNumberAttribute)
        {
            m_TelephoneNumberAttribute = telephoneNumberAttribute;
        }

        public static void SetLdapEmailAddressAttribute(string emailAddressAttribute)
        {
            m_EmailAddressAttribute = emailAddressAttribute;
        }

        /// <summary>
        /// True matches names that contain the expression; false only names equal to it.
        /// </summary>
        public static void SetSearchPartial(bool isSearchPartial)
        {
            m_IsSearchPartial = isSearchPartial;
        }

        public static void SetMaxWindowSize(int maxWindowSize)
        {
            m_MaxWindowSize = maxWindowSize;
        }
        #endregion

        #region Search
        /// <summary>
        /// Searches the entries whose name matches the expression below the root DN. Returns 0,
        /// or -5 when more entries match than the window size (the first ones are kept), -1 when
        /// not connected and -9 when the search fails.
        /// </summary>
        public static int FindRecords(string expression)
        {
            m_Records = NewRecordTable();
            if (m_Server == null)
            {
                return AttributeConstants.ERROR_CODE_FIND_ERROR_NOT_CONNECTED;
            }

            string value = EscapeFilterValue(expression);
            string filter = "(" + m_NameAttribute + "=" + (m_IsSearchPartial ? "*" + value + "*" : value) + ")";
            if (!string.IsNullOrEmpty(m_SearchFilter))
            {
                filter = "(&" + m_SearchFilter + filter + ")";
            }
            string rootDN = string.IsNullOrEmpty(m_RootDN) ? m_NamingContext : m_RootDN;

            try
            {
                using (DirectoryEntry searchRoot = new DirectoryEntry(m_Server.Path + "/" + rootDN, m_UserName, m_Password, m_AuthenticationType))
                using (DirectorySearcher searcher = new DirectorySearcher(searchRoot, filter,
                    new string[] { m_NameAttribute, m_TelephoneNumberAttribute, m_EmailAddressAttribute }, SearchScope.Subtree))
                {
                    // One entry more than the window is asked for, which tells a full window from
                    // a result that exceeds it.
                    searcher.SizeLimit = (m_MaxWindowSize > 0) ? m_MaxWindowSize + 1 : 0;
                    foreach (SearchResult result in searcher.FindAll())
                    {
                        if (m_MaxWindowSize > 0 && m_Records.Rows.Count == m_MaxWindowSize)
                        {
                            return AttributeConstants.ERROR_CODE_FIND_ERROR_EXCEEDED_MAX_SEARCH_COUNT;
                        }
                        m_Records.Rows.Add(GetFirstValue(result, m_NameAttribute),
                                           GetFirstValue(result, m_TelephoneNumberAttribute),
                                           GetFirstValue(result, m_EmailAddressAttribute));
                    }
                }
                return AttributeConstants.ERROR_CODE_FIND_SUCCESSFUL;
            }
            catch (Exception ex)
            {
                WriteErrorLog("Search of " + filter + " below " + rootDN + " failed: " + ex.Message);
                return AttributeConstants.ERROR_CODE_FIND_ERROR_OTHER;
            }
        }

        public static int GetRecordsCount()
        {
            return m_Records.Rows.Count;
        }

        /// <summary>
        /// Returns the records of a page (from 1) of the window size.
        /// </summary>
        public static DataTable GetResultPage(int page)
        {
            DataTable pageTable = m_Records.Clone();
            int pageSize = (m_MaxWindowSize > 0) ? m_MaxWindowSize : m_Records.Rows.Count;
            for (int i = (page - 1) * pageSize; i >= 0 && i < page * pageSize && i < m_Records.Rows.Count; i++)
            {
                pageTable.ImportRow(m_Records.Rows[i]);
            }
            return pageTable;
        }

        /// <summary>
        /// Returns the records sorted by the column of the given index.
        /// </summary>
        public static DataTable SortResultsList(DataTable results, int columnIndex, bool isAscending)
        {
            DataView view = new DataView(results);
            view.Sort = "[" + results.Columns[columnIndex].ColumnName + "]" + (isAscending ? " ASC" : " DESC");
            return view.ToTable();
        }
        #endregion

        #region Help Methods
        private static DataTable NewRecordTable()
        {
            DataTable records = new DataTable();
            records.Columns.Add(LdapFormConstants.NAME_FIELD_DISPLAY);
            records.Columns.Add(LdapFormConstants.TELEPHONE_NUMBER_DISPLAY);
            records.Columns.Add(LdapFormConstants.EMAIL_FIELD_DISPLAY);
            return records;
        }

        /// <summary>
        /// Returns the first value of the attribute, or "" when the entry has none (Mono then
        /// gives no value collection at all).
        /// </summary>
        private static string GetFirstValue(SearchResult result, string attribute)
        {
            ResultPropertyValueCollection values = (result != null) ? result.Properties[attribute] : null;
            if (values == null || values.Count == 0)
            {
                return string.Empty;
            }
            return values[0].ToString();
        }

        /// <summary>
        /// Escapes the characters that have a meaning in an LDAP filter (RFC 4515), so the
        /// expression is matched as typed.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        private static void WriteErrorLog(string message)
        {
            if (!string.IsNullOrEmpty(m_ErrorLogFilePath))
            {
                try
                {
                    File.AppendAllText(m_ErrorLogFilePath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " [CLdapClientWrapper] " + message + Environment.NewLine);
                }
                catch (IOException)
                {
                }
            }
        }
        #endregion
    }
}
