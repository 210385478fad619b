/*
 * Defines two value containers for logger reads: Comm.Read_Status returns a Status of integer
 * fields, and Comm.Read_Data returns a Messpunkte of six double arrays. Each carries a Comm_Error
 * flag that Background_Read checks before it goes on to the next step.
 */
namespace ThermoLogger.HID
{
    using System;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using ThermoLogger.Configuration;

    class Structs
    {
        /// <summary>
        /// Background_Read hands a whole Status to a new HIDusbDeviceDataService. That service then
        /// supplies the number of blocks to read and the values-per-second rate for the
        /// measurement.
        /// </summary>
        public struct Status
        {
            public Int32 Aktueller_Messwert_Kanal1;
            public Int32 Aktueller_Messwert_Kanal2;
            public Int32 Aktueller_Messwert_Kanal3;
            public Int32 Aktueller_Messwert_Kanal4;
            public Int32 Aktueller_Messwert_Kanal5;
            public Int32 Aktueller_Messwert_Kanal_NTC;

            public Int32 Offset_Sensor_1;
            public Int32 Sensor_1_343C;

            public Int32 Offset_Sensor_2;
            public Int32 Sensor_2_343C;

            public Int32 Offset_Sensor_3;
            public Int32 Sensor_3_343C;

            public Int32 Offset_Sensor_4;
            public Int32 Sensor_4_343C;

            public Int32 Offset_Sensor_5;
            public Int32 Sensor_5_343C;

            public Int32 Offset_Sensor_NTC;
            public Int32 Sensor_NTC_60C;

            public Int32 Max_Komptemp;
            public Int32 Über_60C_Zähler;
            public Int32 Über_65C_Zähler;
            public Int32 Über_70C_Zähler;
            public Int32 Über_75C_Zähler;
            public Int32 Über_80C_Zähler;
            public Int32 Über_85C_Zähler;
            public Int32 Anlauf;
            public Int32 BetriebsSTD;
            public Int32 Innentemperatur;
            public Int32 Max_Innentemperatur;
            public Int32 EEPROM_Check;
            public Int32 Speicherauslastung;
            public Int32 Zeitfaktor;
            public Int32 Batteriespannung;
            public Int32 Errorregister;
            public Int32 Logger_Version;
            /// <summary>
            /// When true, Background_Read skips the data read and flags a reading error, unless the
            /// read was already cancelled through fContinue.
            /// </summary>
            public bool Comm_Error;
        }

        /// <summary>
        /// The arrays are not stored directly; they go through HIDusbDeviceDataService conversions
        /// first. A true Comm_Error means no Measurement is built.
        /// </summary>
        public struct Messpunkte
        {
            public double[] Kanal1;
            public double[] Kanal2;
            public double[] Kanal3;
            public double[] Kanal4;
            public double[] Kanal5;
            public double[] Kanal6;
            public bool Comm_Error;
        }
    }
}
