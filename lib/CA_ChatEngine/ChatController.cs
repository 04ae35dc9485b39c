using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TALVINIX.Shared.ChatEngine
{
    /// <summary>
    /// Peer-to-peer chat between clients. Each instance listens on its own port; every message to
    /// a party goes over a short TCP connection to the party's port and carries the sender's
    /// extension, name, address and PBX server, so the party can answer. The program runs two
    /// instances: the chat instance (initialised with the conference port it reports to parties)
    /// and the conference instance (initialised without one), which carries the conference join
    /// messages.
    /// </summary>
    public class ChatController
    {
        #region Types
        public enum ChatControllerErrorCode
        {
            ChatControllerErrorNone = 0,
            /// <summary>
            /// The other spelling of ChatControllerErrorNone that callers use.
            /// </summary>
            NoError = ChatControllerErrorNone,
            /// <summary>
            /// No port could be opened to listen for parties.
            /// </summary>
            ChatControllerErrorListen,
        }

        /// <summary>
        /// What an incoming event reports. The chat instance raises the Chat*, OPR*, PBX* and CONF*
        /// types; the conference instance raises ConfRequestAck, the Connection* types and
        /// AbortScenario. PCCConfRequestAck and ConfEnd are handled by callers but never raised
        /// between two clients.
        /// </summary>
        public enum MessageType
        {
            ChatMessageNormal,
            ChatMessageSessionOpen,
            ChatMessageSessionClose,
            ChatMessageFailDelivery,
            ChatMessageCALogout,
            ChatMessageExist,
            OPRPartyTyping,
            OPRPartyStopTyping,
            PBXAccessCodeValue,
            CONFRecipientPortNum,
            ConfRequestAck,
            PCCConfRequestAck,
            ConnectionStatus,
            ConnectionError,
            ConnectionEnd,
            ConfEnd,
            AbortScenario,
        }

        /// <summary>
        /// inIPAddress and inServerPort are the PBX server of the party; inOtherServer is true when
        /// that server is not the own one.
        /// </summary>
        public delegate void MessageRecieve(MessageType inMessageType, string inExtensionNumber, string inMessage, bool inOtherServer, string inExtensionName, string inIPAddress, int inServerPort);

        /// <summary>
        /// Raised on the engine's own threads, never on the caller's.
        /// </summary>
        public event MessageRecieve MessageRecieveEvent;

        private class Party
        {
            public string IPAddress;
            public int Port;
        }

        private class Frame
        {
            public int Kind;
            public string Text;
            public string ExtNumber;
            public bool bIsOwnServer;
            public string ServerIP;
            public string IPAddress;
            public int Port;
        }
        #endregion

        #region Variables
        // Requests that the party's engine answers by itself; on the wire they sit beside the
        // MessageType values.
        private const int REQUEST_PBX_ACCESS_CODE = -1;
        private const int REQUEST_CONFERENCE_PORT = -2;

        public ILogging LoggingInstance;
        public string OwnExtensionName = string.Empty;

        private bool m_bIsConference;
        private bool m_bIsRunning;
        private string m_OwnExtension = string.Empty;
        private string m_OwnIPAddress = string.Empty;
        private int m_OwnPort;
        private string m_OwnServerIP = string.Empty;
        private int m_OwnServerPort;
        private string m_PBXAccessCode = string.Empty;
        private int m_ConferencePort;
        private int m_MaxSession;

        private TcpListener m_Listener;
        /// <summary>
        /// The parties that a message can go to, keyed by extension and PBX server; filled by
        /// PrepareConnection and by the parties' own messages.
        /// </summary>
        private Dictionary<string, Party> m_Parties = new Dictionary<string, Party>();
        private object m_lockParties = new object();
        /// <summary>
        /// The conference port requests whose answer came, keyed as the parties; each is the
        /// request's own connection, which the caller releases with UnprepareConnection.
        /// </summary>
        private List<string> m_PortRequests = new List<string>();
        /// <summary>
        /// Frames leave one at a time in this order, so a party gets them in the order sent.
        /// </summary>
        private Queue<Frame> m_Outgoing = new Queue<Frame>();
        private bool m_bIsSending;
        #endregion

        #region Initialize
        /// <summary>
        /// Starts the chat instance. The port is taken if free, otherwise any free port (a second
        /// client on this machine); the port in use is handed back. Parties asking for the
        /// conference port get conferencePort. isCAServerSupported is not needed: parties are
        /// reached directly, not through the server.
        /// </summary>
        public ChatControllerErrorCode InitializeChatController(string ownExtension, string ownIPAddress, ref int port, int maxSession, bool isCAServerSupported,
                                                                string ownExtensionName, string serverIP, string pbxAccessCode, int conferencePort, int serverPort)
        {
            m_ConferencePort = conferencePort;
            return Start(false, ownExtension, ownIPAddress, ref port, maxSession, ownExtensionName, serverIP, pbxAccessCode, serverPort);
        }

        /// <summary>
        /// Starts the conference instance, which carries conference join messages.
        /// </summary>
        public ChatControllerErrorCode InitializeChatController(string ownExtension, string ownIPAddress, ref int port, int maxSession, bool isCAServerSupported,
                                                                string ownExtensionName, string serverIP, string pbxAccessCode, int serverPort)
        {
            return Start(true, ownExtension, ownIPAddress, ref port, maxSession, ownExtensionName, serverIP, pbxAccessCode, serverPort);
        }

        private ChatControllerErrorCode Start(bool bIsConference, string ownExtension, string ownIPAddress, ref int port, int maxSession,
                                              string ownExtensionName, string serverIP, string pbxAccessCode, int serverPort)
        {
            IPAddress address;
            if (!IPAddress.TryParse(ownIPAddress, out address))
            {
                address = IPAddress.Any;
            }

            try
            {
                m_Listener = new TcpListener(address, port);
                m_Listener.Start();
            }
            catch (SocketException)
            {
                try
                {
                    m_Listener = new TcpListener(address, 0);
                    m_Listener.Start();
                }
                catch (SocketException ex)
                {
                    WriteLog("[InitializeChatController] " + ex.Message);
                    return ChatControllerErrorCode.ChatControllerErrorListen;
                }
            }
            port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;

            m_bIsConference = bIsConference;
            m_OwnExtension = ownExtension ?? string.Empty;
            m_OwnIPAddress = ownIPAddress ?? string.Empty;
            m_OwnPort = port;
            m_MaxSession = maxSession;
            OwnExtensionName = ownExtensionName ?? string.Empty;
            m_OwnServerIP = serverIP ?? string.Empty;
            m_OwnServerPort = serverPort;
            m_PBXAccessCode = pbxAccessCode ?? string.Empty;
            m_bIsRunning = true;

            Thread listenThread = new Thread(Listen);
            listenThread.IsBackground = true;
            listenThread.Start(m_Listener);

            WriteLog(string.Format("[InitializeChatController] {0} listens on {1}:{2}", m_OwnExtension, address, port));
            return ChatControllerErrorCode.ChatControllerErrorNone;
        }

        /// <summary>
        /// Stops listening and forgets every party; nothing is raised afterwards. Calling it again
        /// does nothing.
        /// </summary>
        public void UnInitializeChatController()
        {
            m_bIsRunning = false;
            if (m_Listener != null)
            {
                m_Listener.Stop();
                m_Listener = null;
            }
            lock (m_lockParties)
            {
                m_Parties.Clear();
                m_PortRequests.Clear();
            }
            lock (m_Outgoing)
            {
                m_Outgoing.Clear();
            }
        }
        #endregion

        #region Parties
        /// <summary>
        /// Remembers where the party listens. The chat instance tells the party at once that a
        /// session is open, so the party's window opens too.
        /// </summary>
        public void PrepareConnection(string extNumber, string ipAddress, int port, bool bIsMainConnection, string serverIP)
        {
            lock (m_lockParties)
            {
                m_Parties[PartyKey(extNumber, bIsMainConnection, serverIP)] = new Party { IPAddress = ipAddress, Port = port };
            }
            if (!m_bIsConference)
            {
                Send((int)MessageType.ChatMessageSessionOpen, string.Empty, extNumber, bIsMainConnection, serverIP);
            }
        }

        /// <summary>
        /// Forgets the party; the chat instance first tells the party that the session closed.
        /// After a conference port answer from the party, only that request's connection is
        /// released, so a chat with the party stays open.
        /// </summary>
        public void UnprepareConnection(string extNumber, bool bIsMainConnection, string serverIP)
        {
            lock (m_lockParties)
            {
                if (m_PortRequests.Remove(PartyKey(extNumber, bIsMainConnection, serverIP)))
                {
                    return;
                }
            }
            Party party = RemoveParty(extNumber, bIsMainConnection, serverIP);
            if (party != null && !m_bIsConference)
            {
                Enqueue((int)MessageType.ChatMessageSessionClose, string.Empty, extNumber, bIsMainConnection, serverIP, party.IPAddress, party.Port);
            }
        }

        /// <summary>
        /// The party has logged out of CA: it is forgotten and its logout is reported as an
        /// incoming event (ChatMessageCALogout, or ConnectionEnd on the conference instance).
        /// </summary>
        public void UserLogout(string extNumber, bool bIsMainConnection, string serverIP)
        {
            RemoveParty(extNumber, bIsMainConnection, serverIP);
            Raise(m_bIsConference ? MessageType.ConnectionEnd : MessageType.ChatMessageCALogout, extNumber, string.Empty, !bIsMainConnection, string.Empty, serverIP, 0);
        }

        /// <summary>
        /// Where the party listens, as prepared or as its last message said.
        /// </summary>
        public bool GetDestinationInfo(string extNumber, bool bIsMainConnection, string serverIP, ref string ipAddress, ref int port)
        {
            lock (m_lockParties)
            {
                Party party;
                if (!m_Parties.TryGetValue(PartyKey(extNumber, bIsMainConnection, serverIP), out party))
                {
                    return false;
                }
                ipAddress = party.IPAddress;
                port = party.Port;
                return true;
            }
        }

        private Party RemoveParty(string extNumber, bool bIsMainConnection, string serverIP)
        {
            string key = PartyKey(extNumber, bIsMainConnection, serverIP);
            lock (m_lockParties)
            {
                Party party;
                if (m_Parties.TryGetValue(key, out party))
                {
                    m_Parties.Remove(key);
                }
                return party;
            }
        }

        /// <summary>
        /// A party on the own PBX is keyed by the own server IP, whatever server IP the caller
        /// passes.
        /// </summary>
        private string PartyKey(string extNumber, bool bIsMainConnection, string serverIP)
        {
            return (extNumber ?? string.Empty).Trim() + "@" + (bIsMainConnection ? m_OwnServerIP : serverIP);
        }
        #endregion

        #region Sending
        /// <summary>
        /// Sends a chat message, or on the conference instance a conference join message.
        /// </summary>
        public void SendMessage(string extNumber, bool bIsOwnServer, string message, string serverIP)
        {
            Send((int)(m_bIsConference ? MessageType.ConfRequestAck : MessageType.ChatMessageNormal), message, extNumber, bIsOwnServer, serverIP);
        }

        public void SendTypingInfo(string extNumber, bool bIsOwnServer, bool bIsTyping, string serverIP)
        {
            Send((int)(bIsTyping ? MessageType.OPRPartyTyping : MessageType.OPRPartyStopTyping), string.Empty, extNumber, bIsOwnServer, serverIP);
        }

        /// <summary>
        /// Asks the party for the access code of its PBX; the answer arrives as PBXAccessCodeValue.
        /// </summary>
        public void RequestPBXAccessCode(string extNumber, string serverIP)
        {
            Send(REQUEST_PBX_ACCESS_CODE, string.Empty, extNumber, serverIP == m_OwnServerIP, serverIP);
        }

        /// <summary>
        /// Asks the party's chat instance for its conference port; the answer arrives as
        /// CONFRecipientPortNum. The party is not remembered.
        /// </summary>
        public void SendConferencePortRequest(string ipAddress, int port, string extNumber, bool bIsMainConnection, string serverIP)
        {
            Enqueue(REQUEST_CONFERENCE_PORT, string.Empty, extNumber, bIsMainConnection, serverIP, ipAddress, port);
        }

        /// <summary>
        /// A party that was never prepared and never wrote is reported as not reached.
        /// </summary>
        private void Send(int kind, string text, string extNumber, bool bIsOwnServer, string serverIP)
        {
            Party party;
            lock (m_lockParties)
            {
                m_Parties.TryGetValue(PartyKey(extNumber, bIsOwnServer, serverIP), out party);
            }
            if (party == null)
            {
                ReportDelivery(false, extNumber, bIsOwnServer, serverIP);
                return;
            }
            Enqueue(kind, text, extNumber, bIsOwnServer, serverIP, party.IPAddress, party.Port);
        }

        private void Enqueue(int kind, string text, string extNumber, bool bIsOwnServer, string serverIP, string ipAddress, int port)
        {
            Frame frame = new Frame { Kind = kind, Text = text ?? string.Empty, ExtNumber = extNumber, bIsOwnServer = bIsOwnServer, ServerIP = serverIP, IPAddress = ipAddress, Port = port };
            lock (m_Outgoing)
            {
                m_Outgoing.Enqueue(frame);
                if (m_bIsSending)
                {
                    return;
                }
                m_bIsSending = true;
            }
            ThreadPool.QueueUserWorkItem(Deliver);
        }

        private void Deliver(object state)
        {
            while (true)
            {
                Frame frame;
                lock (m_Outgoing)
                {
                    if (m_Outgoing.Count == 0)
                    {
                        m_bIsSending = false;
                        return;
                    }
                    frame = m_Outgoing.Dequeue();
                }
                ReportDelivery(Write(frame), frame.ExtNumber, frame.bIsOwnServer, frame.ServerIP);
            }
        }

        /// <summary>
        /// A frame is: kind, own extension, own name, own address and port, own PBX server and
        /// port, text.
        /// </summary>
        private bool Write(Frame frame)
        {
            try
            {
                using (TcpClient client = new TcpClient(frame.IPAddress, frame.Port))
                {
                    BinaryWriter writer = new BinaryWriter(client.GetStream());
                    writer.Write(frame.Kind);
                    writer.Write(m_OwnExtension);
                    writer.Write(OwnExtensionName ?? string.Empty);
                    writer.Write(m_OwnIPAddress);
                    writer.Write(m_OwnPort);
                    writer.Write(m_OwnServerIP);
                    writer.Write(m_OwnServerPort);
                    writer.Write(frame.Text);
                    writer.Flush();
                }
                return true;
            }
            catch (Exception ex)
            {
                WriteLog(string.Format("[Write] {0} at {1}:{2}: {3}", frame.ExtNumber, frame.IPAddress, frame.Port, ex.Message));
                return false;
            }
        }

        /// <summary>
        /// The chat instance reports only a failure (ChatMessageFailDelivery); the conference
        /// instance reports both (ConnectionStatus, ConnectionError).
        /// </summary>
        private void ReportDelivery(bool bIsDelivered, string extNumber, bool bIsOwnServer, string serverIP)
        {
            if (!m_bIsConference && !bIsDelivered)
            {
                Raise(MessageType.ChatMessageFailDelivery, extNumber, string.Empty, !bIsOwnServer, string.Empty, serverIP, 0);
            }
            else if (m_bIsConference)
            {
                Raise(bIsDelivered ? MessageType.ConnectionStatus : MessageType.ConnectionError, extNumber, string.Empty, !bIsOwnServer, string.Empty, serverIP, 0);
            }
        }
        #endregion

        #region Receiving
        private void Listen(object listener)
        {
            TcpListener tcpListener = (TcpListener)listener;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = tcpListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // UnInitializeChatController stopped the listener.
                    return;
                }

                // Each frame is handled before the next connection is taken, so frames are
                // reported in the order they arrive.
                try
                {
                    using (client)
                    {
                        // A party that connects but never writes must not hold up the others.
                        client.ReceiveTimeout = 5000;
                        BinaryReader reader = new BinaryReader(client.GetStream());
                        int kind = reader.ReadInt32();
                        string extNumber = reader.ReadString();
                        string extName = reader.ReadString();
                        string ipAddress = reader.ReadString();
                        int port = reader.ReadInt32();
                        string serverIP = reader.ReadString();
                        int serverPort = reader.ReadInt32();
                        string text = reader.ReadString();
                        Receive(kind, extNumber, extName, ipAddress, port, serverIP, serverPort, text);
                    }
                }
                catch (Exception ex)
                {
                    WriteLog("[Listen] " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Requests are answered here. A session message (open, chat text, conference join) makes
        /// the sender a known party, unless the maximum of parties is reached; the sender is then
        /// told so (ChatMessageExist, or AbortScenario on the conference instance) and nothing is
        /// raised.
        /// </summary>
        private void Receive(int kind, string extNumber, string extName, string ipAddress, int port, string serverIP, int serverPort, string text)
        {
            bool bIsOwnServer = serverIP == m_OwnServerIP;

            switch (kind)
            {
                case REQUEST_PBX_ACCESS_CODE:
                    Enqueue((int)MessageType.PBXAccessCodeValue, m_PBXAccessCode, extNumber, bIsOwnServer, serverIP, ipAddress, port);
                    return;
                case REQUEST_CONFERENCE_PORT:
                    Enqueue((int)MessageType.CONFRecipientPortNum, m_ConferencePort.ToString(), extNumber, bIsOwnServer, serverIP, ipAddress, port);
                    return;
                case (int)MessageType.CONFRecipientPortNum:
                    lock (m_lockParties)
                    {
                        m_PortRequests.Add(PartyKey(extNumber, bIsOwnServer, serverIP));
                    }
                    break;
                case (int)MessageType.ChatMessageSessionOpen:
                case (int)MessageType.ChatMessageNormal:
                case (int)MessageType.ConfRequestAck:
                    string key = PartyKey(extNumber, bIsOwnServer, serverIP);
                    bool bIsFull;
                    lock (m_lockParties)
                    {
                        bIsFull = !m_Parties.ContainsKey(key) && m_Parties.Count >= m_MaxSession;
                        if (!bIsFull)
                        {
                            m_Parties[key] = new Party { IPAddress = ipAddress, Port = port };
                        }
                    }
                    if (bIsFull)
                    {
                        Enqueue((int)(m_bIsConference ? MessageType.AbortScenario : MessageType.ChatMessageExist), string.Empty, extNumber, bIsOwnServer, serverIP, ipAddress, port);
                        return;
                    }
                    break;
            }

            Raise((MessageType)kind, extNumber, text, !bIsOwnServer, extName, serverIP, serverPort);
        }

        /// <summary>
        /// A handler's failure is logged, so that it cannot stop the engine's threads.
        /// </summary>
        private void Raise(MessageType type, string extNumber, string message, bool bIsOtherServer, string extName, string serverIP, int serverPort)
        {
            MessageRecieve handler = MessageRecieveEvent;
            if (!m_bIsRunning || handler == null)
            {
                return;
            }

            WriteLog(string.Format("[Raise] {0} from {1}", type, extNumber));
            try
            {
                handler(type, extNumber, message, bIsOtherServer, extName, serverIP, serverPort);
            }
            catch (Exception ex)
            {
                WriteLog("[Raise] " + ex.Message);
            }
        }
        #endregion

        private void WriteLog(string strMessage)
        {
            if (LoggingInstance != null)
            {
                LoggingInstance.WriteLog("[ChatController]" + strMessage);
            }
        }
    }
}
