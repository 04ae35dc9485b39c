using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace LanguageController
{
    /// <summary>
    /// The texts of one language file (see LanguageSchema.xsd), by category and key. The key of a
    /// text is its English text. With no file, or a file that does not exist, it holds no texts,
    /// which is English.
    /// </summary>
    public class LanguageDataManager
    {
        /// <summary>
        /// The preset languages; ConvertSelectedLanguage gives the file name of each.
        /// </summary>
        public enum AvailableLanguage
        {
            LANG_EN_UK,
            LANG_ES,
            LANG_FR,
            LANG_PT,
            LANG_DE,
            LANG_IT,
            LANG_UK,
            LANG_RU,
            LANG_ZH,
            LANG_DUT,
            LANG_POL,
            LANG_CRO,
            LANG_HUN,
            LANG_CZE
        }

        /// <summary>
        /// Main holds the texts of the screens, Function the preset function texts.
        /// </summary>
        public enum AvailableCategory
        {
            Main,
            Function
        }

        private Dictionary<AvailableCategory, Dictionary<string, string>> m_Texts = new Dictionary<AvailableCategory, Dictionary<string, string>>();

        internal LanguageDataManager(string strFilePath)
        {
            if (String.IsNullOrEmpty(strFilePath) || !File.Exists(strFilePath))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(strFilePath);

            foreach (XmlElement category in doc.DocumentElement.SelectNodes("Category"))
            {
                AvailableCategory eCategory;
                if (!Enum.TryParse(category.GetAttribute("name"), out eCategory))
                {
                    continue;
                }
                if (!m_Texts.ContainsKey(eCategory))
                {
                    m_Texts[eCategory] = new Dictionary<string, string>();
                }
                foreach (XmlElement text in category.SelectNodes("Text"))
                {
                    m_Texts[eCategory][text.GetAttribute("key")] = text.InnerText;
                }
            }
        }

        /// <summary>
        /// The text for the key, or null where this language has none.
        /// </summary>
        internal string GetText(string strKey, AvailableCategory category)
        {
            string strText = null;
            if (strKey != null && m_Texts.ContainsKey(category))
            {
                m_Texts[category].TryGetValue(strKey, out strText);
            }
            return strText;
        }

        /// <summary>
        /// One row per text of the category: column 0 the text, column 1 its English key.
        /// </summary>
        internal DataRow[] GetTextRows(AvailableCategory category)
        {
            DataTable dtblText = new DataTable();
            dtblText.Columns.Add("TEXT", typeof(string));
            dtblText.Columns.Add("KEY", typeof(string));
            if (m_Texts.ContainsKey(category))
            {
                foreach (KeyValuePair<string, string> text in m_Texts[category])
                {
                    dtblText.Rows.Add(text.Value, text.Key);
                }
            }
            return dtblText.Select();
        }
    }
}
