/*
 * Turns a known logger status and the raw block stream into a Measurement, over either of two
 * transports. The two public overloads only wrap their transport as a send action and a fixed-size
 * block reader, then pass both to the private Read. That method sends the query, reads
 * status.BlockCount blocks, splits each block's sensors into six value lists and reports progress
 * to the reading window. On success it also stores the parsed status in the application context; a
 * cancelled or failed read returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ThermoLogger.Domain;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger
{
    /// <summary>
    /// Reads the logger's data blocks over the serial line (FTDI or virtual COM port) once its
    /// status is known, and builds the measurement as the HID reader does: six curves, probes 1
    /// to 5 first and the NTC last. The blocks are kept so that a saved file holds them.
    /// </summary>
    public class UsbDeviceReader
    {
        public Measurement Read(D2XXComm comm, byte[] statusData, frmReadingInfo infoWnd)
        {
            return Read(statusData, infoWnd, () => comm.SendData(SettingsUsb.QueryAllBlocks), count => comm.ReadDataBlocking((uint)count));
        }

        public Measurement Read(byte[] statusData, frmReadingInfo infoWnd, frmZaldavikMain mainForm)
        {
            var port = mainForm.serialPort1;
            // The timeout makes a stalled port throw TimeoutException from Read instead of
            // blocking for ever; the catch below turns that into the error message.
            port.ReadTimeout = SettingsUsb.DefaultTimeout;
            return Read(statusData, infoWnd, () => port.Write(SettingsUsb.QueryAllBlocks, 0, SettingsUsb.QueryAllBlocks.Length), count =>
            {
                var data = new byte[count];
                // SerialPort.Read may return fewer bytes than asked for, so reading continues at
                // the offset until count bytes are in.
                for (int read = 0; read < count; )
                    read += port.Read(data, read, count - read);
                return data;
            });
        }

        private Measurement Read(byte[] statusData, frmReadingInfo infoWnd, Action sendQuery, Func<int, byte[]> readBlock)
        {
            try
            {
                sendQuery();
                var status = new UsbDeviceDataService(statusData);
                var measurement = new Measurement { ValuesPerSecond = status.ValuesPerSecond };
                var values = new List<double>[6];
                for (int i = 0; i < values.Length; i++)
                    values[i] = new List<double>();

                infoWnd.ProgressMax = status.BlockCount;
                // Cancel in infoWnd stops the loop after the current block.
                for (int block = 0; block < status.BlockCount && infoWnd.fContinue; block++)
                {
                    byte[] data = readBlock(SettingsUsb.DataBlockSize);
                    // Byte 1 of every block must echo the acknowledge command; any other value
                    // aborts the whole read.
                    if (data[1] != SettingsUsb.QueryAllBlocksAckCmd)
                        throw new Exception(UsbDeviceMessages.ERROR_TANSMISSION_INTERRUPTED);

                    var blockData = new LoggerBlockData(status, data, 0);
                    measurement.ProbeDataBlockList.Add(blockData);
                    for (int logical = 0; logical < values.Length; logical++)
                        values[logical].Add(blockData.GetSensorValue(SettingsUsb.SensorLogical2PhysicalPos[logical]));

                    infoWnd.ProgressValue = block + 1;
                    Application.DoEvents();
                }
                // A cancelled read returns null without a message and drops the blocks already
                // collected.
                if (!infoWnd.fContinue)
                    return null;

                foreach (var list in values)
                    measurement.PointSets.Add(new PointList(measurement, list));
                // With no blocks the list is empty, so DefaultIfEmpty makes the maximum 0.
                measurement.MaxInnerTemp = values[5].DefaultIfEmpty().Max();
                ApplicationContextService.Get().UsbDeviceDataService = status;
                return measurement;
            }
            catch
            {
                MessageBox.Show(ResxCommon.ERROR_DATA_READING);
                return null;
            }
        }
    }
}
