using System;
using System.Collections.Generic;

namespace CA.CRM
{
    /// <summary>
    /// Format of the call-status file, as stored in the option iMacroWriteType (0 = CSV, 1 = XML).
    /// </summary>
    public enum writeMode
    {
        CSV = 0,
        XML = 1
    }

    /// <summary>
    /// One line of the call-status file: a current call.
    /// </summary>
    public class CCallInformation
    {
        public string CallID = string.Empty;
        /// <summary>
        /// Caller's number; empty for door phone and sensor calls.
        /// </summary>
        public string CLI = string.Empty;
        public string DDI = string.Empty;
        public DateTime StartDateTime;
    }

    /// <summary>
    /// [ICallLogFormat] writes the current calls into the call-status file in one format.
    /// </summary>
    public interface ICallLogFormat
    {
        void WriteCallLog(List<CCallInformation> lstCallInfoTmp, System.IO.FileStream fs);
    }
}
