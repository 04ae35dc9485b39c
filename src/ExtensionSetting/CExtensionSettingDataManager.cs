/*
 * Keeps an in-memory store of extension settings: one DataTable per extension group inside a
 * single DataSet, each keyed by extension number, reached through one lazily created instance.
 * Setting ExtensionGroupList builds the empty group tables, and setting ExtensionGroupMember
 * afterwards fills them with number and name rows, so the group list has to be assigned first. The
 * Update methods find a row by extension number, either in a named group or by scanning the groups
 * in list order. They write forwarding, lock, message, absent-message and wake-up values as raw
 * fields plus display text built from CConstant strings. The updates share one lock object and
 * commit each row with AcceptChanges, and the clear methods either drop the tables or only empty
 * their rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CA.Main;
using LoggerIF;

namespace CA.ExtensionSetting
{
    internal class CExtensionSettingDataManager
    {
        #region Members
        /// <summary>
        /// Group selected when nothing else has been chosen; it also seeds LastSelectedGroup.
        /// </summary>
        public const int DEFAULT_SELECTED_GROUP = 1;
        int m_iLastSelectedGroup = DEFAULT_SELECTED_GROUP;
        /// <summary>
        /// The single instance handed out by GetInstance; the constructor is private, so this is
        /// the only way to obtain the manager.
        /// </summary>
        private static CExtensionSettingDataManager m_this;
        /// <summary>
        /// Points at the group table that was built or filled most recently, not at a fixed group:
        /// InitDataTable leaves it on the last group's table and CreateDataTableExtensionMember
        /// leaves it on the last member's table.
        /// </summary>
        private DataTable m_DtExtGroupMember;

        private List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList> m_lstExtensionGroupList;
        private List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember> m_lstExtensionGroupMember;

        private bool m_IsExtSettingAcqData;
        private bool m_bIsTwentyFourHourFormat;
        /// <summary>
        /// Holds one table per group, named by the group number as text, for example "3" for group
        /// 3; every row lookup goes through this set.
        /// </summary>
        DataSet ds;

        #endregion

        #region Property methods
        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards; the null
        /// check takes no lock.
        /// </summary>
        public static CExtensionSettingDataManager GetInstance
        {
            get
            {
                if (m_this == null)
                    m_this = new CExtensionSettingDataManager();
                return m_this;
            }
        }

        /// <summary>
        /// Get datatable including info of the extension
        /// </summary>
        public DataTable DtExtGroupMember 
        { 
            get
            {
                return m_DtExtGroupMember;
            }
        }

        /// <summary>
        /// Set once by DefineTimeFormat from the culture's long time pattern and read by
        /// DisplayWakeUpCallMethod to choose between 24-hour and AM/PM wake-up text.
        /// </summary>
        public bool bIsTwentyFourHourFormat
        {
            get { return m_bIsTwentyFourHourFormat; }
        }

        /// <summary>
        /// Selected group index
        /// </summary>
        public int LastSelectedGroup
        {
            get { return m_iLastSelectedGroup; }
            set { m_iLastSelectedGroup = value; }
        }

        public List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList> ExtensionGroupList
        {
            get { return m_lstExtensionGroupList; }
            // Assigning the list immediately adds one table per group to the DataSet; a null list
            // makes the loop in InitDataTable throw out of this setter.
            set 
            {
                m_lstExtensionGroupList = value;
                InitDataTable();
            }
        }

        public List<ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember> ExtensionGroupMember
        {
            get { return m_lstExtensionGroupMember; }
            // Assigning the list immediately adds its rows to the existing group tables, so
            // ExtensionGroupList has to be set first or every member's table lookup fails.
            set
            {
                m_lstExtensionGroupMember = value;
                CreateDataTableExtensionMember();
            }
        }

        public bool IsExtSettingAcqData
        {
            get { return m_IsExtSettingAcqData; }
            set { m_IsExtSettingAcqData = value; }
        }
        #endregion

        /// <summary>
        /// Serializes the Update methods so that two updates never edit rows at the same time; the
        /// setters and clear methods do not take it.
        /// </summary>
        object synLock = new object();

        #region Constructor
        /// <summary>
        /// Private so that only GetInstance can create the manager; the time format is read once
        /// here and kept until DefineTimeFormat is called again.
        /// </summary>
        private CExtensionSettingDataManager() 
        {
            ds = new DataSet();
            DefineTimeFormat();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Get value DtSetExtGroup
        /// </summary>
        public DataSet DtSetExtGroup
        {
            get { return ds; }
        }

        /// <summary>
        /// Init resource member.
        /// </summary>
        private void InitDataTable()
        {
            // Each group gets its own table with the same schema; a group number whose table name
            // already exists in the DataSet makes Tables.Add throw.
            foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList element in m_lstExtensionGroupList)
            {
                m_DtExtGroupMember = ds.Tables.Add(element.extGroupNo.ToString());

                m_DtExtGroupMember.Columns.Add("Number", typeof(int));
                m_DtExtGroupMember.Columns.Add("Name", typeof(string));
                m_DtExtGroupMember.Columns.Add("IntFwd", typeof(string));
                m_DtExtGroupMember.Columns.Add("ExtFwd", typeof(string));
                m_DtExtGroupMember.Columns.Add("DisplayLock", typeof(string));
                m_DtExtGroupMember.Columns.Add("DialLock", typeof(string));
                m_DtExtGroupMember.Columns.Add("WakeUp", typeof(string));
                m_DtExtGroupMember.Columns.Add("AbsentMessage", typeof(string));
                m_DtExtGroupMember.Columns.Add("MessageWaiting", typeof(string));

                m_DtExtGroupMember.Columns.Add("IntFwdStatus", typeof(bool));
                m_DtExtGroupMember.Columns.Add("ExtFwdStatus", typeof(bool));
                m_DtExtGroupMember.Columns.Add("IntFwdType", typeof(string));
                m_DtExtGroupMember.Columns.Add("ExtFwdType", typeof(string));
                m_DtExtGroupMember.Columns.Add("IntDialNo", typeof(string));
                m_DtExtGroupMember.Columns.Add("ExtDialNo", typeof(string));

                // Raw wake-up values written by UpdateWakeUpStatus; WakeUp above holds the display
                // text built from them.
                m_DtExtGroupMember.Columns.Add("Hour", typeof(int));
                m_DtExtGroupMember.Columns.Add("Minute", typeof(int));
                m_DtExtGroupMember.Columns.Add("Schedule", typeof(int));
                m_DtExtGroupMember.Columns.Add("CheckBox", typeof(bool));

                // Language-neutral values ("Lock", "On" or empty) kept next to the translated
                // display columns, so the raw state can be read back without parsing display text.
                m_DtExtGroupMember.Columns.Add("StandardMessageWaiting", typeof(string));
                m_DtExtGroupMember.Columns.Add("StandardDisplayLock", typeof(string));
                m_DtExtGroupMember.Columns.Add("StandardDialLock", typeof(string));

                // Number is the primary key, which is what lets Rows.Find locate an extension in
                // every search method and makes a repeated number in one group fail when rows are
                // added.
                m_DtExtGroupMember.Columns["Number"].Unique = true;
                m_DtExtGroupMember.PrimaryKey = new DataColumn[] { m_DtExtGroupMember.Columns["Number"] };

                // Add um presence column
                m_DtExtGroupMember.Columns.Add("UMPresenceNo", typeof(int));
                // New rows get 0 here, so UpdateExtAbsentMessageInfor can leave the value alone
                // when it receives a negative number.
                m_DtExtGroupMember.Columns["UMPresenceNo"].DefaultValue = (int)0;

            }
            
        }
        /// <summary>
        /// Clear all databuffer
        /// </summary>
        public void ClearAllDataBuffer()
        {
            // Clearing the lists before dropping the references also empties them for any caller
            // still holding the same list object.
            if (m_lstExtensionGroupList != null)
            {
                m_lstExtensionGroupList.Clear();
                m_lstExtensionGroupList = null;
            }
            if ((m_lstExtensionGroupMember != null))
            {
                m_lstExtensionGroupMember.Clear();
                m_lstExtensionGroupMember = null;
            }
            // Removing the tables also removes the schema, so ExtensionGroupList has to be
            // assigned again before members can be loaded.
            if (ds != null) ds.Tables.Clear();
            
            if (m_DtExtGroupMember != null) m_DtExtGroupMember.Clear();
        }


        /// <summary>
        /// Clear databuffer
        /// </summary>
        public void ClearSomeDataBuffer()
        {
            if ((m_lstExtensionGroupMember != null))
            {
                m_lstExtensionGroupMember.Clear();
                m_lstExtensionGroupMember = null;
            }

            // Unlike ClearAllDataBuffer, the tables and the group list stay, so only a new
            // ExtensionGroupMember assignment is needed to refill them.
            if (ds != null)
            {
                foreach (DataTable dtGroup in ds.Tables) dtGroup.Clear();
            }

            if (m_DtExtGroupMember != null) m_DtExtGroupMember.Clear();
        }

        /// <summary>
        /// Looks first in the table named by extGroup, then falls back to scanning every group, so
        /// a wrong or empty group text still updates the name if the number exists elsewhere.
        /// </summary>
        public void UpdateExtNameInfor(string extGroup, string extNumber,
          string extName)
        {
            DataRow drTemp;

            lock (synLock)
            {
                drTemp = SearchForSpecificTableRow(extGroup, extNumber);
                if (drTemp == null)
                {
                    drTemp = SearchForEachTableRow(extNumber);
                }
                if (drTemp != null)
                {
                    drTemp["Name"] = extName;
                    // Commits the edit so the row's RowState returns to Unchanged after each
                    // update.
                    drTemp.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Writes everything from one forwarding snapshot at once: absent message, message-waiting
        /// flag, display text and raw forwarding fields for both internal and external calls.
        /// </summary>
        public void UpdateExtInfor(string extNumber, ClientEngine.DataStructure.CDataStructGetListMember.GetFwdDnd fwdDnd, string absentMessage, bool bHasMsgWaiting)
        {
            DataRow drTemp;
            string intCallSetting, extCallSetting;
            lock (synLock)
            {
                drTemp = null;
                drTemp = SearchForEachTableRow(extNumber);

                try
                {
                    if (drTemp != null)
                    {
                        drTemp["AbsentMessage"] = absentMessage;
                        drTemp["StandardMessageWaiting"] = ConvertMessageWaitingMethod(bHasMsgWaiting);

                        // The display text defaults to the no-forwarding string and is replaced
                        // only when the matching status flag is true, so a type is ignored while
                        // its status is off.
                        intCallSetting = CConstant.GetInstance.FS_NOFWDDND;
                        extCallSetting = CConstant.GetInstance.FS_NOFWDDND;
                        if (fwdDnd.intFwdStatus == true)
                        {
                            intCallSetting = changeIntFwdDndTypeToString(fwdDnd.intType, fwdDnd.intFwdDiallingNo);
                        }
                        if (fwdDnd.extFwdStatus == true)
                        {
                            extCallSetting = changeExtFwdDndTypeToString(fwdDnd.extType, fwdDnd.extFwdDiallingNo);
                        }
                        drTemp["IntFwd"] = intCallSetting;
                        drTemp["ExtFwd"] = extCallSetting;

                        drTemp["IntFwdStatus"] = fwdDnd.intFwdStatus;
                        drTemp["ExtFwdStatus"] = fwdDnd.extFwdStatus;

                        drTemp["IntFwdType"] = fwdDnd.intType;
                        drTemp["ExtFwdType"] = fwdDnd.extType;

                        drTemp["IntDialNo"] = fwdDnd.intFwdDiallingNo;
                        drTemp["ExtDialNo"] = fwdDnd.extFwdDiallingNo;

                        drTemp.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CExtensionSettingDataManager - UpdateExtInfor] - " + ex.Message);
                }


            }
        }
        /// <summary>
        /// A negative umPresenceNo updates only the absent message and keeps the stored presence
        /// number, which starts at the column default of 0.
        /// </summary>
        public void UpdateExtAbsentMessageInfor(string extNumber, string absentMessage, int umPresenceNo)
        {
            DataRow drTemp;
            lock (synLock)
            {
                drTemp = SearchForEachTableRow(extNumber);
                if (drTemp != null)
                {
                    drTemp["AbsentMessage"] = absentMessage;
                    if (umPresenceNo >= 0)
                    {
                        drTemp["UMPresenceNo"] = umPresenceNo;
                    }
                    drTemp.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// The display text is built before the row lookup, and only the row write depends on
        /// finding the extension. Example: intFwdStatus true, INT_FWDALL and dialling number "200"
        /// give FS_FWDALL followed by " 200" in IntFwd.
        /// </summary>
        public void UpdateExtFwdDNDInfor(string extNumber,
          ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType intType,
          bool intFwdStatus, string intFwdDiallingNo,
          ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType extType,
          bool extFwdStatus, string extFwdDiallingNo)
        {
            DataRow drTemp;
            string intCallSetting, extCallSetting;
            lock (synLock)
            {
                drTemp = SearchForEachTableRow(extNumber);
                intCallSetting = CConstant.GetInstance.FS_NOFWDDND;
                extCallSetting = CConstant.GetInstance.FS_NOFWDDND;

                try
                {
                    if (intFwdStatus == true)
                    {
                        intCallSetting = changeIntFwdDndTypeToString(intType, intFwdDiallingNo);
                    }
                    if (extFwdStatus == true)
                    {
                        extCallSetting = changeExtFwdDndTypeToString(extType, extFwdDiallingNo);
                    }
                    if (drTemp != null)
                    {
                        drTemp["IntFwd"] = intCallSetting;
                        drTemp["ExtFwd"] = extCallSetting;

                        drTemp["IntFwdStatus"] = intFwdStatus;
                        drTemp["ExtFwdStatus"] = extFwdStatus;

                        drTemp["IntFwdType"] = intType;
                        drTemp["ExtFwdType"] = extType;

                        drTemp["IntDialNo"] = intFwdDiallingNo;
                        drTemp["ExtDialNo"] = extFwdDiallingNo;


                        drTemp.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CExtensionSettingDataManager - UpdateExtFwdDNDInfor] - " + ex.Message);
                }
            }
        }
        /// <summary>
        /// A true flag stores "On" in StandardMessageWaiting and false stores an empty string; the
        /// MessageWaiting display column is not touched here.
        /// </summary>
        public void UpdateExtMessageWaitingInfor(string extNumber,
          bool messageWaitingOnFlg)
        {
            DataRow drTemp;
            lock (synLock)
            {
                drTemp = SearchForEachTableRow(extNumber);
                if (drTemp != null)
                {
                    drTemp["StandardMessageWaiting"] = ConvertMessageWaitingMethod(messageWaitingOnFlg);
                    drTemp.AcceptChanges();
                }
            }

        }
        /// <summary>
        /// Stores the raw "Lock" or empty value, then the translated text derived from it, so both
        /// columns always agree after this call.
        /// </summary>
        public void UpdateDisplayLock(string extNumber, bool bLock)
        {
            DataRow drTemp;
            string standardLock;
            lock (synLock)
            {
                drTemp = null;
                drTemp = SearchForEachTableRow(extNumber);

                if (drTemp != null)
                {
                    standardLock = ConvertLockMethod(bLock);
                    drTemp["StandardDisplayLock"] = standardLock;
                    drTemp["DisplayLock"] = TranslateLock(standardLock);
                    drTemp.AcceptChanges();

                }

            }
        }
        /// <summary>
        /// Same two-column pattern as UpdateDisplayLock, applied to the dial-lock columns.
        /// </summary>
        public void UpdateDialLock(string extNumber, bool bLock)
        {
            DataRow drTemp;
            string standardLock;
            lock (synLock)
            {
                drTemp = null;
                drTemp = SearchForEachTableRow(extNumber);

                if (drTemp != null)
                {
                    standardLock = ConvertLockMethod(bLock);

                    drTemp["StandardDialLock"] = standardLock;
                    drTemp["DialLock"] = TranslateLock(standardLock);

                    drTemp.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Schedule 1 is shown as a one-time wake-up and stored as 2, schedule 2 is shown as daily
        /// and stored as 1, and any other value leaves checkWakeUp false so the display text
        /// becomes empty. Example: schedule 1, hour "7", minute "" gives Hour 7, Minute 0, Schedule
        /// 2.
        /// </summary>
        public void UpdateWakeUpStatus(string extNumber, bool bTime, string hour, string minute,
          int schedule)
        {
            bool checkWakeUp, wakeUpType;
            DataRow drTemp;
            lock (synLock)
            {
                try
                {
                    checkWakeUp = false;
                    wakeUpType = false;

                    // An empty hour or minute becomes "00" so that Convert.ToInt32 and the time
                    // parse below receive a number; a null string throws here and is logged by the
                    // catch.
                    if (hour.Length <= 0)
                    {
                        hour = "00";
                    }

                    if (minute.Length <= 0)
                    {
                        minute = "00";
                    }

                    drTemp = null;
                    drTemp = SearchForEachTableRow(extNumber);
                    if (schedule == 1)
                    {
                        checkWakeUp = true;
                        wakeUpType = true;
                        schedule = 2;
                    }

                    else if (schedule == 2)
                    {
                        checkWakeUp = true;
                        schedule = 1;
                    }

                    if (drTemp != null)
                    {
                        // WakeUp text is rewritten only when bTime is true; otherwise the earlier
                        // text stays while Hour, Minute, Schedule and CheckBox are still updated.
                        if (bTime)
                        {
                            drTemp["WakeUp"] = DisplayWakeUpCallMethod(checkWakeUp, wakeUpType, hour, minute);
                        }
                        drTemp["Hour"] = Convert.ToInt32(hour);
                        drTemp["Minute"] = Convert.ToInt32(minute);
                        drTemp["Schedule"] = schedule;
                        drTemp["CheckBox"] = bTime;
                        drTemp.AcceptChanges();
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CExtensionSettingDataManager][UpdateWakeUpStatus] " + ex.Message);
                }
            }
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Searches only the table in m_DtExtGroupMember, which is whichever group table was
        /// touched last, rather than every group.
        /// </summary>
        private DataRow SearchForRow(string extNumber)
        {
            // Null, empty and whitespace-only numbers return null without touching any table.
            if (string.IsNullOrEmpty(extNumber) || string.IsNullOrEmpty(extNumber.Trim())) return null;

            DataRow drTemp = null;

            try
            {
                if (m_DtExtGroupMember != null)
                {
                    drTemp = m_DtExtGroupMember.Rows.Find(extNumber);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CExtensionSettingDataManager][SearchForRow] " + ex.Message);
            }

            return drTemp;
        }


        /// <summary>
        /// Walks the groups in the order of ExtensionGroupList and returns the first row whose
        /// Number matches, so if a number exists in several groups the earliest group wins. A
        /// lookup that throws is logged and yields null.
        /// </summary>
        private DataRow SearchForEachTableRow(string extNumber)
        {
            if (string.IsNullOrEmpty(extNumber) || string.IsNullOrEmpty(extNumber.Trim())) return null;

            DataRow drTemp = null;
            try
            {
                // After ClearAllDataBuffer the group list is null, so every lookup returns null
                // until the lists are assigned again.
                if (ds != null && ds.Tables != null && m_lstExtensionGroupList != null)
                {
                    string strGrpNo = string.Empty;
                    foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupList element in m_lstExtensionGroupList)
                    {
                        strGrpNo = element.extGroupNo.ToString();
                        if (ds.Tables.Contains(strGrpNo) && ds.Tables[strGrpNo] != null)
                        {
                            drTemp = ds.Tables[strGrpNo].Rows.Find(extNumber);
                            if  (drTemp != null) break;
                        }
                    }
                }               
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CExtensionSettingDataManager][SearchForEachTableRow] " + ex.Message);
            }

            return drTemp;
        }

        /// <summary>
        /// Looks only in the table whose name equals extGroup; no match or a missing table returns
        /// null, which lets UpdateExtNameInfor fall back to a full scan.
        /// </summary>
        private DataRow SearchForSpecificTableRow(string extGroup, string extNumber)
        {
            if (string.IsNullOrEmpty(extGroup) || string.IsNullOrEmpty(extGroup.Trim())
                || string.IsNullOrEmpty(extNumber) || string.IsNullOrEmpty(extNumber.Trim()))
                return null;

            DataRow drTemp = null;
            try
            {
                if (ds != null && ds.Tables != null && ds.Tables.Contains(extGroup) && ds.Tables[extGroup] != null)
                {                   
                    drTemp = ds.Tables[extGroup].Rows.Find(extNumber);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CExtensionSettingDataManager][SearchForEachTableRow] " + ex.Message);
            }

            return drTemp;
        }

        //Create a data table for search and manager resouce
        private void CreateDataTableExtensionMember()
        {
            try
            {
                foreach (ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember element in m_lstExtensionGroupMember)
                {
                    // A member whose group has no table gives null here, so the next line throws,
                    // which is caught and logged, and the members after it are not added.
                    m_DtExtGroupMember = ds.Tables[element.extGroupNo.ToString()];
                    DataRow drTemp = null;
                    drTemp = m_DtExtGroupMember.NewRow();
                    drTemp["Number"] = element.deviceNumber;
                    drTemp["Name"] = element.memberName;
                    m_DtExtGroupMember.Rows.Add(drTemp);
                }

                // AcceptChanges runs only on the table the field points at after the loop, that
                // is, the table of the last member; an empty member list with no earlier table
                // throws here and is logged.
                m_DtExtGroupMember.AcceptChanges();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CExtensionSettingDataManager][CreateDataTableExtensionMember] " + ex.Message);
            }
        }

        /// <summary>
        /// Maps an internal forwarding type to display text: the forwarding types append a space
        /// and the dialling number, the no-forwarding and do-not-disturb types use fixed strings,
        /// and an unlisted value returns null.
        /// </summary>
        private string changeIntFwdDndTypeToString(ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType data, string dialNum)
        {
            string strIntFwdDndType = null;
            switch (data)
            {
                case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.INT_NOFWDDND:
                    strIntFwdDndType = CConstant.GetInstance.FS_NOFWDDND;
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.INT_FWDBUSY:
                    strIntFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSY, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.INT_FWDALL:
                    strIntFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDALL, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.INT_FWDBUSYALL:
                    strIntFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSYNOANSWER, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.INT_FWDNOANSWER:
                    strIntFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDNOANSWER, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType.INT_DND:
                    strIntFwdDndType = CConstant.GetInstance.FS_DONOTDISTURB;
                    break;
                default:
                    break;

            }
            return strIntFwdDndType;

        }
        /// <summary>
        /// Same mapping as changeIntFwdDndTypeToString for the external type enum, which names its
        /// busy-or-no-answer member differently.
        /// </summary>
        private string changeExtFwdDndTypeToString(ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType data, string dialNum)
        {
            string strExtFwdDndType = null;
            switch (data)
            {
                case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.EXT_NOFWDDND:
                    strExtFwdDndType = CConstant.GetInstance.FS_NOFWDDND;
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.EXT_FWDBUSY:
                    strExtFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSY, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.EXT_FWDALL:
                    strExtFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDALL, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.EXT_FWDBUSYNO:
                    strExtFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDBUSYNOANSWER, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.EXT_FWDNOANSWER:
                    strExtFwdDndType = String.Format("{0} {1}", CConstant.GetInstance.FS_FWDNOANSWER, dialNum);
                    break;
                case ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType.EXT_DND:
                    strExtFwdDndType = CConstant.GetInstance.FS_DONOTDISTURB;
                    break;
                default:
                    break;
            }
            return strExtFwdDndType;

        }
        /// <summary>
        /// The returned "Lock" is the exact value that TranslateLock compares against, so changing
        /// it here means changing it there too.
        /// </summary>
        private string ConvertLockMethod(bool bLock)
        {
            string strLock = string.Empty;
            if (bLock)
            {
                strLock = "Lock";
            }
            return strLock;
        }
        private string ConvertMessageWaitingMethod(bool boMessageWaiting)
        {
            string strMessageWaiting;
            strMessageWaiting = string.Empty;
            if (boMessageWaiting)
            {
                strMessageWaiting = "On";
            }
            return strMessageWaiting;
        }
        /// <summary>
        /// Returns an empty string when checkWakeUp is false or the time fails to parse, for
        /// example "25:00". In 24-hour mode, hour "7" and minute "5" become "07" and "05" followed
        /// by the hour and minute labels and the once or daily text. Otherwise, for hour "13", the
        /// culture's PM designator comes first, followed by "01".
        /// </summary>
        private string DisplayWakeUpCallMethod(bool checkWakeUp, bool wakeUpType,
          string hour, string minute)
        {
            string strWakeUpSetting;
            string strWakeUpType;
            strWakeUpSetting = string.Empty;
            strWakeUpType = string.Empty;

            if (hour.Length <= 0)
            {
                hour = "00";
            }

            if (minute.Length <= 0)
            {
                minute = "00";
            }

            string strTime;
            strTime = hour + ":" + minute;

            try
            {
                // The parse validates the time and supplies the AM/PM designator and 12-hour
                // values; it uses the current culture.
                DateTime dt = DateTime.Parse(strTime);

                if (checkWakeUp == true)
                {
                    if (wakeUpType == true)
                    {
                        strWakeUpType = CConstant.GetInstance.ES_ONCE;

                    }
                    else
                    {
                        strWakeUpType = CConstant.GetInstance.ES_DAILY;
                    }

                    if (bIsTwentyFourHourFormat)
                    {
                        strWakeUpSetting = Convert.ToInt32(hour).ToString("00") + CConstant.GetInstance.ES_HOUR + " " + Convert.ToInt32(minute).ToString("00") + CConstant.GetInstance.ES_MINUTE + " " + strWakeUpType;
                    }
                    else
                    {
                        strWakeUpSetting = dt.ToString("tt") + " " + dt.ToString("hh") + CConstant.GetInstance.ES_HOUR + " " + dt.ToString("mm") + CConstant.GetInstance.ES_MINUTE + " " + strWakeUpType;
                    }
                }
                else
                {
                    strWakeUpSetting = string.Empty;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CExtensionSettingDataManager - DisplayWakeUpCallMethod] " + ex.Message);
            }
            return strWakeUpSetting;
        }

        /// <summary>
        /// Reports 24-hour format when the current culture's long time pattern contains "H":
        /// "HH:mm:ss" gives true, while "h:mm:ss tt" gives false. Clearing the cached data first
        /// makes the culture reread its settings from the system.
        /// </summary>
        public void DefineTimeFormat()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture.ClearCachedData();

            string longDatePattern = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;

            if (longDatePattern.Contains("H"))
            {
                m_bIsTwentyFourHourFormat = true;
            }
            else
            {
                m_bIsTwentyFourHourFormat = false;
            }
        }

        /// <summary>
        /// Only the exact "Lock" produced by ConvertLockMethod becomes the localized lock text; any
        /// other input, including an empty string, returns empty.
        /// </summary>
        private string TranslateLock(string data)
        {
            string strTranslate = string.Empty;
            if (data == "Lock")
            {
                strTranslate = CConstant.GetInstance.ES_LOCK;
            }
            return strTranslate;
        }

        
        #endregion

        #region m_UpdateData
        bool dataUpdate;

        /// <summary>
        /// Data update when add new or update group, external no.
        /// </summary>
        public bool m_UpdateData
        {
            get { return dataUpdate; }
            set { dataUpdate = value; }
        }
        #endregion
    }
}
