/*
 * Tracks pending conference join exchanges, one entry per remote extension, over a ChatController
 * transport. It sends join messages, matches incoming ones to those entries, runs a timeout per
 * entry, and reports each outcome through OnMessageReceived on the control's UI thread. The
 * constructor starts the service: it picks the local address that reaches the PBX, initializes the
 * controller and subscribes to its receive event. Incoming messages flow from
 * Controller_MessageRecieveEvent through BeginInvoke to ProcessIncomingMessage and then
 * ProcessMessageReceived. Every path shares the m_ConfCommToken list, looked up by extension
 * through GetExtensionRowIndex, and sends with the order UnprepareConnection, PrepareConnection,
 * SendMessage. StopService sets the list to null, after which the methods that check for null do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using LoggerIF;
using TALVINIX.Shared.ChatEngine;
using CA.Chat;
using CA.DataAccess;
using System.Net.Sockets;
using CA.Main;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;

namespace CA.Conference
{
    /// <summary>
    /// Derives from UserControl so it has a window handle; InvokeRequired and BeginInvoke use that
    /// handle to move work from the transport's and timers' threads onto the UI thread.
    /// </summary>
    class clsConferenceAckController : UserControl
    {
        #region Delegate Definition
        /// <summary>
        /// Matches the parameters of the controller's receive event, so a received message can be
        /// reposted unchanged to ProcessIncomingMessage through BeginInvoke.
        /// </summary>
        private delegate void Delegate_ProcessIncomingMessage(ChatController.MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, string inIPAddress, int serverPort);
        /// <summary>
        /// Lets TriggerOnMessageReceived repost itself onto the control's thread when it is called
        /// from another thread.
        /// </summary>
        private delegate void Delegate_OnMessageReceived(clsConferenceCommToken Token);
        #endregion

        #region Internal Variable
        /// <summary>
        /// Transport for all sends, connection setup and teardown; created and initialized in
        /// StartService and shut down by StopService or Dispose.
        /// </summary>
        private ChatController m_ChatController;
        /// <summary>
        /// Pending exchanges. GetExtensionRowIndex matches entries by trimmed extension and returns
        /// the first match, so only the first entry for an extension is ever found. The list is
        /// null after StopService.
        /// </summary>
        private List<clsConferenceCommToken> m_ConfCommToken;
        private CChatLogging m_ChatLoggingInstance;
        /// <summary>
        /// Used twice: as the session limit given to InitializeChatController, and as the cap that
        /// IsMaxTokenReach checks against the list count. With 100, a new outgoing JoinRequest is
        /// refused once 100 entries are pending.
        /// </summary>
        private int iMaxSession = 100;
        #endregion

        #region Private Variable
        private Delegate_ProcessIncomingMessage m_DelProcessIncomingMessage;
        private Delegate_OnMessageReceived m_DelOnMessageReceived;
        #endregion

        #region Event Declaration & Handler
        #region Register Native API
        /// <summary>
        /// Windows IP helper call that fills a buffer with the IPv4 TCP connection table;
        /// getTcpTable calls it twice, first to size the buffer and then to fill it.
        /// </summary>
        [DllImport("iphlpapi.dll")]
        private static extern int GetTcpTable(IntPtr pTcpTable, ref int pdwSize, bool bOrder);
        /// <summary>
        /// Converts a 16-bit value from network to host byte order; used on the remote port from
        /// the TCP table.
        /// </summary>
        [DllImport("wsock32.dll")]
        private static extern int ntohs(int netshort);
        #endregion
        /// <summary>
        /// Raised for every reported outcome. The token carries the message type, Result and
        /// ReasonType, and the raise always happens on the control's thread.
        /// </summary>
        public event EventHandler<Components.CCustomItems.EventArgs<clsConferenceCommToken>> OnMessageReceived;
        #endregion

        #region Event Trigger
        /// <summary>
        /// When called off the UI thread, reposts itself with BeginInvoke and returns at once, so
        /// handlers run later. Callers such as Token_OnTimeout can therefore remove the list entry
        /// before the handlers see the token.
        /// </summary>
        private void TriggerOnMessageReceived(clsConferenceCommToken Info)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(m_DelOnMessageReceived, new object[] { Info });
            }
            else
            {
                // Without subscribers the token is dropped with no error.
                if (OnMessageReceived != null)
                {
                    this.OnMessageReceived(this, new Components.CCustomItems.EventArgs<clsConferenceCommToken>(Info));
                }
            }
        }
        #endregion

        #region Constructor Destructor

        /// <summary>
        /// CreateControl runs first so the handle exists before anything uses InvokeRequired or
        /// BeginInvoke. The logging instance is created before StartService because StartService
        /// hands it to the controller. The result of StartService is ignored, so a failed start
        /// leaves the control without a receive subscription.
        /// </summary>
        public clsConferenceAckController()
        {
            CreateControl();
            m_ChatLoggingInstance = new CChatLogging();
            StartService();
            m_DelProcessIncomingMessage = new Delegate_ProcessIncomingMessage(ProcessIncomingMessage);
            m_DelOnMessageReceived = new Delegate_OnMessageReceived(this.TriggerOnMessageReceived);
        }

        /// <summary>
        /// Shuts down the transport and empties the list before the base class releases the handle.
        /// Unlike StopService, it does not stop token timers or detach their handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_ChatController != null)
            {
                m_ChatController.UnInitializeChatController();
            }
            if (m_ConfCommToken != null)
            {
                m_ConfCommToken.Clear();
            }
            
            base.Dispose(disposing);
        }
        #endregion

        #region Service
        /// <summary>
        /// Builds a fresh token list and controller, then initializes the controller with the local
        /// address and the PBX settings. The port goes by ref, so the controller can write back the
        /// port it actually uses. Returns false, with no receive handler attached, when
        /// initialization reports any error code.
        /// </summary>
        private bool StartService()
        {
            m_ConfCommToken = new List<clsConferenceCommToken>();
            
            m_ChatController = new ChatController();
            ChatController.ChatControllerErrorCode iRtn;
			m_ChatController.LoggingInstance = m_ChatLoggingInstance;
            // Calls getTcpTable through GetCurrentPCIPAddress; an exception from the table read
            // propagates out of StartService and the constructor.
            string ip = GetCurrentPCIPAddress();
            iRtn = m_ChatController.InitializeChatController(CDataBuffer.strExt, ip,
                ref CDataBuffer.iConfAckPort, iMaxSession,
                CCAChatDataManager.GetInstance.IsCAServerSupported,
                CCAChatDataManager.GetInstance.CurrentUserName, 
                CDataBuffer.strIP,
                clsNetworkOperationData.m_singleton.GetPBXAccessCode(CDataBuffer.OwnServerAscId),
                CDataBuffer.intPBXPort);
            if (iRtn != ChatController.ChatControllerErrorCode.NoError)
            {
                return false;
            }
            // Attached only after a successful initialization, so a failed start never delivers
            // messages.
            m_ChatController.MessageRecieveEvent += new ChatController.MessageRecieve(Controller_MessageRecieveEvent);
            return true;
        }
        
        /// <summary>
        /// Each token's timer is stopped and its timeout handler detached before the token is
        /// removed, so no later timeout reaches Token_OnTimeout. The list is then set to null,
        /// which the guarded methods and Token_OnTimeout check before doing anything.
        /// </summary>
        public void StopService()
        {
            if (m_ConfCommToken != null)
            {
                // Always removes index 0 until the list is empty.
                while (m_ConfCommToken.Count != 0)
                {
                    m_ConfCommToken[0].StopTimer();
                    m_ConfCommToken[0].OnTimeout -= Token_OnTimeout;
                    m_ConfCommToken.RemoveAt(0);
                }
                m_ConfCommToken = null;
            }
            if (m_ChatController != null)
            {
                m_ChatController.UnInitializeChatController();
            }
        }

        #region ProcessIncomingMessage
        /// <summary>
        /// Runs on the UI thread after Controller_MessageRecieveEvent reposts it. It logs every
        /// argument and hands off to ProcessMessageReceived with the other-server flag inverted.
        /// </summary>
        private void ProcessIncomingMessage(ChatController.MessageType inMessageType, string inExtensionNumber, string inMessage,
            bool inOtherServer, string inExtensionName, string serverIP, int serverPort)
        {
            System.Console.WriteLine("MessageType: " + inMessageType.ToString());
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]MessageType: " + inMessageType.ToString());
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]inExtensionNumber: " + inExtensionNumber);
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]inMessage: " + inMessage);
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]inOtherServer: " + inOtherServer.ToString());
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]inExtensionName: " + inExtensionName);
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]serverIP: " + serverIP);
            CDebugLog.writeInfo("[ConferenceAckController][ProcessIncomingMessage]serverPort: " + serverPort);
            // The transport reports whether the message came from another server; the handler
            // wants the opposite, for example inOtherServer false gives bIsMainPBX true.
            bool bIsMainPBX = !inOtherServer;
            this.ProcessMessageReceived(inMessageType, inExtensionNumber, inMessage, bIsMainPBX, inExtensionName,
                serverIP, serverPort);
        }

        /// <summary>
        /// Central dispatcher. Only the seven message types listed below are handled; any other
        /// type does nothing. A new Token is built for each message and filled from the matching
        /// list entry, when one exists, before listeners are told. Any exception is logged and
        /// swallowed, so one bad message cannot stop later ones.
        /// </summary>
        private void ProcessMessageReceived(ChatController.MessageType MessageType, string partyExtension, string receiveMessage, bool bIsMainPBX, string ExtensionName,
            string serverIP, int serverPort)
        {
            try
            {
                CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] MainMessageType: " + MessageType.ToString() +
                    ", Ext: " + partyExtension);
                clsConferenceCommToken Token = new clsConferenceCommToken();
                switch (MessageType)
                {
                    case ChatController.MessageType.ConfRequestAck:
                    case ChatController.MessageType.ConnectionStatus:
                    case ChatController.MessageType.ConnectionError:
                    case ChatController.MessageType.AbortScenario:
                    case ChatController.MessageType.ConfEnd:
                    case ChatController.MessageType.ConnectionEnd:
                    case ChatController.MessageType.PCCConfRequestAck:
                        // Only ConfRequestAck carries a payload. The message text goes into
                        // EncodeMessage, and the token's MessageType, Result and ReasonType are
                        // read from it afterwards; the other types identify only the extension.
                        if (MessageType == ChatController.MessageType.ConfRequestAck)
                        {
                            Token.EncodeMessage = receiveMessage;
                        }
                        // Trimmed so it compares the same way GetExtensionRowIndex trims stored
                        // extensions.
                        Token.TokenExtension = partyExtension.Trim();
                        bool bIsSameRequest = false;
                        // When a match is found, the lookup also copies OwnExtension, RequestInfo
                        // and Requestor from the stored entry into Token. The same-request flag is
                        // not used on this path.
                        int iIndex = GetExtensionRowIndex(Token, ref bIsSameRequest);

                        if (iIndex >= 0)
                        {
                            CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] index >= 0");

                            // ConnectionStatus does not end the exchange; what happens depends on
                            // what the stored entry last sent or received.
                            if (MessageType == ChatController.MessageType.ConnectionStatus)
                            {
                                CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] ConfMessageType: " +
                                    m_ConfCommToken[iIndex].MessageType.ToString());

                                switch (this.m_ConfCommToken[iIndex].MessageType)
                                {
                                    // A pending join request now has its connection, so its
                                    // timeout starts here. The entry stays in the list, and
                                    // listeners get a copy of it through the shared tail below.
                                    case clsConferenceCommToken.CommunicationType.JoinRequest:
                                        Token.Copy(m_ConfCommToken[iIndex]);
                                        m_ConfCommToken[iIndex].OnTimeout += new EventHandler<EventArgs>(Token_OnTimeout);
                                        m_ConfCommToken[iIndex].StartTimer();
                                        break;
                                    // The stored entry's reply has gone through. Its timer stops,
                                    // listeners get a copy, and the entry is removed, which ends
                                    // the exchange.
                                    case clsConferenceCommToken.CommunicationType.JoinResponse:
                                        m_ConfCommToken[iIndex].StopTimer();
                                        m_ConfCommToken[iIndex].OnTimeout -= Token_OnTimeout;
                                        Token.Copy(m_ConfCommToken[iIndex]);
                                        m_ConfCommToken.RemoveAt(iIndex);
                                        break;
                                    // For any other stored type the entry stays, and the tail
                                    // reports a token that holds only the extension and the copied
                                    // fields.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                switch (MessageType)
                                {
                                    // Drops a repeat. If the decoded type and result equal the
                                    // stored ones, nothing is removed or reported; otherwise the
                                    // entry is removed below and the decoded token is reported.
                                    case ChatController.MessageType.ConfRequestAck:
                                        if (Token.MessageType == m_ConfCommToken[iIndex].MessageType && Token.Result == m_ConfCommToken[iIndex].Result)
                                        {
                                            CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] Same Incoming Message");
                                            return;
                                        }
                                        break;
                                    // Error or end of conference: reported as the stored exchange
                                    // with NG and no reason.
                                    case ChatController.MessageType.ConnectionError:
                                    case ChatController.MessageType.ConfEnd:
                                        Token.Copy(m_ConfCommToken[iIndex]);
                                        Token.Result = clsConferenceCommToken.ResultType.NG;
                                        Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NoReason;
                                        break;
                                    // Connection end is reported as NG with UserLogout.
                                    case ChatController.MessageType.ConnectionEnd:
                                        Token.Copy(m_ConfCommToken[iIndex]);
                                        Token.Result = clsConferenceCommToken.ResultType.NG;
                                        Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.UserLogout;
                                        break;
                                    // An aborted scenario is reported as NG with
                                    // MaximumConnectionReach.
                                    case ChatController.MessageType.AbortScenario:
                                        Token.Copy(m_ConfCommToken[iIndex]);
                                        Token.Result = clsConferenceCommToken.ResultType.NG;
                                        Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.MaximumConnectionReach;
                                        break;
                                    // Ignored completely: the entry, its timer and the connection
                                    // stay as they are, and no event is raised.
                                    case ChatController.MessageType.PCCConfRequestAck:
                                        return;
                                }

                                CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] ConfMessageType: " +
                                        m_ConfCommToken[iIndex].MessageType.ToString());
                                // Every case that falls through here ends the exchange: the timer
                                // stops, the handler is detached and the entry is removed before
                                // the tail reports.
                                m_ConfCommToken[iIndex].StopTimer();
                                m_ConfCommToken[iIndex].OnTimeout -= Token_OnTimeout;
                                m_ConfCommToken.RemoveAt(iIndex);
                            }
                        }
                        else
                        {
                            // No pending entry for this extension, so only a fresh request or a
                            // stray response can be handled.
                            CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] index < 0");

                            switch (MessageType)
                            {
                                // Only a ConfRequestAck can start new state; every other type
                                // releases the connection and returns without an event.
                                case ChatController.MessageType.ConfRequestAck:
                                    CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] ConfMessageType: " + Token.MessageType.ToString());

                                    switch (Token.MessageType)
                                    {
                                        // An incoming join request with no entry. It is stored
                                        // with role Initiator, its timeout starts and it is added
                                        // to the list; the tail then reports it to listeners. If
                                        // the destination lookup fails, TokenIP and TokenPort keep
                                        // their defaults, and later replies use those defaults.
                                        case clsConferenceCommToken.CommunicationType.JoinRequest:
                                            Token.Requestor = clsConferenceCommToken.RequestorType.Initiator;
                                            string sIPAddress = string.Empty;
                                            int iPort = 0;
                                            if (m_ChatController.GetDestinationInfo(
                                                partyExtension, bIsMainPBX,
                                                serverIP,
                                                ref sIPAddress, ref iPort))
                                            {
                                                CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] Result: OK, Found DestIP & DestPort");
                                                Token.TokenIP = sIPAddress;
                                                Token.TokenPort = iPort;
                                            }
                                            Token.OnTimeout += new EventHandler<EventArgs>(Token_OnTimeout);
                                            Token.StartTimer();
                                            m_ConfCommToken.Add(Token);

                                            break;
                                        case clsConferenceCommToken.CommunicationType.JoinResponse:
                                            // A refusal nobody is waiting for, other than
                                            // InconsistentTiming, is dropped silently after
                                            // releasing the connection.
                                            if (Token.Result == clsConferenceCommToken.ResultType.NG &&
                                                Token.ReasonType != clsConferenceCommToken.ReasonTypeEnum.InconsistentTiming)
                                            {
                                                CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] Result: NG, ReasonType: " +
                                                    Token.ReasonType.ToString());

                                                m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                                                return;
                                            }

                                            // An InconsistentTiming refusal goes to listeners as
                                            // an Initiator token through the shared tail.
                                            if (Token.Result == clsConferenceCommToken.ResultType.NG &&
                                                Token.ReasonType == clsConferenceCommToken.ReasonTypeEnum.InconsistentTiming)
                                            {
                                                CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] Result: NG, ReasonType: " +
                                                    "InconsistentTiming");
                                                Token.Requestor = clsConferenceCommToken.RequestorType.Initiator;
                                                break;
                                            }
                                            {
                                                string sClientIPAddress = string.Empty;
                                                int iClientPort = 0;
                                                if (m_ChatController.GetDestinationInfo(
                                                    partyExtension, bIsMainPBX,
                                                    serverIP,
                                                    ref sClientIPAddress,
                                                    ref iClientPort))
                                                {
                                                    CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] Result: OK, Found DestIP & DestPort");
                                                    Token.Result = clsConferenceCommToken.ResultType.NG;
                                                    Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.InconsistentTiming;
                                                    m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                                                    m_ChatController.PrepareConnection(Token.TokenExtension, sClientIPAddress, iClientPort, true, CDataBuffer.strIP);
                                                    m_ChatController.SendMessage(Token.TokenExtension, true, Token.EncodeMessage, CDataBuffer.strIP);
                                                }
                                                else
                                                {
                                                    CDebugLog.writeInfo("[ConferenceAckController][ProcessMessageReceived] Result: OK, NotFound DestIP & DestPort");
                                                    m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                                                }
                                            }
                                            return;
                                        default:
                                            break;
                                    }
                                    break;
                                // Stray non-request messages release the connection and raise
                                // nothing.
                                default:
                                    m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                                    return;
                            }
                        }

                        // Shared tail for every case that did not return: the connection to the
                        // extension is released, then listeners are told.
                        m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                        TriggerOnMessageReceived(Token);
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ConferenceAckController][ProcessMessageReceived] - " + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Handles a stored token's timer. The sender is that token; a copy marked NG and TimeOut
        /// is what listeners receive. The entry is found again by extension, not by reference. Only
        /// an unanswered incoming request (Initiator, JoinRequest) also sends a JoinResponse
        /// NG/TimeOut to the stored address. If no entry matches, nothing happens.
        /// </summary>
        private void Token_OnTimeout(object sender, EventArgs e)
        {
            CDebugLog.writeInfo("[ConferenceAckController][Token_OnTimeout]");
            if (m_ConfCommToken != null)
            {
                try
                {
                    bool bIsSameRequest = false;
                    // The copy is reported, so listeners never hold the list's own instance.
                    clsConferenceCommToken Token = new clsConferenceCommToken(sender as clsConferenceCommToken);
                    Token.Result = clsConferenceCommToken.ResultType.NG;
                    Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.TimeOut;
                    Token.StopTimer();
                    Token.OnTimeout -= Token_OnTimeout;
                    // Lookup fills the copy's Requestor and RequestInfo from the stored entry
                    // again.
                    int index = GetExtensionRowIndex(Token, ref bIsSameRequest);
                    if (index >= 0)
                    {
                        CDebugLog.writeInfo("[ConferenceAckController][Token_OnTimeout] index >= 0, Ext: " +
                            Token.TokenExtension);
                        if (m_ConfCommToken[index].Requestor == clsConferenceCommToken.RequestorType.Initiator)
                        {
                            CDebugLog.writeInfo("[ConferenceAckController][Token_OnTimeout] Requestor: Initiator");
                            if (m_ConfCommToken[index].MessageType == clsConferenceCommToken.CommunicationType.JoinRequest)
                            {
                                CDebugLog.writeInfo("[ConferenceAckController][Token_OnTimeout] MessageType: JoinRequest");
                                clsConferenceCommToken resToken = new clsConferenceCommToken();
                                resToken.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                                resToken.Result = clsConferenceCommToken.ResultType.NG;
                                resToken.ReasonType = clsConferenceCommToken.ReasonTypeEnum.TimeOut;
                                // The existing connection is dropped before a new one is prepared
                                // to the stored TokenIP and TokenPort; every send in this class
                                // uses this order.
                                m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                                m_ChatController.PrepareConnection(Token.TokenExtension, m_ConfCommToken[index].TokenIP, m_ConfCommToken[index].TokenPort, true, CDataBuffer.strIP);
                                m_ChatController.SendMessage(Token.TokenExtension, true, resToken.EncodeMessage, CDataBuffer.strIP);
                                resToken = null;
                            }
                        }

                        m_ConfCommToken[index].StopTimer();
                        m_ConfCommToken[index].OnTimeout -= Token_OnTimeout;
                        // Raised before RemoveAt. If this runs off the UI thread the event is
                        // queued, so handlers see the token after the entry is already gone.
                        TriggerOnMessageReceived(Token);
                        m_ConfCommToken.RemoveAt(index);
                    }
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError("[ConferenceAckController][Token_OnTimeout] - " + ex.Message);
                }
            }
        }
        #endregion  

        #region Conference No Message Sending
        /// <summary>
        /// Picks the cancel routine by role; an empty list returns early and any other role value
        /// does nothing.
        /// </summary>
        public void CancelRequest(clsConferenceCommToken.RequestorType Requestor) // Cancel All Request
        {
            if (m_ConfCommToken != null)
            {
                if (m_ConfCommToken.Count == 0)
                {
                    return;
                }

                switch (Requestor)
                {
                    default:
                        break;
                    case clsConferenceCommToken.RequestorType.Initiator:
                        this.CancelInitiatorRequest();
                        break;
                    case clsConferenceCommToken.RequestorType.Member:
                        this.CancelMemberRequest();
                        break;
                }
            }
        }

        /// <summary>
        /// Ends every exchange whose extension exactly equals ExtensionNo (no trimming here). Each
        /// one is reported as NG/UserLogout, removed, and followed by a logout call to the
        /// transport. No message is sent to the peer.
        /// </summary>
        public void CancelRequestOnCALogout(String ExtensionNo)
        {
            if (m_ConfCommToken != null)
            {
                try
                {
                    // Index scan that removes while walking. prevCount is the last valid index; a
                    // removal lowers it while iCount stays put, so the next entry slides into
                    // iCount. Example with [A, B, A] cancelling A: prev 2, i0 A removed, giving
                    // [B, A] and prev 1; i0 B, i becomes 1; i1 A removed, giving [B] and prev 0; 1
                    // > 0 stops.
                    int prevCount = (this.m_ConfCommToken.Count - 1);
                    int iCount = 0;
                    while (m_ConfCommToken.Count != 0)
                    {
                        clsConferenceCommToken Token = m_ConfCommToken[iCount];
                        if (Token.TokenExtension.Equals(ExtensionNo))
                        {
                            CDebugLog.writeInfo("[ConferenceAckController][CancelRequestOnCALogout] Ext: " + ExtensionNo);

                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.UserLogout;

                            // Here the list's own instance is reported, and the event is raised
                            // before the timer stops and the entry is removed.
                            TriggerOnMessageReceived(Token);
                            m_ConfCommToken[iCount].StopTimer();
                            m_ConfCommToken[iCount].OnTimeout -= Token_OnTimeout;
                            m_ConfCommToken.RemoveAt(iCount);
                            m_ChatController.UserLogout(Token.TokenExtension, true, CDataBuffer.strIP);
                            prevCount = prevCount - 1;
                        }
                        else
                        {
                            iCount += 1;
                        }
                        if (iCount > prevCount)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CDebugLog.writeInfo("[ConferenceAckController][CancelRequestOnCALogout] - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Refuses every unanswered incoming join request (Initiator role, JoinRequest type). It
        /// sends each one a JoinResponse NG with no reason to its TokenIP/TokenPort and removes it.
        /// Listeners are not told. It uses the same removal scan as CancelRequestOnCALogout.
        /// </summary>
        private void CancelInitiatorRequest()
        {
            if (m_ConfCommToken != null)
            {
                try
                {
                    int prevCount = (this.m_ConfCommToken.Count - 1);
                    int iCount = 0;
                    while (m_ConfCommToken.Count != 0)
                    {
                        clsConferenceCommToken Token = m_ConfCommToken[iCount];
                        if (Token.Requestor == clsConferenceCommToken.RequestorType.Initiator &&
                            Token.MessageType == clsConferenceCommToken.CommunicationType.JoinRequest)
                        {
                            CDebugLog.writeInfo("[ConferenceAckController][CancelInitiatorRequest] Ext: " + Token.TokenExtension);

                            clsConferenceCommToken ResToken = new clsConferenceCommToken();
                            ResToken.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            ResToken.Result = clsConferenceCommToken.ResultType.NG;
                            ResToken.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NoReason;
                            m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                            m_ChatController.PrepareConnection(Token.TokenExtension, Token.TokenIP, Token.TokenPort, true, CDataBuffer.strIP);
                            m_ChatController.SendMessage(Token.TokenExtension, true, ResToken.EncodeMessage, CDataBuffer.strIP);

                            ResToken = null;

                            m_ConfCommToken[iCount].StopTimer();
                            m_ConfCommToken[iCount].OnTimeout -= Token_OnTimeout;
                            m_ConfCommToken.RemoveAt(iCount);
                            prevCount = prevCount - 1;
                        }
                        else
                        {
                            iCount += 1;
                        }
                        if (iCount > prevCount)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CDebugLog.writeInfo("[ConferenceAckController][CancelInitiatorRequest] - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Withdraws every outgoing join request (Member role, JoinRequest type). Unlike the
        /// initiator cancel, it sends a JoinRequest-typed NG message and addresses
        /// ClientIP/ClientPort, which are the fields SendMessage connected to. Entries are removed
        /// without raising the event.
        /// </summary>
        private void CancelMemberRequest()
        {
            if (m_ConfCommToken != null)
            {
                try
                {
                    int prevCount = (this.m_ConfCommToken.Count - 1);
                    int iCount = 0;
                    while (m_ConfCommToken.Count != 0)
                    {
                        clsConferenceCommToken Token = m_ConfCommToken[iCount];
                        if (Token.Requestor == clsConferenceCommToken.RequestorType.Member &&
                            Token.MessageType == clsConferenceCommToken.CommunicationType.JoinRequest)
                        {
                            CDebugLog.writeInfo("[ConferenceAckController][CancelMemberRequest] Ext: " + Token.TokenExtension);
                            clsConferenceCommToken ResToken = new clsConferenceCommToken();
                            ResToken.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
                            ResToken.Result = clsConferenceCommToken.ResultType.NG;
                            ResToken.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NoReason;
                            m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                            m_ChatController.PrepareConnection(Token.TokenExtension, Token.ClientIP, Token.ClientPort, true, CDataBuffer.strIP);
                            m_ChatController.SendMessage(Token.TokenExtension, true, ResToken.EncodeMessage, CDataBuffer.strIP);

                            ResToken = null;

                            m_ConfCommToken[iCount].StopTimer();
                            m_ConfCommToken[iCount].OnTimeout -= Token_OnTimeout;
                            m_ConfCommToken.RemoveAt(iCount);
                            prevCount = prevCount - 1;
                        }
                        else
                        {
                            iCount += 1;
                        }
                        if (iCount > prevCount)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CDebugLog.writeInfo("[ConferenceAckController][CancelMemberRequest] - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Cancels every entry for the extension regardless of role or type. Each gets a
        /// JoinResponse NG with reason JoinByPT sent to its TokenIP/TokenPort and is removed
        /// without raising the event.
        /// </summary>
        public void CancelRequestByInitiator(String ExtensionNo)
        {
            if (m_ConfCommToken != null)
            {
                try
                {
                    int prevCount = (this.m_ConfCommToken.Count - 1);
                    int iCount = 0;
                    while (m_ConfCommToken.Count != 0)
                    {
                        clsConferenceCommToken Token = m_ConfCommToken[iCount];
                        if (Token.TokenExtension.Equals(ExtensionNo))
                        {
                            CDebugLog.writeInfo("[ConferenceAckController][CancelRequestByInitiator] Ext: " + Token.TokenExtension);

                            clsConferenceCommToken ResToken = new clsConferenceCommToken();
                            ResToken.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            ResToken.Result = clsConferenceCommToken.ResultType.NG;
                            ResToken.ReasonType = clsConferenceCommToken.ReasonTypeEnum.JoinByPT;
                            m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                            m_ChatController.PrepareConnection(Token.TokenExtension, Token.TokenIP, Token.TokenPort, true, CDataBuffer.strIP);
                            m_ChatController.SendMessage(Token.TokenExtension, true, ResToken.EncodeMessage, CDataBuffer.strIP);

                            ResToken = null;

                            m_ConfCommToken[iCount].StopTimer();
                            m_ConfCommToken[iCount].OnTimeout -= Token_OnTimeout;
                            m_ConfCommToken.RemoveAt(iCount);
                            prevCount = prevCount - 1;
                        }
                        else
                        {
                            iCount += 1;
                        }
                        if (iCount > prevCount)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CDebugLog.writeInfo("[ConferenceAckController][CancelRequestByInitiator] - " + ex.Message);
                }
            }
        }
        #endregion
        
        #region Message Process
        /// <summary>
        /// Outbound path. If an entry exists for the extension and its type differs, this is a
        /// reply: the entry is updated, marked replied and the message is sent to the stored
        /// TokenIP/TokenPort. A repeat of the same type is ignored. Otherwise only a new
        /// JoinRequest is accepted. Does nothing after StopService.
        /// </summary>
        public void SendMessage(clsConferenceCommToken Token)
        {
            if (m_ConfCommToken != null)
            {
                CDebugLog.writeInfo("[ConferenceAckController][SendMessage] Begin");

                bool bIsSameRequest = false;
                int index = GetExtensionRowIndex(Token, ref bIsSameRequest);
                if (index >= 0)
                {
                    if (bIsSameRequest)
                    {
                        CDebugLog.writeInfo("[ConferenceAckController][SendMessage] - Same Request");
                        return;
                    }

                    CDebugLog.writeInfo("[ConferenceAckController][SendMessage] index >= 0");

                    // The updated type lets the later ConnectionStatus branch recognise a
                    // JoinResponse, stop its timer and remove the entry.
                    m_ConfCommToken[index].MessageType = Token.MessageType;
                    m_ConfCommToken[index].ResponseType = Token.ResponseType;
                    m_ConfCommToken[index].ReasonType = Token.ReasonType;
                    m_ConfCommToken[index].IsReplied = true;
                    m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                    m_ChatController.PrepareConnection(Token.TokenExtension, m_ConfCommToken[index].TokenIP, m_ConfCommToken[index].TokenPort, true, CDataBuffer.strIP);
                    m_ChatController.SendMessage(Token.TokenExtension, true, Token.EncodeMessage, CDataBuffer.strIP);
                }
                else
                {
                    switch (Token.MessageType)
                    {
                        case clsConferenceCommToken.CommunicationType.JoinRequest:
                            // A request the local side starts is tagged Member; incoming requests
                            // are tagged Initiator in ProcessMessageReceived, and the cancel
                            // routines select by this tag.
                            Token.Requestor = clsConferenceCommToken.RequestorType.Member;
                            break;
                        // A reply with no pending request is refused locally and reported straight
                        // back to listeners as InvalidMessageType.
                        default:
                            CDebugLog.writeInfo("[ConferenceAckController][SendMessage] MessageType != JoinRequest");
                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.InvalidMessageType;
                            TriggerOnMessageReceived(Token);
                            return;
                    }                    

                    #region Try to check TCP & Token
                    // Refused locally when the list is full; for example the 100th pending entry
                    // blocks the next request.
                    if (this.IsMaxTokenReach())
                    {
                        CDebugLog.writeInfo("[ConferenceAckController][SendMessage] - Max Token");
                        Token.Result = clsConferenceCommToken.ResultType.NG;
                        Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.MaximumConnectionReach;
                        TriggerOnMessageReceived(Token);
                        return;
                    }
                    #endregion
                    CDebugLog.writeInfo("[ConferenceAckController][SendMessage] SendMessage");
                    m_ChatController.UnprepareConnection(Token.TokenExtension, true, CDataBuffer.strIP);
                    // Outgoing requests connect to ClientIP/ClientPort. No timer starts here; it
                    // starts when ConnectionStatus arrives for a JoinRequest entry.
                    m_ChatController.PrepareConnection(Token.TokenExtension, Token.ClientIP, Token.ClientPort, true, CDataBuffer.strIP);
                    // The entry is added before the send so it is already in the list when any
                    // reply for this extension is processed.
                    m_ConfCommToken.Add(Token);
                    m_ChatController.SendMessage(Token.TokenExtension, true, Token.EncodeMessage, CDataBuffer.strIP);
                }
            }
        }

        /// <summary>
        /// True once the pending count reaches iMaxSession, for example 99 gives false and 100
        /// gives true; the list must not be null.
        /// </summary>
        public bool IsMaxTokenReach()
        {
            bool bIsMaxTokenReach = false;

            if (m_ConfCommToken.Count >= this.iMaxSession)
            {
                bIsMaxTokenReach = true;
            }

            return bIsMaxTokenReach;
        }
        #endregion

        #region ExtensionList Process
        /// <summary>
        /// Linear scan that returns the index of the first entry whose trimmed extension equals the
        /// token's, or -1. HasSameRequest is set when that entry has the same MessageType. On a
        /// match it also copies OwnExtension, RequestInfo and Requestor into the given token, which
        /// callers rely on when they report or reply.
        /// </summary>
        private int GetExtensionRowIndex(clsConferenceCommToken Token, ref bool HasSameRequest)
        {
            HasSameRequest = false;
            int iter = 0;
            foreach (clsConferenceCommToken item in m_ConfCommToken)
            {
                if (item.TokenExtension.Trim().Equals(Token.TokenExtension.Trim()))
                {
                    if (item.MessageType == Token.MessageType)
                    {
                        HasSameRequest = true;
                    }
                    Token.OwnExtension = item.OwnExtension;
                    Token.RequestInfo.Copy(item.RequestInfo);
                    Token.Requestor = item.Requestor;
                    return iter;
                }
                iter += 1;
            }
            return -1;
        }
        #endregion

        #region Conference Yes Message Sending
        /// <summary>
        /// Removes the outgoing join requests (Member role, JoinRequest type) that belong to one
        /// group number. Each is reported to listeners as NG with no reason, but nothing is sent to
        /// the peer. It uses the same shrinking index scan as the other cancel routines, with
        /// entries from other groups or roles skipped.
        /// </summary>
        public void CancelMemberRequestWithoutReply(int GroupNo)
        {
            if (m_ConfCommToken != null)
            {
                try
                {
                    int prevCount = (this.m_ConfCommToken.Count - 1);
                    int iCount = 0;
                    while (m_ConfCommToken.Count != 0)
                    {
                        clsConferenceCommToken Token = m_ConfCommToken[iCount];
                        if (Token.RequestInfo.GroupNo == GroupNo)
                        {
                            if (Token.Requestor == clsConferenceCommToken.RequestorType.Member &&
                            Token.MessageType == clsConferenceCommToken.CommunicationType.JoinRequest)
                            {
                                CDebugLog.writeInfo("[ConferenceAckController][CancelMemberRequestWithoutReply] Ext: " + Token.TokenExtension + 
                                    " GroupNo: " + GroupNo.ToString());

                                Token.Result = clsConferenceCommToken.ResultType.NG;
                                Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NoReason;
                                TriggerOnMessageReceived(Token);

                                m_ConfCommToken[iCount].StopTimer();
                                m_ConfCommToken[iCount].OnTimeout -= Token_OnTimeout;
                                m_ConfCommToken.RemoveAt(iCount);
                                prevCount = prevCount - 1;
                            }
                            else
                            {
                                iCount += 1;
                            }
                        }
                        else
                        {
                            iCount += 1;
                        }
                        if (iCount > prevCount)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CDebugLog.writeInfo("[ConferenceAckController][CancelMemberRequestWithoutReply] - " + ex.Message);
                }
            }
        }

        #endregion
        
        #region Check IP method
        //Returns all the TCP connections (Ipv4)
        private static MIB_TCPROW[] getTcpTable()
        {
            // The first GetTcpTable call, with no buffer, only reports the size needed; the second
            // fills the buffer. The buffer holds a 4-byte entry count followed by that many
            // fixed-size rows.
            IntPtr pTcpTable = IntPtr.Zero;
            bool allocated = false;
 
            try
            {
                int bytesNeeded = 0;
                GetTcpTable(IntPtr.Zero, ref bytesNeeded, false);
                pTcpTable = Marshal.AllocCoTaskMem(bytesNeeded);
                allocated = true;
 
                GetTcpTable(pTcpTable, ref bytesNeeded, false);
                // Entry count read from the first 4 bytes of the table.
                int dwNumEntries = Marshal.ReadInt32(pTcpTable);
 
                IntPtr pCurrentRow = pTcpTable;
                // Skips the 4-byte count so the pointer starts at the first row.
                pCurrentRow = (IntPtr)((long)pTcpTable + 4);
                MIB_TCPROW[] results = new MIB_TCPROW[dwNumEntries];
 
                int rowStructSize = Marshal.SizeOf(typeof(MIB_TCPROW));
 
                for (int i = 0; i < dwNumEntries; i++)
                {
                    // Each row is copied into a managed struct, so the returned array stays valid
                    // after the unmanaged buffer is freed.
                    results[i] = (MIB_TCPROW)Marshal.PtrToStructure(pCurrentRow, typeof(MIB_TCPROW));
                    pCurrentRow = (IntPtr)((long)pCurrentRow + rowStructSize);
                }
 
                return results;
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[ConferenceAckController][getTcpTable] " + e.Message);
                // Any failure is logged and rethrown with its type and message.
                throw new Exception("getTcpTable failed! [" + e.GetType().ToString() + "," + e.Message + "]");
            }
            finally
            {
                // The buffer is freed only if the allocation succeeded.
                if (allocated) Marshal.FreeCoTaskMem(pTcpTable);
            }
        }
 
        //Converts an IP address stored as an Int32 to a string
        private static string IPIntToString(int IP)
        {
            byte[] intBytes = BitConverter.GetBytes(IP);
            return intBytes[0] + "." + intBytes[1] + "." + intBytes[2] + "." + intBytes[3];
        }

        /// <summary>
        /// Defaults to the host's first DNS address. It is replaced by the local address of the
        /// first TCP connection whose remote end matches the PBX address and port, so the result is
        /// the interface that already reaches the PBX. Exceptions from the table read are not
        /// caught here.
        /// </summary>
        public String GetCurrentPCIPAddress()
        {
            string HostName = Dns.GetHostName();
            
            string ip = Dns.GetHostEntry(HostName).AddressList[0].ToString();
            MIB_TCPROW[] table = getTcpTable();
            foreach (MIB_TCPROW row in table)
            {
                // The remote port in the table is in network byte order, so ntohs is applied
                // before it is compared with the configured PBX port.
                if (IPIntToString(row.dwRemoteAddr) == CDataBuffer.strIP && ntohs(row.dwRemotePort) == CDataBuffer.intPBXPort)
                {
                    ip = IPIntToString(row.dwLocalAddr);
                    System.Console.WriteLine("IP: " + IPIntToString(row.dwLocalAddr));
                    break;
                }
            }

            return ip;
        }
        #endregion
        /// <summary>
        /// Can be raised on the transport's thread. BeginInvoke posts the arguments to the
        /// control's message queue and returns at once, so messages are processed one at a time, in
        /// posting order, on the UI thread.
        /// </summary>
        private void Controller_MessageRecieveEvent(ChatController.MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, 
            string inExtensionName, string inIPAddress, int serverPort)
        {
            this.BeginInvoke(m_DelProcessIncomingMessage, 
                new object[] 
                { 
                    inMessageType, inExtensionNumber, inMessage, inOtherServer, 
                    inExtensionName, inIPAddress, serverPort 
                });
        }
    }
}
