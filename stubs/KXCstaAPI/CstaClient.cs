// Stand-in for the phone system's CSTA client library: one TCP link to the phone system or CA server, carrying CSTA_API messages.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using CSTA_API;

namespace KXCstaAPI
{
    /// <summary>
    /// A connection to one server. Connect opens it and starts a reader thread that raises
    /// MessageReceived for every message that arrives; Disconnected is raised once when the link
    /// ends, whether the far end closed it or Close was called.
    /// </summary>
    public class CstaClient
    {
        private TcpClient m_Tcp;
        private Stream m_Stream;
        private Thread m_Reader;
        private readonly object m_SendLock = new object();
        private int m_Closed;

        public event Action<CstaClient, CstaMessage> MessageReceived;
        public event Action<CstaClient> Disconnected;

        public string Host { get; private set; }
        public int Port { get; private set; }

        public bool IsConnected
        {
            get { return m_Stream != null && m_Closed == 0; }
        }

        /// <summary>
        /// Opens the link; false when the server cannot be reached within timeoutMs.
        /// </summary>
        public bool Connect(string host, int port, int timeoutMs)
        {
            Host = host;
            Port = port;
            TcpClient tcp = new TcpClient();
            try
            {
                IAsyncResult pending = tcp.BeginConnect(host, port, null, null);
                if (!pending.AsyncWaitHandle.WaitOne(timeoutMs) || !tcp.Connected)
                {
                    tcp.Close();
                    return false;
                }
                tcp.EndConnect(pending);
            }
            catch (Exception)
            {
                tcp.Close();
                return false;
            }
            tcp.NoDelay = true;
            m_Tcp = tcp;
            m_Stream = tcp.GetStream();
            m_Reader = new Thread(ReadLoop);
            m_Reader.IsBackground = true;
            m_Reader.Name = "KXCstaAPI " + host + ":" + port;
            m_Reader.Start();
            return true;
        }

        /// <summary>
        /// Sends one message; false when the link is down or the write fails.
        /// </summary>
        public bool Send(CstaMessage message)
        {
            if (!IsConnected)
                return false;
            try
            {
                lock (m_SendLock)
                    message.WriteTo(m_Stream);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public void Close()
        {
            if (Interlocked.Exchange(ref m_Closed, 1) != 0)
                return;
            try
            {
                m_Tcp.Close();
            }
            catch (Exception)
            {
            }
            Action<CstaClient> handler = Disconnected;
            if (handler != null)
                handler(this);
        }

        private void ReadLoop()
        {
            try
            {
                CstaMessage message;
                while ((message = CstaMessage.ReadFrom(m_Stream)) != null)
                {
                    Action<CstaClient, CstaMessage> handler = MessageReceived;
                    if (handler != null)
                        handler(this, message);
                }
            }
            catch (Exception)
            {
            }
            Close();
        }
    }
}
