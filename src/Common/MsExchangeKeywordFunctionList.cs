/*
 * Keeps the Exchange schedule keyword mappings in a static DataTable that is built from the
 * server's keyword list, changed by the keyword mapping dialog and the grid buttons, and sent back
 * as a fixed block of MAXKEYWORDMAPPING entries. A backup copy, taken at download or by
 * updateBackUpList, lets edits be compared by BIsKeyMappingChanged and undone by
 * rollBackDataTable, and it is restored when the server rejects a save. Each row's locationNo
 * points at an entry of a separate function list, and deleteOperation, updateLocationNo and
 * updateFunctionName keep those pointers and names in step when that list changes. The tables are
 * static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CA.Main;


namespace CA.Common
{
    /// <summary>
    /// Handle the MsExchange KeywordMapping data.
    /// </summary>
    public class MsExchangeKeywordFunctionList
    {
        /// <summary>
        /// Working table that the edit handlers change; it is replaced as a whole on each download
        /// and on rollback, so code holding an older reference keeps the old object.
        /// </summary>
        private static DataTable _dtblExchangeScheduleList = new DataTable("ScheduleKeywordTable");
        /// <summary>
        /// Save copy: the working rows padded to MAXKEYWORDMAPPING entries, read row by row to
        /// build the server request.
        /// </summary>
        private static DataTable _dtblSaveToServerList = new DataTable("SaveToServerListTable");
        //Will backup the copy of data table when it's loaded from server, 
        //so that user can Cancel the SaveOption form without changing the Data table.
        private static DataTable _dtblBackUpList = new DataTable("BackUpTable");
       

        /// <summary>
        /// Scratch fields reused across calls: CreateColumn leaves its last column here, and the
        /// fill and save paths leave their last row in myDataRow.
        /// </summary>
        private DataColumn myDataColumn;
        private DataRow myDataRow;
        /// <summary>
        /// Number of entries every save sends; the save copy is padded with blank rows up to this
        /// size.
        /// </summary>
        public const int MAXKEYWORDMAPPING = 40;
        private static bool _bSaveExchangeToServer = false ;

        //Singleton Design Pattern
        private static MsExchangeKeywordFunctionList _this;


        //Singleton Design Pattern  
        public static MsExchangeKeywordFunctionList GetInstance()
        {
            // Created on the first call and shared afterwards.
            if (_this == null)
            {
                _this = new MsExchangeKeywordFunctionList();
            }
            return _this;
        }

        public static DataTable dtblExchangeScheduleList 
        {
            get { return _dtblExchangeScheduleList; }
            set { _dtblExchangeScheduleList = value; }
        }
        public static bool bSaveExchangeToServer
        {
            get { return _bSaveExchangeToServer; }
            set { _bSaveExchangeToServer = value; }
        }

        /// <summary>
        /// Create DataTable schema and get data from server to fill in the gird.
        /// </summary>
        internal void SetupMsExchangeKeywordFunctionList(ClientEngine.DataStructure.CDataStrucServerInfor.GetExchangeScheduleKeywordList KeywordList)
        {
            // Any exception is only logged, so the table can be left with columns but no rows, and
            // in that case the backup is not refreshed.
            try
            {
                // Each download (again after a reconnection) makes the table anew from the list.
                _dtblExchangeScheduleList = new DataTable("ScheduleKeywordTable");
                // add columns for the table
                CreateColumn("ID", Type.GetType("System.Int32"), false, true);
                // ID is created first and becomes the auto-numbered primary key inside
                // CreateColumn; Dummy is never filled here, so it stays null on each row.
                CreateColumn("priority", Type.GetType("System.Int32"), false, false);
                CreateColumn("blscheduleKeyword", Type.GetType("System.Boolean"), false, false);
                CreateColumn("Schedule Keyword", Type.GetType("System.String"), false, false);
                CreateColumn("bllocationNo", Type.GetType("System.Boolean"), false, false);
                CreateColumn("locationNo", Type.GetType("System.Int32"), false, false);
                CreateColumn("Function Name", Type.GetType("System.String"), false, false);
                CreateColumn("Dummy", Type.GetType("System.String"), false, false);  

              
                //Only if can connect to server and retrieve the data successfully.
                //and the functionList has been set up.
                if (KeywordList != null  && CDataBuffer.dtblFunctionList != null)
                {

                    // Entries are taken in server order, and the first one with neither a keyword
                    // nor a location flag ends the list, so any entry after it is dropped even if
                    // filled. Function Name starts empty because the server entry carries only the
                    // location number.
                    foreach (ClientEngine.DataStructure.CDataStrucServerInfor.GetExchangeScheduleKeyword aExchangeScheduleKeyword in KeywordList.getExchangeScheduleKeywordList)
                    {
                        // add rows
                        if (String.IsNullOrEmpty(aExchangeScheduleKeyword.scheduleKeyword) && !aExchangeScheduleKeyword.bllocationNo)
                        {
                            //No more data
                            break;
                        }

                        myDataRow = dtblExchangeScheduleList.NewRow();
                        myDataRow["priority"] = aExchangeScheduleKeyword.priority;
                        myDataRow["blscheduleKeyword"] = aExchangeScheduleKeyword.blscheduleKeyword;
                        myDataRow["Schedule Keyword"] = aExchangeScheduleKeyword.scheduleKeyword;
                        myDataRow["bllocationNo"] = aExchangeScheduleKeyword.bllocationNo;
                        myDataRow["locationNo"] = aExchangeScheduleKeyword.locationNo;
                        myDataRow["Function Name"] = string.Empty;    
                        dtblExchangeScheduleList.Rows.Add(myDataRow);
                    }

                    //Debugging
                    LoggerIF.CDebugLog.writeInfo(String.Format("[MsExchangeKeywordFunctionList]KeywordListCount - {0}", KeywordList.getExchangeScheduleKeywordList.Count));
                }

                //Back up the data table.
                _dtblBackUpList = _dtblExchangeScheduleList.Copy();

            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList] - {0} ", exp.Message));
            }
        }

        /// <summary>
        /// Create a new DataColumn with Column Name, Data Type, ReadOnly and Unique
        /// Add that to the DataTable
        /// </summary>
        /// <param name="strColumnName"></param>
        /// <param name="strDataType"></param>
        /// <param name="bReadOnly"></param>
        /// <param name="bUnique"></param>
        private void CreateColumn(string strColumnName, Type strDataType, bool bReadOnly, bool bUnique)
        {
            // Create new DataColumn, set DataType, ColumnName and add to DataTable.  
            myDataColumn = new DataColumn();
            myDataColumn.DataType = strDataType;
            myDataColumn.ColumnName = strColumnName;
            myDataColumn.ReadOnly = bReadOnly;
            myDataColumn.Unique = bUnique;

            // Adds to whatever table _dtblExchangeScheduleList refers to at this moment, which is
            // why Setup replaces the table before creating the columns.
            _dtblExchangeScheduleList.Columns.Add(myDataColumn);

            // Make the ID column the primary key column.
            if (strColumnName.Equals("ID"))
            {
                // Seed 1 and step 1 give rows the IDs 1, 2, 3 in insertion order; the move
                // handlers swap row contents but leave IDs in place, so an ID does not follow an
                // entry.
                myDataColumn.AutoIncrement = true;
                myDataColumn.AutoIncrementSeed = 1;
                myDataColumn.AutoIncrementStep = 1;
                _dtblExchangeScheduleList.PrimaryKey = new DataColumn[] { myDataColumn };
            }
        }

        /// <summary>
        /// Update Schedule Keyword Mapping to server.
        /// </summary>
        internal void SaveMsExchangeKeyMapping()
        {
            // Save back up to buffer, in case save schedule keyword failed to server. 
            _dtblSaveToServerList = _dtblExchangeScheduleList.Copy();

            // Example with three working rows: rows 0 to 2 get priorities 1 to 3 in both tables,
            // and 37 blank rows with priorities 4 to 40 and locationNo -1 go into the save copy
            // only, so the working table keeps three rows. Rows past index 39 are neither
            // renumbered nor sent.
            for (int i = 0; i < MAXKEYWORDMAPPING; i++)
            {
                if (i >= _dtblExchangeScheduleList.Rows.Count)
                {
                    // The data row is newly created.
                    myDataRow = _dtblSaveToServerList.NewRow();
                    myDataRow["priority"] = i + 1;
                    myDataRow["blscheduleKeyword"] = false;
                    myDataRow["Schedule Keyword"] = string.Empty;
                    myDataRow["Function Name"] = string.Empty;
                    myDataRow["bllocationNo"] = false;
                    myDataRow["locationNo"] = -1;
                    _dtblSaveToServerList.Rows.Add(myDataRow);
                }
                else
                {
                    // Resetting the priority to 1-40.
                    _dtblExchangeScheduleList.Rows[i]["priority"] = i + 1;
                    _dtblSaveToServerList.Rows[i]["priority"] = i + 1;
                }
            }

            // Each of the 40 rows becomes one request entry. Values pass through their string
            // form, so a field whose text does not parse is left at what TryParse gives on
            // failure, 0 or false.
            List<ClientEngine.DataStructure.CDataStrucServerInfor.SetExchangeScheduleKeyword> SendServerList = new List<ClientEngine.DataStructure.CDataStrucServerInfor.SetExchangeScheduleKeyword>() ;

            for (int i = 0; i < MAXKEYWORDMAPPING; i++)
            {
                ClientEngine.DataStructure.CDataStrucServerInfor.SetExchangeScheduleKeyword ExchangeScheduleKeyword = new ClientEngine.DataStructure.CDataStrucServerInfor.SetExchangeScheduleKeyword();
                ClientEngine.DataStructure.CDataStrucServerInfor.ScheduleKeyword SendkeywordInfo = new ClientEngine.DataStructure.CDataStrucServerInfor.ScheduleKeyword();

                Int32.TryParse(_dtblSaveToServerList.Rows[i]["priority"].ToString(), out ExchangeScheduleKeyword.priority);
                Boolean.TryParse(_dtblSaveToServerList.Rows[i]["blscheduleKeyword"].ToString(), out ExchangeScheduleKeyword.blscheduleKeyword);
                // The keyword is sent wrapped in a ScheduleKeyword object, not as a plain string.
                SendkeywordInfo.Keyword = _dtblSaveToServerList.Rows[i]["Schedule Keyword"].ToString();
                ExchangeScheduleKeyword.scheduleKeyword = SendkeywordInfo;
                Boolean.TryParse(_dtblSaveToServerList.Rows[i]["bllocationNo"].ToString(), out ExchangeScheduleKeyword.bllocationNo);
                Int32.TryParse(_dtblSaveToServerList.Rows[i]["locationNo"].ToString(), out ExchangeScheduleKeyword.locationNo);

                SendServerList.Add(ExchangeScheduleKeyword);
            }

            // The whole list for the own extension goes out in one call; a true result does not
            // refresh the backup, which is left to updateBackUpList.
            bool retVal = ClientEngine.Controller.CClientEngineClientIF.SetExchangeScheduleKeywordList ( CDataBuffer.strExt, SendServerList);

            if (!retVal)
            {
                // On failure the working table returns to the last backup, dropping every edit
                // made since the download or the last updateBackUpList.
                rollBackDataTable();
                LoggerIF.CErrorLog.writeError("[MsExchangeKeyFunctionList - SaveMsExchangeKeyMapping] - CClientEngineClientIF.SetExchangeScheduleKeyword return  false");
            }
        }

        /// <summary>
        /// Check whether there is difference between Backup list and Schedule Keyword List.
        /// </summary>
        /// <returns></returns>
        internal bool BIsKeyMappingChanged()
        {
            // A differing row count counts as a change at once; otherwise rows are compared by
            // position and only on keyword text and location number, so a change to Function Name,
            // the flags or priority alone is not reported.
            int iListCount = _dtblExchangeScheduleList.Rows.Count;
            int iBackUpListCount = _dtblBackUpList.Rows.Count;

            if (iListCount == iBackUpListCount)
            {
                for (int i = 0; i < iListCount; i++)
                {
                    if (_dtblBackUpList.Rows[i]["Schedule Keyword"].ToString() != _dtblExchangeScheduleList.Rows[i]["Schedule Keyword"].ToString())
                    {
                        return true;
                    }
                    if (_dtblBackUpList.Rows[i]["locationNo"].ToString() != _dtblExchangeScheduleList.Rows[i]["locationNo"].ToString())
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Roll back data table if necessary, user click cancel.
        /// </summary>
        internal void rollBackDataTable()
        {
            // Clear empties the old table object itself, so code still holding it sees no rows;
            // the field and the property then point to a fresh copy of the backup.
            _dtblExchangeScheduleList.Clear();
            _dtblExchangeScheduleList = _dtblBackUpList.Copy();
        }

        /// <summary>
        /// Update location number for function correspondingly when a function is deleted.
        /// </summary>
        /// <param name="iSelectedRow">the row being deleted</param>
        public void deleteOperation(int iSelectedRow)
        {
            //Rearrange the functionlist
            for (int i = 0; i < _dtblExchangeScheduleList.Rows.Count; i++)
            {
                // Example: deleting function 2 turns a row pointing at 2 into -1 with no name,
                // moves a row pointing at 5 to 4, and leaves rows at 1 or -1 alone, so the
                // pointers match the shortened function list.
                if (_dtblExchangeScheduleList.Rows[i]["locationNo"] != null)
                {
                    if ((int)_dtblExchangeScheduleList.Rows[i]["locationNo"] >= iSelectedRow)
                    {
                        if ((int)_dtblExchangeScheduleList.Rows[i]["locationNo"] == iSelectedRow)
                        {
                            _dtblExchangeScheduleList.Rows[i]["locationNo"] = -1;
                            _dtblExchangeScheduleList.Rows[i]["Function Name"] = string.Empty;
                        }
                        else
                        {
                            _dtblExchangeScheduleList.Rows[i]["locationNo"] = (int)_dtblExchangeScheduleList.Rows[i]["locationNo"] - 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Update location number for functions when the function is moved up or down.
        /// </summary>
        /// <param name="iSelectedRow"></param>
        /// <param name="bIsMoveUp"></param>
        public void updateLocationNo(int iSelectedRow, bool bIsMoveUp)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.Append("locationNo= '");
            myStringBuilder.Append(iSelectedRow + "'");
            string iSelectedLocationNo = myStringBuilder.ToString();


            // The other position is one lower for a move up and one higher for a move down; no
            // bound is checked here.
            int iAnotherRow = iSelectedRow;
            if (bIsMoveUp == true)
            {
                iAnotherRow--;
            }
            else
            {
                iAnotherRow++;
            }
            myStringBuilder.Length = 0;
            myStringBuilder.Append("locationNo= '");
            myStringBuilder.Append(iAnotherRow + "'");
            string iAnotherLocationNo = myStringBuilder.ToString();
            // Both selections run before any row is changed, so the rows moved to the other number
            // are not picked up again by the second set. Example: moving function 3 up makes rows
            // at 3 point to 2 and rows at 2 point to 3.
            DataRow[] drSelectedFunctionLocationNo = _dtblExchangeScheduleList.Select(iSelectedLocationNo);
            DataRow[] drAnotherFunctionLocationNo = _dtblExchangeScheduleList.Select(iAnotherLocationNo);
            if (drSelectedFunctionLocationNo != null)
            {
                if (drSelectedFunctionLocationNo.Length > 0)
                {
                    for (int i = 0; i < drSelectedFunctionLocationNo.Length; i++)
                    {
                        // Updates the matched row directly.
                        drSelectedFunctionLocationNo[i]["locationNo"] = iAnotherRow;
                    }
                }
            }
            if (drAnotherFunctionLocationNo != null)
            {
                if (drAnotherFunctionLocationNo.Length > 0)
                {
                    for (int i = 0; i < drAnotherFunctionLocationNo.Length; i++)
                    {
                        drAnotherFunctionLocationNo[i]["locationNo"] = iSelectedRow;
                    }
                }
            }
        }

        /// <summary>
        /// Update function name in dtblExchangeScheduleList when user has modified a function in the Function List.
        /// </summary>
        /// <param name="iSelectedRow"></param>
        /// <param name="newFunctionName"></param>
        public void updateFunctionName(int iSelectedRow, string newFunctionName)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.Append("locationNo= '");
            myStringBuilder.Append(iSelectedRow + "'");
            string iSelectedLocationNo = myStringBuilder.ToString();

            // Every row pointing at the function gets the new name, since several keywords can map
            // to one function; the log shows only the first row's old name.
            DataRow[] affectedFunctionName = _dtblExchangeScheduleList.Select(iSelectedLocationNo);

            if (affectedFunctionName.Length > 0)
            {
                LoggerIF.CDebugLog.writeInfo(String.Format("[MsExchangeKeywordFunctionList - updateFunctionName] Old Function Name : {0}", affectedFunctionName[0]["Function Name"].ToString()));

                for (int i = 0; i < affectedFunctionName.Length; i++)
                {
                    affectedFunctionName[i]["Function Name"] = newFunctionName;
                }

                LoggerIF.CDebugLog.writeInfo(String.Format("[MsExchangeKeywordFunctionList - updateFunctionName] New Function Name :{0}", newFunctionName));
            }
        }

        /// <summary>
        /// Event handler for button of Keyword Mapping.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="rowSelection"></param>
        internal bool Operation_Click(CEnum.ButtonClickType type, DataGridViewRow rowSelection)
        {
            // Click types other than the five handled here fall through and report no change.
            bool bIsChanged = false ;

            switch (type)
            {
                case CEnum.ButtonClickType.New: bIsChanged = MsExchangeNew_Click(); break;
                case CEnum.ButtonClickType.Edit: bIsChanged = MsExchangeEdit_Click(rowSelection); break;
                case CEnum.ButtonClickType.Delete: bIsChanged = MsExchangeDelete_Click(rowSelection); break;
                case CEnum.ButtonClickType.MoveUp: bIsChanged = MsExchangeMoveUp_Click(rowSelection); break;
                case CEnum.ButtonClickType.MoveDown: bIsChanged = MsExchangeMoveDown_Click(rowSelection); break;
            }

            return bIsChanged;
        }

        /// <summary>
        /// Clear the data in bakcup data table.
        /// </summary>
        public void updateBackUpList()
        {
            // Makes the current working table the new rollback point; Clear empties the old backup
            // object before the field is pointed at a copy.
            _dtblBackUpList.Clear();
            _dtblBackUpList = _dtblExchangeScheduleList.Copy();
        }


        /// <summary>
        /// Handler for New Button
        /// </summary>
        private bool MsExchangeNew_Click()
        {

            bool bIsChanged = false;
            // Unlike Edit, the form is given no grid row.
            CA.Options.CKeywordMappingSetting frmKeywordMapping = new CA.Options.CKeywordMappingSetting(null);
            try
            {
                if ((frmKeywordMapping.ShowDialog() == DialogResult.OK))
                {
                    DataRow newItem = _dtblExchangeScheduleList.NewRow();
                    // Priority is the next position and ID comes from the auto-number column. Both
                    // flags are derived: blscheduleKeyword is true only for a non-empty keyword,
                    // and bllocationNo is false only when the form returns location -1.
                    newItem["priority"] = _dtblExchangeScheduleList.Rows.Count + 1;
                    newItem["Schedule Keyword"] = frmKeywordMapping.StrScheduleKeyword;
                    if (string.IsNullOrEmpty(frmKeywordMapping.StrScheduleKeyword))
                    {
                        newItem["blscheduleKeyword"] = false;
                    }
                    else
                    {
                        newItem["blscheduleKeyword"] = true;
                    }
                    newItem["locationNo"] = frmKeywordMapping.LocationNo;
                    if (frmKeywordMapping.LocationNo == -1)
                    {
                        newItem["bllocationNo"] = false;
                    }
                    else
                    {
                        newItem["bllocationNo"] = true;
                    }
                    newItem["Function Name"] = frmKeywordMapping.StrFunctionName;
                    _dtblExchangeScheduleList.Rows.Add(newItem);
                    bIsChanged = true;

                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList - MsExchangeNew_Click] - {0}", exp.Message));
            }
            finally
            {
                frmKeywordMapping = null;
            }
            return bIsChanged;
        }

        /// <summary>
        /// Handler for Edit Button
        /// </summary>
        /// <param name="rowSelection"></param>
        private bool MsExchangeEdit_Click(DataGridViewRow rowSelection)
        {
            bool bIsChanged = false;

            CA.Options.CKeywordMappingSetting frmKeywordMapping = new CA.Options.CKeywordMappingSetting(rowSelection);
            try
            {
                if ((frmKeywordMapping.ShowDialog() == DialogResult.OK))
                {
                    // The grid row index is used as the table row index, which only holds while
                    // the grid lists the table rows in table order.
                    DataRow itemToChange = _dtblExchangeScheduleList.Rows[rowSelection.Index];
                    if (itemToChange != null)
                    {
                        itemToChange["Schedule Keyword"] = frmKeywordMapping.StrScheduleKeyword;
                        if (string.IsNullOrEmpty(frmKeywordMapping.StrScheduleKeyword))
                        {
                            itemToChange["blscheduleKeyword"] = false;
                        }
                        else
                        {
                            itemToChange["blscheduleKeyword"] = true;
                        }
                        itemToChange["locationNo"] = frmKeywordMapping.LocationNo;
                        if (frmKeywordMapping.LocationNo ==  -1)
                        {
                            itemToChange["bllocationNo"] = false;
                        }
                        else
                        {
                            itemToChange["bllocationNo"] = true;
                        }
                        itemToChange["Function Name"] = frmKeywordMapping.StrFunctionName;
                        bIsChanged = true;
                    }
                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList - MsExchangeEdit_Click] - {0}", exp.Message));
            }
            finally
            {
                frmKeywordMapping = null;
            }

            return bIsChanged;
        }

        /// <summary>
        /// Handler for Delete Button.
        /// </summary>
        /// <param name="rowSelection"></param>
        private bool MsExchangeDelete_Click(DataGridViewRow rowSelection)
        {
            try
            {
                if (rowSelection != null)
                {
                    // The row is removed at once, so the rows that follow keep matching their
                    // grid rows and the save reads no deleted row.
                    _dtblExchangeScheduleList.Rows[rowSelection.Index].Delete();
                    _dtblExchangeScheduleList.AcceptChanges();
                    return true;
                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList - MsExchangeDelete_Click]- {0}", exp.Message));
                return false;
            }
            return false;
        }

        /// <summary>
        /// Handler for MoveDown Button
        /// </summary>
        /// <param name="rowSelection"></param>
        private bool MsExchangeMoveDown_Click(DataGridViewRow rowSelection)
        {
            bool blRetVal = false;

            try
            {
                if (rowSelection != null)
                {
                    // The detached temp row keeps a copy of the selected row's values so they
                    // survive being overwritten, and it is never added to the table. Every column
                    // except ID and priority is swapped, so position still decides priority at
                    // save time.
                    DataRow tempRow = _dtblExchangeScheduleList.NewRow();
                    // For the last row, Index + 1 is out of range; the exception is logged and
                    // false is returned.
                    DataRow first = _dtblExchangeScheduleList.Rows[rowSelection.Index + 1];
                    DataRow second = _dtblExchangeScheduleList.Rows[rowSelection.Index];
                    tempRow.ItemArray = second.ItemArray;
                    second["blscheduleKeyword"] = first["blscheduleKeyword"];
                    second["bllocationNo"] = first["bllocationNo"];
                    first["blscheduleKeyword"] = tempRow["blscheduleKeyword"];
                    first["bllocationNo"] = tempRow["bllocationNo"];
                    second["Schedule Keyword"] = first["Schedule Keyword"];
                    second["locationNo"] = first["locationNo"];
                    second["Function Name"] = first["Function Name"];
                    first["Schedule Keyword"] = tempRow["Schedule Keyword"];
                    first["locationNo"] = tempRow["locationNo"];
                    first["Function Name"] = tempRow["Function Name"];
                    blRetVal = true;
                    tempRow = null;
                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList - MsExchangeMoveDown_Click]- {0}", exp.Message));
            }

            return blRetVal;
        }

        /// <summary>
        /// Handler for MoveUp Button
        /// </summary>
        /// <param name="rowSelection"></param>
        private bool MsExchangeMoveUp_Click(DataGridViewRow rowSelection)
        {
            bool blRetVal = false;
            try
            {
                if (rowSelection != null)
                {
                    DataRow tempRow = _dtblExchangeScheduleList.NewRow();
                    // For the first row, Index - 1 is -1 and the lookup throws; the catch logs it
                    // and no change is reported. The swap is the same as in
                    // MsExchangeMoveDown_Click, with the previous row in place of the next.
                    DataRow first = _dtblExchangeScheduleList.Rows[rowSelection.Index - 1];
                    DataRow second = _dtblExchangeScheduleList.Rows[rowSelection.Index];
                    tempRow.ItemArray = second.ItemArray;
                    second["blscheduleKeyword"] = first["blscheduleKeyword"];
                    second["bllocationNo"] = first["bllocationNo"];
                    first["blscheduleKeyword"] = tempRow["blscheduleKeyword"];
                    first["bllocationNo"] = tempRow["bllocationNo"];
                    second["Schedule Keyword"] = first["Schedule Keyword"];
                    second["locationNo"] = first["locationNo"];
                    second["Function Name"] = first["Function Name"];
                    first["Schedule Keyword"] = tempRow["Schedule Keyword"];
                    first["locationNo"] = tempRow["locationNo"];
                    first["Function Name"] = tempRow["Function Name"];
                    blRetVal = true;
                    tempRow = null;
                }
            }
            catch (Exception exp)
            {
                LoggerIF.CErrorLog.writeError(String.Format("[MsExchangeKeywordFunctionList - MsExchangeMoveUp_Click]- {0}", exp.Message));
            }

            return blRetVal;
        }
    }
}
