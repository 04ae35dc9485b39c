using System;
using System.Collections.Generic;

using ClientEngine.DataStructure;
using Components.CCustomItems;

namespace CA.CallControl
{
    /// <summary>
    /// Tracks one delay timer per call id. All access to the dictionary goes through _lock because
    /// the timers call back into this handler.
    /// </summary>
    class UTPhoneDelayHandler  
    {
        private object _lock;

        private Dictionary<string, UTPhoneDelayTimer> _utPhoneDelayTimerDictionary;

        public UTPhoneDelayHandler()
        {
            _utPhoneDelayTimerDictionary = new Dictionary<string, UTPhoneDelayTimer>();
            _lock = new object();
        }

        public void AddDelayItem(string callId)
        {
            if (string.IsNullOrEmpty(callId))
                return;

            lock (_lock)
            {

                // A duplicate id is ignored, so the first timer for a call keeps running and is
                // not restarted.
                if (_utPhoneDelayTimerDictionary.ContainsKey(callId))
                {
                    return;
                }
                else
                {
                    UTPhoneDelayTimer utPhoneDelayTimer = new UTPhoneDelayTimer(callId, this);
                    _utPhoneDelayTimerDictionary.Add(callId, utPhoneDelayTimer);
                    utPhoneDelayTimer.StartTimer();
                }
            }
        }

        /// <summary>
        /// Stops the timer before removing it, so a removed entry cannot fire later. Returns false
        /// when the id is not tracked.
        /// </summary>
        public bool RemovedDelayItem(string callId)
        {
            lock (_lock)
            {
                if (_utPhoneDelayTimerDictionary.ContainsKey(callId))
                {
                    _utPhoneDelayTimerDictionary[callId].StopTimer();
                    return _utPhoneDelayTimerDictionary.Remove(callId);
                }
                
                return false;
            }
        }

        /// <summary>
        /// This function can determine whether the call is delayed or not.
        /// </summary>
        /// <param name="callId"></param>
        /// <returns></returns>
        public bool UTCallNeedToDelay(string callId)
        {
            if (string.IsNullOrEmpty(callId))
                return false;

            lock(_lock)
            {
                UTPhoneDelayTimer utPhoneDelayTimer;

                if (_utPhoneDelayTimerDictionary.TryGetValue(callId, out utPhoneDelayTimer))
                {
                    // Marks on the timer that the cleared event has already arrived. The caller
                    // then holds off processing while the delay runs.
                    utPhoneDelayTimer.SetConnectionClreadEventReceived();
                    return true;
                }
                return false;
            }
        }
            
        /// <summary>
        /// This event is used to fire a connection cleared event. 
        /// Will be used to fire UTPhone timer expire event.
        /// </summary>
        public event EventHandler<EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>> ConnectionClearedEventHandler;

        public void InvokeConnectionClearedEvent(CDataStrucCallStatusEvent.ConnectionClearedEvent e)
        {

            if (this.ConnectionClearedEventHandler != null)
            {
                ConnectionClearedEventHandler(this, new EventArgs<CDataStrucCallStatusEvent.ConnectionClearedEvent>(e));
            }
        }

        /// <summary>
        /// This function would send a UTPhone hang up event manually. 
        /// Normally used when the call end by agent. 
        /// </summary>
        /// <param name="callId"></param>
        /// <returns></returns>
        public bool SendHangUpEvent(string callId)
        {
            if (string.IsNullOrEmpty(callId))
                return false;

            lock (_lock)
            {
                UTPhoneDelayTimer utPhoneDelayTimer;

                // The handler locks _lock again through RemovedDelayItem; this is allowed because
                // Monitor locks are re-entrant on the same thread.
                if (_utPhoneDelayTimerDictionary.TryGetValue(callId, out utPhoneDelayTimer))
                {
                    //Remove the delay item from dictionary.
                    this.RemovedDelayItem(callId);

                    //If the connection cleared event has been received in some cases, it will return false.
                    //This is a control that UTPhone will only hang up once.
                    return utPhoneDelayTimer.SendConnectionClearedEvent();
                }

                return false;
            }
        }

    }
}
