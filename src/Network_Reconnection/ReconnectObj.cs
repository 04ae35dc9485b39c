/*
 * Holds one reconnection entry as a single copied-by-value struct: the other server's record, a
 * time span, a counter and a command.
 */
using ClientEngine.DataStructure;

using ClientEngine;
using System;

using System.Net.Sockets;
using System.Windows.Forms;


using CA.IBaseNetworkAcqAPI;



namespace CA.Network_Reconnection
{
    //------------------------------------------------------
    //  Struct
    //------------------------------------------------------

    public struct ReconnectObj
    {
        public CDataStrucServerInfor.OtherCAServersInfo serv;
        public System.TimeSpan time;
        public int count;
        public Cmd Command;
    }
}
