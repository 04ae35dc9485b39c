/*
 * Copies contacts into the My List table, mirrors them into the "MYList" display table, rebuilds
 * the "Network" display table, and saves and restores the selected tab and contact group. Both
 * AddContactToMyList overloads check the per-tab limit and copy the source fields into a new
 * dtblMyList row. They rebuild the contact group through GetMyListContactGroup, save the table,
 * and raise ContactChanged with a one-table copy of what was added.
 * SetupMyListContactToMasterTable fills "MYList" from dtblMyList and then subscribes
 * dtblMyList_RowChanging, so later additions reach "MYList" through MyListOperation.
 * UpdateTabNGroupIndex writes the current tab and group into the login-info record, and
 * RestorePrevSelectedTab reads them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CA.Common;
using CA.DataBase;
using static ClientEngine.DataStructure.CDataStrucMain;
using CA.DataAccess;

namespace CA.Main
{
    partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Adds a batch of grid rows to My List tab destinationIndex. The batch is all-or-nothing
        /// against the limit: if the whole batch does not fit, the user sees the exceed-limit
        /// message and no row is added. After the loop, one UpdateTable call saves every added row,
        /// and one ContactChanged event carries all of them.
        /// </summary>
        private void AddContactToMyList(int destinationIndex, ArrayList item, Components.CCustomTabControl.TabCategorize sourceTabType)
        {
            try
            {
                if (item == null) return;
                // Clearing the import flag keeps MyListOperation, which runs from the RowChanging
                // handler on each Rows.Add below, out of its import-mode branch that assigns the
                // own server to long numbers.
                isImportMode = false;

                int totalMYListRow = 0;
                // Counts the rows already in the target tab. For destinationIndex 3 the filter is
                // "Tab_Group=3". Compute returns an object, so it is converted to int.
                totalMYListRow = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + destinationIndex));
                // The first test rejects a tab that is already full. The second rejects a batch
                // that does not fit the remaining room. For example, with a limit of 100, 95
                // existing rows and 10 selected, the remaining room is 5, so nothing is added.
                if (totalMYListRow >= GlobalData.CData.MYLISTCONTACTLIMIT || !MyListLimitChecking(item.Count, totalMYListRow))
                {
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DRAGINCONTACTEXCEEDLIMIT);
                    item = null;
                    return;
                }


                DataRow drOld = null;
                DataRow drNew = null;

                // Clone copies only the schema, so this table holds just the rows added in this
                // call and is what the Outlook sync event receives.
                DataTable myImportedList = CDataBuffer.dtblMyList.Clone();

                CEnum.CAContactType contactType;

                foreach (DataGridViewRow dr in item)
                {
                    drOld = CDataBuffer.dtblMyList.NewRow();
                    // drNew supplies the full contact record behind the grid row; drOld is the new
                    // My List row that receives its values.
                    drNew = RetrieveCurrentContact(dr, null);
                    drOld["Contact_Name"] = drNew["Contact_Name"];
                    drOld["Last_Name"] = drNew["Last_Name"];
                    drOld["First_Name"] = drNew["First_Name"];
                    drOld["Contact_Type"] = drNew["Contact_Type"];
                    drOld["Door_No"] = drNew["Door_No"];
                    drOld["Sensor_No"] = drNew["Sensor_No"];
                    drOld["Phone_Home"] = drNew["Phone_Home"];
                    drOld["Phone_Mobile"] = drNew["Phone_Mobile"];
                    drOld["Phone_Office"] = drNew["Phone_Office"];
                    drOld["Phone_Scrty"] = drNew["Phone_Scrty"];
                    drOld["Voice_Mail"] = drNew["Voice_Mail"];
                    drOld["IsCentralizedVM"] = drNew["IsCentralizedVM"];
                    drOld["IsManualKeyInVM"] = drNew["IsManualKeyInVM"];
                    drOld["Email"] = drNew["Email"];
                    drOld["Email_To_SMS"] = drNew["Email_To_SMS"];
                    drOld["Department"] = drNew["Department"];
                    drOld["Section"] = drNew["Section"];
                    drOld["Address"] = drNew["Address"];
                    drOld["PostCode"] = drNew["PostCode"];
                    drOld["FAX"] = drNew["FAX"];
                    drOld["Image_URL"] = drNew["Image_URL"];
                    drOld["Ring_URL"] = drNew["Ring_URL"];
                    drOld["st_URL"] = drNew["st_URL"];
                    drOld["nd_URL"] = drNew["nd_URL"];
                    drOld["th_URL"] = drNew["th_URL"];
                    drOld["Memo"] = drNew["Memo"];
                    // The tab group comes from the drop target, not from the source contact.
                    drOld["Tab_Group"] = destinationIndex;
                    drOld["PBXAssocId"] = drNew["PBXAssocId"];
                    drOld["Ext_Flag"] = drNew["Ext_Flag"];
                    drOld["AbsentMsg"] = drNew["AbsentMsg"];
                    drOld["ExtStatus"] = drNew["ExtStatus"];
                    drOld["FwdDND"] = drNew["FwdDND"];
                    drOld["CAStatus"] = drNew["CAStatus"];
                    drOld["Ext_Flag"] = drNew["Ext_Flag"];
                    drOld["Company_Name"] = drNew["Company_Name"];

                    // The switch is on the tab the contacts are dragged from, and it decides how
                    // Contact_Group, BIsReqRequired and ServerID are derived. For any other tab
                    // type these three columns keep the new row's defaults.
                    switch (tab_MyList.ActiveTab.TabType)
                    {
                        case Components.CCustomTabControl.TabCategorize.MyList:
                            // Moving between My List tabs keeps the group, the request flag and
                            // the server as they are.
                            drOld["Contact_Group"] = drNew["Contact_Group"];
                            drOld["BIsReqRequired"] = drNew["BIsReqRequired"];
                            drOld["ServerID"] = drNew["ServerID"];
                            break;
                        case Components.CCustomTabControl.TabCategorize.CommonGrp:
                            contactType = (CEnum.CAContactType)dr.Cells["ContactType"].Value;
                            // Common contacts have their group name looked up and re-registered as
                            // a My List group, using association id 1.
                            drOld["Contact_Group"] = GetMyListContactGroup(contactType, (int)drNew["Contact_Group"], 1);
                            if (contactType == CEnum.CAContactType.Common)
                            {
                                drOld["BIsReqRequired"] = true;
                            }
                            // ServerID is empty when no other-server list is loaded, and the own
                            // server id otherwise.
                            drOld["ServerID"] = CDataBuffer.g_lstOtherCAServersInfoList == null ? string.Empty : CDataBuffer.OwnServerId;
                            break;
                        case Components.CCustomTabControl.TabCategorize.NetworkGrp:
                            contactType = (CEnum.CAContactType)dr.Cells["ContactType"].Value;
                            // Network contacts take their department list from the PBX association
                            // of the contact itself.
                            drOld["Contact_Group"] = GetMyListContactGroup(contactType, (int)drNew["Contact_Group"], (int)drNew["PBXAssocId"]);
                            drOld["BIsReqRequired"] = true;
                            drOld["Ext_Flag"] = 0;
                            // The server id is resolved from the contact's association id, so
                            // network contacts keep a pointer to their remote server.
                            drOld["ServerID"] = clsNetworkOperationData.m_singleton.GetNetworkServerID((int)drNew["PBXAssocId"]);
                            break;
                    }

                    // Adding the row raises RowChanging. Once SetupMyListContactToMasterTable has
                    // subscribed dtblMyList_RowChanging, this also creates the matching display
                    // row in "MYList".
                    CDataBuffer.dtblMyList.Rows.Add(drOld);

                    // Supervisor Outlook syncing
                    myImportedList.ImportRow(drOld);

                    drOld = null;
                    drNew = null;
                }

                // Saves the My List table once for the whole batch rather than once per row.
                CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);

                // Supervisor Mode for syncing outlook
                if (ContactChanged != null)
                    ContactChanged(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.SupervisorMyContact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, myImportedList));

                myImportedList = null;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen -AddContactToMyList] - Exception: {0}",
                                              ex.Message));
            }
        }

        /// <summary>
        /// Adds one contact row to My List tab destinationIndex. Unlike the batch overload, the
        /// contact type is read from the row's "ContactType" column rather than a grid cell. A
        /// Common source always gets the own server id, and Company_Name is not copied. This
        /// overload does not reset the import flag.
        /// </summary>
        private void AddContactToMyList(int destinationIndex, DataRow dr)
        {
            try
            {
                if (dr == null) return;
                int totalMYListRow = 0;
                totalMYListRow = Convert.ToInt32(CDataBuffer.dtblMyList.Compute("COUNT(ID)", "Tab_Group=" + destinationIndex));
                // With a count of one, both tests amount to "the tab has fewer rows than the
                // limit". For example, with a limit of 100 and 99 rows the contact is added, and
                // at 100 it is refused.
                if (totalMYListRow >= GlobalData.CData.MYLISTCONTACTLIMIT || !MyListLimitChecking(1, totalMYListRow))
                {
                    Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_DRAGINCONTACTEXCEEDLIMIT);
                    dr = null;
                    return;
                }

                DataRow newdr = null;
                newdr = CDataBuffer.dtblMyList.NewRow();
                newdr["Contact_Name"] = dr["Contact_Name"];
                newdr["Last_Name"] = dr["Last_Name"];
                newdr["First_Name"] = dr["First_Name"];
                newdr["Contact_Type"] = dr["Contact_Type"];
                newdr["Door_No"] = dr["Door_No"];
                newdr["Sensor_No"] = dr["Sensor_No"];
                newdr["Phone_Home"] = dr["Phone_Home"];
                newdr["Phone_Mobile"] = dr["Phone_Mobile"];
                newdr["Phone_Office"] = dr["Phone_Office"];
                newdr["Phone_Scrty"] = dr["Phone_Scrty"];
                newdr["Voice_Mail"] = dr["Voice_Mail"];
                newdr["IsCentralizedVM"] = dr["IsCentralizedVM"];
                newdr["IsManualKeyInVM"] = dr["IsManualKeyInVM"];
                newdr["Email"] = dr["Email"];
                newdr["Email_To_SMS"] = dr["Email_To_SMS"];
                newdr["Department"] = dr["Department"];
                newdr["Section"] = dr["Section"];
                newdr["Address"] = dr["Address"];
                newdr["PostCode"] = dr["PostCode"];
                newdr["FAX"] = dr["FAX"];
                newdr["Image_URL"] = dr["Image_URL"];
                newdr["Ring_URL"] = dr["Ring_URL"];
                newdr["st_URL"] = dr["st_URL"];
                newdr["nd_URL"] = dr["nd_URL"];
                newdr["th_URL"] = dr["th_URL"];
                newdr["Memo"] = dr["Memo"];
                newdr["Tab_Group"] = destinationIndex;
                newdr["PBXAssocId"] = dr["PBXAssocId"];
                newdr["Ext_Flag"] = dr["Ext_Flag"];
                newdr["AbsentMsg"] = dr["AbsentMsg"];
                newdr["ExtStatus"] = dr["ExtStatus"];
                newdr["FwdDND"] = dr["FwdDND"];
                newdr["CAStatus"] = dr["CAStatus"];
                newdr["Ext_Flag"] = dr["Ext_Flag"];

                CEnum.CAContactType contactType;
                switch (tab_MyList.ActiveTab.TabType)
                {
                    case Components.CCustomTabControl.TabCategorize.MyList:
                        newdr["Contact_Group"] = dr["Contact_Group"];
                        newdr["BIsReqRequired"] = dr["BIsReqRequired"];
                        newdr["ServerID"] = dr["ServerID"];
                        break;
                    case Components.CCustomTabControl.TabCategorize.CommonGrp:
                        contactType = (CEnum.CAContactType)dr["ContactType"];
                        newdr["Contact_Group"] = GetMyListContactGroup(contactType, (int)dr["Contact_Group"], 1);
                        if (contactType == CEnum.CAContactType.Common)
                        {
                            newdr["BIsReqRequired"] = true;
                        }
                        newdr["ServerID"] = CDataBuffer.OwnServerId;
                        break;
                    case Components.CCustomTabControl.TabCategorize.NetworkGrp:
                        contactType = (CEnum.CAContactType)dr["ContactType"];
                        newdr["Contact_Group"] = GetMyListContactGroup(contactType, (int)dr["Contact_Group"], (int)dr["PBXAssocId"]);
                        newdr["BIsReqRequired"] = true;
                        newdr["Ext_Flag"] = 0; // is set to 0 as next Sync process will get WAN/LAN flag after export (save to database). If set to INVALID, will not be updated.
                        newdr["ServerID"] = clsNetworkOperationData.m_singleton.GetNetworkServerID((int)dr["PBXAssocId"]);
                        break;
                }

                CDataBuffer.dtblMyList.Rows.Add(newdr);

                CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);


                // Supervisor Outlook Syncing
                if (ContactChanged != null)
                {
                    // The one-row clone is built only when a subscriber exists, because nothing
                    // else uses it.
                    DataTable myImportedList = CDataBuffer.dtblMyList.Clone();
                    myImportedList.ImportRow(newdr);
                    ContactChanged(Lorvolin.CA.OutlookIntegrationDataContracts.ContactType.SupervisorMyContact, new Components.CCustomItems.EventArgs<DataRowAction, DataTable>(DataRowAction.Add, myImportedList));
                    myImportedList = null;
                }

                newdr = null;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen -AddContactToMyList for presentscreen] - Exception: {0}",
                                              ex.Message));
            }
        }

        /// <summary>
        /// Maps a source group id to a My List group id. It finds the group or department name for
        /// the contact type and returns what CWrapManager.AddMyListContactListGroup gives for that
        /// name. It returns -1 when the name is not found or the type is not Common, Network or
        /// Personal.
        /// </summary>
        private int GetMyListContactGroup(CEnum.CAContactType contactType, int grpId, int ascId)
        {
            int rs = -1;
            DataRow dr = null;
            ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment depObj;
            switch (contactType)
            {
                case CEnum.CAContactType.Common:
                    // Server departments are matched on iLocation, not on list position.
                    // Department names are trimmed of trailing spaces before registering.
                    depObj = CDataBuffer.lstServerDepartment.Find(delegate(ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment dep) { return dep.iLocation == grpId; });
                    if (depObj != null)
                    {
                        rs = CWrapManager.AddMyListContactListGroup(depObj.departmentName.TrimEnd());
                    }
                    break;
                case CEnum.CAContactType.Network:
                    // The department list belongs to the given association id. If the store
                    // returns null, the Find below throws, and the exception reaches the calling
                    // method's catch.
                    List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment> lstDep = (List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment>)NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(ascId, NetworkDataStorage.CstaAPICallType.NetworkDepartmentList);
                    depObj = lstDep.Find(delegate(ClientEngine.DataStructure.CDataStrucServerInfor.ServerDepartment dep) { return dep.iLocation == grpId; });
                    if (depObj != null)
                    {
                        rs = CWrapManager.AddMyListContactListGroup(depObj.departmentName.TrimEnd());
                    }
                    lstDep = null;
                    break;
                case CEnum.CAContactType.Personal:
                    // Rows.Find searches by the primary key of the contact group table, so grpId
                    // must be that key.
                    dr = CDataBuffer.dtblContactGroupList.Rows.Find(grpId);
                    if (dr != null)
                    {
                        rs = CWrapManager.AddMyListContactListGroup(dr["Group_Name"].ToString());
                    }
                    dr = null;
                    break;
            }
            depObj = null;
            return rs;
        }

        /// <summary>
        /// Returns whether addInCount more rows fit into a tab that already holds iTotalRow. For
        /// example, with a limit of 50: 48 existing plus 2 new fits, but 48 plus 3 does not.
        /// </summary>
        private bool MyListLimitChecking(int addInCount, int iTotalRow)
        {
            int remain = GlobalData.CData.MYLISTCONTACTLIMIT - iTotalRow;
            if (remain >= addInCount)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Rebuilds the "Network" display table from the common contact list of one PBX
        /// association. When that list is null the method returns, and the previous rows stay.
        /// </summary>
        private void BindNetworkDataTable(int ascId)
        {
            try
            {
                DataTable nwContactTable = (DataTable)NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(ascId, NetworkDataStorage.CstaAPICallType.CommonContactList);
                if (nwContactTable == null) return;

                // The lock is taken on the Network table object, so other code locking the same
                // object cannot read it half-cleared.
                lock (CDataBuffer.g_dsContactListInfo.Tables["Network"])
                {
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Clear();
                    // contactID becomes the primary key so rows can be found by id later.
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].PrimaryKey = new DataColumn[] { CDataBuffer.g_dsContactListInfo.Tables["Network"].Columns["contactID"] };

                    // The voicemail list can be null. It is only read after the null check below.
                    List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo> lstVM = NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Get(ascId, NetworkDataStorage.CstaAPICallType.CAServerVMList) as List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerVMInfo>;

                    string pbxName = clsNetworkOperationData.m_singleton.GetPBXName(ascId);

                    foreach (DataRow drOld in nwContactTable.Rows)
                    {
                        DataRow newdr = CDataBuffer.g_dsContactListInfo.Tables["Network"].NewRow();
                        newdr.BeginEdit();
                        newdr["DisplayName"] = drOld["DisplayName"];
                        newdr["Contact"] = new Components.CCustomItems.CCSSortableItem(newdr["DisplayName"]);
                        newdr["ContactGroup"] = drOld["nwkDepartmentNo"];
                        newdr["PhoneOffice"] = drOld["phoneOffice"];
                        int contactId;
                        // The id is the office number parsed as an integer: "1234" gives 1234, and
                        // a non-numeric or empty value gives 0.
                        newdr["contactID"] = int.TryParse(Convert.ToString(drOld["phoneOffice"]), out contactId) ? contactId : 0;
                        newdr["ExtFlag"] = 0;
                        newdr["PhoneType"] = 0;
                        newdr["PhoneMobile"] = drOld["phoneMobile"];
                        newdr["PhoneHome"] = drOld["phoneHome"];
                        newdr["PhoneSecretary"] = drOld["phoneSecretary"];
                        // vmNo is one-based. vmNo 9 gives index 8 and vmNo 10 gives index 9, both
                        // marked centralized; vmNo 11 gives index 10, which is not. Both voicemail
                        // columns are only set when the list holds that index.
                        if ((bool)drOld["blvmNo"])
                        {
                            int index = (int)drOld["vmNo"] - 1;
                            if (lstVM != null && index < lstVM.Count)
                            {
                                newdr["VoiceMail"] = string.Format("{0} : {1}", lstVM[index].vmNumber, lstVM[index].vmName);
                                newdr["IsCentralizedVM"] = index >= 8 && index < 10; //if 9 & 10 is centralized VM
                            }
                        }
                        newdr["IsManualKeyInVM"] = true;
                        newdr["Email"] = new Components.CCustomItems.CCSSortableItem(drOld["emailAddress"]);
                        newdr["EmailToSMS"] = new Components.CCustomItems.CCSSortableItem(drOld["emailToSMS"]);
                        newdr["Location"] = new Components.CCustomItems.CCSSortableItem(pbxName);
                        newdr["PBXAssocId"] = ascId;

                        string fwdDND = drOld["FwdDND"].ToString(); ;
                        string absentMsg = drOld["AbsentMsg"].ToString(); ;
                        // CAStatus and ExtStatus default to value 0 when the source column is
                        // DBNull.
                        ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus CAstatus = (ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus)0;
                        if (drOld["CAStatus"] != System.DBNull.Value)
                            CAstatus = (ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus)drOld["CAStatus"];
                        ClientEngine.DataStructure.CDataStrucMain.LineStatus extStatus = (ClientEngine.DataStructure.CDataStrucMain.LineStatus)0;
                        if (drOld["ExtStatus"] != System.DBNull.Value)
                            extStatus = (ClientEngine.DataStructure.CDataStrucMain.LineStatus)drOld["ExtStatus"];
                        newdr["FwdDND"] = fwdDND;
                        newdr["AbsentMsg"] = absentMsg;
                        newdr["ExtStatus"] = extStatus;
                        newdr["CAStatus"] = CAstatus;
                        newdr["ContactType"] = CEnum.CAContactType.Network;

                        CDataBuffer.g_dsContactListInfo.Tables["Network"].Rows.Add(newdr);
                        // EndEdit follows Rows.Add, which ends the edit begun above.
                        newdr.EndEdit();
                    }
                    lstVM = null;
                    // AcceptChanges marks every rebuilt row Unchanged, so the display table
                    // carries no pending additions.
                    CDataBuffer.g_dsContactListInfo.Tables["Network"].AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen - BindNetworkDataTable] Exception : {0}", ex.Message));
            }
        }

        public void SetupMyListContactToMasterTable()
        {

            try
            {
                // Only setup at server mode outside basic mode, where the My List tables are loaded
                if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                {

                    // The handler is detached while "MYList" is built. Otherwise, row changes made
                    // here could run dtblMyList_RowChanging and create display rows twice.
                    CDataBuffer.dtblMyList.RowChanging -= new DataRowChangeEventHandler(dtblMyList_RowChanging);
                    CDataBuffer.AddLocation("MYList");
                    CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Clear();

                    DataRow drNew;
                    bool tag = false;
                    foreach (DataRow dr in CDataBuffer.dtblMYListTab.Rows)
                    {
                        // For example, a tab with ID 4 gives the filter "Tab_Group =4", which
                        // selects that tab's rows.
                        string filter = string.Format("{0} ={1}", "Tab_Group", (int)dr["ID"]);
                        DataRow[] drs = CDataBuffer.dtblMyList.Select(filter);
                        int counter = 0;

                        foreach (DataRow drold in drs)
                        {
                            // Only the first MYLISTCONTACTLIMIT rows of each tab are shown. Any
                            // further rows are marked deleted, so a tab with 105 rows and a limit
                            // of 100 loses 5.
                            if (counter < GlobalData.CData.MYLISTCONTACTLIMIT)
                            {
                                drNew = CDataBuffer.g_dsContactListInfo.Tables["MYList"].NewRow();
                                // With bSetup true, MyListOperation also writes the resolved
                                // association id, extension flag and server id back into the My
                                // List row.
                                drNew = MyListOperation(drNew, drold, true);
                                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Add(drNew);
                                drNew = null;
                            }
                            else
                                drold.Delete();

                            // tag is set for any row at all, not just for deletions, because the
                            // write-backs also need saving.
                            tag = true;
                            counter++;
                        }
                    }

                    if (tag)
                        CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);

                    // AcceptChanges runs after the save so that the deleted rows are removed and
                    // the written-back values no longer count as pending.
                    CDataBuffer.dtblMyList.AcceptChanges();
                    CDataBuffer.dtblMyList.RowChanging += new DataRowChangeEventHandler(dtblMyList_RowChanging);
                    // The primary key is set only after the fill, once every contactID is in
                    // place.
                    CDataBuffer.g_dsContactListInfo.Tables["MYList"].PrimaryKey = new DataColumn[] { CDataBuffer.g_dsContactListInfo.Tables["MYList"].Columns["contactID"] };
                }
            }
            catch (Exception Ex)
            {
                // Removing and then re-adding leaves one handler attached whether the failure came
                // before or after the re-subscription above.
                CDataBuffer.dtblMyList.RowChanging -= new DataRowChangeEventHandler(dtblMyList_RowChanging);
                CDataBuffer.dtblMyList.RowChanging += new DataRowChangeEventHandler(dtblMyList_RowChanging);
                LoggerIF.CErrorLog.writeError("[CScreen][SetupMyListContactToMasterTable] Error: " + Ex.Message);
            }
        }

        /// <summary>
        /// Runs while a row is being added to dtblMyList and builds the matching "MYList" row from
        /// it. Other row actions are ignored. It also tells the function key panel, refreshes the
        /// supervisor count and updates the operation buttons.
        /// </summary>
        private void dtblMyList_RowChanging(Object sender, DataRowChangeEventArgs e)
        {
            DataRow drNew;
            if (e.Action == DataRowAction.Add)
            {
                drNew = CDataBuffer.g_dsContactListInfo.Tables["MYList"].NewRow();
                // bSetup is false here, so the My List row being added is not written back to.
                drNew = MyListOperation(drNew, e.Row, false);
                CDataBuffer.g_dsContactListInfo.Tables["MYList"].Rows.Add(drNew);

                //update CAPresence if existing
                if (m_FunctionKey != null)
                {
                    m_FunctionKey.OnChangeContactListDetails(null, null);
                }

                SupervisorCount();
                UpdateOperationButton();
            }
            drNew = null;
        }

        /// <summary>
        /// Fills display row dr from My List row eRow and returns dr. It first copies the plain
        /// fields. It then decides PBXAssocId, ExtFlag and ServerID, and fetches the live status
        /// when ExtFlag is 0. If an exception occurs, the error is logged and dr is returned as
        /// filled so far.
        /// </summary>
        private DataRow MyListOperation(DataRow dr, DataRow eRow, bool bSetup)
        {

            try
            {
                string fwdDND = string.Empty;
                string absentMsg = string.Empty;
                int iPBXAssocId = 0;
                String PbxName = string.Empty;
                ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus CAstatus = (ClientEngine.DataStructure.CDataStrucMain.ExtensionStatus)0;
                ClientEngine.DataStructure.CDataStrucMain.LineStatus extStatus = (ClientEngine.DataStructure.CDataStrucMain.LineStatus)0;

                // GetDisplayName is called with the Personal type for every My List row.
                dr["DisplayName"] = GetDisplayName(eRow, CEnum.CAContactType.Personal);
                dr["Contact"] = new Components.CCustomItems.CCSSortableItem(dr["DisplayName"]);
                dr["PhoneSecretary"] = eRow["Phone_Scrty"];
                dr["ContactGroup"] = eRow["Contact_Group"];
                dr["PhoneOffice"] = eRow["Phone_Office"];
                dr["PhoneMobile"] = eRow["Phone_Mobile"];
                dr["VoiceMail"] = eRow["Voice_Mail"];
                dr["IsCentralizedVM"] = eRow["IsCentralizedVM"];
                dr["IsManualKeyInVM"] = eRow["IsManualKeyInVM"];
                dr["EmailToSMS"] = new Components.CCustomItems.CCSSortableItem(eRow["Email_To_SMS"]);
                dr["PhoneType"] = eRow["Contact_Type"];
                dr["PhoneHome"] = eRow["Phone_Home"];
                dr["Sensor"] = eRow["Sensor_No"];
                dr["Door"] = eRow["Door_No"];
                dr["Email"] = new Components.CCustomItems.CCSSortableItem(eRow["Email"]);
                dr["contactID"] = eRow["ID"];
                dr["TabGroupIndex"] = eRow["Tab_Group"];
                dr["ServerID"] = eRow["ServerID"];
                dr["ContactType"] = CEnum.CAContactType.MYList;

                bool sameServerId = false;
                string ext = eRow["Phone_Office"].ToString();

                // A row counts as own-server when any one of these holds: ServerID is empty,
                // PBXAssocId equals the own association id, Contact_Type is above 0, or (during
                // setup only) ServerID equals the own id. For example, a row with Contact_Type 2
                // is treated as own-server whatever its ServerID.
                if (string.IsNullOrEmpty(eRow["ServerID"].ToString()) || (eRow["PBXAssocId"] != System.DBNull.Value && (int)eRow["PBXAssocId"] == CDataBuffer.OwnServerAscId) || ((eRow["Contact_Type"] != System.DBNull.Value && (int)eRow["Contact_Type"] > 0) || (eRow["ServerID"].ToString().Equals(CDataBuffer.OwnServerId) && bSetup)))
                /* contact has been marked as personal; common server id has been marked as empty string; new network server id is same as own can be from sever as other ext or after
                 * backward sync (may lack of valid network contact from remote after syncing).
                 **/
                {
                    sameServerId = true;
                    // An extension found in the extension group member dictionary gets flag 0, so
                    // its status is fetched below. Any other number gets 1. The association id is
                    // then forced to 1.
                    dr["ExtFlag"] = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(ext) ? 0 : 1;
                    dr["PBXAssocId"] = 1;
                    dr["ServerID"] = CDataBuffer.OwnServerId;
                }
                else
                {
                    if (eRow["PBXAssocId"] == System.DBNull.Value || (int)eRow["PBXAssocId"] < CDataBuffer.OwnServerAscId) // unknown or deleted ext by backward server sync, mark it as invalid status first
                    {
                        dr["PBXAssocId"] = 0;
                        dr["ExtFlag"] = 0; //INVALID; 0 can be less greater then 0 later, example 1 for same server; status get by bTable as normal, only checking ext/LAN/WAN here for performance
                    }
                    else
                    {
                        dr["PBXAssocId"] = eRow["PBXAssocId"];
                        if (eRow["Ext_Flag"] != System.DBNull.Value)
                            dr["ExtFlag"] = eRow["Ext_Flag"]; //DO NOT CHANGE EXT FLAG AS ITS 0 -> network contact from LAN/WAN; not supposed to be 1 as ventilator not handling it.
                        else
                            dr["ExtFlag"] = 0;
                    }
                }
                // In import mode only, a non-own-server row whose office number passes
                // IsExceedsDMMinDigit and whose PhoneType is "0" is reassigned to the own server
                // with flag 1.
                if (isImportMode && !sameServerId && clsNetworkOperationData.m_singleton.IsExceedsDMMinDigit(dr["PhoneOffice"].ToString()) && dr["PhoneType"].ToString() == "0") // if number exceed dm min digit & same server id has not been found try to assume its own
                {
                    dr["ServerID"] = CDataBuffer.OwnServerId;
                    dr["PBXAssocId"] = CDataBuffer.OwnServerAscId;
                    dr["ExtFlag"] = 1;
                }
                // Association id 0 means unknown, so no PBX lookup is made and the location shows
                // an empty name.
                iPBXAssocId = (int)dr["PBXAssocId"];
                if (!iPBXAssocId.Equals(0))
                    PbxName = clsNetworkOperationData.m_singleton.GetPBXName(iPBXAssocId);

                dr["Location"] = new Components.CCustomItems.CCSSortableItem(PbxName);

                // Live status is fetched only for flag 0. Basic mode keeps the defaults, and
                // advance mode shares the code path of any unlisted mode. Supervisor mode also
                // fills the ICD columns for own-server rows.
                if ((int)dr["ExtFlag"] == 0)
                {
                    NetworkStatus ns = clsContactListOperation.m_singleton.GetAllContactStatus(iPBXAssocId, ext);
                    if (ns != null)
                    {
                        switch (CDataBuffer.CurrentCAMode)
                        {
                            case CEnum.CAMode.basic:
                                break;
                            case CEnum.CAMode.advance:
                            default:
                                fwdDND = ns.FwdDND;
                                CAstatus = ns.CALoginStatus;
                                extStatus = ns.Phonestatus;
                                absentMsg = ns.AbsentMessage;
                                break;
                            case CEnum.CAMode.supervisor:
                                fwdDND = ns.FwdDND;
                                CAstatus = ns.CALoginStatus;
                                extStatus = ns.Phonestatus;
                                absentMsg = ns.AbsentMessage;

                                if (sameServerId)
                                {
                                    dr["IsICDGroup"] = ICDGroupMemberUpdate(ext);
                                    dr["ICDGroupExt"] = GetICDGroupExtension(ext);
                                    dr["ICDStatus"] = ContactStatusCtrl.m_singleton.GetLoginLogoutStatus(ext);
                                }
                                break;
                        }
                    }
                    ns = null;
                }
                else
                {
                    // Rows with a non-zero flag get fixed ICD values. Rows with flag 0 keep
                    // whatever the ICD columns already hold unless supervisor mode set them above.
                    dr["IsICDGroup"] = false;
                    dr["ICDGroupExt"] = string.Empty;
                    dr["ICDStatus"] = ClientEngine.DataStructure.CDataStrucMain.AgentLoginStatus.Unknown;
                }

                // The status columns are always written, either with the fetched values or with
                // the defaults (0 and empty strings).
                dr["ExtStatus"] = extStatus;
                dr["CAStatus"] = CAstatus;
                dr["FwdDND"] = fwdDND;
                dr["AbsentMsg"] = absentMsg;

                // set back value if it is for setup master stuff
                if (bSetup)
                {
                    // During setup the resolved routing values are copied back into the My List
                    // row, which is why SetupMyListContactToMasterTable saves the table
                    // afterwards.
                    eRow["PBXAssocId"] = dr["PBXAssocId"];
                    eRow["Ext_Flag"] = dr["ExtFlag"];
                    eRow["ServerID"] = dr["ServerID"];
                }

            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen -MyListOperation] Exception: {0}",
                                              Ex.Message));
            }

            return dr;
        }

        /// <summary>
        /// Update Tab and group index from Database
        /// </summary>
        public void UpdateTabNGroupIndex()
        {

            try
            {

                // Saves the current tab and contact-group selection into login-info record 1 and,
                // outside basic mode in server mode, saves the My List tab table. It does nothing
                // without login info or while the form is hidden. Outside server mode, or in basic
                // mode, the CommonGrp case is used with tab index -1.
                if (CDataBuffer.dtblLoginInfo == null || !this.Visible) return;

                DataRow newdr = null;
                int iTabIndex = -1;

                Components.CCustomTabControl.TabCategorize tabType = Components.CCustomTabControl.TabCategorize.CommonGrp;
                string ascId = string.Empty;

                if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                {
                    tabType = tab_MyList.ActiveTab.TabType;
                    iTabIndex = tab_MyList.ActiveTab.Index;
                }

                // The saved group index and name are read first, so a case that does not change
                // them saves them back unchanged.
                int iGroup_Index = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"];
                string strCBGroup = CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroup"].ToString();
                int iSelectedIndex = cb_ContactListGroup.SelectedIndex;

                switch (tabType)
                {
                    case Components.CCustomTabControl.TabCategorize.NetworkGrp:
                        // The network server id is saved as well, because a tab index alone no
                        // longer identifies which server a network tab belongs to.
                        clsNetworkOperationData.m_singleton.UpdateNetworkContactGroup(iTabIndex, cb_ContactListGroup.CommitedText);
                        ascId = clsNetworkOperationData.m_singleton.GetNetworkServerID(iTabIndex);
                        break;
                    case Components.CCustomTabControl.TabCategorize.MyList:
                        // Combo index 0 means no group. Any higher index n maps to DefaultView row
                        // n-1 of dtblMyListContactGroup; for example, index 3 stores the ID of row
                        // 2.
                        if (iSelectedIndex > 0)
                            iSelectedIndex = (int)CDataBuffer.dtblMyListContactGroup.DefaultView[iSelectedIndex - 1]["ID"];
                        // The group choice of a My List tab is kept in its dtblMYListTab row and
                        // saved with that table at the end of this method.
                        newdr = CDataBuffer.dtblMYListTab.Rows.Find(tab_MyList.ActiveTab.Index);
                        if (newdr != null)
                        {
                            newdr["ContactListGroup"] = iSelectedIndex;
                        }
                        newdr = null;
                        break;
                    case Components.CCustomTabControl.TabCategorize.CommonGrp:
                        // In the common combo, 0 is no group, 1 up to LastLineIndex-1 are server
                        // departments, and LastLineIndex onward are personal groups. For example,
                        // with LastLineIndex 5 and selection 7, personal group row 2 is saved.
                        if (iSelectedIndex > cb_ContactListGroup.LastLineIndex - 1)
                        {
                            strCBGroup = (string)CDataBuffer.dtblContactGroupList.DefaultView[iSelectedIndex - cb_ContactListGroup.LastLineIndex]["Group_Name"];
                            iGroup_Index = (int)CDataBuffer.dtblContactGroupList.DefaultView[iSelectedIndex - cb_ContactListGroup.LastLineIndex]["ID"];
                        }
                        else if (iSelectedIndex > 0)
                        {
                            if (CDataBuffer.lstServerDepartment != null && CDataBuffer.lstServerDepartment.Count > 0)
                            {
                                // A department is saved by name with group index -1. If the
                                // department list is empty, the values read from login info stay.
                                strCBGroup = CDataBuffer.lstServerDepartment[iSelectedIndex - 1].departmentName;
                                iGroup_Index = -1;
                            }
                        }
                        else
                        {
                            iGroup_Index = 0;
                            strCBGroup = string.Empty;
                        }

                        break;
                }


                // Only when login-info record 1 is found are the fields set on it and saved.
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    CWrapManager.Set("Tab_ServerID", ascId); //asc id now no longer index as network contact can come from different server now
                    CWrapManager.Set("Tab_Index", iTabIndex);
                    CWrapManager.Set("Tab_Type", (int)tabType);
                    CWrapManager.Set("CB_ContactGroupIndex", iGroup_Index);
                    CWrapManager.Set("CB_ContactGroup", strCBGroup);
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
                }

                if (CDataBuffer.boIsServerMode && CDataBuffer.CurrentCAMode != CEnum.CAMode.basic)
                {
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", CEnum.DB_INTEGER.DB_USER);
                }
            }
            catch (Exception Ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[CScreen -UpdateTabNGroupIndex] Exception: {0}",
                              Ex.Message));
            }
        }

        /// <summary>
        /// Restore Previous Selection stuff from updateTabNGroup index
        /// </summary>
        public void RestorePrevSelectedTab()
        {
            // Restores the selection saved by UpdateTabNGroupIndex. Outside server mode, or in
            // basic mode, only the contact group combo is restored. Otherwise the tab is restored
            // through tab_MyList.
            int iTab_Index = (int)CDataBuffer.dtblLoginInfo.Rows[0]["Tab_Index"];
            int iGroup_Index = (int)CDataBuffer.dtblLoginInfo.Rows[0]["CB_ContactGroupIndex"];
            string ascId = CDataBuffer.dtblLoginInfo.Rows[0]["Tab_ServerID"].ToString();
            DataRow dr = null;


            if (!CDataBuffer.boIsServerMode || CDataBuffer.CurrentCAMode == CEnum.CAMode.basic)
            {
                // Only personal groups (index above 0) are restored. A saved department (-1), or a
                // group that no longer exists, falls back to index 0.
                if (iGroup_Index > 0)
                {
                    dr = CDataBuffer.dtblContactGroupList.Rows.Find(iGroup_Index);

                    if (dr != null)
                    {
                        // A personal group's combo position is its group position plus
                        // LastLineIndex, the reverse of the mapping in UpdateTabNGroupIndex.
                        cb_ContactListGroup.SelectedIndex = ContactGroupIndex(CA.Contact.Mode.ContactListGroup, iGroup_Index, false) + cb_ContactListGroup.LastLineIndex;
                        dr.CancelEdit();
                    }
                    else
                        cb_ContactListGroup.SelectedIndex = 0;
                }
                else
                    cb_ContactListGroup.SelectedIndex = 0;
            }
            else
            {

                Components.CCustomTabControl.TabCategorize tab_Cat = (Components.CCustomTabControl.TabCategorize)(int)CDataBuffer.dtblLoginInfo.Rows[0]["Tab_Type"];
                if (tab_Cat == Components.CCustomTabControl.TabCategorize.NetworkGrp)
                    iTab_Index = clsNetworkOperationData.m_singleton.GetNetworkAscId(ascId);

                tab_MyList.RestorePreviousSelection(iTab_Index, tab_Cat);

            }
        }

    }
}
