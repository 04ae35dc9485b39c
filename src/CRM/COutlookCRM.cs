/*
 * Links this application to a companion add-in over two channels. One is window messages carried
 * by the CWinMsgHandler built in the constructor. The other is a named shared-memory block of
 * MEM_SIZE bytes, guarded by a named mutex that any process can open by the same name. Requests
 * from the add-in arrive as handler events: the handlers decode the block into crm2caData, raise
 * this class's events and send a response message. Outgoing notifications store their argument in
 * a field and start a thread that writes fixed byte offsets under the mutex, then posts the
 * matching message once the mutex is released.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Components.CCustomItems;

using CA.Main;

using System.Globalization;

using LoggerIF;

namespace CA.CRM
{
    class COutlookCRM
    {
        internal struct OutlookInfo
        {
            internal string strName;
            internal string strNumber;
        } ;

        /// <summary>
        /// Highest function-list index that gets an answer; getFunctionName returns an empty name
        /// for any larger index, which the add-in receives as -1.
        /// </summary>
        const int MAX_FUNCTIONLIST = 20;
        /// <summary>
        /// Entries fetched per schedule run: the response handler publishes the list once the
        /// counter reaches this value even without END_OF_LIST, so a run holds at most ten entries.
        /// </summary>
        const int MAX_SCHEDULELIST = 10;
        /// <summary>
        /// Value1 in a schedule-list response that means no entry was delivered; it ends the run
        /// without adding anything.
        /// </summary>
        const int END_OF_LIST = -1;
        /// <summary>
        /// Sent back for a function-list request when server mode is off, so it stays distinct from
        /// -1, which means there is no name for that index.
        /// </summary>
        const int PBX_MODE = -2;

        /// <summary>
        /// Static, so they are shared by every instance; they hold the last arguments passed to the
        /// notification methods until the worker threads write them to the block. ExtNum is also
        /// passed back in each IncomingNotificationResult.
        /// </summary>
        private static int PopupOutlookContact = 0;
        private static string ExtNum = "";
        private static string ErrorMessage = "";
       
        /// <summary>
        /// Id of the latest string request, echoed back as the parameter of the resource-string
        /// response.
        /// </summary>
        private int iResourceRequestID;
        /// <summary>
        /// First version byte of the block, set only by readSharedMemory; it starts at 0, so the
        /// version-3 schedule and function-list features stay off until some read has run, for
        /// example the one connect starts.
        /// </summary>
        private int iCurrentVersion;
        /// <summary>
        /// Index of the schedule entry last requested; 0 means no run is in progress, and
        /// GetScheduleList uses that as its guard against starting a second run.
        /// </summary>
        private int iScheduleListCounter;
        private int iFunctionListCounter;
       
        /// <summary>
        /// Gate for most outbound notifications and for the dial, answer and hang-up handlers; set
        /// through BCRMEnable and cleared when the add-in disconnects.
        /// </summary>
        private bool bCRMEnable;

        CWinMsgHandler crmMsg = null;

        /// <summary>
        /// Handle and mapped view of the named block; static, so each constructor call replaces
        /// them for every instance.
        /// </summary>
        private static IntPtr SharedMemoryhandle;
        private static IntPtr pdata;

        /// <summary>
        /// Decoded copy of the add-in's fields; only readSharedMemory fills it, and every call site
        /// takes the mutex first. Each constructor call resets it.
        /// </summary>
        private static CCRMDataStruct.addin_ca_tag crm2caData;
        /// <summary>
        /// Named, so any process that opens a mutex of the same name waits on the same lock; every
        /// read or write of the block in this class is wrapped in WaitOne and ReleaseMutex.
        /// </summary>
        private static Mutex mut;

        /// <summary>
        /// Size of both the mapping and the view; the highest field used, the ring extension read
        /// from 1386, ends at 1418.
        /// </summary>
        private uint MEM_SIZE = 1585;

        /// <summary>
        /// Hand-offs from the message handlers to their worker threads: the string to write, the
        /// schedule entries gathered in the current run, and the function name for the index being
        /// answered.
        /// </summary>
        private string strResourceReturn = "";
        private List<CCRMDataStruct.outlookScheduleInfo> scheduleResult = new List<CCRMDataStruct.outlookScheduleInfo>();
        private string functionName = "";

        /// <summary>
        /// Only one incoming notification may be outstanding; cleared when one is sent and set
        /// again when the add-in answers or disconnects.
        /// </summary>
        private bool bHasIncomingResponseReturn = true;

        internal IntPtr CrmMsgHandle
        {
            get
            {
                return crmMsg.Handle;
            }
        }

        internal IntPtr CRMAddinHandle
        {
            set
            {
                crmMsg.CRMAddInHandle = value;
            }
        }

        public bool BCRMEnable
        {
            get
            {
                return bCRMEnable;
            }
            set
            {
                bCRMEnable = value;
            }
        }


        /// <summary>
        /// Raised with the found name, which is empty when the add-in answered with a non-zero
        /// value, and the extension that was last sent.
        /// </summary>
        internal event EventHandler<EventArgs<string, string>> IncomingNotificationResult;
        internal event EventHandler AnswerCallEvent;
        internal event EventHandler HangCallEvent;
        internal event EventHandler MakeCallEvent;
        /// <summary>
        /// Raised when a schedule run ends, after CDataBuffer.scheduleResult has been set.
        /// </summary>
        internal event EventHandler ScheduleListResult;
        internal event EventHandler NotRinging;

        /// <summary>
        /// Subscribes to every handler event, then creates the named mapping, or opens it if it
        /// already exists, and maps all MEM_SIZE bytes. A file handle of uint.MaxValue asks for a
        /// block backed by the paging file rather than a disk file. crm2caData is reset last, so
        /// decoded fields start from reset() rather than from values left by another instance.
        /// </summary>
        internal COutlookCRM(int WM_Addin2CA, int WM_CA2Addin)
        {
            crmMsg = new CWinMsgHandler(WM_Addin2CA, WM_CA2Addin);

            crmMsg.crmDisconnect += new EventHandler(crmMsg_crmDisconnect);
            crmMsg.crmMakeCall += new EventHandler(crmMsg_crmMakeCall);
            crmMsg.crmIncomingNotificationResponse += new EventHandler<EventArgs<int>>(crmMsg_crmIncomingNotificationResponse);
            crmMsg.crmAnswerCall += new EventHandler(crmMsg_crmAnswerCall);
            crmMsg.crmHangCall += new EventHandler(crmMsg_crmHangCall);
            crmMsg.crmStringRequest += new EventHandler<EventArgs<int>>(crmMsg_crmStringRequest);
            crmMsg.crmGetFunctionList += new EventHandler<EventArgs<int>>(crmMsg_crmGetFunctionList);
            crmMsg.crmGetScheduleListNotification += new EventHandler(crmMsg_crmGetScheduleListNotification);
            crmMsg.crmGetScheduleListResponse += new EventHandler<EventArgs<int>>(crmMsg_crmGetScheduleListResponse);
            crmMsg.crmNotRinging += new EventHandler(crmMsg_crmNotRinging);

            LoggerIF.CDebugLog.writeError("[Addin] crmMsg: " + crmMsg.ToString());

            SharedMemoryhandle = WinAPI.CreateFileMapping(uint.MaxValue, IntPtr.Zero, WinAPI.PAGE_READWRITE, 0, MEM_SIZE, "FILEMAPPING_ADDIN&COMMUNICATIONASSISTANT");
            pdata = WinAPI.MapViewOfFile(SharedMemoryhandle, 0xF001F, 0, 0, (IntPtr)MEM_SIZE);// FILE_MAP_ALL_ACCESS = 0XF001F

            mut = new Mutex(false, "MUTEX_ADDIN&COMMUNICATIONASSISTANT");

            crm2caData = new CCRMDataStruct.addin_ca_tag();
            crm2caData.reset();
        }

        #region CRM Resource Sending_Thread

        /// <summary>
        /// Maps ids 1 to 19 to localized strings from CConstant, and any other id to an empty
        /// string. Both the string and the id are kept in fields, and a new thread writes the
        /// string. For example, id 14 writes CRM_Mobile and then responds with parameter 14.
        /// </summary>
        void crmMsg_crmStringRequest(object sender, EventArgs<int> e)
        {
            iResourceRequestID = e.Value1;
            string strRet = "";

            switch (e.Value1)
            {
                case 1:
                    strRet = CConstant.GetInstance.CRM_Dial;
                    break;
                case 2:
                    strRet = CConstant.GetInstance.CRM_Answer;
                    break;
                case 3:
                    strRet = CConstant.GetInstance.CRM_Drop;
                    break;
                case 4:
                    strRet = CConstant.GetInstance.CRM_DialNumber;
                    break;
                case 5:
                    strRet = CConstant.GetInstance.CRM_Assistant;
                    break;
                case 6:
                    strRet = CConstant.GetInstance.CRM_Business;
                    break;
                case 7:
                    strRet = CConstant.GetInstance.CRM_Business2;
                    break;
                case 8:
                    strRet = CConstant.GetInstance.CRM_Callback;
                    break;
                case 9:
                    strRet = CConstant.GetInstance.CRM_Car;
                    break;
                case 10:
                    strRet = CConstant.GetInstance.CRM_CompanyMain;
                    break;
                case 11:
                    strRet = CConstant.GetInstance.CRM_Home;
                    break;
                case 12:
                    strRet = CConstant.GetInstance.CRM_Home2;
                    break;
                case 13:
                    strRet = CConstant.GetInstance.CRM_ISDN;
                    break;
                case 14:
                    strRet = CConstant.GetInstance.CRM_Mobile;
                    break;
                case 15:
                    strRet = CConstant.GetInstance.CRM_Other;
                    break;
                case 16:
                    strRet = CConstant.GetInstance.CRM_Primary;
                    break;
                case 17:
                    strRet = CConstant.GetInstance.CRM_RetrievingContactData;
                    break;
                case 18:
                    strRet = CConstant.GetInstance.CRM_ContactDataLimitReached;
                    break;
                case 19:
                    strRet = CConstant.GetInstance.CRM_FunctionList;
                    break;
                default:
                    strRet = "";
                    break;
            }
            strResourceReturn = strRet;

            Thread crmStringRequestThread = new Thread(new ThreadStart(crmStringRequestWorker));
            crmStringRequestThread.Start();
        }

        /// <summary>
        /// Writes the string at offset 308, then answers with the saved request id; the message
        /// goes out only after the mutex is released, so the text is complete when the response is
        /// sent.
        /// </summary>
        private void crmStringRequestWorker()
        {
            mut.WaitOne();
            writeSharedmemory_ResourceString(strResourceReturn);
            mut.ReleaseMutex();

            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Special_Resource_String_Retrieving_Response, iResourceRequestID);
        }
        #endregion

        #region CRM Send Message Function Wrapper
        /// <summary>
        /// When enabled, listeners get the chance to drop the call first, then the add-in receives
        /// the confirmation; when disabled, nothing is sent back.
        /// </summary>
        void crmMsg_crmHangCall(object sender, EventArgs e)
        {
            if (bCRMEnable)
            {
                if (HangCallEvent != null)
                {
                    HangCallEvent(this, new EventArgs());
                }
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Call_Disconnecting_Response, 0);
            } 
        }

        /// <summary>
        /// Refreshes the block to learn which extension to answer. callToBeAnswered is only re-read
        /// for version 4, so with older add-ins CDataBuffer receives whatever value was decoded
        /// before. Listeners run before the response is sent.
        /// </summary>
        void crmMsg_crmAnswerCall(object sender, EventArgs e)
        {
            if (bCRMEnable)
            {
                mut.WaitOne();
                readSharedMemory();
                CDataBuffer.OutlookCallToBeAnswered = crm2caData.callToBeAnswered;
                mut.ReleaseMutex();

                if (AnswerCallEvent != null)
                {
                    AnswerCallEvent(this, new EventArgs());
                }
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Call_Response_Response, 0);
            }
        }

        /// <summary>
        /// Reopens the gate so IncomingNotification can send again. A Value1 of 0 sends the name
        /// lookup to a new thread that reads the block; any other value raises the result at once
        /// with an empty name.
        /// </summary>
        void crmMsg_crmIncomingNotificationResponse(object sender, EventArgs<int> e)
        {
            bHasIncomingResponseReturn = true;

            if (e.Value1 == 0)
            {
                Thread IncomingNotificationThread = new Thread(new ThreadStart(crmIncomingNotificationResponseWorker));

                IncomingNotificationThread.Start();
            }
            else
            {
                if (IncomingNotificationResult != null)
                {
                    IncomingNotificationResult(this, new EventArgs<string, string>("", ExtNum));
                }
            }
        }

        /// <summary>
        /// Pairs the decoded findName with ExtNum, the extension most recently passed to the
        /// notification methods.
        /// </summary>
        private void crmIncomingNotificationResponseWorker()
        {
            mut.WaitOne();
            readSharedMemory();
            mut.ReleaseMutex();

            if (IncomingNotificationResult != null)
            {
                IncomingNotificationResult(this, new EventArgs<string, string>(crm2caData.findName, ExtNum));
            }
        }

        void crmMsg_crmMakeCall(object sender, EventArgs e)
        {
            if (bCRMEnable)
            {
                crmMakeCallWorker();
            }
        }

        /// <summary>
        /// Called directly on the handler's thread rather than on a new thread. It copies the
        /// dialled name and number into CDataBuffer.outlookInfo under the mutex, raises
        /// MakeCallEvent, then confirms with 0.
        /// </summary>
        private void crmMakeCallWorker()
        {
            mut.WaitOne();
            readSharedMemory();
            CDataBuffer.outlookInfo.strName = crm2caData.outgoingName;
            CDataBuffer.outlookInfo.strNumber = crm2caData.outgoingNumber;
            mut.ReleaseMutex();

            if (MakeCallEvent != null)
            {
                MakeCallEvent(this, new EventArgs());
            }
            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Dial_Outgoing_Call_Response, 0);
        }

        /// <summary>
        /// Reports a dial outcome: 0 when p is true, -1 otherwise. This is a separate message from
        /// the 0 that crmMakeCallWorker sends right after MakeCallEvent.
        /// </summary>
        internal void SendMakeCallResponse(bool p)
        {
            if (p)
            {
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Dial_Outgoing_Call_Response, 0);
            }
            else
            {
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Dial_Outgoing_Call_Response, -1);
            }
        }

        /// <summary>
        /// Stops outbound notifications and reopens the incoming gate, so a notification still
        /// waiting for an answer does not block the next one after the add-in returns.
        /// </summary>
        void crmMsg_crmDisconnect(object sender, EventArgs e)
        {
            bCRMEnable = false;
            bHasIncomingResponseReturn = true;
        }

        /// <summary>
        /// Reads the block first, then appends one entry unless Value1 is END_OF_LIST. For example,
        /// GetScheduleList asks for entry 1, and each answer below 10 asks for counter + 1. The
        /// answer to 10 adds that entry and then publishes, so a run holds at most ten entries.
        /// Publishing resets the counter to 0, which lets the next run start.
        /// </summary>
        void crmMsg_crmGetScheduleListResponse(object sender, EventArgs<int> e)
        {
            mut.WaitOne();
            readSharedMemory();
            mut.ReleaseMutex();
            if (e.Value1 != END_OF_LIST)
            {
                CCRMDataStruct.outlookScheduleInfo info = new CCRMDataStruct.outlookScheduleInfo();
                info.StartTime = crm2caData.StartTime;
                info.EndTime = crm2caData.EndTime;
                info.functionNumber = crm2caData.functionNumber;
                scheduleResult.Add(info);
            }

            if ((e.Value1 == END_OF_LIST) || (iScheduleListCounter == MAX_SCHEDULELIST))// end of list
            {
                // Hands over the same list object, not a copy, so the Clear in the next
                // GetScheduleList also empties what CDataBuffer holds.
                CDataBuffer.scheduleResult = scheduleResult;
                if (ScheduleListResult != null)
                {
                    ScheduleListResult(this, new EventArgs());
                }
                iScheduleListCounter = 0;
            }
            else if (iScheduleListCounter < MAX_SCHEDULELIST)
            {
                iScheduleListCounter++;
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Get_ScheduleList, iScheduleListCounter);
            }
        }

        /// <summary>
        /// GetScheduleList adds its own enable, version and in-progress checks on top of the
        /// server-mode test here.
        /// </summary>
        void crmMsg_crmGetScheduleListNotification(object sender, EventArgs e)
        {
            // do get-schedulelist-function under pbx mode only
            if (CDataBuffer.boIsServerMode)
            {
                GetScheduleList();
            }
        }

        /// <summary>
        /// Answers -1 when the index has no name and PBX_MODE when server mode is off. Otherwise
        /// the name is written on a new thread, and the response echoes the requested index.
        /// </summary>
        void crmMsg_crmGetFunctionList(object sender, EventArgs<int> e)
        {
            // do get-function-list function under pbx mode only
            if (CDataBuffer.boIsServerMode)
            {
                iFunctionListCounter = e.Value1;
                functionName = getFunctionName(e.Value1);
                if (functionName != string.Empty)
                {
                    Thread functionListThread = new Thread(new ThreadStart(crmGetFunctionListWorker));
                    functionListThread.Start();
                }
                else
                {
                    crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Get_FunctionList_Response, -1);
                }
            }
            else
            {
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Get_FunctionList_Response, PBX_MODE);
            }
        }

        /// <summary>
        /// Returns FN_Name of row p - 1, so index 1 is the first row; for example, p = 3 with five
        /// rows reads Rows[2]. An index over 20, an index beyond the row count, or a null table
        /// gives an empty string.
        /// </summary>
        private string getFunctionName(int p)
        {
            string strReturn = string.Empty;
            if (p > MAX_FUNCTIONLIST) // list counter asker is more than 20
            {
                strReturn = string.Empty;
            }
            else if (CDataBuffer.dtblFunctionList != null)
            {
                if (CDataBuffer.dtblFunctionList.Rows.Count >= p)
                {
                    // A p of 0 or less passes the count check and reaches a negative row index;
                    // the catch logs it, and the empty result stands.
                    try
                    {
                        strReturn = CDataBuffer.dtblFunctionList.Rows[p - 1]["FN_Name"].ToString();
                    }
                    catch (IndexOutOfRangeException)
                    {
                        CErrorLog.writeError("[CA2Addin] IndexOutOfRangeException at getFunctionName(int)");
                    }
                }
                else
                {
                    strReturn = string.Empty;
                }
            }
            else
            {
                strReturn = string.Empty;
            }

            return strReturn;
        }

        /// <summary>
        /// Writes the name at offset 1352, then echoes the requested index in the response.
        /// </summary>
        private void crmGetFunctionListWorker()
        {
            CDebugLog.writeInfo("[CA2Addin] WaitOne()");
            mut.WaitOne();
            writeSharedmemory_FunctionList(functionName);
            mut.ReleaseMutex();
            CDebugLog.writeInfo("[CA2Addin] ReleaseMutex()");

            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Get_FunctionList_Response, iFunctionListCounter);
        }

        /// <summary>
        /// Not gated on bCRMEnable, unlike the call handlers: it always raises NotRinging and
        /// always confirms.
        /// </summary>
        void crmMsg_crmNotRinging(object sender, EventArgs e)
        {
            if (NotRinging != null)
            {
                NotRinging(this, new EventArgs());
            }
            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Not_Ringing_Response, 0);
        }
        #endregion

        /// <summary>
        /// Sends only when enabled and when no earlier notification is still waiting for an answer;
        /// otherwise the call is dropped, not queued. The flag is cleared before the worker starts,
        /// so a second call right after this one is refused.
        /// </summary>
        internal void IncomingNotification(string strExtNum, int iPopupOutlookContact)
        {
            if (bCRMEnable && bHasIncomingResponseReturn)
            {
                PopupOutlookContact = iPopupOutlookContact;
                ExtNum = strExtNum;
                bHasIncomingResponseReturn = false;
                Thread IncomingNotificationThread = new Thread(new ThreadStart(IncomingNotificationWorker));
                IncomingNotificationThread.Start();
            }
        }

        /// <summary>
        /// Writes the extension and the popup flag, then posts Incoming_Notification; the answer
        /// arrives in crmMsg_crmIncomingNotificationResponse.
        /// </summary>
        private void IncomingNotificationWorker()
        {
            mut.WaitOne();
            writeSharedmemory_IncomingNotification(ExtNum, PopupOutlookContact.ToString());
            mut.ReleaseMutex();

            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Incoming_Notification, 0);
        }

        /// <summary>
        /// Ignores the pending-answer gate that IncomingNotification uses; only bCRMEnable is
        /// checked.
        /// </summary>
        internal void IncomingStopNotification(string strExtNum)
        {
            if (bCRMEnable)
            {
                ExtNum = strExtNum;
                Thread IncomingStopNotificationThread = new Thread(new ThreadStart(IncomingStopNotificationWorker));
                IncomingStopNotificationThread.Start();
            }
        }

        private void IncomingStopNotificationWorker()
        {
            mut.WaitOne();
            writeSharedmemory_IncomingStopNotification(ExtNum);
            mut.ReleaseMutex();

            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Incoming_Stop_Notification, 0);
        }

        internal void StartConnectingNotification(string strExtNum)
        {
            if (bCRMEnable)
            {
                ExtNum = strExtNum;
                Thread StartConnectingNotificationThread = new Thread(new ThreadStart(StartConnectingNotificationWorker));
                StartConnectingNotificationThread.Start();
            }
        }

        /// <summary>
        /// Writes the extension at offset 240, then posts the message.
        /// </summary>
        private void StartConnectingNotificationWorker()
        {
            mut.WaitOne();
            writeSharedmemory_StartConnectingNotification(ExtNum);
            mut.ReleaseMutex();

            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Start_Connecting_Notification, 0);
        }

        /// <summary>
        /// The text is stored in the static ErrorMessage, where the worker thread picks it up.
        /// </summary>
        internal void ErrorMessageNotification(string strErrorMessage)
        {
            if (bCRMEnable)
            {
                ErrorMessage = strErrorMessage;
                Thread ErrorMessageNotificationThread = new Thread(new ThreadStart(ErrorMessageNotificationWorker));
                ErrorMessageNotificationThread.Start();
            }
        }

        private void ErrorMessageNotificationWorker()
        {
            mut.WaitOne();
            writeSharedmemory_ErrorMessageNotification(ErrorMessage);
            mut.ReleaseMutex();

            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.General_Purpose_Error_Notification, 0);
        }

        /// <summary>
        /// Reads the block on a new thread so that iCurrentVersion and the decoded fields are
        /// known; nothing is sent to the add-in.
        /// </summary>
        internal void connect()
        {
            Thread AddinConnectionThread = new Thread(new ThreadStart(connectWorker));
            AddinConnectionThread.Start();
        }

        private void connectWorker()
        {
            mut.WaitOne();
            readSharedMemory();
            mut.ReleaseMutex();
        }

        /// <summary>
        /// Only posts the message; bCRMEnable and the mapping are left unchanged.
        /// </summary>
        internal void disconnect()
        {
            crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.CA_Disconnection, 0);
        }

        /// <summary>
        /// Needs version 3 or later and no run in progress. It starts a run at entry 1 with an
        /// emptied list, and the response handler requests each further entry.
        /// </summary>
        internal void GetScheduleList()
        {
            if ((bCRMEnable) && (iCurrentVersion >= 3))
            {
                if (iScheduleListCounter != 0) return;
                
                iScheduleListCounter = 1;
                scheduleResult.Clear();
                crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Get_ScheduleList, iScheduleListCounter);
            }
        }

        /// <summary>
        /// Outside server mode nothing is sent, which matches crmMsg_crmGetFunctionList answering
        /// PBX_MODE in that mode.
        /// </summary>
        internal void FunctionListUpdateNotification()
        {
            if ((bCRMEnable) && (iCurrentVersion >= 3))
            {
                if (!CDataBuffer.boIsServerMode) // not in PBX Server mode, do nothing
                {
                }
                else
                {
                    crmMsg.SendWndMsg(CWinMsgHandler.AddInWParamType.Get_FunctionList_Notification, 0);
                }
            }
        }

        /// <summary>
        /// Writes UTF-16 text at offset 820 followed by two zero bytes, a single 16-bit terminator.
        /// For example, "Err" takes six bytes at 820 to 825, with zeros at 826 and 827.
        /// </summary>
        private void writeSharedmemory_ErrorMessageNotification(string strErrorMessage)
        {
            byte[] bErrorMsg = System.Text.UnicodeEncoding.Unicode.GetBytes(strErrorMessage);
   
            int ptrOffset1;

            if (pdata != null)
            {
                try
                {
                    ptrOffset1 = 820;

                    foreach (byte b in bErrorMsg)
                    {
                        // Multiplying by SizeOf(byte), which is 1, leaves the offset unchanged.
                        Marshal.WriteByte(pdata, ptrOffset1++ * Marshal.SizeOf(typeof(byte)), b);
                    }
                    Marshal.WriteByte(pdata, ptrOffset1++ * Marshal.SizeOf(typeof(byte)), 0);
                    Marshal.WriteByte(pdata, ptrOffset1 * Marshal.SizeOf(typeof(byte)), 0);

                    CDebugLog.writeInfo("[CA2Addin] ErrorMessageNotification: " + strErrorMessage);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private void writeSharedmemory_StartConnectingNotification(string strExtNum)
        {
            // The number is copied into a zero-filled 33-byte field, and all 33 bytes are written,
            // so a shorter number overwrites any longer one left from an earlier write.
            byte[] bOutgoingNumber = new byte[33];
            byte[] aOutgoingNumber = System.Text.ASCIIEncoding.ASCII.GetBytes(strExtNum);

            int offset = 0;
            int ptrOffset1;
            foreach (byte b in aOutgoingNumber)
            {
                bOutgoingNumber[offset++] = b;
            }
            bOutgoingNumber[offset] = 0;

            if (pdata != null)
            {
                try
                {
                    // The field runs from 240 to 272.
                    ptrOffset1 = 240;

                    foreach (byte b in bOutgoingNumber)
                    {
                        Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                    }

                    CDebugLog.writeInfo("[CA2Addin] StartConnectingNotification: " + strExtNum);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the number as a padded 33-byte ASCII field at 273 to 305, then a two-byte reason
        /// at 306 whose first byte is set to 1 on every call.
        /// </summary>
        private void writeSharedmemory_IncomingStopNotification(string strExtNum)
        {
            byte[] bOutgoingNumber = new byte[33];
            byte[] bOutgoingReason = new byte[2];
            byte[] aOutgoingNumber = System.Text.ASCIIEncoding.ASCII.GetBytes(strExtNum);
            int offset = 0;

            foreach (byte b in aOutgoingNumber)
            {
                bOutgoingNumber[offset++] = b;
            }
            bOutgoingNumber[offset] = 0;
            bOutgoingReason[0] = 0x01;
            bOutgoingReason[1] = 0x00;

            int ptrOffset1;

            if (pdata != null)
            {
                try
                {
                    ptrOffset1 = 273;

                    foreach (byte b in bOutgoingNumber)
                    {
                        Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                    }

                    CDebugLog.writeInfo("[CA2Addin] IncomingStopNum: " + strExtNum);

                    ptrOffset1 = 306;

                    foreach (byte b in bOutgoingReason)
                    {
                        Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                    }

                    CDebugLog.writeInfo("[CA2Addin] IncomingStopReason: " + bOutgoingReason.ToString());
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes UTF-16 text at offset 308 with a two-byte zero terminator. Unlike the number
        /// fields, the area is not padded, so only 2 × length + 2 bytes are written.
        /// </summary>
        private void writeSharedmemory_ResourceString(string strReturn)
        {
            byte[] bOutgoingNumber = System.Text.Encoding.Unicode.GetBytes(strReturn);
            
            int ptrOffset1;     
            if (pdata != null)
            {
                try
                {
                    ptrOffset1 = 308;

                    foreach (byte b in bOutgoingNumber)
                    {
                        Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                    }
                    Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), 0); // NULL terminator
                    Marshal.WriteByte(pdata, (ptrOffset1) * Marshal.SizeOf(typeof(byte)), 0);

                    CDebugLog.writeInfo("[CA2Addin] ResourceString: " + strReturn);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the extension as padded ASCII in 33 bytes at 204 to 236, then the popup type at
        /// 238 and 239. Byte 0 of the type is 0 only when strPopup is "0"; any other text gives 1.
        /// Byte 1 is always 0.
        /// </summary>
        private void writeSharedmemory_IncomingNotification(string strExtNum, string strPopup)
        {
            byte[] bOutgoingNumber = new byte[33];
            byte[] bOutgoingType = new byte[2];
            byte[] aOutgoingNumber = System.Text.ASCIIEncoding.ASCII.GetBytes(strExtNum);

            int offset = 0;

            foreach (byte b in aOutgoingNumber)
            {
                bOutgoingNumber[offset++] = b;
            }
            bOutgoingNumber[offset] = 0;

            if (strPopup == "0")
            {
                bOutgoingType[0] = 0;
            }
            else
            {
                bOutgoingType[0] = 1;
            }

            bOutgoingType[1] = 0x00;
            int ptrOffset1;

            if (pdata != null)
            {
                try
                {
                    ptrOffset1 = 204;

                    foreach (byte b in bOutgoingNumber)
                    {
                        Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                    }

                    CDebugLog.writeInfo("[CA2Addin] IncomingNotificationNumber: " + strExtNum);

                    ptrOffset1 = 238;

                    foreach (byte b in bOutgoingType)
                    {
                        Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                    }

                    CDebugLog.writeInfo("[CA2Addin] IncomingNotificationType: " + strPopup);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes the UTF-16 name at offset 1352 with a 16-bit zero terminator; for example, "Fax"
        /// fills 1352 to 1357, with zeros at 1358 and 1359.
        /// </summary>
        private void writeSharedmemory_FunctionList(string functionName)
        {
            int ptrOffset1;
            byte[] aFuncName = System.Text.Encoding.Unicode.GetBytes(functionName);

            if (pdata != null)
            {
                ptrOffset1 = 1352;

                foreach (byte b in aFuncName)
                {
                    Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), b);
                }

                Marshal.WriteByte(pdata, (ptrOffset1++) * Marshal.SizeOf(typeof(byte)), 0);
                Marshal.WriteByte(pdata, (ptrOffset1) * Marshal.SizeOf(typeof(byte)), 0);

                CDebugLog.writeInfo("[CA2Addin] functionName: " + functionName);
            }
        }

        /// <summary>
        /// Decodes the add-in's fields into crm2caData, and callers must hold the mutex. The base
        /// fields are read on every call; the schedule fields need version 3 or later, and the ring
        /// extension needs exactly version 4. Each text field is read at its full width and cut at
        /// the first NUL, so anything after the terminator is dropped.
        /// </summary>
        private void readSharedMemory()
        {
            int ptrOffset1;

            if (pdata != null)
            {
                byte[] bVersion = new byte[4];
                byte[] bOutgoingNumber = new byte[33];
                byte[] bOutgoingName = new byte[66];
                byte[] bFindNumber = new byte[33];
                byte[] bFindName = new byte[66];

                for (ptrOffset1 = 0; ptrOffset1 < bVersion.Length; ptrOffset1++)
                {
                    bVersion[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1);
                }
                // The four version bytes are joined as decimal text: 4,0,0,0 gives "4000", and
                // parsing drops leading zeros, so 0,1,2,0 becomes "120". Only byte 0 becomes
                // iCurrentVersion.
                string ResultString = bVersion.GetValue(0).ToString() + bVersion.GetValue(1).ToString() + bVersion.GetValue(2).ToString() + bVersion.GetValue(3).ToString();
                crm2caData.version = Int32.Parse(ResultString).ToString();
                iCurrentVersion = Int32.Parse(bVersion.GetValue(0).ToString());

                // The layout is: outgoing number as ASCII at 4 to 36, outgoing name as UTF-16 at
                // 38 to 103, find number at 104 to 136, and find name at 138 to 203.
                for (ptrOffset1 = 0; ptrOffset1 < bOutgoingNumber.Length; ptrOffset1++)
                {
                    bOutgoingNumber[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 4);
                }
                crm2caData.outgoingNumber = System.Text.ASCIIEncoding.ASCII.GetString(bOutgoingNumber);
                crm2caData.outgoingNumber = crm2caData.outgoingNumber.Split(new char[] { '\0' })[0];

                for (ptrOffset1 = 0; ptrOffset1 < bOutgoingName.Length; ptrOffset1++)
                {
                    bOutgoingName[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 38);
                }
                // The 66 bytes decode to 33 UTF-16 characters, including any terminator.
                crm2caData.outgoingName = System.Text.Encoding.Unicode.GetString(bOutgoingName);
                crm2caData.outgoingName = crm2caData.outgoingName.Split(new char[] { '\0' })[0];

                for (ptrOffset1 = 0; ptrOffset1 < bFindNumber.Length; ptrOffset1++)
                {
                    bFindNumber[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 104);
                }
                crm2caData.findNumber = System.Text.ASCIIEncoding.ASCII.GetString(bFindNumber);
                crm2caData.findNumber = crm2caData.findNumber.Split(new char[] { '\0' })[0];

                for (ptrOffset1 = 0; ptrOffset1 < bFindName.Length; ptrOffset1++)
                {
                    bFindName[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 138);
                }
                crm2caData.findName = System.Text.Encoding.Unicode.GetString(bFindName);
                crm2caData.findName = crm2caData.findName.Split(new char[] { '\0' })[0];

                CDebugLog.writeInfo("[Addin2CA] version: " + crm2caData.version);
                CDebugLog.writeInfo("[Addin2CA] outgoingName: " + crm2caData.outgoingName);
                CDebugLog.writeInfo("[Addin2CA] outgoingNumber: " + crm2caData.outgoingNumber);
                CDebugLog.writeInfo("[Addin2CA] findName: " + crm2caData.findName);
                CDebugLog.writeInfo("[Addin2CA] findNumber: " + crm2caData.findNumber);

                // The function number is at 1332, and only its first byte is used. Start and end
                // times are 8-byte OLE Automation doubles at 1336 and 1344.
                if (iCurrentVersion >= 3)
                {
                    byte[] bFunctionNumber = new byte[2];
                    byte[] bStartTime = new byte[8];
                    byte[] bEndTime = new byte[8];
                    DateTime dtStartTime = DateTime.FromOADate(0);
                    DateTime dtEndTime = DateTime.FromOADate(0);

                    for (ptrOffset1 = 0; ptrOffset1 < bFunctionNumber.Length; ptrOffset1++)
                    {
                        bFunctionNumber[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 1332);
                    }
                    string strFunctionNumber = bFunctionNumber.GetValue(0).ToString();

                    for (ptrOffset1 = 0; ptrOffset1 < bStartTime.Length; ptrOffset1++)
                    {
                        bStartTime[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 1336);
                    }
                    double dStartTime = BitConverter.ToDouble(bStartTime, 0);
                    // FromOADate throws for values outside its range; the error is then logged,
                    // and the time keeps its FromOADate(0) default.
                    try
                    {
                        dtStartTime = DateTime.FromOADate(dStartTime);
                    }
                    catch (Exception ex)
                    {
                        CErrorLog.writeError(string.Format("[CoutlookCRM-readSharedMemory1]- {0}", ex.Message));
                    }

                    for (ptrOffset1 = 0; ptrOffset1 < bEndTime.Length; ptrOffset1++)
                    {
                        bEndTime[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 1344);
                    }
                    double dEndTime = BitConverter.ToDouble(bEndTime, 0);
                    try
                    {
                        dtEndTime = DateTime.FromOADate(dEndTime);
                    }
                    catch (Exception ex)
                    {
                        CErrorLog.writeError(string.Format("[CoutlookCRM-readSharedMemory2]- {0}", ex.Message));
                    }

                    // Byte 0's decimal text is parsed as decimal, so a byte value of 16 yields 16.
                    crm2caData.functionNumber = Int32.Parse(strFunctionNumber);
                    crm2caData.StartTime = dtStartTime;
                    crm2caData.EndTime = dtEndTime;

                    CDebugLog.writeInfo("[Addin2CA] functionNumber: " + crm2caData.functionNumber);
                    CDebugLog.writeInfo("[Addin2CA] StartTime: " + crm2caData.StartTime);
                    CDebugLog.writeInfo("[Addin2CA] EndTime: " + crm2caData.EndTime);
                }

                // For any version other than 4, callToBeAnswered keeps whatever value it held
                // before.
                if (iCurrentVersion == 4)
                {
                    byte[] bRingExtNum = new byte[33];
                    for (ptrOffset1 = 0; ptrOffset1 < bRingExtNum.Length; ptrOffset1++)
                    {
                        bRingExtNum[ptrOffset1] = Marshal.ReadByte(pdata, ptrOffset1 + 1386);
                    }
                    crm2caData.callToBeAnswered = System.Text.ASCIIEncoding.ASCII.GetString(bRingExtNum);
                    crm2caData.callToBeAnswered = crm2caData.callToBeAnswered.Split(new char[] { '\0' })[0]; ;
                    CDebugLog.writeInfo("[Addin2CA] callToBeAnswered: " + crm2caData.callToBeAnswered);
                }
            }
        }
    }
}
