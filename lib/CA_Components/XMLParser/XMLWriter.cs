using System;
using System.Data;
using System.IO;

namespace Components.XMLParser
{
    /// <summary>
    /// Writes a table as an XML file with its schema, so that XMLReader gets back every column,
    /// with its name and type, even one that is empty in every row.
    /// </summary>
    public static class XMLWriter
    {
        private const string DEFAULT_TABLE_NAME = "Contact";

        /// <summary>
        /// Returns false when the file cannot be written (for example, it is open elsewhere).
        /// </summary>
        public static bool WriteToXML(string strFileName, DataTable dtbl)
        {
            if (string.IsNullOrEmpty(dtbl.TableName))
            {
                dtbl.TableName = DEFAULT_TABLE_NAME;
            }
            try
            {
                dtbl.WriteXml(strFileName, XmlWriteMode.WriteSchema);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
