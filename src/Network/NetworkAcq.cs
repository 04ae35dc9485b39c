/*
 * Drives one network login for a single association ID as a chain of PBX request steps, sent one
 * at a time from a queue. The constructor queues either a login step or, for a reconnect or retry,
 * the status steps directly. Each step that is sent waits for its reply. The reply arrives through
 * one of the two callback delegates, which find the pending step by request ID in the shared
 * dictionary, let it read the reply, and then send the next step. A step that reports itself
 * connected ends the flow as a success. A failed send, reply or login ends it as a failure. Either
 * ending nulls the queue and dictionary and raises an event carrying the association ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.IBaseNetworkAcqAPI;
using CA.Main;
using Components.CCustomItems;
using LoggerIF;

namespace CA.Network{
    class NetworkAcq
    { 
        /// <summary>
        /// Association ID this flow belongs to; it is passed to every step and carried by the
        /// success and fail events.
        /// </summary>
        public int AscId;

        //Flow;
        private Queue<IBasePBXAcqAPICall> m_NetworkFlow;

        /// <summary>
        /// Steps still waiting for a reply, keyed by request ID; the same instance is handed to
        /// every step, and the reply callbacks look steps up here. It is set to null when the flow
        /// ends, so Contain then answers false.
        /// </summary>
        private Dictionary<int, IBasePBXAcqAPICall> m_ActiveReq;

        public delegate void OnConnectCallBack(CDataStrucMain.CommonReturn result);
        public OnConnectCallBack m_DelOnConnectCallBack;

        public delegate void OnLoginCallBack(CDataStrucPBXControl.CALogin result);
        public OnLoginCallBack m_DelOnLoginCallBack;

        /// <summary>
        /// Raised with a null sender when the flow ends; the controller subscribes only after the
        /// constructor returns, so an outcome decided during construction does not reach it through
        /// these events.
        /// </summary>
        internal event EventHandler<EventArgs<int>> NetworkSuccess;
        internal event EventHandler<EventArgs<int>> NetworkFail;
        /// <summary>
        /// Raised when a step judges a successful reply to be a conflict; the flow still goes on to
        /// the next step.
        /// </summary>
        internal event EventHandler NetworkConflict;

        public NetworkAcq(int assocId,CDataStrucServerInfor.OtherCAServersInfo serv,Cmd cmd)
        {
            this.AscId = assocId;

            // Both fields are null on every new instance, so this block always runs; the delegates
            // must exist before any reply is routed in.
            if (m_NetworkFlow == null)
            {
                m_NetworkFlow = new Queue<IBasePBXAcqAPICall>();
                m_DelOnLoginCallBack = new OnLoginCallBack(Response_OnLoginCallBack);
                m_DelOnConnectCallBack = new OnConnectCallBack(Response_OnConnectCallBack);
                
                if (m_ActiveReq == null)
                {
                    m_ActiveReq = new Dictionary<int, IBasePBXAcqAPICall>(); 
                }
            }

            LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkAcq] - Network Login for AscId :{0} With Command: {1}", assocId, cmd.ToString()));
            
            // Cmd values other than these three queue nothing, so IsEnded stays false with an
            // empty queue.
            switch (cmd)
            {
                case Cmd.IntialState:
                    {
                        // New CA Network login
                        m_NetworkFlow.Enqueue(new CAServerLogin(AscId, serv, m_ActiveReq));
                        CallNextAcq();
                    }
                    break;

                case Cmd.Reconnect:
                case Cmd.FailRetry:
                    this.InitAcq(cmd);
                    break;
            }
        }

        
        /// <summary>
        /// Handles a generic reply; on success the reply's reqId must still be in m_ActiveReq,
        /// because the dictionary indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        private void Response_OnConnectCallBack(CDataStrucMain.CommonReturn result)
        {
            // A null reply cannot be matched to a step, so the whole flow fails.
            if (result == null)
            {
                AcqFail();
                RemoveActiveList(-1);
                return;
            }

            switch (result.reqResult)
            {
                // Success
                case CDataStrucMain.RequestCommonResult.resultSUCCESS:
                    {
                        // The step interprets the reply; the next queued step is sent only after
                        // this point, which keeps one request in flight at a time.
                        if (m_ActiveReq[result.reqId].PBXDataReply(result) == ResultType.CSTA_Conflict)
                        {
                            if (NetworkConflict != null)
                                NetworkConflict(null, null);
                        }

                        CallNextAcq();
                    }
                    break;

                // None
                case CDataStrucMain.RequestCommonResult.None:
                    {
                        // A None result returns early and leaves the request in m_ActiveReq, so a
                        // later reply with the same ID can still be matched.
                        return;
                    }

                // Server NG / Fail
                case CDataStrucMain.RequestCommonResult.resultFAIL:
                case CDataStrucMain.RequestCommonResult.resultTIMEOUT:
                    {
                        AcqFail();
                    }
                    break;
            }

            // After a failure or a final success, m_ActiveReq is already null and this call does
            // nothing.
            RemoveActiveList(result.reqId);
        }

        /// <summary>
        /// Handles the login reply; a good login queues the status steps with IntialState, so the
        /// full set, including the supervisor-only lists, is requested.
        /// </summary>
        private void Response_OnLoginCallBack(CDataStrucPBXControl.CALogin result)
        {
            ResultType res = m_ActiveReq[result.reqId].PBXDataReply(result);
            switch (res)
            {
                case ResultType.CSTA_LoginOK:
                    {
                        //Probing Status
                        this.InitAcq(Cmd.IntialState);
                    }
                    break;

                // A rejected login is logged with its reason and ends the flow as a failure; any
                // other result only drops the request.
                case ResultType.CSTA_NG:
                    {
                        CErrorLog.writeError(string.Format("[NetworkAcq - Response_OnLoginCallBack] - Network Login Failed for AscId :{0} Reason {1}",(result).ascId,result.enumLoginResult.ToString()));
                        this.AcqFail(); 
                    }
                    break;
            }

            RemoveActiveList(result.reqId);

        }
        
        /// <summary>
        /// Queues the probing steps and sends the first. IntialState and FailRetry add four list
        /// steps, plus three more in supervisor mode; Reconnect skips them, and the last seven are
        /// always added. Example: IntialState outside supervisor mode queues 4 + 7 = 11 steps, in
        /// supervisor mode 14, and Reconnect queues 7.
        /// </summary>
        private void InitAcq(Cmd cmd)
        {
            
            if (cmd == Cmd.IntialState || cmd == Cmd.FailRetry)
            {
                m_NetworkFlow.Enqueue(new NetworkServerID(AscId, m_ActiveReq));
                m_NetworkFlow.Enqueue(new ExtensionGroupMember(AscId, m_ActiveReq));
                m_NetworkFlow.Enqueue(new CommonContactList(AscId, m_ActiveReq));
                m_NetworkFlow.Enqueue(new CommonContactGroupList(AscId, m_ActiveReq));

                if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
                {
                    m_NetworkFlow.Enqueue(new DoorPhoneList(AscId, m_ActiveReq));
                    m_NetworkFlow.Enqueue(new ExternalSensorList(AscId, m_ActiveReq));
                    m_NetworkFlow.Enqueue(new SVMList(AscId, m_ActiveReq));
                }
            }

            m_NetworkFlow.Enqueue(new FeatureList(AscId, m_ActiveReq));
            m_NetworkFlow.Enqueue(new CAServerVMInfo(AscId, m_ActiveReq));
            m_NetworkFlow.Enqueue(new NetworkLicenseInfo(AscId, m_ActiveReq));
            m_NetworkFlow.Enqueue(new AbsentMessage(AscId, m_ActiveReq));
            m_NetworkFlow.Enqueue(new ForwardDND(AscId, m_ActiveReq));
            m_NetworkFlow.Enqueue(new CALoginState(this.AscId,m_ActiveReq));
            m_NetworkFlow.Enqueue(new NetworkLoginSuccess(AscId, cmd, m_ActiveReq));

            CallNextAcq();
        }

        /// <summary>
        /// Sends exactly one step per call; the chain moves on only when a success reply calls back
        /// in here, and nothing happens once the flow has ended or the queue is empty.
        /// </summary>
        private void CallNextAcq()
        {
            if (m_NetworkFlow == null || (m_NetworkFlow.Count <= 0))
                return;

            IBasePBXAcqAPICall acq = m_NetworkFlow.Dequeue();

            // A step flagged as connected is sent, given a null reply and ends the flow as a
            // success at once, dropping any steps still queued behind it.
            if (acq.bIsSuccessConnected)
            {
                acq.CallGenericPBXAPI();
                acq.PBXDataReply(null);
                this.AcqSuccess();
            }
            else 
            {
                int res = acq.CallGenericPBXAPI();

                // A non-negative return means the request went out and the flow now waits for its
                // reply; a negative one fails the flow.
                if (res >= 0)
                    LoggerIF.CDebugLog.writeInfo(string.Format("[NetworkAcq - CallNextAcq] {0}",res.ToString()));
                else
                    this.AcqFail();
            }

            acq = null;
        }

        /// <summary>
        /// Nulling both collections before raising the event makes IsEnded true, Contain false, and
        /// CallNextAcq and RemoveActiveList no-ops.
        /// </summary>
        private void AcqSuccess()
        {
            m_ActiveReq = null;
            m_NetworkFlow = null;

            if (NetworkSuccess != null)
                NetworkSuccess(null, new EventArgs<int>(this.AscId));
        }

        /// <summary>
        /// Same teardown as AcqSuccess, but raises NetworkFail.
        /// </summary>
        private void AcqFail()
        {
            m_ActiveReq = null;
            m_NetworkFlow = null;

            if (NetworkFail != null)
                NetworkFail(null, new EventArgs<int>(this.AscId));
        }

        /// <summary>
        /// An ID of -1 clears every pending request; any other ID is removed if present. Does
        /// nothing after the flow has ended.
        /// </summary>
        private void RemoveActiveList(int reqId)
        {
            if (m_ActiveReq != null)
            {
                lock (m_ActiveReq)
                {
                    if (reqId == -1)
                    {
                        m_ActiveReq.Clear();
                    }
                    else
                    {
                        if (m_ActiveReq.ContainsKey(reqId))
                        {
                            m_ActiveReq.Remove(reqId); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True once the flow has ended, by success or failure.
        /// </summary>
        public bool IsEnded
        {
            get { return m_NetworkFlow == null; }
        }

        public bool Contain(int reqId)
        {
            bool res = false;

            if (m_ActiveReq != null)
            {
                lock (m_ActiveReq)
                {
                    if (m_ActiveReq.ContainsKey(reqId))
                        res = true; 
                }
            }

            return res;
        }

        /// <summary>
        /// Stops the flow from outside. It clears the pending steps and asks the client engine to
        /// log the association out while requests are still waiting for replies. It then drops the
        /// event subscribers and reply delegates, so later outcomes raise no events.
        /// </summary>
        public void TerminateThread()
        {
            if (m_NetworkFlow != null)
            {
                lock (m_NetworkFlow)
                { 
                    m_NetworkFlow.Clear();
                }
            }

            if (m_ActiveReq != null)
            {
                lock (m_ActiveReq)
                {
                    if (m_ActiveReq.Count > 0)
                    {
                        // tell CE to DOWN
                        CClientEngineClientIF.CALogout(AscId, false);

                    }
                }
            }

            NetworkFail = null;
            NetworkSuccess = null;
            m_DelOnLoginCallBack = null;
            m_DelOnConnectCallBack = null;
        }
    }
}
