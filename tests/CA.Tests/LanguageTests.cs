/*
 * Tests LanguageControllerMain with a temporary folder holding one FR.lang file, and
 * CLanguageHandler.ValidateXML against the shipped EN_UK.lang and a broken file. TextInFrench
 * points the controller at the folder, loads FR and reads one key. In finally it sets the language
 * back to an empty name and deletes the folder, because the controller is one shared instance that
 * later tests also use.
 */
using System;
using System.IO;
using System.Xml.Schema;
using CA.Common;
using LanguageController;
using Xunit;

namespace CA.Tests
{
    public class LanguageTests
    {
        private static string WriteLanguageFolder()
        {
            // The Guid makes the folder name unique, so runs never share or delete each other's
            // files.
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
            // A key that FR.lang lacks is given back as the key text itself.
            Assert.Equal("Gone Home", TextInFrench("Gone Home"));
        }

        [Fact]
        public void FileBreakingTheSchemaFailsValidation()
        {
            string strBroken = Path.GetTempFileName();
            // Entry elements stand where the valid file in WriteLanguageFolder has Text elements,
            // so this file fails the schema.
            File.WriteAllText(strBroken, "<Language><Category name=\"Main\"><Entry key=\"Log in\">Connexion</Entry></Category></Language>");
            try
            {
                // ValidateXML gives null for a valid file and gives the exception for an invalid
                // one.
                Assert.Null(CLanguageHandler.ValidateXML(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language", "EN_UK.lang")));
                Assert.IsAssignableFrom<XmlSchemaException>(CLanguageHandler.ValidateXML(strBroken));
            }
            finally
            {
                File.Delete(strBroken);
            }
        }
    }
}
