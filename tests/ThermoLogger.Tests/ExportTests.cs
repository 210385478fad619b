/*
 * Exports a measurement to a SpreadsheetML workbook and to a PDF, then reads the written files
 * back to check what they contain. The Excel test parses the file as XML in the spreadsheet
 * namespace. The PDF test checks only the file header and the presence of an image object.
 */
using System.IO;
using System.Xml;
using Export;
using ThermoLogger;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.Domain.Setup;
using Xunit;

public class ExportTests
{
    [Fact]
    public void ExcelExportWritesTimeColumnAndOneColumnPerProbe()
    {
        // At two values per second, the three samples fall at 0, 0.5 and 1 s.
        var measurement = new Measurement { ValuesPerSecond = 2 };
        measurement.PointSets.Add(new PointList(measurement, new[] { 20.5, 21.5, 22.5 }) { Style = { Caption = "Sensor 1" } });
        measurement.PointSets.Add(new PointList(measurement, new[] { 30.0, 31.0, 32.0 }) { Style = { Caption = "Sensor 2" } });
        // The inner sensor gets a column of values, but the header asserted below shows that it is
        // left out of the export.
        measurement.PointSets.Add(new PointList(measurement, new[] { 25.0, 25.0, 25.0 }) { IsInnerSensor = true, Style = { Caption = "NTC" } });
        string file = TestData.TempFile(".xls");

        ExcelExport.DoExport(measurement, file);

        var doc = new XmlDocument();
        doc.Load(file);
        var nsm = new XmlNamespaceManager(doc.NameTable);
        nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
        XmlNodeList rows = doc.SelectNodes("//ss:Row", nsm);
        // One header row plus one row per sample gives 1 + 3 = 4.
        Assert.Equal(4, rows.Count);
        // InnerText joins the header cells with no separator: the time caption followed by the two
        // probe captions.
        Assert.Equal("Time in secondsSensor 1Sensor 2", rows[0].InnerText);
        // The last row holds time 1 and the third sample of each probe; 32.0 is written as "32".
        Assert.Equal(new[] { "1", "22.5", "32" }, Cells(rows[3], nsm));
    }

    /// <summary>
    /// Returns the text of each cell's ss:Data node in document order; cells without a Data node
    /// are skipped.
    /// </summary>
    static string[] Cells(XmlNode row, XmlNamespaceManager nsm)
    {
        XmlNodeList cells = row.SelectNodes("ss:Cell/ss:Data", nsm);
        var texts = new string[cells.Count];
        for (int i = 0; i < cells.Count; i++)
            texts[i] = cells[i].InnerText;
        return texts;
    }

    [Fact]
    public void PdfServiceDrawsThePageIntoAPdf()
    {
        var context = ApplicationContextService.Create();
        // The measurement comes from the setup builder with a board and two point lists, and its
        // curves are given to the chart that the PDF service draws.
        context.Measurement = new MeasurementSetup().Create().Set(new BoardSetup().Get()).With(2).PointLists().Get();
        var chart = new Thermologger.Chart.ExtChart();
        chart.PointSets = context.Measurement.PointSets;
        var settings = new SettingsMutable { CompanyContact = "ACME", LastUsername = "Tester" };

        var document = new PdfService(settings, chart).GetDocument();
        // The header, chart and footer must all fit on a single page.
        Assert.Equal(1, document.PageCount);
        string file = TestData.TempFile(".pdf");
        document.Save(file);

        Assert.StartsWith("%PDF", File.ReadAllText(file).Substring(0, 4));
        // A "/Image" entry shows that the chart was embedded as an image.
        Assert.Contains("/Image", File.ReadAllText(file));
    }
}
