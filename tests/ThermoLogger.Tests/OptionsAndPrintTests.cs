/*
 * Shows the main window with a generated measurement of three point lists and a board, then checks
 * three things: the print preview renders exactly one portrait page, a sensor colour set in
 * AppData colours the matching chart curve, and a saved UI language applies to a newly built main
 * window. Each test first creates a fresh application context.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using ThermoLogger;
using ThermoLogger.Configuration;
using ThermoLogger.Domain.Setup;
using Xunit;

public class OptionsAndPrintTests
{
    static frmZaldavikMain ShowMainWindowWithMeasurement()
    {
        var mainWindow = new frmZaldavikMain { Width = 1000, Height = 700 };
        mainWindow.Show();
        // The measurement is opened through the window's display service, so the chart holds its
        // point sets.
        mainWindow.MeasurementDisplayService.Open(new MeasurementSetup().Create().Set(new BoardSetup().Get()).With(3).PointLists().Get());
        return mainWindow;
    }

    /// <summary>Needs a printer: on Mono, CUPS with its PDF queue (see README).</summary>
    [Fact]
    public void PrintPreviewRendersTheMeasurementOnOnePage()
    {
        ApplicationContextService.Create();
        using (var mainWindow = ShowMainWindowWithMeasurement())
        {
            PrintDocument document = new MeasurementPrint(mainWindow).GetDocument();
            // PreviewPrintController renders the pages to images instead of sending them to the
            // printer, and those images can then be inspected.
            var controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();

            PreviewPageInfo page = Assert.Single(controller.GetPreviewPageInfo());
            var image = (Bitmap)page.Image;
            // A page taller than it is wide means the page is in portrait orientation.
            Assert.True(image.Height > image.Width);
        }
    }

    [Fact]
    public void SensorColoursOfTheThemeColourTheCurves()
    {
        var context = ApplicationContextService.Create();
        // The colour at index 1 is expected on chart point set 1.
        context.AppData.SensorColors[1] = Color.FromArgb(255, 1, 2, 3);
        using (var mainWindow = ShowMainWindowWithMeasurement())
            Assert.Equal(Color.FromArgb(255, 1, 2, 3), mainWindow.ExtChart.PointSets[1].Style.LineColor);
    }

    [Fact]
    public void SavedLanguageAppliesAtTheNextStart()
    {
        ApplicationContextService.Create();
        var uiCulture = Thread.CurrentThread.CurrentUICulture;
        try
        {
            // A window built after the setting is saved stands in for the next start, and its
            // first menu must carry the German text.
            SettingsHelper.SetLanguage("de-De");
            using (var mainWindow = new frmZaldavikMain())
                Assert.Equal("&Datei", mainWindow.MainMenuStrip.Items[0].Text);
        }
        finally
        {
            // The finally block puts back English and the thread's UI culture, so later tests are
            // not left in German.
            SettingsHelper.SetLanguage("en-Gb");
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }
}
