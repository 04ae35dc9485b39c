using System.Runtime.InteropServices;

namespace CA
{
    /// <summary>
    /// One row of the IPv4 TCP connection table that GetTcpTable (iphlpapi) fills. Addresses and
    /// ports are in network byte order; the port is in the low 16 bits. The conference
    /// acknowledgement and chat controllers both read it, so it lives in the CA namespace.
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
