// Stand-in for RKLib.ExportData (a third-party export DLL that no package registry serves):
// only the members ExcelExport calls. Writes the table with a header row of column names, as a
// SpreadsheetML 2003 workbook (opened by spreadsheet programs as an Excel file).
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;

namespace RKLib.ExportData
{
    public class Export
    {
        public enum ExportFormat { Excel = 2 }

        /// <param name="appType">"Win" for desktop programs; nothing else is needed here.</param>
        public Export(string appType)
        {
        }

        public void ExportDetails(DataTable table, ExportFormat format, string fileName)
        {
            var rows = new List<object[]>();
            var header = new List<object>();
            foreach (DataColumn column in table.Columns)
                header.Add(column.ColumnName);
            rows.Add(header.ToArray());
            foreach (DataRow row in table.Rows)
                rows.Add(row.ItemArray);

            var text = new StringBuilder();
            text.AppendLine("<?xml version=\"1.0\"?>");
            text.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            text.AppendFormat("<Worksheet ss:Name=\"{0}\"><Table>", SecurityElement.Escape(table.TableName)).AppendLine();
            foreach (object[] cells in rows)
            {
                text.Append("<Row>");
                foreach (object cell in cells)
                {
                    double number;
                    string value = System.Convert.ToString(cell);
                    bool isNumber = double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
                    text.AppendFormat("<Cell><Data ss:Type=\"{0}\">{1}</Data></Cell>", isNumber ? "Number" : "String",
                        isNumber ? number.ToString("R", CultureInfo.InvariantCulture) : SecurityElement.Escape(value));
                }
                text.AppendLine("</Row>");
            }
            text.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }
    }
}
