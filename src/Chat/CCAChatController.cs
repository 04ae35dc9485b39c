/*
 * Runs the client's chat windows on top of a ChatController engine. It starts the engine, opens
 * one chat form per extension and server, and routes the engine's events to those forms. Engine
 * callbacks enter through ChatController_MessageRecieveEvent and are queued with BeginInvoke onto
 * the control's thread. There ChatController_ProcessIncomingMessage dispatches them by message
 * type to the form found by extension plus server IP. m_CurrentChatFormList and m_ChatSession are
 * parallel lists sharing one row index, and each session entry holds its form's slot in
 * m_p_tempLocation, which is loaded at start and saved when sessions end. Conference port requests
 * sit in a locked list, each with a one-shot timeout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TALVINIX.Shared.ChatEngine;
using CA.DataBase;
using CA.Main;
using System.Runtime.InteropServices;
using System.Net;
using System.Timers;

namespace CA.Chat
{
    /// <summary>
    /// Hidden control that owns the chat engine and every open chat form. Its own thread is the
    /// target for engine callbacks.
    /// </summary>
    class CCAChatController : UserControl
    {
        // Objects
        ChatController m_ChatController; //Instance

        // Objects
        List<CCAChatFm> m_CurrentChatFormList; //ChatFormlist that is opened
        /// <summary>
        /// Cycles 0..3 through GetCurrentFormNumber.
        /// </summary>
        int m_FormStartPosition; //position of form
        CChatHistoryHelper m_ChatHistoryHelper; //instance of CChatHistoryHelper
        /// <summary>
        /// Handed to the engine as its ILogging implementation.
        /// </summary>
        CChatLogging m_ChatLoggingInstance;

        /// <summary>
        /// One entry per open form, holding the party key and the screen slot index (chatSessionID)
        /// that form was placed in.
        /// </summary>
        List<CCAChatDataManager.StrucChatPartyInfor> m_ChatSession;

        /// <summary>
        /// Set by Register_SetDialBoxNumberDelegate. SetDialBoxValue checks it for null, so calls
        /// are skipped until it is registered.
        /// </summary>
        public SetDialBoxNumber_Event m_DelSetDialBoxNumber;
        /// <summary>
        /// Receives the conference port for an extension, or 0 when no usable port arrived before
        /// the timeout.
        /// </summary>
        public CheckConferencePort_Event m_DelCheckConferencePort;
        /// <summary>
        /// Target of BeginInvoke in ChatController_MessageRecieveEvent. It points at
        /// ChatController_ProcessIncomingMessage.
        /// </summary>
        public Delegate_ProcessIncomingMessage m_DelProcessIncomingMessage;

        /// <summary>
        /// Four remembered window positions, one per chat slot. The constructor replaces this array
        /// with the stored positions. An all-zero array is treated as "nothing stored", and the
        /// first form then fills in screen-based defaults.
        /// </summary>
        Point[] m_p_tempLocation = new Point[4]; //temp of chat form location

        /// <summary>
        /// Conference port requests awaiting a reply. The list is touched from the UI thread and
        /// from System.Timers.Timer callbacks, so every access locks m_lockConferencePortInfo.
        /// </summary>
        List<ConferencePortInfo> m_ConferencePortInfo = new List<ConferencePortInfo>();
        object m_lockConferencePortInfo = new object();

        // Constructor
        public CCAChatController()
        {
            // Runs first so the control has a window handle before the engine starts. BeginInvoke
            // in ChatController_MessageRecieveEvent needs that handle to deliver engine events.
            this.CreateControl();

            m_FormStartPosition = 0;
            m_CurrentChatFormList = new List<CCAChatFm>();
            m_ChatSession = new List<CCAChatDataManager.StrucChatPartyInfor>();
            // Bound before InitialiseChatEngine subscribes to engine events, so the BeginInvoke
            // target already exists.
            m_DelProcessIncomingMessage = new Delegate_ProcessIncomingMessage(ChatController_ProcessIncomingMessage);

            // Instances
            m_ChatHistoryHelper = new CChatHistoryHelper();
            m_ChatLoggingInstance = new CChatLogging();

            // The return value is ignored. If initialisation fails, the control is still built,
            // but no message event is subscribed.
            InitialiseChatEngine(); //start chat thread

            // Loaded after the engine starts. Positions only matter once a form is shown.
            m_p_tempLocation = CWrapManager.LoadChatLocation();

        }

        /// <summary>
        /// Creates the engine, attaches logging, and initialises it with this user's extension,
        /// local IP and name, plus server details taken from CDataBuffer. Returns false and stops
        /// before subscribing to events if the engine reports any error code.
        /// </summary>
        public bool InitialiseChatEngine()
        {
            m_ChatController = new ChatController();
            // Set before InitializeChatController so the engine can log during start-up.
            m_ChatController.LoggingInstance = (ILogging)m_ChatLoggingInstance;

            ChatController.ChatControllerErrorCode retVal;

            // Chooses the local address on the route to the configured server, not just the first
            // DNS address. See GetCurrentPCIPAddress.
            string IP = GetCurrentPCIPAddress();
            CCAChatDataManager.GetInstance.CurrentUserName = CA.Common.CContactName.GetInstance.GetContactNameInPriority(CDataBuffer.strExt, CA.Common.CContactName.PriorityType.Chat, CDataBuffer.strIP, CDataBuffer.intPBXPort);
            CCAChatDataManager.GetInstance.IsCAServerSupported = CDataBuffer.boIsServerMode;
            // The chat port is passed by ref, so whatever value the engine leaves in
            // CDataBuffer.iChatPort is the one registered below.
            retVal = m_ChatController.InitializeChatController(CDataBuffer.strExt, IP, ref CDataBuffer.iChatPort, 4, CCAChatDataManager.GetInstance.IsCAServerSupported,
                                                                CCAChatDataManager.GetInstance.CurrentUserName, CDataBuffer.strIP, CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXAccessCode(CDataBuffer.OwnServerAscId), CDataBuffer.iConfAckPort, CDataBuffer.intPBXPort);

            if (retVal != ChatController.ChatControllerErrorCode.ChatControllerErrorNone)
            {
                return false;
            }

            //subscribe message recieve envet
            m_ChatController.MessageRecieveEvent += new ChatController.MessageRecieve(ChatController_MessageRecieveEvent);

            // Publishes this extension's chat IP and port. It runs only after a successful start,
            // using the port value the engine returned.
            ClientEngine.Controller.CClientEngineClientIF.SetCAIPAddress(CDataBuffer.strExt, IP, CDataBuffer.iChatPort);

            return true;
        }

        /// <summary>
        /// Shuts the engine down before the base disposal. The list is only cleared here; the forms
        /// are not closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_ChatController.UnInitializeChatController();

            if (m_CurrentChatFormList != null)
            {
                m_CurrentChatFormList.Clear();
            }

            base.Dispose(disposing);
        }

        public void RegisterCAIPAddress()
        {
        }

        //Register delegate
        public delegate void SetDialBoxNumber_Event(String dialNumber, bool bPBXAccessCode, string pbxAccessCode);
        public delegate void CheckConferencePort_Event(String dialNumber, int confPort); //TTP No:565883
        //Register delegate
        public void Register_SetDialBoxNumberDelegate(SetDialBoxNumber_Event funcPointer)
        {
            m_DelSetDialBoxNumber = funcPointer;
        }
        //TTP No:565883
        //Register delegate
        public void Register_CheckConferencePortDelegate(CheckConferencePort_Event funcPointer)
        {
            m_DelCheckConferencePort = funcPointer;
        }

        /// <summary>
        /// Opens a chat with a party, or brings forward the form that already exists for the same
        /// extension and server. A fifth concurrent form is refused with an error message.
        /// CScreen.strOutlookChatExt, when equal to extNumber, asks for the form to be activated,
        /// and it is cleared on every path that consumes it.
        /// </summary>
        public void OpenNewChatSession(string extNumber, string IPAddress, int partyChatPort, bool bIsMainConnection, string serverIP, int iServerPort)
        {
            // Returns early when a form already exists. IsCurrentChatSession has already shown and
            // focused that form.
            if (IsCurrentChatSession(extNumber, bIsMainConnection, serverIP))
            {
                return;
            }

            if (IsMaxChatSessionReach())
            {
                CChatErrorMessageHandle.DisplayChatErrorMessage(ErrorMessageType.OwnExist4ChatSession);

                // Cleared even when the chat is refused, so a later open of the same extension
                // does not force activation.
                if (CScreen.strOutlookChatExt.Equals(extNumber))
                {
                    CScreen.strOutlookChatExt = string.Empty;
                }
                return;
            }

            // Refreshed on each open so the engine uses the current display name.
            m_ChatController.OwnExtensionName = CCAChatDataManager.GetInstance.CurrentUserName;
            // The engine connection is prepared before the form exists. The form's send and typing
            // callbacks then reach a prepared party.
            m_ChatController.PrepareConnection(extNumber, IPAddress, partyChatPort, bIsMainConnection, serverIP);

            CCAChatFm chatFm = FirstDisplayChatForm(extNumber, bIsMainConnection, serverIP, string.Empty, iServerPort);
            chatFm.Focus();

            if (CScreen.strOutlookChatExt.Equals(extNumber))
            {
                chatFm.Activate();
                CScreen.strOutlookChatExt = string.Empty;
            }
        }

        /// <summary>
        /// The limit counts open forms, not m_ChatSession entries. With 4 forms open, this returns
        /// true.
        /// </summary>
        public bool IsMaxChatSessionReach()
        {
            bool bIsMax = false;

            if (m_CurrentChatFormList.Count >= 4)
            {
                bIsMax = true;
            }

            return bIsMax;
        }

        /// <summary>
        /// Not a pure query. When a matching form exists it is shown, focused, and activated if it
        /// matches the pending strOutlookChatExt, before true is returned.
        /// </summary>
        public bool IsCurrentChatSession(string extNumber, bool bIsMainConnection, string serverIP)
        {
            bool bIsCurrent = false;
            int row = GetExtensionRowNumber(extNumber, bIsMainConnection, serverIP);

            if (row >= 0)
            {
                if (CScreen.strOutlookChatExt.Equals(extNumber))
                {
                    m_CurrentChatFormList[row].Activate();
                    CScreen.strOutlookChatExt = string.Empty;
                }

                m_CurrentChatFormList[row].ShowChatDialog(true);
                m_CurrentChatFormList[row].Focus();
                bIsCurrent = true;
            }

            return bIsCurrent;
        }

        /// <summary>
        /// Used on forced logout. It stops the engine first so no further events arrive, closes
        /// every form marked as a forced close, then saves the window positions. Any exception is
        /// written to the console and swallowed.
        /// </summary>
        public void CloseAllOpeningForm()
        {
            try
            {
                if (m_ChatController != null)
                {
                    m_ChatController.UnInitializeChatController();
                }

                if (m_CurrentChatFormList != null)
                {
                    int formCount = m_CurrentChatFormList.Count;
                    // The count is taken once and index 0 is closed on each pass. The next form
                    // reaches index 0 only when closing the head runs ChatFormClose, which removes
                    // that row.
                    for (int i = 0; i < formCount; i++)
                    {
                        m_CurrentChatFormList[0].IsCloseByForceLogout = true;
                        m_CurrentChatFormList[0].Close();
                    }
                }

                // Saves positions even if ChatFormClose already saved them after the last form
                // closed.
                UpdateDatabaseLocation();
            }
            catch (Exception ex)
            {
                Console.WriteLine("close all form error: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a form for a party, wires its close, send, dial and typing callbacks to this
        /// controller, and adds it to the list. It then places it on screen, loads any saved
        /// history and shows it. The list add must come before positioning, because positioning
        /// appends the matching m_ChatSession row and the two lists must stay aligned.
        /// </summary>
        private CCAChatFm FirstDisplayChatForm(string partyExtNumber, bool bIsMainConnection, string serverIP, string partyName, int serverPort)
        {
            CCAChatFm chatFm = new CCAChatFm(partyExtNumber, bIsMainConnection, serverIP, partyName, serverPort);

            chatFm.Register_ChatFormCloseDelegate(new CCAChatFm.ChatFormClose_Event(ChatFormClose));
            chatFm.Register_SendTextMessageDelegate(new CCAChatFm.SendTextMessage_Event(SendChatMessage));
            chatFm.Register_PasteDialBoxNumberDelegate(new CCAChatFm.PasteDialBoxNumber_Event(MakeCallFromChat));
            chatFm.Register_SendIsTypingMessageDelegate(new CCAChatFm.SendIsTypingMessage_Event(SendIsTypingMessage));

            m_CurrentChatFormList.Add(chatFm);

            // GetCurrentFormNumber advances its counter on every call, so this call moves it on by
            // one for each new form.
            SetChatFormFirstDisplayPosition(chatFm, GetCurrentFormNumber(), partyExtNumber, bIsMainConnection, serverIP);

            chatFm.SetPreviousChatHistory(m_ChatHistoryHelper.ReadChatHistory(partyExtNumber, serverIP));
            chatFm.ShowChatDialog(false);

            return chatFm;
        }

        /// <summary>
        /// Appends text to the party's open form. If there is none, a form is created first, so a
        /// message from a party with no chat open opens one.
        /// </summary>
        private void DisplayIncomingText(string partyExtension, string receiveMessage, bool bIsMainPBX, string serverIP, int intServerPort, string partyExtensionName)
        {
            int row = GetExtensionRowNumber(partyExtension, bIsMainPBX, serverIP);

            if (row >= 0)
            {
                m_CurrentChatFormList[row].DisplayIncomingMessage(receiveMessage);
                return;
            }

            // Main-PBX parties are keyed by CDataBuffer.strIP, so the new form must store that
            // value for later lookups to find it.
            if (bIsMainPBX)
            {
                serverIP = CDataBuffer.strIP;
            }

            CCAChatFm chatFm = FirstDisplayChatForm(partyExtension, bIsMainPBX, serverIP, partyExtensionName, intServerPort);
            chatFm.DisplayIncomingMessage(receiveMessage);
        }

        public void DisableOrEnableSendButton(string partyExtension, bool bIsMainPBX, string serverIP, bool bIsEnable)
        {
            int row = GetExtensionRowNumber(partyExtension, bIsMainPBX, serverIP);

            if (row >= 0)
            {
                m_CurrentChatFormList[row].EnableOrDisableSendButton(bIsEnable);
            }
        }

        /// <summary>
        /// Finds a party's row in m_CurrentChatFormList by exact extension and server IP, or
        /// returns -1. For the main PBX, the caller's serverIP is replaced by CDataBuffer.strIP.
        /// All main-server forms are therefore matched on that address, whatever IP the engine
        /// reported.
        /// </summary>
        private int GetExtensionRowNumber(string recExtNumber, bool bIsMainPBX, string serverIP)
        {
            if (bIsMainPBX)
            {
                serverIP = CDataBuffer.strIP;
            }

            for (int row = 0; row < m_CurrentChatFormList.Count; row++)
            {
                CCAChatFm chatFm = m_CurrentChatFormList[row];
                if (chatFm.m_ChatPartyInfor.strExtNumber == recExtNumber && chatFm.m_ChatPartyInfor.serverIP == serverIP)
                {
                    return row;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns the current counter value and advances it in the cycle 0,1,2,3,0. Five calls
        /// return 0,1,2,3,0.
        /// </summary>
        private int GetCurrentFormNumber()
        {
            int formNumber = m_FormStartPosition;

            if (m_FormStartPosition == 3)
            {
                m_FormStartPosition = 0;
            }
            else
            {
                m_FormStartPosition++;
            }

            return formNumber;
        }

        /// <summary>
        /// Picks a free slot for a new form, records it as a new m_ChatSession row, and moves the
        /// form to that slot's stored position. Slot defaults sit at one fifth and four fifths of
        /// the primary screen. On 1920x1080 with a 400x300 form they are (384,216), (384,564),
        /// (1136,216) and (1136,564).
        /// </summary>
        void SetChatFormFirstDisplayPosition(CCAChatFm displayFm, int position, string partyExtNumber, bool bIsMainPBX, string serverIP)
        {
            if (bIsMainPBX)
            {
                serverIP = CDataBuffer.strIP;
            }

            if (displayFm != null)
            {
                Rectangle s = Screen.PrimaryScreen.Bounds;

                Point p = new Point();
                Point scrPoint = new Point(s.Width, s.Height);

                // All eight coordinates being zero means nothing was stored, so every slot gets
                // its default.
                if (m_p_tempLocation[0].X == 0 &&
                    m_p_tempLocation[0].Y == 0 &&
                    m_p_tempLocation[1].X == 0 &&
                    m_p_tempLocation[1].Y == 0 &&
                    m_p_tempLocation[2].X == 0 &&
                    m_p_tempLocation[2].Y == 0 &&
                    m_p_tempLocation[3].X == 0 &&
                    m_p_tempLocation[3].Y == 0)
                {
                    m_p_tempLocation[0].X = scrPoint.X / 5;
                    m_p_tempLocation[0].Y = scrPoint.Y / 5;

                    m_p_tempLocation[1].X = scrPoint.X / 5;
                    // Measured so the form's bottom edge sits at four fifths of the screen height,
                    // not its top edge.
                    m_p_tempLocation[1].Y = ((scrPoint.Y) / 5) * 4 - displayFm.Height;

                    m_p_tempLocation[2].X = ((scrPoint.X) / 5) * 4 - displayFm.Width;

                    m_p_tempLocation[2].Y = scrPoint.Y / 5;

                    m_p_tempLocation[3].X = ((scrPoint.X) / 5) * 4 - displayFm.Width;

                    m_p_tempLocation[3].Y = ((scrPoint.Y) / 5) * 4 - displayFm.Height;
                }

                var chatSesObj = 0;
                CCAChatDataManager.StrucChatPartyInfor obj = new CCAChatDataManager.StrucChatPartyInfor();

                // Finds the lowest slot number no open session is using. The inner scan bumps the
                // candidate past each match, and repeating it once per session covers IDs listed
                // out of order. With IDs {2,0}, the first pass yields 1, nothing equals 1, and the
                // result is 1. With {1,0}, the result is 2.
                if (m_ChatSession.Count > 0)
                {

                    int m_ChatSessionCount = m_ChatSession.Count;
                    int chatSessionIDTemp = 0;
                    int sCount;
                    for (sCount = 0; sCount < m_ChatSessionCount; sCount++)
                    {
                        for (int i = 0; i < m_ChatSessionCount; i++)
                        {
                            if (m_ChatSession[i].chatSessionID == chatSessionIDTemp)
                            {
                                chatSessionIDTemp = chatSessionIDTemp + 1;
                            }
                        }
                    }
                    // The result is never more than the number of existing sessions. It is used
                    // directly as an index into the four-slot array.
                    chatSesObj = chatSessionIDTemp;

                }


                obj.chatSessionID = chatSesObj;
                obj.strExtNumber = partyExtNumber;
                obj.serverIP = serverIP;
                m_ChatSession.Add(obj);
                p.X = m_p_tempLocation[chatSesObj].X;
                p.Y = m_p_tempLocation[chatSesObj].Y;

                // A stored position at or past the screen's right or bottom edge, for example
                // after a resolution change, is replaced by that slot's default. The corrected
                // value is also written back to the slot.
                if (p.X >= s.Right ||
                   p.Y >= s.Bottom)
                {
                    if (chatSesObj == 0)
                    {
                        p.X = scrPoint.X / 5;
                        p.Y = scrPoint.Y / 5;
                    }
                    else if (chatSesObj == 1)
                    {
                        p.X = scrPoint.X / 5;
                        p.Y = ((scrPoint.Y) / 5) * 4 - displayFm.Height;
                    }
                    else if (chatSesObj == 2)
                    {
                        p.X = ((scrPoint.X) / 5) * 4 - displayFm.Width;
                        p.Y = scrPoint.Y / 5;
                    }
                    else
                    {
                        p.X = ((scrPoint.X) / 5) * 4 - displayFm.Width;
                        p.Y = ((scrPoint.Y) / 5) * 4 - displayFm.Height;
                    }

                    m_p_tempLocation[chatSesObj].X = p.X;
                    m_p_tempLocation[chatSesObj].Y = p.Y;
                }

                displayFm.Location = p;
            }
        }

        /// <summary>
        /// Puts a party's number into the dial box. For a party on another server, the number needs
        /// that server's PBX access code. If the code is not known yet, it is requested through the
        /// engine, and the reply later arrives as a PBXAccessCodeValue message that fills the dial
        /// box.
        /// </summary>
        private void MakeCallFromChat(CCAChatDataManager.StrucChatPartyInfor partyInfor)
        {
            if (partyInfor.bIsOwnServer)
            {
                SetDialBoxValue(partyInfor.strExtNumber, false, String.Empty);
            }
            else
            {
                string pbxAccessCode = CA.DataAccess.clsNetworkOperationData.m_singleton.GetPBXAccessCode(partyInfor.serverIP, partyInfor.serverPort);

                if (pbxAccessCode == null)
                {
                    m_ChatController.RequestPBXAccessCode(partyInfor.strExtNumber, partyInfor.serverIP);
                    return;
                }

                SetDialBoxValue(partyInfor.strExtNumber, true, pbxAccessCode);
            }
        }

        /// <summary>
        /// Form callback. It sends the text to the party identified by the form's extension,
        /// own-server flag and server IP.
        /// </summary>
        private void SendChatMessage(CCAChatDataManager.StrucChatPartyInfor partyInfor, string text)
        {
            m_ChatController.SendMessage(partyInfor.strExtNumber, partyInfor.bIsOwnServer, text, partyInfor.serverIP);
        }

        /// <summary>
        /// Form close callback. It records the form's last position in its slot, removes the
        /// aligned rows from both lists, and saves positions when no session remains. It then
        /// stores the chat text as history if the helper says it is needed, and releases the engine
        /// connection for that party.
        /// </summary>
        private void ChatFormClose(CCAChatDataManager.StrucChatPartyInfor partyInfor, String chatContent)
        {
            int row = GetExtensionRowNumber(partyInfor.strExtNumber, partyInfor.bIsOwnServer, partyInfor.serverIP);
            // Must run before the rows are removed, because it reads the closing form by this row
            // index.
            UpdateTempLocation(partyInfor, row);

            if (row >= 0)
            {
                m_CurrentChatFormList.RemoveAt(row);
                m_ChatSession.RemoveAt(row);
            }

            if (m_ChatSession.Count == 0)
            {
                UpdateDatabaseLocation();
            }

            if (m_ChatHistoryHelper.IsSaveChatHistoryRequire(chatContent))
            {
                m_ChatHistoryHelper.SaveChatHistory(partyInfor.strExtNumber, partyInfor.serverIP, chatContent);
            }

            m_ChatController.UnprepareConnection(partyInfor.strExtNumber, partyInfor.bIsOwnServer, partyInfor.serverIP);
        }

        /// <summary>
        /// Copies the closing form's position into the slot recorded for that party. A normal
        /// window gives its Location and a maximised one its RestoreBounds; any other state, such
        /// as minimised, leaves the slot unchanged.
        /// </summary>
        void UpdateTempLocation(CCAChatDataManager.StrucChatPartyInfor partyInfor, int row)
        {
            foreach (CCAChatDataManager.StrucChatPartyInfor chatPartyInfo in m_ChatSession)
            {
                if (partyInfor.strExtNumber == chatPartyInfo.strExtNumber && partyInfor.serverIP == chatPartyInfo.serverIP)
                {
                    var chatSesObj = chatPartyInfo.chatSessionID;

                    if (m_CurrentChatFormList != null && m_CurrentChatFormList.Count > 0)
                    {
                        if (m_CurrentChatFormList[row].WindowState == FormWindowState.Normal)
                        {
                            m_p_tempLocation[chatSesObj].X = m_CurrentChatFormList[row].Location.X;
                            m_p_tempLocation[chatSesObj].Y = m_CurrentChatFormList[row].Location.Y;
                        }
                        else if (m_CurrentChatFormList[row].WindowState == FormWindowState.Maximized)
                        {
                            m_p_tempLocation[chatSesObj].X = m_CurrentChatFormList[row].RestoreBounds.X;
                            m_p_tempLocation[chatSesObj].Y = m_CurrentChatFormList[row].RestoreBounds.Y;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores all four slots, including slots whose forms are still open.
        /// </summary>
        void UpdateDatabaseLocation()
        {
            CWrapManager.ChatLocationUpdate(m_p_tempLocation);
        }

        [DllImport("iphlpapi.dll")]
        static extern int GetTcpTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder);

        [DllImport("wsock32.dll")]
        static extern int ntohs(int netshort);

        /// <summary>
        /// Reads the system IPv4 TCP connection table through GetTcpTable. The first call, with no
        /// buffer, only reports the size needed. The second fills a buffer of that size, which
        /// begins with a 4-byte entry count followed by the rows. The buffer is always freed in
        /// finally. Any failure is logged and rethrown as a plain Exception carrying the original
        /// type and message.
        /// </summary>
        static MIB_TCPROW[] getTcpTable()
        {
            IntPtr tcpTableRecordsPtr = IntPtr.Zero;
            bool allocated = false;

            try
            {
                int length = 0;
                GetTcpTable(IntPtr.Zero, ref length, false);
                tcpTableRecordsPtr = Marshal.AllocCoTaskMem(length);

                allocated = true;
                GetTcpTable(tcpTableRecordsPtr, ref length, false);
                int NbOfEntries = Marshal.ReadInt32(tcpTableRecordsPtr);

                IntPtr currentTcpRowPtr = tcpTableRecordsPtr;
                // Skips the leading entry count so the pointer lands on the first row.
                currentTcpRowPtr = (IntPtr)((long)currentTcpRowPtr + 4);

                MIB_TCPROW[] mibRows = new MIB_TCPROW[NbOfEntries];

                int sizeofMIB_TCPROW = Marshal.SizeOf(new MIB_TCPROW());

                for (int i = 0; i < NbOfEntries; i++)
                {
                    mibRows[i] = (MIB_TCPROW)Marshal.PtrToStructure(currentTcpRowPtr, typeof(MIB_TCPROW));
                    currentTcpRowPtr = (IntPtr)((long)currentTcpRowPtr + sizeofMIB_TCPROW);
                }

                return mibRows;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCAChatController][getTcpTable] " + ex.Message);
                throw new Exception("getTcpTable failed! [" + ex.GetType().ToString() + "," + ex.Message + "]");

            }
            finally
            {
                if (allocated)
                {
                    Marshal.FreeCoTaskMem(tcpTableRecordsPtr);
                }
            }
        }

        /// <summary>
        /// Formats an address as dotted text from its bytes in memory order. For an address field
        /// kept in network byte order, this gives the usual reading order.
        /// </summary>
        static string IPIntToString(int IP)
        {
            byte[] IP_bytes = BitConverter.GetBytes(IP);
            return IP_bytes[0] + "." + IP_bytes[1] + "." + IP_bytes[2] + "." + IP_bytes[3];
        }

        /// <summary>
        /// Starts from the host's first DNS address. It then replaces it with the local address of
        /// the first TCP connection whose remote end is the configured server IP and PBX port, so
        /// the result is the interface actually used to reach that server. If no such connection
        /// exists, the DNS address is returned.
        /// </summary>
        public string GetCurrentPCIPAddress()
        {
            string hostName = Dns.GetHostName();
            string myIP = Dns.GetHostEntry(hostName).AddressList[0].ToString();

            MIB_TCPROW[] conns = getTcpTable();

            foreach (MIB_TCPROW conn in conns)
            {
                // The port field is in network byte order, so ntohs converts it before comparing
                // with the configured port.
                if (IPIntToString(conn.dwRemoteAddr) == CDataBuffer.strIP && ntohs(conn.dwRemotePort) == CDataBuffer.intPBXPort)
                {
                    myIP = IPIntToString(conn.dwLocalAddr);
                    Console.WriteLine("IP: " + IPIntToString(conn.dwLocalAddr));
                    break;
                }
            }

            return myIP;
        }

        public delegate void Delegate_ProcessIncomingMessage(ChatController.MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, String inIPAddress, int serverPort);
        /// <summary>
        /// Runs on the control's thread (queued by ChatController_MessageRecieveEvent). It turns
        /// the engine's "other server" flag into a main-PBX flag and sends each message type to the
        /// form for that party. Types with no open form for the party are ignored, except
        /// session-open and normal text, which create one.
        /// </summary>
        private void ChatController_ProcessIncomingMessage(ChatController.MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, String serverIP, int serverPort)
        {
            Console.WriteLine("MessageType: " + inMessageType.ToString());
            LoggerIF.CDebugLog.writeInfo("[ChatController][ProcessIncomingMessage]MessageType: " + inMessageType.ToString());
            LoggerIF.CDebugLog.writeInfo("[ChatController][ProcessIncomingMessage]inExtensionNumber: " + inExtensionNumber);
            LoggerIF.CDebugLog.writeInfo("[ChatController][ProcessIncomingMessage]inMessage: " + inMessage);
            LoggerIF.CDebugLog.writeInfo("[ChatController][ProcessIncomingMessage]inOtherServer: " + inOtherServer.ToString());
            LoggerIF.CDebugLog.writeInfo("[ChatController][ProcessIncomingMessage]inExtensionName: " + inExtensionName);
            LoggerIF.CDebugLog.writeInfo("[ChatController][ProcessIncomingMessage]serverIP: " + serverIP);

            bool bIsMainPBX = (inOtherServer == false);

            switch (inMessageType)
            {
                case ChatController.MessageType.ChatMessageFailDelivery:
                    PromptChatSessionMessageBox(ErrorMessageType.FailToConnectParty, inExtensionNumber, bIsMainPBX, serverIP);
                    break;
                case ChatController.MessageType.ChatMessageSessionOpen:
                    DisplayIncomingChatSession(inExtensionNumber, bIsMainPBX, serverIP, inExtensionName, serverPort);
                    break;
                case ChatController.MessageType.ChatMessageNormal:
                    DisplayIncomingText(inExtensionNumber, inMessage, bIsMainPBX, serverIP, serverPort, inExtensionName);
                    break;
                case ChatController.MessageType.OPRPartyTyping:
                    TypingMessageDisplay(true, inExtensionNumber, bIsMainPBX, serverIP);
                    break;
                case ChatController.MessageType.OPRPartyStopTyping:
                    TypingMessageDisplay(false, inExtensionNumber, bIsMainPBX, serverIP);
                    break;
                case ChatController.MessageType.ChatMessageSessionClose:
                    TypingMessageDisplay(false, inExtensionNumber, bIsMainPBX, serverIP);
                    break;
                // The party logged out. Their typing indicator is cleared and Send is disabled
                // before the notice is shown, so nothing further is sent to them.
                case ChatController.MessageType.ChatMessageCALogout:
                    TypingMessageDisplay(false, inExtensionNumber, bIsMainPBX, serverIP);
                    DisableOrEnableSendButton(inExtensionNumber, bIsMainPBX, serverIP, false);
                    PromptChatSessionMessageBox(ErrorMessageType.PartyLogout, inExtensionNumber, bIsMainPBX, serverIP);
                    break;
                case ChatController.MessageType.ChatMessageExist:
                    PromptChatSessionMessageBox(ErrorMessageType.PartyExist4ChatSession, inExtensionNumber, bIsMainPBX, serverIP);
                    break;
                // The reply to RequestPBXAccessCode from MakeCallFromChat. inMessage carries the
                // access code.
                case ChatController.MessageType.PBXAccessCodeValue:
                    SetDialBoxValue(inExtensionNumber, true, inMessage);
                    break;
                //TTP No:565883
                case ChatController.MessageType.CONFRecipientPortNum:
                    {
                        // The reply must be a non-empty, digits-only port number. Anything else
                        // returns without removing the pending request, so its timer will report
                        // port 0 later.
                        if (string.IsNullOrEmpty(inMessage))
                            return;

                        foreach (char num in inMessage)
                        {
                            if (char.IsDigit(num) == false)
                                return;
                        }

                        // Normalised here so the pending-request lookup and UnprepareConnection
                        // use the same main-server key.
                        if (bIsMainPBX)
                        {
                            serverIP = CDataBuffer.strIP;
                        }

                        ConferencePortInfo confPortInfo = new ConferencePortInfo();
                        // The delegate is called only when a matching pending request exists. A
                        // reply that arrives after its timeout has removed the entry gets no
                        // callback.
                        if (GetConferenceInfo(inExtensionNumber, bIsMainPBX, serverIP, ref confPortInfo) == true)
                        {
                            if (m_DelCheckConferencePort != null)
                            {
                                //if port num is not set then its false message
                                if (string.IsNullOrEmpty(inMessage))
                                    m_DelCheckConferencePort(inExtensionNumber, 0);
                                else
                                    m_DelCheckConferencePort(inExtensionNumber, Convert.ToInt32(inMessage));
                            }
                        }
                        // The connection is released whether or not a pending request matched.
                        m_ChatController.UnprepareConnection(inExtensionNumber, bIsMainPBX, serverIP);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Engine event handler. BeginInvoke queues the work onto the control's thread without
        /// waiting, so forms are only touched on their owning thread.
        /// </summary>
        private void ChatController_MessageRecieveEvent(ChatController.MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, string inIPAddress, int inServerPort)
        {
            BeginInvoke(m_DelProcessIncomingMessage, inMessageType, inExtensionNumber, inMessage, inOtherServer, inExtensionName, inIPAddress, inServerPort);
        }

        #region Functions to Display incoming information

        /// <summary>
        /// Turns the party's "is typing" indicator on or off, if that party's form is open.
        /// </summary>
        private void TypingMessageDisplay(bool bIsTyping, String extNumber, bool bIsMainServer, string serverIP)
        {
            int row = GetExtensionRowNumber(extNumber, bIsMainServer, serverIP);

            if (row >= 0)
            {
                m_CurrentChatFormList[row].DisplayPartyIsTypingMessage(bIsTyping);
            }
        }

        private void PromptChatSessionMessageBox(ErrorMessageType err, String extNumber, bool bIsMainServer, string serverIP)
        {
            int row = GetExtensionRowNumber(extNumber, bIsMainServer, serverIP);

            if (row >= 0)
            {
                m_CurrentChatFormList[row].ShowMessageBox(err);
            }
        }
        #endregion

        private void SendIsTypingMessage(CCAChatDataManager.StrucChatPartyInfor partyInfo, bool bIsTyping)
        {
            m_ChatController.SendTypingInfo(partyInfo.strExtNumber, partyInfo.bIsOwnServer, bIsTyping, partyInfo.serverIP);
        }
        /// <summary>
        /// Opens a form when a party starts a session and none exists. If one is already open,
        /// nothing changes.
        /// </summary>
        private void DisplayIncomingChatSession(String partyExtension, bool bIsMainPBX, string serverIP, string partyName, int serverPortNo)
        {
            int row = GetExtensionRowNumber(partyExtension, bIsMainPBX, serverIP);

            if (row < 0)
            {
                if (bIsMainPBX)
                {
                    serverIP = CDataBuffer.strIP;
                }

                FirstDisplayChatForm(partyExtension, bIsMainPBX, serverIP, partyName, serverPortNo);
            }
        }

        private void SetDialBoxValue(String dialNumber, Boolean bPBXAccessCode, string pbxAccessCode)
        {
            if (m_DelSetDialBoxNumber != null)
            {
                m_DelSetDialBoxNumber(dialNumber, bPBXAccessCode, pbxAccessCode);
            }
        }

        /// <summary>
        /// Tells the engine a party logged out, but only if a chat form with them is open. Errors
        /// are logged and not rethrown.
        /// </summary>
        public void PartyLoginLogoutCA(string strExtNum, bool bIsMainServer, string serverIP)
        {
            try
            {
                // Check if there is chat session open
                int row = GetExtensionRowNumber(strExtNum, bIsMainServer, serverIP);

                if (row >= 0)
                {
                    m_ChatController.UserLogout(strExtNum, bIsMainServer, serverIP);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCAChatController][PartyLoginLogoutCA]" + ex.Message);
            }
        }

        /// <summary>
        /// Registers a pending conference port request and starts its 5000 ms one-shot timeout. It
        /// returns false, and adds nothing, if a request for the same extension, server flag and
        /// server IP is already pending. Extension numbers are compared trimmed, and stored server
        /// IPs are trimmed before comparison.
        /// </summary>
        private bool AddConferencePortInfo(string extNumber, bool isMainServer, string serverIP)
        {
            lock (m_lockConferencePortInfo)
            {
                if (m_ConferencePortInfo.Count != 0)
                {
                    int index = m_ConferencePortInfo.FindIndex(info => info.ExtNumber.Trim().Equals(extNumber.Trim()) && info.IsMainServer == isMainServer && info.ServerIP.Trim().Equals(serverIP));

                    if (index != -1)
                    {
                        return false;
                    }
                }

                ConferencePortInfo confPortInfo = new ConferencePortInfo(extNumber, isMainServer, serverIP);
                // Subscribed before Start so a timeout can never fire unhandled.
                confPortInfo.m_RequestConferencePortTimeoutTimer.Elapsed += new ElapsedEventHandler(RequestConferencePortTimeoutTimer_Elapsed);
                confPortInfo.m_RequestConferencePortTimeoutTimer.Start();
                m_ConferencePortInfo.Add(confPortInfo);

                return true;
            }
        }

        /// <summary>
        /// Removes and returns the pending request matching the party, after detaching and
        /// disposing its timer so no timeout follows. Returns false when the list is empty or
        /// nothing matches.
        /// </summary>
        private bool GetConferenceInfo(string ExtNumber, bool bIsMainServer, string ServerIP, ref ConferencePortInfo info)
        {
            lock (m_lockConferencePortInfo)
            {
                if (m_ConferencePortInfo.Count == 0)
                {
                    return false;
                }

                if (bIsMainServer)
                {
                    ServerIP = CDataBuffer.strIP;
                }

                int index = m_ConferencePortInfo.FindIndex(portInfo => portInfo.ExtNumber.Trim().Equals(ExtNumber.Trim()) && portInfo.IsMainServer == bIsMainServer && portInfo.ServerIP.Trim().Equals(ServerIP));

                if (index == -1)
                {
                    return false;
                }

                info = m_ConferencePortInfo[index];

                if (info.m_RequestConferencePortTimeoutTimer != null)
                {
                    info.m_RequestConferencePortTimeoutTimer.Elapsed -= new ElapsedEventHandler(RequestConferencePortTimeoutTimer_Elapsed);
                    info.m_RequestConferencePortTimeoutTimer.Dispose();
                    info.m_RequestConferencePortTimeoutTimer = null;
                }

                m_ConferencePortInfo.RemoveAt(index);

                return true;
            }
        }

        /// <summary>
        /// Removes and returns the oldest pending request (index 0) and disposes its timer. It does
        /// not check which timer fired.
        /// </summary>
        private bool GetConferenceInfoOnTimeout(ref ConferencePortInfo info)
        {
            lock (m_lockConferencePortInfo)
            {
                if (m_ConferencePortInfo.Count == 0)
                {
                    return false;
                }

                info = m_ConferencePortInfo[0];

                if (info.m_RequestConferencePortTimeoutTimer != null)
                {
                    info.m_RequestConferencePortTimeoutTimer.Elapsed -= new ElapsedEventHandler(RequestConferencePortTimeoutTimer_Elapsed);
                    info.m_RequestConferencePortTimeoutTimer.Dispose();
                    info.m_RequestConferencePortTimeoutTimer = null;
                }

                m_ConferencePortInfo.RemoveAt(0);

                return true;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when a timeout expires. It reports port 0 for the removed
        /// request's extension, which tells the receiver that no port is known.
        /// </summary>
        private void RequestConferencePortTimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ConferencePortInfo confPortInfo = new ConferencePortInfo();

            if (GetConferenceInfoOnTimeout(ref confPortInfo) && m_DelCheckConferencePort != null && !string.IsNullOrEmpty(confPortInfo.ExtNumber))
            {
                m_DelCheckConferencePort(confPortInfo.ExtNumber, 0);
            }
        }

        //TTP No:565883
        public void SendConferencePortRequest(string extNumber, string IPAddress, int partyChatPort, bool bIsMainConnection, string serverIP)
        {
            //if return true then request was sent successfully
            if (AddConferencePortInfo(extNumber, bIsMainConnection, serverIP))
            {
                // The request is sent only when AddConferencePortInfo created a new pending entry.
                // A repeat request for a party already waiting sends nothing.
                m_ChatController.SendConferencePortRequest(IPAddress, partyChatPort, extNumber, bIsMainConnection, serverIP);
            }
        }

        /// <summary>
        /// One pending conference port request, keyed by extension, server flag and server IP, with
        /// its timeout timer.
        /// </summary>
        private class ConferencePortInfo
        {
            public System.Timers.Timer m_RequestConferencePortTimeoutTimer;
            public bool IsMainServer;
            public string ExtNumber = string.Empty;
            public string ServerIP = string.Empty;

            public ConferencePortInfo(string extNumber, bool isMainServer, string serverIP)
            {
                ExtNumber = extNumber;
                IsMainServer = isMainServer;
                ServerIP = serverIP;

                // AutoReset is false, so each request times out once. Interval is in milliseconds,
                // so a reply has five seconds to arrive.
                m_RequestConferencePortTimeoutTimer = new System.Timers.Timer();
                m_RequestConferencePortTimeoutTimer.Interval = 5000;
                m_RequestConferencePortTimeoutTimer.AutoReset = false;
            }

            /// <summary>
            /// Leaves the timer null and the strings empty. Used only as a placeholder before a
            /// lookup fills it by ref.
            /// </summary>
            public ConferencePortInfo()
            {
            }
        }
    }
}
