using System;

namespace ThermoLogger.Domain
{
    /// <summary>
    /// The logger's 80-byte status frame as read over the serial line (FTDI or virtual COM port):
    /// five 16-byte blocks, each with a little-endian check sum of its bytes 2 to 13 in bytes 14
    /// and 15. Offsets and calibration sit at the SettingsUsb positions; the other values use the
    /// free bytes of blocks 2 to 4, big-endian and scaled like the HID status.
    /// </summary>
    public class UsbDeviceDataService
    {
        private const int InnerTemperaturPos = 42;
        private const int MaxInnerTemperaturPos = 44;
        private const int BlockCountPos = 50;
        private const int TimefactorPos = 52;
        private const int BatteryPos = 53;

        private readonly byte[] _data;

        public UsbDeviceDataService(byte[] statusData)
        {
            _data = statusData;
        }

        public byte[] Data
        {
            get { return _data; }
        }

        public bool VerifyChecksum()
        {
            for (int start = 0; start < SettingsUsb.StatusResponseSize; start += SettingsUsb.DataBlockSize)
            {
                uint sum = 0;
                for (int i = 2; i < 14; i++)
                    sum += _data[start + i];
                if (sum != (uint)(_data[start + 14] + (_data[start + 15] << 8)))
                    return false;
            }
            return true;
        }

        public double GetSensorOffset(byte sensorId)
        {
            return (sbyte)_data[SettingsUsb.SensorOffsetPos[sensorId]];
        }

        /// <summary>
        /// A calibration count of 0 or 0xFFFF means the sensor was never calibrated.
        /// </summary>
        public bool SensorHasComp(byte sensorId)
        {
            int count = GetCompCount(sensorId);
            return count != 0 && count != 0xFFFF;
        }

        /// <summary>
        /// Ratio of the default calibration count to the logger's own, e.g. 3539 / 3500.
        /// </summary>
        public double SensorComp(byte sensorId)
        {
            return (double)SettingsUsb.SensorCompDefaultValue[sensorId] / GetCompCount(sensorId);
        }

        private int GetCompCount(byte sensorId)
        {
            return _data[SettingsUsb.SensorCompPos[sensorId, 0]] + (_data[SettingsUsb.SensorCompPos[sensorId, 1]] << 8);
        }

        private int GetWord(int pos)
        {
            return (_data[pos] << 8) + _data[pos + 1];
        }

        public double BatteryVoltage
        {
            get { return 0.055882 * _data[BatteryPos] + 0.8; }
        }

        public double InnerTemperatur
        {
            get { return ToInnerTemperatur(GetWord(InnerTemperaturPos)); }
        }

        public double MaxInnerTemperatur
        {
            get { return ToInnerTemperatur(GetWord(MaxInnerTemperaturPos)); }
        }

        private static double ToInnerTemperatur(int raw)
        {
            return -40.0 + ((0.6105006105006106 * raw - 100.0) / 10.0);
        }

        /// <summary>
        /// Number of 16-byte data blocks the logger holds, one sample of all sensors each.
        /// </summary>
        public int BlockCount
        {
            get { return GetWord(BlockCountPos); }
        }

        /// <summary>
        /// Raw factor in tenths of a second per sample; a factor of zero throws here.
        /// </summary>
        public decimal ValuesPerSecond
        {
            get { return 1m / (new decimal(_data[TimefactorPos]) / 10m); }
        }
    }
}
