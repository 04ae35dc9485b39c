/*
 * Launches an external softphone program and exchanges window messages with it. The constructor
 * stores the caller's window handle and extension details in static fields. It also registers a
 * named window message and reads the executable path from the local machine registry.
 * StartSoftphone, ActivateSoftphone and CloseSoftphone all read that shared static state, so a
 * handler must be constructed before any of them are called. StartSoftphone turns the stored
 * values into a command line, quoting free-text values and mapping the language code to a numeric
 * ID, while activation and closing are sent as the registered message with an event code in
 * wParam.
 */
namespace CA.Softphone
{
    using LoggerIF;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    internal class CSoftphoneHandler
    {
        public const string CA = "PA";
        /// <summary>
        /// Name passed to RegisterWindowMessage; every process that registers the same string gets
        /// the same message ID, which is how both sides agree on it.
        /// </summary>
        public static string CASOFTPHONE_COMM = "WM_PACOMM";
        public static int caWndId = 0;
        public const int SOFTPHONE_STARTUP_EVENT = 1;
        public static int SOFTPHONE_CLOSE_EVENT = 2;
        public static int SOFTPHONE_ACTIVATE_EVENT = 3;
        public static string SOFTPHONE_REG_KEY = @"SOFTWARE\Lorvolin\Softphone";
        public const string OTHER_LANG_ID = "200";

        public static int uCAWM_SOFTPHONECOMM;
        /// <summary>
        /// Destination window for the notifications sent by ActivateSoftphone and CloseSoftphone.
        /// </summary>
        public static IntPtr softphoneWndId;

        /// <summary>
        /// Set by StartSoftphone and reset to null when the launch fails, so ActivateSoftphone
        /// treats a failed launch like an exited process and tries again.
        /// </summary>
        public static Process proc;

        public static string softphonePath;
        public static string extType;
        public static string extNo;
        public static string extLang;
        public static string extIP;

        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage")]
        public static extern int RegisterWindowMessage(string lpString);
        [DllImport("user32.dll", EntryPoint = "SendNotifyMessage")]
        public static extern int SendNotifyMessage(IntPtr hwnd, int MSG, int wParam, int lParam);

        /// <summary>
        /// Communication Assistant constructor - Initialize soft phone variables
        /// </summary>
        /// <param name="caWndId">window id</param>
        /// <param name="extIP">extension ip address</param>
        /// <param name="extType">extension device type</param>
        /// <param name="extNo">extension number</param>
        /// <param name="languangeId">language to use</param>
        public CSoftphoneHandler(int caWndId, string extIP, string extType, string extNo, string languangeId)
        {
            // These fields are static and shared by every instance, so constructing a second
            // handler overwrites the values the static methods use.
            CSoftphoneHandler.caWndId = caWndId;
            CSoftphoneHandler.extType = extType;
            CSoftphoneHandler.extNo = extNo;
            CSoftphoneHandler.extLang = languangeId;
            CSoftphoneHandler.extIP = extIP;

            // register message
            uCAWM_SOFTPHONECOMM = CSoftphoneHandler.RegisterWindowMessage(CASOFTPHONE_COMM);

            // Get Softphone path from Registry
            RegistryKey RegKey = Registry.LocalMachine;
            // If the key is absent, OpenSubKey returns null and the ToString call inside the try
            // throws; that exception is logged and rethrown, so construction fails.
            RegKey = RegKey.OpenSubKey(SOFTPHONE_REG_KEY);
            try
            {                
                // RegistryKey.ToString yields the full key name beginning with HKEY_LOCAL_MACHINE,
                // which is the form Registry.GetValue expects; a missing InstallPath value leaves
                // softphonePath null.
                softphonePath = (string)Registry.GetValue(RegKey.ToString(),"InstallPath",null);
            } catch (Exception ex)
            {
                CErrorLog.writeError(string.Format("[SoftphoneHandler]- {0}",ex.Message));
                throw;
            }

            // File.Exists returns false for null, so a missing path is only logged and the
            // constructor still completes; the problem surfaces later when Process.Start throws.
            if (!File.Exists(softphonePath))
            {
                CErrorLog.writeError("[SoftphoneHandler] Cannot find IPSoftphone path");
            }
        }

        /// <summary>
        /// Start IP Soft Phone process
        /// </summary>
        public static void StartSoftphone()
        {
            proc = new Process();
            StringBuilder sbArg = new StringBuilder();
            // Example: with window 1234, type IP Phone, extension 200 and language EN_US, the
            // arguments begin -m PA -h 1234 -t "IP Phone" -e 200 -l 91, followed by -i and the IP
            // value.
            sbArg.Append("-m ");
            sbArg.Append(CSoftphoneHandler.CA);
            sbArg.Append(" -h ");
            sbArg.Append(caWndId.ToString());
            sbArg.Append(" -t ");
            sbArg.Append(QuoteArgument(extType));
            sbArg.Append(" -e ");
            sbArg.Append(QuoteArgument(extNo));
            sbArg.Append(" -l ");
            sbArg.Append(GetMappedLanguage(extLang));
            sbArg.Append(" -i ");
            sbArg.Append(QuoteArgument(extIP));

            proc.StartInfo.FileName = softphonePath;
            proc.StartInfo.Arguments = sbArg.ToString();

            try
            {
                proc.Start();
            } catch (Exception ex)
            {
                // Clearing proc lets ActivateSoftphone retry the launch; the exception is not
                // rethrown, so callers get no signal beyond the log entry.
                proc = null;
                CErrorLog.writeError("[SoftphoneHandler] Cannot start IPSoftphone - " + ex.Message);     
            }
            
        }

        /// <summary>
        /// Keeps a value as a single command line argument
        /// </summary>
        /// <param name="value">argument value</param>
        /// <returns>value, quoted when it holds blanks or quotes</returns>
        private static string QuoteArgument(string value)
        {
            // Null, empty and values without blanks, tabs or quotes pass through unchanged.
            if (string.IsNullOrEmpty(value) || value.IndexOfAny(new char[] { ' ', '\t', '"' }) < 0)
            {
                return value;
            }
            // Embedded quotes are dropped rather than escaped. Trailing backslashes are doubled so
            // the closing quote is not read as escaped: C:\my dir\ has one trailing backslash and
            // becomes "C:\my dir\\".
            string cleaned = value.Replace("\"", string.Empty);
            int trailing = cleaned.Length - cleaned.TrimEnd('\\').Length;
            return "\"" + cleaned + new string('\\', trailing) + "\"";
        }

        /// <summary>
        /// Returns PA language ID based on CA language. Default returned is other 
        /// </summary>
        /// <param name="caLangId">Communication Assistant language ID in string</param>
        public static string GetMappedLanguage(string caLangId)
        {
            string softphoneLangId = null;

            // Matching is case-sensitive, so en_us, like null or any unlisted code, falls through
            // to the default.
            switch (caLangId)
            {
                case "EN_US":
                case "EN_UK":
                    softphoneLangId = "91"; // English
                    break;
                case "ES":
                    softphoneLangId = "94"; // Spanish
                    break;
                case "FR":
                    softphoneLangId = "92"; // French
                    break;
                case "PT":
                    softphoneLangId = "97"; // Portuguese
                    break;
                case "DE":
                    softphoneLangId = "96"; // German
                    break;
                case "IT":
                    softphoneLangId = "95"; // Italian
                    break;
                case "UK":
                    softphoneLangId = "99"; // Ukrainian
                    break;
                case "RU":
                    softphoneLangId = "98"; // Russian
                    break;
                case "ZH-CHS":
                    softphoneLangId = "100"; // Chinese
                    break;
                default:                    // In-File OR Others
                    softphoneLangId = OTHER_LANG_ID; // Other
                    break;
            }
            return softphoneLangId;
        }

        /// <summary>
        /// Brings IP Softphone to front
        /// </summary>
        public static void ActivateSoftphone()
        {
            // not running
            if (proc == null || proc.HasExited)
            {
                // re-launch
                StartSoftphone();
            }

            // notify softphone to come to front
            SendNotifyMessage(softphoneWndId,uCAWM_SOFTPHONECOMM,SOFTPHONE_ACTIVATE_EVENT,1);            
        }

        /// <summary>
        /// Close IP-Phone when Exit Application
        /// </summary>
        public static void CloseSoftphone()
        {
            // Only notifies the softphone window and leaves proc as it is; SendNotifyMessage does
            // not wait for the softphone to handle the message.
            SendNotifyMessage(softphoneWndId, uCAWM_SOFTPHONECOMM, SOFTPHONE_CLOSE_EVENT, 1);
        }
    }
}
