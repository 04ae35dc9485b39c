/*
 * Handles several tasks for the main screen form: it maps CSV contact columns for import and
 * export, resolves contact groups, refreshes the dial history and idle timer, runs the global
 * copy-and-call hotkey, picks the number to dial for a contact, and starts the voice mail helper
 * program. The hotkey path runs from ProcessHotkey, which copies the selection in the foreground
 * window. For other programs it also calls ProcessHotKeyData to inject Ctrl+C. It then polls the
 * clipboard and passes the copied text to AutoTransferOrConfByOffhook. ProcessHotKeyData and
 * ProcessHotkey share bIsUnregisteredHotKey, so a hotkey dropped during the injected keystrokes is
 * registered again afterwards. CallVMOperation keeps the helper's window handle and message id in
 * fields so that the next call can ask the running helper to close first.
 */
#region Imported namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using CA.Contact;
using CA.DataBase;
using System.Xml.Linq;
using Ldap.LdapCommunicationsHelper;
using LoggerIF;

using CA.CallControl;
using System.Text.RegularExpressions;
using System.Data;
using CA.Functionlist;
using CA.Contact_List;
using GlobalData;
using GlobalData.DataStructure;
using Components.CForm;
using Components.CDialog;

#endregion

namespace CA.Main
{
    internal partial class CScreen : CPanelForm
    {
        #region Method

        /// <summary>
        /// Change Date Column Name
        /// </summary>
        /// <param name="m_Temp">Date Table</param>
        /// <returns>Return Temp Table</returns>
        [SuppressMessage(CConstant.SUPPRESS_QUALITY, CConstant.SUPPRESS_QUALITY_UNUSED)]

        private DataTable CSVColRename(DataTable m_Temp, bool strIxport)
        {
            // Holds the result. It stays null when m_Temp is null or when any rename throws, so
            // callers get null both for no input and for failure.
            DataTable dr = null;

            try
            {
                if (m_Temp != null)
                {
                    // True maps the long descriptive CSV headers (name, type and length text
                    // joined by newlines) to the short database names. False maps them back. Each
                    // indexer throws if a header is missing, and the catch below then returns
                    // null.
                    if (strIxport)
                    {
                        // Only the DataColumn name changes; the row data stays in place. For
                        // example, the header "Door No\n  Type: Number\n  Max: 2 digits" becomes
                        // "Door_No".
                        m_Temp.Columns["Extension/Other\n  Type: Number\n    0: Extension\n    1: Door & Sensor\n  Max: 1 digit"].ColumnName = "Ext_Flag";
                        m_Temp.Columns["Ring File\n  Type: Character\n  Max: 256 chars"].ColumnName = "Ring_URL";
                        m_Temp.Columns["Door No\n  Type: Number\n  Max: 2 digits"].ColumnName = "Door_No";
                        m_Temp.Columns["Image File\n  Type: Character\n  Max: 256 chars"].ColumnName = "Image_URL";
                        m_Temp.Columns["1st URL\n  Type: Character\n  Max: 256 chars"].ColumnName = "st_URL";
                        m_Temp.Columns["Contact Name\n  Type: ASCII character\n  Max: 32 chars(bytes)"].ColumnName = "Contact_Name";
                        m_Temp.Columns["3rd URL\n  Type: Character\n  Max: 256 chars"].ColumnName = "th_URL";
                        m_Temp.Columns["2nd URL\n  Type: Character\n  Max: 256 chars"].ColumnName = "nd_URL";
                        m_Temp.Columns["E-mail 1\n  Type: Character\n  Max: 256 chars"].ColumnName = "Email";
                        m_Temp.Columns["Phone(Home)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Home";
                        m_Temp.Columns["Sensor No\n  Type: Number\n  Max: 2 digits"].ColumnName = "Sensor_No";
                        m_Temp.Columns["Last Name\n  Type: Character\n  Max: 20 chars"].ColumnName = "Last_Name";
                        m_Temp.Columns["First Name\n  Type: Character\n  Max: 20 chars"].ColumnName = "First_Name";
                        m_Temp.Columns["Company Name\n  Type: Character\n  Max: 64 chars"].ColumnName = "Company_Name";
                        m_Temp.Columns["Phone(Office)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Office";
                        m_Temp.Columns["Phone(Mobile)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Mobile";
                        m_Temp.Columns["Contact Device\n  Type: Number\n    0: Phone\n    1: Door\n    2: Sensor\n  Max: 1 digit"].ColumnName = "Contact_Type";
                        m_Temp.Columns["E-mail 2\n  Type: Character\n  Max: 256 chars"].ColumnName = "Email_To_SMS";
                        m_Temp.Columns["Server ID"].ColumnName = "ServerID";
                        m_Temp.Columns["Department\n  Type: Character\n  Max:  64 chars"].ColumnName = "Department";
                        m_Temp.Columns["Section\n  Type: Character\n  Max: 64 chars"].ColumnName = "Section";
                        m_Temp.Columns["Address\n  Type: Character\n  Max: 128 chars"].ColumnName = "Address";
                        m_Temp.Columns["Postal Code\n  Type: Character\n  Max: 16 chars"].ColumnName = "PostCode";
                        m_Temp.Columns["FAX\n  Type: Number\n  Max: 64 digits"].ColumnName = "FAX";
                        m_Temp.Columns["Memo\n  Type: Character\n  Max: 256 chars"].ColumnName = "Memo";
                        // The secretary phone and group headers may be absent from an imported
                        // file. When one is missing, an empty column with the database name is
                        // added, so later code can read that column for every row.
                        if (m_Temp.Columns.Contains("Phone(Secretary)\n  Type: Number\n  Max: 64 digits"))
                        {
                            m_Temp.Columns["Phone(Secretary)\n  Type: Number\n  Max: 64 digits"].ColumnName = "Phone_Scrty";
                        }
                        else
                        {
                            m_Temp.Columns.Add("Phone_Scrty");
                        }
                        if (m_Temp.Columns.Contains("Group\n  Type: Character\n  Max: 128 chars"))
                        {
                            m_Temp.Columns["Group\n  Type: Character\n  Max: 128 chars"].ColumnName = "Contact_Group";
                        }
                        else
                        {
                            m_Temp.Columns.Add("Contact_Group");
                        }
                        // The two flag columns are added every time on this path. If the table
                        // already has them, Columns.Add throws a duplicate-name exception, and the
                        // method returns null.
                        m_Temp.Columns["VM Number\n  Type: Number\n  Max: 64 digits"].ColumnName = "Voice_Mail";
                        m_Temp.Columns.Add("IsCentralizedVM");
                        m_Temp.Columns.Add("IsManualKeyInVM");
                    }
                    else
                    {
                        // Reverse mapping for export. Every short name listed here must exist, or
                        // the indexer throws and the method returns null.
                        m_Temp.Columns["Ext_Flag"].ColumnName = "Extension/Other\n  Type: Number\n    0: Extension\n    1: Door & Sensor\n  Max: 1 digit";
                        m_Temp.Columns["Ring_URL"].ColumnName = "Ring File\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Door_No"].ColumnName = "Door No\n  Type: Number\n  Max: 2 digits";
                        m_Temp.Columns["Image_URL"].ColumnName = "Image File\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["th_URL"].ColumnName = "3rd URL\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Contact_Name"].ColumnName = "Contact Name\n  Type: ASCII character\n  Max: 32 chars(bytes)";
                        m_Temp.Columns["st_URL"].ColumnName = "1st URL\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["nd_URL"].ColumnName = "2nd URL\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Phone_Home"].ColumnName = "Phone(Home)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Sensor_No"].ColumnName = "Sensor No\n  Type: Number\n  Max: 2 digits";
                        m_Temp.Columns["Last_Name"].ColumnName = "Last Name\n  Type: Character\n  Max: 20 chars";
                        m_Temp.Columns["First_Name"].ColumnName = "First Name\n  Type: Character\n  Max: 20 chars";
                        m_Temp.Columns["Company_Name"].ColumnName = "Company Name\n  Type: Character\n  Max: 64 chars";
                        m_Temp.Columns["Phone_Office"].ColumnName = "Phone(Office)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Email"].ColumnName = "E-mail 1\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Phone_Mobile"].ColumnName = "Phone(Mobile)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Contact_Type"].ColumnName = "Contact Device\n  Type: Number\n    0: Phone\n    1: Door\n    2: Sensor\n  Max: 1 digit";
                        m_Temp.Columns["Phone_Scrty"].ColumnName = "Phone(Secretary)\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Email_To_SMS"].ColumnName = "E-mail 2\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["ServerID"].ColumnName = "Server ID";
                        m_Temp.Columns["Department"].ColumnName = "Department\n  Type: Character\n  Max:  64 chars";
                        m_Temp.Columns["Section"].ColumnName = "Section\n  Type: Character\n  Max: 64 chars";
                        m_Temp.Columns["Address"].ColumnName = "Address\n  Type: Character\n  Max: 128 chars";
                        m_Temp.Columns["PostCode"].ColumnName = "Postal Code\n  Type: Character\n  Max: 16 chars";
                        m_Temp.Columns["FAX"].ColumnName = "FAX\n  Type: Number\n  Max: 64 digits";
                        m_Temp.Columns["Memo"].ColumnName = "Memo\n  Type: Character\n  Max: 256 chars";
                        m_Temp.Columns["Voice_Mail"].ColumnName = "VM Number\n  Type: Number\n  Max: 64 digits";
                        // On export the group column under its database name is dropped, so the
                        // written file carries no short-named group column.
                        if (m_Temp.Columns.Contains("Contact_Group"))
                        {
                            m_Temp.Columns.Remove("Contact_Group");
                        }
                        if (m_Temp.Columns.Contains("Group\n  Type: Character\n  Max: 128 chars"))
                        {
                            // SetOrdinal(14) moves the descriptive group column to zero-based
                            // position 14, which is the fifteenth column of the written table.
                            m_Temp.Columns["Group\n  Type: Character\n  Max: 128 chars"].SetOrdinal(14);
                        }
                    }
                    // The same table instance is returned, renamed in place, so the caller's
                    // original reference sees the new names too.
                    dr = m_Temp;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and null is returned. The table may already be partly
                // renamed at this point, because earlier renames are not undone.
                CErrorLog.writeError("[CScreen-CSVColRename] " + ex.Message.ToString());
                dr = null;
            }
            return dr;
        }

        /// <summary>
        /// Compare Temp Table and Contact List Table than confirm the result
        /// </summary>
        /// <param name="dt_Temp">Temp Table</param>
        /// <returns>Return result by Compare</returns>
        [SuppressMessage(CConstant.SUPPRESS_QUALITY, CConstant.SUPPRESS_QUALITY_UNUSED)]
        private bool CompareTableSchema(DataTable dt_Temp)
        {
            bool result = false;
            DataTableReader dr_Temp = new DataTableReader(dt_Temp);
            // The contact list schema is built before CDataBuffer.dtblContactSchema is read on the
            // next line. The first field of each schema row is used as a column name to look for.
            CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);
            DataTable dtblContactSchemaName = CDataBuffer.dtblContactSchema;
            string strColumnsName = string.Empty;
            try
            {
                // Exactly 31 columns are required. Any other count returns false at once, without
                // checking any names.
                if (dt_Temp.Columns.Count.Equals(31))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    return result;
                }
                // Only schema rows 1 to 29 are checked, so row 0 and any rows from 30 on are never
                // looked up. The loop breaks at the first name not found. For example, if row 5
                // names a column that dt_Temp lacks, the result is false.
                for (int i = 1; i < 30; i++)
                {
                    if (dt_Temp.Columns.Contains(dtblContactSchemaName.Rows[i][0].ToString()))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here, such as the schema having fewer than 30 rows, makes the
                // check fail with false.
                CErrorLog.writeError("[CScreen-CompareTableSchema] " + ex.Message.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Get Contact Group Name from Select You Connected Network
        /// </summary>
        /// <param name="strContactGroupName">Contact's Group Name</param>
        /// <returns>Return Group name of Selected or Contact group list network</returns>
        private int GetContactGroupName(string strContactGroupName, CA.Contact.Mode contactListMode)
        {
            // Zero is returned when an exception is caught or when the mode matches neither case.
            // This is different from the -1 returned for an empty name.
            int groupNameId = 0;
            string rowFilter;
            DataRow[] drTemp = null;
            try
            {
                // A null or empty group name returns -1 without touching either group table.
                if (string.IsNullOrEmpty(strContactGroupName))
                {
                    return -1;
                }
                // Get group name's id if it exists.

                rowFilter = string.Format("{0} = '{1}'",
                        "Group_Name",
                        CWrapManager.TextValidation(strContactGroupName));

                // The filter compares Group_Name exactly with the name after
                // CWrapManager.TextValidation. The mode chooses which group table is searched and
                // which add method creates a missing group.
                switch (contactListMode)
                {
                    case Mode.ContactListGroup:
                        // If several rows match, the ID of the first row returned by Select is
                        // used.
                        drTemp = CDataBuffer.dtblContactGroupList.Select(rowFilter);
                        if (drTemp != null && drTemp.Length > 0)
                        {
                            // The ID field is cast directly to int. A non-int value throws, and
                            // the catch then returns 0.
                            groupNameId = (int)drTemp[0]["ID"];
                        }
                        else
                        {
                            // If it doesn't exist, create new one.
                            groupNameId = CWrapManager.AddContactListGroup(strContactGroupName);
                        }
                        break;
                    case Mode.MyListContactGroup:
                        // Same lookup-or-create logic, but against the personal list group table
                        // and its own add method.
                        drTemp = CDataBuffer.dtblMyListContactGroup.Select(rowFilter);
                        if (drTemp != null && drTemp.Length > 0)
                        {
                            groupNameId = (int)drTemp[0]["ID"];
                        }
                        else
                        {
                            // If it doesn't exist, create new one.
                            groupNameId = CWrapManager.AddMyListContactListGroup(strContactGroupName);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[CScreen - GetContactGroupName]{0}", ex.Message));
            }
            return groupNameId;
        }
        #endregion-------------end method-------------

        //Update Contact List from History
        public void UpdateContactListFromHistory(bool bIsFocus)
        {
            // Opens contact setup in New mode with a freshly issued ID, an empty name, the
            // Personal type and this server's association id.
            int iNewID = CContactList.AddNewID;

            SetupContactList(CEnum.CAContactOperation.New, iNewID, "",
                                        CEnum.CAContactType.Personal,
                                        CDataBuffer.OwnServerAscId, bIsFocus);
        }


        public void UpdateOperationToolStrip(bool boflag)
        {
            // When automatic contact-name update is on, the method returns before storing boflag,
            // so neither the popup nor the menus change.
            if (CDataBuffer.bIsContactNameAutoUpdate) //RQ1562
            {
                return;
            }
            // The flag is stored before the popup is updated, so other code reading it sees the
            // same state as the popup.
            m_bAddContactListFromPBX = boflag;

            cContactListPopup.UpdateOperationToolStrip(boflag);

            // The PBX copy and add menu items follow boflag only when the network tab is not
            // active, the LAN is connected and server mode is off. In every other case they are
            // forced off.
            if (bIsNetworkTab == false && bIsLANConnected && !(CDataBuffer.boIsServerMode))
            {
                copyContactListFromPBToolStripMenuItem.Enabled = boflag;
                copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = boflag;
                addContactListFromPBXToolStripMenuItem.Enabled = boflag;
            }
            else
            {
                copyContactListFromPBToolStripMenuItem.Enabled = false;
                copyContactListFromPBXExtensionListToolStripMenuItem.Enabled = false;
                addContactListFromPBXToolStripMenuItem.Enabled = false;
            }
        }

        private void MakeCall(string strPhoneNum)
        {
            // The call is placed through the follow-me path, and then the dial box is rebuilt so
            // that it shows the latest history.
            CClsCallControl.GetCallControlInstance().CClsCallControl_MakeCallWithFollowMe(strPhoneNum);
            UpdateDialledHistory();
        }

        private void AnswerOrMakeCall(string strPhoneNum, bool bMakeCall)
        {
            // Either answers or dials through CCallControl, depending on bMakeCall, and then
            // refreshes the dial box the same way MakeCall does.
            CCallControl.AnswerOrDialCall(strPhoneNum, bMakeCall);
            UpdateDialledHistory();
        }

        //Update Dialled Histoy from webbrowser , outlook, speeddial
        private void UpdateDialledHistory()
        {
            // The combo box is cleared and refilled from dtblDialHistory in row order, so repeated
            // calls do not pile up duplicate entries.
            cbDialBox.Items.Clear();

            int DialCount = CDataBuffer.dtblDialHistory.Rows.Count;
            object[] aryDialHist = new object[DialCount];

            for (int i = 0; i < DialCount; i++)
            {
                // Only the second field of each history row is shown in the dial box.
                aryDialHist[i] = CDataBuffer.dtblDialHistory.Rows[i][1].ToString();
            }
            cbDialBox.Items.AddRange(aryDialHist);
            
        }

        
        //Update Idle Timer Interval
        private void UpdateIdleTimerInterval()
        {
#region store new DB with calculation RF23 for INTERGER in MILLISECOND

            // The interval in milliseconds is (minutes × 60 + seconds) × 1000. For example, 5
            // minutes and 30 seconds gives 330, then 330000. If both values are zero the interval
            // is 0, which Timer.Interval rejects with an exception.
            int iForInterval = 0;

            iForInterval += (int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle_Minute"];
            iForInterval = iForInterval * 60;
            iForInterval += (int)CDataBuffer.dtblOption.Rows[0]["Auto_Idle_Second"];
            iForInterval = iForInterval * 1000;

            this.IdleTimer.Interval = iForInterval;

#endregion
        }

        // Process Hotkey (only in Windows)
        private void ProcessHotkey(System.Windows.Forms.Message m)
        {
            // WParam carries the id given when the hotkey was registered. Only id 100 is handled,
            // and any other id is ignored.
            IntPtr idHotkey = m.WParam;
            switch (idHotkey.ToString())
            {
                case "100":
                    // While the LAN is down, the hotkey only writes a log line.
                    if (bIsLANConnected)
                    {
                        // The input of the foreground window's thread is attached to this thread,
                        // so GetFocus can return the control that has focus in the other program.
                        IntPtr hwnd = GetForegroundWindow();
                        uint pid;
                        uint foreThread = GetWindowThreadProcessId(hwnd, out pid);
                        uint curThread = GetCurrentThreadId();

                        // Attaching is done only across different threads, and the later detach
                        // uses the same test, so every attach is paired with a detach.
                        if (foreThread != curThread)
                        {
                            AttachThreadInput(foreThread, curThread, true);
                        }

                        IntPtr ctrl = GetFocus();

                        // The owning process decides the path below. Its handle is released by the
                        // Dispose call after the clipboard work.
                        Process p = Process.GetProcessById((int)pid);

                        //History Changed
                        string strCopiedAndBfyCpy = "";
                        try
                        {
                            // The clipboard text from before the copy is kept, so that the second
                            // polling loop can tell when new text arrives. A read failure counts
                            // as empty text.
                            strCopiedAndBfyCpy = System.Windows.Forms.Clipboard.GetText().ToString();
                        }
                        catch (Exception)
                        {
                            strCopiedAndBfyCpy = "";
                        }

                        // For other programs, WM_COPY is sent, input is detached, focus is given
                        // back to their window and Ctrl+C is injected as well. For a process whose
                        // name contains this fixed text, only WM_COPY is sent.
                        if (!p.ProcessName.Contains("Communication Assistant"))
                        {
                            SendMessage(ctrl, WM_COPY, IntPtr.Zero, IntPtr.Zero);

                            if (foreThread != curThread)
                            {
                                AttachThreadInput(foreThread, curThread, false);
                            }

                            SetFocus(hwnd);
                            ProcessHotKeyData();
                        }
                        else
                        {
                            SendMessage(ctrl, WM_COPY, IntPtr.Zero, IntPtr.Zero);

                            if (foreThread != curThread)
                            {
                                AttachThreadInput(foreThread, curThread, false);
                            }
                        }

                        // Clipboard polling runs in two stages. The first waits for any text to be
                        // present, and the second waits for that text to differ from the earlier
                        // snapshot.
                        try
                        {
                            int j = 0;
                            bool retStatus = false;

                            //Putting thread sleep up to 2 seconds in delays of 10 milliseconds.
                            for (j = 0; j < 200; j++)
                            {
                                // The first stage tries up to 200 times, 10 ms apart, which is
                                // about 2 seconds. DoEvents keeps the message loop running between
                                // checks.
                                System.Threading.Thread.Sleep(10);
                                retStatus = Clipboard.ContainsText();
                                if (retStatus == true)
                                {
                                    break;
                                }
                                Application.DoEvents();
                            }

                            if (retStatus == true)
                            {
                                //Waiting for the copied data to change. Until, max wait 1 second.
                                int k = 0;
                                string strCopied = "";

                                CDebugLog.writeInfo("[CScreen-ProcessHotKey] Entered processHotKey");
                                for (k = 0; k < 100; k++)
                                {
                                    // The second stage tries up to 100 times, about 1 second. If
                                    // the same text was copied again, it never differs, so the
                                    // full second passes and the unchanged text is still dialled.
                                    System.Threading.Thread.Sleep(10);
                                    strCopied = Clipboard.GetText().ToString();
                                    if (strCopied != strCopiedAndBfyCpy)
                                    {
                                        break;
                                    }
                                    Application.DoEvents();
                                }
                                CDebugLog.writeInfo("[CScreen-ProcessHotKey] strCopied(After)=" + strCopied + ",jRetry:" + j.ToString() + ",iRetry:" + k.ToString());

                                // The copied text is handed to AutoTransferOrConfByOffhook with
                                // all three flags false, and then focus returns to this form.
                                AutoTransferOrConfByOffhook(strCopied, false, false, false);
                                this.Focus();
                            }
                            else
                            {
                                CDebugLog.writeInfo("[CScreen-ProcessHotKey] ContainsText Failed");
                            }
                        }
                        catch (Exception ex)
                        {
                            CErrorLog.writeError("[CScreen-ProcessHotKey] Case 100: " + ex.ToString());
                        }

                        p.Dispose();

                        // The hotkey is registered again only after the injected keystrokes and
                        // clipboard polling have finished, so those keystrokes cannot trigger it
                        // again.
                        if (bIsUnregisteredHotKey == true)
                        {
                            bIsUnregisteredHotKey = false;
                            SetGlobalHotKey();
                        }
                    }
                    else
                    {
                        CDebugLog.writeInfo("LANDisconnectedEvent received. Global key trigger disabled.");
                    }
                    break;
            }
        }

        private void ProcessHotKeyData()
        {
            GlobalData.DataStructure.clsKeyMapping clsKeyMapping = new GlobalData.DataStructure.clsKeyMapping();
            // The copy-and-call mapping is looked up by its display name. If it is not found, the
            // hotkey stays registered.
            if (GlobalData.CData.KeyMappingData.GetKeyMappingByKeyName("Copy & Call <Global Key>", clsKeyMapping))
            {
                // When the global key is Ctrl+C, the injected Ctrl+C would fire hotkey 100 again.
                // So the hotkey is unregistered here, and the flag tells ProcessHotkey to register
                // it again.
                if (clsKeyMapping.KeyID.ToString().Equals("C, Control"))
                {
                    UnregisterHotKey(this.Handle, 100);
                    bIsUnregisteredHotKey = true;
                }
            }

            INPUT iData = new INPUT();
            // The injection starts 250 ms after the hotkey. It first sends key-up events for
            // Control, Shift and C to release any keys the user may still be holding, so the
            // injected keys are not combined with them.
            Thread.Sleep(250);

            #region Original
            // CONTROL Key up
            iData.type = CConstant.INPUT_KEYBOARD;
            iData.ki.wVk = CConstant.VK_CONTROL;
            iData.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            // Each call sends one INPUT record, and the third argument is the size given for that
            // record. The return value, the number of events inserted, is logged.
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput0=" + SendInput(1, ref iData, 28));

            // SHIFT Key up
            iData.type = CConstant.INPUT_KEYBOARD;
            iData.ki.wVk = CConstant.VK_SHIFT;
            iData.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput1=" + SendInput(1, ref iData, 28));

            // C Key up
            iData.type = CConstant.INPUT_KEYBOARD;
            // 67 is the Windows virtual-key code for the letter C.
            iData.ki.wVk = 67;
            iData.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput2=" + SendInput(1, ref iData, 28));

            // CONTROL DOWN: Key Down CONTROL (0)
            iData.type = CConstant.INPUT_KEYBOARD;
            iData.ki.wVk = CConstant.VK_CONTROL;
            // A dwFlags value of 0 means key down. Control goes down before C, so the target
            // window receives Ctrl+C.
            iData.ki.dwFlags = 0;
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput3=" + SendInput(1, ref iData, 28));

            // C DOWN: Key Down C (0)
            iData.type = CConstant.INPUT_KEYBOARD;
            iData.ki.wVk = 67;
            iData.ki.dwFlags = 0;
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput4=" + SendInput(1, ref iData, 28));

            // Wait until a Key Down CONTROL and a Key Down C is occurred to send follow up keys.
            Thread.Sleep(100);

            // C UP: Key Up C
            iData.type = CConstant.INPUT_KEYBOARD;
            iData.ki.wVk = 67;
            iData.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            // The keys are released in the reverse order after the 100 ms pause: first C, then
            // Control.
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput5=" + SendInput(1, ref iData, 28));

            // CONTROL UP: Key Up CONTROL
            iData.type = CConstant.INPUT_KEYBOARD;
            iData.ki.wVk = CConstant.VK_CONTROL;
            iData.ki.dwFlags = CConstant.KEYEVENTF_KEYUP;
            CDebugLog.writeInfo("[CScreen-ProcessHoKey] ResSendInput6=" + SendInput(1, ref iData, 28));
            #endregion
        }

        //Idle Timer Trigger to reset idle timer.
        internal void CancelIdle()
        {
            try
            {
                // This runs only when the automatic absent message has not yet been cleared and
                // the function list text is exactly 16 characters ending in '*'. The flag set
                // inside makes sure the message is cleared only once.
                if (CDataBuffer.bIsIdleAbsentMessageClear == false
                    && dmFunctionList.Text.Length == 16 && dmFunctionList.Text[15] == '*')
                {
                    // Set to blank after idle program reset the absent message.
                    CDataBuffer.bIsIdleAbsentMessageClear = true;

                    // Set the presence to null temporarily so that it reverts back to previous after going idle.
                    FunctionExecution.SetAbsentMessage(CDataBuffer.strExt, "", CDataBuffer.UMPresenceNo);
                    bIsAutoAbsentMsgSet = false;
                }

                // Setting Enabled to false and then true restarts the timer's countdown from the
                // full interval. This is skipped while automatic idle is disabled.
                if (bIsAutoIdleDisabled == false)
                {
                    IdleTimer.Enabled = false;
                    IdleTimer.Enabled = true;
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CScreen-CancelIdle] Cancel Idle." + e.Message);
            }
        }

        #region Accessor

        /// <summary>
        /// Parses the missed-calls button's Tag on every read. A null or non-numeric Tag throws.
        /// </summary>
        internal int MissCallCount { get { return Int32.Parse(btnMissedCalls.Tag.ToString()); } }

        internal int SelectedContactGroup
        {
            // The field is converted to text and parsed back to an int. This throws if its text
            // form is not a whole number.
            get { return int.Parse(this.iSelectedContactGroup.ToString()); }
        }
        #endregion



        /// <summary>
        /// Returns true to mean the caller should not dial. That happens when an active call
        /// already uses this extension, after an error box, or when the number is the user's own
        /// extension.
        /// </summary>
        public static bool SetupNewCall(string strDialedNum)
        {
            //Check Dialled Field to see whether it is an ongoing call.
            bool bResult = false;

            for (int i = 0; i < CClsCallControl.dtblActiveCall.Rows.Count; i++)
            {
                string strCallExtensionNumber = CClsCallControl.dtblActiveCall.Rows[i]["dcCallExtension"].ToString();
                if (strDialedNum == strCallExtensionNumber)
                {
                    // The loop returns at the first active call whose extension matches, so at
                    // most one error box is shown.
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILMAKECALL, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                    return true;
                }
            }

            // If failed to make a new call because the number is own extension and display error messagebox
            if (bResult == false && strDialedNum == CDataBuffer.strExt)
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_INVALIDPHONENUM, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                bResult = true;
            }

            // False means the number matches no active call and is not the user's own extension,
            // so the caller may go ahead.
            return bResult;

        }

        private void FwdDNDPopup(FwdDNDInfo currentFwdDNDInfo)
        {
            CDebugLog.writeInfo("[Main] Open Fwd/DND popup");

            // Open Fwd/DND popup
            newSetting = new FwdDNDPopup(currentFwdDNDInfo);
            // The flag is set before ShowDialog, which blocks until the popup closes. The popup is
            // then disposed and the field cleared, so a stale dialog is never reused.
            newSetting.m_IsSetFwdDndInScreen = true;
            newSetting.ShowDialog();

            CDebugLog.writeInfo("[Main] Close Fwd/DND popup");

            // Dispose popup
            if (newSetting != null)
            {
                newSetting.Dispose();
                newSetting = null;
            }
        }

        private void ContactListOperation()
        {
            try
            {
                if (bIsLANConnected)
                {
                    string strPhoneNum = "";
                    DataRow drNetworkContact = null;
                    // With no contact selected, the stored contact type is cleared and nothing is
                    // dialled.
                    if (currentContact == null)
                    {
                        GlobalData.CData.strContactType = string.Empty;
                        return;

                    }

                    // The office phone serves both as the first-choice number and as the key for
                    // finding a shared network contact row.
                    string strCoPhoneNum = currentContact["Phone_Office"].ToString();
                    int iPBXAssocId = (int)currentContact["PBXAssocId"];

                    if (!string.IsNullOrEmpty(strCoPhoneNum))
                    {
                        // Save contact type in memory for callpad preview.
                        GlobalData.CData.strContactType = currentContact["ContactType"].ToString();

                        // The database contact type is kept for the callpad preview. Common and
                        // Network contacts fetch a matching network row for the availability
                        // checks. MYList contacts replace the stored type with one derived from
                        // the PBX association id.
                        switch ((CEnum.CAContactType)currentContact["ContactType"])
                        {
                            case CEnum.CAContactType.SpeedDial:
                                // Do nothing, keep it as DB is needed here.
                                break;
                            case CEnum.CAContactType.Personal:
                                // Does not matter does here, keep it as DB contact type is needed here.
                                break;
                            case CEnum.CAContactType.Common:
                            case CEnum.CAContactType.Network:

                                drNetworkContact = SelectOwnOrNetworkComContact(strCoPhoneNum, iPBXAssocId);

                                break;
                            case CEnum.CAContactType.MYList:
                                GlobalData.CData.strContactType = ((int)(GetContactTypeByPBXAssocId(iPBXAssocId.ToString()))).ToString();
                                break;
                        }
                    }

                    // The number is chosen in this order: office, mobile, home, secretary. Each is
                    // taken only if it is non-empty and CheckAvailability passes. For example, an
                    // empty office number and an available mobile number "0912" gives "0912".
                    if (!string.IsNullOrEmpty(strCoPhoneNum)
                        && CheckAvailability(currentContact, drNetworkContact, CEnum.CAContactAvailability.Office))
                    {
                        strPhoneNum = strCoPhoneNum;
                    }
                    else if (!string.IsNullOrEmpty(currentContact["Phone_Mobile"].ToString())
                                && CheckAvailability(currentContact, drNetworkContact, CEnum.CAContactAvailability.Mobile))
                    {
                        strPhoneNum = currentContact["Phone_Mobile"].ToString();
                    }
                    else if (!string.IsNullOrEmpty(currentContact["Phone_Home"].ToString())
                                && CheckAvailability(currentContact, drNetworkContact, CEnum.CAContactAvailability.Home))
                    {
                        strPhoneNum = currentContact["Phone_Home"].ToString();
                    }
                    else if (!string.IsNullOrEmpty(currentContact["Phone_Scrty"].ToString())
                                && CheckAvailability(currentContact, drNetworkContact, CEnum.CAContactAvailability.Secretary))
                    {
                        strPhoneNum = currentContact["Phone_Scrty"].ToString();
                    }
                    else if ((int)currentContact["Contact_Type"] == 1 && !string.IsNullOrEmpty(currentContact["Door_No"].ToString()))
                    {
                        // A contact whose Contact_Type is 1 and that has a door number dials the
                        // door phone number from GetDoorphoneNo.
                        strPhoneNum = GetDoorphoneNo();
                    }
                    else
                    {
                        // If nothing can be dialled, the th_URL value is opened in the browser.
                        // strPhoneNum stays empty but is still passed on below.
                        CClsCallControl.OpenDefaultBrowser(currentContact["th_URL"].ToString());
                    }

                    if ((CEnum.CAContactType)currentContact["ContactType"] == CEnum.CAContactType.SpeedDial)
                    {
                        // For speed dial, the CO line flag is set when the number has at least
                        // DM_Min_Digit digits. For example, with a minimum of 4, "0123456" (7
                        // digits) sets the flag.
                        if (strPhoneNum.Length >= (int)CDataBuffer.dtblOption.Rows[0]["DM_Min_Digit"])
                        {
                            GlobalData.CData.bIsCOLine = true;
                        }
                        AutoTransferOrConfByOffhook(strPhoneNum, true, false, false);
                    }
                    else
                    {
                        // All types other than speed dial pass the PBX association id, with the
                        // last flag set to true.
                        AutoTransferOrConfByOffhook(strPhoneNum, false, false, true, iPBXAssocId);
                    }
                    //Clear the search text
                    if (bSearching)
                    {
                        SearchText = string.Empty;
                    }

                    if (drNetworkContact != null)
                    {
                        // Any pending edits on the network row fetched earlier are rolled back, so
                        // the row is left as it was stored.
                        drNetworkContact.CancelEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CScreen][ContactListOperation]" + ex.Message);
                Console.WriteLine("[CScreen][ContactListOperation]" + ex.Message);
            }
        }

        private void CallVMOperation(string strNum)
        {
            CDebugLog.writeInfo("[Main-Operation] Call VM");
            try
            {
                // When VMA_Use is set and true, the external helper is started, after any running
                // instance is told to close. Otherwise the voice mail group number is fetched and
                // dialled, replacing strNum.
                if (CDataBuffer.dtblOption.Rows[0]["VMA_Use"] != DBNull.Value
                    && (bool)CDataBuffer.dtblOption.Rows[0]["VMA_Use"])
                {
                    // Send message to close VMA if it is exists.
                    SendMessage(CAVMAHandle, WM_VMA, IntPtr.Zero, IntPtr.Zero);

                    string strVMALanguage;

                    // Launch VMA and transfer the CA's variable (CA's IP, Extension, VMA's Handle and VM WM_Message) to VMA app.
                    string strVMPath = Application.StartupPath + "\\VM Assistant\\VMA.exe";
                    // If the helper program is missing from the startup folder, the error is
                    // logged and an error box is shown.
                    if (System.IO.File.Exists(strVMPath))
                    {
                        // One Process object is created and reused across calls, and only its
                        // StartInfo is replaced each time.
                        if (procVMA == null) { procVMA = new Process(); }

                        // A SELECTED_LANG of 0 maps the stored login language code to a language
                        // name for the helper. Unknown codes and any other selection fall back to
                        // English-US.
                        if ((int)CDataBuffer.dtblOption.Rows[0]["SELECTED_LANG"] == 0)   // Default
                        {
                            string login_lang = CDataBuffer.dtblOption.Rows[0]["PRE_LANG"].ToString();
                            switch (login_lang)
                            {
                                case "EN_US":
                                    strVMALanguage = "English-US";
                                    break;
                                case "ES":
                                    strVMALanguage = "Espanol";
                                    break;
                                case "PT":
                                    strVMALanguage = "Portuguese";
                                    break;
                                case "DE":
                                    strVMALanguage = "German";
                                    break;
                                case "IT":
                                    strVMALanguage = "Italian";
                                    break;
                                case "RU":
                                    strVMALanguage = "Russian";
                                    break;
                                case "FR":
                                    strVMALanguage = "French";
                                    break;
                                default:
                                    strVMALanguage = "English-US";
                                    break;
                            }
                        }
                        else { strVMALanguage = "English-US"; }

                        ProcessStartInfo pde = new ProcessStartInfo(strVMPath);

                        if (CDataBuffer.boIsServerMode)
                        {
                            // vmNo is treated as one-based. A vmNo of 1 reads element 0, and a
                            // vmNo of 0 gives index -1, which throws and is caught below.
                            int nUserID = CDataBuffer.g_CaServerUserProfile.vmNo - 1;
                            string VMAIPAddr;

                            VMAIPAddr = CDataBuffer.lstServerVMInforList[nUserID].ipAddress.ToString();
                            // When the address is empty, or when a voice mail extension is set,
                            // the fixed literal is used instead of the list address.
                            if (string.IsNullOrEmpty(VMAIPAddr) || !string.IsNullOrEmpty(GlobalData.CData.strVMExt))
                            {
                                VMAIPAddr = "...";
                            }
                            // The arguments are space-separated: address, extension, language,
                            // window handle and region code. None of the language names contain a
                            // space, so each stays a single argument.
                            pde.Arguments = VMAIPAddr + " " + CDataBuffer.strExt + " " + strVMALanguage + " " + this.Handle + " " + CDataBuffer.Region_Code;
                        }
                        else
                        {
                            // Outside server mode, the client's own address is passed instead of a
                            // per-user voice mail address.
                            pde.Arguments = CDataBuffer.strIP + " " + CDataBuffer.strExt + " " + strVMALanguage + " " + this.Handle + " " + CDataBuffer.Region_Code;
                        }
                        
                        procVMA.StartInfo = pde;
                        // On success the main window handle and the registered message id are kept.
                        // The next call uses them to tell the running helper to close before a new
                        // one starts.
                        if (!procVMA.Start())
                        {
                            CErrorLog.writeError("[VMA] Failed to launch VMA app.");
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILTOLAUNCHVMA, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                        }
                        else
                        {
                            //VMA app launched. Get the VMA handle.
                            procVMA.WaitForInputIdle();
                            // The main window handle is read after WaitForInputIdle, so the helper
                            // has had a chance to create its window first. RegisterWindowMessage
                            // returns the same id for the same string in every process, so both
                            // programs agree on WM_VMA.
                            CAVMAHandle = procVMA.MainWindowHandle;
                            // Get VMA register windows message
                            WM_VMA = RegisterWindowMessage("VMA_Login");
                        }
                    }
                    else
                    {
                        CErrorLog.writeError("[VMA] VMA path does not exist.");
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MBX_FAILTOLAUNCHVMA, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.Error);
                    }
                }
                else
                {
                    // Get Vm Number
                    strNum = CClsCallControl.GetCallControlInstance().GetVMGroup();
                    // MakeCall also rebuilds the dial box, so the voice mail number appears in the
                    // history list.
                    MakeCall(strNum);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad vmNo index or a Start exception, is only logged, and
                // no message box is shown.
                CErrorLog.writeError("[CallVM]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Update IP Address in VMAssistant's VMClient.ini
        /// </summary>
        public void UpdateVMAClientIPAddr()
        {
            // Server is does not use voicemail services, so use empty value instead.
            string strVMIPAddress = CDataBuffer.lstServerVMInforList[CDataBuffer.g_CaServerUserProfile.vmNo - 1].ipAddress.ToString();
            // Uses the same one-based vmNo lookup and fixed-literal rule as the server-mode branch
            // of CallVMOperation. This access is outside any try block.
            if (string.IsNullOrEmpty(strVMIPAddress) || !string.IsNullOrEmpty(GlobalData.CData.strVMExt))
            {
                strVMIPAddress = "...";
            }
            UpdateVMClient(strVMIPAddress);
        }

        private void UpdateVMClient(string strVMIPAddress)
        {
            try
            {
                // Existing VMA will save all the found options here. Path %APPDATA%\\Lorvolin\\VM Assistant\\VMClient.ini
                string strCAVMAClientIniPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                                               + "\\Lorvolin\\VM Assistant\\" + CConstant.GetInstance.FILE_VMACLIENTINI;

                CDebugLog.writeInfo("[VMA] VMClient.ini file path=" + strCAVMAClientIniPath);
                // If the ini file is absent, nothing is written or created.
                if (File.Exists(strCAVMAClientIniPath))
                {
                    // The whole file is read into sTemp first, then the stream is rewound so the
                    // same file can be scanned line by line.
                    StreamReader sr = new StreamReader(strCAVMAClientIniPath);
                    string sTemp = sr.ReadToEnd();

                    sr.BaseStream.Seek(0, SeekOrigin.Begin);

                    // Lines are skipped until the first one that starts with "IP=". The line right
                    // after it is taken as the mailbox line. If no IP line exists, ReadLine
                    // returns null, the call on it throws, and the file is left unchanged.
                    string strIP = sr.ReadLine(); //skip the "IP=" line
                    while (!strIP.StartsWith("IP="))
                        strIP = sr.ReadLine();

                    string strVM = sr.ReadLine(); //again, skip the "MSG=" line.
                    sr.Close();

                    // The old lines are used as regex patterns on the full text. The IP line
                    // becomes "IP=" plus the new address and ";", and the next line becomes "MBX="
                    // plus the extension and ";".
                    sTemp = Regex.Replace(sTemp, strIP, "IP=" + strVMIPAddress + ";");
                    sTemp = Regex.Replace(sTemp, strVM, "MBX=" + CDataBuffer.strExt + ";");

                    CDebugLog.writeInfo("[VMA] VMClient.ini content:" + sTemp);

                    // The rebuilt text overwrites the whole file in place.
                    StreamWriter sw = new StreamWriter(strCAVMAClientIniPath);
                    sw.Write(sTemp);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[VMA-UpdateVMClient]" + ex.Message.ToString());
            }
        }

        
        // RF28.1-Set DoorphoneButtons to nutral colour if moveto to Settings Tab
        public void SetDoorphoneButton()
        {
            // Does nothing while the function key dialog does not exist.
            if (this.FuncKey_Dialog != null)
            {
                this.FuncKey_Dialog.SetDoorphoneButton();
            }

        }

        // RF28.1-Set DoorphoneButtons to Original Look
        public void UnsetDoorphoneButton()
        {
            if (this.FuncKey_Dialog != null)
            {
                // Does nothing while the function key dialog does not exist, matching
                // SetDoorphoneButton.
                this.FuncKey_Dialog.UnsetDoorphoneButton();
            }
        }

        //RF#36- function to insert the outlook number into the Dial Box
        public void InsertDialNumber()
        {
            // The number taken from the contact info is passed through the dial modifier with an
            // empty second argument and false, and the result replaces the dial box text.
            cbDialBox.Text = CA.CallControl.CDialModifier.GetInstance().ModifyPhoneNumber(CDataBuffer.outlookInfo.strNumber, string.Empty, false);
        }

    }
}
