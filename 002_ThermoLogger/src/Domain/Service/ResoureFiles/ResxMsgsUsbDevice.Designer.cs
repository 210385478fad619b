using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Domain.Service.ResoureFiles
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class ResxMsgsUsbDevice
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ResxMsgsUsbDevice()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Domain.Service.ResoureFiles.ResxMsgsUsbDevice", typeof(ResxMsgsUsbDevice).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ERROR_BAD_DEVICE_ID
        {
            get { return ResourceManager.GetString("ERROR_BAD_DEVICE_ID", resourceCulture); }
        }

        internal static string ERROR_BAD_SENSOR_ID
        {
            get { return ResourceManager.GetString("ERROR_BAD_SENSOR_ID", resourceCulture); }
        }

        internal static string ERROR_BAD_STATUSBLOCK_SIZE
        {
            get { return ResourceManager.GetString("ERROR_BAD_STATUSBLOCK_SIZE", resourceCulture); }
        }

        internal static string ERROR_CHECKSUM_ERROR_IN_BLOCK
        {
            get { return ResourceManager.GetString("ERROR_CHECKSUM_ERROR_IN_BLOCK", resourceCulture); }
        }

        internal static string ERROR_CLOSING_DEVICE
        {
            get { return ResourceManager.GetString("ERROR_CLOSING_DEVICE", resourceCulture); }
        }

        internal static string ERROR_CONNECTION_FAILED
        {
            get { return ResourceManager.GetString("ERROR_CONNECTION_FAILED", resourceCulture); }
        }

        internal static string ERROR_CONNECTION_NOT_ESTABLISHED
        {
            get { return ResourceManager.GetString("ERROR_CONNECTION_NOT_ESTABLISHED", resourceCulture); }
        }

        internal static string ERROR_COULD_NOT_CYCLE_PORT
        {
            get { return ResourceManager.GetString("ERROR_COULD_NOT_CYCLE_PORT", resourceCulture); }
        }

        internal static string ERROR_COULD_NOT_PURGE_DATA
        {
            get { return ResourceManager.GetString("ERROR_COULD_NOT_PURGE_DATA", resourceCulture); }
        }

        internal static string ERROR_COULD_NOT_RESET_DEVICE
        {
            get { return ResourceManager.GetString("ERROR_COULD_NOT_RESET_DEVICE", resourceCulture); }
        }

        internal static string ERROR_COULD_NOT_RESET_PORT
        {
            get { return ResourceManager.GetString("ERROR_COULD_NOT_RESET_PORT", resourceCulture); }
        }

        internal static string ERROR_DEVICE_ALREADY_OPEN
        {
            get { return ResourceManager.GetString("ERROR_DEVICE_ALREADY_OPEN", resourceCulture); }
        }

        internal static string ERROR_DEVICE_NOT_OPEN
        {
            get { return ResourceManager.GetString("ERROR_DEVICE_NOT_OPEN", resourceCulture); }
        }

        internal static string ERROR_DEVICE_OPEN
        {
            get { return ResourceManager.GetString("ERROR_DEVICE_OPEN", resourceCulture); }
        }

        internal static string ERROR_DIALOG_CAPTION
        {
            get { return ResourceManager.GetString("ERROR_DIALOG_CAPTION", resourceCulture); }
        }

        internal static string ERROR_GERNERIC_ERROR_WITH_1_PARAMETER
        {
            get { return ResourceManager.GetString("ERROR_GERNERIC_ERROR_WITH_1_PARAMETER", resourceCulture); }
        }

        internal static string ERROR_MISSING_DATA
        {
            get { return ResourceManager.GetString("ERROR_MISSING_DATA", resourceCulture); }
        }

        internal static string ERROR_NOT_ENOUGH_DATA
        {
            get { return ResourceManager.GetString("ERROR_NOT_ENOUGH_DATA", resourceCulture); }
        }

        internal static string ERROR_NTC_BITS_OUT_OF_RANGE
        {
            get { return ResourceManager.GetString("ERROR_NTC_BITS_OUT_OF_RANGE", resourceCulture); }
        }

        internal static string ERROR_PORT_OPEN
        {
            get { return ResourceManager.GetString("ERROR_PORT_OPEN", resourceCulture); }
        }

        internal static string ERROR_READING_FILE
        {
            get { return ResourceManager.GetString("ERROR_READING_FILE", resourceCulture); }
        }

        internal static string ERROR_READING_FROM_DEVICE
        {
            get { return ResourceManager.GetString("ERROR_READING_FROM_DEVICE", resourceCulture); }
        }

        internal static string ERROR_RETRIVING_MODEM_STATUS
        {
            get { return ResourceManager.GetString("ERROR_RETRIVING_MODEM_STATUS", resourceCulture); }
        }

        internal static string ERROR_RETRIVING_RX_QUEUE
        {
            get { return ResourceManager.GetString("ERROR_RETRIVING_RX_QUEUE", resourceCulture); }
        }

        internal static string ERROR_SENDING_TO_DEVICE
        {
            get { return ResourceManager.GetString("ERROR_SENDING_TO_DEVICE", resourceCulture); }
        }

        internal static string ERROR_SENSOR_NOT_CONNECTED
        {
            get { return ResourceManager.GetString("ERROR_SENSOR_NOT_CONNECTED", resourceCulture); }
        }

        internal static string ERROR_STATUS_CHECKSUM_MISMATCH
        {
            get { return ResourceManager.GetString("ERROR_STATUS_CHECKSUM_MISMATCH", resourceCulture); }
        }

        internal static string ERROR_TANSMISSION_INTERRUPTED
        {
            get { return ResourceManager.GetString("ERROR_TANSMISSION_INTERRUPTED", resourceCulture); }
        }

        internal static string ERROR_TIME_FACTOR_INVALID
        {
            get { return ResourceManager.GetString("ERROR_TIME_FACTOR_INVALID", resourceCulture); }
        }
    }
}
