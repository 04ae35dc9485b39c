/*
 * Bridges the OIAPI service and the rest of the client in both directions. The constructor
 * subscribes to thirteen OIAPI events; each handler repackages its arguments and raises the
 * matching public event, logging only when that event has subscribers. Most handlers build
 * CallServiceEvtArgs tagged with a toolbar button name and a window type, Incoming for answer and
 * redirect and Outgoing for the rest. Every event is raised synchronously except RedirectCall,
 * which is started asynchronously. In the other direction, InvokeCallStatusChangedEvent pushes
 * call status changes back to the service.
 */
using System;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using Lorvolin.CA.OutlookIntegrationServiceHost;
using LoggerIF;
using CA.Main;

namespace CA.Outlook
{
    /// <summary>
    /// CallController class that represents the call-based
    /// services (invoked/received events) in OIAPI and
    /// the OperationCall in UCC (Presently not applicable to events).
    /// </summary>
    public class CallController : ICallController
    {
        /// <summary>
        /// Set only by the constructor; stays null when the constructor receives null.
        /// </summary>
        OIAPI OIAPI;
        /// <summary>
        /// Carries the association id, phone type and destination number of a call requested
        /// through the service.
        /// </summary>
        public event EventHandler<MakeCallEvtArgs> MakeCall;
        public event EventHandler<CallServiceEvtArgs> AnswerCall;
        public event EventHandler<CallServiceEvtArgs> HangUp;
        public event EventHandler<CallServiceEvtArgs> RedirectCall;
        public event EventHandler<CallServiceEvtArgs> TransferCall;
        public event EventHandler<CallServiceEvtArgs> HoldCall;
        public event EventHandler<CallServiceEvtArgs> ParkCall;

        public event EventHandler<CallServiceEvtArgs> RecordToVM;
        public event EventHandler<CallServiceEvtArgs> TransferToVM;
        public event EventHandler<CallServiceEvtArgs> WriteToMemo;

        public event EventHandler<CallServiceEvtArgs> RetrieveCall;
        /// <summary>
        /// These two events are raised with a null sender and null arguments, so subscribers must
        /// not use either.
        /// </summary>
        public event EventHandler ParkRetrieve;
        public event EventHandler ShowCallHistory;

        /// <summary>
        /// The InvokeCallStatusChangedEvent is a method that explicitly
        /// invokes a COM event to execute a function in the Outlook 
        /// call session
        /// </summary>
        /// <param name="callControlInfo"></param>
        public void InvokeCallStatusChangedEvent(CallControlInfo callControlInfo)
        {
            // Status updates are dropped silently while the client is not connected, and when
            // there is no call info to send.
            if (OIAPI.ConnectionState == ConnectionState.NOT_CONNECTED)
            {
                return;
            }
            if (callControlInfo == null)
            {
                return;
            }
            // A failed notification is logged and not rethrown; the debug log entry is written
            // only when the notification succeeds.
            try
            {
                OIAPI.NotifyCallStatusChangedEvent(callControlInfo);
                CDebugLog.writeInfo(string.Format("[OIAPI] NotifyCallStatusChangedEvent - CallId::{0}, Status::{1}, CallerNumber::{2}, PrimaryCallId::{3}, SecondaryCallId::{4}",
                    callControlInfo.CallId, callControlInfo.CallStatus, callControlInfo.CallerNumber, callControlInfo.PrimaryCallId, callControlInfo.SecondaryCallId));
            }
            catch (System.Exception ex)
            {
                CErrorLog.writeError(string.Format("[OIAPI] NotifyCallStatusChangedEvent - {0}", ex.Message));
            }
        }

        /// <summary>
        /// Initializes the controller class
        /// by mapping the OIAPI and the OIAPI_o events
        /// to their corresponding methods
        /// </summary>
        /// <param name="OIAPI"></param>
        public CallController(OIAPI OIAPI)
        {
            // With a null service nothing is subscribed, so none of the public events is ever
            // raised.
            if (OIAPI == null)
            {
                return;
            }
            this.OIAPI = OIAPI;
            this.OIAPI.OnMakeCall += new MakeCallEventHandler(OIAPI_OnMakeCall);
            this.OIAPI.OnAnswerCall += new AnswerCallEventHandler(OIAPI_OnAnswerCall);
            this.OIAPI.OnHangUpCall += new HangUpCallEventHandler(OIAPI_OnHangUpCall);
            this.OIAPI.OnParkRetrieve += new ParkRetrieveEventHandler(OIAPI_OnParkRetrieve);
            this.OIAPI.OnRedirectCall += new RedirectCallEventHandler(OIAPI_OnRedirectCall);
            this.OIAPI.OnTransferCall += new TransferCallEventHandler(OIAPI_OnTransferCall);
            this.OIAPI.OnHoldCall += new HoldCallEventHandler(OIAPI_OnHoldCall);
            this.OIAPI.OnParkCall += new ParkCallEventHandler(OIAPI_OnParkCall);
            this.OIAPI.OnRecordToVM += new RecordToVMEventHandler(OIAPI_OnRecordToVM);
            this.OIAPI.OnTransferToVM += new TransferToVMEventHandler(OIAPI_OnTransferToVM);
            this.OIAPI.OnWriteToMemo += new WriteMemoEventHandler(OIAPI_OnWriteToMemo);
            this.OIAPI.OnRetrieveCall += new RetrieveCallEventHandler(OIAPI_OnRetrieveCall);
            this.OIAPI.OnShowCallHistoryWindow += new ShowCallHistoryWindowEventHandler(OIAPI_OnShowCallHistoryWindow);
        }

        #region CADP Client-side Events

        /// <summary>
        /// Event raised by the OIAPI when OL requests CA client to make a call.
        /// This method handles the event accordingly by invoking the
        /// OnMakeCall event
        /// </summary>
        /// <param name="asscId"></param>
        /// <param name="phoneType"></param>
        /// <param name="destinationNumber"></param>
        /// <param name="name"></param>
        private void OIAPI_OnMakeCall(int asscId, PhoneType phoneType, string destinationNumber, string name)
        {
            MakeCallEvtArgs makeCallEvtArgs = new MakeCallEvtArgs();
            makeCallEvtArgs.asscId = asscId;
            makeCallEvtArgs.phoneType = phoneType;
            makeCallEvtArgs.destinationNumber = destinationNumber;
            // Only a call with a name updates the shared buffer; with a null or empty name the
            // number and name from an earlier call stay in place.
            if (!string.IsNullOrEmpty(name))
            {
                CDataBuffer.outlookInfo.strNumber = destinationNumber;
                CDataBuffer.outlookInfo.strName = name;
            }
            // With no subscribers the request is neither raised nor logged.
            if (MakeCall != null)
            {
                MakeCall(this, makeCallEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnMakeCall - asscId::{0}, phoneType::{1}, destinationNumber::{2}, name::{3}",
                    asscId.ToString(), phoneType.ToString(), destinationNumber, name));
            }
        }

        private void OIAPI_OnAnswerCall(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsAnswerCall";
            // Answer and redirect are the only handlers tagged Incoming.
            callServiceEvtArgs.windowType = "Incoming";
            callServiceEvtArgs.callId = callId;
            if (AnswerCall != null)
            {
                AnswerCall(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnAnswerCall - callId::{0}", callId));
            }
        }

        private void OIAPI_OnHangUpCall(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsHangUp";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (HangUp != null)
            {
                HangUp(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnHangUpCall- callId::{0}", callId));
            }
        }

        private void OIAPI_OnRedirectCall(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsRedirectCall";
            callServiceEvtArgs.windowType = "Incoming";
            callServiceEvtArgs.callId = callId;

            if (RedirectCall != null)
            {
                // Queued on a thread-pool thread, so the subscriber runs after this method returns
                // and its exceptions do not reach this code; the log line can be written before
                // the handler runs.
                RedirectCall.BeginInvoke(this, callServiceEvtArgs, null, null);                
                CDebugLog.writeInfo(string.Format("[OIAPI] OnRedirectCall - callId::{0}", callId));
            }
        }

        private void OIAPI_OnTransferCall(string callId, string destinationNumber)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsTransferCall";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            // Transfer is the only call service that also carries a destination number.
            callServiceEvtArgs.destinationNumber = destinationNumber;
            if (TransferCall != null)
            {
                TransferCall(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnTransferCall - callId::{0}, destinationNumber::{1}", callId, destinationNumber));
            }
        }

        private void OIAPI_OnHoldCall(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsHoldCall";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (HoldCall != null)
            {
                HoldCall(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnHoldCall - callId::{0}", callId));
            }
        }

        private void OIAPI_OnParkCall(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            // Park uses the "tsParkCallAuto" button name rather than one matching the event's own
            // name.
            callServiceEvtArgs.buttonName = "tsParkCallAuto";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (ParkCall != null)
            {
                ParkCall(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnParkCall- callId::{0}", callId));
            }
        }

        private void OIAPI_OnRecordToVM(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsRecordVM";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (RecordToVM != null)
            {
                RecordToVM(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnRecordToVM - callId::{0}", callId));
            }
        }

        private void OIAPI_OnTransferToVM(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsTransferVM";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (TransferToVM != null)
            {
                TransferToVM(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnTransferToVM - callId::{0}", callId));
            }
        }

        private void OIAPI_OnWriteToMemo(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsWriteMemo";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (WriteToMemo != null)
            {
                WriteToMemo(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnWriteToMemo - callId::{0}", callId));
            }
        }

        private void OIAPI_OnRetrieveCall(string callId)
        {
            CallServiceEvtArgs callServiceEvtArgs = new CallServiceEvtArgs();
            callServiceEvtArgs.buttonName = "tsRetrieveCall";
            callServiceEvtArgs.windowType = "Outgoing";
            callServiceEvtArgs.callId = callId;
            if (RetrieveCall != null)
            {
                RetrieveCall(this, callServiceEvtArgs);
                CDebugLog.writeInfo(string.Format("[OIAPI] OnRetrieveCall - callId::{0}", callId));
            }
        }

        private void OIAPI_OnParkRetrieve()
        {
            if (ParkRetrieve != null)
            {
                // No call id is passed; subscribers get neither a sender nor arguments.
                ParkRetrieve(null, null);
                CDebugLog.writeInfo("[OIAPI] OnParkRetrieve");
            }
        }

        private void OIAPI_OnShowCallHistoryWindow()
        {
            if (ShowCallHistory != null)
            {
                // Like ParkRetrieve, raised with null sender and arguments and logged only when
                // subscribed.
                ShowCallHistory(null, null);
                CDebugLog.writeInfo("[OIAPI] OnShowCallHistoryWindow");
            }
        }
        #endregion
    }
}
