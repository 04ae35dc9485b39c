using System.Drawing;
using System.Runtime.Serialization;

namespace Lorvolin.CA.OutlookIntegrationDataContracts
{
    /// <summary>
    /// One of the user's presence choices (a function of the function list), or the user's
    /// current presence.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Bitmap))]
    public class PresenceStatus
    {
        [DataMember] public int Id;
        [DataMember] public int Index;
        [DataMember] public string Status;
        [DataMember] public string AbsentMessage;
        [DataMember] public Image PresenceImage;
    }
}
