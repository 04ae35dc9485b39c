using System.Runtime.InteropServices;

namespace CA.Chat
{
    /// <summary>
    /// One row of the TCP connection table that GetTcpTable (iphlpapi) fills: the state, then the
    /// local and remote address and port, each a 32-bit value in network byte order (a port in
    /// its low 16 bits).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MIB_TCPROW
    {
        public int dwState;
        public int dwLocalAddr;
        public int dwLocalPort;
        public int dwRemoteAddr;
        public int dwRemotePort;
    }
}
