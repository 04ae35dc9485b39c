/*
 * Two event-argument types: one holds a call's id, destination number, button and window type; the
 * other holds a phone type, destination number and association id.
 */
using System;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace CA.Outlook
{
    public class CallServiceEvtArgs : EventArgs
    {
        public string callId;
        public string destinationNumber;
        public string buttonName;
        public string windowType;
    }

    public class MakeCallEvtArgs : EventArgs
    {
        public PhoneType phoneType;
        public string destinationNumber;
        public int asscId;
    }
}
