using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lorvolin.CA.OutlookIntegrationDataContracts
{
    /// <summary>
    /// The state of one call as the add-in shows it: CallStatus is the program's status text
    /// ("Idle", "Talking", "Hold", "Conferenced", "OutgoingRinging").
    /// </summary>
    [DataContract]
    public class CallControlInfo
    {
        [DataMember] public string CallId;
        [DataMember] public string PrimaryCallId;
        [DataMember] public string SecondaryCallId;
        [DataMember] public string CallStatus;
        [DataMember] public string CallerNumber;
        [DataMember] public Dictionary<CallControlButtonType, ItemProperty> CallControlButton;
    }

    /// <summary>
    /// The state of one button or menu item.
    /// </summary>
    [DataContract]
    public class ItemProperty
    {
        [DataMember] public string Text;
        [DataMember] public bool Enabled;
        [DataMember] public bool Visible;
    }
}
