/*
 * Holds back the connection-cleared notification for one call until a fixed delay has passed. A
 * Windows Forms timer ticks after the delay and tells the owning UTPhoneDelayHandler to drop this
 * call's entry. If SetConnectionClreadEventReceived was called before the tick, the tick also
 * builds an Idle ConnectionClearedEvent and hands it to the handler. SendConnectionClearedEvent
 * lets the caller dispatch it early instead.
 */
using System;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.DataStructure;

namespace CA.CallControl
{
    class UTPhoneDelayTimer
    {
        Timer _timerForUTCall = null;
        /// <summary>
        /// Delay in milliseconds. Because the tick does not stop the timer, it repeats at this
        /// interval until StopTimer is called.
        /// </summary>
        private readonly Int32 BUSYDNDINVALID_TIMEOUT = 3000;
        bool _connectionClearedEventReceived = false;
        string _callId = null;
        UTPhoneDelayHandler _utPhoneDelayHandler = null;

        /// <summary>
        /// Sets the flag that both the tick and SendConnectionClearedEvent check before
        /// dispatching.
        /// </summary>
        public void SetConnectionClreadEventReceived()
        {
            _connectionClearedEventReceived = true;
        }

        public UTPhoneDelayTimer(string callId, UTPhoneDelayHandler delayHandler)
        {
            InitializeTimer();
            _callId = callId;
            _connectionClearedEventReceived = false;
            _utPhoneDelayHandler = delayHandler;
        }

        void InitializeTimer()
        {
            _timerForUTCall = new Timer();
            _timerForUTCall.Interval = BUSYDNDINVALID_TIMEOUT;
            _timerForUTCall.Tick += new System.EventHandler(TimerForUTCall_Tick);
        }

        void TimerForUTCall_Tick(object sender, EventArgs e)
        {
           // The handler entry is removed on every tick, whether or not a clear event was
           // received.
           _utPhoneDelayHandler.RemovedDelayItem(_callId);
            if (_connectionClearedEventReceived)
            {
                DispatchConnectionClearedEvent();
            }
        }

        void DispatchConnectionClearedEvent()
        {
            CDataStrucCallStatusEvent.ConnectionClearedEvent connectionClearedEvent = new CDataStrucCallStatusEvent.ConnectionClearedEvent();
            connectionClearedEvent.callStatus = ClientEngine.DataStructure.CDataStrucCallStatusEvent.CallStatus.Idle;
            connectionClearedEvent.dropCallID = _callId;
            // The releasing device and the dialling number are both the local extension held in
            // CDataBuffer, not values taken from the call.
            connectionClearedEvent.releasingDevice = CDataBuffer.strExt;
            connectionClearedEvent.dropDiallingNumber = CDataBuffer.strExt;

            _utPhoneDelayHandler.InvokeConnectionClearedEvent(connectionClearedEvent);
        }
        
        public void StartTimer()
        {
            _timerForUTCall.Start();
        }

        public void StopTimer()
        {
            _timerForUTCall.Stop();
        }

        /// <summary>
        /// Returns true only when a clear event was recorded and has now been dispatched. The timer
        /// keeps running either way.
        /// </summary>
        public Boolean SendConnectionClearedEvent()
        {
            if (_connectionClearedEventReceived)
            {
                DispatchConnectionClearedEvent();
                return true;
            }
            return false;
        }
    }
}
