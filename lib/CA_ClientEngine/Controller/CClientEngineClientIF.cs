using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using ClientEngine.DataStructure;
using ClientEngine.Form;
using ClientEngine.UserInfoManager;
using CSTA_API;
using KXCstaAPI;

namespace ClientEngine.Controller
{
    /// <summary>
    /// The program's link to the phone system and the CA server. A request gets a request id and
    /// goes as one message over the link of the association (server) that it names; the own
    /// server when it names none. Its reply comes back through the callback registered for that
    /// request, with reqId, ascId and reqResult filled in; a reply that does not come in time is
    /// delivered as a timeout. Live events go to the callback registered for their name. Every
    /// callback runs on the engine's message loop thread, one at a time.
    /// </summary>
    public static partial class CClientEngineClientIF
    {
        /// <summary>
        /// How long a reply may take, normally and while the login download runs.
        /// </summary>
        private const int NormalTimeOutMs = 15000;
        private const int ExtraTimeOutMs = 60000;
        private const int ConnectTimeOutMs = 5000;

        private class CPendingRequest
        {
            public string Name;
            public int AscId;
            public DateTime SentAt;

            /// <summary>
            /// Request arguments that the reply carries back to the program (requestType,
            /// oriAPICall): who asked, not what the server answers.
            /// </summary>
            public Dictionary<string, object> CarriedBack = new Dictionary<string, object>();
        }

        private static readonly string[] s_CarriedBack = { "requestType", "oriAPICall" };

        private static int s_LastReqId;
        private static readonly Dictionary<int, CPendingRequest> s_Pending = new Dictionary<int, CPendingRequest>();
        private static readonly Dictionary<string, Delegate> s_ReplyHandlers = new Dictionary<string, Delegate>();
        private static readonly Dictionary<string, Delegate> s_EventHandlers = new Dictionary<string, Delegate>();
        private static readonly Dictionary<string, Delegate> s_CallStatusHandlers = new Dictionary<string, Delegate>();
        private static readonly List<Action> s_HeldCallStatusEvents = new List<Action>();
        private static bool s_ExtraTimeOut;
        private static bool s_IsAcquisitionState;
        private static readonly Timer s_TimeOutTimer = new Timer(CheckTimeOuts, null, 500, 500);

        private const int OwnServer = CDataStrucServerInfor.serverType.ownServer;

        /// <summary>
        /// True while the program downloads its data after a login. Call-status events that
        /// arrive meanwhile are held, and delivered in order once it is set back to false.
        /// </summary>
        public static bool IsAcquisitionState
        {
            get
            {
                lock (s_HeldCallStatusEvents)
                    return s_IsAcquisitionState;
            }
            set
            {
                lock (s_HeldCallStatusEvents)
                {
                    s_IsAcquisitionState = value;
                    if (value)
                        return;
                    foreach (Action held in s_HeldCallStatusEvents)
                        CMessageLoop.Post(held);
                    s_HeldCallStatusEvents.Clear();
                }
            }
        }

        /// <summary>
        /// Empties every callback slot; the program registers its callbacks afterwards.
        /// </summary>
        public static void initCallBack()
        {
            lock (s_ReplyHandlers)
            {
                s_ReplyHandlers.Clear();
                s_EventHandlers.Clear();
                s_CallStatusHandlers.Clear();
            }
        }

        private static void SetHandler(Dictionary<string, Delegate> table, string name, Delegate callBack)
        {
            lock (s_ReplyHandlers)
                table[name] = callBack;
        }

        private static Delegate GetHandler(Dictionary<string, Delegate> table, string name)
        {
            lock (s_ReplyHandlers)
            {
                Delegate callBack;
                return table.TryGetValue(name, out callBack) ? callBack : null;
            }
        }

        /// <summary>
        /// A new request id, unique in this engine; api and assocId name what it is for.
        /// </summary>
        public static int GenerateReqID(CDataStrucMain.APIFunctonList api, int assocId)
        {
            return NewReqId();
        }

        private static int NewReqId()
        {
            return Interlocked.Increment(ref s_LastReqId);
        }

        /// <summary>
        /// Gives replies the longer time of the login download (true) or the normal time (false).
        /// </summary>
        public static void SetExtraTimeOut(bool extraTimeOut)
        {
            s_ExtraTimeOut = extraTimeOut;
        }

        /// <summary>
        /// Forgets every request still waiting for its reply; their replies are dropped.
        /// </summary>
        public static void ClearAllPendingAPIRequest()
        {
            lock (s_Pending)
                s_Pending.Clear();
        }

        #region link

        /// <summary>
        /// Opens the link of an association to ip:port, closing any link it had before.
        /// </summary>
        private static bool Connect(int ascId, string ipAddress, int portNo, string extension)
        {
            CUserInfo old = CUserInfoManager.Get(ascId);
            if (old != null)
            {
                old.Closing = true;
                old.Link.Close();
                CUserInfoManager.Remove(old);
            }
            CUserInfo user = new CUserInfo();
            user.AscId = ascId;
            user.IPAddress = ipAddress;
            user.PortNo = portNo;
            user.Extension = extension;
            user.Link = new CstaClient();
            user.Link.MessageReceived += delegate(CstaClient link, CstaMessage message) { OnMessage(user, message); };
            user.Link.Disconnected += delegate(CstaClient link) { OnDisconnected(user); };
            CUserInfoManager.Set(user);
            if (user.Link.Connect(ipAddress, portNo, ConnectTimeOutMs))
                return true;
            CUserInfoManager.Remove(user);
            return false;
        }

        /// <summary>
        /// Closes the link of an association on purpose (logout), so no LAN disconnection is
        /// reported for it.
        /// </summary>
        private static void Disconnect(int ascId)
        {
            CUserInfo user = CUserInfoManager.Get(ascId);
            if (user == null)
                return;
            user.Closing = true;
            CUserInfoManager.Remove(user);
            user.Link.Close();
        }

        /// <summary>
        /// Sends a request whose reply goes to the callback slot of the same name; args are pairs
        /// of argument name and value. reqId 0 or less takes a new id. False when the association
        /// has no link or the send fails.
        /// </summary>
        private static bool Request(string name, int ascId, int reqId, params object[] args)
        {
            return RequestId(name, ascId, reqId, args) > 0;
        }

        /// <summary>
        /// As Request, returning the request id, or -1 when the request was not sent.
        /// </summary>
        private static int RequestId(string name, int ascId, int reqId, params object[] args)
        {
            CUserInfo user = CUserInfoManager.Get(ascId);
            if (user == null || !user.Link.IsConnected)
                return -1;
            if (reqId <= 0)
                reqId = NewReqId();
            CstaMessage message = NewMessage(CstaMessageKind.Request, name, reqId, ascId, args);
            CPendingRequest pending = new CPendingRequest();
            // A network server login answers as a login.
            pending.Name = name == "CAServerLogin" ? "CALogin" : name;
            pending.AscId = ascId;
            pending.SentAt = DateTime.UtcNow;
            foreach (string carried in s_CarriedBack)
            {
                if (message.Args.ContainsKey(carried))
                {
                    pending.CarriedBack[carried] = message.Args[carried];
                    message.Args.Remove(carried);
                }
            }
            lock (s_Pending)
                s_Pending[reqId] = pending;
            if (user.Link.Send(message))
                return reqId;
            lock (s_Pending)
                s_Pending.Remove(reqId);
            return -1;
        }

        /// <summary>
        /// Sends a notice that has no reply.
        /// </summary>
        private static bool Notify(string name, int ascId, params object[] args)
        {
            CUserInfo user = CUserInfoManager.Get(ascId);
            return user != null && user.Link.Send(NewMessage(CstaMessageKind.Request, name, 0, ascId, args));
        }

        private static CstaMessage NewMessage(CstaMessageKind kind, string name, int reqId, int ascId, object[] args)
        {
            CstaMessage message = new CstaMessage(kind, name, reqId, ascId);
            for (int i = 0; i + 1 < args.Length; i += 2)
                message.Args[(string)args[i]] = args[i + 1];
            return message;
        }

        private static void OnMessage(CUserInfo user, CstaMessage message)
        {
            if (message.Kind == CstaMessageKind.Reply)
            {
                CPendingRequest pending;
                lock (s_Pending)
                {
                    if (!s_Pending.TryGetValue(message.ReqId, out pending))
                        return;
                    // A reply that says more follows (a None before the data) leaves the request
                    // waiting for the next one.
                    if (!message.Args.ContainsKey("more"))
                        s_Pending.Remove(message.ReqId);
                }
                if (pending.Name == "CALogout")
                    Disconnect(user.AscId);
                else if (pending.Name == "CALogin" && !LoginSucceeded(message.Data))
                    Disconnect(user.AscId);
                Delegate handler = GetHandler(s_ReplyHandlers, pending.Name);
                CMessageLoop.Post(delegate { Deliver(handler, message.Data, message.ReqId, user.AscId, null, pending.CarriedBack); });
            }
            else if (message.Kind == CstaMessageKind.Event)
            {
                // A server that aborts the login (a phone system without a CA server) does not
                // answer it: the login waits no more.
                if (message.Name == "CALogout")
                {
                    lock (s_Pending)
                    {
                        foreach (KeyValuePair<int, CPendingRequest> one in new List<KeyValuePair<int, CPendingRequest>>(s_Pending))
                        {
                            if (one.Value.AscId == user.AscId && one.Value.Name == "CALogin")
                                s_Pending.Remove(one.Key);
                        }
                    }
                }
                Delegate callStatus = GetHandler(s_CallStatusHandlers, message.Name);
                if (callStatus != null)
                {
                    Action work = delegate { Deliver(callStatus, message.Data, 0, user.AscId, null, null); };
                    lock (s_HeldCallStatusEvents)
                    {
                        if (s_IsAcquisitionState)
                            s_HeldCallStatusEvents.Add(work);
                        else
                            CMessageLoop.Post(work);
                    }
                    return;
                }
                Delegate handler = GetHandler(s_EventHandlers, message.Name);
                CMessageLoop.Post(delegate { Deliver(handler, message.Data, 0, user.AscId, null, null); });
            }
        }

        /// <summary>
        /// A link that ends without a logout: its waiting requests fail, and the program gets a
        /// LANDisconnected event for the association.
        /// </summary>
        private static void OnDisconnected(CUserInfo user)
        {
            if (user.Closing)
                return;
            CUserInfoManager.Remove(user);
            FailPending(user.AscId, CDataStrucMain.RequestCommonResult.resultFAIL);
            Delegate handler = GetHandler(s_EventHandlers, "LANDisconnected");
            CMessageLoop.Post(delegate { Deliver(handler, null, 0, user.AscId, null, null); });
        }

        private static void CheckTimeOuts(object state)
        {
            int limit = s_ExtraTimeOut ? ExtraTimeOutMs : NormalTimeOutMs;
            DateTime now = DateTime.UtcNow;
            List<KeyValuePair<int, CPendingRequest>> expired = new List<KeyValuePair<int, CPendingRequest>>();
            lock (s_Pending)
            {
                foreach (KeyValuePair<int, CPendingRequest> one in s_Pending)
                {
                    if ((now - one.Value.SentAt).TotalMilliseconds > limit)
                        expired.Add(one);
                }
                foreach (KeyValuePair<int, CPendingRequest> one in expired)
                    s_Pending.Remove(one.Key);
            }
            foreach (KeyValuePair<int, CPendingRequest> one in expired)
                Complete(one.Key, one.Value, CDataStrucMain.RequestCommonResult.resultTIMEOUT);
        }

        private static void FailPending(int ascId, CDataStrucMain.RequestCommonResult result)
        {
            List<KeyValuePair<int, CPendingRequest>> failed = new List<KeyValuePair<int, CPendingRequest>>();
            lock (s_Pending)
            {
                foreach (KeyValuePair<int, CPendingRequest> one in s_Pending)
                {
                    if (one.Value.AscId == ascId)
                        failed.Add(one);
                }
                foreach (KeyValuePair<int, CPendingRequest> one in failed)
                    s_Pending.Remove(one.Key);
            }
            foreach (KeyValuePair<int, CPendingRequest> one in failed)
                Complete(one.Key, one.Value, result);
        }

        /// <summary>
        /// Delivers a reply that the engine makes itself (timeout, failure, a local logout).
        /// </summary>
        private static void Complete(int reqId, CPendingRequest pending, CDataStrucMain.RequestCommonResult result)
        {
            Delegate handler = GetHandler(s_ReplyHandlers, pending.Name);
            CMessageLoop.Post(delegate { Deliver(handler, null, reqId, pending.AscId, result, pending.CarriedBack); });
        }

        /// <summary>
        /// Calls a callback with the data of a reply or event. Missing data is made as an empty
        /// object of the callback's type carrying the given result; a login that failed that way
        /// says the server was busy. ascId, reqId and the arguments carried back are set on the
        /// data.
        /// </summary>
        private static void Deliver(Delegate handler, object data, int reqId, int ascId, CDataStrucMain.RequestCommonResult? result, Dictionary<string, object> carriedBack)
        {
            if (handler == null)
                return;
            ParameterInfo[] parameters = handler.Method.GetParameters();
            if (parameters.Length == 0)
            {
                handler.DynamicInvoke();
                return;
            }
            Type type = parameters[parameters.Length - 1].ParameterType;
            if (data == null)
            {
                data = Activator.CreateInstance(type);
                if (result.HasValue && data is CDataStrucMain.CommonReturn)
                    ((CDataStrucMain.CommonReturn)data).reqResult = result.Value;
                if (result.HasValue && result.Value != CDataStrucMain.RequestCommonResult.Success && data is CDataStrucPBXControl.CALogin)
                    ((CDataStrucPBXControl.CALogin)data).enumLoginResult = CDataStrucMain.CALoginError.ServerBusy;
            }
            if (!type.IsInstanceOfType(data))
                return;
            if (data is CDataStrucMain.BasePBX)
                ((CDataStrucMain.BasePBX)data).ascId = ascId;
            // The program tells the own server's line status from a network server's by this.
            if (data is CDataStrucPBXEvent.DeviceLineStatusEvent)
                ((CDataStrucPBXEvent.DeviceLineStatusEvent)data).lineStatusAscId = ascId;
            if (data is CDataStrucMain.CommonReturn && reqId > 0)
                ((CDataStrucMain.CommonReturn)data).reqId = reqId;
            if (carriedBack != null)
            {
                foreach (KeyValuePair<string, object> carried in carriedBack)
                {
                    FieldInfo field = type.GetField(carried.Key);
                    if (field != null && field.FieldType.IsInstanceOfType(carried.Value))
                        field.SetValue(data, carried.Value);
                }
            }
            handler.DynamicInvoke(data);
        }

        private static bool LoginSucceeded(object data)
        {
            CDataStrucPBXControl.CALogin login = data as CDataStrucPBXControl.CALogin;
            return login != null && login.reqResult == CDataStrucMain.RequestCommonResult.Success;
        }

        #endregion
    }
}
