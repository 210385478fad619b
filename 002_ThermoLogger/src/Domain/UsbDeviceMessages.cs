/*
 * Exposes the USB device error texts of ResxMsgsUsbDevice as static properties, so domain code can
 * reach them through its own namespace. Each getter reads the resource when it is called rather
 * than caching it.
 */
using Domain.Service.ResoureFiles;

namespace ThermoLogger.Domain
{
    public class UsbDeviceMessages
    {
        public static string ERROR_CONNECTION_FAILED { get { return ResxMsgsUsbDevice.ERROR_CONNECTION_FAILED; } }
        public static string ERROR_SENSOR_NOT_CONNECTED { get { return ResxMsgsUsbDevice.ERROR_SENSOR_NOT_CONNECTED; } }
        public static string ERROR_TANSMISSION_INTERRUPTED { get { return ResxMsgsUsbDevice.ERROR_TANSMISSION_INTERRUPTED; } }
        public static string ERROR_CONNECTION_NOT_ESTABLISHED { get { return ResxMsgsUsbDevice.ERROR_CONNECTION_NOT_ESTABLISHED; } }
        public static string ERROR_DEVICE_OPEN { get { return ResxMsgsUsbDevice.ERROR_DEVICE_OPEN; } }
        public static string ERROR_DIALOG_CAPTION { get { return ResxMsgsUsbDevice.ERROR_DIALOG_CAPTION; } }
        public static string ERROR_READING_FILE { get { return ResxMsgsUsbDevice.ERROR_READING_FILE; } }
        public static string ERROR_GERNERIC_ERROR_WITH_1_PARAMETER { get { return ResxMsgsUsbDevice.ERROR_GERNERIC_ERROR_WITH_1_PARAMETER; } }
        public static string ERROR_STATUS_CHECKSUM_MISMATCH { get { return ResxMsgsUsbDevice.ERROR_STATUS_CHECKSUM_MISMATCH; } }
    }
}
