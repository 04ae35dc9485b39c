/*
 * Remembers, for each kind of file-browse dialog, the folder that dialog should open in next time.
 * Each dialog kind maps to a column of the app info table. UpdateLastOpenFilePath writes the value
 * through CWrapManager and saves the table. GetLastOpenFilePath reads it back from the buffered
 * first row and falls back to a fixed per-kind default when nothing usable is stored. Failures are
 * written to the error log and never thrown to the caller.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

using CA.Main;
using CA.DataBase;
using CA.Common;

using LoggerIF;
using System.Data.OleDb;

namespace CA.Common
{
    public class CLastFileOpenPathHelper
    {
        #region "Declare"
        /// <summary>
        /// Created on the first read of GetInstance and reused after that; the public constructor
        /// still lets callers make separate instances.
        /// </summary>
        private static CLastFileOpenPathHelper m_This;
        /// <summary>
        /// OpenFilePathColumnName gives ImportExportBrowseXMLCSVFile no column, so its name comes
        /// back empty. Indexing the row with that empty name throws, which is caught, and
        /// GetLastOpenFilePath then returns the Documents folder.
        /// </summary>
        public enum eOpenFileBrowser : int
        {
            FunctionListOptionIcon,
            AddModifyContactPopUpImageFile,
            AddModifyContactPopUpRingFile,
            OptionBrowseLanguageFile,
            OptionBrowseRingDoorphoneFile,
            OptionBrowseRingOutsideFile,
            OptionBrowseRingIntercomFile,
            OptionBrowseRingSensorFile,
            ImportExportBrowseXMLCSVFile
        }
        #endregion End Declare

        #region "Constructor and Property"
        public CLastFileOpenPathHelper() { }
        public static CLastFileOpenPathHelper GetInstance
        {
            get
            {
                if (m_This == null)
                {
                    m_This = new CLastFileOpenPathHelper();
                }
                return m_This;
            }
        }
        #endregion End Constructor and Property

        #region "OpenDialog Default"
        /// <summary>
        /// 開啟檔案對話框 Default Path
        /// </summary>
        public void UpdateLastOpenFilePath(eOpenFileBrowser eOpenFileType, string strValue)
        {
            try
            {
                // Set and UpdateTable run only when Find returns true. Otherwise the call changes
                // nothing and logs nothing.
                bool bOK = CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo);
                if (bOK)
                {
                    // The column is chosen by OpenFilePathColumnName. Any kind it does not map
                    // produces an empty name here, and whatever that causes is caught below.
                    CWrapManager.Set(OpenFilePathColumnName(eOpenFileType), strValue);
                    CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLastFileOpenPathHelper][UpdateLastOpenFilePath] " + ex.Message);
            }
        }

        /// <summary>
        /// 開啟檔案對話框 Default Path
        /// </summary>
        public string GetLastOpenFilePath(eOpenFileBrowser eOpenFileType)
        {
            string strDefaultPath = string.Empty;
            try
            {
                // This reads from the in-memory CDataBuffer table, not through CWrapManager. If
                // that table has no rows, Rows[0] throws, the exception is logged, and the default
                // path below is used.
                DataRow drAppInfo = CDataBuffer.dtblAppInfo.Rows[0];
                // A DBNull cell converts to an empty string, which the next check treats as unset.
                strDefaultPath = drAppInfo[OpenFilePathColumnName(eOpenFileType)].ToString();
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLastFileOpenPathHelper][UpdateLastOpenFilePath] " + ex.Message);
            }

            // An empty stored value means no folder has been remembered yet, so the per-kind
            // default takes its place.
            if (strDefaultPath == string.Empty)
            {
                strDefaultPath = OpenFileDialogDefaultPath(eOpenFileType);

            }

            return strDefaultPath;
        }

        /// <summary>
        /// Returns an empty string for an enum value with no case. It also returns an empty string
        /// if building a path throws, after logging the error.
        /// </summary>
        public string OpenFileDialogDefaultPath(eOpenFileBrowser eOpenFileType)
        {
            string strPath = string.Empty;
            try
            {
                switch (eOpenFileType)
                {
                    case eOpenFileBrowser.AddModifyContactPopUpImageFile:
                        strPath = CDB_SETTING.m_defaultPath;
                        break;
                    case eOpenFileBrowser.AddModifyContactPopUpRingFile:
                        strPath = CDB_SETTING.m_defaultPath;
                        break;
                    case eOpenFileBrowser.FunctionListOptionIcon:
                        strPath = CDB_SETTING.m_defaultPath;
                        break;
                    case eOpenFileBrowser.OptionBrowseLanguageFile:
                        // Directory.GetCurrentDirectory is the process working directory. It may
                        // differ from the startup folder that the ring-sound cases use.
                        strPath = Directory.GetCurrentDirectory() + @"\Language";
                        break;
                    case eOpenFileBrowser.OptionBrowseRingDoorphoneFile:
                    case eOpenFileBrowser.OptionBrowseRingOutsideFile:
                    case eOpenFileBrowser.OptionBrowseRingIntercomFile:
                    case eOpenFileBrowser.OptionBrowseRingSensorFile:
                        strPath = CLanguageHandler.GetAppStartUpPath() + @"\sound";
                        break;
                    case eOpenFileBrowser.ImportExportBrowseXMLCSVFile:
                        // SpecialFolder.Personal resolves to the user's Documents folder.
                        strPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLastFileOpenPathHelper][OpenFileDialogDefaultPath] " + ex.Message);
            }
            return strPath;
        }

        /// <summary>
        /// There is no try here, and unmatched values simply return an empty string. The returned
        /// names must match column names in the app info table exactly.
        /// </summary>
        public string OpenFilePathColumnName(eOpenFileBrowser eOpenFileType)
        {
            string strColumnName = string.Empty;
            switch (eOpenFileType)
            {
                case eOpenFileBrowser.AddModifyContactPopUpImageFile:
                    strColumnName = "AddModifyContactPopUpImageFile";
                    break;
                case eOpenFileBrowser.AddModifyContactPopUpRingFile:
                    strColumnName = "AddModifyContactPopUpRingFile";
                    break;
                case eOpenFileBrowser.FunctionListOptionIcon:
                    strColumnName = "FunctionListOptionBrowseIcon";
                    break;
                case eOpenFileBrowser.OptionBrowseLanguageFile:
                    strColumnName = "OptionBrowseLanguageFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingDoorphoneFile:
                    strColumnName = "OptionBrowseRingDoorphoneFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingOutsideFile:
                    strColumnName = "OptionBrowseRingOutsideFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingIntercomFile:
                    strColumnName = "OptionBrowseRingIntercomFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingSensorFile:
                    strColumnName = "OptionBrowseRingSensorFile";
                    break;
            }
            return strColumnName;
        }

        /// <summary>
        /// A non-empty ring file path wins over the stored folder. For example, C:\sounds\door.wav
        /// returns C:\sounds, while a bare door.wav has no directory part and falls through to
        /// GetLastOpenFilePath.
        /// </summary>
        public string GetLastOpenRingFilePath(string strRingFile, eOpenFileBrowser eOpenFileType)
        {
            string strPath = string.Empty;
            try
            {
                //獲取上次檔案路徑與檔名, 若為空, 則路徑為上次路徑; 若不為空, 則路徑為檔名不為空之路徑
                if (!string.IsNullOrEmpty(strRingFile))
                {
                    // For a root such as C:\ this gives null, so the Equals call below throws. The
                    // error is logged and an empty string is returned.
                    strRingFile = Path.GetDirectoryName(strRingFile);
                    if (!strRingFile.Equals(""))
                    {
                        strPath = strRingFile;
                        return strPath;
                    }
                }
                // This is reached when no ring file was given or it had no folder part; the stored
                // or default folder for the dialog kind is then used.
                strPath = GetLastOpenFilePath(eOpenFileType);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[CLastFileOpenPathHelper][UpdateLastOpenRingFilePath] " + ex.Message);
            }
            return strPath;
        }
        #endregion End OpenDialog Default
    }
}
