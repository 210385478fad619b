/*
 * Converts a measurement into a DataTable with a time column and one column per non-inner sensor,
 * then passes it to RKLib's Export to write an Excel file.
 */
using System;
using System.Data;
using RKLib.ExportData;
using ThermoLogger;
using ThermoLogger.Domain;
using Domain.Service.ResoureFiles;

namespace Export
{
    public class ExcelExport
    {
        public static void DoExport(Measurement measurementToExport, string filename)
        {            
            DataTable dt = ToDataTable(measurementToExport);

            RKLib.ExportData.Export export = new RKLib.ExportData.Export("Win");
            export.ExportDetails(dt, RKLib.ExportData.Export.ExportFormat.Excel, filename);
        }

        private static DataTable ToDataTable(Measurement m)
        {
            DataTable dt = new DataTable("Export");

            dt.Columns.Add("Time in seconds");

            // The row count comes from the first point set; later columns fill rows using their
            // own counts.
            for (int i = 0; i < m.PointSets[0].Count; i++)
            {
                decimal time = 1 / m.ValuesPerSecond * i;
                dt.Rows.Add(time.ToString());
            }

            for (int j = 0; j < m.PointSets.Count; j++)
            {
                if (!m.PointSets[j].IsInnerSensor)
                {
                    // Removes ; < > : $ % ' ! ? and . from the caption to form the column name.
                    // Two captions that become equal make Columns.Add throw.
                    dt.Columns.Add(m.PointSets[j].Style.Caption.Replace(";", "").Replace("<", "").Replace(">", "").Replace(":", "").Replace("$", "").Replace("%", "").Replace("'", "").Replace("!", "").Replace("?", "").Replace(".", ""));

                    for (int i = 0; i < m.PointSets[j].Count; i++)
                    {
                        // The column just added is the last one, so Columns.Count - 1 addresses
                        // it.
                        dt.Rows[i][dt.Columns.Count - 1] = m.PointSets[j][i];
                    }
                }

                
            }
            return dt;

            
        }
    }
}
