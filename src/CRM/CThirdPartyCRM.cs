/*
 * Exchanges fixed-size binary messages with a local peer listening on a loopback TCP port whose
 * number is read from the registry. The constructor finds the port and starts an asynchronous
 * connect. Once connected, ConnectCallBack sends a version message and starts a read loop. That
 * loop refills one shared 256-byte buffer and hands each read to ProcessIncomingMessage, which
 * dispatches on the id in byte 2. Outgoing messages are built by filling an explicit-layout
 * struct, turning it into bytes with StructureTobyteArray and writing them asynchronously. A dial
 * request from the peer is checked and answered OK or NG; on OK the number goes to the owning
 * CMain through BeginInvoke. Errors caught in the connect, read and write paths close the socket
 * through Dispose and notify CMain through its dispose delegate, with an error message or null.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using Microsoft.Win32;

using Components.CDialog;
using CA.Main;
using LoggerIF;

namespace CA.CRM
{
    /// Summary description for CThirdPartyCRM.
    internal class CThirdPartyCRM
    {
        /// <summary>
        /// Size of the single receive buffer, so each read passes at most this many bytes to
        /// ProcessIncomingMessage; the largest message struct here is 102 bytes.
        /// </summary>
        const int BufferSize = 256;

        /// <summary>
        /// Message type byte, written at offset 2 of every message. Values run 0 to 5 in
        /// declaration order. This side sends 0, 2 and 5, and ProcessIncomingMessage dispatches
        /// only 1, 3 and 4, so any other id that arrives is logged as invalid.
        /// </summary>
        public enum MessageId : byte
        {
            VersionInfoRequest_MSG_ID = 0x0,
            VersionInfoReply_MSG_ID,
            IncomingCallRequest_MSG_ID,
            IncomingCallReply_MSG_ID,
            MakingCallRequest_MSG_ID,
            MakingCallReply_MSG_ID,
        };

        /// <summary>
        /// Result byte carried in the reply messages: OK is 0 and NG is 1. ReceiveIncomingCallReply
        /// treats any value other than 0 as NG.
        /// </summary>
        public enum Result : byte
        {
            OK = 0x0,
            NG,
        };

        /// <summary>
        /// Four version parts of one byte each, filled by SendVersionInfoRequest from a dotted
        /// string; a part that does not fit in a byte becomes 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct CAVersionNum
        {
            [FieldOffset(0)]
            public byte CAVersionNum0;
            [FieldOffset(1)]
            public byte CAVersionNum1;
            [FieldOffset(2)]
            public byte CAVersionNum2;
            [FieldOffset(3)]
            public byte CAVersionNum3;
        }

        /// <summary>
        /// Four 16-bit version parts from the peer's version reply. Marshal.PtrToStructure reads
        /// them in the machine's byte order, and ReceiveVersionInfoReply joins them with dots for
        /// the log.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct MWVersionNum
        {
            [FieldOffset(0)]
            public ushort MWVersionNum0;
            [FieldOffset(2)]
            public ushort MWVersionNum1;
            [FieldOffset(4)]
            public ushort MWVersionNum2;
            [FieldOffset(6)]
            public ushort MWVersionNum3;
        }

        /// <summary>
        /// A 33-character name slot of 66 bytes, with one char field every two bytes. Under the
        /// default ANSI char marshalling each field takes only the byte at its even offset. A name
        /// sent as UTF-16LE, such as 41 00 42 00 for "AB", fills CRMapName0 with 'A' and CRMapName1
        /// with 'B', and the odd bytes map to no field.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 66)]
        public struct CRMapName
        {
            [FieldOffset(0)]
            public char CRMapName0;
            [FieldOffset(2)]
            public char CRMapName1;
            [FieldOffset(4)]
            public char CRMapName2;
            [FieldOffset(6)]
            public char CRMapName3;
            [FieldOffset(8)]
            public char CRMapName4;
            [FieldOffset(10)]
            public char CRMapName5;
            [FieldOffset(12)]
            public char CRMapName6;
            [FieldOffset(14)]
            public char CRMapName7;
            [FieldOffset(16)]
            public char CRMapName8;
            [FieldOffset(18)]
            public char CRMapName9;
            [FieldOffset(20)]
            public char CRMapName10;
            [FieldOffset(22)]
            public char CRMapName11;
            [FieldOffset(24)]
            public char CRMapName12;
            [FieldOffset(26)]
            public char CRMapName13;
            [FieldOffset(28)]
            public char CRMapName14;
            [FieldOffset(30)]
            public char CRMapName15;
            [FieldOffset(32)]
            public char CRMapName16;
            [FieldOffset(34)]
            public char CRMapName17;
            [FieldOffset(36)]
            public char CRMapName18;
            [FieldOffset(38)]
            public char CRMapName19;
            [FieldOffset(40)]
            public char CRMapName20;
            [FieldOffset(42)]
            public char CRMapName21;
            [FieldOffset(44)]
            public char CRMapName22;
            [FieldOffset(46)]
            public char CRMapName23;
            [FieldOffset(48)]
            public char CRMapName24;
            [FieldOffset(50)]
            public char CRMapName25;
            [FieldOffset(52)]
            public char CRMapName26;
            [FieldOffset(54)]
            public char CRMapName27;
            [FieldOffset(56)]
            public char CRMapName28;
            [FieldOffset(58)]
            public char CRMapName29;
            [FieldOffset(60)]
            public char CRMapName30;
            [FieldOffset(62)]
            public char CRMapName31;
            [FieldOffset(64)]
            public char CRMapName32;
        }

        /// <summary>
        /// Phone number slot of 33 single-byte characters, written as ASCII and padded with NUL
        /// bytes; readers stop at the first NUL.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 33)]
        public struct IncomingNumber
        {
            [FieldOffset(0)]
            public byte IncomingNumber0;
            [FieldOffset(1)]
            public byte IncomingNumber1;
            [FieldOffset(2)]
            public byte IncomingNumber2;
            [FieldOffset(3)]
            public byte IncomingNumber3;
            [FieldOffset(4)]
            public byte IncomingNumber4;
            [FieldOffset(5)]
            public byte IncomingNumber5;
            [FieldOffset(6)]
            public byte IncomingNumber6;
            [FieldOffset(7)]
            public byte IncomingNumber7;
            [FieldOffset(8)]
            public byte IncomingNumber8;
            [FieldOffset(9)]
            public byte IncomingNumber9;
            [FieldOffset(10)]
            public byte IncomingNumber10;
            [FieldOffset(11)]
            public byte IncomingNumber11;
            [FieldOffset(12)]
            public byte IncomingNumber12;
            [FieldOffset(13)]
            public byte IncomingNumber13;
            [FieldOffset(14)]
            public byte IncomingNumber14;
            [FieldOffset(15)]
            public byte IncomingNumber15;
            [FieldOffset(16)]
            public byte IncomingNumber16;
            [FieldOffset(17)]
            public byte IncomingNumber17;
            [FieldOffset(18)]
            public byte IncomingNumber18;
            [FieldOffset(19)]
            public byte IncomingNumber19;
            [FieldOffset(20)]
            public byte IncomingNumber20;
            [FieldOffset(21)]
            public byte IncomingNumber21;
            [FieldOffset(22)]
            public byte IncomingNumber22;
            [FieldOffset(23)]
            public byte IncomingNumber23;
            [FieldOffset(24)]
            public byte IncomingNumber24;
            [FieldOffset(25)]
            public byte IncomingNumber25;
            [FieldOffset(26)]
            public byte IncomingNumber26;
            [FieldOffset(27)]
            public byte IncomingNumber27;
            [FieldOffset(28)]
            public byte IncomingNumber28;
            [FieldOffset(29)]
            public byte IncomingNumber29;
            [FieldOffset(30)]
            public byte IncomingNumber30;
            [FieldOffset(31)]
            public byte IncomingNumber31;
            [FieldOffset(32)]
            public byte IncomingNumber32;
        }

        /// <summary>
        /// Caller name slot with the same 66-byte layout of one char per two bytes as CRMapName, so
        /// at most 33 characters of the name are carried.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 66)]
        public struct IncomingName
        {
            [FieldOffset(0)]
            public char IncomingName0;
            [FieldOffset(2)]
            public char IncomingName1;
            [FieldOffset(4)]
            public char IncomingName2;
            [FieldOffset(6)]
            public char IncomingName3;
            [FieldOffset(8)]
            public char IncomingName4;
            [FieldOffset(10)]
            public char IncomingName5;
            [FieldOffset(12)]
            public char IncomingName6;
            [FieldOffset(14)]
            public char IncomingName7;
            [FieldOffset(16)]
            public char IncomingName8;
            [FieldOffset(18)]
            public char IncomingName9;
            [FieldOffset(20)]
            public char IncomingName10;
            [FieldOffset(22)]
            public char IncomingName11;
            [FieldOffset(24)]
            public char IncomingName12;
            [FieldOffset(26)]
            public char IncomingName13;
            [FieldOffset(28)]
            public char IncomingName14;
            [FieldOffset(30)]
            public char IncomingName15;
            [FieldOffset(32)]
            public char IncomingName16;
            [FieldOffset(34)]
            public char IncomingName17;
            [FieldOffset(36)]
            public char IncomingName18;
            [FieldOffset(38)]
            public char IncomingName19;
            [FieldOffset(40)]
            public char IncomingName20;
            [FieldOffset(42)]
            public char IncomingName21;
            [FieldOffset(44)]
            public char IncomingName22;
            [FieldOffset(46)]
            public char IncomingName23;
            [FieldOffset(48)]
            public char IncomingName24;
            [FieldOffset(50)]
            public char IncomingName25;
            [FieldOffset(52)]
            public char IncomingName26;
            [FieldOffset(54)]
            public char IncomingName27;
            [FieldOffset(56)]
            public char IncomingName28;
            [FieldOffset(58)]
            public char IncomingName29;
            [FieldOffset(60)]
            public char IncomingName30;
            [FieldOffset(62)]
            public char IncomingName31;
            [FieldOffset(64)]
            public char IncomingName32;
        }
        
        /// <summary>
        /// Number slot of a dial request: 33 bytes, decoded as ASCII up to the first NUL by both
        /// ReceiveMakeCallRequest and CheckingMakeCall.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 33)]
        public struct OutgoingNumber
        {
            [FieldOffset(0)]
            public byte OutgoingNumber0;
            [FieldOffset(1)]
            public byte OutgoingNumber1;
            [FieldOffset(2)]
            public byte OutgoingNumber2;
            [FieldOffset(3)]
            public byte OutgoingNumber3;
            [FieldOffset(4)]
            public byte OutgoingNumber4;
            [FieldOffset(5)]
            public byte OutgoingNumber5;
            [FieldOffset(6)]
            public byte OutgoingNumber6;
            [FieldOffset(7)]
            public byte OutgoingNumber7;
            [FieldOffset(8)]
            public byte OutgoingNumber8;
            [FieldOffset(9)]
            public byte OutgoingNumber9;
            [FieldOffset(10)]
            public byte OutgoingNumber10;
            [FieldOffset(11)]
            public byte OutgoingNumber11;
            [FieldOffset(12)]
            public byte OutgoingNumber12;
            [FieldOffset(13)]
            public byte OutgoingNumber13;
            [FieldOffset(14)]
            public byte OutgoingNumber14;
            [FieldOffset(15)]
            public byte OutgoingNumber15;
            [FieldOffset(16)]
            public byte OutgoingNumber16;
            [FieldOffset(17)]
            public byte OutgoingNumber17;
            [FieldOffset(18)]
            public byte OutgoingNumber18;
            [FieldOffset(19)]
            public byte OutgoingNumber19;
            [FieldOffset(20)]
            public byte OutgoingNumber20;
            [FieldOffset(21)]
            public byte OutgoingNumber21;
            [FieldOffset(22)]
            public byte OutgoingNumber22;
            [FieldOffset(23)]
            public byte OutgoingNumber23;
            [FieldOffset(24)]
            public byte OutgoingNumber24;
            [FieldOffset(25)]
            public byte OutgoingNumber25;
            [FieldOffset(26)]
            public byte OutgoingNumber26;
            [FieldOffset(27)]
            public byte OutgoingNumber27;
            [FieldOffset(28)]
            public byte OutgoingNumber28;
            [FieldOffset(29)]
            public byte OutgoingNumber29;
            [FieldOffset(30)]
            public byte OutgoingNumber30;
            [FieldOffset(31)]
            public byte OutgoingNumber31;
            [FieldOffset(32)]
            public byte OutgoingNumber32;
        }

       /// <summary>
       /// Name slot of a dial request, laid out like CRMapName; it is decoded only for the log.
       /// </summary>
       [StructLayout(LayoutKind.Explicit, Size = 66)]
        public struct OutgoingName
        {
            [FieldOffset(0)]
            public char OutgoingName0;
            [FieldOffset(2)]
            public char OutgoingName1;
            [FieldOffset(4)]
            public char OutgoingName2;
            [FieldOffset(6)]
            public char OutgoingName3;
            [FieldOffset(8)]
            public char OutgoingName4;
            [FieldOffset(10)]
            public char OutgoingName5;
            [FieldOffset(12)]
            public char OutgoingName6;
            [FieldOffset(14)]
            public char OutgoingName7;
            [FieldOffset(16)]
            public char OutgoingName8;
            [FieldOffset(18)]
            public char OutgoingName9;
            [FieldOffset(20)]
            public char OutgoingName10;
            [FieldOffset(22)]
            public char OutgoingName11;
            [FieldOffset(24)]
            public char OutgoingName12;
            [FieldOffset(26)]
            public char OutgoingName13;
            [FieldOffset(28)]
            public char OutgoingName14;
            [FieldOffset(30)]
            public char OutgoingName15;
            [FieldOffset(32)]
            public char OutgoingName16;
            [FieldOffset(34)]
            public char OutgoingName17;
            [FieldOffset(36)]
            public char OutgoingName18;
            [FieldOffset(38)]
            public char OutgoingName19;
            [FieldOffset(40)]
            public char OutgoingName20;
            [FieldOffset(42)]
            public char OutgoingName21;
            [FieldOffset(44)]
            public char OutgoingName22;
            [FieldOffset(46)]
            public char OutgoingName23;
            [FieldOffset(48)]
            public char OutgoingName24;
            [FieldOffset(50)]
            public char OutgoingName25;
            [FieldOffset(52)]
            public char OutgoingName26;
            [FieldOffset(54)]
            public char OutgoingName27;
            [FieldOffset(56)]
            public char OutgoingName28;
            [FieldOffset(58)]
            public char OutgoingName29;
            [FieldOffset(60)]
            public char OutgoingName30;
            [FieldOffset(62)]
            public char OutgoingName31;
            [FieldOffset(64)]
            public char OutgoingName32;
        }

        /// <summary>
        /// Each message begins with a 2-byte length equal to the whole struct size, then the id
        /// byte at offset 2, then the payload from offset 3. Here that gives 2 + 1 + 4 = 7 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 7)]     
        public struct VersionInfoRequest
        {
            [FieldOffset(0)]
            public ushort length;
            [FieldOffset(2)]
            public byte mid;
            [FieldOffset(3)]
            public CAVersionNum CAVersionNum;
        }

        /// <summary>
        /// Version reply: a 3-byte header, four 16-bit parts at offsets 3 to 10, then the 66-byte
        /// name from offset 11. That makes 11 + 66 = 77 bytes, the length value the reader expects.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 77)]        
        public struct VersionInfoReply
        {
            [FieldOffset(0)]
            public ushort length;
            [FieldOffset(2)]
            public byte mid;
            [FieldOffset(3)]
            public MWVersionNum MWVersionNum;
            [FieldOffset(11)]           
            public CRMapName CRMapName;
        }

        /// <summary>
        /// Incoming-call message: the number sits at offsets 3 to 35 (33 bytes) and the name at 36
        /// to 101 (66 bytes), 102 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 102)]
        public struct IncomingCallRequest
        {
            [FieldOffset(0)]
            public ushort length;
            [FieldOffset(2)]
            public byte mid;
            [FieldOffset(3)]
            public IncomingNumber IncomingNumber;
            [FieldOffset(36)]
            public IncomingName IncomingName;
        }

        /// <summary>
        /// Four-byte reply: length, id, and a Result byte at offset 3.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct IncomingCallReply
        {
            [FieldOffset(0)]
            public ushort length;
            [FieldOffset(2)]
            public byte mid;
            [FieldOffset(3)]
            public byte Result;
        }

        /// <summary>
        /// Dial request from the peer, laid out like IncomingCallRequest and also 102 bytes.
        /// CheckingMakeCall accepts it only when its length field equals this size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 102)]
        public struct MakingCallRequest
        {
            [FieldOffset(0)]
            public ushort length;
            [FieldOffset(2)]
            public byte mid;
            [FieldOffset(3)]
            public OutgoingNumber OutgoingNumber;
            [FieldOffset(36)]
            public OutgoingName OutgoingName;

        }

        /// <summary>
        /// Reply sent back for a dial request: four bytes like IncomingCallReply, with id 5 and the
        /// Result chosen by CheckingMakeCall.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct MakingCallReply
        {
            [FieldOffset(0)]
            public ushort length;
            [FieldOffset(2)]
            public byte mid;
            [FieldOffset(3)]
            public byte Result;  
        }

        /// <summary>
        /// Owner whose BeginInvoke is used to hand dial numbers and shutdown notices to its
        /// delegates without waiting for them.
        /// </summary>
        private CMain parent;
        /// <summary>
        /// Created lazily by Connect and set to null by Dispose; SendMessage checks it for null
        /// before writing.
        /// </summary>
        private TcpClient tcpClient;
        /// <summary>
        /// Version string kept from the constructor so that ConnectCallBack can send it once the
        /// connection is up.
        /// </summary>
        private string productVersion = string.Empty;
        /// <summary>
        /// Single receive buffer shared by every read. It is cleared before each BeginRead and
        /// ProcessIncomingMessage reads it whole, so bytes past a short message are zero.
        /// </summary>
        public Byte[] readBuffer = new Byte[BufferSize];

        /// <summary>
        /// Registry key under HKEY_LOCAL_MACHINE whose presence decides whether a connection is
        /// attempted at all.
        /// </summary>
        private readonly string REGISTRY_CRMLISTENINGPORT_SubKey = @"SOFTWARE\ilink\CRM Extensions";
        /// <summary>
        /// Value that holds the port number; when it is missing, the default of 0 passed to
        /// Registry.GetValue is returned instead.
        /// </summary>
        private readonly string REGISTRY_CRMLISTENINGPORT_Value = "CRMListenPort";
        /// <summary>
        /// Connections go only to the loopback address, so the peer has to run on the same machine.
        /// </summary>
        private readonly string LOCAL_IP = "127.0.0.1";
        /// <summary>
        /// Allowed dial characters are digits, '#', '*' and uppercase 'P'. The star quantifier also
        /// matches an empty string, so a number slot that is all NUL passes this check. A lowercase
        /// 'p' or a '-' fails it.
        /// </summary>
        private readonly string DIAL_VALID_INPUT = @"^[P0-9#*]*$";

        /// <summary>
        /// This Class supports function call from the third party CRM extensions in ilink
        /// </summary>
        /// <param name="cmain"></param>
        /// <param name="strProductVersion"></param>
        internal CThirdPartyCRM(CMain cmain, string strProductVersion)
        {
            try
            {
                // Stays 0 unless the registry value is read, and 0 is also what Registry.GetValue
                // returns when the value is missing.
                int ciPort = 0;

                parent = cmain;
                productVersion = strProductVersion;

                RegistryKey crm_port_RegKey = Registry.LocalMachine;
                crm_port_RegKey = crm_port_RegKey.OpenSubKey(REGISTRY_CRMLISTENINGPORT_SubKey);
                // A missing key means the extension is absent. Nothing connects, and the owner is
                // told through its dispose delegate with a null argument, which carries no error
                // message.
                if (crm_port_RegKey != null)
                {
                    // RegistryKey.ToString gives the full key path including the
                    // HKEY_LOCAL_MACHINE root, which is the form Registry.GetValue takes. A stored
                    // 5000, whether a string or a DWORD, becomes "5000" and then 5000. A
                    // non-numeric value throws and is handled in the catch below.
                    ciPort = int.Parse(Registry.GetValue(crm_port_RegKey.ToString(), REGISTRY_CRMLISTENINGPORT_Value, ciPort).ToString());
                    IPAddress ip = IPAddress.Parse(LOCAL_IP);
                    // Connect only starts the connection; success or failure is reported later in
                    // ConnectCallBack.
                    Connect(ip, ciPort);
                }
                else
                {
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] CThirdPartyCRM is not installed. ");

                    if (parent.m_DelThirdPartyCRM_Dispose != null)
                    {
                        parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the port, such as a value that is not a number, is
                // logged. The owner then gets the same null-argument dispose notice as when the
                // key is missing.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));

                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }

        /// <summary>
        /// Performs CRM application listening port TCP connection.
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="iPortValue"></param>
        internal void Connect(IPAddress ipAddress, int iPortValue)
        {
            try
            {
                // Reuses the existing client; a new one is created only after Dispose has cleared
                // the field.
                if (tcpClient == null)
                {
                    tcpClient = new TcpClient();
                }

                if (!tcpClient.Connected)
                {
                    // The client itself is passed as the async state so that ConnectCallBack can
                    // call EndConnect on the same object.
                    tcpClient.BeginConnect(ipAddress, iPortValue, new AsyncCallback(ConnectCallBack), tcpClient);
                }
            }
            catch (Exception ex)
            {
                // A synchronous failure, such as a registry port above 65535 that BeginConnect
                // rejects, closes the client and sends the connection-failure message to the
                // owner.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));

                Dispose();

                ErrorMessage errmsg = new ErrorMessage();
                errmsg.strMessage = CConstant.GetInstance.MBX_ILINKCONNFAIL;
                errmsg.iButtonType = CMessageBox.buttontype.OK;
                errmsg.strTitle = CConstant.GetInstance.CA_APPNAME;
                errmsg.dialogIcon = CMessageBox.iconType.APPLICATION_ERROR;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { errmsg });
                }
            }
        }

        /// <summary>
        /// this disconnect any existing connection and shutdown.
        /// </summary>
        internal void Dispose()
        {
            try
            {
                // After the first call the field is null, so later calls skip both the close and
                // the log line.
                if (tcpClient != null)
                {
                    tcpClient.Close();
                    // Clearing the field lets a later Connect create a new client.
                    tcpClient = null;

                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] Disconnected. ");
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Notify CA Product Version Information to third party CRM
        /// </summary>
        /// <param name="strCAversion"></param>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        internal void NotifyCAVersion(string strCAversion)
        {
            // ConnectCallBack calls this as soon as a connection is up, before the first read is
            // started.
            SendVersionInfoRequest(strCAversion);           
        }

        /// <summary>
        /// Notify Incoming Call to third party CRM
        /// </summary>
        /// <param name="extNum"></param>
        /// <param name="extName"></param>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        internal void NotifyIncomingCall(string extNum, string extName)
        {
            // Sends the caller's number and name. If the client is not connected, the message is
            // built and logged but not written.
            SendIncomingCallRequest(extNum, extName);            
        }
        
        /// <summary>
        /// Request for making call from third party CRM
        /// </summary>
        /// <param name="mkCallReq"></param>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        internal void CheckingMakeCall(MakingCallRequest mkCallReq)
        {
            // Recovers the 33 number bytes from the received struct and decodes them as ASCII,
            // stopping at the first NUL. For example, bytes 30 31 32 23 00 followed by zeros give
            // "012#".
            byte[] num = new byte[Marshal.SizeOf(mkCallReq.OutgoingNumber)];
            num = StructureTobyteArray(mkCallReq.OutgoingNumber);
            String extNum = StringFromByteArray(num, 0, Marshal.SizeOf(mkCallReq.OutgoingNumber), Encoding.ASCII.GetDecoder());

            int length = 0;
            // The length field as received, in host byte order. On a little-endian machine it must
            // arrive as bytes 66 00 to equal 102.
            int.TryParse(mkCallReq.length.ToString(), out length);
            bool result = false;            
            // A failed match is logged here and becomes an NG reply below.
            result = Regex.IsMatch(extNum, DIAL_VALID_INPUT);
            if (!result)
            {
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] Only numeric, *, # and P chars are allowed.", MethodInfo.GetCurrentMethod().Name));
            }

            // Both the size check and the character check must pass. A request that
            // ReceiveMakeCallRequest could not parse comes back as a default struct with length 0,
            // so it always gets NG.
            if (length.Equals(Marshal.SizeOf(mkCallReq)) && result!=false)
            {
                // The OK reply is sent before the dial is handed to the owner, whose delegate runs
                // later through BeginInvoke. OK therefore confirms only that the request was
                // accepted.
                SendMakeCallReply(Result.OK);
                
                if (parent.m_DelThirdPartyCRM_MakeCall != null)
                {
                    // The decoded number is the only argument to the owner's make-call delegate.
                    // If that delegate is null, OK is still sent and no call is placed.
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_MakeCall, new object[] { extNum });
                }
            }
            else
            {
                SendMakeCallReply(Result.NG);
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] Result = {1}", MethodInfo.GetCurrentMethod().Name, Result.NG.ToString()));
            }
            
        }
        #region EVENT HANDLERS

        /// <summary>
        /// Handle connection
        /// </summary>
        /// <param name="ar"></param>
        private void ConnectCallBack(IAsyncResult ar)
        {
            try
            {
                TcpClient c = (TcpClient)ar.AsyncState;		
                // EndConnect throws when the connection is refused or unreachable. The catch below
                // then reports the same connection-failure message as the else branch.
                c.EndConnect(ar);

                if (c.Connected)
                {
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] Connected. ");
                    
                    // The version message goes out before the first read starts, so the peer's
                    // version reply arrives through the read loop like any other message.
                    NotifyCAVersion(productVersion);

                    NetworkStream s = c.GetStream();
                    if (s.CanRead)
                    {
                        // Clearing before the read means that a short read leaves zeros, not
                        // earlier data, in the bytes the parsers copy into their structs.
                        Array.Clear(readBuffer, 0, readBuffer.Length);
                        // Starts the read loop; ReadCallBack posts the next read after each
                        // message is handled.
                        s.BeginRead(readBuffer, 0, readBuffer.Length, new AsyncCallback(ReadCallBack), s);

                    }
                }
                else
                {
                    // EndConnect returned but the socket is not connected; this is handled exactly
                    // like a refused connection.
                    LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] Fail to Connect. ");
                    Dispose();
                    ErrorMessage errmsg = new ErrorMessage();
                    errmsg.strMessage = CConstant.GetInstance.MBX_ILINKCONNFAIL;
                    errmsg.iButtonType = CMessageBox.buttontype.OK;
                    errmsg.strTitle = CConstant.GetInstance.CA_APPNAME;
                    errmsg.dialogIcon = CMessageBox.iconType.APPLICATION_ERROR;
                    if (parent.m_DelThirdPartyCRM_Dispose != null)
                    {
                        parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { errmsg });
                    }
                 }

            }
            catch (Exception ex)
            {
                // Close the client and give the owner the connection-failure message, the same
                // outcome as a connect that returned unconnected.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
                
                Dispose();
                ErrorMessage errmsg = new ErrorMessage();
                errmsg.strMessage = CConstant.GetInstance.MBX_ILINKCONNFAIL;
                errmsg.iButtonType = CMessageBox.buttontype.OK;
                errmsg.strTitle = CConstant.GetInstance.CA_APPNAME;
                errmsg.dialogIcon = CMessageBox.iconType.APPLICATION_ERROR;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { errmsg });
                }
            }
        }

        private void ReadCallBack(IAsyncResult ar)
        {
            try
            {                              
                NetworkStream s = (NetworkStream)ar.AsyncState;
                // Only a zero count is checked. A whole message is assumed to arrive in one read,
                // and the message type is taken from the cleared 256-byte buffer. A read of zero
                // bytes (peer closed) is handled as a lost connection.
                if (s.EndRead(ar) == 0)
                {
                    throw new System.IO.IOException("Connection closed by remote side.");
                }

                LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] ReadCallBack. ");

                // The message is handled on the callback thread before the next read is posted, so
                // messages are processed one at a time in arrival order.
                ProcessIncomingMessage(readBuffer);

                // Called back by the arrival of a message from a TCP connection. 
                // Process the handling on received message using Async method.   
                if (tcpClient.Connected && s.CanRead)
                {
                    // Cleared before posting the next read for the same reason as in
                    // ConnectCallBack; the loop stops once the client is no longer connected.
                    Array.Clear(readBuffer, 0, readBuffer.Length);
                    s.BeginRead(readBuffer, 0, readBuffer.Length, new AsyncCallback(ReadCallBack), s);
                }
            }
            catch (System.IO.IOException ex)
            {
                // IO errors, including the zero-byte read above, close the client and tell the
                // owner that the connection was lost.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));

                Dispose();

                ErrorMessage errmsg = new ErrorMessage();
                errmsg.strMessage = CConstant.GetInstance.MBX_ILINKCONNLOST;
                errmsg.iButtonType = CMessageBox.buttontype.OK;
                errmsg.strTitle = CConstant.GetInstance.CA_APPNAME;
                errmsg.dialogIcon = CMessageBox.iconType.APPLICATION_ERROR;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {                 
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { errmsg });
                }
            }
            catch (Exception ex)
            {
                // Any other error also closes the client, but the owner is notified with null, so
                // no lost-connection message is shown.
                LoggerIF.CErrorLog.writeError(String.Format(
                       "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));

                Dispose();
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }
        
        private void WriteCallback(IAsyncResult ar)
        {
            try
            {
                NetworkStream s = (NetworkStream)ar.AsyncState;
                // Completes the write started in SendMessage; a failure during the write surfaces
                // here.
                s.EndWrite(ar);

                LoggerIF.CDebugLog.writeInfo("[CThirdPartyCRM] WriteCallback. ");
            }
            catch (System.IO.IOException ex)
            {
                // An IO error on write is handled like one on read: the client is closed and a
                // lost connection is reported.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));

                Dispose();

                ErrorMessage errmsg = new ErrorMessage();
                errmsg.strMessage = CConstant.GetInstance.MBX_ILINKCONNLOST;
                errmsg.iButtonType = CMessageBox.buttontype.OK;
                errmsg.strTitle = CConstant.GetInstance.CA_APPNAME;
                errmsg.dialogIcon = CMessageBox.iconType.APPLICATION_ERROR;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { errmsg });
                }
            }
            catch (Exception ex)
            {
                // Other errors close the client and notify the owner with null instead of an error
                // message.
                LoggerIF.CErrorLog.writeError(String.Format(
                       "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));

                Dispose();
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Send Version Information Request to the third party CRM
        /// </summary>
        private void SendVersionInfoRequest(string strCAversion)
        {   
            try
            {
                VersionInfoRequest versionInfoRequest = new VersionInfoRequest();
                // Marshal.SizeOf gives 7 for this struct, so the length field is 7; the parse
                // always succeeds because 7 fits in a ushort.
                ushort.TryParse(Marshal.SizeOf(versionInfoRequest).ToString(), out versionInfoRequest.length);
                versionInfoRequest.mid = (byte)MessageId.VersionInfoRequest_MSG_ID;

                // Example: "2.1.300.4.9" splits into five parts. 2 and 1 fill the first two bytes;
                // 300 does not fit in a byte, so TryParse leaves 0; 4 fills the fourth byte; 9 is
                // ignored because only four parts are used. Empty parts, as in "1..2", are dropped
                // before counting.
                string[] splits = strCAversion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                int idx = 0;
                CAVersionNum caVersionNum = new CAVersionNum();
                foreach (var s in splits)
                {
                    if (idx.Equals(0))
                        Byte.TryParse(s, out caVersionNum.CAVersionNum0);
                    else if (idx.Equals(1))
                        Byte.TryParse(s, out caVersionNum.CAVersionNum1);
                    else if (idx.Equals(2))
                        Byte.TryParse(s, out caVersionNum.CAVersionNum2);
                    else if (idx.Equals(3))
                        Byte.TryParse(s, out caVersionNum.CAVersionNum3);
                    idx++;
                }
                versionInfoRequest.CAVersionNum = caVersionNum;

                // Produces 7 bytes in marshalled order: the length in host byte order, id 0, then
                // the four version bytes.
                byte[] versionInfoReqMsg = StructureTobyteArray(versionInfoRequest);

                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] CAVersionNum = {1} ", MethodInfo.GetCurrentMethod().Name, strCAversion));

                SendMessage(versionInfoReqMsg, 0, versionInfoReqMsg.Length);
            }
            catch (Exception ex)
            {
                // A null version string fails at Split and ends up here; it is logged and no
                // version message is sent.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Receive Version Information Reply from third party CRM
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private VersionInfoReply ReceiveVersionInfoReply(Byte[] buffer)
        {
            // Returned unchanged if parsing fails, so callers then get a zeroed struct;
            // ProcessIncomingMessage does not use the return value.
            VersionInfoReply versionInfoReply = new VersionInfoReply();
            try
            {
                // Alloc enough memory in pointer to hold the given number of bytes of information
                int structsize = Marshal.SizeOf(versionInfoReply);

                IntPtr ptr = Marshal.AllocHGlobal(structsize);
                // Copies the first 77 bytes of the 256-byte read buffer, whatever number of bytes
                // the read returned.
                Marshal.Copy(buffer, 0, ptr, structsize);

                versionInfoReply = (VersionInfoReply)Marshal.PtrToStructure(ptr, typeof(VersionInfoReply));
                Marshal.FreeHGlobal(ptr);
                
                int length = 0;
                int.TryParse(versionInfoReply.length.ToString() ,out length);
                // A wrong length is only logged; the fields are still decoded and logged below.
                if (!length.Equals(structsize))
                {
                    LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] Incorrect length of receiving bytes {1} ", MethodInfo.GetCurrentMethod().Name, length.ToString()));
                }

                StringBuilder sbMWVersioNum = new StringBuilder();
                sbMWVersioNum.Append(versionInfoReply.MWVersionNum.MWVersionNum0.ToString());
                sbMWVersioNum.Append(".");
                sbMWVersioNum.Append(versionInfoReply.MWVersionNum.MWVersionNum1.ToString());
                sbMWVersioNum.Append(".");
                sbMWVersioNum.Append(versionInfoReply.MWVersionNum.MWVersionNum2.ToString());
                sbMWVersioNum.Append(".");
                sbMWVersioNum.Append(versionInfoReply.MWVersionNum.MWVersionNum3.ToString());
                LoggerIF.CDebugLog.writeInfo(String.Format(
                           "[CThirdPartyCRM] [{0}] MWVersionNum = {1} ", MethodInfo.GetCurrentMethod().Name, sbMWVersioNum.ToString()));
                sbMWVersioNum = null;

                // Turns the name back into bytes, one byte per char at each even offset followed
                // by a zero. UTF-16 decoding therefore gives back an ASCII name: 41 00 42 00 00 00
                // reads as "AB".
                byte[] tempCRMapName = new byte[Marshal.SizeOf(versionInfoReply.CRMapName)];
                tempCRMapName = StructureTobyteArray(versionInfoReply.CRMapName);

                sbMWVersioNum = new StringBuilder();
                Decoder utf16Decoder = Encoding.Unicode.GetDecoder();
                sbMWVersioNum.Append(StringFromByteArray(tempCRMapName, 0, Marshal.SizeOf(versionInfoReply.CRMapName), utf16Decoder));               
                LoggerIF.CDebugLog.writeInfo(String.Format(
                           "[CThirdPartyCRM] [{0}] CRMapName = {1} ", MethodInfo.GetCurrentMethod().Name, sbMWVersioNum.ToString()));
                sbMWVersioNum = null;

            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
            return versionInfoReply;
        }

        /// <summary>
        /// Send Incoming Call Request to the third party CRM
        /// </summary>
        /// <param name="extNum"></param>
        /// <param name="extName"></param>
        private void SendIncomingCallRequest(string extNum, string extName)
        {
            try
            {
                IncomingCallRequest incomingCallRequest = new IncomingCallRequest();
                // The length field becomes 102, the marshalled size of the whole struct.
                ushort.TryParse(Marshal.SizeOf(incomingCallRequest).ToString(), out incomingCallRequest.length);
                incomingCallRequest.mid = (byte)MessageId.IncomingCallRequest_MSG_ID;

                byte[] inNum = new byte[Marshal.SizeOf(incomingCallRequest.IncomingNumber)];
                // Padding to 33 characters ensures the array holds at least the 33 bytes that
                // Marshal.Copy reads below. A longer number keeps its extra bytes in the array,
                // but only the first 33 are copied, so it is cut to 33 characters. Encoding.ASCII
                // turns characters outside ASCII into '?'.
                inNum = Encoding.ASCII.GetBytes(extNum.PadRight(Marshal.SizeOf(incomingCallRequest.IncomingNumber),'\0'));

                byte[] inName = new byte[Marshal.SizeOf(incomingCallRequest.IncomingName)];
                // Padding to 66 characters yields 132 UTF-16 bytes, but only the first 66 bytes,
                // which hold 33 characters, are copied into the name slot. "Bob" becomes 42 00 6F
                // 00 62 00 followed by zeros.
                inName = Encoding.Unicode.GetBytes(extName.PadRight(Marshal.SizeOf(incomingCallRequest.IncomingName),'\0'));
                
                // Alloc enough memory in pointer to hold the given number of bytes of information
                IncomingNumber inNumStruct = new IncomingNumber();
                int structsize = Marshal.SizeOf(inNumStruct);
                IntPtr ptr = Marshal.AllocHGlobal(structsize);
                // Moves the padded bytes into the struct through unmanaged memory, because the
                // struct has no array field to copy into.
                Marshal.Copy(inNum, 0, ptr, structsize);
                inNumStruct = (IncomingNumber)Marshal.PtrToStructure(ptr, typeof(IncomingNumber));
                Marshal.FreeHGlobal(ptr);
                incomingCallRequest.IncomingNumber = inNumStruct;

                // Alloc enough memory in pointer to hold the given number of bytes of information
                IncomingName inNameStruct = new IncomingName();
                structsize = Marshal.SizeOf(inNameStruct);
                ptr = Marshal.AllocHGlobal(structsize);
                // Each char field takes the byte at its even offset, which is the low byte of one
                // UTF-16 character; the zero high bytes map to no field.
                Marshal.Copy(inName, 0, ptr, structsize);
                inNameStruct = (IncomingName)Marshal.PtrToStructure(ptr, typeof(IncomingName));
                Marshal.FreeHGlobal(ptr);
                incomingCallRequest.IncomingName = inNameStruct;
                  
                // Marshalling again writes each name character back as one byte followed by a
                // zero, so for ASCII characters the peer receives the name as UTF-16LE.
                byte[] imcomingCallRequestMsg = StructureTobyteArray(incomingCallRequest);
                
                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] IncomingNumber = {1} ", MethodInfo.GetCurrentMethod().Name, extNum.ToString()));
                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] IncomingName = {1} ", MethodInfo.GetCurrentMethod().Name, extName.ToString()));

                SendMessage(imcomingCallRequestMsg, 0, imcomingCallRequestMsg.Length);
            }
            catch (Exception ex)
            {
                // A null number or name throws at PadRight and ends up here; it is logged and
                // nothing is sent.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Receive Incoming Call Reply from third party CRM
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private IncomingCallReply ReceiveIncomingCallReply(Byte[] buffer)
        {
            IncomingCallReply incomingCallReply = new IncomingCallReply();
            try
            {
                // Alloc enough memory in pointer to hold the given number of bytes of information
                int structsize = Marshal.SizeOf(incomingCallReply);

                IntPtr ptr = Marshal.AllocHGlobal(structsize);
                // Copies the first 4 bytes of the read buffer.
                Marshal.Copy(buffer, 0, ptr, structsize);

                incomingCallReply = (IncomingCallReply)Marshal.PtrToStructure(ptr, typeof(IncomingCallReply));
                Marshal.FreeHGlobal(ptr);
                
                int length = 0;
                int.TryParse(incomingCallReply.length.ToString(), out length);
                // A length other than 4 is logged, but the Result byte is still read and reported.
                if (!length.Equals(structsize))
                {
                    LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] Incorrect length of receiving bytes {1} ", MethodInfo.GetCurrentMethod().Name, length.ToString()));
                }

                // Only 0 counts as OK. A 1, or any other byte value, is logged as NG in both the
                // debug and the error log.
                if (incomingCallReply.Result.Equals((byte)Result.OK))
                {
                    LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] Result = {1} ", MethodInfo.GetCurrentMethod().Name, Result.OK.ToString()));
                }
                else
                {
                    LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] Result = {1} ", MethodInfo.GetCurrentMethod().Name, Result.NG.ToString()));
                    LoggerIF.CErrorLog.writeError(String.Format(
                      "[CThirdPartyCRM] [{0}] Result = {1} ", MethodInfo.GetCurrentMethod().Name, Result.NG.ToString()));
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
            return incomingCallReply;
        }

        /// <summary>
        /// Send Making Call Reply to the third party CRM
        /// </summary>
        /// <param name="result"></param>
        private void SendMakeCallReply(Result result)
        {
            try
            {
                MakingCallReply mkCallReply = new MakingCallReply();
                // The length field is 4, the id that follows is 5, and the Result byte is 0 or 1.
                ushort.TryParse(Marshal.SizeOf(mkCallReply).ToString(), out mkCallReply.length);
                mkCallReply.mid = (byte)MessageId.MakingCallReply_MSG_ID;
                mkCallReply.Result = (byte)result;

                byte[] makingCallReplyMsg = StructureTobyteArray(mkCallReply);
                
                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] Result = {1} ", MethodInfo.GetCurrentMethod().Name, result.ToString()));
                
                SendMessage(makingCallReplyMsg, 0, makingCallReplyMsg.Length);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Receive Making Call Request from third party CRM
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private MakingCallRequest ReceiveMakeCallRequest(Byte[] buffer)
        {
            // Stays zeroed, with length 0, if an exception occurs, which makes CheckingMakeCall
            // answer NG.
            MakingCallRequest makingCallRequest = new MakingCallRequest();
            try
            {
                // Alloc enough memory in pointer to hold the given number of bytes of information
                int structsize = Marshal.SizeOf(makingCallRequest);

                IntPtr ptr = Marshal.AllocHGlobal(structsize);
                // Copies the first 102 bytes of the read buffer into the struct.
                Marshal.Copy(buffer, 0, ptr, structsize);

                makingCallRequest = (MakingCallRequest)Marshal.PtrToStructure(ptr, typeof(MakingCallRequest));
                Marshal.FreeHGlobal(ptr);

                byte[] num = new byte[Marshal.SizeOf(makingCallRequest.OutgoingNumber)];
                num = StructureTobyteArray(makingCallRequest.OutgoingNumber);
                // The number is decoded as ASCII; the same variable then holds a UTF-16 decoder
                // for the name.
                Decoder utf8Decoder = Encoding.ASCII.GetDecoder();                
                String outNum = StringFromByteArray(num, 0, Marshal.SizeOf(makingCallRequest.OutgoingNumber), utf8Decoder);

                byte[] name = new byte[Marshal.SizeOf(makingCallRequest.OutgoingName)];                
                name = StructureTobyteArray(makingCallRequest.OutgoingName);
                utf8Decoder = Encoding.Unicode.GetDecoder();
                // Both strings stop at the first NUL and are used only in the log lines below;
                // CheckingMakeCall decodes the number again itself.
                String outName = StringFromByteArray(name, 0, Marshal.SizeOf(makingCallRequest.OutgoingName), utf8Decoder);
                
                int length = 0;
                int.TryParse(makingCallRequest.length.ToString(), out length);
                // A size mismatch is only logged here; CheckingMakeCall turns it into an NG reply.
                if (!length.Equals(structsize))
                {
                    LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] Incorrect length of receiving bytes {1} ", MethodInfo.GetCurrentMethod().Name, length.ToString()));
                }
                
                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] OutgoingNumber = {1} ", MethodInfo.GetCurrentMethod().Name, outNum));

                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] OutgoingName = {1} ", MethodInfo.GetCurrentMethod().Name, outName));
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
            return makingCallRequest;
        }

        private void SendMessage(Byte[] buffer, int offset, int size)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Logs the whole buffer in hex, two digits per byte, ignoring offset and size. On
                // a little-endian machine, an OK dial reply logs as "04000500".
                foreach (byte bytes in buffer)
                {
                    sb.Append(bytes.ToString("X2"));
                }
                LoggerIF.CDebugLog.writeInfo(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, sb.ToString()));
                sb = null;

                // With no client, or no live connection, the message is dropped after logging,
                // without an error or any notice to the owner.
                if (tcpClient != null && tcpClient.Connected)
                {
                    NetworkStream ns = tcpClient.GetStream();
                    if (ns.CanWrite)
                    {
                        // Completion and any write errors are handled in WriteCallback.
                        ns.BeginWrite(buffer, offset, size,
                              new AsyncCallback(WriteCallback), ns);
                    }
                }
            }
            catch (System.IO.IOException ex)
            {
                // An IO error while starting the write closes the client and reports a lost
                // connection to the owner.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));
                
                Dispose();

                ErrorMessage errmsg = new ErrorMessage();
                errmsg.strMessage = CConstant.GetInstance.MBX_ILINKCONNLOST;
                errmsg.iButtonType = CMessageBox.buttontype.OK;
                errmsg.strTitle = CConstant.GetInstance.CA_APPNAME;
                errmsg.dialogIcon = CMessageBox.iconType.APPLICATION_ERROR;
                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { errmsg });
                }
            }
            catch (Exception ex)
            {                
                // Other errors close the client and notify the owner with null.
                LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, ex.Message));

                Dispose();

                if (parent.m_DelThirdPartyCRM_Dispose != null)
                {
                    parent.BeginInvoke(parent.m_DelThirdPartyCRM_Dispose, new object[] { null });
                }
            }
        }
        #endregion

        #region UTILITY METHODS
        /// <summary>
        /// Called back by the arrival of a message from a TCP connection. 
        /// This parse the message type and call the corresponding receiving handling.
        /// </summary>
        /// <param name="buffer"></param>
        [EnvironmentPermissionAttribute(SecurityAction.LinkDemand, Unrestricted = true)]
        private void ProcessIncomingMessage(Byte[] buffer)
        {           
            // Hex-logs all 256 buffer bytes, including the zeros after the message.
            StringBuilder sb = new StringBuilder();
            foreach (byte bytes in buffer)
            {
                sb.Append(bytes.ToString("X2"));                
            }
            LoggerIF.CDebugLog.writeInfo(String.Format(
                "[CThirdPartyCRM] [{0}] {1} ", MethodInfo.GetCurrentMethod().Name, sb.ToString()));
            sb = null;
            
            // The id is the byte after the 2-byte length; the length field is not used to choose
            // or size the message.
            byte msgID = buffer[2];
            switch ((MessageId)msgID)
            {
                case MessageId.VersionInfoReply_MSG_ID:
                    ReceiveVersionInfoReply(buffer);
                    break;
                case MessageId.IncomingCallReply_MSG_ID:
                    ReceiveIncomingCallReply(buffer);
                    break;
                // A dial request is parsed, then checked and answered right here on the read
                // thread.
                case MessageId.MakingCallRequest_MSG_ID:
                    MakingCallRequest mkCallReq = ReceiveMakeCallRequest(buffer);
                    CheckingMakeCall(mkCallReq);
                    break;
                // Unknown ids, including the ones this side only sends (0, 2 and 5), are logged
                // and dropped without a reply.
                default:
                    LoggerIF.CErrorLog.writeError(String.Format(
                    "[CThirdPartyCRM] [{0}] Invalid message id.", MethodInfo.GetCurrentMethod().Name));
                    break;
            }
        }
        
        /// <summary>
        /// Marshals a boxed struct into a new array of Marshal.SizeOf bytes, and a null argument
        /// gives an empty array. It builds outgoing messages and also recovers raw bytes from
        /// received name and number slots.
        /// </summary>
        internal Byte[] StructureTobyteArray(Object obj)
        {
            if (obj == null)
                return new byte[0];

            int len = Marshal.SizeOf(obj);

            byte[] arr = new byte[len];

            IntPtr ptr = Marshal.AllocHGlobal(len);
            // The block is zeroed first: a char field is marshalled as one byte, so the second
            // byte of each UTF-16 name character is what the block already held.
            Marshal.Copy(arr, 0, ptr, len);

            // Passing false means no earlier structure in the zeroed block is released first.
            Marshal.StructureToPtr(obj, ptr, false);

            Marshal.Copy(ptr, arr, 0, len);

            Marshal.FreeHGlobal(ptr);

            return arr;
        }
        
        /// <summary>
        /// Decodes len bytes starting at offset with the given decoder and returns the text before
        /// the first NUL character. An empty array, a zero length or a null decoder gives an empty
        /// string, and arr must not be null. With an ASCII decoder, bytes 31 32 00 33 give "12".
        /// </summary>
        internal String StringFromByteArray(Byte[] arr, int offset, int len, Decoder dec)
        {
            if (len == 0 || arr.Length == 0)
            {
                return string.Empty;
            }

            if (dec == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder(len);

            // The chars are counted first so the array fits exactly. For UTF-16 an even len gives
            // len / 2 characters, so 66 bytes give 33.
            int charLen = dec.GetCharCount(arr, offset, len);
            char[] chars = new char[charLen];
            dec.GetChars(arr, offset, len, chars, 0);

            for (int i = 0; i < charLen; i++)
            {
                char c = chars[i];

                // Stops at the first NUL, dropping the padding and anything after it; with no NUL,
                // every decoded character is kept.
                if (c != '\0')
                {
                    sb.Append(c);
                }
                else
                {
                    return sb.ToString();
                }
            }

            return sb.ToString();
        }      
        #endregion
    }
}
