/*
 * Holds two data carriers: the fields describing one contact's presence change, and the PC status,
 * phone status and presence text derived from them.
 */
using System;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using CA.Common;
using CA.Main;

namespace CA.Outlook
{
    public class PresenceServiceEvtArgs : EventArgs
    {
        public string extensionNumber;
        public int pbxAssocId;
        public CEnum.PresenceStatus presenceType;
        public NetworkStatus presenceStatus;
    }

    public class PresenceData
    {
        public PCStatus pcStatus;
        public PhoneStatus phoneStatus;
        /// <summary>
        /// Starts as an empty string rather than null, so a result with no derived text still
        /// carries a usable string.
        /// </summary>
        public string presenceText = string.Empty;
    }
}
