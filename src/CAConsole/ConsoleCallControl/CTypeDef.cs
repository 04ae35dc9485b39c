/*
 * Groups the call-table texts into three nested classes of string constants, so code that compares
 * them uses one spelling of each; they hold no methods or state.
 */
namespace CA.CAConsole.ConsoleCallControl
{
    /// <summary>
    /// The texts the call tables hold for a call's state, type and trunk, as the console compares
    /// them.
    /// </summary>
    public class CTypeDef
    {
        public class CSBCallState
        {
            public const string Idle = "Idle";
            public const string OffHook = "OffHook";
            /// <summary>
            /// Ringing and Incoming_Ringing are separate texts, so an equality check against
            /// Ringing does not match an incoming ringing call.
            /// </summary>
            public const string Ringing = "Ringing";
            public const string Incoming_Ringing = "Incoming_Ringing";
            public const string Talking = "Talking";
            public const string Hold = "Hold";
            public const string Conferenced = "Conferenced";
            public const string Unconferenced = "Unconferenced";
            public const string Busy = "Busy";
            public const string COBusy = "COBusy";
            public const string NotValid = "NotValid";
            public const string DND = "DND";
            public const string Broadcasting = "Broadcasting";
            public const string Disconnected = "Disconnected";
            /// <summary>
            /// Sensor has the same text here and in CallType, so a match alone does not tell which
            /// column it came from.
            /// </summary>
            public const string Sensor = "Sensor";
        }

        public class CallType
        {
            public const string Other = "Other";
            public const string Sensor = "Sensor";
        }

        /// <summary>
        /// Only two trunk texts are defined; any other value in a table matches neither.
        /// </summary>
        public class TrunkType
        {
            public const string Internal = "Internal";
            public const string External = "External";
        }
    }
}
