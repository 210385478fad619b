/*
 * Builds a PrintDocument for the current measurement. GetDocument names the job from the client
 * title and the measurement's file name, and it wires two page handlers. Before each page,
 * portrait orientation and fixed margins are set. Each page is then drawn by a new PrintService,
 * built from the current app settings and the main form's chart, with a unit change on Mono
 * printers.
 */
namespace ThermoLogger
{
    using System.Drawing.Printing;
    using System.IO;
    using ThermoLogger.Configuration;
    using ThermoLogger.Domain;

    public class MeasurementPrint
    {
        private readonly frmZaldavikMain _mainForm;
        /// <summary>
        /// Fetched from ApplicationContextService on every access, so a context set later is picked
        /// up.
        /// </summary>
        private ApplicationContext _appContext { get { return ApplicationContextService.Get(); } }

        private Client _client
        {
            get
            {
                return _appContext.Client;
            }
        }

        public MeasurementPrint(frmZaldavikMain mainForm)
        {
            _mainForm = mainForm;
        }

        public PrintDocument GetDocument()
        {
            var pd = new PrintDocument();

            // Example: title "Lab" and path "C:\runs\a.tlg" give the job name "Lab - a.tlg"; an
            // empty path gives just "Lab".
            if (_appContext.Measurement.FilePath != "")
                pd.DocumentName = string.Format("{0} - {1}", _client.Title, Path.GetFileName(_appContext.Measurement.FilePath));
            else
                pd.DocumentName = _client.Title;

            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            pd.QueryPageSettings += new QueryPageSettingsEventHandler(pd_QueryPageSettings);
            return pd;
        }

        private void pd_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            // These margins are in hundredths of an inch, so 30 is 0.3 inch on each side.
            Margins theMargins = new Margins(30, 30, 30, 30);
            e.PageSettings.Landscape = false;
            e.PageSettings.Margins = theMargins;
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Settings are read afresh for every page because a new PrintService is made per page.
            var printService = new PrintService(SettingsHelper.GetAppSettings(), _mainForm.ExtChart);
            // Mono's printer (not preview) Graphics leaves text and cut images in 1/100 inch: draw in points.
            if (System.Type.GetType("Mono.Runtime") != null && !((PrintDocument)sender).PrintController.IsPreview)
            {
                e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
                // 100 units of 1/100 inch make one inch, which is 72 points, so the factor 0.72
                // keeps every size as drawn.
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            printService.PrintPage(e);
        }
    }
}
