using System;
using System.Data;
using System.IO;
using System.Text;

namespace Components.CSVParser
{
    /// <summary>
    /// Writes a table as a CSV file that CSVReader and spreadsheets read back: UTF-8 with a byte
    /// order mark, CR LF between records, and a field in double quotes (quotes doubled) when it
    /// holds a comma, a quote or a line break.
    /// </summary>
    public static class CSVWriter
    {
        /// <summary>
        /// Returns false when the file cannot be written (for example, it is open elsewhere).
        /// </summary>
        public static bool WriteToCSV(string strFileName, DataTable dtbl, bool bWriteHeader)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(strFileName, false, Encoding.UTF8))
                {
                    string[] fields = new string[dtbl.Columns.Count];
                    if (bWriteHeader)
                    {
                        for (int i = 0; i < fields.Length; i++)
                        {
                            fields[i] = Quote(dtbl.Columns[i].ColumnName);
                        }
                        writer.Write(string.Join(",", fields) + "\r\n");
                    }
                    foreach (DataRow row in dtbl.Rows)
                    {
                        for (int i = 0; i < fields.Length; i++)
                        {
                            fields[i] = Quote(row[i] == DBNull.Value ? string.Empty : row[i].ToString());
                        }
                        writer.Write(string.Join(",", fields) + "\r\n");
                    }
                }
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

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }
    }
}
