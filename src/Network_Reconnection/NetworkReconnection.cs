/*
 * Retries login to network servers after a failed acquisition. Enqueue adds a server to
 * m_ReconnectList once per assocId and starts the worker thread a single time. That thread creates
 * a periodic timer whose interval is ReconnectionInterval minutes, then suspends itself. On each
 * tick ProcessTimerEvent sends a CAServerLogin for every listed server that has no attempt
 * pending. Replies arrive through m_DelOnConnectCallBack. A successful login removes the server
 * and hands it to NetworkAcqCtrl with its stored Command. A failure raises its count until
 * ReconnectionRetry is reached, and then the server is dropped. TerminateThread clears the state,
 * so a later Enqueue builds it again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ClientEngine.DataStructure;
using CA.IBaseNetworkAcqAPI;
using CA.Main;


namespace CA.Network_Reconnection
{
    class NetworkReconnection
    {
        private Timer reconTimer;
        private TimerCallback reconTimer_CallBack;


        public delegate void OnConnectCallBack(CDataStrucPBXControl.CALogin result);
        /// <summary>
        /// Set by the worker thread; replies to reconnection logins are handled through this
        /// delegate.
        /// </summary>
        public OnConnectCallBack m_DelOnConnectCallBack;

        static NetworkReconnection m_this = null;
        Thread m_WorkerThread;
        ReconnectObj m_recObject;
        /// <summary>
        /// Shared with every CAServerLogin made here; maps request ids to pending login requests.
        /// </summary>
        Dictionary<int, IBaseNetworkAcqAPI.IBasePBXAcqAPICall> m_ActiveReq;
        Dictionary<int, ReconnectObj> m_ReconnectList;
        /// <summary>
        /// AssocIds with a login sent and no reply handled yet, so a tick does not send a second
        /// login for them.
        /// </summary>
        List<int> activeList;
        /// <summary>
        /// Default 50000 ms until the worker thread replaces it; a server enqueued before that gets
        /// its time computed with the default.
        /// </summary>
        private int TIMER_INTERVAL = 50000;

        /// <summary>
        /// Singleton pattern for NetworkReconnection.
        /// </summary>
        /// 
        public static NetworkReconnection m_singleton
        {
            get
            {
                if (m_this == null)
                    m_this = new NetworkReconnection();

                return m_this;
            }
        }

        public void Enqueue(int assocId, CDataStrucServerInfor.OtherCAServersInfo serv, CA.IBaseNetworkAcqAPI.Cmd Command)
    {
            // Nothing is queued while the main server's LAN is flagged as disconnected.
            if (CA.Main.CMain.bIsMainServerLanDisconnected == false)
            {
                CA.Main.CDataBuffer.NetworkReconnection = true;
                if (serv != null)
                {
                    EnqueueReconnectList(assocId, serv, Command);
                    this.ThreadInvoker();
                }
            }
    }

        private void ThreadInvoker()
        {
            LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkThreadCtrl - CreateThread] - Network Reconnecting thread created"));

            // Only one worker is started; it stays referenced after suspending, so later Enqueue
            // calls only add to the list.
            if (m_WorkerThread == null)
            {
                m_WorkerThread = new Thread(new ThreadStart(WorkerThreadFunction));
                m_WorkerThread.IsBackground = true;
                m_WorkerThread.Start();
            }
        }
        private void WorkerThreadFunction()
    {
            if (reconTimer == null)
            {
                reconTimer_CallBack = new TimerCallback(ProcessTimerEvent);
                m_DelOnConnectCallBack = new OnConnectCallBack(Result_OnConnectCallBack);
                // Minutes to milliseconds: a ReconnectionInterval of 5 gives 5 * 1000 * 60 =
                // 300000 ms, used both as the first delay and as the period.
                TIMER_INTERVAL = (CA.Main.CDataBuffer.ReconnectionInterval * 1000) * 60;
                reconTimer = new Timer(reconTimer_CallBack, null, TIMER_INTERVAL, TIMER_INTERVAL);
                m_ActiveReq = new Dictionary<int,CA.IBaseNetworkAcqAPI.IBasePBXAcqAPICall>();
                activeList = new List<int>();
            }
            // The timer callbacks run on thread-pool threads, so the retries go on while this
            // thread stays suspended.
            m_WorkerThread.Suspend();

        }

        private void ProcessTimerEvent(object obj)
        {
            lock(m_ReconnectList)
            {
                if(m_ReconnectList.Count > 0)
                {
                    foreach(KeyValuePair<int, ReconnectObj> item in m_ReconnectList)
                    {
                        // A server with a pending attempt is skipped; Result_OnConnectCallBack
                        // removes it from activeList so the next tick can retry.
                        if(!activeList.Contains(item.Key))
                        {
                            activeList.Add(item.Key);
                            LoggerIF.CDebugLog.writeInfo(string.Format("Reconnection Count ={0} for Network Server {1}", item.Value.count.ToString(), item.Key.ToString()));
                        Connect(item.Key, item.Value.serv);
                        // Spaces the logins 500 ms apart while the lock on m_ReconnectList is
                        // still held, so Enqueue and reply handling wait until the loop ends.
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
        }
        }

        private void Result_OnConnectCallBack(CDataStrucPBXControl.CALogin result)
    {

            // Finds the CAServerLogin by the reply's request id; its PBXDataReply gives
            // CSTA_LoginOK only for LoginSuccess.
            CA.IBaseNetworkAcqAPI.ResultType rtn = m_ActiveReq[result.reqId].PBXDataReply(result);
            if (rtn == CA.IBaseNetworkAcqAPI.ResultType.CSTA_LoginOK)
                DequeueReconnectList(((CDataStrucMain.BasePBX)result).ascId, true);
            else
                AddTime(((CDataStrucMain.BasePBX)result).ascId);

            // The server becomes eligible for the next tick whichever way the attempt ended.
            if(activeList.Contains(((CDataStrucMain.BasePBX)result).ascId))
                activeList.Remove(((CDataStrucMain.BasePBX)result).ascId);

            RemoveActiveList(result.reqId);
        }

       
        private void Connect(int assocId, CDataStrucServerInfor.OtherCAServersInfo serv)
    {
            CA.IBaseNetworkAcqAPI.IBasePBXAcqAPICall APIRequest;

            // CallGenericPBXAPI registers the request in m_ActiveReq before sending; the returned
            // id is not kept.
            APIRequest = new CA.IBaseNetworkAcqAPI.CAServerLogin(assocId, serv,m_ActiveReq);
            APIRequest.CallGenericPBXAPI();
            APIRequest = null;
        }

        private void DequeueReconnectList(int assocId, bool bIsSuccess)
        {
            lock(m_ReconnectList)
            {
                if(m_ReconnectList.ContainsKey(assocId))
                {
                    if (bIsSuccess == true)
                    {
                        LoggerIF.CDebugLog.writeInfo(string.Format("Reconnection Success for Network Server {0}", assocId));
                        // Passes on the Command stored at enqueue time, for example FailRetry from
                        // CAcqNetworkFlow.
                        CA.Network.NetworkAcqCtrl.m_singleton.Enqueue(assocId, m_ReconnectList[assocId].serv, m_ReconnectList[assocId].Command);
                    }
                    m_ReconnectList.Remove(assocId);
                }
            }
        }

        private void RemoveActiveList(int reqId)
        {
            if (m_ActiveReq != null)
            {
                lock (m_ActiveReq)
                {
                    if (m_ActiveReq.ContainsKey(reqId))
                    {
                        m_ActiveReq.Remove(reqId);
                    }
                }
            }
        }

        private void AddTime(int assocId)
        {
            lock (m_ReconnectList)
            {
                if (m_ReconnectList.ContainsKey(assocId))
                {
                    m_recObject = m_ReconnectList[assocId];
                    // A ReconnectionRetry of 0 means no limit. With 3, the count starts at 1 and
                    // two failures raise it to 3, so the third failure stops the retries.
                    if(CA.Main.CDataBuffer.ReconnectionRetry == 0 || m_recObject.count < CA.Main.CDataBuffer.ReconnectionRetry)
                    {
                        m_recObject.time = m_recObject.time.Add(TimeSpan.FromMilliseconds(TIMER_INTERVAL));
                        m_recObject.count = m_recObject.count + 1;
                        m_ReconnectList[assocId] = m_recObject;
                    }
                    else
                    {
                        LoggerIF.CDebugLog.writeInfo(string.Format("Stop Reconnection for Network Server {0}", assocId));
                        // DequeueReconnectList locks m_ReconnectList again on the same thread,
                        // which the reentrant Monitor lock allows; false means the server is not
                        // handed on.
                        DequeueReconnectList(assocId, false);
                    }
                }
            }
        }


        private void EnqueueReconnectList(int assocId,CDataStrucServerInfor.OtherCAServersInfo serv, CA.IBaseNetworkAcqAPI.Cmd command)
        {
            if (m_ReconnectList == null)
                m_ReconnectList = new Dictionary<int, ReconnectObj>();

            lock(m_ReconnectList)
            {
                // A server already listed is not added again and keeps its count and Command.
                if(!m_ReconnectList.ContainsKey(assocId))
                {
                    LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkThreadCtrl - EnqueueReconnectList] - Network Reconnecting thread Enqueue for {0}", assocId));
                    m_recObject.serv = serv;
                    // Stores the time of day TIMER_INTERVAL ms from now.
                    m_recObject.time = DateTime.Now.AddMilliseconds(TIMER_INTERVAL).TimeOfDay;
                    m_recObject.count = 1;
                    m_recObject.Command = command;
                    m_ReconnectList[assocId] = m_recObject;
                }
            }
    }

        /// <summary>
        /// True only while the request id belongs to a reconnection login still waiting for its
        /// reply.
        /// </summary>
        public bool Contain(int reqId)
        {
            bool bRes = false;

            if (m_ActiveReq != null)
            {
                lock (m_ActiveReq)
                {
                    if (m_ActiveReq.ContainsKey(reqId))
                    {
                        bRes = true;
                    }
                }
            }
            return (bRes);
        }

        public void TerminateThread()
        {
            LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkThreadCtrl - TerminateThread] - Main Server Lan disconnected."));
            if (m_ReconnectList != null)
            {
                lock (m_ReconnectList)
                {
                    m_ReconnectList.Clear();
                }
            }

            // m_ActiveReq and reconTimer are set to null, so the next worker run creates new ones.
            if (m_ActiveReq != null)
            {
                m_ActiveReq.Clear();
                m_ActiveReq = null;
            }

            if (reconTimer != null)
                reconTimer.Dispose();
            reconTimer = null;
            reconTimer_CallBack = null;

            m_DelOnConnectCallBack = null;
            // Dropping the thread reference lets the next Enqueue start a new worker.
            m_WorkerThread = null;
        }
    }
}
