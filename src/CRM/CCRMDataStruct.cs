using System;

namespace CA.CRM
{
    public class CCRMDataStruct
    {
        /// <summary>
        /// User defined structure used for storing call information.
        /// </summary>
        public struct addin_ca_tag
        {
            public String version;
            public String outgoingNumber;           // Call to external source
            public String outgoingName;             // "  "   "      "      "
            public String findNumber;               // Call to internal source
            public String findName;                 // "   "    "      "
            /// <summary>
            /// The values 1 and 2 are described on outlookScheduleInfo.functionNumber.
            /// </summary>
            public int functionNumber;         // Call from CA to CC wanting find scheduled event or outlook event.
            public DateTime StartTime;              // " " " " " StartTime of depersonalised event.
            public DateTime EndTime;                // " " " " " End time of depersonalised event
            public String callToBeAnswered;

            /// <summary>
            /// method to reset the string variables of the structure
            /// </summary>
            public void reset()
            {
                // StartTime and EndTime are left unchanged by reset.
                version = "";
                outgoingName = "";
                outgoingNumber = "";
                findName = "";
                findNumber = "";
                functionNumber = 0;
                callToBeAnswered = "";
            }
        }

        /// <summary>
        /// User defined structure defining the data stored between call control (CC) and communication assistant (CA)
        /// </summary>
        public struct ca_addin_tag
        {
            public String incomingNumber;           // Callers number
            public String incomingType;              // Internal / External
            public String connectingNumber;         //Connecting number proirity passing
            public String stopReason;               //Stop Reason for Translator Mode Stop Event failure
            public String ResourceString;
            public String ErrorMessage;
            public String functionName;  // Field to determine the the function type of ManualDial

            /// <summary>
            /// method to reset the string variables of the structure
            /// </summary>
            public void reset()
            {
                incomingNumber = "";
                incomingType = "";
                connectingNumber = "";
                stopReason = "";
                ResourceString = "";
                ErrorMessage = "";
                functionName = "";
            }
        }

        public struct outlookScheduleInfo
        {
            /// <summary>
            /// 1 means a scheduled event. 2 means an Outlook appointment.
            /// </summary>
            public int functionNumber;       // 1 - scheduled event. 2 - outlook appointment.
            public DateTime StartTime;              // " " " " " StartTime of depersonalised event.
            public DateTime EndTime;                // " " " " " End time of depersonalised event
        }
    }//class CCRMDataStruct
}
