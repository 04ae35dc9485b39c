using System.Data;
using Components.CSVParser;

namespace Components.XMLParser
{
    /// <summary>
    /// Reads a table written by XMLWriter (or any XML a DataSet reads). As with CSVReader, the
    /// table gets an "Excel Row Index" column; it stays empty, because an XML file has no
    /// spreadsheet rows, and callers then count rows from the top.
    /// </summary>
    public static class XMLReader
    {
        /// <summary>
        /// Returns the first table of the file, or null when the file holds none.
        /// </summary>
        public static DataTable Import(string strFileName)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(strFileName);
            if (ds.Tables.Count == 0)
            {
                return null;
            }
            DataTable dtbl = ds.Tables[0];
            if (!dtbl.Columns.Contains(CSVReader.ROW_INDEX_COLUMN))
            {
                dtbl.Columns.Add(CSVReader.ROW_INDEX_COLUMN);
            }
            return dtbl;
        }
    }
}
