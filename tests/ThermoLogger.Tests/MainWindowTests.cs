/*
 * Drives the main window and its chart as a user would: opening files, setup and property dialogs,
 * save prompts, help, drawing, scrolling, wheel zoom and mouse selection. The helpers create a
 * fresh application context, show a sized main window, call protected mouse handlers through
 * reflection, and save a sample measurement to a temporary .tl5 file. Dialogs are answered through
 * TestData.WithDialog, so the modal calls return without user input.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Thermologger.Chart;
using ThermoLogger;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.Domain.Setup;
using Xunit;
using ApplicationContext = ThermoLogger.ApplicationContext;

public class MainWindowTests
{
    static frmZaldavikMain ShowMainWindow(out ApplicationContext context)
    {
        context = ApplicationContextService.Create();
        // A fixed 1000×700 size gives the mouse coordinates used below a predictable place on the
        // chart.
        var mainWindow = new frmZaldavikMain { Width = 1000, Height = 700 };
        mainWindow.Show();
        return mainWindow;
    }

    static void Raise(Control control, string method, MouseEventArgs e)
    {
        // The mouse handlers on Control are protected, so they are looked up by name among the
        // non-public instance methods and invoked with the single event argument.
        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    static string SampleFile(ApplicationContext context)
    {
        // The sample measurement has the default machine, the sample envelope and three point
        // lists.
        var measurement = new MeasurementSetup().Create().Set(new SolderingMachineSetup().Get())
            .Set(new EnvelopeSetup().GetSample()).With(3).PointLists().Get();
        measurement.SolderingPaste = new SolderingPaste { Name = "SAC305", MeltingPoint = 217 };
        string file = TestData.TempFile(".tl5");
        // The file is written through the same service that Open reads back.
        new MeasurementService().Save(file, measurement, context);
        return file;
    }

    [Fact]
    public void OpenShowsTheMeasurement()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            // Right after creation, the window title is the client title.
            Assert.Equal(context.Client.Title, mainWindow.Text);
            string file = SampleFile(context);

            mainWindow.Open(file);
            Assert.Equal(3, mainWindow.ExtChart.PointSets.Count);
            // The last curve of the sample is the inner sensor.
            Assert.True(mainWindow.ExtChart.PointSets.Last.IsInnerSensor);
            Assert.Equal(new SolderingMachineSetup().Get().Zones, mainWindow.ExtChart.Zones);
            // The chart's zone times must equal those the opened measurement computes, which shows
            // that Open also replaced context.Measurement.
            Assert.Equal(context.Measurement.GetZoneTimes(), mainWindow.ExtChart.ZoneTimes);
            Assert.True(mainWindow.ExtChart.Envelope.HasData);
            Assert.Equal(217m, mainWindow.ExtChart.MeltingPoint);
        }
    }

    [Fact]
    public void NewMeasurementShowsTheChosenZonesEnvelopeAndMeltingPoint()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            var machine = new SolderingMachineSetup().Get();
            var paste = new SolderingPaste { Name = "SAC305", MeltingPoint = 217 };
            var envelope = new EnvelopeSetup().GetSample();
            context.AppData.SolderingMachines.Add(machine);
            context.AppData.SolderingPastes.Add(paste);
            context.AppData.Envelopes.Add(envelope);
            // All four master-data lists are filled, so the setup dialog can complete.
            context.AppData.Boards.Add(new Board { Name = "Board A" });

            TestData.WithDialog(() => new frmSetupProjectOpener(mainWindow).ShowSetupDlg(), dialog =>
            {
                var setup = (frmSetupProject)dialog;
                setup.cbSolderingMachine.SelectedItem = machine;
                setup.cbSolderingPaste.SelectedItem = paste;
                setup.cbEnvelope.SelectedItem = envelope;
                dialog.DialogResult = DialogResult.OK;
            });

            Assert.Equal(machine.Zones, mainWindow.ExtChart.Zones);
            // Five zones of 100, as computed from the default machine.
            Assert.Equal(new decimal[] { 100, 100, 100, 100, 100 }, mainWindow.ExtChart.ZoneTimes);
            Assert.True(mainWindow.ExtChart.Envelope.HasData);
            Assert.Equal(217m, mainWindow.ExtChart.MeltingPoint);
        }
    }

    [Fact]
    public void TheSetupDialogsNavigationButtonNamesWhereItGoes()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            context.AppData.SolderingMachines.Add(new SolderingMachineSetup().Get());
            context.AppData.SolderingPastes.Add(new SolderingPaste { Name = "SAC305" });
            context.AppData.Envelopes.Add(new EnvelopeSetup().GetSample());
            context.AppData.Boards.Add(new Board { Name = "Board A" });
            var labels = new System.Collections.Generic.List<string>();
            // Opened on the read-data tab, as File › Read logger data does; then back and forth.
            TestData.WithDialog(() => new frmSetupProjectOpener(mainWindow).ShowSetupDlgSecondTab(), dialog =>
            {
                // The same button changes its caption on each click.
                var button = (Button)dialog.Controls.Find("btnNext", true).Single();
                labels.Add(button.Text);
                button.PerformClick();
                labels.Add(button.Text);
                button.PerformClick();
                labels.Add(button.Text);
                dialog.DialogResult = DialogResult.Cancel;
            });
            string back = ThermoLogger.ResourceFiles.ResxFrmMain.frmSetupProj_Back, next = ThermoLogger.ResourceFiles.ResxFrmMain.frmSetupProj_Next;
            // The dialog opens on the read-data tab, so the button first says Back, then Next
            // after one click, then Back again.
            Assert.Equal(new[] { back, next, back }, labels);
        }
    }

    [Fact]
    public void PropertiesChangeTheMasterDataAndUserAndKeepTheCurves()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            mainWindow.Open(SampleFile(context));
            var paste = new SolderingPaste { Name = "SN100C", MeltingPoint = 227 };
            context.AppData.SolderingPastes.Add(paste);

            TestData.WithDialog(() => new frmSetupProjectOpener(mainWindow).ShowDataPropDlg(), dialog =>
            {
                var properties = (frmDataProperties)dialog;
                properties.tbUsername.Text = "Second tester";
                properties.cbSolderingPaste.SelectedItem = paste;
                dialog.DialogResult = DialogResult.OK;
            });

            // Only the user name and the paste change. The machine zones and the three curves stay
            // as they were.
            Assert.Equal("Second tester", context.DocumentUserName);
            Assert.Equal(paste, context.Measurement.SolderingPaste);
            Assert.Equal(227m, mainWindow.ExtChart.MeltingPoint);
            Assert.Equal(new SolderingMachineSetup().Get().Zones, context.Measurement.SolderingMachine.Zones);
            Assert.Equal(3, mainWindow.ExtChart.PointSets.Count);
        }
    }

    [Fact]
    public void LeavingAModifiedMeasurementAsksAndOnlyYesSaves()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            string file = SampleFile(context);
            mainWindow.Open(file);
            byte[] unchanged = File.ReadAllBytes(file);
            context.DocumentUserName = "Changed";
            context.IsDocumentModified = true;

            // Answering No allows the close and leaves the saved file byte for byte unchanged.
            TestData.WithDialog(() => Assert.True(mainWindow.CheckModifiedConfirmClose()), box => box.DialogResult = DialogResult.No);
            Assert.Equal(unchanged, File.ReadAllBytes(file));

            // The flag is set again so that the second call is sure to ask.
            context.IsDocumentModified = true;
            TestData.WithDialog(() => Assert.True(mainWindow.CheckModifiedConfirmClose()), box => box.DialogResult = DialogResult.Yes);
            // Answering Yes saves and clears the modified flag. Reopening the file into a fresh
            // context shows the new user name.
            Assert.False(context.IsDocumentModified);
            var reopened = ApplicationContextService.Create();
            new MeasurementService().Get(file, reopened);
            Assert.Equal("Changed", reopened.DocumentUserName);
        }
    }

    [Fact]
    public void HelpWithoutAHelpFileSaysSo()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            string message = null;
            TestData.WithDialog(() => TestData.Call(mainWindow, "menuItemHelp_Click", mainWindow, System.EventArgs.Empty), box =>
            {
                message = TestData.MessageText(box);
                box.DialogResult = DialogResult.OK;
            });
            // With no help file present, the help menu shows the HelpNotFound message.
            Assert.Equal(ThermoLogger.ResourceFiles.ResxFrmMain.HelpNotFound, message);
        }
    }

    [Fact]
    public void AFileThatIsNoMeasurementIsReportedAndTheShownOneStays()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            mainWindow.Open(SampleFile(context));
            Measurement shown = context.Measurement;
            string text = TestData.TempFile(".tl5"), xml = TestData.TempFile(".tl5");
            File.WriteAllText(text, "no measurement");
            // One file is plain text and the other is well-formed XML with the wrong root; both
            // must be rejected.
            File.WriteAllText(xml, "<catalog/>");
            foreach (string file in new[] { text, xml })
            {
                string message = null;
                TestData.WithDialog(() => mainWindow.Open(file), box => { message = TestData.MessageText(box); box.DialogResult = DialogResult.OK; });
                Assert.Equal(UsbDeviceMessages.ERROR_READING_FILE, message);
                // After each error, the measurement shown before stays the same instance.
                Assert.Same(shown, context.Measurement);
            }
            // The service itself throws InvalidDataException for the XML file, and the window
            // turns that into the reading-error message.
            Assert.Throws<InvalidDataException>(() => new MeasurementService().Get(xml, context));
        }
    }

    [Fact]
    public void PropertiesOfferNoDetailsForWhatTheMeasurementLacks()
    {
        // A fresh context holds no measurement, so none of the four detail buttons may be enabled.
        ApplicationContextService.Create();
        using (var properties = new frmDataProperties())
            foreach (string name in new[] { "btnSolderingMachineDetail", "btnSolderingPasteDetail", "btnEnvelopeDetail", "btnBoardDetail" })
                Assert.False(properties.Controls.Find(name, true)[0].Enabled);
    }

    [Fact]
    public void ChartDrawsAViewThatStartsAtTheLastSample()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            mainWindow.Open(SampleFile(context));
            var chart = mainWindow.ExtChart;
            // A view starting at the last sample leaves at most one point to draw. The test passes
            // if Print does not throw.
            chart.GridStart = new PointF(chart.PointSets.MaxPointCount - 1, 0);
            using (var bitmap = new Bitmap(800, 600))
            using (var graphics = Graphics.FromImage(bitmap))
                chart.Print(graphics, new Rectangle(0, 0, 800, 600));
        }
    }

    [Fact]
    public void AReferenceAtAnotherRateIsDrawnAtTheSameTimesWhenScrolled()
    {
        var measurement = new Measurement();
        var curves = new PointSets();
        // A peak at 20 s: the active curve at 0.5 1/s, the reference at 1 1/s.
        curves.Add(new PointList(measurement, Enumerable.Range(0, 20).Select(i => i == 10 ? 50.0 : 0)) { Style = { LineColor = Color.Red } });
        // The reference has twice as many samples. RefScale 0.5 maps its peak at index 20 to index
        // 10, the same place as the active curve's peak.
        curves.Add(new PointList(measurement, Enumerable.Range(0, 40).Select(i => i == 20 ? 80.0 : 0)) { IsReference = true, RefScale = 0.5, Style = { LineColor = Color.Blue } });
        using (var bitmap = new Bitmap(100, 100))
        using (var graphics = Graphics.FromImage(bitmap))
        {
            // Scrolled to 4-24 s, 10 pixels a second of the active curve.
            var paint = new PaintInfoData { DrawingCanvas = new Rectangle(0, 0, 100, 100), DrawingScale = new PointF(10, 1) };
            // With the view starting at sample 2 and 10 pixels per sample, the peak lands at x =
            // (10 − 2) × 10 = 80.
            new DrawerGraph(curves, new Size(10, 100), new PointF(2, 0)).DrawGraph(paint, graphics, new Pen(Color.Black));
            // The red peak of 50 in a canvas 100 pixels tall is at y = 100 − 50 = 50, and the blue
            // peak of 80 is at y = 20.
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(80, 50).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(80, 20).ToArgb());
        }
    }

    [Fact]
    public void VerticalScrollKeepsItsPlaceAndTheChartKeepsPaintingItself()
    {
        using (var chart = new ExtChart { Width = 400, Height = 400, UseComponentScaleY = false, GridMax = new Point(100, 2000) })
        {
            var bar = chart.Controls.OfType<VScrollBar>().Single();
            chart.UpdateScrollBars(0, 300);
            chart.GridScale = new PointF(1, 1);
            // Changing the grid scale must keep the vertical position set through the scroll bars.
            Assert.Equal(300, chart.GridStart.Y);

            chart.GridStart = new PointF(0, 500);
            chart.SetVScrollBarToGridPos();
            // The bar runs in negative values, so grid position 500 maps to about −500 −
            // LargeChange, with one unit of rounding allowed either way.
            Assert.InRange(bar.Value, -501 - bar.LargeChange, -499 - bar.LargeChange);

            chart.DoubleBuffer = false;
            // Turning double buffering off must still leave UserPaint set, so the chart keeps
            // painting itself. GetStyle is protected, so it is called through TestData.
            Assert.True((bool)TestData.Call(chart, "GetStyle", ControlStyles.UserPaint));
        }
    }

    [Fact]
    public void WheelZoomStopsAtTheScaleLimits()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            for (int i = 0; i < 200; i++)
                Raise(mainWindow.ExtChart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 300, 120));
            Assert.Equal(AppData.ScaleMaxValue, mainWindow.ExtChart.GridScale.X);

            for (int i = 0; i < 400; i++)
                Raise(mainWindow.ExtChart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 300, -120));
            // Enough notches down must clamp it at ScaleMinValue.
            Assert.Equal(AppData.ScaleMinValue, mainWindow.ExtChart.GridScale.X);
        }
    }

    [Fact]
    public void DragSelectsARegionAndDragInsideMovesIt()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            var chart = mainWindow.ExtChart;
            Raise(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 300, 0));
            Raise(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 400, 300, 0));
            Raise(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 400, 300, 0));
            Assert.True(chart.SelectedRegion.IsSet);
            int start = chart.SelectedRegion.Start, end = chart.SelectedRegion.End;
            // The region ends are the grid positions of the press and release points, cut to whole
            // numbers.
            Assert.Equal((int)chart.Component2GridX(200), start);
            Assert.Equal((int)chart.Component2GridX(400), end);

            Raise(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
            Raise(chart, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 350, 300, 0));
            Raise(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 350, 300, 0));
            // Dragging inside the region shifts both ends by the difference of the truncated grid
            // positions.
            int offset = (int)chart.Component2GridX(350) - (int)chart.Component2GridX(300);
            Assert.Equal(start + offset, chart.SelectedRegion.Start);
            Assert.Equal(end + offset, chart.SelectedRegion.End);

            Raise(chart, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 600, 300, 0));
            Raise(chart, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 600, 300, 0));
            // A click outside the region with no drag clears the selection.
            Assert.False(chart.SelectedRegion.IsSet);
        }
    }
}
