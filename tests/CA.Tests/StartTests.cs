using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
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

        [Fact]
        public void StartOutsideItsFolder_StopsWithTheMissingFileError()
        {
            Directory.CreateDirectory(m_Home);
            Process program = Start(m_Home);

            Assert.True(program.WaitForExit(WaitMs), "the program kept running without its files");
            Assert.Contains("Fail to start CA. File missing. File ID: 0", ErrorLog());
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
