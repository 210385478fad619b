/*
 * Shows a small dialog that keeps polling a temperature logger and displays five sensor readings,
 * battery voltage, inner temperature and its maximum, and a version number for HID devices. Each
 * reading cycle in UpdateData takes one of three paths. It uses Comm.Read_Status when the main
 * form reports an attached device, a serial port when main_frm.load_VCP is set, and otherwise a
 * D2XX device that EnableDevice has opened. fReadLoggerData must be true before the form is shown,
 * which EnableDevice arranges, or the loop in the Shown handler never runs; that loop keeps going
 * until the OK button or closing the form clears the flag. Failures show Retry/Cancel prompts, and
 * Cancel closes the dialog, while "****" placeholders mark values that could not be read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.HID;
using static ThermoLogger.HID.Structs;

namespace ThermoLogger
{
	public class frmLoggerStatus : Form
	{
		/// <summary>
		/// D2XX handle, created only by EnableDevice when the main form reports no attached device;
		/// it stays null otherwise, and the D2XX path of UpdateData then returns false at once.
		/// </summary>
		protected D2XXComm ftdi_device;
		/// <summary>
		/// Owning form; it supplies the device state, the device type string, the shared serial
		/// port, its COM port name and the load_VCP switch.
		/// </summary>
		private frmZaldavikMain main_frm;
		private IContainer components = null;

		private TableLayoutPanel tableLayoutPanel1;
		private Label lSensorCaption1;
		private Label lSensorCaption2;
		private Label lSensorCaption3;
		private Label lSensorCaption4;
		private Label lSensorCaption5;
		private Label lSensor1;
		private Label lSensor2;
		private Label lSensor3;
		private Label lSensor4;
		private Label lSensor5;
		private Label lBatteryCaption;
		private Label lBatteryVoltage;
		private Label lSensorCaptionI;
		private Label lSensorI;
		private TableLayoutPanel tableLayoutPanel2;
		private Button bOK;
		private PictureBox logoPictureBox;
		private Label lSensorCaptionIMax;
		private Label lSensorIMax;
		private Label lVersionCaption;
		private Label lVersion;

		/// <summary>
		/// Polling switch. EnableDevice sets it, while bOK_Click and FormClosing clear it.
		/// UpdateData checks it inside its wait and retry loops, so clearing it also ends those
		/// loops.
		/// </summary>
		public bool fReadLoggerData = false;
		/// <summary>
		/// Device index used only when UpdateData reopens the D2XX device after a Retry;
		/// EnableDevice takes its own parameter and does not set this field.
		/// </summary>
		public uint nShowDeviceID = 0;
		/// <summary>
		/// Supplies the logo and the title text used by the constructor.
		/// </summary>
		private readonly ApplicationContext _appContext = ApplicationContextService.Get();

		/// <summary>
		/// InitializeComponent must run first so the picture box and labels exist before the logo,
		/// title and version visibility are set on them.
		/// </summary>
		public frmLoggerStatus(frmZaldavikMain frm)
		{
			this.InitializeComponent();

			ftdi_device = null;
			main_frm = frm;

			this.logoPictureBox.Image = _appContext.Client.Logo;
			Text = _appContext.Client.Title + " Status";

            // The version row is shown only for the "HID" device type, since only the HID branch
            // of UpdateData writes lVersion.
            if (this.main_frm.Get_Device_Art() == "HID")
            {
                lVersionCaption.Visible = true;
                lVersion.Visible = true;
            }
            else
            {
                lVersionCaption.Visible = false;
                lVersion.Visible = false;
            }
		}

		/// <summary>
		/// Disposes the designer container only when called from Dispose(), not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. tableLayoutPanel1 puts captions in column 0 and values in column 1,
		/// with sensors in rows 0 to 4, inner temperature and its maximum in rows 7 and 8, battery
		/// in row 10 and version in row 11. bOK is both AcceptButton and CancelButton, so Enter and
		/// Escape both click it and go through bOK_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLoggerStatus));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lSensorCaption1 = new System.Windows.Forms.Label();
			this.lSensorCaption2 = new System.Windows.Forms.Label();
			this.lSensorCaption3 = new System.Windows.Forms.Label();
			this.lSensorCaption4 = new System.Windows.Forms.Label();
			this.lSensorCaption5 = new System.Windows.Forms.Label();
			this.lSensor1 = new System.Windows.Forms.Label();
			this.lSensor2 = new System.Windows.Forms.Label();
			this.lSensor3 = new System.Windows.Forms.Label();
			this.lSensor4 = new System.Windows.Forms.Label();
			this.lSensor5 = new System.Windows.Forms.Label();
			this.lBatteryCaption = new System.Windows.Forms.Label();
			this.lBatteryVoltage = new System.Windows.Forms.Label();
			this.lSensorCaptionI = new System.Windows.Forms.Label();
			this.lSensorI = new System.Windows.Forms.Label();
			this.lSensorCaptionIMax = new System.Windows.Forms.Label();
			this.lSensorIMax = new System.Windows.Forms.Label();
			this.lVersionCaption = new System.Windows.Forms.Label();
			this.lVersion = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.bOK = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaption1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaption2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaption3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaption4, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaption5, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.lSensor1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lSensor2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lSensor3, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lSensor4, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.lSensor5, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lBatteryCaption, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.lBatteryVoltage, 1, 10);
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaptionI, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.lSensorI, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.lSensorCaptionIMax, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.lSensorIMax, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.lVersionCaption, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.lVersion, 1, 11);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lSensorCaption1
			// 
			resources.ApplyResources(this.lSensorCaption1, "lSensorCaption1");
			this.lSensorCaption1.Name = "lSensorCaption1";
			// 
			// lSensorCaption2
			// 
			resources.ApplyResources(this.lSensorCaption2, "lSensorCaption2");
			this.lSensorCaption2.Name = "lSensorCaption2";
			// 
			// lSensorCaption3
			// 
			resources.ApplyResources(this.lSensorCaption3, "lSensorCaption3");
			this.lSensorCaption3.Name = "lSensorCaption3";
			// 
			// lSensorCaption4
			// 
			resources.ApplyResources(this.lSensorCaption4, "lSensorCaption4");
			this.lSensorCaption4.Name = "lSensorCaption4";
			// 
			// lSensorCaption5
			// 
			resources.ApplyResources(this.lSensorCaption5, "lSensorCaption5");
			this.lSensorCaption5.Name = "lSensorCaption5";
			// 
			// lSensor1
			// 
			resources.ApplyResources(this.lSensor1, "lSensor1");
			this.lSensor1.Name = "lSensor1";
			// 
			// lSensor2
			// 
			resources.ApplyResources(this.lSensor2, "lSensor2");
			this.lSensor2.Name = "lSensor2";
			// 
			// lSensor3
			// 
			resources.ApplyResources(this.lSensor3, "lSensor3");
			this.lSensor3.Name = "lSensor3";
			// 
			// lSensor4
			// 
			resources.ApplyResources(this.lSensor4, "lSensor4");
			this.lSensor4.Name = "lSensor4";
			// 
			// lSensor5
			// 
			resources.ApplyResources(this.lSensor5, "lSensor5");
			this.lSensor5.Name = "lSensor5";
			// 
			// lBatteryCaption
			// 
			resources.ApplyResources(this.lBatteryCaption, "lBatteryCaption");
			this.lBatteryCaption.Name = "lBatteryCaption";
			// 
			// lBatteryVoltage
			// 
			resources.ApplyResources(this.lBatteryVoltage, "lBatteryVoltage");
			this.lBatteryVoltage.Name = "lBatteryVoltage";
			// 
			// lSensorCaptionI
			// 
			resources.ApplyResources(this.lSensorCaptionI, "lSensorCaptionI");
			this.lSensorCaptionI.Name = "lSensorCaptionI";
			// 
			// lSensorI
			// 
			resources.ApplyResources(this.lSensorI, "lSensorI");
			this.lSensorI.Name = "lSensorI";
			// 
			// lSensorCaptionIMax
			// 
			resources.ApplyResources(this.lSensorCaptionIMax, "lSensorCaptionIMax");
			this.lSensorCaptionIMax.Name = "lSensorCaptionIMax";
			// 
			// lSensorIMax
			// 
			resources.ApplyResources(this.lSensorIMax, "lSensorIMax");
			this.lSensorIMax.Name = "lSensorIMax";
			// 
			// lVersionCaption
			// 
			resources.ApplyResources(this.lVersionCaption, "lVersionCaption");
			this.lVersionCaption.Name = "lVersionCaption";
			// 
			// lVersion
			// 
			resources.ApplyResources(this.lVersion, "lVersion");
			this.lVersion.Name = "lVersion";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.logoPictureBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.bOK, 1, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.BackColor = System.Drawing.Color.White;
			this.logoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.logoPictureBox, "logoPictureBox");
			this.logoPictureBox.Name = "logoPictureBox";
			this.tableLayoutPanel2.SetRowSpan(this.logoPictureBox, 2);
			this.logoPictureBox.TabStop = false;
			// 
			// bOK
			// 
			resources.ApplyResources(this.bOK, "bOK");
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Name = "bOK";
			this.bOK.UseVisualStyleBackColor = true;
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// frmLoggerStatus
			// 
			this.AcceptButton = this.bOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bOK;
			this.Controls.Add(this.tableLayoutPanel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLoggerStatus";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmLoggerStatus_Load);
			this.Shown += new System.EventHandler(this.frmLoggerStatus_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLoggerStatus_FormClosing);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Require ADFtdiDrv.sys driver
		/// </summary>
		protected bool UpdateData()
		{
            // One reading cycle. It returns true when the cycle reaches its normal end, and false
            // when the device cannot be reached or the user cancels. This first branch reads the
            // status through Comm.
            if (main_frm.Device.Get_AttachedState())
            {
                // A new Comm is built on each call and reads through the main form.
                Comm comm = new Comm(main_frm);

                ThermoLogger.HID.Structs.Status readLoggerStatus = new ThermoLogger.HID.Structs.Status();

                readLoggerStatus = comm.Read_Status();

                if (readLoggerStatus.Comm_Error == false)
                {
                    // The service turns the raw status into battery voltage, inner temperatures,
                    // version and the shared NTC value that each sensor getter converts.
                    HIDusbDeviceDataService UsbData = new HIDusbDeviceDataService(readLoggerStatus);
                    lBatteryVoltage.Text = Math.Round(UsbData.BatteryVoltage, 1).ToString("#0.0") + " V";
                    lSensorI.Text = Math.Round(UsbData.InnerTemperatur, 1).ToString("#0.0") + " °C";
                    lSensorIMax.Text = Math.Round(UsbData.MaxInnerTemperatur, 1).ToString("#0.0") + " °C";
                    // Formats with two decimals, then replaces a comma with a dot so cultures that
                    // use a decimal comma still show a dot, e.g. 1.5 becomes "1,50" and then
                    // "1.50".
                    lVersion.Text = UsbData.LoggerVersion.ToString("#0.00").Replace(",", ".");

                    double value = UsbData.Sensor_NTC_CmV;

                    double sensorvalue1 = UsbData.Get_Sensor1(value);
                    // A reading at or above AppData.MaxValidSensorTemperature shows the
                    // not-connected message instead. Otherwise it is rounded to one decimal, e.g.
                    // 21.46 shows as "21.5 °C". The same rule applies to sensors 2 to 5.
                    if (sensorvalue1 < AppData.MaxValidSensorTemperature)
                        lSensor1.Text = (Math.Round(sensorvalue1, 1)).ToString("0.0") + " °C";
                    else
                        lSensor1.Text = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;

                    var sensorvalue2 = UsbData.Get_Sensor2(value);
                    if (sensorvalue2 < AppData.MaxValidSensorTemperature)
                        lSensor2.Text = (Math.Round(sensorvalue2, 1)).ToString("0.0") + " °C";
                    else
                        lSensor2.Text = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;

                    var sensorvalue3 = UsbData.Get_Sensor3(value);
                    if (sensorvalue3 < AppData.MaxValidSensorTemperature)
                        lSensor3.Text = (Math.Round(sensorvalue3, 1)).ToString("0.0") + " °C";
                    else
                        lSensor3.Text = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;

                    var sensorvalue4 = UsbData.Get_Sensor4(value);
                    if (sensorvalue4 < AppData.MaxValidSensorTemperature)
                        lSensor4.Text = (Math.Round(sensorvalue4, 1)).ToString("0.0") + " °C";
                    else
                        lSensor4.Text = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;


                    var sensorvalue5 = UsbData.Get_Sensor5(value);
                    if (sensorvalue5 < AppData.MaxValidSensorTemperature)
                        lSensor5.Text = (Math.Round(sensorvalue5, 1)).ToString("0.0") + " °C";
                    else
                        lSensor5.Text = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;
                    

                    return true;
                }
                else
                {
                    // Cancel closes the dialog. Retry leaves the placeholders and returns false,
                    // so the Shown loop calls again after its 50 ms pause.
                    if (MessageBox.Show(
                                UsbDeviceMessages.ERROR_TANSMISSION_INTERRUPTED,
                                UsbDeviceMessages.ERROR_CONNECTION_FAILED, MessageBoxButtons.RetryCancel) !=
                        DialogResult.Retry)
                    {
                        Close();
                        return false;
                    }
                    else
                    {
                        lSensor1.Text = "**** °C";
                        lSensor2.Text = "**** °C";
                        lSensor3.Text = "**** °C";
                        lSensor4.Text = "**** °C";
                        lSensor5.Text = "**** °C";
                        lBatteryVoltage.Text = "**** V";
                        lSensorI.Text = "**** °C";
                        lSensorIMax.Text = "**** °C";
                        return false;
                    }
                }
                
            }
            else
            {
                #region VCP
                // Every exit from this serial-port block returns, so the D2XX code after the
                // region runs only when load_VCP is false.
                if (main_frm.load_VCP == true)//VCP
                {
                    try
                    {
                        UsbDeviceDataService UsbData = null;
                        LoggerBlockData UsbLoggerData = null;

                        // The port is set up, opened and closed again on every cycle, at 57600
                        // baud on the main form's COM port.
                        main_frm.serialPort1.PortName = main_frm.comport;
                        main_frm.serialPort1.BaudRate = 57600;
                        try
                        {
                            // Frees any open D2XX handle before the serial port is opened. If
                            // ftdi_device is null, the exception goes to the empty catch and the
                            // serial path carries on.
                            if (ftdi_device.DeviceOpen)
                                ftdi_device.CloseDevice();
                        }
                        catch
                        {

                        }
                        // If opening fails, the exception message is shown. Retry returns false
                        // with the port still closed, so the next cycle tries to open it again.
                        try
                        {
                            main_frm.serialPort1.Open();
                        }
                        catch (Exception ex)
                        {
                            lSensor1.Text = "**** °C";
                            lSensor2.Text = "**** °C";
                            lSensor3.Text = "**** °C";
                            lSensor4.Text = "**** °C";
                            lSensor5.Text = "**** °C";
                            lBatteryVoltage.Text = "**** V";
                            lSensorI.Text = "**** °C";
                            lSensorIMax.Text = "**** °C";

                            if (MessageBox.Show(
                                ex.Message,
                                UsbDeviceMessages.ERROR_CONNECTION_FAILED, MessageBoxButtons.RetryCancel) !=
                                DialogResult.Retry)
                            {
                                Close();
                                return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        // Clearing both buffers stops stale bytes from sitting in front of the
                        // reply. Only the first 9 bytes of SettingsUsb.QueryStatus are written.
                        main_frm.serialPort1.DiscardOutBuffer();
                        main_frm.serialPort1.DiscardInBuffer();
                        main_frm.serialPort1.Write(SettingsUsb.QueryStatus, 0, 9);
                        // The code waits a fixed 150 ms and checks only once. Fewer than
                        // StatusResponseSize bytes waiting counts as an interrupted transmission,
                        // and there is no polling loop as on the D2XX path.
                        Thread.Sleep(150);

                        byte[] buffer = new byte[SettingsUsb.StatusResponseSize];

                        if (main_frm.serialPort1.BytesToRead >= buffer.Length)
                            main_frm.serialPort1.Read(buffer, 0, buffer.Length);
                        else
                        {
                            lSensor1.Text = "**** °C";
                            lSensor2.Text = "**** °C";
                            lSensor3.Text = "**** °C";
                            lSensor4.Text = "**** °C";
                            lSensor5.Text = "**** °C";
                            lBatteryVoltage.Text = "**** V";
                            lSensorI.Text = "**** °C";
                            lSensorIMax.Text = "**** °C";
                            if (MessageBox.Show(
                                    UsbDeviceMessages.ERROR_TANSMISSION_INTERRUPTED,
                                    UsbDeviceMessages.ERROR_CONNECTION_FAILED, MessageBoxButtons.RetryCancel) !=
                                DialogResult.Retry)
                            {
                                Close();
                                return false;
                            }
                            else
                            {
                                // Retry closes the port so the next cycle can open it again. On
                                // Cancel the port is closed by the FormClosing handler.
                                main_frm.serialPort1.Close();
                                return false;
                            }
                        }

                        main_frm.serialPort1.Close();

                        // Sensor values need two checksums to pass. The status checksum and a
                        // buffer of at least DataBlockSize bytes are required before
                        // LoggerBlockData is built, and then LoggerBlockData's own checksum must
                        // pass.
                        UsbData = new UsbDeviceDataService(buffer);
                        if (UsbData != null && 
                            UsbData.VerifyChecksum() && 
                            buffer.Length >= SettingsUsb.DataBlockSize)
                            UsbLoggerData = new LoggerBlockData(UsbData, buffer);
                        else
                            UsbLoggerData = null;

                        if (UsbLoggerData != null && UsbLoggerData.VerifyChecksum())
                        {
                            string errorvalue = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;
                            // SensorLogical2PhysicalPos maps a display index to the position
                            // inside the data block. This path rounds to two decimals, e.g. 21.456
                            // shows as "21.46 °C", unlike one decimal on the HID path.
                            string sensorvalue1 = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[0]) < AppData.MaxValidSensorTemperature
                                ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[0]), 2)
                                      .ToString("0.00") + " °C"
                                : errorvalue;
                            lSensor1.Text = sensorvalue1;

                            sensorvalue1 = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[1]) < AppData.MaxValidSensorTemperature
                                ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[1]), 2)
                                      .ToString("0.00") + " °C"
                                : errorvalue;
                            lSensor2.Text = sensorvalue1;

                            sensorvalue1 = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[2]) < AppData.MaxValidSensorTemperature
                                ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[2]), 2)
                                      .ToString("0.00") + " °C"
                                : errorvalue;
                            lSensor3.Text = sensorvalue1;

                            sensorvalue1 = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[3]) < AppData.MaxValidSensorTemperature
                                ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[3]), 2)
                                      .ToString("0.00") + " °C"
                                : errorvalue;
                            lSensor4.Text = sensorvalue1;

                            sensorvalue1 = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[4]) < AppData.MaxValidSensorTemperature
                                ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[4]), 2)
                                      .ToString("0.00") + " °C"
                                : errorvalue;
                            lSensor5.Text = sensorvalue1;

                            sensorvalue1 = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[5]) < AppData.MaxValidSensorTemperature
                                ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[5]), 2)
                                      .ToString("0.00") + " °C"
                                : errorvalue;
                        }
                        else
                        {
                            lSensor1.Text = "**** °C";
                            lSensor2.Text = "**** °C";
                            lSensor3.Text = "**** °C";
                            lSensor4.Text = "**** °C";
                            lSensor5.Text = "**** °C";
                        }


                        // Battery and inner temperatures depend only on the status checksum, so
                        // they can show while the sensor rows hold placeholders. The return value
                        // follows this check alone.
                        if (UsbData != null && UsbData.VerifyChecksum())
                        {
                            lBatteryVoltage.Text = Math.Round(UsbData.BatteryVoltage, 1).ToString("#0.0") + " V";
                            string sensorvalue1 = Math.Round(UsbData.InnerTemperatur, 1).ToString("0.0") + " °C";
                            lSensorI.Text = sensorvalue1;
                            sensorvalue1 = Math.Round(UsbData.MaxInnerTemperatur, 1).ToString("0.0") + " °C";
                            lSensorIMax.Text = sensorvalue1;
                            return true;
                        }
                        else
                        {
                            lBatteryVoltage.Text = "**** V";
                            lSensorI.Text = "**** °C";
                            lSensorIMax.Text = "**** °C";
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        // Any other failure on the serial path shows a message with only an OK
                        // button and closes the dialog.
                        MessageBox.Show(e.Message, UsbDeviceMessages.ERROR_CONNECTION_FAILED, MessageBoxButtons.OK);
                        Close();
                        return false;
                    }

                }
                #endregion
                // The D2XX path needs a device object from EnableDevice and active polling.
                if (ftdi_device == null || fReadLoggerData == false)
                    return false;

                try
                {

                    // Makes up to 5 attempts (ictry 0 to 4) and stops early once the status
                    // checksum passes. Each attempt sends the query, sleeps 150 ms, then checks
                    // the receive queue every 50 ms until StatusResponseSize bytes arrive or
                    // SettingsUsb.DefaultTimeout has passed since that sleep ended.
                    int ictry = 0;
                    UsbDeviceDataService UsbData = null;
                    LoggerBlockData UsbLoggerData = null;

                    Thread.Sleep(50);
                    // Drops any leftover data before the first query so it is not read as the
                    // reply.
                    ftdi_device.PurgeData();

                    // Shared across attempts and never reset. After one timeout, the wait loop
                    // stops and the check below throws.
                    bool ftimeout = false;
                    while (fReadLoggerData && (UsbData == null || UsbData.VerifyChecksum() == false) && (ictry++) < 5)
                    {
                        ftdi_device.SendData(SettingsUsb.QueryStatus);
                        Thread.Sleep(150);
                        var dt_start = DateTime.Now;
                        while (fReadLoggerData && ftdi_device.RXQueueSize < SettingsUsb.StatusResponseSize && ftimeout == false)
                        {
                            Thread.Sleep(50);
                            var ts = DateTime.Now - dt_start;
                            ftimeout = ts.TotalMilliseconds > SettingsUsb.DefaultTimeout;
                        }
                        if (ftimeout == false && fReadLoggerData && ftdi_device.RXQueueSize >= SettingsUsb.StatusResponseSize)
                        {
                            var buffer = ftdi_device.ReadDataBlocking(SettingsUsb.StatusResponseSize);
                            Thread.Sleep(50);
                            UsbData = new UsbDeviceDataService(buffer);
                            if (UsbData != null &&
                                UsbData.VerifyChecksum() &&
                                buffer.Length >= SettingsUsb.DataBlockSize)
                                UsbLoggerData = new LoggerBlockData(UsbData, buffer);
                            else
                                UsbLoggerData = null;
                        }
                        // The timeout is raised as an exception so that the catch below handles it
                        // with the Retry/Cancel prompt.
                        if (ftimeout)
                        {
                            throw new Exception(UsbDeviceMessages.ERROR_CONNECTION_FAILED);
                        }

                    }

                    // Same display rules as the serial path: both checksums must pass, and each
                    // value is rounded to two decimals or replaced by the not-connected message.
                    if (UsbLoggerData != null && UsbLoggerData.VerifyChecksum())
                    {
                        string errorvalue = UsbDeviceMessages.ERROR_SENSOR_NOT_CONNECTED;
                        string sensorvalue = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[0]) < AppData.MaxValidSensorTemperature
                            ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[0]), 2)
                                  .ToString("0.00") + " °C"
                            : errorvalue;
                        lSensor1.Text = sensorvalue;

                        sensorvalue = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[1]) < AppData.MaxValidSensorTemperature
                            ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[1]), 2)
                                  .ToString("0.00") + " °C"
                            : errorvalue;
                        lSensor2.Text = sensorvalue;

                        sensorvalue = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[2]) < AppData.MaxValidSensorTemperature
                            ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[2]), 2)
                                  .ToString("0.00") + " °C"
                            : errorvalue;
                        lSensor3.Text = sensorvalue;

                        sensorvalue = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[3]) < AppData.MaxValidSensorTemperature
                            ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[3]), 2)
                                  .ToString("0.00") + " °C"
                            : errorvalue;
                        lSensor4.Text = sensorvalue;

                        sensorvalue = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[4]) < AppData.MaxValidSensorTemperature
                            ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[4]), 2)
                                  .ToString("0.00") + " °C"
                            : errorvalue;
                        lSensor5.Text = sensorvalue;

                        sensorvalue = UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[5]) < AppData.MaxValidSensorTemperature
                            ? Math.Round(UsbLoggerData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[5]), 2)
                                  .ToString("0.00") + " °C"
                            : errorvalue;
                    }
                    else
                    {
                        lSensor1.Text = "**** °C";
                        lSensor2.Text = "**** °C";
                        lSensor3.Text = "**** °C";
                        lSensor4.Text = "**** °C";
                        lSensor5.Text = "**** °C";
                    }

                    // Battery and inner temperatures depend only on the status checksum, as on the
                    // serial path.
                    if (UsbData != null && UsbData.VerifyChecksum())
                    {
                        lBatteryVoltage.Text = Math.Round(UsbData.BatteryVoltage, 1).ToString("#0.0") + " V";
                        string sensorvalue = Math.Round(UsbData.InnerTemperatur, 1).ToString("0.0") + " °C";
                        lSensorI.Text = sensorvalue;
                        sensorvalue = Math.Round(UsbData.MaxInnerTemperatur, 1).ToString("0.0") + " °C";
                        lSensorIMax.Text = sensorvalue;
                    }
                    else
                    {
                        lBatteryVoltage.Text = "**** V";
                        lSensorI.Text = "**** °C";
                        lSensorIMax.Text = "**** °C";
                    }
                }

                catch
                {
                    // The prompt appears only while polling is still active, so failures after OK
                    // or closing pass silently and the method returns true.
                    if (fReadLoggerData)
                    {
                        if (MessageBox.Show(
                                UsbDeviceMessages.ERROR_TANSMISSION_INTERRUPTED,
                                UsbDeviceMessages.ERROR_CONNECTION_FAILED, MessageBoxButtons.RetryCancel) !=
                            DialogResult.Retry)
                        {
                            Close();
                            return false;
                        }
                        else
                        {
                            // On Retry, the handle is closed and then reopened with nShowDeviceID.
                            // This repeats until it succeeds, the user cancels, or polling is
                            // stopped, and success falls through to return true.
                            bool fOK = false;
                            try
                            {
                                ftdi_device.CloseDevice();
                            }
                            catch
                            {

                            }
                            while (fReadLoggerData && fOK == false)
                            {
                                try
                                {
                   
                                    ftdi_device.OpenDevice(nShowDeviceID);
                                    fOK = true;
                                }
                                catch
                                {
                                    fOK = false;
                                    if (MessageBox.Show(
                                            UsbDeviceMessages.ERROR_CONNECTION_NOT_ESTABLISHED,
                                            UsbDeviceMessages.ERROR_CONNECTION_FAILED, MessageBoxButtons.RetryCancel) !=
                                        DialogResult.Retry)
                                    {
                                        Close();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
		}//protected bool UpdateData()


		/// <summary>
		/// Clearing the flag first makes the Shown loop and every retry loop in UpdateData exit.
		/// Then the D2XX handle and the shared serial port are closed, with errors ignored.
		/// </summary>
		private void frmLoggerStatus_FormClosing(object sender, FormClosingEventArgs e)
		{
			fReadLoggerData = false;
			if (ftdi_device != null)
			{
				try
				{
					if (ftdi_device.DeviceOpen)
						ftdi_device.CloseDevice();
				}
				catch
				{

				}
			}

			try
			{
				main_frm.serialPort1.Close();
			}
			catch
			{

			}
		}

		/// <summary>
		/// When the main form reports no attached device, this creates a new D2XXComm and makes up
		/// to 3 attempts (icount 0 to 2) to open DeviceID. If the device stays closed, it returns
		/// false without setting fReadLoggerData. With an attached device it only switches polling
		/// on.
		/// </summary>
		public bool EnableDevice(uint DeviceID)
		{
            if (main_frm.Device.Get_AttachedState() == false)
            {

                ftdi_device = new D2XXComm();

                int icount = 0;
                while (icount++ < 3 && ftdi_device != null && ftdi_device.DeviceOpen == false)
                {
                    try
                    {
                        ftdi_device.OpenDevice(DeviceID);
                    }
                    catch
                    {

                    }
                }

                if (ftdi_device == null || ftdi_device.DeviceOpen == false)
                {
                    return false;
                }
            }
			fReadLoggerData = true;
			return true;

		}

		/// <summary>
		/// Clears the flag, then sleeps and pumps messages so the running Shown loop can see the
		/// flag before Close raises FormClosing.
		/// </summary>
		private void bOK_Click(object sender, EventArgs e)
		{
			fReadLoggerData = false;
			Thread.Sleep(50);
			Application.DoEvents();
			Close();

		}
		#region Methods for General display

		/// <summary>
		/// Polling runs on the UI thread inside this handler, which does not return until
		/// fReadLoggerData turns false. Application.DoEvents between cycles keeps the dialog
		/// responsive and lets bOK_Click or closing clear the flag. Afterwards every value goes
		/// back to its placeholder.
		/// </summary>
		private void frmLoggerStatus_Shown(object sender, EventArgs e)
		{
			Thread.Sleep(50);
			Application.DoEvents();

			while (fReadLoggerData)
			{
				UpdateData();
				Thread.Sleep(50);
				Application.DoEvents();
			}
			lSensor1.Text = "**** °C";
			lSensor2.Text = "**** °C";
			lSensor3.Text = "**** °C";
			lSensor4.Text = "**** °C";
			lSensor5.Text = "**** °C";
			lBatteryVoltage.Text = "**** V";
			lSensorI.Text = "**** °C";
			lSensorIMax.Text = "**** °C";

		}
		#endregion

		/// <summary>
		/// Attached to the Load event in InitializeComponent and does nothing.
		/// </summary>
		private void frmLoggerStatus_Load(object sender, EventArgs e)
		{

		}
	}
}
