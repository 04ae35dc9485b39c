using System;
using System.Runtime.InteropServices;
using Ldap.LdapCommunicationsHelper;

namespace CA.Ldap
{
    /// <summary>
    /// class holding the logic behind the LDAP layer.
    /// </summary>
    public class CLdapInterface
    {
        /// <summary>
        /// Bare file name, so Windows resolves it through the normal DLL search order, starting
        /// with the application directory. Both entry points bind to this one library, and a
        /// missing file or export only fails with an exception at the first call, not at startup.
        /// </summary>
        private const string LDAP_COMMUNICATIONS_WRAPPER = "LdapCommunicationsWrapper.dll";

        /// <summary>
        /// The operation done when the client to the LDAP server is initialized.
        /// </summary>
        /// <param name="stCommunicationsBlock">
        /// Struct containing all the information relevant to the LDAP communication.
        /// </param>
        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "StartLdapClient")]
        public static extern int StartLdapClient(StCommunicationsBlock stCommunicationsBlock);

        /// <summary>
        /// The operation carried out when the client to the LDAP server is ended.
        /// </summary>
        public static void EndLdapClient()
        {
            One_Look_Search.CLdapClientWrapper.Disconnect();
        }

        /// <summary>
        /// The operation carried out when a make call request has ended.
        /// </summary>
        /// <param name="isMakeCallSuccessful">Boolean denoting the validity of the operation.</param>
        [DllImport(LDAP_COMMUNICATIONS_WRAPPER, EntryPoint = "OnEndMakeCall")]
        public static extern void OnEndMakeCall(bool isMakeCallSuccessful);
    }
}
