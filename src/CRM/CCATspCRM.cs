using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CA.CallControl;
using CA.Main;
using Microsoft.Win32;

namespace CA.CRM
{
    /// <summary>
    /// [CCATspCRM] Represents the communication relationship between
    /// Communication Assistant Client and CATSP.
    /// </summary>
    internal class CCATspCRM
    {
        #region Variables

        private TcpListener m_TcpListener;
        private Thread m_ListeningThread;
        private Socket m_SocketReceivMsg;
        private CMain m_Parent;

        // Event to wait for the makecall result.
        private EventWaitHandle m_EWHMakeCallID = null;

        // Store the call id when event is catched.
        private String m_strCallID = string.Empty;

        // CATSP order tag
        private const String CATSP_LoginExtension = "001";
        private const String CATSP_DialModification = "002";
        private const String CATSP_LineMakeCall = "003";
        private const String CATSP_LineDropCall = "004";
        private const String CATSP_IsDialDigitCase = "005";
        private const String CATSP_IsVMCase = "006";

        // CATSP recovery mode registry infomation
        private const string REGISTRY_RECOVERYMODE_SubKey = "SOFTWARE\\Lorvolin\\KX-TDA 1st Party TSP\\GlobalParams";
        private const string REGISTRY_RECOVERYMODE_Value = "IsRecoveryMode";

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Instance construct, initial the data and parent
        /// </summary>
        public CCATspCRM(CMain parent)
        {
            m_Parent = parent;

            //Open port of CATSP
            m_TcpListener = new TcpListener(33331);
            m_SocketReceivMsg = null;
            this.m_ListeningThread = new Thread(new ThreadStart(this.StartBgCATSPListeningThread));
            this.m_ListeningThread.Start();

            if (m_EWHMakeCallID == null)
            {
                // Manual-reset handle. The make-call case must call Reset before each wait.
                m_EWHMakeCallID = new EventWaitHandle(false, EventResetMode.ManualReset);
            }
        }

        #endregion Constructor

        #region Send / Receive Message

        /// <summary>
        /// Send the message.
        /// </summary>
        /// <param name="strMessage"> some string contains the information </param>
        private void SendMessage(String strMessage)
        {
            // An empty reply becomes a single space, so the driver always receives at least one
            // byte.
            if (strMessage.Equals(String.Empty))
            {
                strMessage = " ";
            }
			
            //m_SocketReceivMsg is initialised when the m_TcpListner.AcceptSocket() called, which means that this call was initialised by an external incoming message
            m_SocketReceivMsg.Send(Encoding.ASCII.GetBytes(strMessage));
            m_SocketReceivMsg.Close();
            
            Console.WriteLine("[CCATspCRM][SendMessage]" + strMessage);
            LoggerIF.CDebugLog.writeInfo("[CCATspCRM][SendMessage]" + strMessage);
        }

        /// <summary>
        /// Do background listening work.
        /// </summary>
        private void StartBgCATSPListeningThread()
        {
            try
            {
                this.m_TcpListener.Start();

                // Connections are handled one at a time on this thread, so a slow request delays
                // later ones.
                while (this.m_ListeningThread.IsAlive)
                {
                    try
                    {
                       this.m_SocketReceivMsg = this.m_TcpListener.AcceptSocket();

                       // CA as server accept new socket from CATSP and check whether it is loopback or not. 
                       if (!IPAddress.IsLoopback(((IPEndPoint)this.m_SocketReceivMsg.RemoteEndPoint).Address))
                       {
                          this.m_SocketReceivMsg.Close();

                          LoggerIF.CErrorLog.writeError("[CCATspCRM][StartBgCATSPListeningThread]Receive Message from non loopback ip");
                       }
                       else
                       {
                          if (this.m_SocketReceivMsg.Connected)
                          {
                             Console.WriteLine("Client connected");
						 
                             byte[] m_bytesReceived = new byte[512];
                             int iRxdSize = 0;

                             // One Receive of up to 512 bytes counts as the whole request. Longer
                             // or split messages are cut off.
                             iRxdSize = this.m_SocketReceivMsg.Receive(m_bytesReceived);
                             Console.WriteLine("Receive:" + Encoding.ASCII.GetString(m_bytesReceived));
						 
                             this.ProcessIncomingMessage(Encoding.ASCII.GetString(m_bytesReceived, 0, iRxdSize));
                          }
                       }
                    }
                    catch (ThreadAbortException e)
                    {
                       LoggerIF.CDebugLog.writeInfo("[CCATspCRM][StartBgCATSPListeningThread1] BgListeningThread is close: " + e.Message);
                    }
                    catch (Exception e)
                    {
                       LoggerIF.CErrorLog.writeError("[CCATspCRM][StartBgCATSPListeningThread1]" + e.Message);
                    }
                }
            }
            catch (ThreadAbortException e)
            {
                LoggerIF.CDebugLog.writeInfo("[CCATspCRM][StartBgCATSPListeningThread2] BgListeningThread is close: " + e.Message);
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[CCATspCRM][StartBgCATSPListeningThread2]" + e.Message);
                this.Dispose();
            }
        }

        /// <summary>
        /// Destruct the resource.
        /// </summary>
        public void Dispose()
        {
            if (m_ListeningThread != null)
            {
                m_ListeningThread.Abort();
            }
            if (m_TcpListener != null)
            {
                m_TcpListener.Stop();
            }
            if (m_SocketReceivMsg != null)
            {
                m_SocketReceivMsg.Close();
            }
        }

        #endregion Send / Receive Message

        #region Process Message

        /// <summary>
        /// Process the message we received from CATSP.
        /// </summary>
        /// <param name="receiveMessage"> a String that contains the information </param>
        private void ProcessIncomingMessage(String receiveMessage)
        {
            LoggerIF.CDebugLog.writeInfo("[CCATspCRM][ProcessIncomingMessage]" + receiveMessage);
					
            String[] receivedMessageList = DecodeReceiveMessage(receiveMessage);
            // The first three characters choose the command, and the rest is its argument.
            switch (receivedMessageList[0])
            {
                case CATSP_LoginExtension:
                    this.SendMessage(CDataBuffer.strExt);
                    break;
                case CATSP_DialModification:
                    String strModifiedNumber = CDialModifier.GetInstance().ModifyPhoneNumber(receivedMessageList[1], String.Empty, false);
                    this.SendMessage(strModifiedNumber);
                    break;
                case CATSP_LineMakeCall:
                    if (m_Parent != null)
                    {
                        // Reset comes before the UI call, so a stale Set cannot end the wait
                        // early.
                        m_EWHMakeCallID.Reset();
                        m_strCallID = String.Empty;
                        m_Parent.BeginInvoke(m_Parent.m_DelCATSPMakeCallEvent, new object[] { receivedMessageList[1] });
                        // Waits at most 4000 ms for MakeCallResult. On timeout the reply is an
                        // empty ID, sent as a space.
                        m_EWHMakeCallID.WaitOne(4000, true);
                    }
                    this.SendMessage(m_strCallID);
                    m_strCallID = String.Empty;
                    break;
                case CATSP_LineDropCall:
                    CClsCallControl.GetCallControlInstance().HangUpOrDropCall();
                    this.SendMessage(String.Empty);
                    break;
                case CATSP_IsDialDigitCase:
                    String strDialDigitResult = m_Parent.IsDialDigitCase(receivedMessageList[1]);
                    this.SendMessage(strDialDigitResult);
                    break;
                case CATSP_IsVMCase:
                    String strVMResult = m_Parent.IsVMCase(receivedMessageList[1]);
                    this.SendMessage(strVMResult);
                    break;
                default:
                    this.SendMessage(String.Empty);
                    break;
            }
        }

        /// <summary>
        /// Split the message.
        /// </summary>
        /// <param name="receiveMessage"> The Caller ID </param>
        /// <returns> new message contains the Tag (3 digits) and Caller ID </returns>
        private String[] DecodeReceiveMessage(String receiveMessage)
        {
            // [0] is the tag and [1] the argument. Either stays null when the message is too
            // short. [2] is never set.
            String[] callInformationList = new String[3];

            if (receiveMessage.Length >= 3)
            {
                // For example, "003123" gives the tag "003" and the argument "123".
                callInformationList[0] = receiveMessage.Substring(0, 3);
            }
            if (receiveMessage.Length > 3)
            {
                callInformationList[1] = receiveMessage.Substring(3);
            }
            return callInformationList;
        }

        #endregion Process Message

        #region Detect and restart CATSP

        /// <summary>
        /// Detect if CATSP is in recovery mode
        /// </summary>
        /// <returns>True: in recovery mode</returns>
        private bool IsCATSPInRecoveryMode()
        {
            Int32 iDefault = 0;
            RegistryKey optionKey = Registry.CurrentUser;
            optionKey = optionKey.OpenSubKey(REGISTRY_RECOVERYMODE_SubKey);
            if (optionKey == null)
            {
                return false;
            }

            // A value of 1 means recovery mode. Any other value, or no value at all, counts as
            // normal mode.
            iDefault = (Int32)Registry.GetValue(optionKey.ToString(), REGISTRY_RECOVERYMODE_Value, iDefault);

            if (iDefault == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Restart CATSP
        /// </summary>
        private void RestartCATSP()
        {
            String execPath = System.Environment.GetEnvironmentVariable("windir") + "\\system32\\PCCSTPInstall.exe";
            if (File.Exists(execPath))
            {
                System.Diagnostics.Process.Start(execPath, "restart");
            }
        }

        #endregion Detect and restart CATSP

        #region Multi thread synchronization

        /// <summary>
        /// Call external interface makeCall makeResult. Save the call id from TAPI, then
        /// set event. The make call case of ProcessIncomingMessage waits for the result.
        /// </summary>
        /// <param name="strMakeCallID"> callid returned from TAPI </param>
        public void MakeCallResult(String strMakeCallID)
        {
            if (m_EWHMakeCallID != null)
            {
                // The ID is stored before Set, so the waiting thread reads the new value once it
                // wakes.
                m_strCallID = strMakeCallID;
                m_EWHMakeCallID.Set();
            }
        }

        #endregion Multi thread synchronization
    }//end of class CCATspCRM
}
