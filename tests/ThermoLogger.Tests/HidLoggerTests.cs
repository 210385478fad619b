/*
 * Runs the HID read path against a configured logger profile: full measurement reads, the status
 * window, the raw Comm calls, and the conversion from HID status values compared with the serial
 * block conversion. Each test loads its profile before building the window or the Comm. The HID
 * and serial sensor results must agree, so that both paths draw the same curves.
 */
using System.Reflection;
using System.Windows.Forms;
using ThermoLogger;
using ThermoLogger.Domain;
using ThermoLogger.HID;
using Xunit;
using ApplicationContext = ThermoLogger.ApplicationContext;

/// <summary>
/// The HID path against the stand-in logger of stubs/logger.c.
/// </summary>
public class HidLoggerTests
{
    /// <summary>
    /// hid=1 selects the HID path. The version key is what the status window must show.
    /// </summary>
    const string Keys = "hid=1;interval=0.5;battery=3.5;inner=30;maxinner=55;version=1.25";

    static frmZaldavikMain ShowMainWindow(out ApplicationContext context)
    {
        context = ApplicationContextService.Create();
        var mainWindow = new frmZaldavikMain();
        mainWindow.Show();
        return mainWindow;
    }

    [Fact]
    public void ReadGivesTheProfileCurvesTrimmedToItsSamples()
    {
        double[][] rows = TestData.ProfileRows();
        TestData.UseLoggerProfile(Keys, rows);
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            Measurement measurement = new MeasurementSensorReading(context, mainWindow).Read();

            // Six curves are expected, and MaxInnerTemp must round to 41.5 at one decimal.
            Assert.Equal(6, measurement.PointSets.Count);
            Assert.Equal(2m, measurement.ValuesPerSecond);
            Assert.Equal(41.5, measurement.MaxInnerTemp, 1);
            for (int r = 0; r < rows.Length; r++)
            {
                foreach (int k in new[] { 0, 1, 2, 3, 5 })
                    Assert.InRange(measurement.PointSets[k][r], rows[r][k] - 0.1, rows[r][k] + 0.1);
                Assert.True(measurement.PointSets[4][r] >= 389);
            }
            // The curve is trimmed to the recorded samples, so its length equals the row count.
            Assert.Equal(rows.Length, measurement.PointSets[0].Count);
        }
    }

    [Fact]
    public void StatusWindowShowsCurrentValuesBatteryAndVersion()
    {
        double[][] rows = TestData.ProfileRows();
        TestData.UseLoggerProfile(Keys + ";current=3", rows);
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        using (var status = new frmLoggerStatus(mainWindow))
        {
            try
            {
                Assert.True(status.EnableDevice(0));
                TestData.Call(status, "UpdateData");

                // Values are formatted with one decimal and " °C".
                Assert.Equal("90.0 °C", TestData.Label(status, "lSensor1"));
                Assert.Equal("97.0 °C", TestData.Label(status, "lSensor4"));
                Assert.Equal(UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED, TestData.Label(status, "lSensor5"));
                Assert.Equal("3.5 V", TestData.Label(status, "lBatteryVoltage"));
                Assert.Equal("30.0 °C", TestData.Label(status, "lSensorI"));
                Assert.Equal("55.0 °C", TestData.Label(status, "lSensorIMax"));
                Assert.Equal("1.25", TestData.Label(status, "lVersion"));
            }
            finally
            {
                // The closing handler runs in finally, so its cleanup happens even if an assertion
                // fails.
                TestData.Call(status, "frmLoggerStatus_FormClosing", status, new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
        }
    }

    [Fact]
    public void BlocksAreReadWithoutAProgressReader()
    {
        TestData.UseLoggerProfile(Keys, TestData.ProfileRows());
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
        {
            var comm = new Comm(mainWindow);
            comm.Reset();
            // Read_Data is called straight after Reset with no progress reader attached. It must
            // report no communication error and return one Kanal6 value per profile row.
            Structs.Messpunkte samples = comm.Read_Data(3);
            Assert.False(samples.Comm_Error);
            Assert.Equal(TestData.ProfileRows().Length, samples.Kanal6.Length);
        }
    }

    [Fact]
    public void StatusWithABadCheckSumIsACommunicationError()
    {
        TestData.UseLoggerProfile(Keys + ";badstatus=1", TestData.ProfileRows());
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(out context))
            Assert.True(new Comm(mainWindow).Read_Status().Comm_Error);
    }

    [Fact]
    public void HidProbeConversionAgreesWithTheSerialOneAtSeveralTemperatures()
    {
        var serialStatus = new UsbDeviceDataService(TestData.StatusFrame());
        foreach (int raw in new[] { 500, 1000, 1500, 2000 })
        {
            // The HID status carries the same raw sensor value, the same NTC raw value of 2000,
            // and the fixed calibration fields.
            var hid = new HIDusbDeviceDataService(new Structs.Status
            {
                Aktueller_Messwert_Kanal1 = raw, Aktueller_Messwert_Kanal_NTC = 2000,
                Sensor_1_343C = 3539, Sensor_NTC_60C = 1407
            });
            // The serial block puts the raw value in slot 3, next to an NTC value of 2000.
            var block = new LoggerBlockData(serialStatus, TestData.DataBlock(2000, 0, 0, raw, 0, 0));
            // Both conversions must agree to six decimals at every raw value.
            Assert.Equal(block.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[0]), hid.Get_Sensor1(hid.Sensor_NTC_CmV), 6);
        }
        // A range check at raw 2000 keeps the agreement from passing when both paths are wrong in
        // the same way.
        Assert.InRange(new LoggerBlockData(serialStatus, TestData.DataBlock(2000, 0, 0, 2000, 0, 0)).GetSensorValue(3), 200, 240);
    }
}
