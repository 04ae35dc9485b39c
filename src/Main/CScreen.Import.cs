/*
 * Reads contacts from a CSV or XML file into the contact list or the active MyList tab. It also
 * handles the per-contact server profile responses that drive a contact export. During an export,
 * each response fills the matching rows of m_contact, drops the head key from lst_TempArray and
 * requests the next profile; when the queue is empty the table goes to ResponseExportDataTable,
 * and ExportFail clears the shared export state. For an import, ImportToCSVTask queues
 * InvokeImportToCSVTask on the form's message loop, which parses the file, checks its schema and
 * contents, removes unwanted rows, fills derived columns, saves the rows and refreshes the grid.
 * ContactInfoComparison checks the rows with the CheckImportValidation overloads, and
 * ShowErrorMsgBox reports the first failing row and column.
 */
using CA.Common;
using CA.DataBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace CA.Main
{
    internal partial class CScreen : Components.CForm.CPanelForm
    {
        /// <summary>
        /// Routes one server profile response to one of three paths. A reply to the MyList request
        /// goes to MyListUserProfile. Outside an export, a pending Modify opens the contact dialog.
        /// During an export the reply fills rows and requests the next contact's profile, so the
        /// export moves forward one reply at a time.
        /// </summary>
        public void Response_CommonContactInfo(int reqId, ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile result)
        {
            try
            {
                // This check runs before the export checks, so a MyList reply is never taken as an
                // export step, even while an export is running.
                if (i_MyListId == reqId)
                {
                    MyListUserProfile(result);
                    return;
                }
                // Modify path: a non-null profile is shown in a modal contact dialog, and a null
                // profile only shows a warning.
                if (!CDataBuffer.bIsExporting && m_CommonContactFunc == CEnum.COMCONTACT_FUN.Modify)
                {
                    if (result != null)
                    {
                        // The dialog is built, filled, shown modally, disposed and released in
                        // order. m_CommonContactFunc is reset only after a successful load, so
                        // after a failed load the Modify state is still pending.
                        newContact = new CA.Contact_List.CContactList(0, CA.Contact_List.ContactListMode.CommonContact, -1);
                        newContact.ResponseSetUserProfileEventReturn(result);
                        newContact.ShowDialog(this);
                        newContact.Dispose();
                        newContact = null;
                        m_CommonContactFunc = CEnum.COMCONTACT_FUN.Null;
                    }
                    else
                    {
                        Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_UNABLELOADUSERPROFILE, Components.CDialog.CMessageBox.buttontype._OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Warning);
                    }
                }
                else if (CDataBuffer.bIsExporting && m_contact != null && CDataBuffer.iExportCounter != -1 && result != null)
                {
                    // Each reply moves the progress bar one step, but only while the dialog still
                    // exists and has not been disposed.
                    if (ProgressBarDialog != null && !ProgressBarDialog.IsDisposed)
                    {
                        ProgressBarDialog.UpdateProgressBarStep();
                    }
                    if (lst_TempArray != null && lst_TempArray.Count > 0)
                    {
                        DataRow dr1 = m_contact.Rows.Find(lst_TempArray[0]);

                        // The filter picks every buffered row that shares the reply's office phone
                        // and PBX association and is still flagged for a request. For example,
                        // phoneOffice "1001" and ascId 3 give "Phone_Office = '1001' AND
                        // PBXAssocId = 3 AND BIsReqRequired = 'True'". Phone_Office is compared as
                        // text, PBXAssocId as a number.
                        string str = string.Format("{0} = '{1}' AND {2} = {3} AND {4} = 'True'", "Phone_Office", result.phoneOffice, "PBXAssocId", result.ascId, "BIsReqRequired");
                        DataRow[] drows = m_contact.Select(str);
                        if (drows != null)
                        {
                            // When several rows share one phone number and association, all of
                            // them get the same profile values.
                            foreach (DataRow dr in drows)
                            {
                                dr["Contact_Name"] = result.contactName;
                                dr["First_Name"] = result.firstName;
                                dr["Last_Name"] = result.lastName;
                                dr["Phone_Mobile"] = result.phoneMobile;
                                dr["Phone_Home"] = result.phoneHome;
                                dr["Phone_Scrty"] = result.phoneSecretary;
                                dr["Email"] = result.emailAddress;
                                dr["Company_Name"] = result.companyName;
                                dr["Department"] = result.department;
                                dr["Section"] = result.section;
                                dr["Address"] = result.address;
                                dr["PostCode"] = result.postalCode;
                                dr["FAX"] = result.fax;
                                dr["st_URL"] = result.url1st;
                                dr["nd_URL"] = result.url2nd;
                                dr["th_URL"] = result.url3rd;
                                dr["Memo"] = result.memo;

                                // The server's voice mail number is 1-based, while the lookup
                                // index is 0-based. For example, vmNo 9 becomes index 8.
                                int vmNo = result.vmNo - 1;
                                var serverVMInfo = clsContactListOperation.m_singleton.GetNetworkServerVMInfo(result.ascId, vmNo);
                                // If there is no voice mail entry for that association and index,
                                // the row's voice mail columns keep their earlier values.
                                if (serverVMInfo != null)
                                {
                                    dr["Voice_Mail"] = string.Format("{0} : {1}", serverVMInfo.vmNumber.Trim(), serverVMInfo.vmName);
                                    // Only indexes 8 and 9, which are server numbers 9 and 10,
                                    // mark the voice mail as centralized. Any voice mail found
                                    // here is marked as not keyed in by hand.
                                    dr["IsCentralizedVM"] = (vmNo >= 8 && vmNo < 10) ? true : false;
                                    dr["IsManualKeyInVM"] = false;
                                }

                                // The image and ring paths are overwritten only when the profile
                                // says that file is in use. Otherwise the row keeps its existing
                                // value.
                                if (result.imageFileUseFlag)
                                {
                                    dr["Image_URL"] = result.imageFileName;
                                }
                                if (result.ringFileUseFlag)
                                {
                                    dr["Ring_URL"] = result.ringFileName;
                                }
                                // AcceptChanges commits the edits, so the filled rows are in the
                                // Unchanged state before the table is exported.
                                dr.AcceptChanges();
                            }
                        }

                        // The key whose profile just arrived is removed from the front of the
                        // queue. The next key, if there is one, is requested right away, so at
                        // most one request is outstanding at a time.
                        lst_TempArray.RemoveAt(0);
                        if (lst_TempArray.Count > 0)
                        {
                            // Rows.Find looks the key up by primary key. If it is not found, no
                            // request is sent and the export waits with no reply to come.
                            dr1 = m_contact.Rows.Find(lst_TempArray[0]);
                            if (dr1 != null)
                            {
                                // A negative return from the request call means the request could
                                // not be sent, so the export is stopped instead of waiting for a
                                // reply that will not arrive.
                                if (ClientEngine.Controller.CClientEngineClientIF.GetCAServerUserProfile(dr1["Phone_Office"].ToString(), (int)dr1["PBXAssocId"]) < 0)
                                {
                                    ExportFail();
                                    dr1 = null;
                                }
                            }
                        }
                        else
                        {
                            //根据导出类型 导出数据 - CSV  XML
                            ResponseExportDataTable(CDataBuffer.DocumentType);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged. During an export step the export is cancelled so the
                // progress dialog and export state are cleared.
                LoggerIF.CErrorLog.writeError("[CScreen - Response_CommonContactInfo]" + e.Message.ToString());
                // The export is cancelled only when the error came from an export reply. An error
                // in a MyList reply leaves a running export alone.
                if (CDataBuffer.bIsExporting && i_MyListId != reqId)
                {
                    ExportFail();
                }
            }
        }

        /// <summary>
        /// Stops a running export. It is called on a failed request, on an error while handling an
        /// export reply, and from elsewhere in the form.
        /// </summary>
        public void ExportFail()
        {
            // Clearing these three values turns off the export branch in
            // Response_CommonContactInfo, so late replies are ignored.
            CDataBuffer.bIsExporting = false;
            m_contact = null;
            CDataBuffer.iExportCounter = -1;

            // The dialog is closed only if it exists. UpdateProgressBarDipose runs either way, and
            // the failure message is shown after the dialog is gone.
            if (ProgressBarDialog != null)
            {
                ProgressBarDialog.Close();
            }
            UpdateProgressBarDipose();
            Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CSVEXPORTFAIL, Components.CDialog.CMessageBox.buttontype._OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Warning);
        }

        /// <summary>
        /// 字符型重置
        /// </summary>
        /// <param name="strConvert">字符型数值</param>
        /// <returns>重置后的字符型数值</returns>
        private string ConvertToUnicode(string strConvert)
        {
            // If the input is null or empty, or the conversion throws, the input is returned
            // unchanged. The error is only logged.
            string strReturn = strConvert;
            try
            {
                if (!string.IsNullOrEmpty(strConvert))
                {
                    Encoding ansiCode = Encoding.ASCII;  // encoding type: ASCII
                    Encoding unicodeCode = Encoding.Unicode; // encoding type: UNICODE
                    // The text is encoded as UTF-16 and converted to ASCII. With the default ASCII
                    // encoding, any character it cannot map becomes '?', so "Café" returns "Caf?".
                    byte[] convertString = unicodeCode.GetBytes(strConvert);  // convert to unicode
                    byte[] parseResult = Encoding.Convert(unicodeCode, ansiCode, convertString);
                    char[] charBuffer = new char[ansiCode.GetCharCount(parseResult, 0, parseResult.Length)];
                    ansiCode.GetChars(parseResult, 0, parseResult.Length, charBuffer, 0);
                    string strValue = new string(charBuffer);
                    strReturn = strValue;
                }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-ConvertToUnicode] " + e.Message.ToString());
            }
            return strReturn;
        }

        /// <summary>
        /// Tooltips are turned off before the import is queued. BeginInvoke runs
        /// InvokeImportToCSVTask later on the form's thread, and that method turns tooltips back on
        /// in its finally block.
        /// </summary>
        private void ImportToCSVTask(CEnum.DocumentType documentType)
        {
            bSetTooltip = false;
            BeginInvoke(new ShowOpenFileDialog(InvokeImportToCSVTask), documentType);
        }

        /// <summary>
        /// Runs the whole import on the UI thread: pick a file, confirm, parse, validate, filter,
        /// derive values, save, refresh. isImportMode is true for the whole run and is cleared in
        /// the finally block, even when the run fails.
        /// </summary>
        private void InvokeImportToCSVTask(CEnum.DocumentType documentType)
        {
            isImportMode = true;
            string strErrorDesc = string.Empty;
            try
            {
                DataTable dtbl = null; string strFileName = null;
                m_openFileDialog.FileName = "";
                // The default extension and the filter follow the document type, so the dialog
                // only lists .csv or .xml files.
                m_openFileDialog.DefaultExt = documentType == CEnum.DocumentType.CSV ? ".csv" : ".xml";
                m_openFileDialog.RestoreDirectory = true;
                m_openFileDialog.Filter = string.Format("{0}{1}", CConstant.GetInstance.FT_CSVFILEIMPORT, documentType == CEnum.DocumentType.CSV ? "(*.csv)|*.csv" : "(*.xml)|*.xml");
                //打开文件
                if ((m_openFileDialog.ShowDialog(this)) == DialogResult.OK)
                {
                    strFileName = m_openFileDialog.FileName;
                    // The chosen file's full path is kept as the initial directory for the next
                    // time the dialog opens.
                    m_openFileDialog.InitialDirectory = m_openFileDialog.FileName;

                    DialogResult result = DialogResult.Cancel;
                    //提示框 点击OK继续 点击Cancel返回
                    result = Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_CSVIMPORTCONFIRMATION, Components.CDialog.CMessageBox.buttontype.OKCancel, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Question);
                    if (result == DialogResult.OK)
                    {
                        // DoEvents processes pending window messages so the confirmation box
                        // finishes closing before the long parse starts.
                        Application.DoEvents();
                        switch (documentType)
                        {
                            case CEnum.DocumentType.CSV:
                                // 解析CSV文件
                                Components.CSVParser.CSVReader m_Reader = new Components.CSVParser.CSVReader();
                                dtbl = m_Reader.ReadParser(strFileName);
                                break;

                            case CEnum.DocumentType.XML:
                                // 解析XML文件
                                dtbl = Components.XMLParser.XMLReader.Import(strFileName);
                                break;
                        }
                        // 重命名列 - 当前数据表
                        dtbl = CSVColRename(dtbl, true);

                        //列头和之前导出进行比较  
                        if (dtbl != null && CompareTableSchema(dtbl) && ContactInfoComparison(dtbl, out strErrorDesc))
                        {
                            // The schema check runs before the content check, so if the schema is
                            // wrong strErrorDesc stays empty and the failure box shows only the
                            // general message. Excel Row Index is used only to report row numbers
                            // during validation, so it is removed before the rows are filtered and
                            // saved.
                            dtbl.Columns.Remove("Excel Row Index");
                            //过滤不合法的Group Contact
                            string strFilter = "Contact_Name = ''";
                            // Rows with an empty Contact_Name are always dropped. In MyList, rows
                            // from another server are also dropped unless Contact_Type is 0. For
                            // example, with own server "S1", a row with ServerID "S2" and type "1"
                            // is removed, and the same row with type "0" is kept. In the public
                            // list, other servers' rows are dropped only in server mode.
                            if (bIsMyListTab)
                            {
                                strFilter = string.Format("{0} OR (ServerID <> '' AND ServerID <> '{1}' AND Contact_Type <> '0')", strFilter, CDataBuffer.OwnServerId);
                            }
                            else
                            {
                                strFilter = CDataBuffer.boIsServerMode ? (string.Format("{0} OR (ServerID <> '' AND ServerID <> '{1}')", strFilter, CDataBuffer.OwnServerId)) : strFilter;
                            }
                            // Select returns a separate array of rows, so removing each of them
                            // from the table inside the loop does not disturb the loop.
                            DataRow[] dr = dtbl.Select(strFilter);
                            if (dr.Length > 0)
                            {
                                foreach (DataRow vDr in dr)
                                {
                                    dtbl.Rows.Remove(vDr);
                                }
                                dr = null;
                            }

                            for (int i = 0; i < dtbl.Rows.Count; i++)
                            {
                                string strPhoneNumber = dtbl.Rows[i]["Phone_Office"].ToString();
                                // Only Contact_Type 0 rows get voice mail values set here. Other
                                // types already had to have an empty Voice_Mail to pass
                                // validation.
                                if ("0" == dtbl.Rows[i]["Contact_Type"].ToString())
                                {
                                    string strVRoomVM = dtbl.Rows[i]["Voice_Mail"].ToString();
                                    //导入 CSV 数据时, 如果 Contact Type = Normal Contact且Voice Mail不为空，则保存Voice Mail内容到Manual Keyin VM 保证Voice Mail列是Grid View Voice Mail的显示
                                    if (!string.IsNullOrEmpty(strVRoomVM))
                                    {
                                        // When the file gives a voice mail number, it is marked as
                                        // keyed in by hand. It counts as centralized when it
                                        // starts with the feature number that GetFeatureNum(4)
                                        // returns.
                                        dtbl.Rows[i]["IsManualKeyInVM"] = true;
                                        dtbl.Rows[i]["Voice_Mail"] = strVRoomVM;
                                        dtbl.Rows[i]["IsCentralizedVM"] = clsContactListOperation.m_singleton.IsLeadingFeatureNo(strVRoomVM, GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(4));
                                    }
                                    else
                                    {
                                        // When the file gives no voice mail number, the default
                                        // comes from the options. The hand-entry flag copies
                                        // bIsOwnVM, and the centralized flag is true only when a
                                        // selected option exists and is of the centralized type.
                                        string strVoiceMail = clsContactListOperation.m_singleton.GetVMFromOption();
                                        dtbl.Rows[i]["Voice_Mail"] = strVoiceMail;
                                        dtbl.Rows[i]["IsManualKeyInVM"] = GlobalData.CData.bIsOwnVM;

                                        #region 根据Option设置是否为Centralized VM
                                        var vmOptionController = new CA.Common.VoiceMailController();
                                        var voiceMailGroup = new CA.Common.VoiceMailGroup();
                                        if (vmOptionController.TryGetSelectedVmOption(out voiceMailGroup) && voiceMailGroup.Type == Common.VoiceMailController.VoiceMailType.CentralizeVM)
                                        {
                                            dtbl.Rows[i]["IsCentralizedVM"] = true;
                                        }
                                        else
                                        {
                                            dtbl.Rows[i]["IsCentralizedVM"] = false;
                                        }
                                        #endregion
                                    }
                                }

                                //1,if in Public tab, judge the ServerID of contact row is not existed or is own server;
                                //2,If in MyList,don't judge any Server ID
                                if ((!bIsMyListTab && (string.IsNullOrEmpty(dtbl.Rows[i]["ServerID"].ToString()) || dtbl.Rows[i]["ServerID"].ToString() == CDataBuffer.OwnServerId)) || !CDataBuffer.boIsServerMode)
                                {
                                    // Ext_Flag from the file is replaced here. It becomes 1 when
                                    // the office number is not a key in
                                    // ExtensionGroupMemberDictionary, and 0 when it is. Outside
                                    // server mode this applies to every row. In server mode it
                                    // applies only to public-list rows with an empty or own
                                    // ServerID, and other rows keep the value they had in the
                                    // file.
                                    if (!GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strPhoneNumber))
                                    {
                                        dtbl.Rows[i]["Ext_Flag"] = 1;
                                    }
                                    else
                                    {
                                        dtbl.Rows[i]["Ext_Flag"] = 0;
                                    }
                                }
                                string strContactGroup = dtbl.Rows[i]["Contact_Group"].ToString();
                                // The group name from the file is passed through
                                // GetContactGroupName for the current mode, MyList or Public,
                                // before the rows are saved.
                                dtbl.Rows[i]["Contact_Group"] = GetContactGroupName(strContactGroup, bIsMyListTab ? CA.Contact.Mode.MYLIST : CA.Contact.Mode.PUBLIC);
                            }

                            bool bImportSuccessful = false;
                            DataTable dtbDeleted = null;
                            if (bIsMyListTab)
                            {
                                // A MyList import keeps only the first MYLISTCONTACTLIMIT rows in
                                // file order. For example, with a limit of 100 and 150 rows, rows
                                // 0 to 99 are copied into a clone that has the same schema, and
                                // the rest are dropped.
                                if (dtbl.Rows.Count > GlobalData.CData.MYLISTCONTACTLIMIT)
                                {
                                    dtbDeleted = dtbl.Clone();
                                    for (int i = 0; i < GlobalData.CData.MYLISTCONTACTLIMIT; i++)
                                    {
                                        dtbDeleted.ImportRow(dtbl.Rows[i]);
                                    }
                                    dtbl = dtbDeleted;
                                }
                                // MyList rows go to the active MyList tab through
                                // AddContactToMyList. Public rows are written through
                                // CWrapManager.ContactList. Both return whether the save
                                // succeeded.
                                bImportSuccessful = AddContactToMyList(tab_MyList.ActiveTab.Index, dtbl);
                                if (dtbDeleted != null)
                                {
                                    dtbDeleted = null;
                                }
                            }
                            else
                            {
                                bImportSuccessful = CA.DataBase.CWrapManager.ContactList(dtbl);
                            }

                            dtbl = null;
                            // After a successful save, the master table for the current tab is
                            // rebuilt, then the group combo box, the groups and the supervisor
                            // count. The first grid row is then selected.
                            if (bImportSuccessful)
                            {
                                bIsUpdateRowState = false;
                                if (bIsMyListTab)
                                {
                                    CleanMasterTableImportFromMyList();
                                }
                                else
                                {
                                    CleanMasterTableImportFromPersonalSpeedDial(false);
                                }
                                InitContactListComboBox();
                                RestoreContactListGroup();
                                SupervisorCount();
                                if (dgvContactList.Rows.Count > 0)
                                {
                                    dgvContactList.ClearSelection();
                                    dgvContactList.Rows[0].Selected = true;
                                }

                                // If a search is active, the filtered view and search results are
                                // rebuilt, so newly imported rows that match the search appear.
                                string strText = SearchText;
                                if (!string.IsNullOrEmpty(strText))
                                {
                                    UpdateFilteredContactListView();
                                    tbSearchBox_UpdateSearchGridViewMainMenu(null, null);
                                }
                            }
                            else
                            {
                                // A failed save after validation passed leaves strErrorDesc empty,
                                // so only the general failure message is shown.
                                ShowErrorMsgBox(documentType, strErrorDesc);
                            }
                        }
                        else
                        {
                            ShowErrorMsgBox(documentType, strErrorDesc);
                        }
                    }//if 提示框点击OK继续 导入数据表
                }
            }
            catch (IOException ioe)
            {
                // An I/O failure while reading the file shows a separate warning instead of the
                // import-failure text.
                LoggerIF.CErrorLog.writeError("[CScreen-ImportToCSVTask] " + ioe.Message.ToString());
                Components.CDialog.CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_PBXCPYCANTPROCEED, Components.CDialog.CMessageBox.buttontype._OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Warning);
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CScreen-ImportToCSVTask] " + e.Message.ToString());
                ShowErrorMsgBox(documentType, strErrorDesc);
            }
            finally
            {
                bSetTooltip = true;
                isImportMode = false;
            }
        }
        /// <summary>
        /// When there is detail text, a header naming CSV or XML is put in front of it, and the
        /// result is shown below the format's import-failure message. Without detail text, only the
        /// failure message is shown.
        /// </summary>
        private void ShowErrorMsgBox(CEnum.DocumentType documentType, string strErrorDesc)
        {
            if (!strErrorDesc.Equals(string.Empty))
            {
                strErrorDesc = string.Format("\n{0} content validation checking:\n{1}", (documentType == CEnum.DocumentType.CSV ? "CSV" : "XML"), strErrorDesc);
            }
            Components.CDialog.CMessageBox.GetInstances().showMsg(string.Format("{0}\n{1}", (documentType == CEnum.DocumentType.CSV ? CConstant.GetInstance.MBX_CSVIMPORTFAIL : CConstant.GetInstance.MBX_XMLIMPORTFAIL), strErrorDesc), Components.CDialog.CMessageBox.buttontype._OK, CConstant.GetInstance.TN_CONTACT, Components.CDialog.CMessageBox.iconType.Warning);
        }
        /// <summary>
        /// Only builds the message for a failure the caller has already found. bMaxLength chooses
        /// the text between too long and invalid input. The column is reported as ordinal plus one,
        /// so ordinal 0 is shown as column 1.
        /// </summary>
        private void CheckImportValidation(int iColumn, int iRow, bool bMaxLength, out string strError)
        {
            strError = string.Empty;
            if (bMaxLength)
            {
                strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_MAXLENGTHREACHED);
            }
            else
            {
                strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_INPUTVALIDATIONERROR);
            }
        }
        /// <summary>
        /// Returns true for null or empty input. Otherwise the pattern is matched against the
        /// input, where any match means an invalid character. The length check runs only if the
        /// pattern finds nothing. For example, with "[^01]" and a maximum of 1, "1" passes, "4" is
        /// invalid and "10" is too long.
        /// </summary>
        private bool CheckImportValidation(string input, int iColumn, string pattern, int iRow, int maxLength, out string strError)
        {
            bool bTemp = true;
            strError = string.Empty;
            if (!string.IsNullOrEmpty(input))
            {
                if (!string.IsNullOrEmpty(pattern) && Regex.IsMatch(input, pattern))
                {
                    strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_INPUTVALIDATIONERROR);
                    bTemp = false;
                }
                else if (input.Length > maxLength)
                {
                    strError += string.Format("- {0} {1}, {2} {3}: {4}\n", CConstant.GetInstance.CL_ROW, iRow, CConstant.GetInstance.CL_COLUMN, iColumn + 1, CConstant.GetInstance.MBX_MAXLENGTHREACHED);
                    bTemp = false;
                }
            }
            return bTemp;
        }


        /// <summary>
        /// Checks the rows in order and stops at the first failure. strError describes only that
        /// failure, because each check sets the out string again instead of adding to it. Returns
        /// true only when every row passes every check.
        /// </summary>
        private bool ContactInfoComparison(DataTable dtblTemp, out string strError)
        {
            strError = string.Empty;
            #region 数据表的内容校验
            for (int i = 0; i < dtblTemp.Rows.Count; i++)
            {
                int iExcelRowIndex = 0;
                // The reported row comes from Excel Row Index when it can be parsed. Otherwise it
                // is the table index plus two, so the first data row is shown as row 2.
                if (!int.TryParse(dtblTemp.Rows[i]["Excel Row Index"].ToString(), out iExcelRowIndex))
                {
                    iExcelRowIndex = i + 2;
                }
                // Ext_Flag must be present and must be one character from the set "0" and "1".
                string strExtFlag = dtblTemp.Rows[i]["Ext_Flag"].ToString();
                if (string.IsNullOrEmpty(strExtFlag))
                {
                    CheckImportValidation(dtblTemp.Columns["Ext_Flag"].Ordinal, iExcelRowIndex, false, out strError);
                    return false;
                }
                else if (!CheckImportValidation(strExtFlag, dtblTemp.Columns["Ext_Flag"].Ordinal, "[^01]", iExcelRowIndex, 1, out strError))
                {
                    return false;
                }

                string colValue = dtblTemp.Rows[i]["Contact_Name"].ToString();
                // Contact_Name may hold at most 32 characters, counted as UTF-16 code units.
                if (colValue.Length > 32)
                {
                    CheckImportValidation(dtblTemp.Columns["Contact_Name"].Ordinal, iExcelRowIndex, true, out strError);
                    return false;
                }
                // 过滤表情符号和特殊字符
                #region 输入框特殊字符过滤
                for (int iCharacter = 0; iCharacter < colValue.Length; iCharacter++)
                {
                    char strChar = colValue[iCharacter];
                    // Any code unit at or above U+2E80 is rejected. This also catches characters
                    // outside the Basic Multilingual Plane, because their UTF-16 surrogate halves
                    // lie in that range.
                    if (strChar >= 0x2E80)
                    {
                        CheckImportValidation(dtblTemp.Columns["Contact_Name"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                }
                #endregion
                #endregion

                //注意 D/S 字段2 字符 这里Type 限制0，1，2
                colValue = dtblTemp.Rows[i]["Contact_Type"].ToString();
                // Contact_Type is required and must be one character from 0, 1 or 2. From here on
                // colValue holds this type for the checks that depend on type.
                if (string.IsNullOrEmpty(colValue))
                {
                    CheckImportValidation(dtblTemp.Columns["Contact_Type"].Ordinal, iExcelRowIndex, false, out strError);
                    return false;
                }
                else if (!CheckImportValidation(colValue, dtblTemp.Columns["Contact_Type"].Ordinal, "[^012]", iExcelRowIndex, 1, out strError))
                {
                    return false;
                }

                #region 内容过滤
                // The office, mobile, home, secretary and fax numbers may only hold digits, '#',
                // '*', 'P' and '-', up to 64 characters. For example, "12-34P#" passes and "12 34"
                // fails because of the space.
                string strPhoneOffice = dtblTemp.Rows[i]["Phone_Office"].ToString();
                if (!CheckImportValidation(strPhoneOffice, dtblTemp.Columns["Phone_Office"].Ordinal, "[^0-9#*P-]", iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strPhoneMobile = dtblTemp.Rows[i]["Phone_Mobile"].ToString();
                if (!CheckImportValidation(strPhoneMobile, dtblTemp.Columns["Phone_Mobile"].Ordinal, "[^0-9#*P-]", iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strPhoneHome = dtblTemp.Rows[i]["Phone_Home"].ToString();
                if (!CheckImportValidation(strPhoneHome, dtblTemp.Columns["Phone_Home"].Ordinal, "[^0-9#*P-]", iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strPhoneScrty = dtblTemp.Rows[i]["Phone_Scrty"].ToString();
                if (!CheckImportValidation(strPhoneScrty, dtblTemp.Columns["Phone_Scrty"].Ordinal, "[^0-9#*P-]", iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strFAX = dtblTemp.Rows[i]["FAX"].ToString();
                if (!CheckImportValidation(strFAX, dtblTemp.Columns["FAX"].Ordinal, "[^0-9#*P-]", iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strPostCode = dtblTemp.Rows[i]["PostCode"].ToString();
                // PostCode has no character check, only a limit of 16 characters.
                if (!CheckImportValidation(strPostCode, dtblTemp.Columns["PostCode"].Ordinal, null, iExcelRowIndex, 16, out strError))
                {
                    return false;
                }
                string strDoorNo = dtblTemp.Rows[i]["Door_No"].ToString();
                // Door_No and Sensor_No must be at most two digits. "12" passes, "1a" is invalid
                // and "123" is too long.
                if (!CheckImportValidation(strDoorNo, dtblTemp.Columns["Door_No"].Ordinal, "\\D", iExcelRowIndex, 2, out strError))
                {
                    return false;
                }
                string strSensorNo = dtblTemp.Rows[i]["Sensor_No"].ToString();
                if (!CheckImportValidation(strSensorNo, dtblTemp.Columns["Sensor_No"].Ordinal, "\\D", iExcelRowIndex, 2, out strError))
                {
                    return false;
                }
                string strVMNo = dtblTemp.Rows[i]["Voice_Mail"].ToString();
                string strEmail = dtblTemp.Rows[i]["Email"].ToString();
                string strEmailSMS = dtblTemp.Rows[i]["Email_To_SMS"].ToString();


                //判断Ext_Flag = 0/4
                if (strExtFlag == "0" || strExtFlag == "4")
                {
                    // A row with Ext_Flag 0 must be type 0, must have no door or sensor number,
                    // and must have an office number.
                    if (colValue != "0")
                    {
                        CheckImportValidation(dtblTemp.Columns["Contact_Type"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strDoorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Door_No"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strSensorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Sensor_No"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (string.IsNullOrEmpty(strPhoneOffice))
                    {
                        CheckImportValidation(dtblTemp.Columns["Phone_Office"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                }
                //判断Type = 1/2
                else if (colValue == "1" || colValue == "2")
                {
                    // A type 1 or 2 row can only get here with Ext_Flag 1. It may not carry the
                    // other type's number, any phone number, either email, or a voice mail number.
                    if (colValue == "1" && !string.IsNullOrEmpty(strSensorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Sensor_No"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (colValue == "2" && !string.IsNullOrEmpty(strDoorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Door_No"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strPhoneOffice))
                    {
                        CheckImportValidation(dtblTemp.Columns["Phone_Office"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strPhoneHome))
                    {
                        CheckImportValidation(dtblTemp.Columns["Phone_Home"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strPhoneMobile))
                    {
                        CheckImportValidation(dtblTemp.Columns["Phone_Mobile"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strPhoneScrty))
                    {
                        CheckImportValidation(dtblTemp.Columns["Phone_Scrty"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strEmail))
                    {
                        CheckImportValidation(dtblTemp.Columns["Email"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strEmailSMS))
                    {
                        CheckImportValidation(dtblTemp.Columns["Email_To_SMS"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strVMNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Voice_Mail"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                }
                else
                {
                    // Every other row, such as Ext_Flag 1 with type 0, may not have a door or
                    // sensor number.
                    if (!string.IsNullOrEmpty(strDoorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Door_No"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                    if (!string.IsNullOrEmpty(strSensorNo))
                    {
                        CheckImportValidation(dtblTemp.Columns["Sensor_No"].Ordinal, iExcelRowIndex, false, out strError);
                        return false;
                    }
                }

                // For every row, the voice mail number uses the same character set as the phone
                // numbers. The other columns have length limits only: 256 for email, ring, image,
                // URL and memo fields, 128 for address and group, 64 for section, company and
                // department, and 20 for first and last name.
                if (!CheckImportValidation(strVMNo, dtblTemp.Columns["Voice_Mail"].Ordinal, "[^0-9#*P-]", iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                if (!CheckImportValidation(strEmail, dtblTemp.Columns["Email"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                if (!CheckImportValidation(strEmailSMS, dtblTemp.Columns["Email_To_SMS"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                string strRing = dtblTemp.Rows[i]["Ring_URL"].ToString();
                if (!CheckImportValidation(strRing, dtblTemp.Columns["Ring_URL"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                string strImage = dtblTemp.Rows[i]["Image_URL"].ToString();
                if (!CheckImportValidation(strImage, dtblTemp.Columns["Image_URL"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                string strSection = dtblTemp.Rows[i]["Section"].ToString();
                if (!CheckImportValidation(strSection, dtblTemp.Columns["Section"].Ordinal, null, iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strAddress = dtblTemp.Rows[i]["Address"].ToString();
                if (!CheckImportValidation(strAddress, dtblTemp.Columns["Address"].Ordinal, null, iExcelRowIndex, 128, out strError))
                {
                    return false;
                }
                string st_URL = dtblTemp.Rows[i]["st_URL"].ToString();
                if (!CheckImportValidation(st_URL, dtblTemp.Columns["st_URL"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                string nd_URL = dtblTemp.Rows[i]["nd_URL"].ToString();
                if (!CheckImportValidation(nd_URL, dtblTemp.Columns["nd_URL"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                string RD_URL = dtblTemp.Rows[i]["th_URL"].ToString();
                if (!CheckImportValidation(RD_URL, dtblTemp.Columns["th_URL"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
                string strLastName = dtblTemp.Rows[i]["Last_Name"].ToString();
                if (!CheckImportValidation(strLastName, dtblTemp.Columns["Last_Name"].Ordinal, null, iExcelRowIndex, 20, out strError))
                {
                    return false;
                }
                string strFirstName = dtblTemp.Rows[i]["First_Name"].ToString();
                if (!CheckImportValidation(strFirstName, dtblTemp.Columns["First_Name"].Ordinal, null, iExcelRowIndex, 20, out strError))
                {
                    return false;
                }
                string strCompanyName = dtblTemp.Rows[i]["Company_Name"].ToString();
                if (!CheckImportValidation(strCompanyName, dtblTemp.Columns["Company_Name"].Ordinal, null, iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strDepartment = dtblTemp.Rows[i]["Department"].ToString();
                if (!CheckImportValidation(strDepartment, dtblTemp.Columns["Department"].Ordinal, null, iExcelRowIndex, 64, out strError))
                {
                    return false;
                }
                string strContactGroup = dtblTemp.Rows[i]["Contact_Group"].ToString();
                if (!CheckImportValidation(strContactGroup, dtblTemp.Columns["Contact_Group"].Ordinal, null, iExcelRowIndex, 128, out strError))
                {
                    return false;
                }
                string strMemo = dtblTemp.Rows[i]["Memo"].ToString();
                if (!CheckImportValidation(strMemo, dtblTemp.Columns["Memo"].Ordinal, null, iExcelRowIndex, 256, out strError))
                {
                    return false;
                }
            }
            #endregion
            return true;
        }

        // コンタクトにEXT_FLAG=1 が含まれているか
        private bool IsContainExtensionContact(DataTable m_Temp)
        {
            // Returns true when any row has Ext_Flag exactly "1", and stops at the first such row.
            // A null table, an empty table, or rows whose Ext_Flag is DBNull give false.
            bool bIsContain = false;

            if (m_Temp != null)
            {
                for (int i = 0; i < m_Temp.Rows.Count; i++)
                {
                    if (m_Temp.Rows[i]["Ext_Flag"] != DBNull.Value && (m_Temp.Rows[i]["Ext_Flag"]).ToString().Equals("1"))
                    {
                        bIsContain = true;
                        break;
                    }
                }
            }

            return bIsContain;
        }
    }
}
