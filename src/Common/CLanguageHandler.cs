/*
 * Loads the UI language, reports which language files are installed and checks a language file
 * against an XSD schema, all through the shared LanguageControllerMain singleton. Every init path
 * first points the controller at the "language" folder under the startup directory, then loads a
 * language, then reloads CConstant and asks FormCollector to refresh open forms, so new init paths
 * must keep that order. GetAvailableLanguage scans that folder and maps each file name to a
 * language ID and native display name. It then hands the list to GetSortedLangObj, which puts it
 * into a fixed display order. Stored settings are read from the database through CWrapManager.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

using CA.Main;
using System.IO;
using CA.DataBase;

namespace CA.Common
{
    /// <summary>
    /// Language Handler
    /// </summary>
    public static class CLanguageHandler
    {
        /// <summary>
        /// Value of the SELECTED_LANG setting that IsAdditionalLanguage treats as "an additional
        /// language is selected".
        /// </summary>
        private const int ADD_SEL_LANG = 1;
        /// <summary>
        /// Schema file name looked up beside the executable; ValidateXML writes it from the
        /// embedded resource when it is absent.
        /// </summary>
        private const string LANG_SCHEMA_NAME = "LanguageSchema.xsd";

        /// <summary>
        /// Chooses the language from stored settings. When the app-info lookup for key 1 succeeds,
        /// a non-empty AddLanguage_Path wins and is loaded as an additional language; otherwise the
        /// Language field is loaded as a built-in one. If the lookup fails, no language is loaded,
        /// but constants and forms are still refreshed.
        /// </summary>
        public static void InitLanguage()
        {
            // The folder must be set before any Init call, because the controller loads language
            // files from it.
            LanguageController.LanguageControllerMain.GetInstance.SetLanguageFolderPath(CLanguageHandler.GetLanguageFolder());
            
            if ( CA.DataBase.CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo) ){

                string strAdditionalLang = CA.DataBase.CWrapManager.Get("AddLanguage_Path").ToString();
                if ( strAdditionalLang != null && "" != strAdditionalLang ){
                    LanguageController.LanguageControllerMain.GetInstance.InitAddLanguage(strAdditionalLang);
                }
                else{
                    string lang = CA.DataBase.CWrapManager.Get("Language").ToString();
                    LanguageController.LanguageControllerMain.GetInstance.InitPreLanguage(lang);
                }

            }
            // Runs after loading so constants and open forms pick up the new language texts; the
            // other init methods repeat the same two steps.
            CConstant.ReloadConst();
            Components.CForm.FormCollector.GetInstance.UpdateLanguage();
        }

        /// <summary>
        /// Loads the named built-in language directly, without reading the stored settings that the
        /// parameterless overload uses.
        /// </summary>
        public static void InitLanguage(string availLang)
        {
            LanguageController.LanguageControllerMain.GetInstance.SetLanguageFolderPath(CLanguageHandler.GetLanguageFolder());
            LanguageController.LanguageControllerMain.GetInstance.InitPreLanguage(availLang);
            CConstant.ReloadConst();
            Components.CForm.FormCollector.GetInstance.UpdateLanguage();
        }

        /// <summary>
        /// Language files live in the "language" subfolder of the startup directory;
        /// GetAvailableLanguage and GetDefTransFunctList both read this same path.
        /// </summary>
        public static string GetLanguageFolder() { return CLanguageHandler.GetAppStartUpPath() + "\\language"; }
        public static string GetAppStartUpPath() { return Application.StartupPath; }


        /// <summary>
        /// Passes an empty language name to InitPreLanguage without setting the language folder
        /// first, then refreshes constants and forms like the other init paths.
        /// </summary>
        public static void InitDefaultLanguage()
        {
            LanguageController.LanguageControllerMain.GetInstance.InitPreLanguage("");
            CConstant.ReloadConst();
            Components.CForm.FormCollector.GetInstance.UpdateLanguage();
        }

        /// <summary>
        /// Returns true only when SELECTED_LANG equals ADD_SEL_LANG (1); a database null gives
        /// false.
        /// </summary>
        public static bool IsAdditionalLanguage()
        {
            bool bAddLang = false;

            // The DBNull check must come first, because unboxing DBNull.Value to int throws
            // InvalidCastException.
            if (CWrapManager.Get("SELECTED_LANG") != DBNull.Value)
                if ((int)CWrapManager.Get("SELECTED_LANG") == ADD_SEL_LANG)
                    bAddLang = true;
            return bAddLang;
        }

        /// <summary>
        /// Reports the outcome instead of throwing. It returns null when the file passes, or
        /// returns the caught exception, which is also logged: a missing file, malformed XML or a
        /// schema violation.
        /// </summary>
        public static Exception ValidateXML(string strXML)
        {
            XmlValidatingReader reader = null;
            XmlSchemaCollection myschema = new XmlSchemaCollection();
            try
            {
                string sSchema = GetAppStartUpPath() + "\\" + LANG_SCHEMA_NAME;
                // Writes the embedded schema text next to the executable on first use, so later
                // calls read the file from disk.
                if (File.Exists(sSchema) == false)
	            {
                    string schema = CA.Properties.Resources.LanguageSchema.ToString();
                    File.WriteAllText(sSchema, schema);
	            }

                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as DTDs are not fetched while the
                // document loads.
                doc.XmlResolver = null;
                // strXML is a file path or URI passed to XmlDocument.Load, not XML text.
                doc.Load(strXML);
                
                // Only the root element's markup is re-read, as an element fragment with an empty
                // namespace context, so the validating reader sees the content without the
                // document prolog.
                String xmlFrag = doc.DocumentElement.OuterXml;
                XmlParserContext context = new XmlParserContext(null, null, "", XmlSpace.None);
                reader = new XmlValidatingReader(xmlFrag, XmlNodeType.Element, context);

                // The schema is registered under the empty target namespace, matching language
                // files whose elements carry no namespace.
                myschema.Add("", sSchema);
                reader.ValidationType = ValidationType.Schema;
                reader.Schemas.Add(myschema);

                // Reading to the end drives validation; with no ValidationEventHandler attached,
                // the first schema error is thrown and handled by the catch below.
                while (reader.Read()) { }

                LoggerIF.CDebugLog.writeInfo("[CLanguageHandler] Complete Language File Validation");
                
            }
            catch (Exception exzaw)
            {
                LoggerIF.CErrorLog.writeError("[CLanguageHandler] Validate language file failed - " + exzaw.Message);
                return exzaw;
            }
            finally
            {
                // Closed on both the success and the failure path.
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns one LangComboBox per recognised language file, in the order set by
        /// GetSortedLangObj, or null when the folder is missing or no file name matches.
        /// </summary>
        public static object[] GetAvailableLanguage()
        {
            object[] result = null;
            List<object> objList = new List<object>();

            CEnum.LangComboBox dataObj;
            string availLangFolder = CLanguageHandler.GetLanguageFolder();
            if (Directory.Exists(availLangFolder))
            {
                string[] getFile = Directory.GetFiles(availLangFolder);

                if (getFile != null)
                {
                    for (int i = 0; i < getFile.Length; i++)
                    {
                        // Strips the folder path and the extension to get the bare file name, so
                        // "...\\language\\FR.lang" becomes "FR" whichever separator the path uses
                        // (under Mono the folder keeps its "\\" and the file name follows a "/").
                        // A mixed-case extension such as ".Lang" is not stripped, and the file then
                        // matches no language.
                        string strLang = Path.GetFileName(getFile[i]).Replace(".lang", "").Replace(".LANG", "").Trim();
                        dataObj = new Main.CEnum.LangComboBox();
                       
                        // Each branch compares the bare file name with the name the controller
                        // gives for one language, then sets a fixed ID and native description.
                        // These IDs must match the cases in GetSortedLangObj and GetLangDesc.
                        // Example: when ConvertSelectedLanguage(LANG_DE) returns the same text as
                        // the stripped file name, the entry gets ID DE and description Deutsch.
                        if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_EN_UK).Equals(strLang)){
                            dataObj.ID = "EN_UK";
                            dataObj.DESC = "English";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_ES).Equals(strLang)){
                            dataObj.ID = "ES";
                            dataObj.DESC = "Español";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_FR).Equals(strLang)){
                            dataObj.ID = "FR";
                            dataObj.DESC = "Français";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_PT).Equals(strLang)){
                            dataObj.ID = "PT";
                            dataObj.DESC = "Português";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_DE).Equals(strLang)){
                            dataObj.ID = "DE";
                            dataObj.DESC = "Deutsch";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_IT).Equals(strLang)){
                            dataObj.ID = "IT";
                            dataObj.DESC = "Italiano";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_UK).Equals(strLang)){
                            dataObj.ID = "UK";
                            dataObj.DESC = "Українська";
                        }
                        //Add Russian 2011-04-21
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_RU).Equals(strLang)){
                            dataObj.ID = "RU";
                            dataObj.DESC = "Русский";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_ZH).Equals(strLang)){
                            dataObj.ID = "ZH-CHS";
                            dataObj.DESC = "中文";
                        }

                        //Add Dutch 2012-02-20
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_DUT).Equals(strLang))
                        {
                            dataObj.ID = "DUT";
                            dataObj.DESC = "Nederlands";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_POL).Equals(strLang))
                        {
                            dataObj.ID = "POL";
                            dataObj.DESC = "Polski";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_CRO).Equals(strLang))
                        {
                            dataObj.ID = "CRO";
                            dataObj.DESC = "Hrvatski";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_HUN).Equals(strLang))
                        {
                            dataObj.ID = "HUN";
                            dataObj.DESC = "Magyar";
                        }
                        //Add Czech
                        else if (CLanguageHandler.GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage.LANG_CZE).Equals(strLang))
                        {
                            dataObj.ID = "CZE";
                            dataObj.DESC = "česky";
                        }

                        // A file matching no language leaves the ID unset and is left out of the
                        // list.
                        if (!(dataObj.ID == null || dataObj.ID.Equals("")))
                        {
                            objList.Add(dataObj);    
                        }
                        
                    }
                }
            }


            // With no matches, result stays null, which GetSortedLangObj hands straight back.
            if (objList != null && objList.Count > 0)
            {
                result = new object[objList.Count];
                result = objList.ToArray();
            }

            return GetSortedLangObj(result);
        }

        /// <summary>
        /// Orders entries by putting each one into a fixed 15-slot array indexed by its ID, then
        /// compacting the filled slots into a new array. Example: input IDs DE, EN_UK, FR land in
        /// slots 5, 0 and 3 and come out as EN_UK, FR, DE. Two entries with the same ID share a
        /// slot, so only the later one is kept. Null or empty input returns null.
        /// </summary>
        public static object[] GetSortedLangObj(object[] langObj)
        {
            object[] result = null;
            int currPos = 0;

            if (langObj != null && langObj.Length > 0)
            {
                currPos = 0;
                // The size matches the 15 IDs in the switch, whose slot numbers run from 0 to 14.
                result = new object[15];

                for (int i = 0; i < langObj.Length; i++)
                {
                    CEnum.LangComboBox candidate = (CEnum.LangComboBox)langObj[i];
                    switch (candidate.ID)
                    {
                        case "EN_UK":
                            currPos = 0;
                            break;
                        case "EN_US":
                            currPos = 1;
                            break;
                        case "ES":
                            currPos = 2;
                            break;
                        case "FR":
                            currPos = 3;
                            break;
                        case "PT":
                            currPos = 4;
                            break;
                        case "DE":
                            currPos = 5;
                            break;
                        case "IT":
                            currPos = 6;
                            break;
                        case "RU":
                            currPos = 7;
                            break;
                        case "UK":
                            currPos = 8;
                            break;
                        case "ZH-CHS":
                            currPos = 9;
                            break;
                        case "DUT":
                            currPos = 10;
                            break;
                        case "POL":
                            currPos = 11;
                            break;
                        case "CRO":
                            currPos = 12;
                            break;
                        case "HUN":
                            currPos = 13;
                            break;
                        case "CZE":
                            currPos = 14;
                            break;
                    }

                    result[currPos] = candidate;
                }
            }


            // Drops the empty slots left by languages that are not installed.
            List<object> resultList = new List<object>();
            if (result != null)
            {
                for (int i = 0; i < result.Length; i++)
                {
                    if (result[i] != null)
                    {
                        resultList.Add(result[i]);
                    }
                }

                if (resultList.Count > 0)
                {
                    result = new object[resultList.Count];
                    result = resultList.ToArray();
                }

            }


            return result;
        }

        /// <summary>
        /// Maps a language ID to its name in that language; both English IDs give English, and any
        /// other code returns null.
        /// </summary>
        public static string GetLangDesc(string langCode)
        {
            string result = langCode;

            switch (langCode)
            {
                case "EN_UK":
                    return "English";
                case "EN_US":
                    return "English";
                case "ES":
                    return "Español";
                case "FR":
                    return "Français";
                case "PT":
                    return "Português";
                case "DE":
                    return "Deutsch";
                case "IT":
                    return "Italiano";
                case "UK":
                    return "Українська";
                case "RU":
                    return "Русский";
                case "ZH-CHS":
                    return "中文";
                case "DUT":
                    return "Nederlands";
                case "POL":
                    return "Polski";
                case "CRO":
                    return "Hrvatski";
                case "HUN":
                    return "Magyar";
                case "CZE":
                    return "česky";
            }

            return null;

        }

        /// <summary>
        /// The returned string is the file-name stem that GetAvailableLanguage compares with each
        /// language file.
        /// </summary>
        public static string GetAvailLangStr(LanguageController.LanguageDataManager.AvailableLanguage lang)
        {
            return LanguageController.LanguageControllerMain.GetInstance.ConvertSelectedLanguage(lang);
        }

        /// <summary>
        /// Asks the controller for the pre-translated text rows of the given language, read from
        /// the language folder.
        /// </summary>
        public static DataRow[] GetDefTransFunctList(string langId)
        {
            return LanguageController.LanguageControllerMain.GetInstance.GetPreTranslatedText(CLanguageHandler.GetLanguageFolder(), langId);
        }
    }
}
