/*
 * Keeps a file listing the calls currently tracked for a CRM application, in CSV or XML. Callers
 * add, swap or remove call IDs. Each refresh runs a background worker that creates the target
 * folder; its completion handler recreates the file, builds call records from the incoming and
 * active call tables of CClsCallControl, and hands them to the chosen ICallLogFormat writer. After
 * a successful write, the ID list is cut down to the calls found in those tables. Folder or file
 * failures are logged and shown in one message box until a later write succeeds or the feature is
 * switched back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using CA.CallControl;
using Components.CDialog;
using CA.Main;
using LoggerIF;

namespace CA.CRM
{
    /// <summary>
    /// [CCallLog] Saving current calls information to file for CRM integration.
    /// </summary>
    public class CCallLog
    {
        #region Private Member

        /// <summary>
        /// Call IDs to report; after each successful write only the IDs that still have a row in
        /// the call tables are kept.
        /// </summary>
        private List<string> lstCallID = null;
        /// <summary>
        /// Records from the last successful write; updateCallInfo replaces the whole list rather
        /// than merging into it.
        /// </summary>
        private List<CCallInformation> lstCallInfo = null;

        /// <summary>
        /// File name appended to the folder given in StrPath to form strFullPath.
        /// </summary>
        private readonly string strFileName = @"CaCallStatus.dat";
        private string strFullPath = string.Empty;
        private string strPath = string.Empty;
        private writeMode wmMode;
        /// <summary>
        /// Lets DisplayFileAccessErrorMsg show one box at a time; cleared when a box is shown, set
        /// again by a successful write or by enabling the feature.
        /// </summary>
        private bool bDisplayFileAccessErrorMsg = true;
        private bool bFeatureEnable = true;
        private List<CMessageBox> lstMessageBox = null;
        /// <summary>
        /// Write stream to strFullPath, reopened by each completed directory check and closed
        /// before the file is deleted.
        /// </summary>
        private FileStream logFileStream = null;

        #endregion Private Member

        #region BackgroundWorker

        //Check directory BackgroundWorker
        private BackgroundWorker bgworkerCheckDirectory = null;

        #endregion BackgroundWorker

        #region Properties

        /// <summary>
        /// [StrPath] Gets or sets Path of the CallLog file.
        /// </summary>
        public string StrPath
        {
            get { return strPath; }
            // Builds the full file path and deletes the file at the old path when the path
            // changes. The value must not be null, which is why the constructor only assigns
            // non-empty paths. Example: C:\Logs and C:\Logs\ both give C:\Logs\CaCallStatus.dat.
            set
            {
                string path = value;
                if (!value.EndsWith(@"\"))
                {
                    path += @"\";
                }
                path += strFileName;

                // strFullPath starts empty, so the first assignment always goes through
                // DeleteCallLogFile and removes any file already at the new path.
                if (!strFullPath.Equals(path))
                {
                    //remove previous log file.
                    DeleteCallLogFile(false);
                }
                strFullPath = path;
                strPath = value;
            }
        }

        /// <summary>
        /// [WmMode] Gets or sets Mode of the CallLog file.
        /// </summary>
        public writeMode WmMode
        {
            get { return wmMode; }
            set { wmMode = value; }
        }

        /// <summary>
        /// [FeatureEnable] Gets or sets Indicate the Feature is enable or disable.
        /// Default value is true
        /// </summary>
        public bool FeatureEnable
        {
            get { return bFeatureEnable; }
            // Switching on triggers a refresh and rearms the error box; switching off stops
            // refreshes and ID removals, while AddCall and ChangeCall still collect IDs.
            set
            {
                bFeatureEnable = value;
                if (value == true)
                {
                    updateCallLog();
                    //enable access denied show message box
                    bDisplayFileAccessErrorMsg = true;
                }
            }
        }

        public FileStream LogfileStream
        {
            get { return logFileStream; }
            set { logFileStream = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// [CCallLog - Constructor] Initial object. A path where call log-file should be saved and the write mode.
        /// </summary>
        /// <param name="path">Path where CallLogFile should be saved.</param>
        /// <param name="mode">Write mode. Possible Values: CSV, XML.</param>
        public CCallLog(string path, writeMode mode)
        {
            // With a null or empty path StrPath is left unset, so strPath stays empty; the
            // directory check started below then fails and is reported through
            // DisplayFileAccessErrorMsg.
            if (!string.IsNullOrEmpty(path))
            {
                StrPath = path;
            }
            else
            {
                CErrorLog.writeError("[CCallLog - Constructor] Path not valid.");
            }
            // Handlers are attached before the first RunWorkerAsync below; DeleteCallLogFile(true)
            // detaches them again.
            bgworkerCheckDirectory = new BackgroundWorker();
            bgworkerCheckDirectory.DoWork += bgworkerCheckDirectory_DoWork;
            bgworkerCheckDirectory.RunWorkerCompleted += bgworkerCheckDirectory_RunWorkerCompleted;

            wmMode = mode;

            bFeatureEnable = true;

            lstCallID = new List<string>();
            lstCallInfo = new List<CCallInformation>();
            lstMessageBox = new List<CMessageBox>();

            // This first check gets the folder as given, while updateCallLog passes the folder
            // taken from strFullPath; either way the file is opened and written in the completion
            // handler.
            bgworkerCheckDirectory.RunWorkerAsync(strPath);
        }

        #endregion Constructors

        #region Other functions

        /// <summary>
        /// [AddCall] add call's ID into the CallLog File
        /// </summary>
        public void AddCall(string callID)
        {
            // Duplicate IDs are ignored; the refresh still runs when the ID was already listed,
            // and it does nothing while the feature is off.
            if (!lstCallID.Contains(callID))
            {
                lstCallID.Add(callID);
            }
            updateCallLog();
        }

        /// <summary>
        /// [ChangeCall] change the state of the CallLog File.
        /// </summary>
        public void ChangeCall(string callID)
        {
            // Ensures the ID is listed once and refreshes the file, with the same rules as
            // AddCall.
            if (!lstCallID.Contains(callID))
            {
                lstCallID.Add(callID);
            }
            updateCallLog();
        }

        /// <summary>
        /// The new ID goes to the end of the list and no refresh runs. If the old ID is absent
        /// nothing changes; if the new one is already listed it ends up held twice.
        /// </summary>
        public void SwapCallID(string pstrOldID, string pstrNewID)
        {
            if (lstCallID.Contains(pstrOldID))
            {
                lstCallID.Remove(pstrOldID);
                lstCallID.Add(pstrNewID);
            }
        }

        /// <summary>
        /// Builds records for the listed IDs, reading the incoming table first and then the active
        /// table and skipping rows marked deleted, and returns them sorted by start time. The local
        /// list hides the field of the same name. Returns an empty list at once when no IDs are
        /// tracked.
        /// </summary>
        private List<CCallInformation> getCallInfoList()
        {
            List<CCallInformation> lstCallInfo = new List<CCallInformation>();

            //if there is nothing, return empty list
            if (lstCallID.Count == 0)
            {
                return lstCallInfo;
            }

            //incoming call
            foreach (System.Data.DataRow dr in CClsCallControl.dtblIncomingCall.Rows)
            {
                if (dr.RowState != System.Data.DataRowState.Deleted && lstCallID.Contains(dr["id"].ToString()) == true)
                {
                    CCallInformation callInfo = new CCallInformation();
                    callInfo.CallID = dr["id"].ToString();

                    // Doorphone and Sensor calls get an empty caller ID instead of the extension.
                    if (dr["dcCallType"].ToString() == "Doorphone" || dr["dcCallType"].ToString() == "Sensor")
                    {
                        callInfo.CLI = String.Empty;
                    }
                    else
                    {
                        callInfo.CLI = dr["dcCallExtension"].ToString();
                    }

                    callInfo.DDI = dr["dcDDINumber"].ToString();

                    // An unparsable start time falls back to the current time, which also decides
                    // the call's place in the sort.
                    if (!DateTime.TryParse(dr["dcHistoryStartTime"].ToString(), out callInfo.StartDateTime))
                    {
                        callInfo.StartDateTime = DateTime.Now;
                        CErrorLog.writeError("[CCallLog.getCallInfoList] Parsing history start time fail. Using DateTime.Now");
                    }
                    lstCallInfo.Add(callInfo);
                }
            }

            //active call
            foreach (System.Data.DataRow dr in CClsCallControl.dtblActiveCall.Rows)
            {
                if (dr.RowState != System.Data.DataRowState.Deleted)
                {
                    string callId = dr["id"].ToString();
                    if (lstCallID.Contains(callId))
                    {
                        CCallInformation callInfo = new CCallInformation();
                        callInfo.CallID = dr["id"].ToString();

                        if (dr["dcCallType"].ToString() == "Doorphone" || dr["dcCallType"].ToString() == "Sensor")
                        {
                            callInfo.CLI = String.Empty;
                        }
                        else
                        {
                            callInfo.CLI = dr["dcCallExtension"].ToString();
                        }

                        callInfo.DDI = dr["dcDDINumber"].ToString();

                        if (!DateTime.TryParse(dr["dcHistoryStartTime"].ToString(), out callInfo.StartDateTime))
                        {
                            callInfo.StartDateTime = DateTime.Now;
                            CErrorLog.writeError("[CCallLog.getCallInfoList] Parsing history start time fail. Using DateTime.Now");
                        }

                        // Skips an active row only when ExistInCallInfoList finds both its caller
                        // ID and its call ID, so a call whose incoming row already gave the same
                        // caller ID is written once.
                        if (!ExistInCallInfoList(lstCallInfo, callInfo.CLI, callInfo.CallID))
                        {
                            lstCallInfo.Add(callInfo);
                        }
                    }
                }
            }

            // Ascending order puts the earliest call first; List.Sort is not stable, so records
            // with equal start times may come out in any order.
            lstCallInfo.Sort(new Comparison<CCallInformation>(CompareCallInfosByDateTime));

            return lstCallInfo;
        }

        /// <summary>
        /// [RemoveAllCallID] removes all CallIDs from the list.
        /// </summary>
        public void RemoveAllCallID()
        {
            // Does nothing while the feature is off, so the IDs stay listed.
            if (!bFeatureEnable)
            {
                return;
            }

            lstCallID.Clear();
        }

        /// <summary>
        /// [RemoveCallID] remove callID from callID list.
        /// </summary>
        /// <param name="callID">callID should remove from list.</param>
        public bool RemoveCallID(string callID)
        {
            if (!bFeatureEnable)
            {
                return false;
            }

            // Returns true only when the feature is on and the ID was listed; the file is not
            // refreshed here.
            if (lstCallID.Contains(callID))
            {
                lstCallID.Remove(callID);
                return true;
            }
            return false;
        }

        /// <summary>
        /// [updateCallLog] update callLog file with information associated with the CallID.
        /// </summary>
        public void updateCallLog()
        {
            if (!bFeatureEnable)
            {
                return;
            }

            try
            {
                string folderPath = Path.GetDirectoryName(strFullPath);

                // A refresh requested while the worker is still running is dropped, not queued;
                // the running pass reads the call tables only when it completes.
                if ((bgworkerCheckDirectory != null) && (!bgworkerCheckDirectory.IsBusy))
                {
                    bgworkerCheckDirectory.RunWorkerAsync(folderPath);
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CCallLog.updateCallLog] " + e.Message);
            }
        }

        /// <summary>
        /// [updateCallInfo] update call info into the file for CRM Integration.
        /// </summary>
        private void updateCallInfo()
        {
            // Nothing is written until the completion handler has opened the stream.
            if (LogfileStream == null)
            {
                return;
            }

            List<CCallInformation> lstCallInfoTmp = getCallInfoList();

            // List.Equals compares references and getCallInfoList returns a new list each time, so
            // this branch runs on every call.
            if (!lstCallInfoTmp.Equals(lstCallInfo))
            {
                bool successWrite = WriteCallLog(lstCallInfoTmp);
                if (successWrite == true)
                {
                    lstCallInfo.Clear();
                    lstCallInfo = lstCallInfoTmp;

                    // Rebuilds the ID list from the written records, dropping IDs with no row in
                    // either table. Example: IDs {A, B} with only A in the tables leaves {A}.
                    lstCallID.Clear();
                    foreach (CCallInformation callInfo in lstCallInfo)
                    {
                        lstCallID.Add(callInfo.CallID);
                    }

                    // enable access denied show message box
                    if (!bDisplayFileAccessErrorMsg)
                    {
                        bDisplayFileAccessErrorMsg = true;
                    }
                }// end if(successWrite == true)
            }
        }

        /// <summary>
        /// [WriteCallLog] writes information into callLogFile in the specific format.
        /// </summary>
        private bool WriteCallLog(List<CCallInformation> lstCallInfoTmp)
        {
            try
            {
                ICallLogFormat format = null;

                // A mode other than CSV or XML leaves format null and returns false, so the ID
                // list is left as it was.
                switch (wmMode)
                {
                    case writeMode.CSV:
                        format = new CCallLogFormat_CSV();
                        break;
                    case writeMode.XML:
                        format = new CCallLogFormat_XML();
                        break;
                    default:
                        break;
                }
                if (format != null)
                {
                    // Both writers log and swallow exceptions thrown inside their own try blocks,
                    // so those failures do not reach the catch below and count as success.
                    format.WriteCallLog(lstCallInfoTmp, this.LogfileStream);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // The stream is disposed but the field keeps it; the next completed directory
                // check closes it and opens a new one.
                if (LogfileStream != null)
                {
                    LogfileStream.Dispose();
                }
                CErrorLog.writeError("[CCallLog.WriteCallLog] " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// [DeleteCallLog] deletes the callLogFile.
        /// </summary>
        internal bool DeleteCallLogFile(bool bFlag)
        {
            // False is used by StrPath when the path changes; true also detaches the worker
            // handlers, after which refreshes no longer reopen or write the file.
            try
            {
                if (LogfileStream != null)
                {
                    LogfileStream.Close();
                }

                if (File.Exists(strFullPath))
                {
                    File.Delete(strFullPath);
                }

                if ((bFlag) && (bgworkerCheckDirectory != null))
                {
                    bgworkerCheckDirectory.DoWork -= bgworkerCheckDirectory_DoWork;
                    bgworkerCheckDirectory.RunWorkerCompleted -= bgworkerCheckDirectory_RunWorkerCompleted;
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CCallLog.DeleteCallLog] " + e.Message);
                return false;
            }
            return true;
        }

        private void DisplayFileAccessErrorMsg()
        {
            if (bDisplayFileAccessErrorMsg)
            {
                bDisplayFileAccessErrorMsg = false;

                CMessageBox msgBox = new CMessageBox();
                lstMessageBox.Add(msgBox);
                msgBox.showMsgBox(CConstant.GetInstance.CRM_MBX_PATH_ACCESSDENIED2,
                                  CMessageBox.buttontype.OK,
                                  CConstant.GetInstance.CA_APPNAME,
                                  CMessageBox.iconType.EXCLAMATION);
            }
        }

        /// <summary>
        /// Returns true only if the list holds a record with this caller ID and also a record with
        /// this call ID; the two loops are separate, so they may match different records. A null or
        /// empty list gives false.
        /// </summary>
        private bool ExistInCallInfoList(List<CCallInformation> pListCallInfo, string pstrCallerId, string pstrCallId)
        {
            bool bExist = false;
            int iNum = 0;
            if (pListCallInfo != null && pListCallInfo.Count > 0)
            {
                foreach (CCallInformation info in pListCallInfo)
                {
                    if (info.CLI.Equals(pstrCallerId))
                    {
                        iNum++;
                        break;
                    }
                }

                if (iNum >= 1)
                {
                    foreach (CCallInformation info2 in pListCallInfo)
                    {
                        if (info2.CallID.Equals(pstrCallId))
                        {
                            bExist = true;
                            break;
                        }
                    }
                }
            }

            return bExist;
        }

        /// <summary>
        /// Orders by StartDateTime; negative when A started first.
        /// </summary>
        private int CompareCallInfosByDateTime(CCallInformation pCallInfoA, CCallInformation pCallInfoB)
        {
            int result = pCallInfoA.StartDateTime.CompareTo(pCallInfoB.StartDateTime);

            return result;
        }

        #endregion Other functions

        #region Background Worker Events

        /// <summary>
        /// Runs on a pool thread; CreateDirectory returns a DirectoryInfo whether or not the folder
        /// already exists. Exceptions are stored in Result instead of thrown, because a thrown one
        /// would make reading Result in the completion handler throw.
        /// </summary>
        private void bgworkerCheckDirectory_DoWork(object sender, DoWorkEventArgs e)
        {
            string folderPath = (string)e.Argument;

            try
            {
                e.Result = Directory.CreateDirectory(folderPath);
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Opens the file and writes the current calls when the folder is usable; an exception
        /// result is logged and reported through DisplayFileAccessErrorMsg. A null Result, as when
        /// no DoWork handler is attached, does neither.
        /// </summary>
        private void bgworkerCheckDirectory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result is DirectoryInfo)
            {
                //Open file stream
                try
                {
                    // The old stream is closed first so the new FileMode.Create open is not
                    // blocked by this object's own write handle.
                    if (LogfileStream != null)
                    {
                        LogfileStream.Close();
                    }
                    // FileMode.Create truncates the file, so it holds only the current call list.
                    // The CRM application reads it meanwhile: FileShare.Read is the Windows
                    // default that Mono does not apply to a write-only stream.
                    LogfileStream = new FileStream(strFullPath, FileMode.Create, FileAccess.Write, FileShare.Read);

                    updateCallInfo();
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[CCallLog - Constructor] " + ex.Message);
                    DisplayFileAccessErrorMsg();
                }
            }
            else if (e.Result is Exception)
            {
                Exception ex = e.Result as Exception;
                CErrorLog.writeError("[CCallLog.Constructor] " + ex.Message);
                DisplayFileAccessErrorMsg();
            }
        }

        #endregion Background Worker Events

        /// <summary>
        /// Closes each error box opened by DisplayFileAccessErrorMsg that is still open, then
        /// forgets them all.
        /// </summary>
        public void CloseMessageBoxes()
        {
            foreach (CMessageBox messageBox in lstMessageBox)
            {
                if (!messageBox.IsDisposed)
                {
                    messageBox.Close();
                }
            }

            if (lstMessageBox.Count > 0)
            {
                lstMessageBox.Clear();
            }
        }
    }


    /// <summary>
    /// [CCallLogFormat_CSV] writes callLog in CSV format.
    /// </summary>
    public class CCallLogFormat_CSV : ICallLogFormat
    {
        #region Properties

        /// <summary>
        /// Lines end in CR LF and fields are separated by commas, without quoting.
        /// </summary>
        private string strCSVLineBreak = "\r\n";
        private string strCSVSeperator = ",";
        /// <summary>
        /// Used with the invariant culture, so the slashes and colons come out literally whatever
        /// the system locale.
        /// </summary>
        private string strDateFormat = "dd/MM/yyyy";
        private string strTimeFormat = "HH:mm:ss";

        #endregion Properties

        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public CCallLogFormat_CSV() { }

        #endregion Constructors

        #region Destructor

        ~CCallLogFormat_CSV()
        {
        }

        public virtual void Dispose()
        {
        }

        #endregion Destructor

        #region ICallLogFormat Members

        /// <summary>
        /// [WriteCallLog] writes call-Log for current call with the specific format.
        /// </summary>
        /// <param name="lstCallInfoTmp">List contains information about the all calls.</param>
        /// <param name="fs">FileStream for file access.</param>
        public void WriteCallLog(List<CCallInformation> lstCallInfoTmp, System.IO.FileStream fs)
        {
            String callInfoString = String.Empty;

            // if the CallInfoList is empty
            if (lstCallInfoTmp.Count == 0)
            {
                // Writes zero bytes; the stream was opened with FileMode.Create, so the file stays
                // empty.
                fs.Write(Encoding.ASCII.GetBytes(callInfoString), 0, Encoding.ASCII.GetByteCount(callInfoString));
                return;
            }

            // Each call becomes one line: caller ID, DDI, date, time. Example: caller 201 and DDI
            // 5550 give 201,5550, followed by the day/month/year date, a comma and the 24-hour
            // time.
            foreach (CCallInformation callInfo in lstCallInfoTmp)
            {
                callInfoString += callInfo.CLI;
                callInfoString += strCSVSeperator;
                callInfoString += callInfo.DDI;
                callInfoString += strCSVSeperator;
                callInfoString += callInfo.StartDateTime.ToString(this.strDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                callInfoString += strCSVSeperator;
                callInfoString += callInfo.StartDateTime.ToString(this.strTimeFormat, System.Globalization.CultureInfo.InvariantCulture);
                callInfoString += strCSVLineBreak;
            }

            try
            {
                // Encoding.ASCII turns any non-ASCII character into a question mark; Flush pushes
                // the bytes to the file so the CRM reader sees them.
                fs.Write(Encoding.ASCII.GetBytes(callInfoString), 0, Encoding.ASCII.GetByteCount(callInfoString));
                fs.Flush();
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[CCallLogFormat_CSV.WriteCallLog] " + e.Message);
            }
        }

        #endregion ICallLogFormat Members
    }//class CCallLogFormat_CSV

    /// <summary>
    /// [CCallLogFormat_XML] writes callLog in XML format
    /// </summary>

    public class CCallLogFormat_XML : ICallLogFormat
    {
        #region Properties

        private string strDateFormat = "dd/MM/yyyy";
        private string strTimeFormat = "HH:mm:ss";

        #endregion Properties

        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public CCallLogFormat_XML()
        {
        }

        #endregion Constructors

        #region Destructor

        ~CCallLogFormat_XML()
        {
        }

        public virtual void Dispose()
        {
        }

        #endregion Destructor

        #region ICallLogFormat Members

        /// <summary>
        /// [WriteCallLog] writes call-Log for current call with the specific format.
        /// </summary>
        /// <param name="lstCallInfoTmp">List contains information about the all calls.</param>
        /// <param name="fs">FileStream for file access.</param>
        public void WriteCallLog(List<CCallInformation> lstCallInfoTmp, System.IO.FileStream fs)
        {
            try
            {
                string callInfoString = String.Empty;

                // Return callInfo as empty string
                if (lstCallInfoTmp.Count == 0)
                {
                    fs.Write(Encoding.ASCII.GetBytes(callInfoString), 0, Encoding.ASCII.GetByteCount(callInfoString));
                    return;
                }

                // The writer wraps the caller's stream and is flushed but not closed, so the
                // stream stays open for CCallLog to close. No XML declaration is written, only the
                // CRM root element.
                System.Xml.XmlTextWriter xmlWriter = new System.Xml.XmlTextWriter(fs, Encoding.ASCII);
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                xmlWriter.Indentation = 4;
                xmlWriter.WriteStartElement("CRM");
                // Each call becomes a CallRecord element with CallerID, DDI, Date and Time
                // children, indented by four spaces per level.
                foreach(CCallInformation callInfo in lstCallInfoTmp)
                {
                    xmlWriter.WriteStartElement("CallRecord");
                    xmlWriter.WriteStartElement("CallerID");
                    xmlWriter.WriteString(callInfo.CLI);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("DDI");
                    xmlWriter.WriteString(callInfo.DDI);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("Date");
                    xmlWriter.WriteString(callInfo.StartDateTime.ToString(this.strDateFormat, System.Globalization.CultureInfo.InvariantCulture));
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("Time");
                    xmlWriter.WriteString(callInfo.StartDateTime.ToString(this.strTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
                xmlWriter = null;
            }
            catch (System.Exception ex)
            {
                // Errors are only logged, so CCallLog counts the write as successful.
                CErrorLog.writeError("[CCallLogFormat_XML.WriteCallLog] " + ex.Message);
            }
        }

        #endregion ICallLogFormat Members
    }//class CCallLogFormat_XML
}
