/*
 * Groups an association id, a command and one other-server record into one value type.
 */
using ClientEngine.DataStructure;

using ClientEngine;
using System.Web;

using System.Net.Sockets;
using System.Windows.Forms;


using CA.IBaseNetworkAcqAPI;


namespace CA.Network
{
    //------------------------------------------------------
    //  Struct
    //------------------------------------------------------

    public struct ConnectObj
    {
        /// <summary>
        /// As a struct, each assignment copies all three fields together.
        /// </summary>
        public int assocId;
        public Cmd cmd;
        public CDataStrucServerInfor.OtherCAServersInfo serv;
    }
}
