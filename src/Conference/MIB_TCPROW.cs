using System.Runtime.InteropServices;

namespace CA.Conference
{
    /// <summary>
    /// One row of the IPv4 TCP connection table that GetTcpTable (iphlpapi) fills. Addresses and
    /// ports are in network byte order; the port is in the low 16 bits.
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
