using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CA.DataBase;
using CA.Login;
using CA.Main;
using CA.Softphone;
using Microsoft.Win32;
using Xunit;

namespace CA.Tests
{
    /// <summary>
    /// The start of the program: CA.exe is run as its own process with a fresh data folder (HOME
    /// pointed at a temporary folder), and stopped by its process id. Needs xvfb-run.
    /// </summary>
    public class StartTests : IDisposable
    {
        private const int WaitMs = 60000;
        private readonly string m_Home = Path.Combine(Path.GetTempPath(), "CAStart" + Guid.NewGuid().ToString("N"));
        private Process m_Program;

        private string DataFolder
        {
            get { return Path.Combine(m_Home, ".config", "Lorvolin", "Communication Assistant"); }
        }

        /// <summary>
        /// The program in bin/, beside every file it checks at start (the tests run from bin/tests,
        /// which holds only a copy of CA.exe).
        /// </summary>
        private static string ProgramPath()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.GetFullPath(Path.Combine(dir, "..", "CA.exe"));
            return File.Exists(exe) ? exe : Path.Combine(dir, "CA.exe");
        }

        private Process Start(string workingFolder)
        {
            string exe = ProgramPath();
            ProcessStartInfo start = new ProcessStartInfo();
            bool mono = Type.GetType("Mono.Runtime") != null;
            start.FileName = mono ? "mono" : exe;
            start.Arguments = mono ? "\"" + exe + "\"" : "";
            start.WorkingDirectory = workingFolder;
            start.UseShellExecute = false;
            start.EnvironmentVariables["HOME"] = m_Home;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(m_Home, ".config");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            m_Program = Process.Start(start);
            return m_Program;
        }

        private string ErrorLog()
        {
            string log = Path.Combine(DataFolder, "LOG", "CAErrorLog.txt");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        [Fact]
        public void FreshDataFolder_StartWritesTheDefaultConfigAndShowsTheFirstWindow()
        {
            Process program = Start(Path.GetDirectoryName(ProgramPath()));
            string config = Path.Combine(DataFolder, "config.ini");
            for (int waited = 0; !File.Exists(Path.Combine(DataFolder, "CAappdb.db")) && waited < WaitMs; waited += 200)
            {
                Assert.False(program.HasExited, "the program ended during its start: " + ErrorLog());
                Thread.Sleep(200);
            }
            // The form is made after the data buffer; a fault there ends the process.
            Thread.Sleep(10000);

            Assert.False(program.HasExited, "the program ended during its start: " + ErrorLog());
            Assert.Equal(CA.Properties.Resources.config, File.ReadAllText(config));
            Assert.DoesNotContain("Fault", ErrorLog());
            Assert.False(File.Exists(Path.Combine(DataFolder, "$FLGIN$")));
        }

        // A start from another folder (a shortcut's working folder) finds the files beside CA.exe.
        [Fact]
        public void StartOutsideItsFolder_FindsItsFilesBesideTheProgram()
        {
            Directory.CreateDirectory(m_Home);
            Process program = Start(m_Home);
            for (int waited = 0; !File.Exists(Path.Combine(DataFolder, "CAappdb.db")) && waited < WaitMs; waited += 200)
            {
                Assert.False(program.HasExited, "the program ended during its start: " + ErrorLog());
                Thread.Sleep(200);
            }

            Assert.False(program.HasExited, "the program ended during its start: " + ErrorLog());
            Assert.DoesNotContain("File missing", ErrorLog());
            Assert.True(File.Exists(Path.Combine(DataFolder, "CAappdb.db")));
        }

        // Basic-Express and "Use softphone" chosen in the first setting and an automatic login of
        // 103 (the stand-in's UT phone) kept: after the download the program starts the softphone
        // that its installer registered, with the extension, the address and the language (91).
        [Fact]
        public void LoginWithSoftphoneOptionStartsTheSoftphone()
        {
            string dataPath = CDBSetting.m_defaultPath;
            CEnum.CAMode userMode = CLogin.CAUserMode;
            // The installer's key goes at the end, with its maker's key if this made that.
            string added = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Lorvolin") == null ? @"SOFTWARE\Lorvolin" : CSoftphoneHandler.SOFTPHONE_REG_KEY;
            RegistryKey key = Registry.LocalMachine.CreateSubKey(CSoftphoneHandler.SOFTPHONE_REG_KEY);
            key.SetValue("InstallPath", Path.Combine(Path.GetDirectoryName(ProgramPath()), "Softphone.exe"));
            key.Close();
            Process softphone = null;
            try
            {
                using (StandIn server = new StandIn(10000))
                {
                    CDBSetting.m_defaultPath = DataFolder;
                    Directory.CreateDirectory(DataFolder);
                    TestDataBase.Start();
                    using (CLoginSetting setting = new CLoginSetting())
                    {
                        setting.Show();
                        ((RadioButton)setting.Controls.Find("rdo_Basic", true)[0]).Checked = true;
                        ((CheckBox)setting.Controls.Find("chk_Softphone", true)[0]).Checked = true;
                        ((Button)setting.Controls.Find("btn_Save", true)[0]).PerformClick();
                    }
                    // As the login panel keeps a login with "Automatically login" ticked.
                    Assert.True(CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo));
                    CWrapManager.Set("L_Login_Ext", "103");
                    CWrapManager.Set("L_Login_IP", "127.0.0.1");
                    CWrapManager.Set("L_Login_Password", "1234");
                    CWrapManager.Set("L_Login_Port", server.Port);
                    CWrapManager.Set("Auto_Login", 1);
                    Assert.True(CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo));
                    TestDataBase.Close();

                    Process program = Start(Path.GetDirectoryName(ProgramPath()));
                    for (int waited = 0; softphone == null && waited < WaitMs; waited += 500)
                    {
                        Assert.False(program.HasExited, "the program ended: " + ErrorLog());
                        Thread.Sleep(500);
                        softphone = SoftphoneStartedBy(program.Id);
                    }
                    Assert.NotNull(softphone);
                    string arguments = File.ReadAllText("/proc/" + softphone.Id + "/cmdline").Replace('\0', ' ');
                    Assert.Contains(" -m PA -h ", arguments);
                    Assert.Contains(" -t 1 -e 103 -l 91 -i 127.0.0.1 ", arguments);
                }
            }
            finally
            {
                // Under Mono the program's close message reaches no other process: the softphone
                // is ended here.
                if (softphone != null)
                    softphone.Kill();
                Registry.LocalMachine.DeleteSubKeyTree(added);
                CDBSetting.m_defaultPath = dataPath;
                CLogin.CAUserMode = userMode;
            }
        }

        /// <summary>
        /// The softphone process whose parent is the given process, or null.
        /// </summary>
        private static Process SoftphoneStartedBy(int parent)
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains("Softphone.exe")
                        && File.ReadAllText("/proc/" + process.Id + "/status").Contains("\nPPid:\t" + parent + "\n"))
                        return process;
                }
                catch (IOException)
                {
                }
            }
            return null;
        }

        public void Dispose()
        {
            if (m_Program != null && !m_Program.HasExited)
            {
                m_Program.Kill();
                m_Program.WaitForExit(5000);
            }
            if (Directory.Exists(m_Home))
                Directory.Delete(m_Home, true);
        }
    }
}
