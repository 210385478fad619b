/*
 * P/Invoke declarations for the FTDI D2XX driver: the status codes every call returns, the purge
 * masks, and the entry points for opening, configuring, reading, writing and resetting a device.
 * Every call returns FT_STATUS instead of throwing, so callers must check for FT_OK themselves,
 * and a device must be opened with FT_Open before its handle is passed to the other functions.
 */
using System.Runtime.InteropServices;

namespace ThermoLogger
{
    /// <summary>
    /// Declarations of the FTDI D2XX driver functions that D2XXComm calls; handles are 32 bit.
    /// </summary>
    public class FTDI_DLL
    {
        /// <summary>
        /// The members are numbered consecutively from 0, so their order must match the driver's
        /// codes: FT_OK is 0, FT_INVALID_ARGS is 16 and FT_OTHER_ERROR is 17.
        /// </summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INSUFFICIENT_RESOURCES,
            FT_INVALID_PARAMETER,
            FT_INVALID_BAUD_RATE,
            FT_DEVICE_NOT_OPENED_FOR_ERASE,
            FT_DEVICE_NOT_OPENED_FOR_WRITE,
            FT_FAILED_TO_WRITE_DEVICE,
            FT_EEPROM_READ_FAILED,
            FT_EEPROM_WRITE_FAILED,
            FT_EEPROM_ERASE_FAILED,
            FT_EEPROM_NOT_PRESENT,
            FT_EEPROM_NOT_PROGRAMMED,
            FT_INVALID_ARGS,
            FT_OTHER_ERROR
        }

        /// <summary>
        /// The masks are separate bits and can be combined: FT_PURGE_RX | FT_PURGE_TX gives 3,
        /// which clears both buffers in one FT_Purge call.
        /// </summary>
        public const byte FT_PURGE_RX = 1;
        public const byte FT_PURGE_TX = 2;

        /// <summary>
        /// The library is resolved by name on the first call, so a missing driver shows up as
        /// DllNotFoundException at that call and not at startup.
        /// </summary>
        private const string Dll = "FTD2XX.dll";

        /// <summary>
        /// The meaning of the first two arguments depends on dwFlags, which is why a pointer
        /// overload and a plain-number overload exist; both need the project to allow unsafe code.
        /// </summary>
        [DllImport(Dll)] public static extern unsafe FT_STATUS FT_ListDevices(void* pvArg1, void* pvArg2, uint dwFlags);
        [DllImport(Dll)] public static extern unsafe FT_STATUS FT_ListDevices(uint pvArg1, void* pvArg2, uint dwFlags);
        /// <summary>
        /// The handle comes back through the ref argument and is only usable when the returned
        /// status is FT_OK.
        /// </summary>
        [DllImport(Dll)] public static extern FT_STATUS FT_Open(uint deviceNumber, ref uint handle);
        [DllImport(Dll)] public static extern FT_STATUS FT_Close(uint handle);
        [DllImport(Dll)] public static extern FT_STATUS FT_SetBaudRate(uint handle, uint baudRate);
        [DllImport(Dll)] public static extern FT_STATUS FT_SetFlowControl(uint handle, char flowControl, byte xon, byte xoff);
        [DllImport(Dll)] public static extern FT_STATUS FT_Purge(uint handle, uint mask);
        [DllImport(Dll)] public static extern FT_STATUS FT_SetTimeouts(uint handle, uint readTimeout, uint writeTimeout);
        /// <summary>
        /// The number of bytes actually written comes back through bytesWritten and may be smaller
        /// than bytesToWrite.
        /// </summary>
        [DllImport(Dll)] public static extern unsafe FT_STATUS FT_Write(uint handle, void* buffer, uint bytesToWrite, ref uint bytesWritten);
        /// <summary>
        /// The buffer must hold at least bytesToRead bytes; the number actually read comes back
        /// through bytesReturned and may be smaller than requested.
        /// </summary>
        [DllImport(Dll)] public static extern unsafe FT_STATUS FT_Read(uint handle, void* buffer, uint bytesToRead, ref uint bytesReturned);
        [DllImport(Dll)] public static extern FT_STATUS FT_ResetDevice(uint handle);
        [DllImport(Dll)] public static extern FT_STATUS FT_ResetPort(uint handle);
        [DllImport(Dll)] public static extern FT_STATUS FT_CyclePort(uint handle);
        [DllImport(Dll)] public static extern FT_STATUS FT_GetQueueStatus(uint handle, ref uint rxBytes);
        [DllImport(Dll)] public static extern FT_STATUS FT_GetModemStatus(uint handle, ref uint modemStatus);
    }
}
