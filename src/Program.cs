/*
 * Starts the application. On Windows with a major version above 5, it moves the app's data folder
 * from local to roaming application data. It then checks that the required files sit beside the
 * executable and takes a named mutex. If the mutex already exists, it broadcasts a registered
 * restore message to the running copy and exits; otherwise it runs the main form. The mutex stays
 * in a static field and is kept alive past the message loop, so a later launch finds it already
 * exists. Exceptions on the UI thread are logged by Application_ThreadException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

using CA.Common;
using CA.Main;
using CA.Logout;

using Components.CDialog;

using System.IO;

using LoggerIF;

namespace CA
{
    static class Program
    {
        /// <summary>
        /// Win32 value that sends a posted message to every top-level window.
        /// </summary>
        private const int HWND_BROADCAST = 0xffff;
        
        /// <summary>
        /// Set at runtime by RegisterWindowMessage; the same string gives the same id in every
        /// process of the session, so the running instance can recognize it.
        /// </summary>
        private static int WM_CARESTORE;

        [DllImport("user32.dll")]
        public static extern long PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);   
   
        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        // Ensure that you have the correct uMsg value for the application that you are broadcasting this message to.
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// Holds the single-instance mutex for the whole life of the process; it is created in
        /// checkWindowProcess.
        /// </summary>
        public static Mutex mtxSingleInstance;   
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Move the communication assistant file directory from local application data directory to roaming application data directory
            try
            {
                // Major version 6 and above means Vista or later; on 5.x this folder move is
                // skipped.
                if (Environment.OSVersion.Version.Major > 5)
                {
                    string fileLocalCAPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Lorvolin\\Communication Assistant\\";
                    string folderLocalCommonPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Lorvolin\\";

                    string fileRoamingCAPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\";

                    try
                    {
                        if (Directory.Exists(fileLocalCAPath))
                        {
                            // Files in the roaming copy are overwritten. If copying throws an
                            // IOException, the local folder is not deleted, the error is logged
                            // and startup continues.
                            CopyFolder(fileLocalCAPath, fileRoamingCAPath, true);
                           
                            Directory.Delete(fileLocalCAPath, true);

                            // The shared parent folder is removed only when nothing else is left
                            // in it.
                            if (CheckIsFolderEmpty(folderLocalCommonPath))
                            {
                                Directory.Delete(folderLocalCommonPath, true);
                            }
                        }
                    }
                    catch (IOException ioEx) { CErrorLog.writeError(string.Format("[Program] - {0}", ioEx.Message)); }
                }
            }
            catch (Exception ex) { CErrorLog.writeError(string.Format("[Program] - {0}", ex.Message)); }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CErrorLog.writeInfo("********** Application Started **********");
            CDebugLog.writeInfo("********** Application Started **********");
            CVersionLog.writeInfo("********** Application Started **********");
            //Check File Missing
            if (checkFileExist() == true)
            {
                //Some files are missing, stop the application
                CErrorLog.writeInfo("********** Application Ended (Fault) **********");//Fault
                CDebugLog.writeInfo("********** Application Ended (Fault) **********");//Fault
                CVersionLog.writeInfo("********** Application Ended (Fault) **********");
                return;
            }
            // The handler is attached only after the file check, so an early return above leaves
            // it unregistered.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            //Window Process check
            if (checkWindowProcess() == true)
            {
                //Another instance is running, ask it to restore its window
                try
                {
                    CDebugLog.writeInfo("********** Another application is running **********");
                   
                    // The running copy is expected to listen for this same registered message name
                    // in order to restore its window.
                    WM_CARESTORE = RegisterWindowMessage("WM_COMMUNICATIONASSISTANT2RESTORE");
                    String strCurrentProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
                    System.Diagnostics.Process[] arrProcessList = System.Diagnostics.Process.GetProcessesByName(strCurrentProcessName);
                    // GetProcessesByName includes this process, so a count above 1 means another
                    // process with the same name exists.
                    if (arrProcessList.Length > 1)
                    {  
                        PostMessage((IntPtr)HWND_BROADCAST, WM_CARESTORE, IntPtr.Zero, IntPtr.Zero);
                    }
                }
                catch (Exception aException)
                {
                    CErrorLog.writeInfo("********** Application Ended (Fault) **********");
                    CErrorLog.writeInfo(aException.Message);
                    CDebugLog.writeInfo("********** Application Ended (Fault) **********");
                    CVersionLog.writeInfo("********** Application Ended (Fault) **********");

                }                    
            }
            else
            {
                CheckLanguageFolder();
                CMain testCMain = new CMain();
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                // The process runs at BelowNormal priority for its whole life.
                currentProcess.PriorityClass = System.Diagnostics.ProcessPriorityClass.BelowNormal;
                // When this returns true, the app ends without ever starting the message loop for
                // the main form.
                if (CLogout.getCALogout() == true)
                {
                    CErrorLog.writeInfo("********** Application Ended (Fault) **********");//Fault
                    CDebugLog.writeInfo("********** Application Ended (Fault) **********");//Fault
                    CVersionLog.writeInfo("********** Application Ended (Fault) **********");
                    Application.Exit();
                }
                else
                {
                    if (CLogout.getCALogout() == false)
                    {
                        try
                        {
                            Application.Run(testCMain);
                            // The restart check runs only after Application.Run returns, that is,
                            // once the main form has closed.
                            if (CMain.IsRestart)
                            {
                                Application.Restart();
                            }
                        }
                        catch (Exception e)
                        {
                            CErrorLog.writeError("[Program-Main] Message: " + e.Message);
                            CErrorLog.writeError("[Program-Main] Source: " + e.Source);
                            CErrorLog.writeError("[Program-Main] StackTrace: " + e.StackTrace);

                            CErrorLog.writeInfo("********** Application Ended (Fault) **********");//Fault
                            CDebugLog.writeInfo("********** Application Ended (Fault) **********");//Fault
                            CVersionLog.writeInfo("********** Application Ended (Fault) **********");  
                        }
                    }
                }
                // Keeps the mutex reference reachable until the message loop has finished, so it
                // stays owned while the app runs.
                GC.KeepAlive(mtxSingleInstance);
            }

        }

        /// <summary>
        /// Returns false for a folder that doesn't exist, so a missing folder is never deleted as
        /// empty.
        /// </summary>
        public static bool CheckIsFolderEmpty(string strFolder)
        {
            if (Directory.Exists(strFolder))
            {

                string[] files = Directory.GetFiles(strFolder);
                string[] subDirs = Directory.GetDirectories(strFolder);
                if (files.Length == 0 && subDirs.Length == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies files first, then recurses into each subfolder. Nested calls always pass true, so
        /// bIsOverwritten applies only to files at the top level.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destinationFolder, bool bIsOverwritten)
        {
            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            string[] files = Directory.GetFiles(sourceFolder);
            string[] folders = Directory.GetDirectories(sourceFolder);

            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destinationFolder, name);
                // With overwrite false, File.Copy throws an IOException when the destination file
                // already exists.
                File.Copy(file, dest, bIsOverwritten);
            }

            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destinationFolder, name);
                CopyFolder(folder, dest, true);
            }
        } 
        //Handle Exception
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The exception is only logged. Because this handler is attached, WinForms shows no
            // default error dialog and the app keeps running.
            Exception ex = e.Exception;
            if (ex != null)
            {
                CErrorLog.writeError("Application_ThreadException: + " + ex.Message);
                CErrorLog.writeError("Application_ThreadException: Exception Type is  + " + ex.GetType());
                CErrorLog.writeError("Application_ThreadException: Stack Trace + " + ex.StackTrace);
            }
        }    

         //Check Window Process
        private static Boolean checkWindowProcess()
        {
            Boolean bResult = false;
            Boolean bCreatedNew = false;
            // initiallyOwned is true, and bCreatedNew comes back false when a mutex with this name
            // already exists in the session.
            mtxSingleInstance = new Mutex(true, "CA_CLIENT_SINGLETON", out bCreatedNew);
            if (bCreatedNew == false)
            {
                bResult = true;
                CErrorLog.writeError("[Program-Main] Fail to start CA. Another CA process is already running.");
            }
            return bResult;
        }

        //Check File Missing
        private static Boolean checkFileExist()
        {
            List<string> fList = new List<string> ();
            fList.Add("CA_ClientEngine.dll");
            fList.Add("CA_Components.dll");
            fList.Add("CSTA_API.dll");
            fList.Add("KXCstaAPI.dll");
            fList.Add("System.Data.SQLite.DLL");
            fList.Add("IdleTracker.dll");
            fList.Add("CA_logger.dll");
            fList.Add("CA_Languages.dll");
            fList.Add("CA_Mailer.exe");
            fList.Add("System.Data.SQLite.DLL");
            fList.Add("Interop.WMPLib.dll");
            fList.Add("AxInterop.WMPLib.dll");
            fList.Add("CA_ChatEngine.dll");
            fList.Add("CA_Global.dll");
            fList.Add("IniFiles.dll");
            fList.Add("LanguageSchema.xsd");
            
                    
            Boolean bResult = false;
            // The zero-based list index is logged instead of the file name; for example, a missing
            // third entry logs File ID 2.
            int fileID = 0;

            foreach (String file_name in fList)
            {
                // Names are resolved against the folder of the executable, not the current
                // working directory.
                bResult = !File.Exists(Path.Combine(Application.StartupPath, file_name));
                // The check stops at the first missing file, and a true return tells Main to quit.
                if(bResult == true)
                {
                    CErrorLog.writeError("[Program-Main] Fail to start CA. File missing. File ID: " + fileID.ToString());
                    break;
                }
                fileID++;
            }

            if(bResult == false)
            {
                CDebugLog.writeInfo("[Program-Main] Files check success.");
            }
            return bResult;
        }

        public static void CheckLanguageFolder()
        {
            // A null or empty language list shows a warning but does not stop startup.
            object[] lstLanguageList = CLanguageHandler.GetAvailableLanguage();
            if (lstLanguageList == null || lstLanguageList.Length <= 0)
            {
                CMessageBox dlgNoLangFolder = new CMessageBox();
                dlgNoLangFolder.StartPosition = FormStartPosition.CenterScreen;
                dlgNoLangFolder.showMsg(CConstant.GetInstance.ErrMsg_NoLangFolder, CMessageBox.buttontype.OK, CConstant.GetInstance.CA_APPNAME,
                                                CMessageBox.iconType.Warning);

                // showMsg returns only after the user closes the message, so the dialog can be
                // closed and disposed here.
                dlgNoLangFolder.Close();
                dlgNoLangFolder.Dispose();
                dlgNoLangFolder = null;
            }
        }
    }
}
