/*
 * Records which kind of logout took place in static flags and logs the client engine out. CALogout
 * and CALogoutNonDispose make the same engine call and differ only in the flag they raise, which
 * other code reads through the getters.
 */
using System;
using ClientEngine.Controller;
namespace CA.Logout
{
    public class CLogout
    {

        static Boolean boLogout = false;
        static Boolean boLogoutNonDispose = false;
        /// <summary>
        /// Only this flag and the non-dispose flag can be changed afterwards; boLogout stays set
        /// once raised.
        /// </summary>
        static Boolean boLogoutAbnormal = false;

        public static void CALogout()
        { //*** Logout Clientengine 
            boLogout = true;

            CClientEngineClientIF.CALogout(false);
        }

        public static void CALogoutNonDispose()
        { //*** Logout Clientengine NON DISPOSE FORM
            boLogoutNonDispose = true;
            CClientEngineClientIF.CALogout(false);
        }

        public static Boolean getCALogout()
        {
            return boLogout;
        }

        public static Boolean getCALogoutNonDispose()
        {
            return boLogoutNonDispose;
        }

        public static void setCALogoutNonDispose()
        {
            boLogoutNonDispose = false;
        }

        public static Boolean getCALogoutAbnormal()
        {
            return boLogoutAbnormal;
        }
        public static void setCALogoutAbnormal(Boolean boValue)
        {
            boLogoutAbnormal = boValue;
        }
    }
}
