/*
 * Turns the raw counts in a logger status record, and in recorded sample sets, into engineering
 * values: logger version, battery reading, internal temperatures, a time factor, a block count, an
 * NTC temperature and five compensated sensor channels. Every value is computed on demand from the
 * Status held in st plus per-channel defaults from SettingsUsb. The sensor channels depend on the
 * NTC. The NTC temperature goes through SettingsUsb.GetNTCmVKomp to give a compensation value,
 * which Get_Sensor1 to Get_Sensor5 add before their polynomial. Each single-value member reads the
 * current reading in st, while each array method walks the matching channel array of a Messpunkte
 * set.
 */
using System;
using System.Linq;
using ThermoLogger.Domain;


namespace ThermoLogger.HID
{
    class HIDusbDeviceDataService
    {
        /// <summary>
        /// Source for every computed member; it is assigned only in the constructor and never
        /// written by this class.
        /// </summary>
        private Structs.Status st;

        #region Constructors
        public HIDusbDeviceDataService(Structs.Status Status)
        {
            st = Status;
        }
        #endregion

        #region Properties Status - Direct import from Status-Struct

        /// <summary>
        /// Zählt die Hardwareversion des Loggers hoch.
        /// </summary>
        public double LoggerVersion
        {
            get
            {
                // Adds 100 and divides by 100.0, so a raw 5 gives (5 + 100) / 100.0 = 1.05;
                // dividing by 100.0 rather than 100 keeps the fraction.
                return (st.Logger_Version + 100) / 100.0;
            }
        }

        /// <summary>
        /// Erfasste Batteriespannung.
        /// </summary>
        public double BatteryVoltage
        {
            get
            {
                // Linear mapping with slope 0.055882 and offset 0.8: a raw 100 gives 5.5882 + 0.8
                // = 6.3882, and a raw 0 still gives 0.8.
                return 0.055882 * st.Batteriespannung + 0.8;
            }
        }

        /// <summary>
        /// Temperatur des internen Sensors.
        /// </summary>
        public double InnerTemperatur
        {
            //Temperatur im Masterdatencotroller (°C)=-40°C+((Innentemperatur*0,6105006106-100)/10)C°
            get
            {
                // Implements the formula above with the constant at full precision: a raw 1000
                // gives 0.6105006 * 1000 = 610.5006, minus 100 is 510.5006, divided by 10 is
                // 51.05006, minus 40 is about 11.05.
                return -40.0 + ((0.6105006105006106 * st.Innentemperatur - 100.0) / 10.0);
            }
        }

        /// <summary>
        /// Max-Temperatur des internen Sensors.
        /// </summary>
        public double MaxInnerTemperatur
        {
            //Temperatur im Masterdatencotroller (°C)=-40°C+((Innentemperatur*0,6105006106-100)/10)C°
            get
            {
                // Same conversion as InnerTemperatur, applied to the stored maximum instead of the
                // current reading, so the two stay comparable and must be changed together.
                return -40.0 + ((0.6105006105006106 * st.Max_Innentemperatur - 100.0) / 10.0);
            }
        }

        /// <summary>
        /// Returns the largest element by a linear scan, so [20, 35.5, 30] gives 35.5. An empty
        /// array throws IndexOutOfRangeException at the first read, and null throws
        /// NullReferenceException. A NaN never wins a comparison, so NaN entries are skipped,
        /// unless the first element is NaN, which then stays the result.
        /// </summary>
        public double Get_MaxNTCTemperatur(double[] NTC_Values)
        {
            double max_NTC = NTC_Values[0];

            for (int i = 0; i < NTC_Values.Length; i++)
            {
                if (NTC_Values[i] > max_NTC)
                    max_NTC = NTC_Values[i];
            }

            return max_NTC;
        }

        /// <summary>
        /// Byte, 7: Faktor zum Berechnen der Gesamtmessdauer, 6-2: Status 1, 1-0: Status 2. 
        /// </summary>
        public decimal Timefactor
        {
            get
            {
                // Raw factor in tenths, kept as decimal so steps of 0.1 are exact; a raw 25 gives
                // 2.5.
                return new decimal(st.Zeitfaktor) / new decimal(10);
            }
        }

        /// <summary>
        /// Byte, 7: Faktor zum Berechnen der Gesamtmessdauer, 6-2: Status 1, 1-0: Status 2. 
        /// </summary>
        public decimal Timefactor_persecond
        {
            get
            {
                // Reciprocal of Timefactor, so 2.5 gives 0.4. A raw factor of 0 makes this a
                // decimal division by zero, which throws DivideByZeroException rather than
                // returning infinity.
                return new decimal(1) / Timefactor;
            }
        }

        /// <summary>
        /// Gesamtzahl der Blöcke, die ausgelesen werden müssen.
        /// </summary>
        public UInt16 BlockstoRead
        {
            get
            {
                // Ceiling division by 60, so a partly filled block is still counted: 120 gives 2,
                // 125 gives 3 and 0 gives 0. Convert.ToUInt16 throws OverflowException if the
                // count exceeds 65535.
                return Convert.ToUInt16(Math.Ceiling((double)st.Speicherauslastung / 60));
            }
        }

        #region Kanal 0 location NTC
        public double Sensor_NTC_CmV
        {
            get
            {
                // Recomputes Sensor_NTC on every read and passes that temperature to GetNTCmVKomp;
                // this is the value that the single-reading Get_Sensor1 to Get_Sensor5 take as
                // NTC_CmV.
                return ThermoLogger.Domain.SettingsUsb.GetNTCmVKomp(Sensor_NTC);
            }
        }
                

        /// <summary>
        /// Maps each NTC temperature through GetNTCmVKomp, keeping order and length, so index i
        /// still matches sample i of the same Messpunkte set; an empty input gives an empty array.
        /// </summary>
        public double[] Get_Sensor_NTC_CmV_values(double[] m_NTC_SensorValues)
        {
            var m_dValues = new double[m_NTC_SensorValues.Length];

            for (int i = 0; i < m_NTC_SensorValues.Length; i++)
            {
                m_dValues[i] = ThermoLogger.Domain.SettingsUsb.GetNTCmVKomp(m_NTC_SensorValues[i]);
            }

            return m_dValues;
        }

        /// <summary>
        /// im selben Methodenkontext ausgeführt, wegen Berechnung des mV-Wertes des kompensierten Messwertes anhand der Referenzspannung!
        /// </summary>
        public double[] Get_Sensor_NTC_values(Structs.Messpunkte Punkte)
        {
            // One result per sample; the raw NTC samples of a recorded set are taken from Kanal6.
            var m_NTC = new double[Punkte.Kanal6.Length];

            for (int i = 0; i < Punkte.Kanal6.Length; i++)
            {
                double t_hex_Sensorumwandlung;

                // Adds the NTC offset to the raw sample, then scales by the ratio of
                // SensorCompDefaultValue[0] to this logger's Sensor_NTC_60C. All operands are
                // doubles, so a zero Sensor_NTC_60C yields infinity or NaN instead of an
                // exception.
                t_hex_Sensorumwandlung = ((double)st.Offset_Sensor_NTC + (double)Punkte.Kanal6[i]) *
                    ((double)SettingsUsb.SensorCompDefaultValue[0] / (double)st.Sensor_NTC_60C);

                // Steinhart–Hart form 1 / (A + B·ln R + C·ln³R), with R built from the scaled
                // value x as (43200·x/4096) / (1 − x/4096), giving kelvin. R grows without bound
                // as x nears 4096, and the logarithm is undefined for x ≤ 0, so the range check
                // below decides whether this result is used.
                double nttc = 1 / (8.271111E-04 + 2.088020E-04 * Math.Log((((43200 * t_hex_Sensorumwandlung) / 4096) / (1 - (t_hex_Sensorumwandlung / 4096)))) +
                       8.059200E-08 * Math.Pow(Math.Log(((43200 * t_hex_Sensorumwandlung) / 4096) / (1 - (t_hex_Sensorumwandlung / 4096))), 3));

                // Only x in [1, 4094] uses the formula, minus 273.15 to give degrees Celsius; x =
                // 1 itself takes this branch. Below 1 the result is fixed at 484.3285569 − 273.15
                // = 211.1785569, and above 4094 at −86.0392309 − 273.15 = −359.1892309. A NaN x
                // fails both comparisons and also lands on −359.1892309.
                if (t_hex_Sensorumwandlung >= 1 && t_hex_Sensorumwandlung <= 4094)
                    m_NTC[i] = (nttc - 273.15);
                else
                    m_NTC[i] = t_hex_Sensorumwandlung <= 1 ? 484.3285569 - 273.15 : -86.0392309 - 273.15;
            }

            return m_NTC;
        }

        /// <summary>
        /// Single-reading twin of Get_Sensor_NTC_values, using st.Aktueller_Messwert_Kanal_NTC in
        /// place of a Kanal6 sample; the constants and the clamp must stay identical in both.
        /// </summary>
        public double Sensor_NTC
        {
            get
            {
                double t_hex_Sensorumwandlung;

                t_hex_Sensorumwandlung = ((double)st.Offset_Sensor_NTC + (double)st.Aktueller_Messwert_Kanal_NTC) *
                    ((double)SettingsUsb.SensorCompDefaultValue[0] / (double)st.Sensor_NTC_60C);

                double nttc = 1 / (8.271111E-04 + 2.088020E-04 * Math.Log((((43200 * t_hex_Sensorumwandlung) / 4096) / (1 - (t_hex_Sensorumwandlung / 4096)))) +
                       8.059200E-08 * Math.Pow(Math.Log(((43200 * t_hex_Sensorumwandlung) / 4096) / (1 - (t_hex_Sensorumwandlung / 4096))), 3));

                double temperatureNTC;
                if (t_hex_Sensorumwandlung >= 1 && t_hex_Sensorumwandlung <= 4094)
                    temperatureNTC = (nttc - 273.15);
                else
                    temperatureNTC = t_hex_Sensorumwandlung <= 1 ? 484.3285569 - 273.15 : -86.0392309 - 273.15;
                return temperatureNTC;
            }
        }
        #endregion

        #region Kanal 1
        /// <summary>
        /// Converts the current channel 1 reading. Offset plus raw value is scaled by
        /// SensorCompDefaultValue[1] / Sensor_1_343C, then multiplied by 610.5006105006105 /
        /// 154.3209877, so a scaled 100 becomes about 395.60. NTC_CmV is added to that before the
        /// polynomial, so it must be on the same scale, as Sensor_NTC_CmV provides.
        /// </summary>
        public double Get_Sensor1(double NTC_CmV)
        {
            // The offset and the raw reading are added in their own type before the cast, then
            // multiplied as doubles; a zero Sensor_1_343C gives infinity or NaN, not an exception.
            double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_1 + st.Aktueller_Messwert_Kanal1) * ((double)SettingsUsb.SensorCompDefaultValue[1] / (double)st.Sensor_1_343C));
            double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
            double t_volt = t_Durchfluss_Spannung + NTC_CmV;
            // Ninth-degree polynomial with no constant term, so t_volt 0 gives 0. A t_volt of 1000
            // gives roughly 25.0836 + 0.0786 − 0.2503 + 0.0832 − 0.0123 + 0.0010 ≈ 24.98. No range
            // clamp is applied here, unlike the NTC conversion.
            double value = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            return value;
        }

        /// <summary>
        /// Array form of Get_Sensor1 over Punkte.Kanal1, pairing NTC_CmV[i] with Kanal1[i]. NTC_CmV
        /// needs at least as many entries, otherwise IndexOutOfRangeException is thrown. The output
        /// of Get_Sensor_NTC_CmV_values for the same Punkte lines up index by index when Kanal6 and
        /// Kanal1 have equal length.
        /// </summary>
        public double[] Get_Sensor1_values(double[] NTC_CmV, Structs.Messpunkte Punkte)
        {
            double[] t = new double[Punkte.Kanal1.Length];
            for (int i = 0; i < Punkte.Kanal1.Length; i++)
            {
                double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_1 + Punkte.Kanal1[i]) * ((double)SettingsUsb.SensorCompDefaultValue[1] / (double)st.Sensor_1_343C));
                double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
                double t_volt = t_Durchfluss_Spannung + NTC_CmV[i];

                t[i] = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            }

            return t;
        }
        #endregion

        #region Kanal 2
        /// <summary>
        /// Same pipeline as Get_Sensor1, using channel 2's offset, raw reading and
        /// SensorCompDefaultValue[2] / Sensor_2_343C. The scale factor and polynomial are repeated
        /// in every channel, so an edit to one must be copied to all.
        /// </summary>
        public double Get_Sensor2(double NTC_CmV)
        {
            double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_2 + st.Aktueller_Messwert_Kanal2) * ((double)SettingsUsb.SensorCompDefaultValue[2] / (double)st.Sensor_2_343C));
            double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
            double t_volt = t_Durchfluss_Spannung + NTC_CmV;
            double value = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            return value;
        }

        /// <summary>
        /// Array form over Punkte.Kanal2, with the same pairing rule: NTC_CmV needs an entry for
        /// every Kanal2 sample.
        /// </summary>
        public double[] Get_Sensor2_values(double[] NTC_CmV, Structs.Messpunkte Punkte)
        {
            double[] t = new double[Punkte.Kanal2.Length];
            for (int i = 0; i < Punkte.Kanal2.Length; i++)
            {
                double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_2 + Punkte.Kanal2[i]) * ((double)SettingsUsb.SensorCompDefaultValue[2] / (double)st.Sensor_2_343C));
                double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
                double t_volt = t_Durchfluss_Spannung + NTC_CmV[i];

                t[i] = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            }

            return t;
        }
        #endregion

        #region Kanal 3
        /// <summary>
        /// Channel 3 version, using index 3 of SensorCompDefaultValue together with Sensor_3_343C.
        /// </summary>
        public double Get_Sensor3(double NTC_CmV)
        {
            double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_3 + st.Aktueller_Messwert_Kanal3) * ((double)SettingsUsb.SensorCompDefaultValue[3] / (double)st.Sensor_3_343C));
            double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
            double t_volt = t_Durchfluss_Spannung + NTC_CmV;
            double value = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            return value;
        }

        /// <summary>
        /// Array form over Punkte.Kanal3, with NTC_CmV indexed alongside it.
        /// </summary>
        public double[] Get_Sensor3_values(double[] NTC_CmV, Structs.Messpunkte Punkte)
        {
            double[] t = new double[Punkte.Kanal3.Length];
            for (int i = 0; i < Punkte.Kanal3.Length; i++)
            {
                double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_3 + Punkte.Kanal3[i]) * ((double)SettingsUsb.SensorCompDefaultValue[3] / (double)st.Sensor_3_343C));
                double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
                double t_volt = t_Durchfluss_Spannung + NTC_CmV[i];

                t[i] = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            }

            return t;
        }
        #endregion

        #region Kanal 4
        /// <summary>
        /// Channel 4 version, using index 4 of SensorCompDefaultValue together with Sensor_4_343C.
        /// </summary>
        public double Get_Sensor4(double NTC_CmV)
        {
            double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_4 + st.Aktueller_Messwert_Kanal4) * ((double)SettingsUsb.SensorCompDefaultValue[4] / (double)st.Sensor_4_343C));
            double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
            double t_volt = t_Durchfluss_Spannung + NTC_CmV;
            double value = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            return value;
        }
        /// <summary>
        /// Array form over Punkte.Kanal4, with NTC_CmV indexed alongside it.
        /// </summary>
        public double[] Get_Sensor4_values(double[] NTC_CmV, Structs.Messpunkte Punkte)
        {
            double[] t = new double[Punkte.Kanal4.Length];
            for (int i = 0; i < Punkte.Kanal4.Length; i++)
            {
                double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_4 + Punkte.Kanal4[i]) * ((double)SettingsUsb.SensorCompDefaultValue[4] / (double)st.Sensor_4_343C));
                double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
                double t_volt = t_Durchfluss_Spannung + NTC_CmV[i];

                t[i] = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            }

            return t;
        }
        #endregion

        #region Kanal 5
        /// <summary>
        /// Channel 5 version, using index 5 of SensorCompDefaultValue, so that array needs at least
        /// six entries, counting the NTC slot at index 0.
        /// </summary>
        public double Get_Sensor5(double NTC_CmV)
        {
            double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_5 + st.Aktueller_Messwert_Kanal5) * ((double)SettingsUsb.SensorCompDefaultValue[5] / (double)st.Sensor_5_343C));
            double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
            double t_volt = t_Durchfluss_Spannung + NTC_CmV;
            double value = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            return value;
        }

        /// <summary>
        /// Array form over Punkte.Kanal5; an empty Kanal5 gives an empty result without reading
        /// NTC_CmV.
        /// </summary>
        public double[] Get_Sensor5_values(double[] NTC_CmV, Structs.Messpunkte Punkte)
        {
            double[] t = new double[Punkte.Kanal5.Length];
            for (int i = 0; i < Punkte.Kanal5.Length; i++)
            {
                double t_hex_Sensorumwandlung = (double)((st.Offset_Sensor_5 + Punkte.Kanal5[i]) * ((double)SettingsUsb.SensorCompDefaultValue[5] / (double)st.Sensor_5_343C));
                double t_Durchfluss_Spannung = (t_hex_Sensorumwandlung) * (610.5006105006105) / (154.3209877);
                double t_volt = t_Durchfluss_Spannung + NTC_CmV[i];

                t[i] = 0.0000000000000000 + (0.02508355 * t_volt) + (0.00000007860106 * Math.Pow(t_volt, 2)) - (0.0000000002503131 * Math.Pow(t_volt, 3)) + (0.00000000000008315270 * Math.Pow(t_volt, 4)) - (0.00000000000000001228034 * Math.Pow(t_volt, 5)) + (0.0000000000000000000009804036 * Math.Pow(t_volt, 6)) - (0.000000000000000000000000044130300 * Math.Pow(t_volt, 7)) + (0.000000000000000000000000000001057734 * Math.Pow(t_volt, 8)) - (0.000000000000000000000000000000000010527550 * Math.Pow(t_volt, 9));
            }

            return t;
        }
        #endregion
        #endregion
    }
}
