/*
 * Runs the FTDI read path end to end: a configured logger profile is loaded, the main window is
 * shown with VCP turned off, and then the measurement reader or status window talks to device 0.
 * Each test calls TestData.UseLoggerProfile first, because the key string and the sample rows
 * decide what the device returns. Closing handlers and CloseDevice run in finally blocks, so the
 * device is released even when an assertion fails. The last two tests check block unpacking and
 * the short-read error without any window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ThermoLogger;
using ThermoLogger.Domain;
using Xunit;
using ApplicationContext = ThermoLogger.ApplicationContext;

/// <summary>
/// The FTDI D2XX path (HID not attached, VCP off) against the stand-in logger of stubs/logger.c.
/// </summary>
public class FtdiLoggerTests
{
    /// <summary>
    /// hid=0 selects the FTDI path. The 0.5 interval is what makes the read tests expect 2 values
    /// per second.
    /// </summary>
    const string Keys = "hid=0;interval=0.5;battery=3.5;inner=30;maxinner=55";

    static frmZaldavikMain ShowMainWindow(out ApplicationContext context)
    {
        context = ApplicationContextService.Create();
        // With load_VCP off and HID off, the window has to use the D2XX path.
        var mainWindow = new frmZaldavikMain { load_VCP = false };
        mainWindow.Show();
        return mainWindow;
    }

    [Fact]
    public void ReadGivesTheProfileCurvesAndKeepsTheBlocks()
    {
        double[][] rows = TestData.ProfileRows();
        TestData.UseLoggerProfile(Keys, rows);
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            var reading = new MeasurementSensorReading(context, mainWindow);
            Measurement measurement = reading.Read();

            Assert.Equal(2m, measurement.ValuesPerSecond);
            for (int r = 0; r < rows.Length; r++)
            {
                // Columns 0 to 3 and 5 must follow the profile to within 0.05. Column 4 is only
                // checked against a lower bound.
                foreach (int k in new[] { 0, 1, 2, 3, 5 })
                    Assert.InRange(measurement.PointSets[k][r], rows[r][k] - 0.05, rows[r][k] + 0.05);
                Assert.True(measurement.PointSets[4][r] >= 389);
            }
            // One raw block is kept for each sample row.
            Assert.Equal(rows.Length, measurement.ProbeDataBlockList.Count);

            // Read again on the same instance, as after a status wait that timed out.
            typeof(MeasurementSensorReading).GetField("MAXROUND", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reading, 5);
            Assert.NotNull(reading.Read());
        }
    }

    [Fact]
    public void StatusWindowShowsCurrentValuesOverFtdi()
    {
        TestData.UseLoggerProfile(Keys + ";current=3", TestData.ProfileRows());
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        using (var status = new frmLoggerStatus(mainWindow))
        {
            try
            {
                // Opening device 0 must succeed before UpdateData can fill the labels.
                Assert.True(status.EnableDevice(0));
                TestData.Call(status, "UpdateData");

                // The first sensor label is "value unit", so the number before the space is parsed
                // with the invariant culture and must lie within 0.05 of 90.
                Assert.InRange(double.Parse(TestData.Label(status, "lSensor1").Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 89.95, 90.05);
                Assert.Equal(UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED, TestData.Label(status, "lSensor5"));
                Assert.Equal("3.5 V", TestData.Label(status, "lBatteryVoltage"));
                Assert.Equal("30.0 °C", TestData.Label(status, "lSensorI"));
                Assert.Equal("55.0 °C", TestData.Label(status, "lSensorIMax"));
            }
            finally
            {
                // The form's closing handler is called directly, so its cleanup runs even if an
                // assertion above fails.
                TestData.Call(status, "frmLoggerStatus_FormClosing", status, new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
        }
    }

    [Fact]
    public void CorruptStatusIsRetriedThenReportedOnceAndGivesNoMeasurement()
    {
        TestData.UseLoggerProfile(Keys + ";badstatus=1", TestData.ProfileRows());
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            var messages = new System.Collections.Generic.List<string>();
            Measurement measurement = null;
            // Every dialog that opens during the read is recorded and closed with OK.
            TestData.WithDialog(() => measurement = new MeasurementSensorReading(context, mainWindow).Read(), dialog =>
            {
                messages.Add(TestData.MessageText(dialog));
                dialog.DialogResult = DialogResult.OK;
            }, true);

            Assert.Null(measurement);
            // Exactly one message must appear: a corrupt status may be retried, but the error is
            // shown only once, and Read returns null.
            Assert.Equal(new[] { ThermoLogger.ResourceFiles.ResxCommon.ERROR_DATA_READING }, messages);
        }
    }

    [Fact]
    public void CancelWhileTheBlocksComeGivesNoMeasurementAndKeepsTheShownOne()
    {
        // Repeating one row 300 times makes the transfer long enough for the 10 ms timer to cancel
        // it partway through.
        TestData.UseLoggerProfile(Keys, Enumerable.Repeat(TestData.ProfileRows()[5], 300).ToArray());
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        using (var timer = new Timer { Interval = 10 })
        {
            // Cancel in the progress window, as the user does, once the first block is in.
            timer.Tick += (s, e) =>
            {
                foreach (var info in Application.OpenForms.OfType<frmReadingInfo>())
                    if (info.Controls.OfType<ProgressBar>().Single().Value > 0)
                        info.Controls.OfType<Button>().Single().PerformClick();
            };
            PointSets shown = mainWindow.ExtChart.PointSets;
            timer.Start();
            Assert.Null(new MeasurementSensorReading(context, mainWindow).Read());
            // A cancelled read must leave the chart showing the same PointSets instance as before.
            Assert.Same(shown, mainWindow.ExtChart.PointSets);
        }
    }

    [Fact]
    public void EachSensorIsUnpackedFromItsOwnTwelveBits()
    {
        var status = new UsbDeviceDataService(TestData.StatusFrame());
        // Sensor 1 read at raw 300 and at raw 2500 gives the reference low and high values. The
        // check relies on every sensor converting raw values the same way.
        double low = new LoggerBlockData(status, TestData.DataBlock(2000, 300, 300, 300, 300, 300)).GetSensorValue(1);
        double high = new LoggerBlockData(status, TestData.DataBlock(2000, 2500, 300, 300, 300, 300)).GetSensorValue(1);
        // Each sensor is raised to 2500 in turn. If any neighbour moves off the low value, the
        // packed fields overlap.
        for (byte sensor = 1; sensor <= 5; sensor++)
        {
            var raw = new[] { 2000, 300, 300, 300, 300, 300 };
            raw[sensor] = 2500;
            var block = new LoggerBlockData(status, TestData.DataBlock(raw));
            for (byte other = 1; other <= 5; other++)
                Assert.Equal(other == sensor ? high : low, block.GetSensorValue(other), 9);
        }
    }

    [Fact]
    public void ShortReadIsAnError()
    {
        TestData.UseLoggerProfile(Keys, TestData.ProfileRows());
        var comm = new D2XXComm();
        comm.OpenDevice(0);
        try
        {
            comm.SendData(SettingsUsb.QueryStatus);
            // Asking for 16 bytes more than a status response holds must throw, with the
            // not-enough-data message.
            Exception error = Assert.Throws<Exception>(() => comm.ReadDataBlocking(SettingsUsb.StatusResponseSize + 16));
            Assert.Equal(Domain.Service.ResoureFiles.ResxMsgsUsbDevice.ERROR_NOT_ENOUGH_DATA, error.Message);
        }
        finally
        {
            comm.CloseDevice();
        }
    }
}
