/*
 * Checks that a measurement saved to a .tl5 file opens back equal, including its logger status
 * data and raw logger blocks, and that a saved file loaded as a reference becomes dashed curves
 * scaled to the active measurement. SampleMeasurement builds the shared fixture with the setup
 * builders, and it also installs a UsbDeviceDataService on the given context, because the logger
 * blocks are read through that service and the save writes its data.
 */
using System.Linq;
using ThermoLogger;
using ThermoLogger.Domain;
using ThermoLogger.Domain.Setup;
using Xunit;

public class MeasurementFileTests
{
    static Measurement SampleMeasurement(ApplicationContext context)
    {
        // The builders give a machine, a sample envelope, a board and three point lists.
        var measurement = new MeasurementSetup().Create()
            .Set(new SolderingMachineSetup().Get())
            .Set(new EnvelopeSetup().GetSample())
            .Set(new BoardSetup().Get())
            .With(3).PointLists().Get();
        measurement.SolderingPaste = new SolderingPaste { Name = "SAC305", MeltingPoint = 217.5 };
        measurement.Board.Name = "Board A";
        measurement.ValuesPerSecond = 2;
        measurement.MaxInnerTemp = 41.5;

        // The status frame lives on the context and not on the measurement, and the blocks below
        // are constructed with that same service.
        context.UsbDeviceDataService = new UsbDeviceDataService(TestData.StatusFrame());
        // Two raw data blocks are added so the round trip covers more than one block.
        measurement.ProbeDataBlockList.Add(new LoggerBlockData(context.UsbDeviceDataService, TestData.DataBlock(2000, 100, 200, 300, 400, 4095)));
        measurement.ProbeDataBlockList.Add(new LoggerBlockData(context.UsbDeviceDataService, TestData.DataBlock(2010, 110, 210, 310, 410, 4095)));
        return measurement;
    }

    [Fact]
    public void SavedMeasurementOpensBackEqualWithItsLoggerBlocks()
    {
        var context = ApplicationContextService.Create();
        context.DocumentUserName = "Tester";
        // The flag is set here so the assertion after saving shows that Save clears it.
        context.IsDocumentModified = true;
        var measurement = SampleMeasurement(context);
        string file = TestData.TempFile(".tl5");

        // Saved under a decimal comma, opened under a decimal point.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The file is written under a decimal comma and read under a decimal point, so any
        // culture-dependent number formatting would break the equality checks below.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        new MeasurementService().Save(file, measurement, context);
        Assert.False(context.IsDocumentModified);

        var reopenContext = ApplicationContextService.Create();
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        var reopened = new MeasurementService().Get(file, reopenContext);
        System.Threading.Thread.CurrentThread.CurrentCulture = culture;

        // The user name ends up on the reopening context, not on the measurement.
        Assert.Equal("Tester", reopenContext.DocumentUserName);
        Assert.Equal(file, reopened.FilePath);
        Assert.Equal(measurement.SolderingMachine, reopened.SolderingMachine);
        Assert.Equal(measurement.SolderingPaste, reopened.SolderingPaste);
        Assert.Equal(measurement.Envelope, reopened.Envelope);
        Assert.Equal(measurement.Board, reopened.Board);
        Assert.Equal(measurement.ValuesPerSecond, reopened.ValuesPerSecond);
        Assert.Equal(measurement.MaxInnerTemp, reopened.MaxInnerTemp);
        Assert.Equal(measurement.PointSets.Count, reopened.PointSets.Count);
        for (int i = 0; i < measurement.PointSets.Count; i++)
            Assert.Equal(measurement.PointSets[i].Where(v => v != 0), reopened.PointSets[i]);

        // Reading the file installs a service on the reopening context that carries the saved
        // status data.
        Assert.Equal(context.UsbDeviceDataService.Data, reopenContext.UsbDeviceDataService.Data);
        Assert.Equal(measurement.ProbeDataBlockList.Select(b => b.Data), reopened.ProbeDataBlockList.Select(b => b.Data));
        Assert.Equal(measurement.ProbeDataBlockList[1].GetSensorValues(), reopened.ProbeDataBlockList[1].GetSensorValues());
    }

    [Fact]
    public void AddReferenceGivesDashedCurvesOnTheActiveTimeScaleWithoutZeroLines()
    {
        var context = ApplicationContextService.Create();
        var reference = SampleMeasurement(context);
        // An all-zero fourth list is added so the test can show that such lines are dropped: four
        // lists are saved but only three are expected as references.
        reference.PointSets.Add(new PointList(reference, new double[] { 0, 0, 0 }));
        string file = TestData.TempFile(".tl5");
        new MeasurementService().Save(file, reference, context);

        // The active measurement has its own two lists, and the reference lists are kept apart in
        // Reference.
        var active = new MeasurementSetup().Create().With(2).PointLists().Get();
        active.AddReference(file);

        Assert.Equal(3, active.Reference.PointSets.Count);
        Assert.All(active.Reference.PointSets, points =>
        {
            Assert.True(points.IsReference);
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, points.Style.DashStyle);
            // 2 values a second drawn on a 10 a second scale: each sample five steps apart.
            Assert.Equal(5, points.RefScale);
            Assert.StartsWith(System.IO.Path.GetFileNameWithoutExtension(file), points.Style.Caption);
        });
        // The last reference curve is expected to be the inner-sensor curve.
        Assert.True(active.Reference.PointSets.Last.IsInnerSensor);
        Assert.True(active.HasReference());
        // Four points between two samples bring 2 values a second to 10.
        Assert.Equal(4, new MeasurementNormalizer(active, active.Reference).ValuesPerSecondToAdd);
    }
}
