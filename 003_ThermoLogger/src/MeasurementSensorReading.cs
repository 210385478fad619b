/*
 * Reads one recorded measurement out of the logger and returns it as a Measurement, or null on
 * failure or cancel, while a frmReadingInfo window shows status and progress. Read and
 * Read_comport first ask the main form's Device whether it is attached; if so, Background_Read
 * runs on a worker thread through Comm and HIDusbDeviceDataService and passes its result back
 * through the fields finish_measurement and fehler while the UI thread polls. Otherwise Read uses
 * D2XXComm and Read_comport uses the main form's serial port. Both of those paths request a status
 * answer, check its start byte and five checksums over up to ten passes, and hand it to
 * UsbDeviceReader. A successful read clears the main form's previous measurement data.
 */
using System.Windows.Forms;

namespace ThermoLogger
{
    using System;
    using System.Threading;
    using ThermoLogger.Configuration;
    using ThermoLogger.Domain;
    using ThermoLogger.HID;
    using ThermoLogger.ResourceFiles;

    /// <summary>
    /// The fields below outlive a single read and are shared between the worker thread and the UI
    /// thread, so one instance should run one read at a time.
    /// </summary>
    public class MeasurementSensorReading
    {
        private ApplicationContext _appContext;
        private frmZaldavikMain _frmMain;
        private frmReadingInfo _infoWnd;

        public MeasurementSensorReading(ApplicationContext context, frmZaldavikMain frmMain)
        {
            _appContext = context;
            _frmMain = frmMain;
        }

        /// <summary>
        /// Written on the UI thread by Set_Measurement, which the worker calls through Invoke. The
        /// polling loop reads it only after it sees that the worker thread has stopped.
        /// </summary>
        ThermoLogger.Domain.Measurement finish_measurement;
        /// <summary>
        /// Counts the wait passes for the first status answer on the direct paths. A value of 5
        /// means timeout for the rest of the method, including the final error message, and it is
        /// reset to 0 before each use.
        /// </summary>
        int MAXROUND = 0;
        /// <summary>
        /// Error flag from the last Background_Read. It is not cleared at the start of a read, but
        /// Set_Measurement overwrites it before a normally ending worker stops.
        /// </summary>
        bool fehler = false;

        #region Background_Read()

        /// <summary>
        /// Runs on the worker thread started by Read or Read_comport. The measurement argument
        /// arrives as null, and reassigning it changes only this local copy, so the result reaches
        /// the caller solely through Set_Measurement at the end. UI updates go through
        /// _frmMain.Invoke, which waits until the UI thread runs them inside the caller's DoEvents
        /// calls.
        /// </summary>
        private void Background_Read(Measurement measurement)
        {
            bool Error = false;
            // Set before anything is read, so a failed or cancelled read also leaves the document
            // flagged as modified.
            _appContext.IsDocumentModified = true;
            SettingsMutable settings = SettingsHelper.GetAppSettings();

            Comm cm;

            Structs.Status st = new Structs.Status();
            Structs.Messpunkte mp = new Structs.Messpunkte();

            double[] Sensor_2_NTC;
            double[] Sensor_2_NTC_CmV;

            double[] Sensor1_1300Microvolt;
            double[] Sensor2_1300Microvolt;
            double[] Sensor3_1300Microvolt;
            double[] Sensor4_1300Microvolt;
            double[] Sensor5_1300Microvolt;
            try
            {
                //============================================================================================================
                #region Sende Statusbefehl an Logger
                if (settings.UiCulture == "de-De")
                {
                    // The culture is compared as the exact string "de-De"; any other value shows
                    // the English text.
                    _frmMain.Invoke(new Action<string>(Set_Anzeigetext), "Sende Statusanfrage...");
                }
                else
                {
                    _frmMain.Invoke(new Action<string>(Set_Anzeigetext), "Sending status request...");
                }
                Thread.Sleep(300);
                _infoWnd.fContinue = true;    // Abruch falls time out
                #endregion
                //============================================================================================================
                #region Lese Status von Logger
                if (settings.UiCulture == "de-De")
                {
                    _frmMain.Invoke(new Action<string>(Set_Anzeigetext), "Lese Statusinformationen...");
                }
                else
                {
                    _frmMain.Invoke(new Action<string>(Set_Anzeigetext), "Reading status...");
                }
                Thread.Sleep(700);

                // A new Comm bound to the main form is made for every read, so nothing carries
                // over from an earlier read.
                cm = new Comm(_frmMain);

                // On Comm_Error the data read is skipped entirely, and the else branch at the
                // bottom handles the failure.
                st = cm.Read_Status();
                if (!st.Comm_Error)
                {
                    cm.msReader = this;
                    //==============================================================================================
                    #region Lese Daten von Logger
                    if (settings.UiCulture == "de-De")
                    {
                        _frmMain.Invoke(new Action<string>(Set_Anzeigetext), "Lese Daten...");
                    }
                    else
                    {
                        _frmMain.Invoke(new Action<string>(Set_Anzeigetext), "Reading data...");
                    }

                    mp = new Structs.Messpunkte();
                    // Built from the status just read, this service supplies the block count for
                    // Read_Data, the values-per-second rate and every conversion below.
                    HIDusbDeviceDataService ds = new HIDusbDeviceDataService(st);
                    
                    cm.Reset();

                    mp = cm.Read_Data(ds.BlockstoRead);
                   
                    #endregion
                    //==============================================================================================
                    if (!mp.Comm_Error)
                    {
                        // A fresh Measurement replaces the null argument. Its six point lists are
                        // filled in fixed order: indexes 0 to 4 hold sensors 1 to 5, and index 5
                        // holds the NTC values.
                        measurement = new Measurement();
                        measurement.ValuesPerSecond = ds.Timefactor_persecond;
                        measurement.PointSets.Add(new PointList(measurement));
                        measurement.PointSets.Add(new PointList(measurement));
                        measurement.PointSets.Add(new PointList(measurement));
                        measurement.PointSets.Add(new PointList(measurement));
                        measurement.PointSets.Add(new PointList(measurement));
                        measurement.PointSets.Add(new PointList(measurement));
                       //==============================================================================================
                       #region Berechne Sensorwerte aus
                       Sensor_2_NTC = ds.Get_Sensor_NTC_values(mp);
                       // The order matters here. The NTC values come first, their converted form
                       // from this line feeds all five sensor conversions, and the unconverted NTC
                       // values also give MaxInnerTemp.
                       Sensor_2_NTC_CmV = ds.Get_Sensor_NTC_CmV_values(Sensor_2_NTC);
                       Sensor1_1300Microvolt = ds.Get_Sensor1_values(Sensor_2_NTC_CmV, mp);
                       Sensor2_1300Microvolt = ds.Get_Sensor2_values(Sensor_2_NTC_CmV, mp);
                       Sensor3_1300Microvolt = ds.Get_Sensor3_values(Sensor_2_NTC_CmV, mp);
                       Sensor4_1300Microvolt = ds.Get_Sensor4_values(Sensor_2_NTC_CmV, mp);
                       Sensor5_1300Microvolt = ds.Get_Sensor5_values(Sensor_2_NTC_CmV, mp);
                       measurement.MaxInnerTemp = ds.Get_MaxNTCTemperatur(Sensor_2_NTC);
                       #endregion
                       //==============================================================================================
                       #region Daten in Measurement einlesen
                       (measurement.PointSets[0]).InsertRange(0,Sensor1_1300Microvolt);
                       (measurement.PointSets[1]).InsertRange(0,Sensor2_1300Microvolt);
                       (measurement.PointSets[2]).InsertRange(0,Sensor3_1300Microvolt);
                       (measurement.PointSets[3]).InsertRange(0,Sensor4_1300Microvolt);
                       (measurement.PointSets[4]).InsertRange(0,Sensor5_1300Microvolt);
                       (measurement.PointSets[5]).InsertRange(0,Sensor_2_NTC);

                       
                       #endregion
                       //==============================================================================================
                       Thread.Sleep(700);
                    }
                    else
                    {
                        // Timeout Error Daten
                        if (_infoWnd.fContinue)
                        {
                            // The failure is flagged and shown only while fContinue is still true,
                            // so a cancelled read shows no message here.
                            Error = true;
                            MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                        }
                    }

                }
                else
                {
                    // Timeout Error Status
                    if (_infoWnd.fContinue)
                    {
                        // The same rule applies to a failed status read: a message appears only if
                        // the read was not cancelled.
                        Error = true;
                        MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                    }
                }
                #endregion
            }
            catch
            {
                // Timeout
                if (_infoWnd.fContinue)
                {
                    // Catches any exception from the steps above, including the
                    // ThreadAbortException from the caller's Abort. After a cancel fContinue is
                    // false, so no message is shown. The runtime then rethrows that abort at the
                    // end of this catch, so the Invoke below is not reached.
                    Error = true;
                    MessageBox.Show(ResxCommon.ERROR_DATA_READING); 
                }
            }
            // Invoke is synchronous, so finish_measurement and fehler are already set when this
            // thread ends, and the caller reads them only after it sees the thread stopped.
            _frmMain.Invoke(new Action<Measurement, bool>(Set_Measurement), new object[] { measurement, Error });
        }

        /// <summary>
        /// Runs on the UI thread. These two fields are the only channel from the worker back to
        /// Read and Read_comport.
        /// </summary>
        private void Set_Measurement(Measurement measurement,bool Error)
        {
            finish_measurement = measurement;
            fehler = Error;
        }

        /// <summary>
        /// Called through Invoke from the worker. DoEvents repaints the window at once instead of
        /// waiting for the next idle moment.
        /// </summary>
        private void Set_Anzeigetext(string Anzeigetext)
        {
            _infoWnd.InfoText = Anzeigetext;
            _infoWnd.Invalidate();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// The first call switches the bar from marquee to continuous; later calls only set the
        /// range and the value. Example: Set_Value(40, 200) with ProgressMin 0 fills the bar to
        /// 20%.
        /// </summary>
        public void Set_Value(int Value, int Max_Value)
        {
            if (_infoWnd.ProgressStyle == ProgressBarStyle.Marquee)
            {
                _infoWnd.ProgressStyle = ProgressBarStyle.Continuous;
            }
            _infoWnd.ProgressMax = Max_Value;
            _infoWnd.ProgressValue = Value;
            _infoWnd.Invalidate();
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion
        #region MeasurementReader

        /// <summary>
        /// Returns null when the device cannot be opened, when the status never checks out, when
        /// the worker fails or when the read is cancelled. The attached branch reads on a worker
        /// thread. The other branch does everything on the calling thread and calls DoEvents after
        /// each UI update so the window stays responsive.
        /// </summary>
        public Measurement Read()
        {
            uint ziel=0;
            #region Auslesen im Background Thread
            Measurement measurement = null;
            // Get_AttachedState picks the transport: true goes through Comm on a worker thread,
            // false goes through D2XXComm on this thread.
            if (_frmMain.Device.Get_AttachedState())
            {
                // This window is not in a using block; the Close call after the loop ends its use
                // on every exit.
                _infoWnd = new frmReadingInfo();

                _infoWnd.Show();
                _infoWnd.BringToFront();
                _infoWnd.TopMost = true;

                _infoWnd.ProgressMin = 0;
                _infoWnd.ProgressMax = 100;
                _infoWnd.fContinue = true;              // Abruch falls time out
                // The bar stays a marquee until Set_Value switches it to continuous.
                _infoWnd.ProgressStyle = ProgressBarStyle.Marquee;

                // The lambda passes measurement's current value, which is null, so the worker
                // cannot write back through it; the loop below picks up finish_measurement
                // instead.
                Thread BackgroundRead = new Thread(delegate() { this.Background_Read(measurement); });
                BackgroundRead.Start();
                do
                {
                    // Polls every millisecond, and DoEvents lets the worker's Invoke calls and the
                    // window's own events run on this thread.
                    Thread.Sleep(1);
                    Application.DoEvents();
                    // A stopped worker is checked before a cancel, so a worker that has finished
                    // wins over a cancel seen in the same pass. On success the main form's old
                    // data is cleared before the new measurement is returned; on error,
                    // measurement stays null.
                    if (BackgroundRead.ThreadState == System.Threading.ThreadState.Stopped)
                    {
                        // Erfolgreich Einlesen beendet
                        if (!fehler)
                        {
                            measurement = finish_measurement;
                            _frmMain.ClearMeasurementData();
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (!_infoWnd.fContinue)
                    {
                        /* Timeout im Threadlauf */
                        /* Abbrechen */
                        BackgroundRead.Abort();
                        // After Abort the worker hands back nothing, so a cancel returns null and
                        // leaves the main form's data as it was.
                        BackgroundRead = null;
                        break;
                    }
                    Application.DoEvents();
                } while (true);

                // Reached on every exit from the loop, so the window closes on success, on error
                // and on cancel.
                _infoWnd.Close();
                return measurement;
            }
            else
            {
                // Direct path: every step below runs on this thread.
                D2XXComm comm = new D2XXComm();

                try
                {
                    // A failure here shows the open error and returns null before the window
                    // exists or the document is flagged.
                    comm.OpenDevice(ziel);

                    Thread.Sleep(100);
                }
                catch
                {
                    MessageBox.Show(UsbDeviceMessages.ERROR_DEVICE_OPEN, UsbDeviceMessages.ERROR_DIALOG_CAPTION);
                    return null;
                }
                // The using block disposes the window when the method returns, after the finally
                // block below has already closed it.
                using (_infoWnd = new frmReadingInfo())
                {
                    _infoWnd.Show();
                    _infoWnd.BringToFront();
                    _infoWnd.TopMost = true;

                    // set document to dirty
                    _appContext.IsDocumentModified = true;

                    try
                    {
                        _infoWnd.ProgressMin = 0;
                        _infoWnd.ProgressMax = 100;
                        _infoWnd.ProgressValue = 0;

                        // clear buffer
                        _infoWnd.InfoText = ResxCommon.LOGGER_CLEAR_BUFFER;
                        _infoWnd.Invalidate();
                        Application.DoEvents();
                        // Stale bytes are dropped first, so the byte count checked below reflects
                        // only the answer to this request.
                        comm.PurgeData();
                        Thread.Sleep(50);

                        // send query status
                        _infoWnd.InfoText = ResxCommon.LOGGER_SENDING_STATUS_REQUEST;
                        _infoWnd.Invalidate();
                        Application.DoEvents();
                        // QueryStatus is sent whole here, whereas the serial path writes only its
                        // first 9 bytes.
                        comm.SendData(SettingsUsb.QueryStatus);
                        Thread.Sleep(50);
                        _infoWnd.fContinue = true;    // Abruch falls time out

                        // wait for answer
                        _infoWnd.InfoText = ResxCommon.LOGGER_READING_STATUS;
                        _infoWnd.Invalidate();
                        Application.DoEvents();
                        // This waits for the full 80-byte status answer. Each pass sleeps 50 ms,
                        // and MAXROUND stops it at 5, so it gives up after about 250 ms. It
                        // counts from 0 on every read, also the second on this instance.
                        MAXROUND = 0;
                        while (_infoWnd.fContinue && comm.RXQueueSize < SettingsUsb.StatusResponseSize)
                        {
                            Thread.Sleep(50);
                            Application.DoEvents();
                            MAXROUND++;
                            if (MAXROUND == 5)
                            {
                                break;
                            }
                        }

                        // Stays null if ReadDataBlocking throws; the check below then fails at the
                        // first index and reports an error.
                        byte[] readData = null;
                        if (MAXROUND < 5)
                        {
                            try
                            {
                                readData = comm.ReadDataBlocking(SettingsUsb.StatusResponseSize);
                            }
                            catch
                            {
                            }
                        }

                        //  DATEN KONTROLLE

                        #region Checksummen in Daten bilden bis alles richtig gelesen worden ist
                        if (MAXROUND < 5)
                        {
                            // go turns true once an answer passes, round counts the passes and
                            // stops the loop at 10, and checker holds the start-byte test for the
                            // current answer.
                            bool go = false;
                            int round = 0;
                            bool checker = false;
                            try
                            {

                                // At most ten answers are checked: round reaches 10 while attempt
                                // is 9, and setting attempt to 11 ends the loop at once. A pass
                                // that fails purges, asks again and reads a fresh answer, which
                                // the next pass then checks.
                                for (int attempt = 0; attempt <= 10; attempt++)
                                {
                                    round++;
                                    if (go == false)
                                    {
                                        try
                                        {
                                            // A valid answer must start with the byte 252.
                                            if (readData[0] == 252)
                                            {
                                                checker = true;
                                            }
                                            else { checker = false; }

                                            // The answer holds five 16-byte groups starting at 0,
                                            // 16, 32, 48 and 64. In each group, the 12 bytes at
                                            // offsets 2 to 13 are summed and compared with the
                                            // little-endian 16-bit value at offsets 14 and 15.
                                            // Example for the first group: bytes 2 to 13 summing
                                            // to 300 pass when byte 14 is 44 and byte 15 is 1,
                                            // since 44 + 1 × 256 = 300. The largest possible sum,
                                            // 12 × 255 = 3060, fits in 16 bits.
                                            UInt32 messwert1_r = (UInt32)(readData[14] + (readData[15] << 8));
                                            UInt32 messwert1_s = (UInt32)(readData[2] + readData[3] + readData[4] + readData[5] + readData[6] + readData[7] + readData[8] + readData[9] + readData[10] + readData[11] + readData[12] + readData[13]);

                                            UInt32 messwert2_r = (UInt32)(readData[30] + (readData[31] << 8));
                                            UInt32 messwert2_s = (UInt32)(readData[18] + readData[19] + readData[20] + readData[21] + readData[22] + readData[23] + readData[24] + readData[25] + readData[26] + readData[27] + readData[28] + readData[29]);

                                            UInt32 messwert3_r = (UInt32)(readData[46] + (readData[47] << 8));
                                            UInt32 messwert3_s = (UInt32)(readData[34] + readData[35] + readData[36] + readData[37] + readData[38] + readData[39] + readData[40] + readData[41] + readData[42] + readData[43] + readData[44] + readData[45]);

                                            UInt32 messwert4_r = (UInt32)(readData[62] + (readData[63] << 8));
                                            UInt32 messwert4_s = (UInt32)(readData[50] + readData[51] + readData[52] + readData[53] + readData[54] + readData[55] + readData[56] + readData[57] + readData[58] + readData[59] + readData[60] + readData[61]);

                                            UInt32 messwert5_r = (UInt32)(readData[78] + (readData[79] << 8));
                                            UInt32 messwert5_s = (UInt32)(readData[66] + readData[67] + readData[68] + readData[69] + readData[70] + readData[71] + readData[72] + readData[73] + readData[74] + readData[75] + readData[76] + readData[77]);

                                            // All five sums and the start byte must match; a
                                            // single failed group rejects the whole answer.
                                            if (messwert1_r == messwert1_s && messwert2_r == messwert2_s && messwert3_r == messwert3_s && messwert4_r == messwert4_s && messwert5_r == messwert5_s && checker == true)
                                            {
                                                go = true;
                                            }
                                            else
                                            {
                                                go = false;
                                            }
                                        }
                                        catch
                                        {
                                            // Reached when readData is null or too short. The
                                            // window and device are closed here, but go stays
                                            // false, so the retry below still runs, and any
                                            // exception it throws ends the loop through the outer
                                            // catch.
                                            MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                                            _infoWnd.Close();
                                            try
                                            {
                                                comm.CloseDevice();
                                            }
                                            catch { }
                                        }
                                        if (go == false)
                                        {
                                            // A failed answer triggers a full new request: purge,
                                            // query, wait, then read.
                                            comm.PurgeData();
                                            comm.SendData(SettingsUsb.QueryStatus);
                                            Thread.Sleep(50);
                                            _infoWnd.fContinue = true;    // Abruch falls time out
                                            _infoWnd.InfoText = ResxCommon.LOGGER_READING_STATUS;
                                            _infoWnd.Invalidate();
                                            Application.DoEvents();
                                            // warten auf Antowrt
                                            while (_infoWnd.fContinue && comm.RXQueueSize < SettingsUsb.StatusResponseSize)
                                            {
                                                // Unlike the first wait, this one has no pass limit;
                                                // it ends only when enough bytes arrive or fContinue
                                                // is cleared.
                                                Thread.Sleep(50);
                                                Application.DoEvents();
                                            }
                                            try
                                            {
                                                // If this read throws, readData keeps the previous
                                                // answer, which the next pass checks again.
                                                readData = comm.ReadDataBlocking(SettingsUsb.StatusResponseSize);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            // The answer passed: ending the loop keeps readData
                                            // for UsbDeviceReader.
                                            attempt = 11;
                                        }
                                    }
                                    else
                                    {
                                        attempt = 11;
                                    }
                                    // An answer that checks out on this last pass is kept.
                                    if (round == 10 && go == false)
                                    {
                                        // A status that never checks out gives no measurement.
                                        readData = null;
                                        // The window and device are closed here, and closed again
                                        // by the finally block, which ignores close errors.
                                        attempt = 11;
                                        MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                                        _infoWnd.Close();
                                        comm.CloseDevice();
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        #endregion

                        // Skipped on timeout and when no answer passed the check.
                        if (MAXROUND < 5)
                        {
                            if (readData != null)
                            {
                                var reader = new UsbDeviceReader();
                                // The reader receives the still-open device, the checked status
                                // answer and the progress window.
                                measurement = reader.Read(comm, readData, _infoWnd);
                                // A cancelled or failed read leaves the open measurement on screen.
                                if (measurement != null)
                                    _frmMain.ClearMeasurementData();
                            }
                        }
                    }

                    finally
                    {

                        // Runs on every exit from the try, so the window and device are closed
                        // even after an exception; close errors are ignored.
                        _infoWnd.Close();
                        try
                        {
                            comm.CloseDevice();

                        }
                        catch { }
                    }
                    // The timeout message comes after the finally block, so the device and window
                    // are already closed when it appears.
                    if (MAXROUND == 5)
                    {
                        MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                        _infoWnd.Close();
                    }
                    // Null after a timeout, after a failed check, or when the reader itself
                    // returns null.
                    return measurement;
                }
            }
        }
        #endregion
        #endregion



        #region MeasurementReaderComport

        /// <summary>
        /// Works like Read, but its direct branch uses the main form's serialPort1 instead of
        /// D2XXComm. The attached branch matches Read's line for line, sharing the same fields and
        /// worker.
        /// </summary>
        public Measurement Read_comport()
        {
            #region Auslesen im Background Thread
            Measurement measurement = null;
            if (_frmMain.Device.Get_AttachedState())
            {
                _infoWnd = new frmReadingInfo();

                _infoWnd.Show();
                _infoWnd.BringToFront();
                _infoWnd.TopMost = true;

                _infoWnd.ProgressMin = 0;
                _infoWnd.ProgressMax = 100;
                _infoWnd.fContinue = true;              // Abruch falls time out
                _infoWnd.ProgressStyle = ProgressBarStyle.Marquee;

                Thread BackgroundRead = new Thread(delegate() { this.Background_Read(measurement); });
                BackgroundRead.Start();
                do
                {
                    Thread.Sleep(1);
                    Application.DoEvents();

                    // Same order as in Read: a stopped worker is handled before a cancel.
                    if (BackgroundRead.ThreadState == System.Threading.ThreadState.Stopped)
                    {
                        // Erfolgreich Einlesen beendet
                        if (!fehler)
                        {
                            measurement = finish_measurement;
                            _frmMain.ClearMeasurementData();
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (!_infoWnd.fContinue)
                    {
                        /* Timeout im Threadlauf */
                        /* Abbrechen */
                        BackgroundRead.Abort();
                        BackgroundRead = null;
                        break;
                    }
                    Application.DoEvents();
                } while (true);

                _infoWnd.Close();
                return measurement;
            }
            else
            {
                // The port name comes from the main form's comport setting; the rate is fixed at
                // 57600 baud.
                _frmMain.serialPort1.PortName = _frmMain.comport;
                _frmMain.serialPort1.BaudRate = 57600;
                try
                {
                    _frmMain.serialPort1.Open();
                }
                catch
                {
                    // The next read offers the COM port dialog again.
                    _frmMain.Port_open = false;
                    MessageBox.Show(UsbDeviceMessages.ERROR_DEVICE_OPEN, UsbDeviceMessages.ERROR_DIALOG_CAPTION);
                    return null;
                }
                using (_infoWnd = new frmReadingInfo())
                {
                    _infoWnd.Show();
                    _infoWnd.BringToFront();
                    _infoWnd.TopMost = true;

                    // set document to dirty
                    _appContext.IsDocumentModified = true;

                    

                    try
                    {
                        _infoWnd.ProgressMin = 0;
                        _infoWnd.ProgressMax = 100;
                        _infoWnd.ProgressValue = 0;

                        // clear buffer
                        _infoWnd.InfoText = ResxCommon.LOGGER_CLEAR_BUFFER;
                        _infoWnd.Invalidate();
                        Application.DoEvents();
                        // Both directions are cleared, so the byte count below reflects only the
                        // answer to this request.
                        _frmMain.serialPort1.DiscardOutBuffer();
                        _frmMain.serialPort1.DiscardInBuffer();
                        Thread.Sleep(50);

                        // send query status
                        _infoWnd.InfoText = ResxCommon.LOGGER_SENDING_STATUS_REQUEST;
                        _infoWnd.Invalidate();
                        Application.DoEvents();
                        // Only the first 9 bytes of QueryStatus are written.
                        _frmMain.serialPort1.Write(SettingsUsb.QueryStatus, 0, 9);
                        Thread.Sleep(50);
                        _infoWnd.fContinue = true;    // Abruch falls time out

                        // wait for answer
                        _infoWnd.InfoText = ResxCommon.LOGGER_READING_STATUS;
                        _infoWnd.Invalidate();
                        Application.DoEvents();
                        // Same five-pass limit of about 250 ms as in Read, counted from 0 on every
                        // read.
                        MAXROUND = 0;
                        while (_infoWnd.fContinue && _frmMain.serialPort1.BytesToRead < SettingsUsb.StatusResponseSize)
                        {
                            Thread.Sleep(50);
                            Application.DoEvents();
                            MAXROUND++;
                            if (MAXROUND == 5)
                            {
                                break;
                            }
                        }

                        // Unlike Read, the buffer exists before any read, so readData is not null
                        // when the check starts. If the read throws, zeros remain, or on retries
                        // the rejected previous answer remains, and the start-byte test rejects
                        // them.
                        byte[] readData = new Byte[SettingsUsb.StatusResponseSize];
                        if (MAXROUND < 5)
                        {
                            try
                            {
                                _frmMain.serialPort1.Read(readData, 0, readData.Length);
                            }
                            catch
                            {
                            }
                        }
                        //  DATEN KONTROLLE

                        #region Checksummen in Daten bilden bis alles richtig gelesen worden ist
                        if (MAXROUND < 5)
                        {
                            bool go = false;
                            int round = 0;
                            bool checker = false;
                            try
                            {

                                // Same pass logic as in Read: at most ten answers are checked, and
                                // setting attempt to 11 ends the loop.
                                for (int attempt = 0; attempt <= 10; attempt++)
                                {
                                    round++;
                                    if (go == false)
                                    {
                                        try
                                        {
                                            if (readData[0] == 252)
                                            {
                                                checker = true;
                                            }
                                            else { checker = false; }

                                            // Same layout as in Read: a start byte of 252 and five
                                            // 16-byte groups, each with the sum of its 12 bytes
                                            // stored little-endian at offsets 14 and 15.
                                            UInt32 messwert1_r = (UInt32)(readData[14] + (readData[15] << 8));
                                            UInt32 messwert1_s = (UInt32)(readData[2] + readData[3] + readData[4] + readData[5] + readData[6] + readData[7] + readData[8] + readData[9] + readData[10] + readData[11] + readData[12] + readData[13]);

                                            UInt32 messwert2_r = (UInt32)(readData[30] + (readData[31] << 8));
                                            UInt32 messwert2_s = (UInt32)(readData[18] + readData[19] + readData[20] + readData[21] + readData[22] + readData[23] + readData[24] + readData[25] + readData[26] + readData[27] + readData[28] + readData[29]);

                                            UInt32 messwert3_r = (UInt32)(readData[46] + (readData[47] << 8));
                                            UInt32 messwert3_s = (UInt32)(readData[34] + readData[35] + readData[36] + readData[37] + readData[38] + readData[39] + readData[40] + readData[41] + readData[42] + readData[43] + readData[44] + readData[45]);

                                            UInt32 messwert4_r = (UInt32)(readData[62] + (readData[63] << 8));
                                            UInt32 messwert4_s = (UInt32)(readData[50] + readData[51] + readData[52] + readData[53] + readData[54] + readData[55] + readData[56] + readData[57] + readData[58] + readData[59] + readData[60] + readData[61]);

                                            UInt32 messwert5_r = (UInt32)(readData[78] + (readData[79] << 8));
                                            UInt32 messwert5_s = (UInt32)(readData[66] + readData[67] + readData[68] + readData[69] + readData[70] + readData[71] + readData[72] + readData[73] + readData[74] + readData[75] + readData[76] + readData[77]);

                                            if (messwert1_r == messwert1_s && messwert2_r == messwert2_s && messwert3_r == messwert3_s && messwert4_r == messwert4_s && messwert5_r == messwert5_s && checker == true)
                                            {
                                                go = true;
                                            }
                                            else
                                            {
                                                go = false;
                                            }
                                        }
                                        catch
                                        {
                                            // Closes the window and the port on an unexpected
                                            // exception. go stays false, so the retry below still
                                            // runs.
                                            MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                                            _infoWnd.Close();
                                            try
                                            {
                                                _frmMain.serialPort1.Close();
                                            }
                                            catch { }
                                        }
                                        if (go == false)
                                        {
                                            // A failed answer triggers a fresh request, and the
                                            // read below overwrites readData in place.
                                            _frmMain.serialPort1.DiscardOutBuffer();
                                            _frmMain.serialPort1.DiscardInBuffer();
                                            _frmMain.serialPort1.Write(SettingsUsb.QueryStatus, 0, 9);
                                            Thread.Sleep(50);
                                            _infoWnd.fContinue = true;    // Abruch falls time out
                                            _infoWnd.InfoText = ResxCommon.LOGGER_READING_STATUS;
                                            _infoWnd.Invalidate();
                                            Application.DoEvents();
                                            // warten auf Antowrt
                                            while (_infoWnd.fContinue && _frmMain.serialPort1.BytesToRead < SettingsUsb.StatusResponseSize)
                                            {
                                                // No pass limit here; only arriving data or a
                                                // cleared fContinue ends the wait.
                                                Thread.Sleep(50);
                                                Application.DoEvents();
                                            }

                                            try
                                            {
                                                _frmMain.serialPort1.Read(readData, 0, readData.Length);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        else
                                        {
                                            attempt = 11;
                                        }
                                    }
                                    else
                                    {
                                        attempt = 11;
                                    }
                                    // An answer that checks out on this last pass is kept.
                                    if (round == 10 && go == false)
                                    {
                                        // A status that never checks out gives no measurement.
                                        readData = null;
                                        // The port is closed here and again in the finally block.
                                        attempt = 11;
                                        MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                                        _infoWnd.Close();
                                        _frmMain.serialPort1.Close();
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                        #endregion

                        if (MAXROUND < 5)
                        {
                            if (readData != null)
                            {
                                var reader = new UsbDeviceReader();
                                // The serial overload receives the main form instead of a device
                                // object.
                                measurement = reader.Read(readData, _infoWnd, _frmMain);
                                // A cancelled or failed read leaves the open measurement on screen.
                                if (measurement != null)
                                    _frmMain.ClearMeasurementData();
                            }
                        }
                    }

                    finally
                    {

                        // The port is always closed on the way out, so the next read reopens it at
                        // the top of the method.
                        _infoWnd.Close();
                        try
                        {
                            _frmMain.serialPort1.Close();

                        }
                        catch { }
                    }
                    // Same timeout message as in Read, shown after the port is already closed.
                    if (MAXROUND == 5)
                    {
                        MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                        _infoWnd.Close();
                    }
                    return measurement;
                }
            }
        }
        #endregion
        #endregion
    }
}
