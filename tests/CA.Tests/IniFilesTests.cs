/*
 * Writes an INI file through IniFile in two passes and reads it back key by key with
 * IniFileReader. The second pass loads the saved file, adds one key and overwrites another; the
 * checks show that the last values were kept and that an absent key reads as null.
 */
using System.IO;
using Gajatko.IniFiles;
using Xunit;

namespace CA.Tests
{
    public class IniFilesTests
    {
        // Writes as TrialValidation.IniWriter does (a new file, then an existing one read back
        // and saved again) and reads as its IniReader does.
        [Fact]
        public void ValuesWrittenAndSavedAreReadBackBySectionAndKey()
        {
            string path = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted to make the first Save write a
            // new file.
            File.Delete(path);
            try
            {
                IniFile ini = new IniFile();
                ini["System"]["F3SH9VDW"] = "1346457153";
                ini.Save(path);

                ini = IniFile.FromFile(path);
                ini["System"]["L2RG8UCV"] = "1230000212";
                ini["System"]["F3SH9VDW"] = "842018870";
                ini.Save(path);

                Assert.Equal("842018870", Read(path, "System", "F3SH9VDW"));
                Assert.Equal("1230000212", Read(path, "System", "L2RG8UCV"));
                Assert.Null(Read(path, "System", "E4TI0WEX"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Opens the file on each call, moves to the section and then to the key; GotoValue gives
        /// null when the key is absent, and that null is returned.
        /// </summary>
        private static string Read(string path, string section, string key)
        {
            IniFileReader reader = new IniFileReader(path);
            reader.GotoSection(section);
            IniFileValue value = reader.GotoValue(key);
            reader.Close();
            return value == null ? null : value.Value;
        }
    }
}
