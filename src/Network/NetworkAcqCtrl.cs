/*
 * Runs network logins for several association IDs one at a time through a single static instance.
 * Requests are queued as connection entries, and each is started as a NetworkAcq flow held in
 * handle. A background worker thread starts the first flow and then suspends itself. Outside reply
 * callbacks are passed asynchronously to the current flow's delegates. When a flow succeeds or
 * fails, the outcome is forwarded asynchronously and handle is cleared. If entries remain, the
 * next flow starts through the stored start delegate; bIsBusy, handle and the queue decide whether
 * Enqueue must start work itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using LoggerIF;
using CA.IBaseNetworkAcqAPI;
using Components.CCustomItems;

namespace CA.Network
{
    class NetworkAcqCtrl
    {
        
        /// <summary>
        /// The flow now running, or null between flows; the reply callbacks and contain are routed
        /// to it.
        /// </summary>
        private NetworkAcq handle=null;
        /// <summary>
        /// Created once; every later flow is started through m_DelThreadStart instead.
        /// </summary>
        private Thread m_WorkerThread=null;
        private bool bIsBusy = false;
        private Queue<ConnectObj> ConnectQueue=null;
        /// <summary>
        /// Reused on every Enqueue call; its fields are overwritten before it is queued.
        /// </summary>
        private ConnectObj connectObject;

        public delegate void StartThread();
        /// <summary>
        /// Points at WorkerThreadFunction after that method first runs; ThreadInvoker uses it for
        /// every flow after the first.
        /// </summary>
        public StartThread m_DelThreadStart=null; 

        private static NetworkAcqCtrl m_this = null;
        /// <summary>
        /// Created lazily on first access, without a lock.
        /// </summary>
        public  static NetworkAcqCtrl m_singleton
        {
            get 
            {
                if(m_this == null)
                    m_this = new NetworkAcqCtrl();

                return NetworkAcqCtrl.m_this;
            }
        }
        internal event EventHandler<EventArgs<int>> NetworkSuccess;
        internal event EventHandler<EventArgs<int>> NetworkFail;
        internal event EventHandler NetworkConflict;

        /// <summary>
        /// Ignores a null server. The queue state is read before the new entry is added, so work
        /// starts here only when nothing was waiting, no flow is running and none is starting;
        /// otherwise the entry waits for ProceedNextServer.
        /// </summary>
        public void Enqueue(int assocId, CDataStrucServerInfor.OtherCAServersInfo serv, Cmd cmd)
        {
            if (serv != null)
            {
                bool isqeueue = IsQueue;
                connectObject.assocId = assocId;
                connectObject.serv = serv;
                connectObject.cmd = cmd;
                EnqueueConnectList(connectObject);

                if (!isqeueue && handle == null && !bIsBusy)
                {
                    bIsBusy = true;
                    ThreadInvoker();
                }
            }
        }

        /// <summary>
        /// The NetworkAcq constructor already sends the first request, so these handlers are
        /// attached after that send.
        /// </summary>
        private void Connect(int assocId, CDataStrucServerInfor.OtherCAServersInfo serv, Cmd cmd)
        { 
            handle = new NetworkAcq(assocId, serv, cmd);
            handle.NetworkFail += new EventHandler<EventArgs<int>>(handle_NetworkFail);
            handle.NetworkSuccess += new EventHandler<EventArgs<int>>(handle_NetworkSuccess);
            handle.NetworkConflict += new EventHandler(handle_NetworkConflict);

            // A first request that was not sent has failed the flow inside the constructor,
            // before the handlers above were added.
            if (handle.IsEnded)
                handle_NetworkFail(null, new EventArgs<int>(assocId));
        }

        /// <summary>
        /// Forwards the outcome through BeginInvoke, so subscribers run on another thread, then
        /// moves on to the next queued server.
        /// </summary>
        void handle_NetworkSuccess(object sender, EventArgs<int> e)
        {
            bIsBusy = false;
            if (NetworkSuccess != null)
                NetworkSuccess.BeginInvoke(sender, new EventArgs<int>(e.Value1), null, null);

            ProceedNextServer();
        }

        /// <summary>
        /// Same as the success handler but for NetworkFail; Connect also calls it directly when the
        /// flow ended during construction.
        /// </summary>
        void handle_NetworkFail(object sender, EventArgs<int> e)
        {
            bIsBusy = false;
            if (NetworkFail != null)
                NetworkFail.BeginInvoke(sender, new EventArgs<int>(e.Value1), null, null);

            ProceedNextServer();
        }

        /// <summary>
        /// A conflict is passed on synchronously and does not end the flow.
        /// </summary>
        void handle_NetworkConflict(object sender, EventArgs e)
        {
            if (NetworkConflict != null)
                NetworkConflict(null, null);
        }

        /// <summary>
        /// Clearing handle stops contain and the reply callbacks from reaching the finished flow.
        /// </summary>
        private void ProceedNextServer()
        {
            bIsBusy = false;            
            handle = null;

            if (this.IsQueue == true)
            {
                ThreadInvoker();
            }
        }

        /// <summary>
        /// The first call creates a background thread, which does not keep the process alive; later
        /// calls run WorkerThreadFunction through m_DelThreadStart on a thread-pool thread.
        /// </summary>
        private void ThreadInvoker()
        {
            if (m_WorkerThread == null)
            { 
                m_WorkerThread = new Thread(new ThreadStart(WorkerThreadFunction));
                m_WorkerThread.IsBackground = true;
                m_WorkerThread.Start();
             }
            else
            {
                m_DelThreadStart.BeginInvoke(null,null);
            }
        }


        /// <summary>
        /// Takes one waiting entry, starts its flow, then suspends the thread held in
        /// m_WorkerThread; the reply callbacks and events carry the flow on from there.
        /// </summary>
        private void WorkerThreadFunction()
        {
            if (m_DelThreadStart == null)
                m_DelThreadStart = new StartThread(this.WorkerThreadFunction);

            ConnectObj obj = DequeueConnectList;

            Connect(obj.assocId, obj.serv, obj.cmd);

            ThreadCtrl(true);
        }

        private void ThreadCtrl(bool Pause)
        {
            if (Pause)
                m_WorkerThread.Suspend();
            else
                m_WorkerThread.Resume();
        }

        #region Call Back  

        /// <summary>
        /// Hands the login reply to the running flow without waiting; if no flow is running, the
        /// resulting exception is logged and the reply is dropped.
        /// </summary>
        public void OnLoginResultCallBack(CDataStrucPBXControl.CALogin result)
        {
            try
            {
                handle.m_DelOnLoginCallBack.BeginInvoke(result, null, null);
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[NetworkAcqCtrl - OnLoginResultCallBack] {0}", e.Message));
            }
        }

        /// <summary>
        /// Same routing for generic replies; the log text reuses the login callback's tag.
        /// </summary>
        public void OnResultCallBack(CDataStrucMain.CommonReturn result)
        {
            try
            {
                handle.m_DelOnConnectCallBack.BeginInvoke(result, null, null);
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[NetworkAcqCtrl - OnLoginResultCallBack] {0}", e.Message));
            }

        }

        #endregion

        #region Queue Methods

        /// <summary>
        /// Creates the queue on first use; an entry that Contains finds already waiting is not
        /// added again.
        /// </summary>
        private void EnqueueConnectList(ConnectObj obj)
        { 
            if(ConnectQueue==null)
                ConnectQueue = new Queue<ConnectObj>();

            lock (ConnectQueue)
            {
                if (!ConnectQueue.Contains(obj))
                {
                    LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkAcqCtrl - EnqueueConnectList] - Network Reconnecting thread Enqueue for {0}", obj.assocId));
                    ConnectQueue.Enqueue(obj);
                }
            }
        }

        /// <summary>
        /// Takes no lock and throws on an empty queue; it is reached only right after an entry was
        /// added or after IsQueue was true.
        /// </summary>
        private ConnectObj DequeueConnectList
        {
            get 
            {
                return ConnectQueue.Dequeue();
            }
        }

        private bool IsQueue
        {
            get
            {
                bool res = false;
                
                if (ConnectQueue != null)
                {
                    lock (ConnectQueue)
                    {
                        if (ConnectQueue.Count > 0)
                            res = true;
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// True only while a flow is running and still has reqId waiting for a reply.
        /// </summary>
        public bool contain(int reqId)
        {
            bool res = false;

            if (handle != null)
            {
                lock (handle)
                { 
                    if(handle.Contain(reqId))
                        res=true;
                }
            }

            return res;
        }

        /// <summary>
        /// Drops the waiting entries and terminates the running flow; the worker thread itself is
        /// left as it is.
        /// </summary>
        public void TerminateThread()
        { 
            if (ConnectQueue != null)
            {
                lock (ConnectQueue)
                 { ConnectQueue.Clear(); }
            }
                
            
            if(handle!=null)
            {
                lock(handle)
                {
                    handle.TerminateThread();
                    handle = null;
                } 
            }
        }
        #endregion
    }
}
