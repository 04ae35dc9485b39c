/*
 * Runs the first acquisition for network servers one at a time. Enqueue queues servers, and
 * Connect takes one and builds a NetworkAcq handle for it, subscribing to its success, failure and
 * conflict events. Each success or failure clears the handle and calls Connect again, so servers
 * are processed in order until the queue is empty, and then NetworkSuccess is raised. Login and
 * result callbacks from the client engine are forwarded asynchronously to the current handle. A
 * failed server has its stored data cleared and is logged out, then passed to NetworkReconnection
 * with FailRetry.
 */
using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using CA.IBaseNetworkAcqAPI;


namespace CA.Network
{
    class CAcqNetworkFlow
    {
        #region Private variables

        /// <summary>
        /// The acquisition in progress; it is null between servers and after success, failure or
        /// termination, which Contain and Connect_AssocId check.
        /// </summary>
        NetworkAcq handle;

        #endregion

        #region Singleton Pattern

        /// <summary>
        /// Created on the first read of m_singleton.
        /// </summary>
        static CAcqNetworkFlow m_this = null;

        // Temporary object for passing values
        Queue<ConnectObj> ConnectQueue;
        /// <summary>
        /// Filled with the assocId and server by Enqueue and then queued.
        /// </summary>
        ConnectObj connectObject;

        /// <summary>
        /// Raised with null sender and arguments when Connect finds no more queued servers.
        /// </summary>
        internal event EventHandler NetworkSuccess;
        internal event EventHandler NetworkConflict;

        /// <summary>
        /// Singleton pattern for CAcqNetworkFlow.
        /// </summary>
        public static CAcqNetworkFlow m_singleton
        {
            get
            {
                if (m_this == null)
                    m_this = new CAcqNetworkFlow();

                return m_this;
            }
        }

        #endregion

        #region Public Enqueue

        public void Enqueue(int assocId, CDataStrucServerInfor.OtherCAServersInfo serv)
        {
            // The queue is created on the first Enqueue; Connect reads ConnectQueue.Count, so
            // Enqueue must have run first.
            if (ConnectQueue == null)
                ConnectQueue = new Queue<ConnectObj>();

            // A null server is ignored and nothing is queued.
            if (serv != null)
            {
                connectObject.assocId = assocId;
                connectObject.serv = serv;
                ConnectQueue.Enqueue(connectObject);
            }

        }

        #endregion

        /// <summary>
        /// Checks the queue and perform required initial connection to the
        /// network server, in the event of consecutive connections, this
        /// function will trigger it.
        /// </summary>
        public void Connect()
        {
            // Only one server is acquired at a time; the next one starts from
            // handle_NetworkSuccess or handle_NetworkFail.
            if ( ConnectQueue.Count > 0)
            {
                ConnectObj obj = ConnectQueue.Dequeue();
                Login.AcqInfoFrmPBX.GetInstance.UpdatePBXLabel(obj.serv.CAServerName);
                
                handle = new NetworkAcq(obj.assocId, obj.serv, IBaseNetworkAcqAPI.Cmd.IntialState);
                handle.NetworkFail += new EventHandler<Components.CCustomItems.EventArgs<int>>(handle_NetworkFail);
                handle.NetworkSuccess += new EventHandler<Components.CCustomItems.EventArgs<int>>(handle_NetworkSuccess);
                handle.NetworkConflict += new EventHandler(handle_NetworkConflict);

            }
            else{
                // With an empty queue this step reports overall success instead of starting a
                // server.
                if (NetworkSuccess != null)
                    NetworkSuccess(null, null);
            }
        }

        void handle_NetworkConflict(object sender, EventArgs e)
        {
            if (NetworkConflict != null)
                NetworkConflict(null, null);
        }

        /// <summary>
        /// CallBack function tied by GenericPBXAcq when the Login result is ready.
        /// </summary>
        /// <param name="result"></param>
        public void OnLoginResultCallBack(CDataStrucPBXControl.CALogin result)
        {
            try
            {
                Login.AcqInfoFrmPBX.GetInstance.NotifyAcqProgress();
                
                // BeginInvoke runs the handle's delegate on a thread-pool thread and returns at
                // once; if handle is null, the exception is caught and logged here.
                handle.m_DelOnLoginCallBack.BeginInvoke(result, null, null);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[NetworkAcqCtrl - OnLoginResultCallBack] {0}", ex.Message));
            }
        }

        public void OnResultCallBack(CDataStrucMain.CommonReturn result)
        {
            try
            {
                Login.AcqInfoFrmPBX.GetInstance.NotifyAcqProgress();

                // Same forwarding as for the login result, but to the handle's connect delegate.
                handle.m_DelOnConnectCallBack.BeginInvoke(result, null, null);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[NetworkAcqCtrl - OnLoginResultCallBack] {0}", ex.Message));
            }
        }

        /// <summary>
        /// Tells whether a request id belongs to the acquisition in progress; with no handle it is
        /// false.
        /// </summary>
        public bool Contain(int reqId)
        {
            if (handle == null)
            {
                LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkAcqCtrl - Contain] Handle is Null"));
                return false;
            }
            return (handle.Contain(reqId));
        }

        public int QueueCount
        {
            get
            {
                if (ConnectQueue == null)
                    return (-1);

                // Returns -1 before any Enqueue; otherwise the queued count times 2 times 10 in
                // supervisor mode, or times 2 times 7 in other modes. For example, 3 queued
                // servers give 60 or 42.
                if (Main.CDataBuffer.CurrentCAMode == Main.CEnum.CAMode.supervisor)
                    return ConnectQueue.Count * 2 * 10;
                else
                    return ConnectQueue.Count * 2 * 7;
            }
        }

        void handle_NetworkSuccess(object sender, Components.CCustomItems.EventArgs<int> e)
        {

            // The finished handle is dropped before Connect, so the next server gets a new handle.
            handle = null;
            DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(e.Value1, CDataStrucServerInfor.NetworkStatus.connected);

            Connect();
        }

        void handle_NetworkFail(object sender, Components.CCustomItems.EventArgs<int> e)
        {
            handle = null;
            // Clears the server's stored lists, marks it pending and logs it out, then waits one
            // second before handing it to reconnection.
            NetworkDataStorage.CBaseNetworkDataInfo.m_Singleton.Clear(e.Value1);

            DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(e.Value1, CDataStrucServerInfor.NetworkStatus.pending);
            ClientEngine.Controller.CClientEngineClientIF.CALogout(e.Value1, false);

            System.Threading.Thread.Sleep(1000);

            // The failed server is retried by NetworkReconnection with FailRetry, and the
            // remaining queued servers continue at once.
            Network_Reconnection.NetworkReconnection.m_singleton.Enqueue(e.Value1, DataAccess.clsNetworkOperationData.m_singleton.GetNetworkServer(e.Value1), IBaseNetworkAcqAPI.Cmd.FailRetry);
            Connect();
        }

        public int Connect_AssocId
        {
            get
            {
                // Returns -1 when no acquisition is running.
                if (handle != null)
                    return handle.AscId;

                return (-1);
            }
        }

        public void TerminateThread()
        {
            // Empties the queue and ends the running acquisition; NetworkSuccess is not raised
            // afterwards.
            if (ConnectQueue != null)
            {
                lock (ConnectQueue)
                {
                    ConnectQueue.Clear();
                }
            }

            if (handle != null)
            {
                lock (handle)
                {
                    handle.TerminateThread();
                    handle = null;
                }
            }
        }
    }
}
