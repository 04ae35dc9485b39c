using System;
using System.Data;
using System.IO;

namespace LanguageController
{
    /// <summary>
    /// Gives the texts of the selected language, reached through the single instance from
    /// GetInstance. A language is a file "&lt;id&gt;.lang" in the language folder, or an additional
    /// file anywhere; a key the language has no text for is its own text, so English needs none.
    /// </summary>
    public class LanguageControllerMain
    {
        private const string LANG_FILE_EXTENSION = ".lang";

        private static readonly LanguageControllerMain m_Instance = new LanguageControllerMain();

        private string m_LanguageFolderPath = "";
        private LanguageDataManager m_SelectedLanguage = new LanguageDataManager(null);

        private LanguageControllerMain()
        {
        }

        public static LanguageControllerMain GetInstance
        {
            get { return m_Instance; }
        }

        public void SetLanguageFolderPath(string strFolderPath)
        {
            m_LanguageFolderPath = strFolderPath;
        }

        /// <summary>
        /// Selects the preset language with this id (as ConvertSelectedLanguage gives it). An empty
        /// id, or one with no file in the language folder, selects English.
        /// </summary>
        public void InitPreLanguage(string strLangId)
        {
            m_SelectedLanguage = new LanguageDataManager(GetLanguageFilePath(m_LanguageFolderPath, strLangId));
        }

        /// <summary>
        /// Selects the additional language in the file at this path.
        /// </summary>
        public void InitAddLanguage(string strFilePath)
        {
            m_SelectedLanguage = new LanguageDataManager(strFilePath);
        }

        public string GetText(string strKey)
        {
            return GetText(strKey, LanguageDataManager.AvailableCategory.Main);
        }

        public string GetText(string strKey, LanguageDataManager.AvailableCategory category)
        {
            string strText = m_SelectedLanguage.GetText(strKey, category);
            return strText ?? strKey;
        }

        /// <summary>
        /// The id of a preset language, which is also the name of its file without ".lang".
        /// </summary>
        public string ConvertSelectedLanguage(LanguageDataManager.AvailableLanguage lang)
        {
            switch (lang)
            {
                case LanguageDataManager.AvailableLanguage.LANG_EN_UK:
                    return "EN_UK";
                case LanguageDataManager.AvailableLanguage.LANG_ES:
                    return "ES";
                case LanguageDataManager.AvailableLanguage.LANG_FR:
                    return "FR";
                case LanguageDataManager.AvailableLanguage.LANG_PT:
                    return "PT";
                case LanguageDataManager.AvailableLanguage.LANG_DE:
                    return "DE";
                case LanguageDataManager.AvailableLanguage.LANG_IT:
                    return "IT";
                case LanguageDataManager.AvailableLanguage.LANG_UK:
                    return "UK";
                case LanguageDataManager.AvailableLanguage.LANG_RU:
                    return "RU";
                case LanguageDataManager.AvailableLanguage.LANG_ZH:
                    return "ZH-CHS";
                case LanguageDataManager.AvailableLanguage.LANG_DUT:
                    return "DUT";
                case LanguageDataManager.AvailableLanguage.LANG_POL:
                    return "POL";
                case LanguageDataManager.AvailableLanguage.LANG_CRO:
                    return "CRO";
                case LanguageDataManager.AvailableLanguage.LANG_HUN:
                    return "HUN";
                case LanguageDataManager.AvailableLanguage.LANG_CZE:
                    return "CZE";
            }
            return null;
        }

        /// <summary>
        /// The preset function texts of the language with this id in this folder: column 0 the
        /// text in that language, column 1 the English text. No rows when it has no file.
        /// </summary>
        public DataRow[] GetPreTranslatedText(string strFolderPath, string strLangId)
        {
            LanguageDataManager language = new LanguageDataManager(GetLanguageFilePath(strFolderPath, strLangId));
            return language.GetTextRows(LanguageDataManager.AvailableCategory.Function);
        }

        private static string GetLanguageFilePath(string strFolderPath, string strLangId)
        {
            if (String.IsNullOrEmpty(strLangId))
            {
                return null;
            }
            return Path.Combine(strFolderPath, strLangId + LANG_FILE_EXTENSION);
        }
    }
}
