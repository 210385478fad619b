/*
 * Wraps the FTDI D2XX driver calls that reach the USB dongle: counting and naming attached
 * devices, opening one by index, configuring it, writing and reading bytes, and purging or
 * resetting it. The only shared state is m_DeviceHandle, and a non-zero value means open.
 * OpenDevice has to run before any I/O or control call, and those calls throw when the device is
 * closed. CloseDevice sets the handle back to 0 so the object can be opened again. Failures become
 * exceptions with resource messages, except in GetRXQueueSize, which shows a message box and
 * closes the device.
 */
using System;
using System.Collections.Specialized;
using Domain.Service.ResoureFiles;
using System.Text;
using System.Windows.Forms;

namespace ThermoLogger
{
    /// <summary>
    /// manages access to the USB dongle
    /// </summary>
    public class D2XXComm
    {
        // FTDI USB device index of the data collecton dongle
        protected uint m_DeviceID;

        // opened device open state (true/false)
        public bool DeviceOpen
        {
            get
            {
              // A handle of 0 is the only marker of the closed state. OpenDevice stores the handle
              // from FT_Open, and CloseDevice resets it to 0 after a successful close.
              return (m_DeviceHandle != 0);
            }
        }

        // instance of the FTDI wrapper
        public FTDI_DLL ftdi_dll = new FTDI_DLL();
        // opened device
        protected uint m_DeviceHandle = 0;     // 0 -> not opened          
        // constructor - set initial values (not open)
        public D2XXComm()
        {
            m_DeviceID = 0;
            m_DeviceHandle = 0;
        }

        /// <summary>
        /// returns the number of found USB devices. Doesn't consider if the device is already open!
        /// </summary>
        /// <returns>The number of USB devices. Returns 0, if error occured!</returns>
        public unsafe uint ListDeviceCount()
        {
            // Any non-OK driver status is folded into a count of 0, so callers cannot tell an
            // error from having no devices attached.
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            uint nDevices;
            // The driver writes the count through this pointer into the local nDevices, which is
            // read only when the status is FT_OK.
            void* arg1 = &nDevices;
            // list the devices
            ftStatus = FTDI_DLL.FT_ListDevices(arg1, null, 0x80000000);

            if (ftStatus == FTDI_DLL.FT_STATUS.FT_OK)
            {
                return nDevices;
            }
            else return 0;
        }


        /// <summary>
        /// Gets the device count first, then fetches each device's name by index into one reused
        /// 64-byte buffer. An index whose lookup fails is skipped, so array positions match device
        /// indexes only while every lookup succeeds. If the count query fails, the result is an
        /// empty array, not null.
        /// </summary>
        public unsafe string[] ListDeviceNames()
        {
            StringCollection StrCol = new StringCollection();

            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            uint nDevices;
            void* arg1 = &nDevices;
            byte[] strBuffer = new byte[64];
            // list the devices
            ftStatus = FTDI_DLL.FT_ListDevices(arg1, null, 0x80000000);

            uint j;
            string devicename;

            if (ftStatus == FTDI_DLL.FT_STATUS.FT_OK)
            {
                for (j = 0; j < nDevices; j++)
                {
                    fixed (byte* bptr = strBuffer)
                    {
                        ftStatus = FTDI_DLL.FT_ListDevices(j, bptr, 0x40000002);

                        if (ftStatus == FTDI_DLL.FT_STATUS.FT_OK)
                        {
                            ASCIIEncoding encoding = new ASCIIEncoding();
                            // The name ends at its terminating zero byte; what follows in the shared
                            // buffer may be left from a longer name before.
                            int length = Array.IndexOf(strBuffer, (byte)0);
                            devicename = encoding.GetString(strBuffer, 0, length >= 0 ? length : strBuffer.Length);
                            StrCol.Add(devicename);
                        }
                    }
                }
            }
            // The array is sized to the names actually found, for example 2 when 3 devices were
            // counted but one lookup failed.
            string[] temp = new string[StrCol.Count];
            StrCol.CopyTo(temp, 0);
            return temp;
        }


        // open a USB device
        public void OpenDevice(uint DeviceID)
        {
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;

            // A second open is refused; CloseDevice must run first to reset the handle to 0.
            if (DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_ALREADY_OPEN);
            }

            // The index is checked against a fresh driver count, so with 2 devices only 0 and 1
            // pass. Because the count is 0 on a driver error, a failed count rejects every index.
            uint nDevices = this.ListDeviceCount();
            if (DeviceID >= nDevices)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_BAD_DEVICE_ID);
            }


            m_DeviceID = DeviceID;
            uint DevHandle = 0;

            ftStatus = FTDI_DLL.FT_Open(DeviceID, ref DevHandle);

            if (ftStatus == FTDI_DLL.FT_STATUS.FT_OK)
            {
                // The handle is stored first, so DeviceOpen is already true before configuration.
                // Then the baud rate is set, flow control is configured, both driver queues are
                // purged of stale bytes, and the read and write timeouts are taken from
                // SettingsUsb.DefaultTimeout.
                m_DeviceHandle = DevHandle;
                ftStatus = FTDI_DLL.FT_SetBaudRate(m_DeviceHandle, 57600);      // configure baud rate
                ftStatus = FTDI_DLL.FT_SetFlowControl(this.m_DeviceHandle, '\0', 0, 0);
                ftStatus = FTDI_DLL.FT_Purge(this.m_DeviceHandle, FTDI_DLL.FT_PURGE_RX | FTDI_DLL.FT_PURGE_TX);
                ftStatus = FTDI_DLL.FT_SetTimeouts(this.m_DeviceHandle, Domain.SettingsUsb.DefaultTimeout, Domain.SettingsUsb.DefaultTimeout);
            }
            else
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_PORT_OPEN);
            }
        }
        // close open device
        public void CloseDevice()
        {
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }

            // If the close fails, the handle is kept and the object still reports itself as open.
            ftStatus = FTDI_DLL.FT_Close(m_DeviceHandle);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_CLOSING_DEVICE);
            }
            m_DeviceHandle = 0;
        }
        /// <summary>
        /// writes bytes to USB dongle
        /// </summary>
        /// <param name="data">bytes for writing</param>
        public unsafe void SendData(byte[] data)
        {
          FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
          uint tmpNumBytesWritten = 0;

          if (!this.DeviceOpen)
          {
            throw new System.Exception("Gerät konnte nicht geöffnet werden");
          }

          // The whole array goes out in one driver call, pinned so the driver gets a stable
          // pointer.
          uint dataLength = (uint)data.LongLength;
          fixed (byte* serialData = data)
          {
              ftStatus = FTDI_DLL.FT_Write(this.m_DeviceHandle,  serialData,  dataLength,  ref tmpNumBytesWritten);

            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_SENDING_TO_DEVICE);
            }
          }
        }

        /// <summary>
        /// reads the requested number of bytes from the USB dongle
        /// </summary>
        public unsafe byte[] ReadDataBlocking(uint nBytes)
        {
            // The buffer is sized to the request, so nBytes of 0 gives an empty array and a
            // zero-length read.
            byte[] ftReadBuffer = new byte[nBytes];
            
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            uint NumBytesRead = 0;

            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }

            fixed(byte * read = ftReadBuffer)
            { 
              // Both operands equal nBytes here, because the buffer was just allocated with that
              // length.
              uint NoOfBytesToRead = Math.Max(nBytes, (uint)ftReadBuffer.Length);
              
              ftStatus = FTDI_DLL.FT_Read(m_DeviceHandle, read, NoOfBytesToRead, ref NumBytesRead);
            
              if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
              {
                  throw new Exception(ResxMsgsUsbDevice.ERROR_READING_FROM_DEVICE);
              }

              // A read that returns fewer bytes than requested, for example when a timeout runs
              // out, raises an exception instead of returning a short array. A successful result
              // therefore holds exactly nBytes bytes.
              if (NoOfBytesToRead != NumBytesRead)
              {
                  throw  new Exception(ResxMsgsUsbDevice.ERROR_NOT_ENOUGH_DATA);
              }
            }
            return ftReadBuffer;
        }

        public byte[] ReadAllData()
        {
            // Requests exactly what the driver reports as queued right now. On a closed device the
            // size is 0, and ReadDataBlocking then throws its not-open error.
            uint rxs = GetRXQueueSize();

            return ReadDataBlocking(rxs);
        }

        /// <summary>PurgeMask is ored combination of FT_PURGE_RX and FT_PURGE_TX. 0 means nothing purged.</summary>
        public void PurgeData(byte PurgeMask)
        {
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }
            // The mask goes to the driver unchanged; the parameterless overload passes both the RX
            // and TX bits.
            ftStatus = FTDI_DLL.FT_Purge(m_DeviceHandle, PurgeMask);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_COULD_NOT_PURGE_DATA);
            }
        }



        /// <summary>Resets the object on the USB port and removes pending data from write and read queues</summary>
        public void ResetDevice()
        {
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }
            // As in the other control methods, a non-OK status becomes an exception with its own
            // message, and the handle is left as it was.
            ftStatus = FTDI_DLL.FT_ResetDevice(m_DeviceHandle);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_COULD_NOT_RESET_DEVICE);
            }
        }


        /// <summary>Send a reset command to the port object on the USB port</summary>
        public void ResetPort()
        {
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }
            ftStatus = FTDI_DLL.FT_ResetPort(m_DeviceHandle);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_COULD_NOT_RESET_PORT);
            }
        }

        /// <summary>Sends a USB Port Reset on the USB port</summary>
        public void CyclePort()
        {
            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_STATUS.FT_OTHER_ERROR;
            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }
            ftStatus = FTDI_DLL.FT_CyclePort(m_DeviceHandle);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_COULD_NOT_CYCLE_PORT);
            }
        }

        /// <summary>short form for PurgeData(FT_PURGE_TX | FT_PURGE_RX)</summary>
        public void PurgeData()
        {
            this.PurgeData(FTDI_DLL.FT_PURGE_TX | FTDI_DLL.FT_PURGE_RX);
        }


        /// <summary>returns the length of data pending in the RX queue</summary>
        public uint GetRXQueueSize()
        {
            uint BytesAvailable = 0;
            // Unlike the other methods, this one treats a closed device as an empty queue rather
            // than an error.
            if (!DeviceOpen)
                return 0;

            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_GetQueueStatus(m_DeviceHandle, ref BytesAvailable);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                // The exception is caught immediately, so it never reaches the caller. Instead the
                // user sees a message box and the device is closed; CloseDevice can still throw
                // here if the close fails. The method then returns whatever BytesAvailable holds.
                try
                {
                    throw new Exception(ResxMsgsUsbDevice.ERROR_RETRIVING_RX_QUEUE);
                }
                catch
                {
                    MessageBox.Show("Data transfer interrupted, please Cancel the process!", "Transmit error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.CloseDevice();
                }
            }

            return BytesAvailable;
        }

        public uint RXQueueSize
        {
            // Each read queries the driver again, so two reads in a row can differ as data
            // arrives.
            get { return GetRXQueueSize(); }
        }

        /// <summary>returns the RS232 Modem Status Data form the USB module</summary>
        public uint GetModemStatus()
        {
            uint status = 0;
            if (!DeviceOpen)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_DEVICE_NOT_OPEN);
            }

            FTDI_DLL.FT_STATUS ftStatus = FTDI_DLL.FT_GetModemStatus(m_DeviceHandle, ref status);
            if (ftStatus != FTDI_DLL.FT_STATUS.FT_OK)
            {
                throw new Exception(ResxMsgsUsbDevice.ERROR_RETRIVING_MODEM_STATUS);
            }
            return status;
        }

    }
}
