/*
 * Defines the request objects used to fetch data from, and log in to, a network server identified
 * by assocId. Every subclass of IBasePBXAcqAPICall supplies four hooks: a progress label, a
 * request id, the send itself and reply handling. CallGenericPBXAPI runs the first three in a
 * fixed order and keeps the object in a shared dictionary keyed by request id, so a reply can
 * later be matched back to it and passed to PBXDataReply. The list requests store their replies in
 * CBaseNetworkDataInfo under assocId. NetworkLoginSuccess reads the stored extension group members
 * back, registers them and sends the login-complete notification. CAServerLogin turns the login
 * reply into CSTA_LoginOK or CSTA_NG.
 */
using System;
 using System.Collections.Generic;
using ClientEngine.DataStructure;
using CA.NetworkDataStorage;


namespace CA.IBaseNetworkAcqAPI
{
    /// <summary>
    /// Outcome of handling a reply; the replies in this file return CSTA_OK, CSTA_LoginOK or
    /// CSTA_NG.
    /// </summary>
    public enum ResultType
    {
        CSTA_OK,
        CSTA_NG,
        CSTA_Nothing,
        CSTA_LoginOK,
        CSTA_Conflict,
    }

    /// <summary>
    /// Why a network server's acquisition runs: the first login, a reconnection after the link
    /// was lost, or a new try after a failed acquisition.
    /// </summary>
    public enum Cmd
    {
        /// <summary>
        /// CAcqNetworkFlow.Connect passes IntialState for queued servers, and its failure handler
        /// passes FailRetry when it hands a server to NetworkReconnection.
        /// </summary>
        IntialState,
        Reconnect,
        FailRetry
    }

    /// <summary>
    /// Interface for all CSTA API calls. 
    /// </summary>
    public abstract class IBasePBXAcqAPICall
    {
        /// <summary>
        /// Owned by the caller and shared by every request it creates; entries are added and
        /// removed under a lock on this dictionary object, keyed by the id from GenerateReqId.
        /// </summary>
        protected Dictionary<int, IBasePBXAcqAPICall> activeReq;
        /// <summary>
        /// Set by CallGenericPBXAPI before APIRequest runs, because each APIRequest sends this
        /// value with the request.
        /// </summary>
        protected int reqId;
        public int assocId;
        /// <summary>
        /// Among the classes shown, only NetworkLoginSuccess sets this, and it sets it to true in
        /// its constructor.
        /// </summary>
        public bool bIsSuccessConnected;

        protected abstract void UpdateLabel();

        protected abstract int GenerateReqId();

        protected abstract bool APIRequest();

        /// <summary>
        /// Called with the reply that matched this object's reqId; each subclass casts rtnData to
        /// its own reply type, so a reply of another type throws InvalidCastException.
        /// </summary>
        public abstract ResultType PBXDataReply(object rtnData);

        /// <summary>
        /// Keeps a reference to the caller's dictionary, so registrations made here are visible to
        /// whoever dispatches replies through it.
        /// </summary>
        public IBasePBXAcqAPICall(int assocId,Dictionary<int, IBasePBXAcqAPICall> activeReq)
        {
            this.assocId = assocId;
            this.activeReq = activeReq;
        }

        /// <summary>
        /// Generic call to trigger the basic operation for the CSTA API.
        /// </summary>
        /// <returns></returns>
        public virtual int CallGenericPBXAPI()
        {
            UpdateLabel();

            // The id comes from the client engine for this API function and assocId; it becomes
            // the key in activeReq.
            reqId = GenerateReqId();

            // The request is registered before it is sent, so a reply that arrives at once can
            // already be found by its id.
            lock (activeReq)
                activeReq[reqId] = this;

            // On a failed send the entry is taken out again. For example, if GenerateReqId gives
            // 17 and APIRequest returns false, key 17 is removed and the caller gets -1.
            if (APIRequest())
                return reqId;

            lock (activeReq)
                activeReq.Remove(reqId);

            return (-1);
        }
    }

    public class NetworkLoginSuccess : IBasePBXAcqAPICall
    {
        public Cmd cmd;

        public NetworkLoginSuccess(int assocId, Cmd cmd,Dictionary<int, IBasePBXAcqAPICall> activeReq)
            : base(assocId,activeReq)
        {
            this.bIsSuccessConnected = true;
            this.cmd = cmd;
        }

        /// <summary>
        /// This reports the request id from base, or -1 when the monitor request failed to
        /// send.
        /// </summary>
        public override int CallGenericPBXAPI()
        {
            return base.CallGenericPBXAPI();
        }

        protected override void UpdateLabel()
        {              
            // Only updates the progress form; no request-specific data is shown.
            Login.AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network StartCAMonitor");
        }

        protected override int GenerateReqId()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.StartCAMonitor, assocId);
        }

        protected override bool APIRequest()
        {
            // Starts the monitor for this assocId, tagged with reqId so the reply can be matched.
            return ClientEngine.Controller.CClientEngineClientIF.StartCAMonitor(string.Empty, assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
                // Reads the list that ExtensionGroupMember.PBXDataReply stored for this server; it
                // is null if that reply was never stored or the server's data was cleared, and
                // then registration is skipped.
                List<CDataStructGetListMember.ExtensionGroupMember> listExtensionGroupMemberList = CBaseNetworkDataInfo.m_Singleton.Get(assocId, CstaAPICallType.ExtensionGroupMember) as List<CDataStructGetListMember.ExtensionGroupMember>;
                if (listExtensionGroupMemberList != null)
                    ClientEngine.Controller.CClientEngineClientIF.RegisterDeviceExtension(listExtensionGroupMemberList, assocId);

                listExtensionGroupMemberList = null;

                Login.AcqInfoFrmPBX.GetInstance.updateLabel("Send Notification to Server");
            // The login-complete event is sent whether or not the extension list was found.
            ClientEngine.Controller.CClientEngineClientIF.SentLoginCompleteGenericEvent(assocId);

            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// CAServerLogin call
    /// </summary>
    public class CAServerLogin : IBasePBXAcqAPICall
    {
        public CDataStrucServerInfor.OtherCAServersInfo Network;

        public CAServerLogin(int assocId, CDataStrucServerInfor.OtherCAServersInfo serv,Dictionary<int, IBasePBXAcqAPICall> activeReq)
            : base(assocId,activeReq)
        {
            Network = serv;
        }

        protected override void UpdateLabel()
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] CAServerLogin Called - serverType :Network Server, AssocId:{0}", assocId));
                Login.AcqInfoFrmPBX.GetInstance.updateLabel("Request for Network CAServerLogin");
        }

        protected override int GenerateReqId()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.CAServerLogin, assocId);
        }

        protected override bool APIRequest()
        {
            // Sends the password, address and port from the server info together with the fixed
            // application title and version string, tagged with assocId and reqId.
            return ClientEngine.Controller.CClientEngineClientIF.CAServerLogin(Network.CAServerLoginPassword, CDataStrucMain.AppTitle.CAG_AppNetwork, Network.CAServerIPAddress, Network.CAServerPortNo, "4.000", assocId, reqId);
        }
 
        public override ResultType PBXDataReply(object rtnData)
        {
            // rtnData must be a CALogin, or the cast throws. Any result other than
            // LoginSuccess is treated as a failure.
            if (((CDataStrucPBXControl.CALogin)rtnData).enumLoginResult == CDataStrucMain.CALoginError.LoginSuccess)
                return ResultType.CSTA_LoginOK;
            else
                return ResultType.CSTA_NG;
            
        }
    }

    /// <summary>
    /// ExtensionGroupMember call
    /// </summary>
    public class ExtensionGroupMember : IBasePBXAcqAPICall
    {
        public ExtensionGroupMember(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq)
            : base(assocId,activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            Login.AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network ExtensionGroupMember");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] ExtensionGroupMember Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.ExtensionGroupMember, assocId);
        }

        protected override bool APIRequest()
        {
            // The first argument is passed as -1 unchanged.
            return ClientEngine.Controller.CClientEngineClientIF.GetExtensionGroupMember(-1, assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] ExtensionGroupMember Return - serverType :Network Server, AssocId:{0}", assocId));
            // Add overwrites any list already stored for this assocId and call type, so a repeated
            // acquisition keeps only the latest reply.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, ((CDataStructGetListMember.GetExtensionGroupMember)rtnData).listExtensionGroupMemberList, CstaAPICallType.ExtensionGroupMember);
            return ResultType.CSTA_OK;            
        }
    }

    /// <summary>
    /// DoorPhoneList call
    /// </summary>
    public class DoorPhoneList : IBasePBXAcqAPICall
    {
        public DoorPhoneList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq)
            : base(assocId,activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            Login.AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network DoorPhoneList");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] DoorPhoneList Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetDoorphoneList, assocId);
        }

        protected override bool APIRequest()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GetDoorPhoneList(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] DoorPhoneList Return - serverType :Network Server, AssocId:{0}", assocId));
            // Stored under DoorPhoneList and replaces any earlier door phone list for this server.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, ((CDataStructGetListMember.GetDoorphoneList)rtnData).listDoorphoneList, CstaAPICallType.DoorPhoneList);
            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// ExternalSensorList API call
    /// </summary>
    public class ExternalSensorList : IBasePBXAcqAPICall
    {
        public ExternalSensorList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq)
            : base(assocId,activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            Login.AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network ExternalSensorList");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] ExternalSensorList Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetExternalSensorList, assocId);
        }

        protected override bool APIRequest()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GetExternalSensorList(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] ExternalSensorList Return - serverType :Network Server, AssocId:{0}", assocId));
            // Stored under ExternalSensorList and replaces any earlier sensor list for this
            // server.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, ((CDataStructGetListMember.GetExternalSensorList)rtnData).listExternalSensorList, CstaAPICallType.ExternalSensorList);
            return ResultType.CSTA_OK;
        }
    }

    /// <summary>
    /// SVMList API call
    /// </summary>
    public class SVMList : IBasePBXAcqAPICall
    {
        public SVMList(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq)
            : base(assocId,activeReq)
        {
        }

        protected override void UpdateLabel()
        {
            Login.AcqInfoFrmPBX.GetInstance.updateLabel("Retrieving Network SVMList");
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] SVMList Called - serverType :Network Server, AssocId:{0}", assocId));
        }

        protected override int GenerateReqId()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GenerateReqID(CDataStrucMain.APIFunctonList.GetSVMList, assocId);
        }

        protected override bool APIRequest()
        {
            return ClientEngine.Controller.CClientEngineClientIF.GetSVMList(assocId, reqId);
        }

        public override ResultType PBXDataReply(object rtnData)
        {
            LoggerIF.CDebugLog.writeInfo(String.Format("[MulPBXAcq] SVMList Return - serverType ::Network Server, AssocId:{0}", assocId));
            // Stored under SVMList and replaces any earlier SVM list for this server.
            CBaseNetworkDataInfo.m_Singleton.Add(assocId, ((CDataStructGetListMember.GetSVMList)rtnData).listSVMList, CstaAPICallType.SVMList);
            return ResultType.CSTA_OK;
        }
    }
}
