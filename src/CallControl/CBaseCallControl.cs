using Components.CForm;

namespace CA.CallControl
{
    /// <summary>
    /// Base of the call windows (active call, incoming call, callback). They are the program's
    /// forms, re-texted on a language change through InitLanguage.
    /// </summary>
    public class CBaseCallControl : CABaseForm
    {
        /// <summary>
        /// Where the name shown for a party comes from: the contact list, Outlook or LDAP.
        /// </summary>
        public enum DisplayNameType
        {
            Contact,
            Outlook,
            Ldap
        }
    }
}
