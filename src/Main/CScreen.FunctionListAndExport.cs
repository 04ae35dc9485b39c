/*
 * Fills and refreshes parts of the main screen: speed-dial rows and group filtering in the contact
 * grid, the function-list drop-down menu, the user's own absent-message icon, contact
 * absent-message icons, and export of the shown contacts to CSV or XML. For the own icon,
 * UpdateActiveAbsentMsgIcon resolves an image from CDataBuffer.dtblFunctionList and the
 * AbsentMessageIcon singleton. It then hands the image to UpdateOwnAbsentMessgeIcon on the UI
 * thread and raises OwnPresenceStatusChanged. For export, ExportToCSVTask posts
 * InvokeExportToCSVTask to the UI thread, which picks a file and gathers rows with
 * ExportDataTable. It then writes at once through ResponseExportDataTable, or shows a progress
 * dialog when ExportDataTable has counted server profile requests in CDataBuffer.iExportCounter.
 * Work is shared through CDataBuffer statics and the m_contact, m_saveFileDialog and
 * ProgressBarDialog fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Components;
using Components.CDialog;
using Components.CContactList;
using Components.CForm;
using Components.CCustomItems;
using Components.CCustomTabControl;
using Components.CSVParser;
using Components.XMLParser;
using Components.CImageComboBox;

using LoggerIF;

using CA.Chat;
using CA.DataAccess;
using CA.DataBase;
using CA.Functionlist;
using CA.Properties;
using CA.Contact_List;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region Event
        /// <summary>
        /// Static event raised by UpdateActiveAbsentMsgIcon with the absent message text and its
        /// resolved icon; handlers are combined into and removed from gm.
        /// </summary>
        internal static event EventHandler<Components.CCustomItems.EventArgs<string, System.Drawing.Image>> OwnPresenceStatusChanged
        {
            // Synchronized on a static accessor locks on the type, so adding and removing handlers
            // from different threads cannot interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                gm += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                gm -= value;
            }
        }
        #endregion
        #region Methods
        #region Common Methods

        #region Contact List Functions

        #region Add group to contact list combobox

        /// <summary>
        /// Writes the tenant speed-dial entries into the contact grid from iRowIndex onward and
        /// returns the next free row index; with the ICD display box checked, nothing changes and
        /// iRowIndex comes back unchanged.
        /// </summary>
        private int SetupAllTenantSpeedDial(int iRowIndex, List<CDataStructGetListMember.SystemSpeedDial> dbSpeedDial)
        {
            int i = iRowIndex;
            int s = 0;
            try
            {
                if (!chkbox_ICDDisplay.Checked)
                {
                    // A null or empty list adds no rows; s stays 0, so the trailing removal loop
                    // does nothing.
                    if (dbSpeedDial != null &&
                        dbSpeedDial.Count > 0)
                    {
                        // Rows for every entry are appended in one call; entries with an empty
                        // name are counted in s and their spare rows are trimmed from the end
                        // afterwards.
                        dgvContactList.Rows.Add(dbSpeedDial.Count);
                        foreach (var sysSD in dbSpeedDial)
                        {
                            // Example: 5 entries, 2 with empty names, iRowIndex 10 on a 10-row
                            // grid: rows 10 to 14 are added, 10 to 12 are filled, the last 2 rows
                            // are removed, and 13 is returned.
                            if (!sysSD.speedDialName.Equals(string.Empty))
                            {
                                // The serial number is zero-padded to three digits, so 7 becomes
                                // "007".
                                dgvContactList.Rows[i].Cells["contactID"].Value = string.Format("{0:000}", sysSD.serialNumber);
                                dgvContactList.Rows[i].Cells["PhoneOffice"].Value = sysSD.registeredDigits;
                                // Speed-dial rows get a closed line and no extension status,
                                // because they are not live extensions.
                                dgvContactList.Rows[i].Cells["ExtStatus"].Value = CDataStrucMain.LineStatus.LINE_CLOSE;
                                dgvContactList.Rows[i].Cells["CAStatus"].Value = CDataStrucMain.ExtensionStatus.STS_NONE;
                                dgvContactList.Rows[i].Cells["ExtFlag"].Value = 1;
                                dgvContactList.Rows[i].Cells["FwdDND"].Value = "";
                                dgvContactList.Rows[i].Cells["ContactGroup"].Value = CEnum.CAContactType.SpeedDial.ToString();
                                dgvContactList.Rows[i].Cells["ContactType"].Value = CEnum.CAContactType.SpeedDial;
                                dgvContactList.Rows[i].Cells["DisplayName"].Value = sysSD.speedDialName;
                                i++;
                                continue;
                            }
                            s++;
                        }
                    }
                    // Removes one unused appended row for each skipped entry, always taking the
                    // last row, which is one of the unfilled ones.
                    for (int _i = 0; _i < s; _i++)
                    {
                        dgvContactList.Rows.RemoveAt(dgvContactList.Rows.Count - 1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CSreen-SetupAllTenantSpeedDial]" + ex.Message);
            }
            // Returned even after a logged exception, so the caller continues from whatever row
            // had been reached.
            return i;
        }

        /// <summary>
        /// Rebuilds the contact list while group entry 0 or 1 is selected, then reselects the row
        /// at the same position as before.
        /// </summary>
        public void UpdateSpeedDialContactList()
        {
            try
            {
                if (cb_ContactListGroup.SelectedIndex == 1 || cb_ContactListGroup.SelectedIndex == 0)
                {
                    // Defaults to row 0 when the grid is empty or nothing is selected.
                    int iRecHighlight = 0;
                    if (dgvContactList.Rows.Count != 0 && dgvContactList.SelectedRows.Count > 0)
                    {
                        iRecHighlight = dgvContactList.SelectedRows[0].Index;
                    }
                    // Tag is cleared before the group timer handler is called directly, rather
                    // than waiting for the timer to fire.
                    cb_ContactListGroup.Tag = null;
                    ContactGroupTimer_tick(null, new EventArgs());
                    sortContactList();
                    // The selection is restored by row position, not by contact, so after sorting
                    // a different contact may sit at that index.
                    dgvContactList.Rows[iRecHighlight].Selected = true;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-UpdateSpeedDialContactList]" + ex.Message);
            }
        }
        #endregion

        #region Check contact group change

        /// <summary>
        /// Tells whether a contact in group intGroupList, of contact type iContactGroup, belongs to
        /// the group now selected in the combobox; pbxAssocId is not read here.
        /// </summary>
        private bool ContactGroupChecking(int intGroupList, CEnum.CAContactType iContactGroup, int pbxAssocId)
        {
            bool isDataFound = false;
            try
            {
                // Entry 0 of the combobox shows every contact, so any contact matches.
                if (cb_ContactListGroup.SelectedIndex.Equals(0))
                {
                    isDataFound = true;
                }
                else if (!string.IsNullOrEmpty(CDataBuffer.strCAContactListGroup))
                {
                    if ((int)iContactGroup == (int)CEnum.CAContactType.PersonalGroup)
                    {//custom group
                        // Find needs a primary key on dtblContactGroupList; the group must exist
                        // and also be the selected ID held in iSelectedID.
                        DataRow drContactGroupList = CDataBuffer.dtblContactGroupList.Rows.Find(intGroupList);
                        if (drContactGroupList != null &&
                            intGroupList == this.iSelectedID)
                        {
                            isDataFound = true;
                        }
                    }
                    else if (iContactGroup == CEnum.CAContactType.Common)
                    {
                        // Common groups match by department: its location must equal the contact's
                        // group number and its name must equal the selected group name.
                        foreach (CDataStrucServerInfor.ServerDepartment serverDepartment in CDataBuffer.lstServerDepartment)
                        {
                            if (serverDepartment.iLocation == intGroupList &&
                                serverDepartment.departmentName.Equals(CDataBuffer.strCAContactListGroup))
                            {
                                isDataFound = true;
                                break;
                            }
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CScreen - ContactGroupChecking]" + ex.Message.ToString());
            }
            // Contact types other than PersonalGroup and Common, and any logged exception, give
            // false.
            return isDataFound;
        }

        #endregion

        #endregion

        #region Function List Functions

        /// <summary>
        /// Update all the function list and the options
        /// item(include option, modify and new setting item)
        /// </summary>
        public void updateFunctionList()
        {
            // Counts the rows with a sequence of 20 or less: every row with a higher sequence
            // lowers intEachLoopCount by one.
            int intLoopCount = CDataBuffer.dtblFunctionList.Rows.Count;
            int intEachLoopCount = intLoopCount;
            // Stays true unless the only function-list row has sequence 21; with more than one row
            // each reassignment sets it back to true.
            bool boIsNoAddSeperator = true;
            try
            {
                // The menu is rebuilt from scratch: the twenty fixed slots, then an optional
                // separator, then the option, modify and new-setting items.
                dmFunctionList.DropDownItems.Clear();
                dmFunctionList.DropDownItems.Add(func01ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func02ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func03ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func04ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func05ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func06ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func07ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func08ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func09ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func10ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func11ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func12ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func13ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func14ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func15ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func16ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func17ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func18ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func19ToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(func20ToolStripMenuItem);

                for (int i = 0; i < intLoopCount; i++)
                {
                    int intSequenceNo = (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"];
                    // Sequence numbers 1 to 20 map to slots 0 to 19; higher sequences get no menu
                    // slot.
                    if (intSequenceNo < 21)
                    {
                        int intIndex = (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"] - 1;
                        String strText = CDataBuffer.dtblFunctionList.Rows[i]["FN_Name"].ToString();
                        // A single ampersand in menu text is taken as a mnemonic marker, so each
                        // one is doubled to show a literal "&".
                        dmFunctionList.DropDownItems[intIndex].Text = strText.Replace("&", "&&");
                        // Tag keeps the row ID so a selected menu item can be matched back to its
                        // function-list row.
                        dmFunctionList.DropDownItems[intIndex].Tag = CDataBuffer.dtblFunctionList.Rows[i]["ID"].ToString();
                        dmFunctionList.DropDownItems[intIndex].Visible = true;

                        int sequenceNo = (int)CDataBuffer.dtblFunctionList.Rows[i]["Sequence"];
                        dmFunctionList.DropDownItems[intIndex].Image = AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId(sequenceNo);
                    }
                    else
                    {
                        if (intEachLoopCount > 0)
                            intEachLoopCount--;
                        boIsNoAddSeperator = intSequenceNo == 21 && intLoopCount == 1 ? false : true;
                    }
                }
                // Keeps only the first intEachLoopCount slots. Example: rows with sequences 1 to 5
                // plus one with 21 give intEachLoopCount 5, so slots 19 down to 5 are removed.
                for (int i = 19; i >= intEachLoopCount; i--)
                {
                    dmFunctionList.DropDownItems.RemoveAt(i);
                }
                // With no rows at all, no separator goes before the option items.
                if (intLoopCount != 0)
                {
                    if (boIsNoAddSeperator)
                        dmFunctionList.DropDownItems.Add(toolStripSeparator5);
                }
                dmFunctionList.DropDownItems.Add(optionToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(modifyToolStripMenuItem);
                dmFunctionList.DropDownItems.Add(newSettingToolStripMenuItem);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen-updateFunctionList]" + ex.Message.ToString());
            }

        }
        /// <summary>
        /// Asks the preset manager window to refresh its list only while it exists and is not
        /// disposed.
        /// </summary>
        public void UpdateFunctionPresetManager()
        {
            if ((functionPresetManager != null) && (!functionPresetManager.IsDisposed))
                functionPresetManager.UpdateFunctionList();
        }

        /// <summary>
        /// Update the Absent message Icon in self presence here
        /// </summary>
        public void UpdateActiveAbsentMsgIcon(String strAbsentMsg)
        {
            Image icon = null;
            String strAbsentMsgLocal = null;
            // strAbsentMsgLocal stays null when no message is passed, which later tells
            // UpdateOwnAbsentMessgeIcon not to overwrite the menu text.
            if (strAbsentMsg != null)
            {
                strAbsentMsgLocal = strAbsentMsg;
            }
            else
            {
                strAbsentMsg = this.dmFunctionList.Text;
            }
            // A 16-character message ending in "*" gets the transparent image and skips every
            // table lookup.
            if (strAbsentMsg.Length == 16 && strAbsentMsg.EndsWith("*"))
            {
                icon = Resources.transparent;
            }
            else
            {
                DataTable dtableFunctionList = CDataBuffer.dtblFunctionList;
                bool isAbsentMsgFalse = false;
                string filter = "Active= True";
                DataRow[] foundRows;
                // Takes the first row flagged Active; the text it would show depends on its
                // AM_Mode, and only an exact match with the given message uses that row's icon.
                foundRows = dtableFunctionList.Select(filter);
                if (foundRows != null && foundRows.Length > 0)
                {
                    DataRow drowData = foundRows[0];
                    String strText = drowData["AM_Message"].ToString();
                    switch ((int)drowData["AM_Mode"])
                    {
                        case (int)CEnum.FL_ModeEnum.Default:
                            strText = drowData["FN_Name"].ToString();
                            break;
                        case (int)CEnum.FL_ModeEnum.CustomMessage:
                            strText = drowData["AM_Message"].ToString();
                            break;
                        case (int)CEnum.FL_ModeEnum.DateTime:
                            // In date-time mode the compared text comes from the menu's Tag, not
                            // from the table.
                            strText = this.dmFunctionList.Tag.ToString();
                            break;
                        case (int)CEnum.FL_ModeEnum.AvailabilityStatus:
                            strText = CConstant.GetInstance.FL_AVAILABLE;
                            break;
                        default:
                            strText = drowData["AM_Message"].ToString();
                            break;
                    }
                    // The percentage filter is applied only to the table side; the incoming
                    // message is compared as given.
                    strText = AbsentMessageIcon.GetInstance.FilterPercentage(strText);
                    if (strAbsentMsg.Equals(strText))
                    {
                        int sequenceNo = (int)drowData["Sequence"];
                        Image icon1 = AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId(sequenceNo);
                        if (icon1 != null)
                        {
                            icon = icon1;
                            int iconNo = AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(sequenceNo);
                            AbsentMessageIcon.currIcon = iconNo;
                            icon1 = null;
                        }
                        else
                        {
                            // When the matched row has no icon, slot 20 of the icon set is used,
                            // or the transparent image if that slot has no image.
                            AbsentMessageIcon.currIcon = 20;
                            AbsentMsgIconData absentMsgIconData = AbsentMessageIcon.GetInstance.GetAbsentMsgIcon(AbsentMessageIcon.currIcon);
                            if (absentMsgIconData != null && absentMsgIconData.Image != null)
                            {
                                icon = absentMsgIconData.Image;
                            }
                            else
                            {
                                icon = Resources.transparent;
                            }
                        }
                    }
                    else
                    {
                        // The message does not match the active row, so the lookup falls back to
                        // searching the function list by name.
                        isAbsentMsgFalse = true;// when the strAbsentMsg and the matched icon is unmatched, search in the function list for the icon
                    }
                }
                else
                {
                    isAbsentMsgFalse = true;
                }
                if (isAbsentMsgFalse)
                {
                    // Builds a DataTable.Select filter on FN_Name; a single quote inside a quoted
                    // filter value must be doubled, or the expression fails to parse.
                    string strAbsentMessageUpdated = strAbsentMsg;
                    if (strAbsentMessageUpdated.Contains("'"))
                    {
                        strAbsentMessageUpdated = strAbsentMessageUpdated.Replace("'", "''");
                    }
                    if (strAbsentMessageUpdated.Contains("\n"))
                    {
                        strAbsentMessageUpdated = strAbsentMessageUpdated.Replace("\n", "\\n");
                    }
                    if (strAbsentMessageUpdated.Contains("\""))
                    {
                        strAbsentMessageUpdated = strAbsentMessageUpdated.Replace("\"", "\\\"");
                    }
                    string customFilter = "FN_Name = '";
                    customFilter = customFilter + strAbsentMessageUpdated;
                    customFilter = customFilter + "'";
                    // First fallback: a function-list row whose name equals the message supplies
                    // the icon and the current icon number.
                    DataRow[] rowData = CDataBuffer.dtblFunctionList.Select(customFilter);
                    if (rowData != null && rowData.Length > 0)
                    {
                        int intSequenceNo = (int)rowData[0]["Sequence"];
                        icon = AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctId(intSequenceNo);
                        int intIconNo = AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(intSequenceNo);
                        AbsentMessageIcon.currIcon = intIconNo;
                    }//check in the global AM table

                    else if ((icon = AbsentMessageIcon.GetInstance.GetAbsentMsgIconByAMName(strAbsentMsg)) != null)
                    {//in case if the function name is diff from AM we are taking amname to get icon no 
                        int intFnIdFromAmName = AbsentMessageIcon.GetInstance.GetFunctIdByAMName(strAbsentMsg);
                        int intIconNo = AbsentMessageIcon.GetInstance.GetAbsentMsgIconNoByFunctId(intFnIdFromAmName);
                        AbsentMessageIcon.currIcon = intIconNo;
                    }

                    else if ((icon = AbsentMessageIcon.GetInstance.GetAbsentMsgIconByFunctIdNAbsentMsgName(-1, strAbsentMsg)) == null)
                    {
                        AbsentMessageIcon.currIcon = 20;
                        AbsentMsgIconData absentMsgIconData = AbsentMessageIcon.GetInstance.GetAbsentMsgIcon(AbsentMessageIcon.currIcon);
                        if (absentMsgIconData != null && absentMsgIconData.Image != null)
                        {
                            icon = absentMsgIconData.Image;
                        }
                        else
                        {
                            icon = Resources.transparent;
                        }
                    }
                }
            }
            // Every path above sets an image, so the menu update and the event run unless a lookup
            // returned null.
            if (icon != null)
            {
                this.UpdateOwnAbsentMessgeIcon(icon, strAbsentMsgLocal);
                if (gm != null)
                {
                    // Subscribers always get a message: the passed one, or the menu text used in
                    // its place.
                    strAbsentMsgLocal = strAbsentMsgLocal == null ? strAbsentMsg : strAbsentMsgLocal;
                    gm(this, new Components.CCustomItems.EventArgs<string, Image>(strAbsentMsgLocal, icon));
                }

                icon = null;

            }

        }

        /// <summary>
        /// Sets the function-list menu image, and its text when a message is given. Calls from
        /// other threads are posted to the UI thread and return at once.
        /// </summary>
        private void UpdateOwnAbsentMessgeIcon(Image image, string absentMessage)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AbsentMessgeIconUpdateEventHandler(UpdateOwnAbsentMessgeIcon), new object[] { image, absentMessage });
                return;
            }
            // The previous image is disposed before the new one is assigned.
            if (this.dmFunctionList.Image != null)
            {
                this.dmFunctionList.Image.Dispose();
                this.dmFunctionList.Image = null;
            }
            this.dmFunctionList.Image = image;

            // A null message leaves the menu text as it is; this is the case when
            // UpdateActiveAbsentMsgIcon read that text itself.
            if (absentMessage != null)
            {
                this.dmFunctionList.Text = absentMessage;
            }
        }



        /// <summary>
        /// Refreshes the absent-message icons in the contact grid. It runs when lstAMStr has
        /// entries or isDndChanged is true, because &amp;&amp; binds tighter than ||.
        /// </summary>
        public void UpdateContactAbsentMsg(List<string> lstAMStr, Boolean isDndChanged)
        {

            if (lstAMStr != null && lstAMStr.Count > 0 || isDndChanged == true)
            {
                for (int i = 0; i < dgvContactList.Rows.Count; i++)
                {
                    string strAbsMsg = dgvContactList.Rows[i].Cells["AbsentMsg"].Value != null ?
dgvContactList.Rows[i].Cells["AbsentMsg"].Value.ToString() : string.Empty;
                    string strFwdDnd = dgvContactList.Rows[i].Cells["FwdDND"].Value != null ?
dgvContactList.Rows[i].Cells["FwdDND"].Value.ToString() : string.Empty;
                    // Requires every row to have a PhoneOffice value; unlike the two cells above,
                    // it has no null guard.
                    string CAphone = dgvContactList.Rows[i].Cells["PhoneOffice"].Value.ToString();

                    if (lstAMStr != null)
                    {
                        foreach (string strAMStr in lstAMStr)
                        {
                            string strAMFiltered = AbsentMessageIcon.GetInstance.FilterPercentage(strAMStr);
                            string strAbsMsgFiltered = AbsentMessageIcon.GetInstance.FilterPercentage(strAbsMsg);
                            // Both sides pass through the percentage filter, so messages that
                            // differ only in what the filter drops still match.
                            if (strAMFiltered == strAbsMsgFiltered)
                            {
                                dgvContactList.Rows[i].Cells["AbsentMsgIcon"].Value =
AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(CAphone, strAbsMsg, strFwdDnd);
                            }
                        }
                    }

                    if (isDndChanged == true)
                    {
                        // After a DND change, rows whose forward state is DND get their icon
                        // rebuilt with no absent message, so the DND state decides it.
                        if (strFwdDnd.Equals(CConstant.GetInstance.FS_DND))
                        {
                            dgvContactList.Rows[i].Cells["AbsentMsgIcon"].Value =
AbsentMessageIcon.GetInstance.GetAbsentMsgIconContact(CAphone, null, strFwdDnd);
                        }
                    }//DND State Changed
                }
            }
        }

        #endregion

        #region export to CSV
        /// <summary>
        /// BeginInvoke queues the export dialog on the form's UI thread and returns without waiting
        /// for it.
        /// </summary>
        private void ExportToCSVTask(CEnum.DocumentType documentType)
        {
            this.BeginInvoke(new ShowOpenFileDialog(InvokeExportToCSVTask), new object[] { documentType });
        }
        /// <summary>
        /// Runs on the UI thread. It asks for a file, collects the rows to export, then writes them
        /// at once or shows the progress dialog while server profile requests are still counted.
        /// </summary>
        private void InvokeExportToCSVTask(CEnum.DocumentType documentType)
        {
            try
            {
                m_saveFileDialog.FileName = "";
                // The extension and the filter pattern follow the document type: .csv for CSV,
                // .xml for anything else.
                m_saveFileDialog.DefaultExt = documentType == CEnum.DocumentType.CSV
                                                              ? ".csv"
                                                              : ".xml";
                m_saveFileDialog.AddExtension = true;
                m_saveFileDialog.RestoreDirectory = true;
                m_saveFileDialog.Filter = string.Format("{0}{1}",
                                                        CConstant.GetInstance.FT_CSVFILEEXPORT,
                                                        documentType == CEnum.DocumentType.CSV
                                                        ? "(*.csv)|*.csv"
                                                        : "(*.xml)|*.xml");

                if (m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The document type is stored in CDataBuffer so it is still known where the
                    // export finishes outside this method.
                    CDataBuffer.DocumentType = documentType;
                    m_saveFileDialog.InitialDirectory = m_saveFileDialog.FileName;
                    CDataBuffer.bIsExporting = true;
                    // ExportDataTable resets iExportCounter to -1 and raises it only when MyList
                    // rows need server profile requests.
                    m_contact = ExportDataTable();
                    // An empty selection shows a message and ends the export.
                    if (m_contact == null || m_contact.Rows.Count == 0)
                    {
                        CDataBuffer.bIsExporting = false;
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_NoAvailableContactExport,
                                                           CMessageBox.buttontype.OK,
                                                           CConstant.GetInstance.TN_CONTACT,
                                                           CMessageBox.iconType.INFORMATION);
                        m_contact = null;
                        return;
                    }
                    // A counter still at -1 means nothing is pending, so the file is written right
                    // away.
                    if (m_contact != null && CDataBuffer.iExportCounter == -1)
                    {
                        ResponseExportDataTable(documentType);
                    }
                    else if (CDataBuffer.bIsExporting)
                    {
                        // Otherwise a modal progress dialog is shown. A new dialog gets the cancel
                        // handler, while a live dialog is reset with InitFm and keeps the handler
                        // it already has.
                        if (ProgressBarDialog == null || ProgressBarDialog.IsDisposed)
                        {
                            ProgressBarDialog = new UpdateProgress(true);
                            ProgressBarDialog.CancelExport += new EventHandler(ProgressBarDialog_CancelExport);
                        }
                        else
                        {
                            ProgressBarDialog.InitFm(true);
                        }

                        ProgressBarDialog.ShowDialog(this);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure resets the counter, the exporting flag and the buffered table, so
                // the next export starts clean.
                CDataBuffer.iExportCounter = -1;
                CDataBuffer.bIsExporting = false;
                m_contact = null;
                CErrorLog.writeError("[CScreen-ExportToCSVTask] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Cancelling from the progress dialog releases it through UpdateProgressBarDipose.
        /// </summary>
        private void ProgressBarDialog_CancelExport(object sender, EventArgs e)
        {
            UpdateProgressBarDipose();

        }

        /// <summary>
        /// Writes m_contact to the chosen file after reshaping its columns, closes any progress
        /// dialog and shows a success or failure message.
        /// </summary>
        private void ResponseExportDataTable(CEnum.DocumentType documentType)
        {
            bool boIsSuccess = false;
            if (m_contact != null)
            {
                // Column removal and the group, server and voice-mail fill happen first;
                // CSVColRename then renames columns for the file.
                m_contact = RemoveExtraColumn(m_contact);
                m_contact = CSVColRename(m_contact, false);
                switch (documentType)
                {
                    case CEnum.DocumentType.CSV:
                        boIsSuccess = CSVWriter.WriteToCSV(m_saveFileDialog.FileName, m_contact, true);
                        break;
                    case CEnum.DocumentType.XML:
                        boIsSuccess = XMLWriter.WriteToXML(m_saveFileDialog.FileName, m_contact);
                        break;
                    // Any other document type writes nothing and falls through to the failure
                    // message.
                    default:
                        break;
                }

                if (ProgressBarDialog != null)
                {
                    ProgressBarDialog.Hide();
                    ProgressBarDialog.Close();
                }
                UpdateProgressBarDipose();
                if (boIsSuccess)
                {
                    CMessageBox cmg;
                    // A separate message box owned by this form and centred on it is used; it is
                    // closed and disposed once showMsg returns.
                    cmg = new CMessageBox();
                    cmg.Owner = this;
                    cmg.StartPosition = FormStartPosition.CenterParent;
                    cmg.showMsg(CConstant.GetInstance.MBX_CSVEXPORTSUCCESS, CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.INFORMATION);
                    cmg.Close();
                    cmg.Dispose();
                    cmg = null;
                }
                else
                {
                    CMessageBox cmg;
                    cmg = new CMessageBox();
                    cmg.Owner = this;
                    cmg.StartPosition = FormStartPosition.CenterParent;
                    cmg.showMsg(CConstant.GetInstance.MBX_CSVEXPORTFAIL, CMessageBox.buttontype.OK, CConstant.GetInstance.TN_CONTACT, CMessageBox.iconType.ERROR);
                    cmg.Close();
                    cmg.Dispose();
                    cmg = null;
                }
            }
        }

        /// <summary>
        /// Reshapes the export table in place (the same object is returned): adds the group and
        /// server columns, fills them, then drops columns that are not exported, depending on
        /// whether the MyList tab is active.
        /// </summary>
        private DataTable RemoveExtraColumn(DataTable dt_ExportTable)
        {
            if (dt_ExportTable == null)
                return null;
            DataTable dtNew_ExportTable = dt_ExportTable;
            ContactListMode contactListMode = bIsMyListTab == true ? ContactListMode.MyList : ContactListMode.PersonalContact;
            try
            {
                //Adds new keys
                dtNew_ExportTable.PrimaryKey = null;
                // The group column name itself holds the multi-line header text that appears in
                // the exported file.
                string[] columnList = { "Group\n  Type: Character\n  Max: 128 chars",
                                          "ServerID" };
                for (int i = 0; i < columnList.Length; i++)
                {
                    if (!dtNew_ExportTable.Columns.Contains(columnList[i]))
                        dtNew_ExportTable.Columns.Add(columnList[i]);
                }
                // Filling the data comes before removing columns, because UpdateDataForExportCSV
                // reads Contact_Group and Voice_Mail.
                dtNew_ExportTable = UpdateDataForExportCSV(dtNew_ExportTable, contactListMode);

                switch (contactListMode)
                {
                    case ContactListMode.PersonalContact:
                        // Columns.Remove throws when a column is absent; the exception is logged
                        // and the table is returned with only the columns removed up to that point
                        // gone.
                        dtNew_ExportTable.Columns.Remove("ContactID");
                        dtNew_ExportTable.Columns.Remove("STATUS");
                        dtNew_ExportTable.Columns.Remove("IsCentralizedVM");
                        dtNew_ExportTable.Columns.Remove("IsManualKeyInVM");
                        break;
                    case ContactListMode.MyList:
                    {
                        // Clearing the primary key earlier matters here: ExportDataTable can key
                        // the MyList table on ID, and a key column cannot be removed.
                        string[] columnMyList = { "ID",
                                                  "ExtStatus", 
                                                  "PBXAssocId",
                                                  "BIsReqRequired",
                                                "CAStatus",
                                                "IsCentralizedVM",  
                                                "IsManualKeyInVM",
                                                "AbsentMsg",
                                                "FwdDND",
                                                "Tab_Group"};
                        for (int j = 0; j < columnMyList.Length; j++)
                        {
                            dtNew_ExportTable.Columns.Remove(columnMyList[j]);
                        }
                       
                    }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CScreen - RemoveExtraColumn]" + ex.Message.ToString());
            }
            return dtNew_ExportTable;
        }

        /// <summary>
        /// Collects the contacts to export from the active tab and selected group; it returns null
        /// when no source applies, which the caller reports as nothing to export. It also resets
        /// CDataBuffer.iExportCounter to -1 and sets it when profile requests are made.
        /// </summary>
        private DataTable ExportDataTable()
        {
            DataRow[] dtRowSelected = null;
            DataTable dtblTable = null;
            CDataBuffer.iExportCounter = -1;
            // iPreGroup is the index of the last preset entry in the combobox; entries after it
            // are personal contact groups.
            int iPreGroup = cb_ContactListGroup.LastLineIndex - 1;
            string strFilter = string.Empty;
            DataTable dtblMyListSelected = null;
            try
            {
                // On the MyList tab, rows are taken only in server mode and when MyList has rows;
                // otherwise dtblTable stays null.
                if (bIsMyListTab)
                {
                    /////MyList Feature Implemetation.
                    if (CDataBuffer.dtblMyList != null &&
                        CDataBuffer.dtblMyList.Rows.Count > 0 &&
                        CDataBuffer.boIsServerMode)
                    {
                        dtblTable = CDataBuffer.dtblMyList.Copy();
                        // Example filter: tab 2 with group entry 3 selected gives "Tab_Group = 2
                        // AND Contact_Group = 3"; entry 0 leaves out the group term.
                        strFilter = string.Format("{0} = {1}", "Tab_Group", tab_MyList.ActiveTab.Index);
                        if (cb_ContactListGroup.SelectedIndex != 0)
                        {
                            strFilter += string.Format(" AND {0} = {1}", "Contact_Group", cb_ContactListGroup.SelectedIndex);
                        }
                        dtRowSelected = dtblTable.Select(strFilter);
                        // Clone copies the schema only, so the selected rows are imported into an
                        // empty table with the same columns.
                        dtblMyListSelected = CDataBuffer.dtblMyList.Clone();
                        dtblTable = dtblMyListSelected;

                        foreach (DataRow drIndivisualDataRow in dtRowSelected)
                        {
                            dtblMyListSelected.ImportRow(drIndivisualDataRow);
                            // The result table is rebuilt after every import, so after the loop it
                            // holds all selected rows. With no matching rows, dtblTable stays the
                            // empty selection table.
                            dtblTable = dtblMyListSelected.DefaultView.ToTable().Copy();

                            // Rows that need a server request are queued by ID only when their PBX
                            // is the user's own server or a connected one.
                            if ((bool)drIndivisualDataRow["BIsReqRequired"])
                            {
                                if (CDataBuffer.OwnServerAscId.Equals((int)drIndivisualDataRow["PBXAssocId"])
                                    || clsNetworkOperationData.m_singleton.bIsServerConnected((int)drIndivisualDataRow["PBXAssocId"]))
                                {
                                    if (lst_TempArray == null)
                                        lst_TempArray = new List<int>();
                                    lst_TempArray.Add((int)drIndivisualDataRow["ID"]);
                                }
                            }
                        }

                        if (lst_TempArray != null && lst_TempArray.Count > 0)
                        {
                            // The ID primary key lets Find look up the first queued row;
                            // RemoveExtraColumn clears this key before removing ID.
                            dtblTable.PrimaryKey = new DataColumn[] { dtblTable.Columns["ID"] };
                            DataRow drow = dtblTable.Rows.Find(lst_TempArray[0]);

                            // Only the first queued row's profile is requested here; a negative
                            // return ends the export through ExportFail.
                            if (drow != null && CClientEngineClientIF.GetCAServerUserProfile(drow["Phone_Office"].ToString(), (int)drow["PBXAssocId"]) < 0)
                            {
                                ExportFail();
                                drow = null;
                            }
                            // A count above -1 makes InvokeExportToCSVTask show the progress
                            // dialog instead of writing at once.
                            CDataBuffer.iExportCounter = lst_TempArray.Count;

                        }
                    }
                }
                else if (cb_ContactListGroup.SelectedIndex == 0)
                {
                    // Entry 0 exports a full copy of the contact list, so later column changes do
                    // not touch the buffer.
                    dtblTable = CDataBuffer.dtblContactList.Copy();
                }
                else if (iPreGroup == -1 || //no preselect exist
                    cb_ContactListGroup.SelectedIndex > iPreGroup) //personalcontact group
                {
                    if (cb_ContactListGroup.SelectedIndex > cb_ContactListGroup.LastLineIndex - 1)
                    {
                        // Maps the combobox entry to a row of the group list. Example:
                        // LastLineIndex 3 gives iPreGroup 2, so entry 4 maps to group row 1.
                        int iGroup = cb_ContactListGroup.SelectedIndex - iPreGroup - 1;
                        // A group row with no ID leaves dtblTable null, so nothing is exported.
                        if (CDataBuffer.dtblContactGroupList.Rows[iGroup]["ID"] != System.DBNull.Value)
                        {
                            iGroup = (int)CDataBuffer.dtblContactGroupList.Rows[iGroup]["ID"];
                            //select the table from the DB in a custom group
                            dtblTable = CWrapManager.LoadTable(CEnum.DBTBL_INTEGER.db_contactlist,
                                                               CEnum.DBTBL_NAME.TBL_CONTACT,
                                                               null,
                                                               "Contact_Group = " + iGroup);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError("[CScreen -ExportDataTable]" + ex.Message.ToString());
            }
            return dtblTable;
        }
        /// <summary>
        /// Fill the group name, server id and voice mail of each row before export
        /// </summary>
        private DataTable UpdateDataForExportCSV(DataTable dtbl_Contact, ContactListMode contactListMode)
        {
            // Fills the group name and server ID, and shortens the voice-mail value of every row,
            // then accepts all changes so the rows end up unchanged.
            int iGroupCode = -1;
            DataRow drow = null;
            string strVoicemail = string.Empty;
            try
            {
                if (dtbl_Contact != null)
                {
                    foreach (DataRow drowDt in dtbl_Contact.Rows)
                    {
                        drowDt.BeginEdit();
                        drow = null;
                        // Contact_Group must hold an int in every row; the cast throws otherwise,
                        // and the exception stops the loop.
                        iGroupCode = (int)drowDt["Contact_Group"];
                        strVoicemail = drowDt["Voice_Mail"].ToString().Trim();
                        if (!string.IsNullOrEmpty(strVoicemail))
                        {
                            // Keeps only the part before the first colon, trimmed: "1234 : box"
                            // becomes "1234"; values without a colon stay as they are.
                            drowDt["Voice_Mail"] = strVoicemail.Contains(":")
                                ? strVoicemail.Substring(0, strVoicemail.IndexOf(":")).Trim()
                                : strVoicemail;
                        }
                        switch (contactListMode)
                        {
                            // Personal contacts look up group names in the personal group list and
                            // take the user's own server ID; MyList rows use the MyList group
                            // table and keep their ServerID value.
                            case ContactListMode.PersonalContact:
                                drow = CDataBuffer.dtblContactGroupList.Rows.Find(iGroupCode);
                                drowDt["ServerID"] = CDataBuffer.OwnServerId;

                                break;
                            case ContactListMode.MyList:
                                drow = CDataBuffer.dtblMyListContactGroup.Rows.Find(iGroupCode);
                                break;
                        }
                        // drow is reset for each row, so a row whose group is not found gets no
                        // group name.
                        if (drow != null)
                        {
                            drowDt["Group\n  Type: Character\n  Max: 128 chars"] = drow["Group_Name"].ToString();
                            drow.CancelEdit();
                        }
                        drowDt.EndEdit();

                    }
                    // AcceptChanges commits the edits, so the exported rows carry no pending
                    // changes.
                    dtbl_Contact.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen-UpdateDataForExportCSV]{0}", ex.Message.ToString()));
            }
            // The same table is returned, including when an exception was logged partway through
            // the rows.
            return dtbl_Contact;
        }




        #endregion

        #endregion
        #endregion
    }
}
