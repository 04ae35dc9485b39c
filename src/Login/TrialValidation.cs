/*
 * Tracks a trial period in hidden INI files. Three dates (first run, last run and expiry) are kept
 * in shared static fields. Each is stored as seconds since the Unix epoch, XORed with its own key,
 * in a primary file and a backup file under the WINDOWS folder of the system drive. A separate
 * first-login file lives in the program's data path. generateINIData derives the dates from a
 * registry install date. getExpired reloads the dates and checks them against the clock, then
 * either advances last run or collapses all three dates to today, which marks the trial as ended
 * from then on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Threading;
using CA.Main;
using ClientEngine.Controller;

using Gajatko.IniFiles;
using ClientEngine.UserInfoManager;
using Microsoft.Win32;
using Ldap.LdapCommunicationsHelper;
using CA.DataBase;
using LoggerIF;

namespace CA.Login
{
    public class TrialValidation
    {
        /// <summary>
        /// Each date has its own key. XOR is its own inverse, so encodeDate and decodeDate with the
        /// same key round-trip a value: v ^ k ^ k == v.
        /// </summary>
        private const uint ENCRYPT_KEY1 = 1346457153u;
        private const uint ENCRYPT_KEY2 = 1230000212u;
        private const uint ENCRYPT_KEY3 = 842018870u;
        /// <summary>
        /// Number of days added to the install date to get the expiry; it is passed as the days
        /// argument of a TimeSpan.
        /// </summary>
        private const int KEY_EXPIRE_DURATION = 60;
        private const int INFO_BUFFER_SIZE = 100;
        /// <summary>
        /// The primary and backup names both resolve under the WINDOWS folder; the first-login name
        /// resolves under CDB_SETTING.m_defaultPath.
        /// </summary>
        private const string INI_FILE_NAME = "$MWinsetup$";
        private const string INI_FIRST_LOGIN_NAME = "$FLGIN$";
        private const string INI_FILE_BACKUP_NAME = "$MWinSet$";
        private const string FIRSTRUN = "FIRST_LOGIN";
        /// <summary>
        /// Key names inside the single INI section named by INI_FILE_SECTION.
        /// </summary>
        private const string LASTRUNDATE = "L2RG8UCV";
        private const string FIRSTRUNDATE = "F3SH9VDW";
        private const string EXPIRATIONDATE = "E4TI0WEX";
        private const string FILE_CHECK = "HJFJSDKH";
        private const string INI_FILE_SECTION = "System";

        /// <summary>
        /// Shared by every write. When a target file does not exist yet, IniWriter saves this
        /// object as it stands, so keys loaded from an earlier file are written into the new one
        /// too.
        /// </summary>
        private static Gajatko.IniFiles.IniFile inifile = new Gajatko.IniFiles.IniFile();
        /// <summary>
        /// After a successful load or generate, these hold the dates as yyyy-MM-dd text.
        /// </summary>
        public static string strFirstRun;
        public static string strLastRun;
        public static string strExpired;
        public static string strInstallDate;
        static DateTime tFirstRun = DateTime.Today;
        static DateTime tLastRun = DateTime.Today;
        /// <summary>
        /// Starts at the epoch until a load or generate replaces it.
        /// </summary>
        static DateTime tExpired = DateTime.Parse("1970/1/1");

        /// <summary>
        /// Constructing an instance runs the full expiry check, which may rewrite the primary file.
        /// </summary>
        public TrialValidation()
        {
            getExpired();
        }

        /// <summary>
        /// The Windows system folder, whose drive holds the WINDOWS folder of the trial files.
        /// Environment.SystemDirectory is empty under Mono; there the system folder is taken on
        /// the root of the file system, so the files are \WINDOWS\... as on the system drive.
        /// </summary>
        private static string SystemDirectory
        {
            get
            {
                // On Windows this is usually a full path such as C:\Windows\system32, and callers
                // keep only the part before its first backslash.
                string strSystemDirectory = System.Environment.SystemDirectory;
                if (string.IsNullOrEmpty(strSystemDirectory))
                {
                    strSystemDirectory = "\\WINDOWS\\system32";
                }
                return strSystemDirectory;
            }
        }

        #region Convertion Methods

        /* Description: To decode the unix time */
        private static void decodeDate(ref uint In_Time, uint ENCRYPT_KEY, ref uint Out_Time)
        {
            // Decoding and encoding are the same XOR operation.
            Out_Time = In_Time ^ ENCRYPT_KEY;
        }

        /* Description: To encode the unix time */
        private static void encodeDate(ref uint In_Time, uint ENCRYPT_KEY, ref uint Out_Time)
        {
            Out_Time = In_Time ^ (ENCRYPT_KEY);

        }

        #endregion

        #region INI Methods
        /// <summary>
        /// Encodes the three static dates and writes them to the primary file, one INI write per
        /// key. Each write reopens and resaves the file.
        /// </summary>
        public static void LoadIniFile()
        {
            uint ut_time = 0;
            string st_time = null;
            string st2_time = null;
            string st3_time = null;
            string path = "";
            string UserName = System.Environment.UserName;

            string strWinPath = SystemDirectory;
            // Keeps the text before the first backslash. For example, C:\Windows\system32 gives
            // C:, and the Mono fallback gives an empty string, so the path starts at the root.
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            path = strRootPath + "\\WINDOWS\\" + INI_FILE_NAME;

            TimeSpan ts1 = tFirstRun - new DateTime(1970, 1, 1);
            // Convert.ToUInt32 rounds the fractional seconds to the nearest whole second.
            ut_time = Convert.ToUInt32(Math.Abs(ts1.TotalSeconds));

            // Passing the same variable as input and output works because the XOR reads the input
            // before the output is assigned.
            encodeDate(ref ut_time, ENCRYPT_KEY1, ref ut_time);

            st_time = ut_time.ToString();
            IniWriter(path, FIRSTRUNDATE, st_time);

            TimeSpan ts2 = tLastRun - new DateTime(1970, 1, 1);
            ut_time = Convert.ToUInt32(Math.Abs(ts2.TotalSeconds));
            encodeDate(ref ut_time, ENCRYPT_KEY2, ref ut_time);
            st2_time = ut_time.ToString();
            IniWriter(path, LASTRUNDATE, st2_time);

            ut_time = 0;
            TimeSpan ts3 = tExpired - new DateTime(1970, 1, 1);
            ut_time = Convert.ToUInt32(Math.Abs(ts3.TotalSeconds));
            encodeDate(ref ut_time, ENCRYPT_KEY3, ref ut_time);

            st3_time = ut_time.ToString();
            IniWriter(path, EXPIRATIONDATE, st3_time);

        }

        /// <summary>
        /// Reads and decodes the three dates from the primary file into the static fields. Returns
        /// false if the file is missing, if the first-run and last-run values and the expiry are
        /// all empty, or if any value is not a valid unsigned number.
        /// </summary>
        public static bool LoadIniData()
        {
            string path = "";
            string default_time = "";
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));

            path = strRootPath + "\\WINDOWS\\" + INI_FILE_NAME;

            if (File.Exists(path))
            {
                default_time = "Not Found";
                String s = IniReader(path, FIRSTRUNDATE);
                default_time = "Not Found";
                String s2 = IniReader(path, LASTRUNDATE);
                default_time = "Not Found";
                String s3 = IniReader(path, EXPIRATIONDATE);

                strFirstRun = s.ToString();
                strLastRun = s2.ToString();
                strExpired = s3.ToString();
                // When first and last run are empty but expiry is not, the code carries on; the
                // empty strings then fail conversion below and the method returns false.
                if (strFirstRun == "" && strLastRun == "" )
                {
                    if (strExpired == default_time || strExpired == "")
                    {
                        return false;
                    }
                }
                try
                {
                    uint ut_time = 0;
                    uint st_time1 = System.Convert.ToUInt32(strFirstRun);
                    uint st_time2 = System.Convert.ToUInt32(strLastRun);
                    uint st_time3 = System.Convert.ToUInt32(strExpired);

                    DateTime date = new DateTime(1970, 1, 1);

                    // ut_time is reused, and each decode overwrites it before its date is built.
                    decodeDate(ref st_time1, ENCRYPT_KEY1, ref ut_time);
                    tFirstRun = date.AddSeconds(ut_time);

                    decodeDate(ref st_time2, ENCRYPT_KEY2, ref ut_time);
                    tLastRun = date.AddSeconds(ut_time);

                    decodeDate(ref st_time3, ENCRYPT_KEY3, ref ut_time);
                    tExpired = date.AddSeconds(ut_time);
                }
                catch (Exception)
                {
                    return false;
                }
                // Only reached after all three values decoded, so the string fields never mix old
                // and new dates.
                strFirstRun = tFirstRun.ToString("yyyy-MM-dd");
                strLastRun = tLastRun.ToString("yyyy-MM-dd");
                strExpired = tExpired.ToString("yyyy-MM-dd");

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Works as a one-shot flag: it returns true only while the first-login file holds Enabled,
        /// and it flips that value to Disabled as it does so.
        /// </summary>
        private static bool checkLoginStatus()
        {
            string path = "";
            path = CDB_SETTING.m_defaultPath + "\\" + INI_FIRST_LOGIN_NAME;
            if (File.Exists(path))
            {
                string default_time = "Enabled";
                String s;
                String st_time1 = IniReader(path, FIRSTRUN);
                s = st_time1.ToString();
                if (s == default_time)
                {
                    {
                        string str = "Disabled";
                        IniWriter(path, FIRSTRUN, str);
                        return true;
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
        #endregion

        #region File Validation
        /// <summary>
        /// Checks the backup file. Any check value other than NOT FOUND counts as present,
        /// including the empty string IniReader returns when the key cannot be read.
        /// </summary>
        public static bool checkFileExistence()
        {
            string path = "";
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            path = strRootPath + "\\WINDOWS\\" + INI_FILE_BACKUP_NAME;
            if (File.Exists(path))
            {
                String s1;
                String st_time1 = IniReader(path, FILE_CHECK);
                s1 = st_time1.ToString();
                if (s1 == "NOT FOUND")
                {
                    return false;
                }
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false only when the primary file cannot be loaded and the backup check also
        /// fails; in that case it marks the trial expired, which rewrites the primary file.
        /// </summary>
        public static bool checkTrialMode()
        {
            if (LoadIniData() == false)
            {
                if (checkFileExistence() == false)
                {
                    setExpired();
                    return false;
                }
            }
            return true;
        }
        /* Description: To Check whether the window validation file existences */
        public static bool fileExistenceValidation()
        {
            bool FirstFile, SecondFile, ThirdFile;
            FirstFile = firstFileExist();
            SecondFile = secondFileExist();
            ThirdFile = thirdFileExist();


            if (FirstFile != false )
            {
                return true;
            }
            else
            {
                if (SecondFile != false)
                {
                    generateINIData();
                    setExpired();
                    return false;
                }
                else
                {
                    if (ThirdFile != false)
                    {
                        generateINIData();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

        }

        public static void createTrialValidation()
        {
            bool FirstFile, SecondFile, ThirdFile;
            FirstFile = firstFileExist();
            SecondFile = secondFileExist();
            ThirdFile = thirdFileExist();

           
    
            // Acts only when neither WINDOWS-folder file exists. Without the first-login file, the
            // regenerated data is expired at once.
            if (FirstFile == false && SecondFile == false)
            {
                if (ThirdFile == true)
                {
                    generateINIData();
                }
                else
                {
                    generateINIData();
                    setExpired();
                }
            }
        }

        public static bool firstFileExist()
        {
            string path = "";
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            path = strRootPath + "\\WINDOWS\\" + INI_FILE_NAME;
            if (File.Exists(path))
            {
                return true;
            }
            else
                return false;
        }

        public static bool secondFileExist()
        {
            string path = "";
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            path = strRootPath + "\\WINDOWS\\" + INI_FILE_BACKUP_NAME;
            if (File.Exists(path))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The only probe that looks in the program's data path rather than the WINDOWS folder.
        /// </summary>
        static bool thirdFileExist()
        {
            string path = "";
            path = CDB_SETTING.m_defaultPath + "\\" + INI_FIRST_LOGIN_NAME;
            if (File.Exists(path))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Mirrors the primary file's dates into the backup file, and only after they reload
        /// successfully, so the backup never receives unloaded defaults.
        /// </summary>
        public static void copyData()
        {
            string path = "";
            string st_time = null;
            string st2_time = null;
            string st3_time = null;

            uint ut_time = 0;
            if (LoadIniData() == true)
            {
                string UserName = System.Environment.UserName;
                string strWinPath = SystemDirectory;
                string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
                path = strRootPath + "\\WINDOWS\\" + INI_FILE_BACKUP_NAME;

                TimeSpan ts1 = tFirstRun - new DateTime(1970, 1, 1);
                ut_time = Convert.ToUInt32(Math.Abs(ts1.TotalSeconds));
                encodeDate(ref ut_time, ENCRYPT_KEY1, ref ut_time);

                st_time = ut_time.ToString();
                IniWriter(path, FIRSTRUNDATE, st_time);

                TimeSpan ts2 = tLastRun - new DateTime(1970, 1, 1);
                ut_time = Convert.ToUInt32(Math.Abs(ts2.TotalSeconds));
                encodeDate(ref ut_time, ENCRYPT_KEY2, ref ut_time);
                st2_time = ut_time.ToString();
                IniWriter(path, LASTRUNDATE, st2_time);

                ut_time = 0;
                TimeSpan ts3 = tExpired - new DateTime(1970, 1, 1);
                ut_time = Convert.ToUInt32(Math.Abs(ts3.TotalSeconds));
                encodeDate(ref ut_time, ENCRYPT_KEY3, ref ut_time);

                st3_time = ut_time.ToString();
                IniWriter(path, EXPIRATIONDATE, st3_time);

            }
        }

        /// <summary>
        /// Both Disabled and Enabled differ from NOT FOUND, so checkFileExistence treats the backup
        /// as present after either write.
        /// </summary>
        static void DisableFileStatus()
        {
            string path = "";
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            path = strRootPath + "\\WINDOWS\\" + INI_FILE_BACKUP_NAME;

            string default_status = "Disabled";
            IniWriter(path, FILE_CHECK, default_status);
        }

        static void LoadFileStatus()
        {
            string UserName = System.Environment.UserName;
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            string path = strRootPath + "\\WINDOWS\\" + INI_FILE_BACKUP_NAME;

            string default_status = "Enabled";
            IniWriter(path, FILE_CHECK, default_status);
        }

        #endregion


        /// <summary>
        /// Reads INSTALLED_DATE from HKLM under the install-path key and rebuilds all three dates
        /// from it. The results are written to the primary file, and the backup's check key is set
        /// to Enabled. If any step throws, including a missing key, the error is logged and nothing
        /// is written.
        /// </summary>
        public static void generateINIData()
        {
            try
            {
               
                string installedDate;
                RegistryKey hkcu = Registry.LocalMachine;
                

                hkcu = hkcu.OpenSubKey(CConstant.GetInstance.CA_INSTALLPATH.ToString());

                    // RegistryKey.ToString yields the key's full name, which Registry.GetValue
                    // accepts as a key path.
                    installedDate = (string)Registry.GetValue(hkcu.ToString(), "INSTALLED_DATE", null);
                    installedDate = FormatString(installedDate);

                System.Globalization.DateTimeFormatInfo dateConvert = new System.Globalization.DateTimeFormatInfo();
                    dateConvert.ShortDatePattern = "dd-MM-yyyy";
                    dateConvert.DateSeparator = "-";
                    DateTime installedDt = System.Convert.ToDateTime(installedDate, dateConvert);

                    TimeSpan ts = new TimeSpan(KEY_EXPIRE_DURATION,0,0,0);

                    DateTime expiredDt = installedDt.Add(ts);
                    // First run is midnight of the install day, last run keeps the install time,
                    // and expiry is the install moment plus KEY_EXPIRE_DURATION days.
                    tFirstRun = new DateTime(installedDt.Year,installedDt.Month,installedDt.Day,0,0,0);
                    tLastRun = installedDt;
                    tExpired = expiredDt;

                    strFirstRun = tFirstRun.ToString("yyyy-MM-dd");
                    strLastRun = tLastRun.ToString("yyyy-MM-dd");
                    strExpired = tExpired.ToString("yyyy-MM-dd");
                    LoadIniFile();
                    // Only the check key goes to the backup here; the backup's dates are written
                    // by copyData.
                    LoadFileStatus();
              
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[ TrialValidation- generateINIData]" + e.Message.ToString());
            }
           
        }

        /// <summary>
        /// Swaps the first two slash-separated parts, so A/B/C becomes B-A-C. That puts a
        /// month-first value into the dd-MM-yyyy order parsed by generateINIData. Fewer than three
        /// parts throws, and generateINIData logs the exception.
        /// </summary>
        private static string FormatString(string strDateTime)
        {
            string []strSplit = strDateTime.Split('/');
            string strFormattedDate = strSplit[1] +"-" + strSplit[0] + "-" +strSplit[2];
            return strFormattedDate;
        }
        /// <summary>
        /// Sets all three dates to today's midnight and saves them. getExpired treats a last-run
        /// date equal to the expiry date as expired, so the trial stays ended on later runs.
        /// </summary>
        private static void setExpired()
        {
            DateTime tc = System.DateTime.Now;
            tFirstRun = new DateTime(tc.Year,tc.Month,tc.Day, 0, 0, 0);
            tLastRun = tFirstRun;
            tExpired = tFirstRun;
            strFirstRun = tFirstRun.ToString("yyyy-MM-dd");
            strLastRun = tLastRun.ToString("yyyy-MM-dd");
            strExpired = tExpired.ToString("yyyy-MM-dd");

            LoadIniFile();
        }

        /// <summary>
        /// Returns true and stamps last run with now only when the dates load, last run differs
        /// from expiry, today is not before last run, and expiry is not before today. For example,
        /// with expiry 60 days after install, run on day 10 passes, while run on day 61 or with the
        /// clock set back before last run calls setExpired.
        /// </summary>
        public static bool getExpired()
        {
            if (LoadIniData())
            {
                bool boResult = true;

                if (tLastRun.Date == tExpired.Date)
                {
                    boResult = false;
                }

                DateTime tCurrent = System.DateTime.Now;
                if (DateTime.Compare(tCurrent.Date, tLastRun.Date) < 0)
                {
                    boResult = false;
                }

                TimeSpan diff = tExpired.Subtract(tCurrent);

                if (DateTime.Compare(tExpired.Date, tCurrent.Date) < 0)
                {
                    boResult = false;
                }
                if (boResult)
                {
                    // Storing the current time here is what lets a later run detect a clock moved
                    // back before it.
                    tLastRun = System.DateTime.Now;
                    LoadIniFile();
                    return true;
                }
                else
                {
                    setExpired();
                    return false;
                }
            }
            else
                return false;
        }

        public static void saveLastRunDate()
        {
            tLastRun = System.DateTime.Now;
            LoadIniFile();
        }
        #region INI Writing/Reading
        /// <summary>
        /// Writes one key into the INI section and leaves the file hidden. An existing file is set
        /// to Normal first so it can be overwritten, then Hidden is added back after saving.
        /// Failures are logged; on AccessViolationException it also changes the WINDOWS folder's
        /// permissions.
        /// </summary>
        static void IniWriter(String strPath, String Key, String Value)
        {
            try
            {
                if (!System.IO.File.Exists(strPath))
                {
                    inifile[INI_FILE_SECTION][Key] = Value;
                    inifile.Save(strPath);
                }
                else
                {
                    System.IO.File.SetAttributes(strPath, FileAttributes.Normal);
                    
                    inifile = IniFile.FromFile(strPath);
                    inifile[INI_FILE_SECTION][Key] = Value;
                    inifile.Save(strPath);
                    
                }

                System.IO.File.SetAttributes(strPath, System.IO.File.GetAttributes(strPath) | System.IO.FileAttributes.Hidden);

            }
            catch (AccessViolationException ex)
            {
                LoggerIF.CErrorLog.writeError("[TrialValidation - IniWriter]" + ex.ToString());
                RemoveInheritablePermissons();
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[TrialValidation - IniWriter]" + e.ToString());
            }
        }

        /// <summary>
        /// Returns the key's value, or an empty string when the file is missing or reading fails.
        /// </summary>
        private static String IniReader(String strPath, String key)
        {
            // Open the correct file
            string strValue = string.Empty;
            try
            {
            if (System.IO.File.Exists(strPath))
            {
                
                IniFileReader reader = new IniFileReader(strPath);
                // Change to the correct section
                reader.GotoSection(INI_FILE_SECTION);
                // Get the value
                IniFileValue Value = reader.GotoValue(key);
                strValue = Value.Value;
                reader.Close();
            }
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[TrialValidation - IniReader]" + e.ToString());
            }
            return strValue;
        }
        #endregion
        public static void RemoveInheritablePermissons()
        {
            string path = "";
            string strWinPath = SystemDirectory;
            string strRootPath = strWinPath.Remove(strWinPath.IndexOf("\\"), strWinPath.Length - strWinPath.IndexOf("\\"));
            path = strRootPath + "\\WINDOWS";

            string strAccountName = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
            bool res = false;
            try
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
                DirectorySecurity acl = di.GetAccessControl();
                FileSystemAccessRule rule = new FileSystemAccessRule(strAccountName,
                                        FileSystemRights.Write, InheritanceFlags.None,
                                        PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
                acl.ModifyAccessRule(AccessControlModification.Set, rule, out res);

                di.SetAccessControl(acl);
            }
            catch (Exception e)
            {
                LoggerIF.CErrorLog.writeError("[TrialValidation - RemoveInheritablePermissons]" + e.ToString());
            }
        }
    }
}
