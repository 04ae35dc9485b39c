using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using LanguageController;
using Xunit;

namespace CA.Tests
{
    public class LanguageTests
    {
        private static string WriteLanguageFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "LanguageTests-" + Guid.NewGuid());
            Directory.CreateDirectory(strFolder);
            File.WriteAllText(Path.Combine(strFolder, "FR.lang"),
                "<Language><Category name=\"Main\"><Text key=\"Log in\">Connexion</Text></Category></Language>");
            return strFolder;
        }

        private static string TextInFrench(string strKey)
        {
            string strFolder = WriteLanguageFolder();
            try
            {
                LanguageControllerMain.GetInstance.SetLanguageFolderPath(strFolder);
                LanguageControllerMain.GetInstance.InitPreLanguage("FR");
                return LanguageControllerMain.GetInstance.GetText(strKey);
            }
            finally
            {
                LanguageControllerMain.GetInstance.InitPreLanguage("");
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void SelectedLanguageGivesItsTextForAKey()
        {
            Assert.Equal("Connexion", TextInFrench("Log in"));
        }

        [Fact]
        public void KeyTheLanguageLacksComesBackUnchanged()
        {
            Assert.Equal("Gone Home", TextInFrench("Gone Home"));
        }

        /// <summary>
        /// Reads the file against the shipped LanguageSchema.xsd as CLanguageHandler.ValidateXML
        /// does; null when it is valid.
        /// </summary>
        private static Exception Validate(string strFile)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add("", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LanguageSchema.xsd"));
            settings.ValidationType = ValidationType.Schema;
            try
            {
                using (XmlReader reader = XmlReader.Create(strFile, settings))
                {
                    while (reader.Read()) { }
                }
            }
            catch (Exception ex)
            {
                return ex;
            }
            return null;
        }

        [Fact]
        public void FileBreakingTheSchemaFailsValidation()
        {
            string strBroken = Path.GetTempFileName();
            File.WriteAllText(strBroken, "<Language><Category name=\"Main\"><Entry key=\"Log in\">Connexion</Entry></Category></Language>");
            try
            {
                Assert.Null(Validate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "EN_UK.lang")));
                Assert.IsAssignableFrom<XmlSchemaException>(Validate(strBroken));
            }
            finally
            {
                File.Delete(strBroken);
            }
        }
    }
}
