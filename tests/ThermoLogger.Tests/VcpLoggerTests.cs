/*
 * Runs the virtual COM port path of the reader, the setup form and the status window against a
 * helper process, tlogger-pty, which serves the logger profile on a pseudo-terminal at a temp
 * path. The constructor writes the profile first, then starts the helper and waits for its first
 * output line before any test opens the port. Dispose kills the helper, and each test builds its
 * own main window set to use that port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ThermoLogger;
using ThermoLogger.Domain;
using Xunit;
using ApplicationContext = ThermoLogger.ApplicationContext;

/// <summary>
/// The virtual COM port path against the stand-in logger on a pseudo-terminal (tlogger-pty);
/// SerialPort.Open needs stubs/ptyshim.c preloaded (see the README's test command).
/// </summary>
public class VcpLoggerTests : IDisposable
{
    /// <summary>
    /// The profile keys match the values asserted below: interval=0.5 gives 2 values a second, and
    /// inner=30 gives the "30.0 °C" inner reading.
    /// </summary>
    const string Keys = "hid=0;interval=0.5;battery=3.5;inner=30;maxinner=55;current=3";
    readonly string _port = TestData.TempFile(".tty");
    readonly Process _logger;

    public VcpLoggerTests()
    {
        TestData.UseLoggerProfile(Keys, TestData.ProfileRows());
        var start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tlogger-pty"), _port) { UseShellExecute = false, RedirectStandardOutput = true };
        _logger = Process.Start(start);
        // Reading one line blocks until the helper has written output, so tests do not open the
        // port before the helper has started.
        _logger.StandardOutput.ReadLine();
    }

    public void Dispose()
    {
        _logger.Kill();
        _logger.WaitForExit();
    }

    frmZaldavikMain ShowMainWindow(string port, out ApplicationContext context)
    {
        context = ApplicationContextService.Create();
        // These settings send the reading through the serial port named by comport rather than
        // another transport.
        var mainWindow = new frmZaldavikMain { load_VCP = true, Port_open = true, comport = port };
        mainWindow.Show();
        return mainWindow;
    }

    [Fact]
    public void ReadOverTheComPortGivesTheProfileCurvesAndBlocks()
    {
        double[][] rows = TestData.ProfileRows();
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(_port, out context))
        {
            Measurement measurement = null;
            var reading = new MeasurementSensorReading(context, mainWindow);
            // The reading raises a dialog, which is answered OK.
            TestData.WithDialog(() => measurement = reading.Read_comport(), dialog => dialog.DialogResult = DialogResult.OK, true);

            Assert.Equal(2m, measurement.ValuesPerSecond);
            Assert.Equal(rows.Length, measurement.ProbeDataBlockList.Count);
            for (int r = 0; r < rows.Length; r++)
                foreach (int k in new[] { 0, 1, 2, 3, 5 })
                    Assert.InRange(measurement.PointSets[k][r], rows[r][k] - 0.05, rows[r][k] + 0.05);
            // The port must be closed once the read has finished.
            Assert.False(mainWindow.serialPort1.IsOpen);

            // Read again on the same instance, as after a status wait that timed out.
            typeof(MeasurementSensorReading).GetField("MAXROUND", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(reading, 5);
            TestData.WithDialog(() => measurement = reading.Read_comport(), dialog => dialog.DialogResult = DialogResult.OK, true);
            Assert.NotNull(measurement);
        }
    }

    [Fact]
    public void AfterAWrongPortNameReadDataOffersThePortDialogAgain()
    {
        ApplicationContext context;
        // The port name points nowhere, so the first read fails to open the device.
        using (var mainWindow = ShowMainWindow(_port + ".missing", out context))
        using (var setup = new frmSetupProject(mainWindow))
        {
            string message = null;
            TestData.WithDialog(() => TestData.Call(setup, "btnReadData_Click", setup, EventArgs.Empty), box =>
            {
                message = TestData.MessageText(box);
                box.DialogResult = DialogResult.OK;
            });
            // The first attempt reports the device-open error in a message box.
            Assert.Equal(UsbDeviceMessages.ERROR_DEVICE_OPEN, message);

            // The next attempt offers a port dialog, and entering the real path there lets the
            // read succeed.
            TestData.WithDialog(() => TestData.Call(setup, "btnReadData_Click", setup, EventArgs.Empty), portDialog =>
            {
                portDialog.Controls.OfType<ComboBox>().Single().Text = _port;
                ((Button)portDialog.AcceptButton).PerformClick();
            });
            Assert.Equal(ThermoLogger.ResourceFiles.ResxFrmMain.frmSetupPro_ReadData_Succed, TestData.Label(setup, "lblStatusText"));
        }
    }

    [Fact]
    public void StatusWindowShowsCurrentValuesOverTheComPort()
    {
        ApplicationContext context;
        using (var mainWindow = ShowMainWindow(_port, out context))
        using (var status = new frmLoggerStatus(mainWindow))
        {
            try
            {
                // EnableDevice(0) must report success before UpdateData fills the sensor labels.
                Assert.True(status.EnableDevice(0));
                TestData.Call(status, "UpdateData");

                // Only the number before the first space is parsed, using the invariant culture,
                // and it must lie within 0.05 of 90.
                Assert.InRange(double.Parse(TestData.Label(status, "lSensor1").Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 89.95, 90.05);
                // Sensor 5 is expected to be reported as not connected.
                Assert.Equal(UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED, TestData.Label(status, "lSensor5"));
                Assert.Equal("30.0 °C", TestData.Label(status, "lSensorI"));
            }
            finally
            {
                // The closing handler is invoked in finally, so it runs even when an assertion
                // above fails.
                TestData.Call(status, "frmLoggerStatus_FormClosing", status, new FormClosingEventArgs(CloseReason.UserClosing, false));
            }
        }
    }
}
