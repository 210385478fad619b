using System.Runtime.InteropServices;

namespace ThermoLogger.HID
{
    /// <summary>
    /// The logger's HID interface through AHid.dll: 65-byte reports, byte 0 the report id.
    /// </summary>
    public class HidDevice
    {
        [DllImport("AHid.dll")] private static extern int AHid_Attached();
        [DllImport("AHid.dll")] private static extern int AHid_Write(byte[] report, uint length);
        [DllImport("AHid.dll")] private static extern int AHid_Read(byte[] report, uint length);

        public bool Send_Data(byte[] report, uint length)
        {
            return AHid_Write(report, length) == 1;
        }

        /// <summary>
        /// Returns null when no report could be read.
        /// </summary>
        public byte[] Read_Data(uint length)
        {
            var report = new byte[length];
            return AHid_Read(report, length) == 1 ? report : null;
        }

        public bool Get_AttachedState()
        {
            return AHid_Attached() == 1;
        }
    }
}
