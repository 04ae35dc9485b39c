using System;
using System.Windows.Forms;
using System.Collections;
using CA.Main;
using Components.CDialog;
using Components.CCustomItems;
using System.Data;
using System.Data.SQLite;
using ClientEngine.DataStructure;
using System.Collections.Generic;
using CA.DataBase;
using System.Drawing;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;
using CA.TextMemo;
using System.Threading;
using System.Net.Sockets;
using CA.DataAccess;
using Components;
using CA.NetworkDataStorage;
using System.Globalization;
using IniFiles;
using CA.Common;

namespace CA.CallControl
{
    #region Class

    partial class CClsCallControl
    {
        #region Public Methods

        /// <summary>
        /// ShowTransferConfInfo.
        /// </summary>
        /// <param name="strCallID">strCallID</param>
        /// <param name="iTransferConf">0 - transfer, 1 - conference</param>
        public void ShowTransferConfInfo(string strCallID, int iTransferConf)
        {
            // boSetFocus starts as false, so a DBNull in the Call_ChkBox column takes the dialog
            // path rather than the focus-only path.
            var boSetFocus = false;

            try
            {
                // Only the first login-info row is read; the DBNull check keeps the bool cast from
                // throwing when the setting was never stored.
                if (CDataBuffer.dtblLoginInfo.Rows[0]["Call_ChkBox"] != DBNull.Value)
                {
                    boSetFocus = (bool)CDataBuffer.dtblLoginInfo.Rows[0]["Call_ChkBox"];
                }

                // When the setting is true the dialog is skipped entirely and the else branch only
                // moves focus to the main window for this call ID.
                if (!boSetFocus)
                {
                    // The dialog opens when there is exactly one active call that is Talking or
                    // Conferenced, or when isExistHoldPending reports no pending hold; with two
                    // active calls and a pending hold nothing is shown.
                    if ((dtblActiveCall.Rows.Count == 1 &&
                             (CDataBuffer.strCallState == "Talking" ||
                                    CDataBuffer.strCallState == "Conferenced")) ||
                        !isExistHoldPending())
                    {

                        // The dialog receives the call ID and the mode flag, where 0 means
                        // transfer and 1 means conference.
                        CTransferConfInfo frmTransferConfInfo = new CTransferConfInfo(strCallID, iTransferConf);
                        // ShowDialog is modal, so the lines below run only after the user closes
                        // the transfer/conference dialog.
                        frmTransferConfInfo.ShowDialog();

                        if (frmTransferConfInfo != null)
                        {
                            // A form shown with ShowDialog is hidden, not disposed, when it
                            // closes, so it is disposed here explicitly.
                            frmTransferConfInfo.Dispose();
                            frmTransferConfInfo = null;
                        }

                        // bCloseTransferConf is read after the dialog returns; when it is set,
                        // focus goes back to the main window and the flag is cleared so the next
                        // dialog starts from false.
                        if (CDataBuffer.bCloseTransferConf)
                        {
                            GetCallControlInstance().SetFocusToMain(strCallID);
                            CDataBuffer.bCloseTransferConf = false;
                        }
                    }
                }
                else
                {
                    GetCallControlInstance().SetFocusToMain(strCallID);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing login row, is logged and swallowed, and the
                // caller gets no signal.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - ShowTransferConfInfo] - " + ex.Message.ToString());
            }

        }

        /// <summary>
        /// Close all CallControl Window.
        /// </summary>
        public void CloseCallControlWin(bool bIshowMsg)
        {
            string strCallID = "";
            int iCount = 0;

            try
            {
                // The message and window teardown happen only when some incoming, active or
                // callback window exists; the CC_Mode save, the parked-call closing and the VM
                // transfer closing below run in every case.
                if ((dtblIncomingCall.Rows.Count > 0 || dtblActiveCall.Rows.Count > 0)
                    || (CMain.htCallBack != null && CMain.htCallBack.Count > 0))
                {

                    // bIshowMsg lets callers close the windows silently; when it is true a
                    // LAN-disconnected error box is shown first and blocks until it is dismissed.
                    if (bIshowMsg)
                    {
                        // frmMessageBox is reused while it is alive and recreated otherwise;
                        // afterwards it is closed, disposed and set to null so the next call
                        // starts with a fresh instance.
                        if (frmMessageBox == null || frmMessageBox.IsDisposed)
                            frmMessageBox = new CMessageBox();

                        frmMessageBox.showMsg(CConstant.GetInstance.MBX_LANDISCONNECTED, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME, CMessageBox.iconType.errorIcon);
                        frmMessageBox.Close();
                        frmMessageBox.Dispose();
                        frmMessageBox = null;
                    }

                    //close all incoming call window
                    if (dtblIncomingCall.Rows.Count > 0)
                    {
                        // The loop indexes forward because nothing inside it removes rows from
                        // dtblIncomingCall; the table is cleared in one step after the loop.
                        for (int i = 0; i < dtblIncomingCall.Rows.Count; i++)
                        {
                            // The row's id is the key into CMain.htIncomingCalls, so every
                            // incoming row is expected to have a matching window there.
                            strCallID = dtblIncomingCall.Rows[i]["id"].ToString();
                            ((CCallControl_IncomingCall)CMain.htIncomingCalls[strCallID]).Close();
                            ((CCallControl_IncomingCall)CMain.htIncomingCalls[strCallID]).Dispose();
                            // For each call the window is closed and disposed, its hashtable entry
                            // removed, any media playing for it stopped and its second web page
                            // closed, so no per-call popup state is left behind.
                            CMain.htIncomingCalls.Remove(strCallID);
                            CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(strCallID);
                            GetCallControlInstance().CloseWebPopUp(strCallID);
                        }

                        // The rows are cleared only after every window has been handled, because
                        // the loop reads call IDs from these rows.
                        dtblIncomingCall.Rows.Clear();

                    }

                    //close all active call window
                    iCount = dtblActiveCall.Rows.Count;
                    // The count is captured before the loop and every pass reads row 0, so the
                    // loop moves through the table only as far as RemoveActiveCallItem drops that
                    // first row; anything left is cleared after the loop.
                    if (iCount > 0)
                    {
                        for (int i = 0; i < iCount; i++)
                        {
                            strCallID = dtblActiveCall.Rows[0]["id"].ToString();

                            // A row with no window in htActiveCalls is skipped here and is left
                            // for the Rows.Clear below.
                            if (CMain.htActiveCalls.Contains(strCallID))
                            {
                                ((CCallControl)CMain.htActiveCalls[strCallID]).CheckHandle();
                                ((CCallControl)CMain.htActiveCalls[strCallID]).Close();
                                ((CCallControl)CMain.htActiveCalls[strCallID]).Dispose();

                                CMain.htActiveCalls.Remove(strCallID);
                                // RemoveActiveCallItem is passed false as its second argument; the
                                // window itself has already been closed and disposed above.
                                GetCallControlInstance().RemoveActiveCallItem(strCallID, false);
                                CWindowsMediaPlayer.GetPlayerInstance().StopPlayMedia(strCallID);
                                GetCallControlInstance().CloseWebPopUp(strCallID);
                            }
                        }

                        dtblActiveCall.Rows.Clear();
                    }

                    //close all callback window
                    if (CMain.htCallBack != null && CMain.htCallBack.Count > 0)
                    {
                        // Callback windows are disposed without a separate Close call, and the
                        // hashtable is emptied after the loop because entries cannot be removed
                        // while its Values are being enumerated.
                        foreach (CCallControl_CallBack cCallBack in CMain.htCallBack.Values)
                        {
                            cCallBack.Dispose();
                        }
                        CMain.htCallBack.Clear();
                    }
                }

                // When CWrapManager.Find locates the login-info record, CDataBuffer.iCCMode is
                // written to its CC_Mode field and the table is updated, so the mode is saved even
                // when no call windows were open.
                if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_loginInfo))
                {
                    CWrapManager.Set("CC_Mode", CDataBuffer.iCCMode);
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_loginInfo);
                }

                //close all park call window
                CParkCall frmParkCall;

                // Each CParkCall form is closed while the hashtable is enumerated, and the
                // hashtable is cleared once afterwards.
                if ((CMain.htParkedCall.Count > 0))
                {
                    foreach (DictionaryEntry entry in CMain.htParkedCall)
                    {
                        frmParkCall = (CParkCall)entry.Value;
                        frmParkCall.Close();
                    }

                    CMain.htParkedCall.Clear();
                }

                //close all VM transfer window
                CloseVMTransferWin();

            }
            catch (Exception ex)
            {
                // Errors are logged only; any windows not yet reached when the exception occurred
                // stay open.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - CloseCallControlWin]" + ex.Message.ToString());
            }

        }

        /// <summary>
        /// *****************Function: OpenDefaultBrowser***********************
        /// Summary: Launch web url after acknowledge a call
        /// **********
        /// Parameters: string strUrl
        /// **********
        /// </summary>
        public static void OpenDefaultBrowser(string strUrl)
        {
            // An empty URL does nothing; the empty check runs before the try block.
            if (!strUrl.Equals(""))
            {
                try
                {
                    // The default value of HKEY_CLASSES_ROOT\.htm names the file-type key whose
                    // shell\open\command value holds the browser launch command.
                    RegistryKey key = Registry.ClassesRoot.OpenSubKey(".htm");
                    string valueName = (string)key.GetValue(null);

                    if (valueName.Length > 0)
                    {
                        // A default value X becomes the subkey path X\shell\open\command.
                        valueName = String.Format(@"{0}\shell\open\command", valueName);
                        key = Registry.ClassesRoot.OpenSubKey(valueName);

                        // Get path of default web browser 
                        string strBrowser = (string)key.GetValue(null);
                        // The command normally has arguments after the executable, so everything
                        // after the last ".exe" (matched case-insensitively) is cut and the quotes
                        // are removed; "\"C:\B\b.exe\" -url \"%1\"" yields C:\B\b.exe.
                        int iStrLen = strBrowser.LastIndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                        string strNewPath = strBrowser.Substring(0, iStrLen + 4);
                        strNewPath = strNewPath.Replace("\"", "");

                        // If trimming left an empty string, the raw command text is kept as the
                        // file to start.
                        if (strNewPath.Length > 0)
                        {
                            strBrowser = strNewPath;
                        }

                        // The URL is the only argument, and the process is not recorded anywhere,
                        // so CloseWebPopUp cannot close a page opened through this overload.
                        Process p = new Process();
                        ProcessStartInfo psi = new ProcessStartInfo(strBrowser);

                        psi.Arguments = strUrl;
                        psi.CreateNoWindow = true;

                        p.StartInfo = psi;
                        p.Start();
                    }
                }
                catch (Exception ex)
                {
                    // Registry or start failures are logged and no browser opens.
                    LoggerIF.CErrorLog.writeError("[CClsCallControl - OpenDefaultBrowser]" + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// Opens up to two pages for one call: the first URL in one process and the second in
        /// another, with at most one running process of each kind per call ID, recorded in
        /// htWebFirst and htWeb.
        /// </summary>
        public static void OpenDefaultBrowser(string strFUrl, string strSUrl, string strWebCallID)
        {
            bool bFProcStarted = false;
            // The method returns when both URLs are empty; this check runs before the try block.
            if (strFUrl.Equals("") && strSUrl.Equals(""))
            {
                return;
            }

            // This fallback name is used when getBrowserPath returns empty, which happens when the
            // registry command's executable is not found on disk.
            string strBrowser = "iexplore.exe";

            try
            {
                //Get default browser path form registry

                string strGetPath = getBrowserPath();

                // A non-empty path from the registry replaces the fallback for both pages.
                if (strGetPath.Length > 0)
                {
                    strBrowser = strGetPath;
                }

                //First Url Will be Open

                if (!strFUrl.Equals(""))
                {
                    Process procShowFirst = new Process();
                    bool bFirstStillRunning = false;

                    //Previous process is still running, the first url is not opened again
                    if (htWebFirst.ContainsKey(strWebCallID))
                    {
                        if (((Process)htWebFirst[strWebCallID]).HasExited)
                        {
                            htWebFirst.Remove(strWebCallID);
                        }
                        else
                        {
                            bFirstStillRunning = true;
                        }
                    }

                    if (!bFirstStillRunning)
                    {
                        // The process object is registered before Start, so the entry exists even
                        // when starting fails and the exception is logged.
                        htWebFirst.Add(strWebCallID, procShowFirst);

                        ProcessStartInfo psi = new ProcessStartInfo(strBrowser);

                        psi.Arguments = strFUrl;
                        psi.CreateNoWindow = true;
                        // With UseShellExecute the file name is started through the shell rather
                        // than as a direct executable launch.
                        psi.UseShellExecute = true;
                        procShowFirst.StartInfo = psi;
                        procShowFirst.Start();
                        // bFProcStarted records that a first page was started in this call, which
                        // later triggers a short delay before the second page.
                        bFProcStarted = true;
                        // After the first URL process is started, Do not need to wait for process exit;
                    }
                }

                // Second Url will be open
                if (!strSUrl.Equals(""))
                {
                    // procShowWeb is a field, so it always refers to the most recently created
                    // second-page process, while htWeb keeps one per call ID.
                    procShowWeb = new Process();

                    //Previous process is still running, the second url is not opened again
                    if (htWeb.ContainsKey(strWebCallID))
                    {
                        // Unlike the first-URL check, a still-running second-page process for this
                        // call makes the whole method return.
                        if (((Process)htWeb[strWebCallID]).HasExited)
                        {
                            htWeb.Remove(strWebCallID);
                        }
                        else
                        {
                            return;
                        }
                    }

                    // This entry is what CloseWebPopUp looks up to close the page for the call.
                    htWeb.Add(strWebCallID, procShowWeb);

                    string sArguments = String.Empty;

                    // The path is compared in upper case, so any path containing IEXPLORE
                    // qualifies; version 8 or later gets "-nomerge" before the URL, and any other
                    // version or browser receives the URL alone.
                    if (strBrowser.ToUpper().Contains("IEXPLORE"))
                    {
                        int iIEVersion = 0;
                        iIEVersion = RetrieveIEVersionNumber();

                        if (iIEVersion >= 8)
                        {
                            sArguments = "-nomerge " + strSUrl;
                        }
                        else
                        {
                            sArguments = strSUrl;
                        }
                    }
                    else
                    {
                        sArguments = strSUrl;
                    }

                    ProcessStartInfo psi = new ProcessStartInfo(strBrowser);

                    psi.Arguments = sArguments;
                    psi.CreateNoWindow = true;
                    psi.UseShellExecute = true;
                    procShowWeb.StartInfo = psi;

                    // prevent the second browser opened before the first one
                    if (bFProcStarted)
                    {
                        // There is a 120 ms pause only when a first page was started in this same
                        // call, so the first browser process starts before the second.
                        Thread.Sleep(120);
                        bFProcStarted = false;
                    }

                    procShowWeb.Start();

                }


            }
            catch (Exception ex)
            {
                // Failures are logged; a process registered in htWeb before a failed Start keeps
                // its entry.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - OpenDefaultBrowser]" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// ******************************Function: OpenWebPopUp *********************
        /// Summary: Launch web pop-up after acknowledge a call
        /// **********
        /// Parameters: string strCallingNum, strCallType, string strCallID
        /// **********
        /// </summary>
        public void OpenWebPopUp(string strCallingNum, string strCallType, string strCallID)
        {
            List<string> strDoorphone;
            List<string> strSensor;

            // Doorphone and sensor calls arrive with a device number, which is replaced by the
            // doorphone or sensor number padded to two digits ("3" becomes "03") before the
            // contact lookup.
            if (strCallType == "Doorphone")
            {
                // IsDoorPhone returns null for an unknown device number; this parsing and indexing
                // sit outside the try block, so their exceptions reach the caller.
                strDoorphone = GetCallControlInstance().IsDoorPhone(int.Parse(strCallingNum));
                strCallingNum = string.Format("{0:00}", int.Parse(strDoorphone[0]));
            }
            else if (strCallType == "Sensor")
            {
                // The sensor case works the same way, using IsSensor's first element, the sensor
                // number.
                strSensor = GetCallControlInstance().IsSensor(int.Parse(strCallingNum));
                strCallingNum = string.Format("{0:00}", int.Parse(strSensor[0]));
            }

            // GetContactRow looks up the contact by the possibly rewritten number and the call
            // type; with no row nothing is opened and nothing is logged.
            DataRow dr = GetContactRow(strCallingNum, strCallType);

            try
            {
                if (dr != null)
                {
                    LoggerIF.CDebugLog.writeInfo("[Start] OpenWebPopUp: Phone number=" + strCallingNum + "(" + strCallType + ") on Call ID " + strCallID);
                    // nd_URL is opened as the first page and st_URL as the second, both tied to
                    // strCallID, so CloseWebPopUp(strCallID) can later close the second.
                    OpenDefaultBrowser(dr["nd_URL"].ToString(), dr["st_URL"].ToString(), strCallID);
                    LoggerIF.CDebugLog.writeInfo("[End] OpenWebPopUp: Phone number=" + strCallingNum + "(" + strCallType + ") on Call ID " + strCallID);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - OpenWebPopUp] - " + ex.Message.ToString());
            }

            if (dr != null)
            {
                // CancelEdit runs after the try block, so any pending edit on the contact row is
                // discarded whether or not the browser launch failed.
                dr.CancelEdit();
            }
        }

        /// <summary>
        /// *******************Function: CloseWebPopUp**************
        /// Summary: terminates the calling external process
        /// *******
        /// Parameters: string strCallID
        /// *******
        /// </summary>
        public void CloseWebPopUp(string strCallID)
        {
            // Only the second pages, recorded in htWeb, are handled; first pages in htWebFirst are
            // never closed here.
            if (htWeb.Count > 0 && htWeb.ContainsKey(strCallID))
            {
                try
                {
                    LoggerIF.CDebugLog.writeInfo("[Start] CloseWebPopUp: strCallID = " + strCallID);

                    // A process that has already exited needs no action, but its entry is still
                    // removed below.
                    if (!((Process)htWeb[strCallID]).HasExited)
                    {
                        // CloseMainWindow asks the browser to close its main window and returns
                        // false when there is no main window or the request cannot be sent; only
                        // then is the process killed.
                        if (!((Process)htWeb[strCallID]).CloseMainWindow())
                        {
                            // Unable to close the main window, Kill only the main process.
                            ((Process)htWeb[strCallID]).Kill();
                        }
                    }

                    // Removal comes after closing, so if Kill throws, the entry stays in htWeb and
                    // the catch logs the error.
                    htWeb.Remove(strCallID);

                    LoggerIF.CDebugLog.writeInfo("[End] CloseWebPopUp: strCallID = " + strCallID);
                }

                catch (Exception ex)
                {
                    LoggerIF.CErrorLog.writeError("[CClsCallControl - CloseWebPopUp] - " + ex.Message.ToString());
                }

            }
        }



        /// <summary>
        /// *********************Function: getBrowserPath*********
        /// Summary: Get path of web browser from registry
        /// *********
        /// Parameters: None
        /// *********
        /// </summary>
        private static string getBrowserPath()
        {
            string strBrowser = string.Empty;
            string valueName = string.Empty;
            int iStrLen;

            // This uses the same association lookup as OpenDefaultBrowser(string), but a
            // shell\open\command_backup key is preferred when present, with shell\open\command as
            // the fallback.
            RegistryKey key = Registry.ClassesRoot.OpenSubKey(".htm");
            string sKeyValue = (string)key.GetValue(null);

            valueName = string.Format(@"{0}\shell\open\command_backup", sKeyValue);
            key = Registry.ClassesRoot.OpenSubKey(valueName);
            if (key == null)
            {
                valueName = string.Format(@"{0}\shell\open\command", sKeyValue);
                key = Registry.ClassesRoot.OpenSubKey(valueName);
            }

            // When neither key exists strBrowser stays empty, and the existence check below
            // returns empty.
            if (key != null)
            {
                strBrowser = (string)key.GetValue(null);
                // The text up to and including the last ".exe" is kept and the quotes are
                // stripped, as in OpenDefaultBrowser(string).
                iStrLen = strBrowser.LastIndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                strBrowser = strBrowser.Substring(0, iStrLen + 4);
                strBrowser = strBrowser.Replace("\"", "");

            }
           
            // An empty result makes OpenDefaultBrowser fall back to its default executable name.
            if (!File.Exists(strBrowser))
            {
                // returns empty when the browser executable does not exist
                return string.Empty;
            }

            return strBrowser;
        }

        /// <summary>
        /// Close text memo reminder
        /// </summary>
        public void CloseTextMemoReminder(string strExt, bool bRemoveMemo)
        {
            // Reminder windows are keyed by extension; when no reminder is registered for strExt
            // the method does nothing, including the memo removal.
            if (CMain.htTxtMemoReminder.Count > 0 && CMain.htTxtMemoReminder.ContainsKey(strExt))
            {
                try
                {
                    ((CTextMemoReminder)CMain.htTxtMemoReminder[strExt]).Close();
                    CMain.htTxtMemoReminder.Remove(strExt);

                    // With bRemoveMemo set, the caller's stored memo is also deleted from the
                    // message table through RemoveLatestMemo.
                    if (bRemoveMemo)
                    {
                        RemoveLatestMemo(strExt);
                    }
                }
                catch (Exception ex)
                {
                    // Close or removal failures are logged; if Close throws, the hashtable entry
                    // stays.
                    LoggerIF.CErrorLog.writeError("[CClsCallControl - CloseTextMemoReminder] - " + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// *********************Function: IsLongDistanceCall - US14771********************************
        /// Summary: Check whether it is a long distance call
        /// * *****************************************************************************************
        /// * Parameters: strCallerID
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallerID"></param>
        /// <param name="strCallID"></param>
        /// <returns>boolean</returns>
        private bool IsLongDistanceCall(string strCallerID, string strCallID)
        {
            bool strResult = false;

            try
            {
                // Only an 11-character number starting with '1' qualifies, and only when the
                // RemoveFirstDigit option is on; "12223334444" is stored as "2223334444" and true
                // is returned, while a 10-digit number returns false with nothing stored.
                if (strCallerID.Length == 11 && strCallerID[0] == '1' && (bool)CDataBuffer.dtblOption.Rows[0]["RemoveFirstDigit"])
                {
                    // An existing entry for the call ID is overwritten, so repeated checks for one
                    // call keep a single trimmed number.
                    if (CMain.htLongDistanceCall.ContainsKey(strCallID))
                    {
                        CMain.htLongDistanceCall[strCallID] = strCallerID.Remove(0, 1);
                    }
                    else
                    {
                        CMain.htLongDistanceCall.Add(strCallID, strCallerID.Remove(0, 1));
                    }

                    strResult = true;
                }
            }
            catch (Exception ex)
            {
                // If the option column holds DBNull the cast throws, the error is logged and false
                // is returned.
                LoggerIF.CErrorLog.writeError("[CClsCallControl-IsLongDistanceCall]" + ex.Message.ToString());
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsDoorPhone*********************
        /// Summary: Check whether it is a Door Phone Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingDeviceNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingDeviceNum"></param>
        /// <returns>List of CDoorphoneList</returns>
        public List<string> IsDoorPhone(int strCallingDeviceNum)
        {
            List<string> strResult = null;

            // This is a linear search where the first entry with a matching device number wins and
            // gives [doorPhoneNo, memberName]; no match returns null rather than an empty list.
            foreach (CDataStructGetListMember.DoorphoneList doorphone in CDataBuffer.lstDoorphoneList)
            {
                if (doorphone.deviceNumber == strCallingDeviceNum)
                {
                    strResult = new List<string>();
                    strResult.Add(doorphone.doorPhoneNo);
                    strResult.Add(doorphone.memberName);
                    break;
                }
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsSensor*********************
        /// Summary: Check whether it is a Sensor Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingDeviceNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingDeviceNum"></param>
        /// <returns>List of CSensorList</returns>
        public List<string> IsSensor(int strCallingDeviceNum)
        {
            List<string> strResult = null;

            // It has the same shape as IsDoorPhone: the first match gives [sensorNo, memberName],
            // and no match gives null.
            foreach (CDataStructGetListMember.ExternalSensorList sensor in CDataBuffer.lstExternalSensorList)
            {
                if (sensor.deviceNumber == strCallingDeviceNum)
                {
                    strResult = new List<string>();
                    strResult.Add(sensor.sensorNo);
                    strResult.Add(sensor.memberName);
                    break;
                }
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsDISA*********************
        /// Summary: Check Is it a DISA Call
        /// * *****************************************************************************************
        /// * Parameters: iCallingDeviceNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="iCallingDeviceNum"></param>
        /// <returns>string</returns>
        public string IsDISA(int iCallingDeviceNum)
        {
            string iResult = iCallingDeviceNum.ToString();

            // A zero device number is returned as "0" unchanged.
            if (string.IsNullOrEmpty(iResult) || iResult.Equals("0"))
            {
                return iResult;
            }

            try
            {
                // Check if length is leass than or equals to 7
                if (iResult.Length < 8)
                {
                    return iResult;
                }
                else
                {
                    // Numbers of eight digits or more are rewritten as lowercase hex and cut to
                    // the first five hex digits; 12345678 is bc614e in hex and returns "bc614".
                    iResult = string.Format("{0:x}", iCallingDeviceNum);
                    iResult = iResult.Substring(0, 5);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl-IsDISA]" + ex.Message.ToString());
            }

            return iResult;
        }


        /// <summary>
        /// *********************Function: IsPagingGroup*********************
        /// Summary: Check whether it is a Paging Group Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingDeviceNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingDeviceNum"></param>
        /// <returns>string</returns>
        public string IsPagingGroup(string strCallingDeviceNum)
        {
            string iResult = string.Empty;
            int intResult = -1;
            // A non-numeric or empty number returns an empty string without the list being
            // searched.
            if (!int.TryParse(strCallingDeviceNum, out intResult))
            {
                return iResult;
            }

            int iPGRET = -1;

            // A null paging-group list, or no match in it, also yields an empty string.
            if (CDataBuffer.lstPagingGroup != null)
            {
                foreach (CDataStructGetListMember.PagingGroup pagingGroup in CDataBuffer.lstPagingGroup)
                {
                    // For a matching paging group, the device number's last two hex digits plus
                    // one are returned as a two-digit decimal; 300 is 12c in hex, "2c" is 44, and
                    // adding one gives "45".
                    if (pagingGroup.deviceNumber.Equals(intResult))
                    {
                        iResult = string.Format("{0:x}", intResult);
                        iResult = iResult.Substring(iResult.Length - 2, 2);
                        iPGRET = int.Parse(iResult, NumberStyles.HexNumber) + 1;
                        iResult = string.Format("{0:00}", iPGRET);
                        break;
                    }
                }
            }

            return iResult;
        }


        /// <summary>
        /// *********************Function: IsSVM*********************
        /// Summary: Check whether it is a SVM Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>String</returns>
        public string IsSVM(string strCallingNum)
        {
            string strResult = "";

            if (CDataBuffer.lstSVMList != null)
            {
                // The memberName of the first SVM entry whose dialing number equals strCallingNum
                // exactly is returned; a null list or no match gives an empty string.
                foreach (CDataStructGetListMember.SVMList svm in CDataBuffer.lstSVMList)
                {
                    if (svm.dialingNumber.Equals(strCallingNum))
                    {
                        strResult = svm.memberName;
                        break;
                    }
                }
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsFromExt*********************
        /// Summary: Check whether it is an ExtensionGroup Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>Boolean</returns>
        public bool IsFromExt(string strCallingNum)
        {
            // Null or empty numbers are never treated as extension-group members.
            if (strCallingNum == null || strCallingNum == string.Empty)
                return false;
            
            // The local extension-group dictionary is checked first, and network data is asked
            // through clsNetworkOperationData only when that check misses.
            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null &&
                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strCallingNum))
            {
                return true;
            }
            else if (clsNetworkOperationData.m_singleton.IsNetworkExtensionGroupMember(strCallingNum))
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// *********************Function: IsFromSVM*********************
        /// Summary: Check whether it is a SVM Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>Boolean</returns>
        public bool IsFromSVM(string strCallingNum)
        {
            bool strResult = false;

            if (CDataBuffer.lstSVMList != null)
            {
                // This is the same exact-match search as IsSVM, returning whether any entry
                // matched instead of its name.
                foreach (CDataStructGetListMember.SVMList svm in CDataBuffer.lstSVMList)
                {
                    if (svm.dialingNumber.Equals(strCallingNum))
                    {
                        strResult = true;
                        break;
                    }
                }
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsFromVMG**********************
        /// Summary: Check whether it is a VMG Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>Boolean</returns>
        public bool IsFromVMG(string strCallingNum)
        {
            bool strResult = false;
            List<CDataStructGetListMember.VMGroupList> lstVMGroupList = null;

            if (CDataBuffer.lstVMGroupList != null)
            {
                // Read data from member variable
                lstVMGroupList = CDataBuffer.lstVMGroupList.FindAll(vmGroupList => vmGroupList.dialingNumber == strCallingNum);

                if (lstVMGroupList.Count > 0)
                {
                    strResult = true;
                }
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsFromVM*********************
        /// Summary: Check whether it is a VM Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>Boolean</returns>
        public bool IsFromVM(string strCallingNum)
        {
            if (string.IsNullOrEmpty(strCallingNum))
            {
                return false;
            }

            bool strResult = false;

            // A number counts as voice mail when it names a voice mail group directly or, failing
            // that, when it is a member of one; the group returned through out is not used
            // further.
            VoiceMailController voiceMailController = new VoiceMailController();
            VoiceMailGroup voiceMailGroup = new VoiceMailGroup();
            if (voiceMailController.TryGetVoiceMailGroup(strCallingNum, out voiceMailGroup))
            {
                strResult = true;
            }
            else
            {
                VmGroupMemberController vmGroupMemberController = new VmGroupMemberController();
                if (vmGroupMemberController.TryGetVMGFromGroupMember(strCallingNum, out voiceMailGroup))
                {
                    strResult = true;
                }
            }

            // A centralized voice mail match returns true regardless of the two lookups above.
            if (IsFrmCentralizedVMG(strCallingNum))
            {
                return true;
            }

            return strResult;
        }

        /// <summary>
        /// *********************Function: IsFrmCentralizedVMG*********************
        /// Summary: Check whether it is a Centralized VM Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>Boolean</returns>
        private bool IsFrmCentralizedVMG(string strCallingNum)
        {
            if (string.IsNullOrEmpty(strCallingNum))
            {
                return false;
            }

            // The feature number from GetFeatureNum(4) is stripped as a prefix from each stored VM
            // number before comparing; with feature number "#9", a stored "#9500" matches a caller
            // "500".
            string featureNumber = CDialModifier.GetInstance().GetFeatureNum(4);
            string device = string.Empty;

            try
            {
                // Centralized VM Message
                if (CDataBuffer.boIsServerMode)
                {
                    // In server mode only list entries 8 and 9 are compared, and only when the
                    // list has more than eight entries.
                    if (CDataBuffer.lstServerVMInforList.Count > 8)
                    {
                        for (int i = 8; i < 10; i++ )
                        {
                            device = CDataBuffer.lstServerVMInforList[i].vmNumber;
                            // Remove athe first 2/3 characters if a number has(#)
                            if (!string.IsNullOrEmpty(featureNumber) && device.StartsWith(featureNumber))
                            {
                                device = device.Remove(0, featureNumber.Length);
                            }

                            if (device.Equals(strCallingNum))
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // In client mode every centralized VM entry's device is compared, and the
                    // first match returns true.
                    foreach (CDataStructGetListMember.CentralizedVMList centralizedVM in CDataBuffer.lstGetCentralizedVMList)
                    {
                        device = centralizedVM.device;
                        // Remove athe first 2/3 characters if a number has(#)
                        if (!string.IsNullOrEmpty(featureNumber) && device.StartsWith(featureNumber))
                        {
                            device = device.Remove(0, featureNumber.Length);
                        }

                        if (device.Equals(strCallingNum))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the method returns false.
                LoggerIF.CErrorLog.writeError("[CClsCallControl - IsFrmCentralizedVM] " + ex.Message.ToString());
            }

            return false;
        }



        /// <summary>
        /// *********************Function: IsFromICDGroup*********************
        /// Summary: Check whether it is an Incoming Call Distribution Group Call
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>Boolean</returns>
        public bool IsFromICDGroup(string strCallingNum)
        {
            // This is an exact key lookup in the incoming-group dictionary; a null dictionary
            // gives false.
            if (GlobalData.CAcqInfo.IncomingGroupDictionary != null && GlobalData.CAcqInfo.IncomingGroupDictionary.ContainsKey(strCallingNum))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// *********************Function: GetLatestMemo*****************
        /// Summary: Get latest memo and send to User
        /// * *****************************************************************************************
        /// * Parameters: strCallerExt
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallerExt"></param>
        /// <returns>DataRow</returns>
        public static DataRow GetLatestMemo(string strCallerExt)
        {
            DataRow result = null;

            try
            {
                DataRow[] arrDR;
                // The filter expression is Phone_No = '<ext>' on the message table.
                string selLastMemo = @"Phone_No = '";
                selLastMemo += strCallerExt;
                selLastMemo += @"'";
                arrDR = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Select(selLastMemo);

                // The first row returned by Select is used; no match returns null, and a filter
                // that fails is logged and also returns null.
                if (arrDR.Length > 0)
                {
                    result = arrDR[0];
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetLatestMemo]" + ex.Message.ToString());
            }

            return result;
        }

        /// <summary>
        /// *********************Function: RemoveLatestMemo***************
        /// Summary: Remove latest memo of the caller
        /// * *****************************************************************************************
        /// * Parameters: strCallerExt
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallerExt"></param>
        public static void RemoveLatestMemo(string strCallerExt)
        {
            try
            {
                int rtnResult;
                DataRow[] arrDR;
                string selLastMemo = @"Phone_No = '";
                selLastMemo += strCallerExt;
                selLastMemo += @"'";

                arrDR = CDB_SETTING.CA_DTBL.DTBL_MESSAGE.Select(selLastMemo);

                if (arrDR.Length > 0)
                {
                    // Rows whose ID is DBNull are left alone; otherwise the ID, cast directly to
                    // int, is passed to CCmdManager.DeleteMessage together with the message table
                    // identifiers.
                    if (arrDR[0]["ID"] != DBNull.Value)
                    {
                        rtnResult = (int)arrDR[0]["ID"];

                        CCmdManager.DeleteMessage(rtnResult, CEnum.DBTBL_INTEGER.db_message, "cadb_message");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - RemoveLatestMemo]" + ex.Message.ToString());
            }
        }

       

        /// <summary>
        /// Change image according to panel size
        /// </summary>
        /// <param name="picBox"></param>
        public void HandleFitToWindow(PictureBox picBox)
        {
            try
            {
                // Nothing happens when the box has neither a Tag nor an Image.
                if (picBox.Tag != null || picBox.Image != null)
                {
                    Image image;
                    // Tag takes precedence as the source, so when Tag holds the full-size picture,
                    // each resize starts from it rather than from the previously scaled bitmap.
                    if (picBox.Tag != null)
                    {
                        image = (Image)picBox.Tag;
                    }
                    else
                    {
                        image = picBox.Image;
                    }

                    // The target size keeps the aspect ratio; GetScaledImageDimensions chooses
                    // which side of the box sets the factor.
                    Size s = GetScaledImageDimensions((Int32)(image.Width), (Int32)(image.Height), (Int32)(picBox.Width), (Int32)(picBox.Height));
                    // re-scale image size
                    Bitmap newImage = new Bitmap(image, s.Width, s.Height);

                    // Image is cleared before the new bitmap is assigned, and CenterImage centres
                    // it without stretching; a bitmap larger than the box is clipped.
                    picBox.Image = null;
                    picBox.SizeMode = PictureBoxSizeMode.CenterImage;
                    picBox.Image = newImage;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - HandleFitToWindow] " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// One factor scales both sides, so the aspect ratio is kept. When the box is taller than
        /// wide the factor is box width over image width, otherwise box height over image height. A
        /// 400x200 image in a 100x150 box gets 100/400 = 0.25 and becomes 100x50, while in a
        /// 150x100 box it gets 100/200 = 0.5 and becomes 200x100, which is wider than the box.
        /// </summary>
        private Size GetScaledImageDimensions(Int32 currentImageWidth, Int32 currentImageHeight, Int32 desiredImageWidth, Int32 desiredImageHeight)
        {
            double dblScalingFactor = 0.0;

            if (currentImageHeight > currentImageWidth)
            {
                if (desiredImageHeight > desiredImageWidth)
                {
                    dblScalingFactor = (double)desiredImageWidth / (double)currentImageWidth;
                }
                else
                {
                    dblScalingFactor = (double)desiredImageHeight / (double)currentImageHeight;
                }
            }
            else
            {
                if (desiredImageHeight > desiredImageWidth)
                {
                    dblScalingFactor = (double)desiredImageWidth / (double)currentImageWidth;
                }
                else
                {
                    dblScalingFactor = (double)desiredImageHeight / (double)currentImageHeight;
                }
            }

            // The scaled sides are truncated to whole pixels by the Int32 cast.
            return (new Size((Int32)(currentImageWidth * dblScalingFactor), (Int32)(currentImageHeight * dblScalingFactor)));
        }

        public void startchat(string strextnum)
        {
            // startchatevent is raised with the extension number as its argument; nothing happens
            // when no handler is attached.
            if (startchatevent != null)
            {
                startchatevent(this, new EventArgs<string>(strextnum));
            }
        }
        /// <summary>
        /// Clear data when there is/are only one (1) unactive call(s) - CA_UI
        /// </summary>
        /// <param name="callID"></param>
        /// <returns></returns>
        public static bool ClearConferenceData(string callID)
        {
            bool clearAll = false;

            try
            {
                // Rows.Find looks up the call ID by the table's primary key; an unknown ID leaves
                // the result false and the conference data untouched.
                DataRow row = dtblActiveCall.Rows.Find(callID);
                if (row != null)
                {
                    // A call on consultation hold whose previous state was Conferenced keeps the
                    // conference: the call mode is set back to conference and false is returned.
                    if (row["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()) &&
                        row["dcPrevCallState"].ToString().Equals("Conferenced"))
                    {
                        CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_CONFERENCE;
                    }
                    else
                    {
                        // Otherwise, the conference rows whose conference ID equals this call ID
                        // are examined. The first one whose count is below 2 clears the conference
                        // list, the conference table and the call mode, and true is returned; a
                        // count that cannot be parsed is treated as 0.
                        DataRow[] arrRows = SearchForRow(CEnum.DataTableType.ConferenceCallData, CEnum.DTBL_CALLCOL.CF_CONFID, callID);
                        int iConfCount = 0;
                        if (arrRows != null)
                        {
                            foreach (DataRow eachRow in arrRows)
                            {
                                int.TryParse(eachRow[CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString(), out iConfCount);
                                if (iConfCount < 2)
                                {
                                    GetCallControlInstance().listConferenceList.Clear();
                                    CDataBuffer.iCallMode = CEnum.CallMode.CALLMODE_NONE;
                                    dtblConferenceCall.Rows.Clear();
                                    clearAll = true;
                                    break;
                                }
                            }
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - ClearConferenceData] " + ex.Message);
            }

            return clearAll;
        }

        /// <summary>
        /// Search for datarow - CA_UI
        /// </summary>
        /// <param name="dataTable">for incoming, active, holding</param>
        /// <param name="columnName">data type</param>
        /// <param name="dataType">callid, conferenceid, ani, etc</param>
        /// <returns>Array of Datarow or null</returns>
        public static DataRow[] SearchForRow(CEnum.DataTableType dataTable, string columnName, string dataType)
        {
            DataRow[] arrRows = null;
            try
            {
                // A "column = 'value'" filter is built; an empty match becomes null so callers
                // test only for null, and table types other than the two handled also return null.
                switch (dataTable)
                {
                    case CEnum.DataTableType.ConferenceCallData:
                        arrRows = dtblConferenceCall.Select(columnName + " = '" + dataType + "'");
                        if (arrRows.Length <= 0)
                        {
                            arrRows = null;
                        }

                        break;
                    case CEnum.DataTableType.ActiveCallData:
                        arrRows = dtblActiveCall.Select(columnName + " = '" + dataType + "'");
                        if (arrRows.Length <= 0)
                        {
                            arrRows = null;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - SearchForRow] " + ex.Message);
            }

            return arrRows;
        }

        public static bool IsConferenceMode(string strCurrentCallID)
        {
            int confCount = 0;
            bool isConf = false;

            try
            {
                // The result is true when any conference row with this call ID as its conference
                // ID has a count above 1; counts of 1 and 3 give true, while a single count of 1
                // or a count that cannot be parsed gives false.
                DataRow[] arrRows = SearchForRow(CEnum.DataTableType.ConferenceCallData, CEnum.DTBL_CALLCOL.CF_CONFID, strCurrentCallID);
                if (arrRows != null)
                {
                    foreach (DataRow eachRow in arrRows)
                    {
                        int.TryParse(eachRow[CEnum.DTBL_CALLCOL.CF_CONFCOUNT].ToString(), out confCount);
                        if (confCount > 1)
                        {
                            isConf = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - IsConferenceMode] " + ex.Message);
            }

            return isConf;
        }

        public static bool IsPreConferenceMode()
        {
            bool isPreConf = false;

            try
            {
                // FindSpecificCallType("Hold") supplies the held call's ID; when there is none the
                // result is false.
                string strCurrentCallID = FindSpecificCallType("Hold");
                if (!string.IsNullOrEmpty(strCurrentCallID))
                {
                    DataRow row = dtblActiveCall.Rows.Find(strCurrentCallID);
                    // Only a hold of Consultation type counts as pre-conference; a missing row
                    // ends in the catch block and the result is false.
                    if (row["dcExtraInfo"].ToString().Equals(CEnum.HoldType.Consultation.ToString()))
                    {
                        isPreConf = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - IsPreConferenceMode] " + ex.Message);
            }

            return isPreConf;
        }


        /// <summary>
        /// *********************Function: GetCentralizedVMSetting**********************
        /// Summary: Get Server/Client Centralized VM Number.
        /// * *****************************************************************************************
        /// * Parameters: strCallingNum
        /// * *****************************************************************************************
        /// </summary>
        /// <param name="strCallingNum"></param>
        /// <returns>string</returns>
        public static string GetCentralizedVMSetting(string strCallingNum)
        {
            string result = string.Empty;
            string device = string.Empty;
            // The matching is the same as in IsFrmCentralizedVMG, including the feature-number
            // prefix stripping, but the matching entry's vmName is returned, or an empty string
            // when nothing matches.
            string featureNumber = CDialModifier.GetInstance().GetFeatureNum(4);

            try
            {
                // Centralized VM Message
                if (CDataBuffer.boIsServerMode)
                {
                    // As in IsFrmCentralizedVMG, server mode compares only entries 8 and 9, and
                    // only when the list has more than eight entries.
                    if (CDataBuffer.lstServerVMInforList.Count > 8)
                    {
                        for (int i = 8; i < 10; i++)
                        {
                            device = CDataBuffer.lstServerVMInforList[i].vmNumber;
                            // Remove athe first 2/3 characters if a number has(#)
                            if (!string.IsNullOrEmpty(featureNumber) && device.StartsWith(featureNumber))
                            {
                                device = device.Remove(0, featureNumber.Length);
                            }

                            if (device.Equals(strCallingNum))
                            {
                                result = CDataBuffer.lstServerVMInforList[i].vmName;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Client mode takes the vmName of the first centralized entry whose stripped
                    // device equals the calling number.
                    foreach (CDataStructGetListMember.CentralizedVMList centralizedVM in CDataBuffer.lstGetCentralizedVMList)
                    {
                        device = centralizedVM.device;
                        // Remove athe first 2/3 characters if a number has(#)
                        if (!string.IsNullOrEmpty(featureNumber) && device.StartsWith(featureNumber))
                        {
                            device = device.Remove(0, featureNumber.Length);
                        }

                        if (device.Equals(strCallingNum))
                        {
                            result = centralizedVM.vmName;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CClsCallControl - GetCentralizedVMSetting] " + ex.Message.ToString());
            }

            return result;
        }

        public List<string> GetNetworkDoorphoneName(string strCallingNum, int ascId)
        {
            List<string> strResult = new List<string>();

            // The first element is the number padded to two digits and the second is the member
            // name, which stays empty until a match is found; a non-numeric number throws from
            // int.Parse.
            strResult.Add(string.Format("{0:00}", int.Parse(strCallingNum)));
            strResult.Add(string.Empty);

            // The doorphone list is fetched from network data for the given ascId; a null result
            // leaves the name empty.
            List<CDataStructGetListMember.DoorphoneList> lstdp = (List<CDataStructGetListMember.DoorphoneList>)CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.DoorPhoneList);
            if (lstdp != null)
            {
                foreach (CDataStructGetListMember.DoorphoneList doorphone in lstdp)
                {
                    // The comparison uses the unpadded input string and does not stop at the first
                    // match, so the last matching entry's name is kept.
                    if (doorphone.doorPhoneNo == strCallingNum)
                    {
                        strResult[1] = doorphone.memberName;
                    }
                }
            }
            lstdp = null;

            return strResult;
        }

        public List<string> GetNetworkSensorName(string strCallingNum, int ascId)
        {
            List<string> strResult = new List<string>();

            // This works like GetNetworkDoorphoneName, but the first element holds the LB_SENSOR
            // label, a space and the padded number.
            strResult.Add(CConstant.GetInstance.LB_SENSOR + " " + string.Format("{0:00}", int.Parse(strCallingNum)));
            strResult.Add(string.Empty);

            List<CDataStructGetListMember.ExternalSensorList> lstsn = (List<CDataStructGetListMember.ExternalSensorList>)CBaseNetworkDataInfo.m_Singleton.Get(ascId, CstaAPICallType.ExternalSensorList);
            if (lstsn != null)
            {
                foreach (CDataStructGetListMember.ExternalSensorList sensor in lstsn)
                {
                    // As with doorphones, the unpadded number is compared and the last matching
                    // sensor's member name wins.
                    if (sensor.sensorNo == strCallingNum)
                    {
                        strResult[1] = sensor.memberName;
                    }
                }
            }
            lstsn = null;

            return strResult;
        }


        #endregion
    }

    #endregion
}
