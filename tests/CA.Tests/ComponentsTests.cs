/*
 * Exercises three components: CSVReader and XMLReader, which turn a file into a DataTable, and
 * CMessageBox, a modal dialog. The file tests write a temp file, parse it, check the columns and
 * rows, and delete the file in finally even when an assert fails. The dialog test presses a button
 * from a WinForms timer while showMsg blocks in its modal loop.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Components.CDialog;
using Components.CSVParser;
using Components.XMLParser;
using Xunit;

namespace CA.Tests
{
    public class ComponentsTests
    {
        [Fact]
        public void CsvReaderReadsQuotedFieldsAndNumbersTheFileRows()
        {
            string path = Path.GetTempFileName();
            try
            {
                // The CSV has a quoted header with an embedded newline, a quoted comma, a blank
                // line, doubled quotes and a quoted field spanning two lines. Traced row numbers:
                // header is row 1, "Smith, Anna" row 2, the blank row 3 is dropped, and "Say" is
                // row 4.
                File.WriteAllText(path, "\"Contact Name\n  Max: 32\",Phone\r\n\"Smith, Anna\",101\r\n\r\n\"Say \"\"hi\"\"\",\"20\n2\"\r\n");
                DataTable table = new CSVReader().ReadParser(path);

                // The reader appends an "Excel Row Index" column after the file's own columns.
                Assert.Equal(new[] { "Contact Name\n  Max: 32", "Phone", "Excel Row Index" },
                    table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal(new object[] { "Smith, Anna", "101", "2" }, table.Rows[0].ItemArray);
                // Doubled quotes collapse to one, and the index "4" shows that a newline inside
                // quotes does not start a new row.
                Assert.Equal(new object[] { "Say \"hi\"", "20\n2", "4" }, table.Rows[1].ItemArray);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void XmlReaderReadsTheRowsOfTheFile()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<NewDataSet><Contact><Name>Anna</Name><Phone>101</Phone></Contact>"
                    + "<Contact><Name>Ben</Name><Phone>102</Phone></Contact></NewDataSet>");
                DataTable table = XMLReader.Import(path);

                Assert.Equal(2, table.Rows.Count);
                // Values come back as strings, and column names are the XML element names.
                Assert.Equal("Ben", table.Rows[1]["Name"]);
                Assert.Equal("102", table.Rows[1]["Phone"]);
                // The XML reader adds the same row-index column as the CSV reader.
                Assert.True(table.Columns.Contains("Excel Row Index"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MessageBoxReturnsTheButtonPressed()
        {
            using (CMessageBox box = new CMessageBox())
            using (Timer timer = new Timer())
            {
                // The timer runs inside the dialog's modal loop and presses "No".
                timer.Interval = 200;
                // The timer is stopped first, so the click happens once.
                timer.Tick += delegate
                {
                    timer.Stop();
                    // The search goes one level down, through the dialog's direct child controls
                    // to their buttons. Single fails unless exactly one button reads "No".
                    Button no = box.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())
                        .OfType<Button>().Single(b => b.Text == "No");
                    no.PerformClick();
                };
                timer.Start();

                // showMsg blocks until the dialog closes and returns the pressed button as a
                // DialogResult.
                DialogResult result = box.showMsg("Delete?", CMessageBox.buttontype.YesNo, "Test", CMessageBox.iconType.Question);

                Assert.Equal(DialogResult.No, result);
            }
        }
    }
}
