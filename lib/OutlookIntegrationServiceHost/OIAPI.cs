/*
 * Runs a loopback TCP service for one add-in connection at a time and bridges it to .NET events.
 * StartService records the caller's synchronization context and starts a background Listen thread,
 * which binds the port (retrying while it is taken), accepts a client, raises Connected and then
 * reads messages until the stream fails. Raise maps each message to an event by reflection and
 * deserializes its arguments; Send writes answers back through m_AddinWriter. Listen, Send and
 * ShutdownService share m_AddinWriter under m_lockAddin, and ShutdownService sets ConnectionState
 * before closing anything, so the loop it ends raises no Disconnected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace Lorvolin.CA.OutlookIntegrationServiceHost
{
    /// <summary>
    /// Outlook Interface API: the service on this machine (loopback only) that the add-in inside
    /// Outlook connects to. Each request of the add-in raises the On... event of its name; the
    /// Notify... calls send answers and notifications back, the Get... calls ask the add-in.
    /// A message is its name, the number of its arguments and each argument as the data-contract
    /// XML of its value. The events are raised on the thread that started the service when that
    /// thread has a synchronization context (the program's UI thread), otherwise on the service's
    /// own thread. One add-in is served at a time.
    /// </summary>
    public class OIAPI
    {
        #region Events
        /// <summary>
        /// Raise finds each event by the name On plus the message name, so an event's name is the
        /// request name the add-in must send.
        /// </summary>
        public event ConnectedEventHandler OnConnected;
        public event DisconnectedEventHandler OnDisconnected;
        public event LoginEventHandler OnLogin;

        public event MakeCallEventHandler OnMakeCall;
        public event AnswerCallEventHandler OnAnswerCall;
        public event HangUpCallEventHandler OnHangUpCall;
        public event RedirectCallEventHandler OnRedirectCall;
        public event TransferCallEventHandler OnTransferCall;
        public event HoldCallEventHandler OnHoldCall;
        public event ParkCallEventHandler OnParkCall;
        public event ParkRetrieveEventHandler OnParkRetrieve;
        public event RecordToVMEventHandler OnRecordToVM;
        public event TransferToVMEventHandler OnTransferToVM;
        /// <summary>
        /// Matched by the message name WriteToMemo, not WriteMemo, because the lookup uses this
        /// event's own name.
        /// </summary>
        public event WriteMemoEventHandler OnWriteToMemo;
        public event RetrieveCallEventHandler OnRetrieveCall;
        public event ShowCallHistoryWindowEventHandler OnShowCallHistoryWindow;

        public event StartChatEventHandler OnStartChat;
        public event GetOutlookContactNameResponseEventHandler OnGetOutlookContactNameResponse;
        public event GetOutlookContactNameListResponseEventHandler OnGetOutlookContactNameListResponse;
        public event GetContactsDataEventHandler OnGetContactsData;
        public event GetContactMenuPropertyEventHandler OnGetContactMenuProperty;

        public event GetPresenceStatusListEventHandler OnGetPresenceStatusList;
        public event GetPresenceStatusEventHandler OnGetPresenceStatus;
        public event SetPresenceStatusEventHandler OnSetPresenceStatus;

        public event GetCallControlDisplaySettingEventHandler OnGetCallControlDisplaySetting;
        public event GetLanguageTypeEventHandler OnGetLanguageType;
        public event GetPresencePanelWidthEventHandler OnGetPresencePanelWidth;
        public event GetUmaSettingEventHandler OnGetUmaSetting;
        public event GetWebMCUrlEventHandler OnGetWebMCUrl;
        #endregion

        #region Variables
        /// <summary>
        /// Invalid until StartService and after ShutdownService.
        /// </summary>
        public ConnectionState ConnectionState { get; private set; }

        /// <summary>
        /// The loopback port the add-in connects to; next to the program's default chat (42525)
        /// and conference (42526) ports.
        /// </summary>
        public int Port { get; set; } = 42527;

        /// <summary>
        /// Also the token Listen checks: once ShutdownService sets it to null or a later
        /// StartService replaces it, a listen thread still waiting to bind gives up.
        /// </summary>
        private TcpListener m_Listener;
        /// <summary>
        /// Null when StartService runs on a thread with no synchronization context; Raise then
        /// calls handlers on the listen thread.
        /// </summary>
        private SynchronizationContext m_Context;
        /// <summary>
        /// The connected add-in's stream, or null when none is connected. Listen sets and clears
        /// it, ShutdownService clears it and Send uses it, each under m_lockAddin.
        /// </summary>
        private BinaryWriter m_AddinWriter;
        private object m_lockAddin = new object();
        #endregion

        #region Service
        public void StartService()
        {
            // Captured here, so StartService must be called on the thread the handlers expect,
            // such as the UI thread.
            m_Context = SynchronizationContext.Current;
            m_Listener = new TcpListener(IPAddress.Loopback, Port);
            try
            {
                // On failure the listener stays unbound; Listen sees Server.IsBound false and
                // keeps trying.
                m_Listener.Start();
            }
            catch (SocketException)
            {
                // Another program on this machine holds the port: Listen waits until it is free.
            }
            // Set before the listen thread starts, so callers see NOT_CONNECTED as soon as
            // StartService returns.
            ConnectionState = ConnectionState.NOT_CONNECTED;

            Thread listenThread = new Thread(Listen);
            // A background thread, so a listener blocked in AcceptTcpClient does not keep the
            // process alive.
            listenThread.IsBackground = true;
            listenThread.Start(m_Listener);
        }

        public void ShutdownService()
        {
            // Set first: when closing the writer ends the read loop in Listen, that loop finds
            // Invalid rather than CONNECTED and raises no Disconnected.
            ConnectionState = ConnectionState.Invalid;
            if (m_Listener != null)
            {
                // Stopping the listener makes a waiting AcceptTcpClient throw, which ends Listen.
                m_Listener.Stop();
                m_Listener = null;
            }
            lock (m_lockAddin)
            {
                if (m_AddinWriter != null)
                {
                    // Closing the writer closes the client stream that the reader in Listen also
                    // uses, so that connection's read loop ends.
                    m_AddinWriter.Close();
                    m_AddinWriter = null;
                }
            }
        }

        private void Listen(object listener)
        {
            TcpListener tcpListener = (TcpListener)listener;
            // Entered only when Start failed in StartService; tries again every two seconds until
            // the port is free.
            while (!tcpListener.Server.IsBound)
            {
                Thread.Sleep(2000);
                if (m_Listener != tcpListener)
                {
                    // ShutdownService came first.
                    return;
                }
                try
                {
                    tcpListener.Start();
                }
                catch (SocketException)
                {
                }
            }
            // Clients are served one after another: the next accept happens only after the current
            // add-in has gone, and later connections wait in the listener's backlog.
            while (true)
            {
                TcpClient client;
                try
                {
                    client = tcpListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // ShutdownService stopped the listener.
                    return;
                }

                BinaryWriter writer = new BinaryWriter(client.GetStream());
                lock (m_lockAddin)
                {
                    // Replaces any previous writer, so Send always goes to the add-in being
                    // served.
                    m_AddinWriter = writer;
                }
                ConnectionState = ConnectionState.CONNECTED;
                Raise("Connected", new string[0]);

                try
                {
                    BinaryReader reader = new BinaryReader(client.GetStream());
                    while (true)
                    {
                        // Each message is its name, an Int32 count, then that many strings, in the
                        // same order Send writes them with BinaryWriter. Example: a hold request
                        // is "HoldCall", 1, then the XML of the call id.
                        string name = reader.ReadString();
                        // A negative count cannot size an array and throws here, ending the
                        // connection like a lost stream.
                        string[] args = new string[reader.ReadInt32()];
                        for (int i = 0; i < args.Length; i++)
                        {
                            args[i] = reader.ReadString();
                        }
                        // An argument that fails to deserialize throws out of Raise and also ends
                        // this connection.
                        Raise(name, args);
                    }
                }
                catch (Exception)
                {
                    // The add-in has gone, or the service was shut down.
                }

                lock (m_lockAddin)
                {
                    // Cleared only if it is still this connection's writer; ShutdownService may
                    // already have cleared it.
                    if (m_AddinWriter == writer)
                    {
                        m_AddinWriter = null;
                    }
                }
                client.Close();
                // Invalid after ShutdownService, so a shut-down service raises no Disconnected.
                if (ConnectionState == ConnectionState.CONNECTED)
                {
                    ConnectionState = ConnectionState.DISCONNECTED;
                    Raise("Disconnected", new string[0]);
                }
            }
        }

        /// <summary>
        /// Raises the event On + name with the arguments read as its delegate's parameter types.
        /// A handler's failure is written to the error output and does not end the service.
        /// </summary>
        private void Raise(string name, string[] args)
        {
            // NonPublic finds the private field behind the event declaration; a name with no such
            // field, or a field that is not a delegate, is reported and skipped.
            FieldInfo field = typeof(OIAPI).GetField("On" + name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null || !typeof(Delegate).IsAssignableFrom(field.FieldType))
            {
                Console.Error.WriteLine("[OIAPI] unknown request " + name);
                return;
            }

            // Example: HoldCall's handler takes one string, so values has one slot and args[0] is
            // read as a string.
            ParameterInfo[] parameters = field.FieldType.GetMethod("Invoke").GetParameters();
            object[] values = new object[parameters.Length];
            // Arguments the message lacks stay null in values, and extra ones are ignored.
            for (int i = 0; i < parameters.Length && i < args.Length; i++)
            {
                values[i] = Deserialize(args[i], parameters[i].ParameterType);
            }

            // The handler is read when the callback runs, so it sees the subscriptions current at
            // that moment.
            SendOrPostCallback invoke = delegate
            {
                Delegate handler = (Delegate)field.GetValue(this);
                try
                {
                    if (handler != null)
                    {
                        handler.DynamicInvoke(values);
                    }
                }
                catch (Exception ex)
                {
                    // DynamicInvoke wraps a handler's exception in TargetInvocationException,
                    // hence the inner exception's message.
                    Console.Error.WriteLine("[OIAPI] On" + name + ": " + (ex.InnerException ?? ex).Message);
                }
            };

            if (m_Context != null)
            {
                // Post queues the call on the captured context and returns, so the listen thread
                // goes on reading without waiting for the handler.
                m_Context.Post(invoke, null);
            }
            else
            {
                invoke(null);
            }
        }
        #endregion

        #region Send to the add-in
        /// <summary>
        /// Without a connected add-in the message is dropped: nobody is there to tell.
        /// </summary>
        private void Send(string name, params object[] args)
        {
            // Send can be called from any thread; the lock keeps one message's parts together and
            // stops Listen or ShutdownService from swapping or closing the writer partway through.
            lock (m_lockAddin)
            {
                if (m_AddinWriter == null)
                {
                    return;
                }
                // A write to an add-in whose connection has just broken can throw to the caller of
                // the Notify or Get method.
                m_AddinWriter.Write(name);
                m_AddinWriter.Write(args.Length);
                foreach (object arg in args)
                {
                    m_AddinWriter.Write(Serialize(arg));
                }
                m_AddinWriter.Flush();
            }
        }

        private static string Serialize(object value)
        {
            if (value == null)
            {
                // The empty string stands for null; Deserialize turns it back into null.
                return string.Empty;
            }
            StringWriter text = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(text))
            {
                // Serialized by the value's runtime type, so the receiving side must read it as
                // that same type.
                new DataContractSerializer(value.GetType()).WriteObject(xml, value);
            }
            return text.ToString();
        }

        private static object Deserialize(string value, Type type)
        {
            // Matches Serialize: an empty argument means null.
            if (value.Length == 0)
            {
                return null;
            }
            using (XmlReader xml = XmlReader.Create(new StringReader(value)))
            {
                // Read by the handler parameter's declared type; XML that does not fit that type
                // throws.
                return new DataContractSerializer(type).ReadObject(xml);
            }
        }

        public void NotifyLoginResponse(UserData user)
        {
            // Each Notify method sends its own name as the message name with one argument, its
            // parameter.
            Send("NotifyLoginResponse", user);
        }

        public void NotifyCallStatusChangedEvent(CallControlInfo callControlInfo)
        {
            Send("NotifyCallStatusChangedEvent", callControlInfo);
        }

        public void NotifyGetContactsDataResponse(List<ContactGroup> contactGroupList)
        {
            Send("NotifyGetContactsDataResponse", contactGroupList);
        }

        public void NotifyContactAddedEvent(List<Contact> contactList)
        {
            Send("NotifyContactAddedEvent", contactList);
        }

        public void NotifyContactUpdatedEvent(List<Contact> contactList)
        {
            Send("NotifyContactUpdatedEvent", contactList);
        }

        public void NotifyContactDeletedEvent(List<Contact> contactList)
        {
            Send("NotifyContactDeletedEvent", contactList);
        }

        public void NotifyContactGroupAddedEvent(ContactGroup contactGroup)
        {
            Send("NotifyContactGroupAddedEvent", contactGroup);
        }

        public void NotifyContactGroupUpdatedEvent(ContactGroup contactGroup)
        {
            Send("NotifyContactGroupUpdatedEvent", contactGroup);
        }

        public void NotifyContactGroupDeletedEvent(ContactGroup contactGroup)
        {
            Send("NotifyContactGroupDeletedEvent", contactGroup);
        }

        public void NotifyContactListGroupAddedEvent(ContactListGroup contactListGroup)
        {
            Send("NotifyContactListGroupAddedEvent", contactListGroup);
        }

        public void NotifyContactListGroupUpdatedEvent(ContactListGroup contactListGroup)
        {
            Send("NotifyContactListGroupUpdatedEvent", contactListGroup);
        }

        public void NotifyContactListGroupDeletedEvent(ContactListGroup contactListGroup)
        {
            Send("NotifyContactListGroupDeletedEvent", contactListGroup);
        }

        public void NotifyGetContactMenuProperty(Dictionary<ContextMenuPropertyType, ItemProperty> menuProperty)
        {
            Send("NotifyGetContactMenuProperty", menuProperty);
        }

        public void NotifyContactPresenceDataListUpdatedEvent(List<ContactPresenceData> contactPresenceDataList)
        {
            Send("NotifyContactPresenceDataListUpdatedEvent", contactPresenceDataList);
        }

        public void NotifyGetPresenceStatusListResponse(List<PresenceStatus> presenceList)
        {
            Send("NotifyGetPresenceStatusListResponse", presenceList);
        }

        public void NotifyPresenceStatusListUpdatedEvent(List<PresenceStatus> presenceList)
        {
            Send("NotifyPresenceStatusListUpdatedEvent", presenceList);
        }

        public void NotifyGetPresenceStatusResponse(PresenceStatus presence)
        {
            Send("NotifyGetPresenceStatusResponse", presence);
        }

        public void NotifyPresenceStatusUpdatedEvent(PresenceStatus presence)
        {
            Send("NotifyPresenceStatusUpdatedEvent", presence);
        }

        public void NotifyGetCallControlDisplaySettingResponse(CallControlDisplayType displayType)
        {
            // An enum goes as its data-contract XML string, the same as any other argument.
            Send("NotifyGetCallControlDisplaySettingResponse", displayType);
        }

        public void NotifyGetLanguageTypeResponse(string languageType)
        {
            Send("NotifyGetLanguageTypeResponse", languageType);
        }

        public void NotifyLanguageUpdatedEvent(string languageType)
        {
            Send("NotifyLanguageUpdatedEvent", languageType);
        }

        public void NotifyGetPresencePanelWidthResponse(int presencePanelWidth)
        {
            Send("NotifyGetPresencePanelWidthResponse", presencePanelWidth);
        }

        public void NotifyGetUmaSettingResponse(UmaSetting umaSetting)
        {
            Send("NotifyGetUmaSettingResponse", umaSetting);
        }

        public void NotifyGetWebMCUrlResponse(string webMCUrl)
        {
            Send("NotifyGetWebMCUrlResponse", webMCUrl);
        }

        /// <summary>
        /// Asks the add-in for the Outlook name of a caller; it answers with
        /// GetOutlookContactNameResponse.
        /// </summary>
        public void GetOutlookContactName(string callerNumber)
        {
            // The answer arrives later as a separate request and raises
            // OnGetOutlookContactNameResponse with the number and name.
            Send("GetOutlookContactName", callerNumber);
        }

        /// <summary>
        /// Asks the add-in for the Outlook names of several callers; it answers with
        /// GetOutlookContactNameListResponse.
        /// </summary>
        public void GetOutlookContactNameList(List<string> callerNumber)
        {
            // The whole list travels as one XML argument; the answer raises
            // OnGetOutlookContactNameListResponse.
            Send("GetOutlookContactNameList", callerNumber);
        }
        #endregion
    }
}
