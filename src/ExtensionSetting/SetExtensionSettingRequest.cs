/*
 * Sends extension setting writes to the PBX one at a time and matches each reply to its request.
 * Each ISetExtensionSettingRequest subclass sends one write through CClientEngineClientIF and
 * keeps the invoke id it returns. SetExtensionSettingRequest queues them: RegisterRequest moves to
 * Start, StartExecuteRequest sends the first request, and each reply passed to ProceedNextRequest
 * is checked against the association and invoke id in flight. An accepted reply sends the next
 * request, until the queue is empty (End) or a send or reply fails (Fail).
 */
using System;
using System.Collections.Generic;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;
using CT = ClientEngine.DataStructure.CDataStrucMain;

namespace CA.ExtensionSetting
{
    public abstract class ISetExtensionSettingRequest
    {
        protected int _asscId;
        protected int _invokeId;
        public abstract Boolean Execute();
        public ISetExtensionSettingRequest(int asscId)
        {
            _asscId = asscId;
        }
        public virtual ResultType PBXReply(int asscId, int invokeId, ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult reqResult)
        {
            LoggerIF.CDebugLog.writeInfo(string.Format("[ISetExtensionSettingRequest - PBXReply] asscId:{0} _asscId:{1} _invokeId:{2} invokeId:{3} reqResult{4}", asscId, _asscId, _invokeId, invokeId, reqResult));

            // Both ids must match; for example, asscId 3 with invokeId 17 against a stored 18
            // returns Mismatch.
            if (asscId == _asscId && invokeId == _invokeId)
            {
                // Only these two results reject the write; any other result on a matching reply
                // counts as OK.
                if ((reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.MessageRejectedReason) ||
                    (reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.NotInService))
                {
                    return ResultType.NG;
                }
                else
                {
                    return ResultType.OK;
                }
            }
            return ResultType.Mismatch;
        }
    }

    public class FwdDndInfo
    {
        public string strExt;
        public ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType intType;
        public Boolean intFwdStatus;
        public string intDialNumber;
        public ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType extType;
        public Boolean extFwdStatus;
        public string extDialNumber;
    }

    public class SetFwdDnd : ISetExtensionSettingRequest
    {
        private FwdDndInfo _info;
        public SetFwdDnd(int asscId, FwdDndInfo info)
            : base(asscId)
        {
            _info = info;
        }

        public override Boolean Execute()
        {
            _invokeId = CClientEngineClientIF.SetFwdDnd(_info.strExt, CT.RequestType.USERDATA_REQ,
                _info.intType, _info.intDialNumber, _info.intFwdStatus,
                _info.extType, _info.extDialNumber, _info.extFwdStatus);
            // An invoke id of zero or below means the request was not sent, which ExecuteRequest
            // turns into Fail.
            if (_invokeId > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SetWakeUpCall : ISetExtensionSettingRequest
    {
        private ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp _info;
        public SetWakeUpCall(int asscId, ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp info)
            : base(asscId)
        {
            _info = info;
        }

        public override Boolean Execute()
        {
            _invokeId = CClientEngineClientIF.SetSystemDataInfoWakeUp(_info.extNumber, _info);
            if (_invokeId > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SetAbsentMessage : ISetExtensionSettingRequest
    {
        private string _extNo;
        private string _absentMessage;
        private int _umPresenceNo;
        public SetAbsentMessage(int asscId, string extNo, string absentMessage, int umPresenceNo)
            : base(asscId)
        {
            _extNo = extNo;
            _absentMessage = absentMessage;
            _umPresenceNo = umPresenceNo;
        }

        public override Boolean Execute()
        {
            CT.CharacterType characterType = CT.CharacterType.ASCII;
            // On an SV9500 the text is sent as double-byte, and an empty message forces presence
            // number 0; other PBX types send ASCII with the given number.
            if (CA.Main.CDataBuffer.PBX_Type == CT.PBXType.SV9500)
            {
                //set double bytes language
                characterType = CT.CharacterType.DBYTE;
                if (string.IsNullOrEmpty(_absentMessage))
                {
                    // Overwrites the stored field, so running Execute again also sends 0.
                    _umPresenceNo = 0;
                }
            }

            _invokeId = CClientEngineClientIF.SetAbsentMessage(
                _extNo,
                characterType,
                CT.RequestType.USERDATA_REQ,
                _absentMessage,
                _umPresenceNo);

            if (_invokeId > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SetRemoteLock :ISetExtensionSettingRequest
    {
        private string _extNo;
        private Boolean _bLock;
        public SetRemoteLock(int asscId, string extNo, Boolean bLock) : base(asscId)
        {
            _extNo = extNo;
            _bLock = bLock;
        }

        public override Boolean Execute()
        {
            _invokeId = CClientEngineClientIF.SetSystemDataInfoRemoteLock(_extNo, _bLock);
            if (_invokeId > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SetExtensionPINClear : ISetExtensionSettingRequest
    {
        private List<string> _targetNo;
        private string _extNo;
        public SetExtensionPINClear(int asscId, string extNo, List<string> targetNo)
            : base(asscId)
        {
            _extNo = extNo;
            _targetNo = targetNo;
        }

        public override Boolean Execute()
        {
            _invokeId = CClientEngineClientIF.SetSystemDataPasswordClearList(_extNo, _targetNo);
            if (_invokeId > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class SetExtensionSettingRequest
    {
        private Queue<ISetExtensionSettingRequest> _requests;
        private ISetExtensionSettingRequest _currentRequest;
        private State _state;
        public SetExtensionSettingRequest()
        {
            _requests = new Queue<ISetExtensionSettingRequest>();
        }

        public void RegisterRequest(ISetExtensionSettingRequest request)
        {
            _requests.Enqueue(request);
            // Each registration sets Start, even while earlier requests are still queued.
            _state = State.Start;
        }
		
        public State StartExecuteRequest()
        {
            return ExecuteRequest();
        }

        private State ExecuteRequest()
        {
            if (_requests.Count > 0)
            {
                _currentRequest = _requests.Dequeue();

                // A null entry sends nothing and leaves the state unchanged.
                if (_currentRequest != null)
                {
                    _state = _currentRequest.Execute() ? State.WaitingResponse : State.Fail;
                }
            }
            else
            {
                // An empty queue ends the run, including when StartExecuteRequest is called with
                // nothing queued.
                _state = State.End;
            }

            return _state;
        }

        private State GetPBXReply(int asscId, int invokeId, ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult reqResult)
        {

            if (_currentRequest != null)
            {
                switch (_currentRequest.PBXReply(asscId, invokeId, reqResult))
                {
                    case ResultType.OK:
                        _state = State.InProgress;
                        break;
                    case ResultType.NG:
                        // Clearing the current request makes later replies return Fail unchanged,
                        // since they are no longer checked.
                        _currentRequest = null;
                        _state =  State.Fail;
                        break;
                    case ResultType.Mismatch:
                        // A stray reply does not undo a final Fail or End; otherwise the request
                        // keeps waiting.
                        if (_state != State.Fail && _state != State.End)
                        {
                            _state = State.WaitingResponse;
                        }
                        break;
                }
            }
            return _state;
        }
		
        public State ProceedNextRequest(int asscId, int invokeId, ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult reqResult)
        {
            // Only an accepted reply moves on to the next request; NG and Mismatch return the
            // state as set.
            if (GetPBXReply(asscId, invokeId, reqResult) == State.InProgress)
            {
                return ExecuteRequest();
            }
            return _state;
        }

        public void ClearRequestList()
        {
            _requests.Clear();
            _currentRequest = null;
            // Idle makes SetExtensionDataResult ignore results until new requests are registered.
            _state = State.Idle;
        }

        #region "Properity"

        public State GetCurrentState
        {
            get
            {
                return _state;
            }
        }
        #endregion
    }
}
