/*
 * Prints a measurement page by delegating the drawing to a DrawerMeasurement built from the
 * settings and chart passed to the constructor.
 */
using System.Drawing;
using System.Drawing.Printing;
using ThermoLogger.Configuration;

namespace ThermoLogger
{
    public class PrintService
    {
        private readonly DrawerMeasurement _drawerMeasurementGraphics;

        public PrintService(SettingsMutable settingsMutable, IChart chart)
        {
            _drawerMeasurementGraphics = new DrawerMeasurement(settingsMutable, chart);
        }

        public void PrintPage(PrintPageEventArgs e)
        {
            // The margin bounds are recomputed from the page size and the export page margin,
            // replacing those of the print event. Setting HasMorePages to false ends the job after
            // this single page.
            PrintPage(e.Graphics, new PageProperties(e){MarginBounds = Rectangle.Round(PagePropertiesHelper.GetMarginedPaperRectangle(e.PageBounds.Size, SettingsExport.PageMargin))});
            e.HasMorePages = false;
        }

        public void PrintPage(Graphics graphics, PageProperties pageProperties)
        {
            _drawerMeasurementGraphics.DrawPage(pageProperties, graphics);
        }
    }
}
