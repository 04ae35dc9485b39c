/*
 * Points one shared DataTable reference at the group table for a chosen mode, then adds, renames,
 * deletes or reorders groups in it. SetDataTable must be called first. It sets currentMode, Limit
 * and dtblGroup, which every other method and the title and message properties read. Add, edit and
 * move change rows in memory only, and UpdateContactGroup saves the current table.
 * DeleteContactGroup saves the table itself and then detaches or removes the contact and my-list
 * rows that referred to the deleted group.
 */
using System;
using System.Data;
using Components.CDialog;
using CA.DataBase;
using CA.Main;
using LoggerIF;

namespace CA.Contact
{
    /// <summary>
    /// Controls the MyListContactGroup, MyListTab and CGLIST.
    /// The SetDataTable function use to set the source DataTable pointer to a ContactGroup, MyListContactGroup or Tab DataTable
    /// The currentMode indicate the current TabMode of TABCONTROL.
    /// All of the following function is processing on a reference of DataTable pointer, depend on the currentmode, the dataTable
    /// pointer will be set one of the following the correct pointer: either dataTable for contact group, dataTable for mylist
    /// group or dataTable for tab group.
    /// </summary>
    class CustomizeGroupCtrl
    {
        #region members
        /// <summary>
        /// Created lazily by m_singleton; all callers share this one instance and its mode.
        /// </summary>
        private static CustomizeGroupCtrl _contactCtrl = null;
        private DataTable _dtblGroup;

        /// <summary>
        /// Set true when deleting a tab removed at least one my-list row; nothing here resets it.
        /// </summary>
        public bool bIsDelete;
        
        const int CONTACTGRPLIMIT = 128;
        /// <summary>
        /// Set by SetDataTable: CONTACTGRPLIMIT for both contact-group modes, MYLISTTABLIMIT for
        /// tabs.
        /// </summary>
        private int _limit;
        public Mode currentMode;
        #endregion

        #region properties

        public static CustomizeGroupCtrl m_singleton
        {
            get
            {
                if (_contactCtrl == null)
                {
                    _contactCtrl = new CustomizeGroupCtrl();
                }
                return _contactCtrl;
            }
        }

        public DataTable dtblGroup
        {
            get
            {
                return _dtblGroup;
            }
            set
            {
                _dtblGroup = value;
            }
        }

        public int Limit
        {
            get
            {
                return _limit;
            }
            set
            {
                _limit = value;
            }
        }
        /// <summary>
        /// Only MyListTab gets the my-list title; ContactListGroup and MyListContactGroup both get
        /// the contact-list title, and the two properties below follow the same split.
        /// </summary>
        public string Text
        {
            get
            {
                if (currentMode == Mode.MyListTab)
                    return CConstant.GetInstance.FMMYLISTGROUP_TITLE;
                else
                    return CConstant.GetInstance.FMCONTACTLISTGROUP_TITLE;
            }
        }

        public string MessageText
        {
            get
            {
                if (currentMode == Mode.MyListTab)
                    return CConstant.GetInstance.MBX_MAXIMUMMYLISTGROUP;
                else
                    return CConstant.GetInstance.MBX_MAXIMUMCONTACTGROUP;
            }
        }

        public string ConfirmationText
        {
            get
            {
                if (currentMode == Mode.MyListTab)
                    return CConstant.GetInstance.MBX_MYLISTCONFIRMATIONMSG;
                else
                    return CConstant.GetInstance.MBX_CG_CONFIRMATIONMSG;
            }
        }

        #endregion

        #region Contact Group Functions
        /// <summary>
        /// Based on the currentMode, this function will set the correct reference for the like a ContactGroup,
        /// MyListComtactGroup or MyListTab for the dataTable pointer.
        /// </summary>
        public void SetDataTable(Mode mode)
        {
            currentMode = mode;
            // A mode matching no case updates only currentMode and keeps the previous table and
            // limit.
            switch (mode)
            {
                case Mode.ContactListGroup:
                    {
                        Limit = CONTACTGRPLIMIT;
                        // The DataSet's table itself is referenced, so edits through dtblGroup
                        // change the shared DataSet directly.
                        _dtblGroup = CDB_SETTING.DS_COMMON.Tables["cadb_Contact_Group_List"];
                        break;
                    }
                case Mode.MyListContactGroup:
                    {
                        Limit = CONTACTGRPLIMIT;
                        _dtblGroup = CDB_SETTING.DS_COMMON.Tables["cadb_MYListContactGroup"];
                        break;
                    }
                case Mode.MyListTab:
                    {
                        Limit = GlobalData.CData.MYLISTTABLIMIT;
                        _dtblGroup = CDB_SETTING.DS_COMMON.Tables["cadb_MyListTab"];
                        break;
                    }
            }
        }

        /// <summary>
        /// Appends a row whose Sequence is one past the largest, e.g. existing 1, 4, 2 gives 5, and
        /// an empty table gives 1. Always returns true; nothing is saved until UpdateContactGroup.
        /// </summary>
        public bool AddNewContactGroup(string newContactGroupName)
        {
                DataRow newRow = dtblGroup.NewRow();
                newRow["Group_Name"] = newContactGroupName;
                newRow["Sequence"] = FindBiggestSequence + 1;
                dtblGroup.Rows.Add(newRow);
                newRow = null;
                return true;
        }

        /// <summary>
        /// index is a primary-key value for Rows.Find, not a row position. Returns true whether or
        /// not the row exists.
        /// </summary>
        public bool EditContactGroup(string editContactGroupName, int index)
        {
                DataRow _editRow = dtblGroup.Rows.Find(index);
                if (_editRow != null)
                {
                    _editRow["Group_Name"] = editContactGroupName;
                    _editRow = null;
                    return true;
                }
                return true;
        }

        /// <summary>
        /// Marks the group row deleted and saves the group table. It then clears references:
        /// contacts or my-list rows in that group get -1, and for a tab every my-list row in it is
        /// deleted. Always returns true.
        /// </summary>
        public bool DeleteContactGroup(int index)
        {
                DataRow _deletedRow = dtblGroup.Rows.Find(index);

                if (_deletedRow != null)
                {
                    _deletedRow.Delete();
                    UpdateContactGroup();
                    #region set Group ContactGroup in cadb_ContactList table to -1
                    switch (currentMode)
                    {
                        case Mode.ContactListGroup:
                            {
                                // For index 7 the filter is "Contact_Group = 7".
                                string strQuery = String.Format("{0} = {1}", "Contact_Group", index) + "";
                                DataRow[] rows = CDataBuffer.dtblContactList.Select(strQuery);
                                if (rows.Length > 0)
                                {
                                    foreach (DataRow row in rows)
	                                {
                                        row["Contact_Group"] = -1;
	                                }
                                    // Saving and UpdateGroupIndex run only when some contact
                                    // referred to the group.
                                    CWrapManager.ContactList(CDataBuffer.dtblContactList, 0, false, false);
                                    UpdateGroupIndex(index, currentMode);
                                }
                                break;
                            }
                        case Mode.MyListContactGroup:
                            {
                                string strQuery = String.Format("{0} = {1}", "Contact_Group", index) + "";
                                DataRow[] rows = CDataBuffer.dtblMyList.Select(strQuery);
                                if (rows.Length > 0)
                                {
                                    foreach (DataRow row in rows)
                                    {
                                        row["Contact_Group"] = -1;
                                    }
                                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                                    UpdateGroupIndex(index, currentMode);
                                }
                                break;
                            }
                        case Mode.MyListTab:
                            {
                                //delete myListTab
                                for (int i = CDataBuffer.dtblMyList.Rows.Count - 1; i >= 0; --i)
                                {
                                        if ((int)CDataBuffer.dtblMyList.Rows[i]["Tab_Group"] == index)
                                        {
                                            CDataBuffer.dtblMyList.Rows[i].Delete();

                                            bIsDelete = true;
                                        }
                                }

                                CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myList, "cadb_myListContact", CEnum.DB_INTEGER.DB_USER);
                                //delete myListtabcontactgroup if myListTab not exist
                                if (CDataBuffer.dtblMYListTab.Rows.Count == 0)
                                {
                                    foreach (DataRow row in CDataBuffer.dtblMyListContactGroup.Rows)
                                    {
                                        row.Delete();
                                    } 
                                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListContactGroup, "cadb_MYListContactGroup", CEnum.DB_INTEGER.DB_USER);
                                }
                                
                                break;
                            }
                    }
                    #endregion
                }
                return true;
        }

        /// <summary>
        /// Row1's Sequence drops by one and row2 takes row1's old value, e.g. row1 3 and row2 2
        /// become 2 and 3. Row2 should be the row whose Sequence is one lower, or two rows end up
        /// sharing a Sequence. Not saved here.
        /// </summary>
        public bool MoveUpContactGroup(int index1, int index2)
        {
                DataRow mvUpRow1 = dtblGroup.Rows.Find(index1);
                DataRow mvUpRow2 = dtblGroup.Rows.Find(index2);
                if (mvUpRow1 != null && mvUpRow2 != null)
                {
                    int iTemp = (int)mvUpRow1["Sequence"];
                    mvUpRow1["Sequence"] = iTemp - 1;
                    mvUpRow2["Sequence"] = iTemp;
                }
                mvUpRow1 = null;
                mvUpRow2 = null;
                return true;
        }

        /// <summary>
        /// Mirror of MoveUpContactGroup, e.g. row1 3 and row2 4 become 4 and 3. Row2 should hold
        /// Sequence one higher.
        /// </summary>
        public bool MoveDownContactGroup(int index1, int index2)
        {
                
                    DataRow mvUpRow1 = dtblGroup.Rows.Find(index1);
                    DataRow mvUpRow2 = dtblGroup.Rows.Find(index2);
                    if (mvUpRow1 != null && mvUpRow2 != null)
                    {
                        int iTemp = (int)mvUpRow1["Sequence"];
                        mvUpRow1["Sequence"] = iTemp + 1;
                        mvUpRow2["Sequence"] = iTemp;
                    }
                    mvUpRow1 = null;
                    mvUpRow2 = null;
                    return true;
        }

        /// <summary>
        /// Saves whichever table currentMode selects; DeleteContactGroup calls it, and the other
        /// edits need it to be persisted.
        /// </summary>
        public void UpdateContactGroup()
        {
            switch (currentMode)
            {
                case Mode.ContactListGroup:
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_Contact_Group_List, "cadb_Contact_Group_List", CEnum.DB_INTEGER.DB_USER);
                    break;
                case Mode.MyListContactGroup:
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListContactGroup, "cadb_MYListContactGroup", CEnum.DB_INTEGER.DB_USER);
                    break;
                case Mode.MyListTab:
                    CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_myListTab, "cadb_MyListTab", CEnum.DB_INTEGER.DB_USER);
                    break;
            }
        }


        /// <summary>
        /// Largest non-null Sequence, or 0 when the table is empty or every Sequence is null.
        /// </summary>
        private int FindBiggestSequence
        {
            get
            {
                int biggestSeq = 0;
                int iTemp;
                foreach (DataRow item in dtblGroup.Rows)
                {
                    if (item["Sequence"] != DBNull.Value)
                    {
                        iTemp = (int)item["Sequence"];
                        if (iTemp > biggestSeq)
                        {
                            biggestSeq = iTemp;
                        }
                    }
                }
                return biggestSeq;
            }
        }

        /// <summary>
        /// Resets ContactGroup to -1 in the g_dsContactListInfo tables for the deleted group.
        /// Contact mode matches only ContactType 0, and MyListTab mode touches nothing.
        /// AcceptChanges keeps these edits from counting as pending changes.
        /// </summary>
        private void UpdateGroupIndex(int igroupId, Mode currMode)
        {
            string strFormula = null;
            DataRow[] rows = null;

            if (currMode == Mode.ContactListGroup)
            {
                // For group 7 the filter is "ContactGroup='7' AND ContactType =0", which compares
                // ContactGroup as text.
                strFormula = String.Format("{0}='{1}' AND {2} ={3}", "ContactGroup", igroupId.ToString(),
                    "ContactType", 0);
                rows = CDataBuffer.g_dsContactListInfo.Tables["Main"].Select(strFormula);
            }
            else if (currMode == Mode.MyListContactGroup)
            {
                strFormula = String.Format("{0}={1}", "ContactGroup", igroupId);
                rows = CDataBuffer.g_dsContactListInfo.Tables["MYList"].Select(strFormula);
            }
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    row["ContactGroup"] = -1;
                    row.AcceptChanges();
                }
            }
            rows = null;
        }

        #endregion
    }
}
