using System;

namespace ThermoLogger.Domain
{
    public class SettingsUsb
    {
        /// <summary>
        /// A status reply is expected to be 80 bytes.
        /// </summary>
        public const int StatusResponseSize = 80;
        public static byte[] QueryStatusAckCmd = { 0xC0, 0xC1, 0xC2, 0xC3, 0xC4 };
        public const byte QueryStatusCmd = 0xBF;
        /// <summary>
        /// Request frame: two 0xFC bytes, the command, four zero bytes, the command again, and a
        /// trailing zero.
        /// </summary>
        public static byte[] QueryStatus = { 0xFC, 0xFC, QueryStatusCmd, 0x00, 0x00, 0x00, 0x00, QueryStatusCmd, 0x00 };
        public const byte QueryAllBlocksCmd = 0xAA;
        public static byte[] QueryAllBlocks = { 0xFC, 0xFC, QueryAllBlocksCmd, 0x00, 0x00, 0x00, 0x00, QueryAllBlocksCmd, 0x00 };
        public const byte QueryStatusAckBase = 0xC0;
        public const byte QueryAllBlocksAckCmd = 0xAB;

        /// <summary>
        /// These two tables are inverses of each other; for example physical 0 maps to logical 5,
        /// and logical 5 maps back to physical 0. Change them together.
        /// </summary>
        public static byte[] SensorPhysical2LogicalPos = { 5, 3, 1, 0, 2, 4 };
        public static byte[] SensorLogical2PhysicalPos = { 3, 2, 4, 1, 5, 0 };
        public static byte[] SensorOffsetPos = { 25, 19, 22, 28, 36, 39 };
        /// <summary>
        /// One pair of byte positions per sensor, in the same sensor order as SensorOffsetPos and
        /// SensorCompDefaultValue.
        /// </summary>
        public static byte[,] SensorCompPos = { { 26, 27 }, { 20, 21 }, { 23, 24 }, { 29, 35 }, { 37, 38 }, { 40, 41 } };
        public static ushort[] SensorCompDefaultValue = { 1407, 3539, 3539, 3539, 3539, 3539 };
        public static byte[,] SensorDataPos = { { 8, 9, 0 }, { 5, 6, 0 }, { 7, 6, 1 }, { 10, 9, 1 }, { 11, 12, 0 }, { 13, 12, 1 } };
        public const int DataBlockSize = 16;
        public const int DefaultTimeout = 3000;  // in ms

        public static uint[] NTC_CompTable = new uint[151] { 0, 39, 79, 119, 158, 198, 238, 277, 317, 357, 397, 437, 477, 517, 557, 597, 637, 677, 718, 758, 798, 838, 879, 919, 960, 1000, 1041, 1081, 1122, 1163, 1203, 1244, 1285, 1326, 1366, 1407, 1448, 1489, 1530, 1571, 1612, 1653, 1694, 1735, 1776, 1817, 1858, 1899, 1941, 1982, 2023, 2064, 2106, 2147, 2188, 2230, 2271, 2312, 2354, 2395, 2436, 2478, 2519, 2561, 2602, 2644, 2685, 2727, 2768, 2810, 2851, 2893, 2934, 2976, 3017, 3059, 3100, 3142, 3184, 3225, 3267, 3308, 3350, 3391, 3433, 3474, 3516, 3557, 3599, 3640, 3682, 3723, 3765, 3806, 3848, 3889, 3931, 3972, 4013, 4055, 4096, 4138, 4179, 4220, 4262, 4303, 4344, 4385, 4427, 4468, 4509, 4550, 4591, 4633, 4674, 4715, 4756, 4797, 4838, 4879, 4920, 4961, 5002, 5043, 5084, 5124, 5165, 5206, 5247, 5288, 5328, 5369, 5410, 5450, 5491, 5532, 5572, 5613, 5653, 5694, 5735, 5775, 5815, 5856, 5896, 5937, 5977, 6017, 6058, 6098, 6138 };
        /// <summary>
        /// Reads the table by whole degrees from 0 to 150. Inputs below 0 clamp to the first entry
        /// and inputs above 150 clamp to the last.
        /// </summary>
        public static double GetNTCmVKomp(double NTC_Temp)
        {
            if (NTC_Temp < 0) //correct negative values
            {
                return NTC_CompTable[0];
            } //correct negative values
            else if (NTC_Temp > NTC_CompTable.LongLength - 1) //correct values out of bounce -> max value = length - 1 -> 150
            {
                return NTC_CompTable[NTC_CompTable.LongLength - 1];
            } //correct values out of bounce -> max value = length - 1 -> 150
            else if (NTC_Temp == Math.Floor(NTC_Temp)) //is a full temp value like 58°C
            {
                return NTC_CompTable[(int)NTC_Temp]; //return the table value of the array
            } //is a full temp value like 58°C
            else //interpolate the offset table
            {
                // Linear interpolation between neighbouring entries: 35.5 gives 1407*0.5 +
                // 1448*0.5 = 1427.5.
                int floor = (int)Math.Floor(NTC_Temp);
                int ceiling = (int)Math.Ceiling(NTC_Temp);
                double weight_floor = ceiling - NTC_Temp; //more close to the floor value -> more weight to the floor value
                double weight_ceiling = NTC_Temp - floor; //more close to the ceiling value -> more weight to the ceiling value
                return (NTC_CompTable[floor] * weight_floor) + (NTC_CompTable[ceiling] * weight_ceiling); //arithmetic mean
            } //interpolate the offset table
        }

    }
}
