// Stand-in for the phone system and its CA server: the listener, the client sessions, and the sending of replies and events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ClientEngine.DataStructure;
using CSTA_API;

namespace PbxServer
{
    /// <summary>
    /// One connected client. Extension is set once its CALogin succeeds; a network server that
    /// logged in with CAServerLogin has IsServerLogin set. Devices are the extensions whose
    /// line status it asked for.
    /// </summary>
    class CSession
    {
        public int Id;
        public TcpClient Tcp;
        public Stream Stream;
        public string Extension;
        public bool IsServerLogin;
        public HashSet<string> Devices = new HashSet<string>();
        private readonly object m_SendLock = new object();

        public bool LoggedIn
        {
            get { return Extension != null || IsServerLogin; }
        }

        public void Send(CstaMessage message)
        {
            try
            {
                lock (m_SendLock)
                    message.WriteTo(Stream);
            }
            catch (Exception)
            {
                Tcp.Close();
            }
        }

        public override string ToString()
        {
            return "#" + Id + (Extension != null ? " ext " + Extension : IsServerLogin ? " server" : "");
        }
    }

    /// <summary>
    /// Accepts clients on 127.0.0.1 and answers each request from the data. All requests and
    /// typed commands are handled one at a time under one lock.
    /// </summary>
    partial class CPbxServer
    {
        private readonly CPbxData m_Data;
        private readonly List<CSession> m_Sessions = new List<CSession>();
        private readonly Dictionary<string, Action<CSession, CstaMessage>> m_Handlers = new Dictionary<string, Action<CSession, CstaMessage>>();
        private readonly object m_Lock = new object();
        private TcpListener m_Listener;
        private int m_LastSessionId;

        public CPbxServer(CPbxData data)
        {
            m_Data = data;
            AddLoginHandlers();
            AddListHandlers();
            AddICDGroupHandlers();
            AddConfGroupHandlers();
            AddServerHandlers();
            AddCallHandlers();
            AddEventHandlers();
            AddMessageWaitingHandlers();
            AddFeatureHandlers();
        }

        public void Start(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
            m_Listener.Start();
            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp = m_Listener.AcceptTcpClient();
                tcp.NoDelay = true;
                CSession session = new CSession();
                session.Tcp = tcp;
                session.Stream = tcp.GetStream();
                lock (m_Lock)
                {
                    session.Id = ++m_LastSessionId;
                    m_Sessions.Add(session);
                }
                Console.WriteLine("client {0} connected", session);
                Thread reader = new Thread(() => SessionLoop(session));
                reader.IsBackground = true;
                reader.Start();
            }
        }

        private void SessionLoop(CSession session)
        {
            try
            {
                CstaMessage message;
                while ((message = CstaMessage.ReadFrom(session.Stream)) != null)
                {
                    lock (m_Lock)
                        Handle(session, message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("client {0}: {1}", session, ex.Message);
            }
            lock (m_Lock)
            {
                Console.WriteLine("client {0} disconnected", session);
                m_Sessions.Remove(session);
                if (session.Extension != null)
                    LoggedOut(session);
            }
            session.Tcp.Close();
        }

        private void Handle(CSession session, CstaMessage request)
        {
            Console.WriteLine("<- {0} {1} {2}", session, request, Describe(request.Args));
            Action<CSession, CstaMessage> handler;
            if (!session.LoggedIn && request.Name != "CALogin" && request.Name != "CAServerLogin")
            {
                ReplyResult(session, request, false);
                return;
            }
            if (m_Handlers.TryGetValue(request.Name, out handler))
                handler(session, request);
            else if (ReplyType(request.Name) == null && request.ReqId > 0)
                SendAPIError(session, request);
            else
                ReplyResult(session, request, true);
        }

        private void On(string name, Action<CSession, CstaMessage> handler)
        {
            m_Handlers[name] = handler;
        }

        #region replies and events

        private static readonly Dictionary<string, Type> s_ReplyTypes = new Dictionary<string, Type>();

        /// <summary>
        /// The reply type of a request without a handler of its own: the data type of that name
        /// (or with "Result" after it) that carries a request result.
        /// </summary>
        private static Type ReplyType(string name)
        {
            lock (s_ReplyTypes)
            {
                if (s_ReplyTypes.Count == 0)
                {
                    foreach (Type type in typeof(CDataStrucMain.CommonReturn).Assembly.GetTypes())
                    {
                        if (typeof(CDataStrucMain.CommonReturn).IsAssignableFrom(type) || typeof(PBXEventArgs).IsAssignableFrom(type))
                            s_ReplyTypes[type.Name] = type;
                    }
                }
                Type found;
                if (s_ReplyTypes.TryGetValue(name, out found) || s_ReplyTypes.TryGetValue(name + "Result", out found))
                    return found;
                return null;
            }
        }

        /// <summary>
        /// Answers a request with just its result, in the reply type named after the request.
        /// </summary>
        private void ReplyResult(CSession session, CstaMessage request, bool success)
        {
            Type type = ReplyType(request.Name);
            object data = type == null ? null : Activator.CreateInstance(type);
            FillLists(data);
            SetResult(data, success);
            Reply(session, request, data);
        }

        /// <summary>
        /// Requests that a phone system answers with None (0) when it accepts them: call control,
        /// settings, the monitor start and the time service setting. Logins and lists answer Success
        /// with their data.
        /// </summary>
        private static readonly HashSet<string> s_AcceptedIsNone = new HashSet<string>
        {
            "MakeCall", "AnswerCall", "ClearConnection", "HoldCall", "PrepareConference", "ConferenceCall", "ParkCall", "TransferToVM",
            "TwoWayRec", "SendDTMF", "SendFlash", "SplitCall", "CallPickup", "ChangeLoginPassword", "SetAbsentMessage",
            "BusyOverride", "ListenIn", "ParkRetrieve", "RedirectCall", "TakeOver",
            "DeleteMessageWaiting", "LeaveMessageWaiting", "ICDGroupLogin", "ICDGroupLogout", "SetWrapUp", "CancelWrapUp",
            "StartMonitorICDGroup", "SetCAServerFunctionList", "SetCAServerFunctionName", "SetCAServerUserProfile",
            "SetExchangeScheduleKeywordList", "StartMonitor", "SetTimeService", "TollChange"
        };

        /// <summary>
        /// more: another reply to the same request follows (argument "more"), as the data that
        /// follows a None answer of a request that reads.
        /// </summary>
        private void Reply(CSession session, CstaMessage request, object data, bool more = false)
        {
            if (request.ReqId <= 0)
                return;
            CDataStrucMain.CommonReturn common = data as CDataStrucMain.CommonReturn;
            if (common != null && common.reqResult == CDataStrucMain.RequestCommonResult.SUCCESS && s_AcceptedIsNone.Contains(request.Name))
                common.reqResult = CDataStrucMain.RequestCommonResult.None;
            CstaMessage reply = new CstaMessage(CstaMessageKind.Reply, request.Name, request.ReqId, request.AscId);
            if (more)
                reply.Args["more"] = true;
            reply.Data = data;
            Console.WriteLine("-> {0} {1} {2}", session, reply, ResultOf(data));
            session.Send(reply);
        }

        private static T Ok<T>() where T : CDataStrucMain.CommonReturn, new()
        {
            T data = new T();
            FillLists(data);
            SetResult(data, true);
            return data;
        }

        private static T Failed<T>() where T : CDataStrucMain.CommonReturn, new()
        {
            T data = new T();
            FillLists(data);
            SetResult(data, false);
            return data;
        }

        /// <summary>
        /// Gives every list field of a reply an empty list, so an empty answer has no nulls.
        /// </summary>
        private static void FillLists(object data)
        {
            if (data == null)
                return;
            foreach (System.Reflection.FieldInfo field in data.GetType().GetFields())
            {
                Type type = field.FieldType;
                if (field.GetValue(data) == null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(data, Activator.CreateInstance(type));
            }
        }

        private static void SetResult(object data, bool success)
        {
            CDataStrucMain.RequestCommonResult result = success ? CDataStrucMain.RequestCommonResult.SUCCESS : CDataStrucMain.RequestCommonResult.FAIL;
            if (data is CDataStrucMain.CommonReturn)
                ((CDataStrucMain.CommonReturn)data).reqResult = result;
            else if (data is PBXEventArgs)
                ((PBXEventArgs)data).reqResult = result;
        }

        private static string ResultOf(object data)
        {
            if (data is CDataStrucMain.CommonReturn)
                return ((CDataStrucMain.CommonReturn)data).reqResult.ToString();
            if (data is PBXEventArgs)
                return ((PBXEventArgs)data).reqResult.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Sends an event to every client logged in as extension.
        /// </summary>
        private void SendEvent(string extension, string name, object data)
        {
            foreach (CSession session in m_Sessions.Where(s => s.Extension == extension))
                SendEvent(session, name, data);
        }

        private void SendEvent(CSession session, string name, object data)
        {
            CstaMessage message = new CstaMessage(CstaMessageKind.Event, name, 0, 0);
            message.Data = data;
            Console.WriteLine("-> {0} {1}", session, message);
            session.Send(message);
        }

        private static string Describe(Dictionary<string, object> args)
        {
            return string.Join(" ", args.Where(a => !a.Key.ToLower().Contains("password")).Select(a => a.Key + "=" + Show(a.Value)).ToArray());
        }

        private static string Show(object value)
        {
            if (value == null)
                return "null";
            if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value.ToString();
            return value.GetType().Name;
        }

        #endregion
    }
}
