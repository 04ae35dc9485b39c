using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CA.Outside_Line_Setting;
using LoggerIF;

namespace CA.Outside_Line_Setting
{
    /// <summary>
    /// Data manager for PBX service
    /// Service data, including Current OutsideLine Group Data received from PBX Manager and Temporary Buffer.
    /// Tracking Event data, that is coming from OutsideLine Event Tracker and General Event Tracker.
    /// The PBX Service module data structure is on table format for easy handling.
    /// </summary>
    class COutsideLineGroupDataManager
    {
        // ----- PRIVATE SECTION -------------------
        public const int            DEFAULT_SELECTED_GROUP = 1;
        /// <summary>
        /// Group numbers start at 1, so 1 is also the group requested on the first load before the
        /// user picks one.
        /// </summary>
        int                         m_iLastSelectedGroup = DEFAULT_SELECTED_GROUP;

        /// <summary>
        /// One shared instance so the screen controller and the event handlers all read and write
        /// the same tables.
        /// </summary>
        private static COutsideLineGroupDataManager m_this;

        /// <summary>
        /// Points at the table of the group loaded last; older group tables stay in the DataSet
        /// under their own names.
        /// </summary>
        private System.Data.DataTable m_DtOutsideLineGroupMember;
        /// <summary>
        /// Keeps the latest in-service or out-of-service state per device number, even for devices
        /// whose group table is not loaded yet.
        /// </summary>
        private DataTable m_DtServiceStatus;

        private List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupList>    m_lstOutsideLineGroupList;
        private List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember>  m_lstOutsideLineGroupMember;
        private List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember>   m_lstOutsideLineGroupMemberStatus;

        /// <summary>
        /// Holds one member table per group, named by the group number as text, for example "3" for
        /// group 3.
        /// </summary>
        private DataSet ds;

        // =========================================================================
        // Constructor
        // =========================================================================

        public COutsideLineGroupDataManager()
        {
            ds = new DataSet();
        }

        // =========================================================================
        // Returning the singleton object
        // =========================================================================
        #region GetInstance 
        public static COutsideLineGroupDataManager GetInstance
        {
            get
            {
                // Created lazily and without locking, so the first use must come from one thread,
                // such as the UI thread.
                if (m_this == null)
                { m_this = new COutsideLineGroupDataManager(); }
                return m_this;
            }
        }
        #endregion

        #region DtOutsideLineGroupMember 
        /// <summary>
        /// Get OutsideLine Member Datatable
        /// </summary>
        public System.Data.DataTable DtOutsideLineGroupMember
        {
            get { return m_DtOutsideLineGroupMember; }
        }
        #endregion
        
        #region LastSelectedGroup
        /// <summary>
        /// Get & Set LastSelectedGroup number in COutsideLineGroupIF
        /// </summary>
        public int  LastSelectedGroup
        {
            get { return m_iLastSelectedGroup; }
            set { m_iLastSelectedGroup = value; }
        }
        #endregion
        
        #region OutsideLineGroupList
        /// <summary>
        /// Get & Set OutsideLineGroup List in COutsideLineGroupIF
        /// </summary>
        public List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupList> OutsideLineGroupList
        {
            get { return m_lstOutsideLineGroupList; }
            set {
                    m_lstOutsideLineGroupList = value;
                }
        }
        #endregion

        #region OutsideLineGroupMember
        /// <summary>
        /// Get & Set OutsideLine Group Member in COutsideLineGroupIF
        /// This will create a datatable for a single group
        /// </summary>
        public List<ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember> OutsideLineGroupMember
        {
            get { return m_lstOutsideLineGroupMember; }
            // Order matters: the table is created under LastSelectedGroup, so set
            // LastSelectedGroup before assigning this list.
            set {
                    m_lstOutsideLineGroupMember = value;
                    // The group's table from an earlier load is replaced (InitDataTable).
                    InitDataTable();
                    CreateDataTableOutsideLineMember();
                }
        }
        #endregion # END OutsideLineGroupMember
        
        #region OutsideLineGroupMemberStatus
        /// <summary>
        /// Get & Set OutsideLine Group Member Status in COutsideLineGroupIF
        /// </summary>
        public List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember> OutsideLineGroupMemberStatus
        {
            get { return m_lstOutsideLineGroupMemberStatus; }
            set { m_lstOutsideLineGroupMemberStatus = value; }
        }
        #endregion # END OutsideLineGroupMemberStatus
          
        #region OutsideLineGroupMemberInService
        /// <summary>
        /// Set OutsideLine Group Member In Service in COutsideLineGroupIF
        /// This will update the data table for status value to 'Idle'
        /// </summary>
        public int OutsideLineGroupMemberInService
        {
            set {
                // The status table is created on first use, so an early notify is kept and later
                // applied by UpdateServiceStatusForOutsideLine.
                InitStatusDataTable();
                InsertServiceStatusData(value, "Idle");
                }
        }
        #endregion # END OutsideLineGroupMemberInService
         
        #region OutsideLineGroupMemberOutService
        /// <summary>
        /// Set OutsideLine Group Member OutService in COutsideLineGroupIF
        /// This will update the data table for status value to 'OUS'
        /// </summary>
        public int OutsideLineGroupMemberOutService
        {
            set { 
                InitStatusDataTable();
                InsertServiceStatusData(value, "OUS");
                }
        }
        #endregion # END OutsideLineGroupMemberOutService
        #region Is OutsideLine Acq Data
        private bool m_IsOutsideLineAcqData = false;
        public bool IsOutsideLineAcqData
        {
            set { this.m_IsOutsideLineAcqData = value; }
            get { return this.m_IsOutsideLineAcqData; }
        }
        #endregion

        #region DatasetTable
        /// <summary>
        /// Get OutsideLine Group Dataset
        /// </summary>
        public DataSet DtSetOutsideLineGroup
        {
            get { return ds; }
        }
        #endregion
          
        #region INIT Datatable
        /// <summary>
        /// INIT Member Datatable
        /// </summary>
        private void InitDataTable()
        {
            //in order to store a separate Data table into dataset, 
            //the return value needs to be declared again as DataTable
            if (ds.Tables.Contains(LastSelectedGroup.ToString()))
            {
                ds.Tables.Remove(LastSelectedGroup.ToString());
            }
            m_DtOutsideLineGroupMember = ds.Tables.Add(LastSelectedGroup.ToString());

            m_DtOutsideLineGroupMember.Columns.Add("OutsideLineNumber", typeof(System.String));
            m_DtOutsideLineGroupMember.Columns.Add("Status", typeof(System.String));
            m_DtOutsideLineGroupMember.Columns.Add("DeviceNumber", typeof(int));

        }

        /// <summary>
        /// INIT Status Datatable
        /// </summary>
        private void InitStatusDataTable()
        {
             // Created only once; rows then persist across group changes and are never cleared by
             // the buffer-clearing methods.
             if (m_DtServiceStatus == null)
            {
                m_DtServiceStatus = new System.Data.DataTable();
                m_DtServiceStatus.Columns.Add("DeviceNumber", typeof(int));
                m_DtServiceStatus.Columns.Add("Status", typeof(System.String));
            }
        }
        #endregion

        private void CreateDataTableOutsideLineMember()
        {
            DataRow workRow = null;
            
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupMember outsideLineData in m_lstOutsideLineGroupMember)
            {
                workRow = null;
                workRow = m_DtOutsideLineGroupMember.NewRow();
                // The line number is stored padded to three digits, for example "7" becomes "007",
                // so lookups must pad the same way.
                workRow["OutsideLineNumber"] = System.Convert.ToInt32(outsideLineData.coNo).ToString("000");
                workRow["DeviceNumber"] = outsideLineData.deviceNumber;
                // Every line starts Idle; saved service and call states are applied afterwards by
                // the two Update methods.
                workRow["Status"] = "Idle";
                m_DtOutsideLineGroupMember.Rows.Add(workRow);
            }
        }

        private void CreateNewDataServiceStatus(int deviceNumber, string status)
        {
            DataRow workRow = null;

            workRow = m_DtServiceStatus.NewRow();

            workRow["DeviceNumber"] = deviceNumber;

            workRow["Status"] = status;

            m_DtServiceStatus.Rows.Add(workRow);
        }

        private void InsertServiceStatusData(int deviceNumber, string status)
        {
            DataRow workRow = null;
            string forFilter = string.Empty;
            // The column is int and the value is quoted; DataTable filters convert the quoted text
            // to the column type, so "12" matches 12.
            forFilter = "DeviceNumber = '" + deviceNumber.ToString() + "'";
            
            workRow = SearchForServiceStatusDataRow(forFilter);
            
            // One row per device: an existing row is overwritten, so repeated notifies keep only
            // the latest state.
            if (workRow != null)
            {
                workRow["Status"] = status;
            }else
            {
                //Create new row for unavailable data filter
                CreateNewDataServiceStatus(deviceNumber, status);
            }

        }

        /// <summary>
        /// The argument is a complete DataTable filter expression, not a bare line number.
        /// </summary>
        private DataRow SearchForRow(string outsideLineNumber)
        {
            // Returns the first row matching the filter, or null when no row matches

            DataRow returnVal = null;
            DataRow[] workRow = null;

            // Searches only the table of the group loaded last.
            if ((workRow = m_DtOutsideLineGroupMember.Select(outsideLineNumber)).Length > 0)
            {
                returnVal = workRow[0];
            }

            return returnVal;           
        }

        /// <summary>
        /// Searches every loaded group table, because an event may concern a line in a group other
        /// than the one on screen.
        /// </summary>
        private DataRow SearchForEachTableRow(string outsideLineNumber)
        {
            DataRow returnVal = null;
            DataRow[] workRow = null;

            try
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.TrunkGroupList group in m_lstOutsideLineGroupList)
                {
                    // Groups whose member table was never loaded have no table, so they are
                    // skipped.
                    if (ds.Tables[group.trunkGroupNo.ToString()] != null)
                    {
                        if ((workRow = ds.Tables[group.trunkGroupNo.ToString()].Select(outsideLineNumber)).Length > 0)
                        {
                            // No break, so if several tables match, the row from the last group in
                            // the list is returned.
                            returnVal = workRow[0];
                        }
                    }
                }
            }catch(Exception ex)
            {
                CErrorLog.writeError("[" + this.GetType().Name + "][" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "] " + ex.Message);            
            }
            return returnVal;
        }

        private DataRow SearchForServiceStatusDataRow(string deviceNumber)
        {
            DataRow returnVal = null;
            DataRow[] workRow = null;
            
            // Filter for the search value of Device Number

            if(m_DtServiceStatus.Rows.Count > 0)
            {
                if ((workRow = m_DtServiceStatus.Select(deviceNumber)).Length > 0)
                {
                    returnVal = workRow[0];
                }
            }
            
            return returnVal;
        }

        // Clear All Data Buffer
        public void ClearAllDataBuffer()
        {
            // The lists are set to null as well as emptied, so later null checks treat them as not
            // loaded.
            if (m_lstOutsideLineGroupList != null)
            {
                m_lstOutsideLineGroupList.Clear();
                m_lstOutsideLineGroupList = null;
            }

            if (m_lstOutsideLineGroupMember != null)
            {
                m_lstOutsideLineGroupMember.Clear();
                m_lstOutsideLineGroupMember = null;
            }

            if (m_DtOutsideLineGroupMember != null)
            {
                // Only the rows are cleared; the table stays in the DataSet under its group name.
                m_DtOutsideLineGroupMember.Clear();
            }
        }

        // Clear member list and member Datatable Buffer
        public void ClearSomeDataBuffer()
        {
            if (m_lstOutsideLineGroupMember != null)
            {
                m_lstOutsideLineGroupMember.Clear();
                m_lstOutsideLineGroupMember = null;
            }

            if (m_DtOutsideLineGroupMember != null)
            {
                m_DtOutsideLineGroupMember.Clear();
            }
        }

        // Clear OutsideLineGroupMember
        public void ClearOutsideLineGroupMember()
        {
            if (m_lstOutsideLineGroupMember != null)
            {
                m_lstOutsideLineGroupMember.Clear();
                m_lstOutsideLineGroupMember = null;
            }
        }

        // This function will update call status when PBX Event Tracker sent new/updated Status values
        // only for member outside line status
        // This function may be called several times for a single Event Tracker. Let it be, it should be handled
        public void UpdateCallStatusForOutsideLine(List<ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember> member)
        {
            string forFilter = string.Empty;

            // Does nothing until at least one member table has been created.
            if (m_DtOutsideLineGroupMember != null)
            {
                foreach (ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember lineData in member)
                {
                    forFilter = "OutsideLineNumber = '" + Convert.ToInt32(lineData.extNumber).ToString("000") + "'";

                    DataRow workRow = null;
                    workRow = SearchForEachTableRow(forFilter);

                    if (workRow != null)
                    {
                        // A line marked out of service keeps that state; call events cannot
                        // overwrite it, only an in-service notify can.
                        if (workRow["Status"].ToString() != "OUS")
                        {
                            workRow["Status"] = lineData.lineStatusInfo;
                        }
                    }
                }
            }
        }

        // This functiun is to update In Service Status
        public void UpdateInServiceStatusForOutsideLine(int member)
        {
            string forFilter = string.Empty;

            // The check looks at the last loaded table, but the search covers all group tables.
            if (m_DtOutsideLineGroupMember != null)
            {
                forFilter = "DeviceNumber = '" + member.ToString() + "'";

                DataRow workRow = null;
                workRow = SearchForEachTableRow(forFilter);

                if (workRow != null)
                {
                    // Sets Idle even over OUS, which is how a line leaves the out-of-service
                    // state.
                    workRow["Status"] = "Idle";
                }
            }
        }

        // This functiun is to update Out Service Status
        public void UpdateOutServiceStatusForOutsideLine(int member)
        {
            string forFilter = string.Empty;

            if (m_DtOutsideLineGroupMember != null)
            {
                forFilter = "DeviceNumber = '" + member.ToString() + "'";

                DataRow workRow = null;
                workRow = SearchForEachTableRow(forFilter);

                if (workRow != null)
                {
                    workRow["Status"] = "OUS";
                }
            }
        }

        // This function will update call status when PBX Event Tracker sent new/updated Status values
        // This function may be called several times for a single Event Tracker. Let it be, it should be handled
        public void UpdateCallStatusForOutsideLine()
        {
            string forFilter = string.Empty;

            // Applies the last status list kept from events to the newly loaded group table, so a
            // freshly built table does not show every line as Idle.
            if (OutsideLineGroupMemberStatus != null)
            {
                foreach (ClientEngine.DataStructure.CDataStrucPBXEvent.LineStatusEventMember lineData in OutsideLineGroupMemberStatus)
                {
                    forFilter = "OutsideLineNumber = '" + Convert.ToInt32(lineData.extNumber).ToString("000") + "'";

                    DataRow workRow = null;
                    workRow = SearchForRow(forFilter);

                    if (workRow != null)
                    {
                        //dont allow change OUS
                        if (workRow["Status"].ToString() != "OUS")
                        {
                            workRow["Status"] = lineData.lineStatusInfo;
                        }
                    }
                }
            }
        }

        // This function will update service status when OUS/INS Status Notify listener sent this Notify
        // This function may be called several times for a single Notify Tracker. Let it be, it should be handled
        public void UpdateServiceStatusForOutsideLine()
        {
            string forFilter = string.Empty;
            string deviceNumber = string.Empty;

            // Null until the first in-service or out-of-service notify, in which case nothing is
            // applied.
            if (m_DtServiceStatus != null)
            {
                foreach (System.Data.DataRow row in m_DtServiceStatus.Rows)
                {
                    deviceNumber = row["DeviceNumber"].ToString();

                    forFilter = "DeviceNumber = '" + deviceNumber + "'";

                    DataRow workRow = null;
                    workRow = SearchForRow(forFilter);

                    if (workRow != null)
                    {
                        // No OUS guard here, so saved service states override whatever the table
                        // holds; run this before the call-status update so OUS survives it.
                        workRow["Status"] = row["Status"].ToString();
                    }
                   
                }
               
            }
           
        }

    }
}
