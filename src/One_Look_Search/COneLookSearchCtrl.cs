/*
 * Runs a keyword search over the contact tables in CA.Main.CDataBuffer and the cached contact
 * lists of other reachable servers, and also takes in LDAP results. Each source is reshaped into
 * one shared column layout and merged into a single result table. StartSearch escapes the keyword,
 * builds a DataView row filter and starts SearchEngine on a thread-pool thread through a
 * delegate's BeginInvoke. SearchEngine calls SearchDataTable once per source, and each call merges
 * under _TableLock and raises SearchCompleted. SearchFinish is raised with Network once
 * SearchEngine has finished its pass, and AddLdapResult raises it with Ldap. Exceptions are logged
 * and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace CA.One_Look_Search
{
    class COneLookSearchCtrl      
    {
        #region "Declaration..."

        /// <summary>
        /// Set by AddLdapResult just before its SearchDataTable call, and written into the Location
        /// column of every LDAP row.
        /// </summary>
        private string _LdapProfileName = string.Empty;

        /// <summary>
        /// Hold a value of Table  - use to store all Search Result.
        /// </summary>
        private System.Data.DataTable _Table;

        /// <summary>
        /// Serializes the read-copy-merge-replace of _Table in SearchDataTable. That method is
        /// reached both from the background SearchEngine and from AddLdapResult on the caller's
        /// thread.
        /// </summary>
        private readonly object _TableLock = new object();

        /// <summary>
        /// this data table used to get return when Multi-thread complete
        /// </summary>
        public DataTable Table
        {
            set
            {
                lock (_Table)
                {
                    _Table = value;
                }
            }
            // Returns the live merged table, not a copy. Its DefaultView is sorted by DisplayName
            // after every merge.
            get
            {
                return _Table;
            }
        }

        /// <summary>
        ///  Hold a value of Keyword  - use to store keyword that user input when press "Lookup" -> 
        ///                     Use this keyword to Filter information later     
        /// </summary>
        private string _Keyword;

        /// <summary>
        /// Search user input, this keyword will be use to
        /// search in Data and return result
        /// </summary>
        private string Keyword
        {
            set
            {
                _Keyword = value;
            }
            get
            {
                return _Keyword;
            }
        }

        /// <summary>
        /// this variable is use for search filter condition, its value is depend on keyword
        /// </summary>
        private string _FilterText;

        /// <summary>
        /// Read-only, and assigned only by StartSearch. Every branch of SearchDataTable applies it
        /// as the RowFilter, except the LDAP branch.
        /// </summary>
        private string FilterText
        {
            get { return _FilterText; }
        }

        /// <summary>
        /// Delegate for search engine
        /// </summary>
        private DataTableSearchEngineEvent searchEngine;

        private string LdapProfileName
        {
            get { return _LdapProfileName; }
            set { _LdapProfileName = value; }
        }

        /// <summary>
        /// Parameterless so that it can wrap SearchEngine and be started asynchronously with
        /// BeginInvoke.
        /// </summary>
        private delegate void DataTableSearchEngineEvent();

        /// <summary>
        /// Raised with null sender and args after each single source has been merged, so handlers
        /// may run several times per search and on a non-UI thread.
        /// </summary>
        internal event EventHandler SearchCompleted;


        /// <summary>
        /// Raised once per pass to say which kind of pass ended: Network after SearchEngine, Ldap
        /// after AddLdapResult.
        /// </summary>
        internal event EventHandler<Components.CCustomItems.EventArgs<CA.Main.CEnum.CAContactType>> SearchFinish;
        #endregion



        /// <summary>
        /// Constructor
        /// </summary>
        public COneLookSearchCtrl()
        {

        }


        /// <summary>
        /// This method is use to start search in all data table - Include : MyList, My server, Other Network.. 
        /// </summary>
        /// <param name="keyword">Search keyword</param>
        public void StartSearch(string keyword)
        {
            // The escaping matches DataColumn expression LIKE syntax: quotes are doubled, and
            // wildcard and bracket characters are wrapped in brackets. "[" must be replaced first,
            // otherwise the brackets added by later replacements would be escaped again. Example:
            // O'Ne*l becomes O''Ne[*]l. A null keyword throws here, before any thread starts.
            Keyword = keyword.Replace("'", "''").Replace("[", "[[]").Replace("\"", "[\"]").Replace("%", "[%]").Replace("*", "[*]");

            // Builds a contains-match, for example ann becomes DisplayName LIKE '*ann*', so any
            // name holding the text anywhere is matched.
            _FilterText = string.Format("{0} LIKE '*{1}*'", "DisplayName", Keyword);

            //Searching
            if (searchEngine == null)
                searchEngine = new DataTableSearchEngineEvent(SearchEngine);
            // Returns at once. The caller learns of results only through SearchCompleted and
            // SearchFinish, because SearchEngine catches its own exceptions.
            searchEngine.BeginInvoke(null, null);
        }


        /// <summary>
        /// Object Method - This method is use to search user input keyword in Multi  Tabe - 
        ///                 It  will find out and return a result which is data which it can filter out.
        /// </summary>
        private void SearchEngine()
        {
            try
            {
                // The local tables are searched as copies. Setting the RowFilter and calling
                // Dispose in SearchDataTable then affects only the copy, not the shared buffer.
                if (CA.Main.CDataBuffer.g_dsContactListInfo.Tables.Contains("MYList"))
                {
                    // ascId is -1 here because the MYList branch takes PBXAssocId from each row
                    // instead of from this argument.
                    SearchDataTable(CA.Main.CDataBuffer.g_dsContactListInfo.Tables["MYList"].Copy(), CA.Main.CEnum.CAContactType.MYList, -1);
                }

                if (CA.Main.CDataBuffer.g_dsContactListInfo.Tables.Contains("Main"))
                {
                    // Main rows are tagged Personal, which sends them through the default branch
                    // of SearchDataTable.
                    SearchDataTable(CA.Main.CDataBuffer.g_dsContactListInfo.Tables["Main"].Copy(), CA.Main.CEnum.CAContactType.Personal, CA.Main.CDataBuffer.OwnServerAscId);
                }


                if (CA.Main.CDataBuffer.boIsUseNetwork)
                {
                    foreach (var item in CA.Main.CDataBuffer.g_lstOtherCAServersInfoList)
                    {
                        // Skips this server itself, any server whose status is not Normal, and any
                        // server with no cached entry. This prevents Get from being called for a
                        // missing key.
                        if (item.AscId != CA.Main.CDataBuffer.OwnServerAscId
                            && item.Status == ClientEngine.DataStructure.CDataStrucServerInfor.NetworkStatus.Normal 
                            && NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Keys.Contains(item.AscId))
                        {
                            DataTable dts = (DataTable)NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(item.AscId, NetworkDataStorage.CstaAPICallType.CommonContactList);
                            if (dts != null)
                                SearchDataTable(dts, CA.Main.CEnum.CAContactType.Network, item.AscId);
                        }
                    }
                }

                // Raised with Network even when network use is off or no server qualified, as the
                // end marker of the whole pass.
                if (SearchFinish != null)
                    SearchFinish(null, new Components.CCustomItems.EventArgs<CA.Main.CEnum.CAContactType>(CA.Main.CEnum.CAContactType.Network)); 

            }
            catch (Exception ex)
            {
                // An exception here ends the pass early: later sources are not searched and
                // SearchFinish is not raised.
                LoggerIF.CErrorLog.writeError(string.Format("[COneLookSearchCtrl - SearchEngine] - {0}", ex.Message));
            }
        }


        /// <summary>
        /// COneLookSearchCtrl method - Use to search in Data table and return result
        /// </summary>
        /// <param name="dtbl"> Data table</param>
        /// <param name="_contactType">CA.Main.CEnum.CAContactType</param>
        /// <param name="ascId">PBX Association ID</param>
        private void SearchDataTable(DataTable dtbl, CA.Main.CEnum.CAContactType _contactType, int ascId)
        {
            // Every branch projects its source onto DisplayName, PhoneOffice, Email, PBXAssocId,
            // contactID, Location, PhoneType, ContactType and TabGroupIndex, so the tables can be
            // merged by column name. DataTable.Merge adds any column missing from the target, such
            // as EmailSortableItem or SequenceTab.
            DataTable dtblTemp = null;
            string locationName = string.Empty;
            try
            {
                // Filter result
                switch (_contactType)
                {
                    // Network
                    case CA.Main.CEnum.CAContactType.Network:
                        {
                            string prefixNumber = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXAccessCode(ascId);
                            // One PBX name serves as Location for every row of this server's
                            // table.
                            locationName = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(ascId);
                            dtbl.DefaultView.RowFilter = FilterText;
                            // ToTable with distinct set to false keeps duplicate rows. It copies
                            // only the rows passing the filter, and only the three named columns.
                            dtblTemp = dtbl.DefaultView.ToTable(false, new string[] { "DisplayName", 
                                                                                      "phoneOffice",
                                                                                      "emailAddress"});

                            // The network column names are renamed to match the local layout
                            // before merging.
                            dtblTemp.Columns["phoneOffice"].ColumnName = "PhoneOffice";
                            dtblTemp.Columns["emailAddress"].ColumnName = "Email";
                            dtblTemp.Columns.Add("PBXAssocId", typeof(int));
                            dtblTemp.Columns.Add("contactID", typeof(int));
                            dtblTemp.Columns.Add("Location");
                            dtblTemp.Columns.Add("PhoneType", typeof(int));
                            dtblTemp.Columns.Add("ContactType", typeof(CA.Main.CEnum.CAContactType));
                            dtblTemp.Columns.Add("TabGroupIndex", typeof(int));
                            foreach (DataRow item in dtblTemp.Rows)
                            {
                                item["PBXAssocId"] = ascId;
                                // A networked contact has no own contact id, so the office number
                                // stands in as its identifier when it is numeric.
                                int contactId;
                                // Example: "2001" yields 2001, while "+1 555" or an empty value
                                // yields 0.
                                item["contactID"] = int.TryParse(Convert.ToString(item["PhoneOffice"]), out contactId) ? contactId : 0;
                                item["PhoneType"] = (int)CA.Main.CEnum.PhoneType.PhoneNumber;
                                item["ContactType"] = _contactType;
                                item["Location"] = locationName;
                                item["TabGroupIndex"] = -1;
                                // Each row is left Unchanged after its values are filled in, so
                                // the table carries no pending edits into the merge.
                                item.AcceptChanges();
                            }
                            break;
                        }
                    // LDAP 
                    case CA.Main.CEnum.CAContactType.Ldap:
                        {
                            // No RowFilter is set: every row of the LDAP result is kept. Its
                            // space-separated column names are then renamed to the shared layout.
                            dtblTemp = dtbl.DefaultView.ToTable(false, new string[] { "Name", "Phone Number", "Email Address"});
                            dtblTemp.Columns["Name"].ColumnName = "DisplayName";
                            dtblTemp.Columns["Phone Number"].ColumnName = "PhoneOffice";
                            dtblTemp.Columns["Email Address"].ColumnName = "Email";
                            dtblTemp.Columns.Add("PBXAssocId", typeof(int));
                            dtblTemp.Columns.Add("contactID", typeof(int));
                            dtblTemp.Columns.Add("Location");
                            dtblTemp.Columns.Add("PhoneType", typeof(int));
                            dtblTemp.Columns.Add("ContactType", typeof(CA.Main.CEnum.CAContactType));
                            dtblTemp.Columns.Add("TabGroupIndex", typeof(int));
                            foreach (DataRow item in dtblTemp.Rows)
                            {
                                item["PBXAssocId"] = ascId;
                                item["contactID"] = 0;
                                item["PhoneType"] = (int)CA.Main.CEnum.PhoneType.PhoneNumber;
                                item["ContactType"] = _contactType;
                                item["Location"] = LdapProfileName;
                                item["TabGroupIndex"] = -1;
                                item.AcceptChanges();
                            }
                            break;
                        }
                    // Favorite
                    case CA.Main.CEnum.CAContactType.MYList:
                        // Same filter as the other local sources. Email is renamed to
                        // EmailSortableItem and a new, initially empty Email column is added.
                        // Email is then filled only for plain phone-number rows.
                        dtbl.DefaultView.RowFilter = FilterText;
                        dtblTemp = dtbl.DefaultView.ToTable(false, new string[]{"DisplayName",
                                                                                "PBXAssocId",
                                                                                "PhoneOffice",
                                                                                "Email",
                                                                                "Door",
                                                                                "Sensor",
                                                                                "PhoneType",
                                                                                "ContactType",
                                                                                "contactID",
                                                                                "TabGroupIndex"});
                        dtblTemp.Columns.Add("Location");
                        dtblTemp.Columns["Email"].ColumnName = "EmailSortableItem";
                        dtblTemp.Columns.Add("Email");
                        dtblTemp.Columns.Add("SequenceTab"); 
                        foreach (DataRow item in dtblTemp.Rows)
                        {
                            // Requires a non-null int in PBXAssocId, otherwise the cast throws and
                            // this whole source is lost to the catch below.
                            ascId = (int) item["PBXAssocId"];
                            switch ((int)item["PhoneType"])
                            {
                                case (int)CA.Main.CEnum.PhoneType.PhoneNumber:
                                    item["Email"] = item["EmailSortableItem"];
                                    break;
                                case (int)CA.Main.CEnum.PhoneType.Door:
                                    // For door and sensor rows, the displayed number is taken from
                                    // the Door or Sensor column. Email stays empty for these rows.
                                    item["PhoneOffice"] = item["Door"];
                                    break;
                                case (int)CA.Main.CEnum.PhoneType.Sensor:
                                    item["PhoneOffice"] = item["Sensor"];
                                    break;
                            }
                            // Without a server list, every row is labelled with this server's
                            // name. Otherwise the name is looked up per row from its PBXAssocId.
                            if (CA.Main.CDataBuffer.g_lstOtherCAServersInfoList == null)
                            {
                                locationName = CA.Main.CDataBuffer.OwnServerName;
                            }
                            else
                            {
                                ascId = (int)item["PBXAssocId"];
                                locationName = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXName(ascId);
                            }
                            item["Location"] = locationName;
                            // Find needs a primary key on dtblMYListTab and matches it by
                            // TabGroupIndex. If no tab matches, dr is null, the next line throws,
                            // and no MYList result is merged.
                            DataRow dr = CA.Main.CDataBuffer.dtblMYListTab.Rows.Find(item["TabGroupIndex"]);
                            item["SequenceTab"] = dr["Sequence"];
                            item.AcceptChanges();
                        }

                        // Remove column
                        dtblTemp.Columns.Remove("Sensor");
                        // Door and Sensor have already been copied into PhoneOffice where needed,
                        // so they are dropped to keep the shared layout.
                        dtblTemp.Columns.Remove("Door");

                        // SequenceTab was added without a type, so it holds strings and sorts
                        // textually: "10" comes before "2". ToTable materializes the rows in that
                        // sorted order.
                        dtblTemp.DefaultView.Sort = "SequenceTab ASC";
                        dtblTemp = dtblTemp.DefaultView.ToTable();

                        break;

                    default:
                        // Reached for Personal (Main) rows. The row handling is the same as
                        // MYList, but there is no tab sequence and no per-row location lookup.
                        dtbl.DefaultView.RowFilter = FilterText;
                        dtblTemp = dtbl.DefaultView.ToTable(false, new string[] {"DisplayName",
                                                                                "PBXAssocId",
                                                                                "PhoneOffice",
                                                                                "Email",
                                                                                "Door",
                                                                                "Sensor",
                                                                                "PhoneType",
                                                                                "ContactType",
                                                                                "contactID",
                                                                                "TabGroupIndex"});
                        dtblTemp.Columns.Add("Location");
                        dtblTemp.Columns["Email"].ColumnName = "EmailSortableItem";
                        dtblTemp.Columns.Add("Email");
                        // Outside server mode, locationName stays empty, so these rows get an
                        // empty Location.
                        if (CA.Main.CDataBuffer.boIsServerMode)
                        {
                            locationName = CA.Main.CDataBuffer.OwnServerName;
                        }
                        foreach (DataRow item in dtblTemp.Rows)
                        {
                            ascId = (int) item["PBXAssocId"];
                            switch ((int)item["PhoneType"])
                            {
                                case (int)CA.Main.CEnum.PhoneType.PhoneNumber:
                                    item["Email"] = item["EmailSortableItem"];
                                    break;
                                case (int)CA.Main.CEnum.PhoneType.Door:
                                    item["PhoneOffice"] = item["Door"];
                                    break;
                                case (int)CA.Main.CEnum.PhoneType.Sensor:
                                    item["PhoneOffice"] = item["Sensor"];
                                    break;
                            }
                            item["Location"] = locationName;
                            item.AcceptChanges();
                        }

                        // Remove column
                        dtblTemp.Columns.Remove("Sensor");
                        dtblTemp.Columns.Remove("Door");
                        break;
                }


                // Save Result
                lock (_TableLock)
                {
                // The first non-empty result is adopted as is. Later results are merged into a
                // copy, and the copy replaces the published table.
                if (_Table == null || _Table.Rows.Count == 0)
                {
                    _Table = dtblTemp;
                }
                else
                {
                    DataTable temp = Table.Copy();
                    temp.Merge(dtblTemp);
                    Table = temp;
                    temp.Dispose();
                }
                // Re-applied after every merge, so readers of Table.DefaultView see all sources
                // together in name order.
                Table.DefaultView.Sort = "DisplayName ASC";
                }
                // Disposes the per-call table passed in; for local sources this is only the copy
                // made in SearchEngine.
                dtbl.Dispose();
                dtblTemp.Dispose();

                // Raised outside the lock, once for each source that merged without error.
                if (SearchCompleted != null)
                    SearchCompleted(null, null); 
            }
            catch (Exception ex)
            {
                // Only the message is logged, and this source's rows are not merged; SearchEngine
                // goes on with the next source.
                LoggerIF.CErrorLog.writeError(string.Format("[COneLookSearchCtrl - SearchDataTable] - {0}", ex.Message));
            }
        }



        /// <summary>
        /// use to clear resources when need
        /// </summary>
        public void Dispose()
        {
            // Disposes the merged table, drops the cached delegate so that StartSearch creates a
            // new one, and removes all SearchCompleted handlers. SearchFinish handlers remain
            // subscribed.
            if (Table != null)
                Table.Dispose();
            searchEngine = null;
            SearchCompleted = null;
            
        }



        /// <summary>
        /// Add new LDAP group of objects to the Data Storage
        /// </summary>
        /// <param name="pLdapResult">LDAP search data result</param>
        /// <param name="pstrProfileName">LDAP profile name</param>
        public void AddLdapResult(DataTable pLdapResult, string pstrProfileName)
        {   
            // Alway Process because when close we still get LDAP result
            try
            {
                // A null result skips the merge, but SearchFinish with Ldap is still raised below.
                if (pLdapResult != null)
                {
                    // Stored first because the LDAP branch of SearchDataTable reads it for every
                    // row's Location.
                    LdapProfileName = pstrProfileName;
                    // LDAP rows are attributed to this server's association id.
                    SearchDataTable(pLdapResult, CA.Main.CEnum.CAContactType.Ldap, CA.Main.CDataBuffer.OwnServerAscId);
                }


                // Raised once per AddLdapResult call, after the LDAP rows, if any, have been
                // merged.
                if (SearchFinish != null)
                    SearchFinish(null, new Components.CCustomItems.EventArgs<CA.Main.CEnum.CAContactType>(CA.Main.CEnum.CAContactType.Ldap));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[COneLookSearchCtrl - AddLdapResult] - {0}", ex.Message));
            }
        }
    }
}
