using System;
using System.Runtime.Serialization;

namespace Lorvolin.CA.OutlookIntegrationDataContracts
{
    /// <summary>
    /// The unified messaging setting; Timer is in seconds.
    /// </summary>
    [DataContract]
    public class UmaSetting
    {
        [DataMember] public bool IsUma;
        [DataMember] public string IPAddress;
        [DataMember] public string Mailbox;
        [DataMember] public string Password;
        [DataMember] public int Timer;
    }

    /// <summary>
    /// The logged-in user, the answer to the add-in's login.
    /// </summary>
    [DataContract]
    public class UserData
    {
        [DataMember] public string ExtensionNumber;
        /// <summary>
        /// The program's licence mode, in the program's own enum; it travels by its name.
        /// </summary>
        public Enum License;
        [DataMember] public LoginMode LoginMode;

        /// <summary>
        /// Only the add-in reads the name; the setter is there for the serializer.
        /// </summary>
        [DataMember(Name = "License")]
        private string LicenseName
        {
            get { return License == null ? null : License.ToString(); }
            set { }
        }
    }
}
