using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace Components.CSVParser
{
    /// <summary>
    /// Reads a CSV file (RFC 4180: fields separated by commas, a field in double quotes may
    /// hold commas, line breaks and doubled quotes) into a table of text columns named by the
    /// first record. Each row also gets the number of the file row it came from in the column
    /// "Excel Row Index" (the header is row 1), so that errors can name the row a spreadsheet
    /// shows. Empty lines are skipped but counted.
    /// </summary>
    public class CSVReader
    {
        public const string ROW_INDEX_COLUMN = "Excel Row Index";

        /// <summary>
        /// Returns the table, or null for a file without a header record. A file without a byte
        /// order mark is read as UTF-8.
        /// </summary>
        public DataTable ReadParser(string strFileName)
        {
            DataTable dtbl = null;
            using (StreamReader reader = new StreamReader(strFileName, Encoding.UTF8, true))
            {
                int rowNumber = 0;
                List<string> fields;
                while ((fields = ReadRecord(reader)) != null)
                {
                    rowNumber++;
                    if (dtbl == null)
                    {
                        dtbl = new DataTable();
                        foreach (string name in fields)
                        {
                            dtbl.Columns.Add(name);
                        }
                        dtbl.Columns.Add(ROW_INDEX_COLUMN);
                        continue;
                    }
                    if (fields.Count == 1 && fields[0].Length == 0)
                    {
                        continue;
                    }
                    DataRow row = dtbl.NewRow();
                    // Fields beyond the header are dropped; missing ones stay empty.
                    for (int i = 0; i < fields.Count && i < dtbl.Columns.Count - 1; i++)
                    {
                        row[i] = fields[i];
                    }
                    row[ROW_INDEX_COLUMN] = rowNumber.ToString();
                    dtbl.Rows.Add(row);
                }
            }
            return dtbl;
        }

        /// <summary>
        /// Reads one record, which may span lines inside quotes; null at the end of the file.
        /// </summary>
        private static List<string> ReadRecord(TextReader reader)
        {
            int c = reader.Read();
            if (c == -1)
            {
                return null;
            }
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            while (c != -1)
            {
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        if (reader.Peek() == '"')
                        {
                            field.Append('"');
                            reader.Read();
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append((char)c);
                    }
                }
                else if (c == '"')
                {
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && reader.Peek() == '\n')
                    {
                        reader.Read();
                    }
                    break;
                }
                else
                {
                    field.Append((char)c);
                }
                c = reader.Read();
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
