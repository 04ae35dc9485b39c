/*
 * Writes a unique line through CErrorLog and searches every file in CALogInfor.LogFolder for it.
 * The Guid keeps lines from earlier runs from matching, and exactly one file, with ErrorLog in its
 * name, must hold the line.
 */
using System;
using System.IO;
using System.Linq;
using LoggerIF;
using Xunit;

namespace CA.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WriteErrorLineIsFoundInTheErrorLogFile()
        {
            string strLine = "[LoggerTests] " + Guid.NewGuid();
            CErrorLog.writeError(strLine);

            string[] files = Directory.GetFiles(CALogInfor.LogFolder).Where(f => File.ReadAllText(f).Contains(strLine)).ToArray();
            Assert.Single(files);
            Assert.Contains("ErrorLog", Path.GetFileName(files[0]));
        }
    }
}
