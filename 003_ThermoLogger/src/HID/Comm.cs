/*
 * Exchanges 65-byte HID reports with a logger device through the form's Device. Each request puts
 * a command code twice, in bytes 1 and 2, and each reply is checked for the matching acknowledge
 * code in the same two bytes. Reset sends one command with up to three tries. Read_Status decodes
 * one status reply and verifies its checksum. Read_Data pulls stored measurements block by block
 * into six channel arrays. Failures detected here come back as a result with Comm_Error set, and
 * Read_Data reports progress to msReader when one is set.
 */
using System;
using ThermoLogger.Domain;

namespace ThermoLogger.HID
{
    class Comm
    {
        /// <summary>
        /// Form whose Device does every send and read; progress updates are also invoked through
        /// it.
        /// </summary>
        private frmZaldavikMain main_frm;
        /// <summary>
        /// Optional progress receiver; when null, Read_Data reads without reporting progress.
        /// </summary>
        internal MeasurementSensorReading msReader;

        public Comm(frmZaldavikMain frm)
        {
            this.main_frm = frm;
        }

        /// <summary>
        /// Returns true on the first send that succeeds. Fehler counts failed sends: the first and
        /// second failures retry and the third returns false, so at most three sends are made. No
        /// reply is read.
        /// </summary>
        public Boolean Reset()
        {
            Int32 Fehler = 0;
            while (true)
            {
                byte[] OutputReport = new byte[65];
                OutputReport[0] = 0;
                // Byte 0 stays 0 and the command code is repeated in bytes 1 and 2, the layout
                // every request here uses.
                OutputReport[1] = 0x33; OutputReport[2] = 0x33;
                if (main_frm.Device.Send_Data(OutputReport, 65u))
                {
                    return true;
                }
                else
                {
                    Fehler++;
                    if (Fehler < 3)
                        continue;
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Multi-byte fields are big-endian, high byte first: bytes 5 and 6 of 0x01 and 0x2C give
        /// 300 for channel 1. The status is returned only when the checksum matches. Every failure
        /// that is not retried ends in a Status with only Comm_Error set.
        /// </summary>
        public Structs.Status Read_Status()
        {
            Structs.Status Geraetestatus = new Structs.Status();
            while (true)
            {
                byte[] OutputReport = new byte[65];
                OutputReport[0] = 0;
                OutputReport[1] = SettingsUsb.QueryStatusCmd; OutputReport[2] = SettingsUsb.QueryStatusCmd;
                if (main_frm.Device.Send_Data(OutputReport, 65u))
                {
                    // A null read is treated as a communication failure.
                    byte[] InputReport = main_frm.Device.Read_Data(65u);
                    if (InputReport != null)
                    {
                        // Both bytes must carry the status acknowledge code before any field is
                        // decoded.
                        if (InputReport[1] == SettingsUsb.QueryStatusAckBase && InputReport[2] == SettingsUsb.QueryStatusAckBase)
                        {
                            Geraetestatus.Aktueller_Messwert_Kanal1 = Convert.ToInt32((InputReport[5] << 8) + InputReport[6]);
                            Geraetestatus.Aktueller_Messwert_Kanal2 = Convert.ToInt32((InputReport[7] << 8) + InputReport[8]);
                            Geraetestatus.Aktueller_Messwert_Kanal3 = Convert.ToInt32((InputReport[9] << 8) + InputReport[10]);
                            Geraetestatus.Aktueller_Messwert_Kanal4 = Convert.ToInt32((InputReport[11] << 8) + InputReport[12]);
                            Geraetestatus.Aktueller_Messwert_Kanal5 = Convert.ToInt32((InputReport[13] << 8) + InputReport[14]);
                            Geraetestatus.Aktueller_Messwert_Kanal_NTC = Convert.ToInt32((InputReport[15] << 8) + InputReport[16]);
                            // Offsets are single signed bytes, so a raw 0xFE becomes -2 rather
                            // than 254.
                            Geraetestatus.Offset_Sensor_1 = Convert.ToInt32((sbyte)InputReport[17]);
                            Geraetestatus.Sensor_1_343C = Convert.ToInt32((InputReport[18] << 8) + InputReport[19]);
                            Geraetestatus.Offset_Sensor_2 = Convert.ToInt32((sbyte)InputReport[20]);
                            Geraetestatus.Sensor_2_343C = Convert.ToInt32((InputReport[21] << 8) + InputReport[22]);
                            Geraetestatus.Offset_Sensor_3 = Convert.ToInt32((sbyte)InputReport[23]);
                            Geraetestatus.Sensor_3_343C = Convert.ToInt32((InputReport[24] << 8) + InputReport[25]);
                            Geraetestatus.Offset_Sensor_4 = Convert.ToInt32((sbyte)InputReport[26]);
                            Geraetestatus.Sensor_4_343C = Convert.ToInt32((InputReport[27] << 8) + InputReport[28]);
                            Geraetestatus.Offset_Sensor_5 = Convert.ToInt32((sbyte)InputReport[29]);
                            Geraetestatus.Sensor_5_343C = Convert.ToInt32((InputReport[30] << 8) + InputReport[31]);
                            Geraetestatus.Offset_Sensor_NTC = Convert.ToInt32((sbyte)InputReport[32]);
                            Geraetestatus.Sensor_NTC_60C = Convert.ToInt32((InputReport[33] << 8) + InputReport[34]);
                            Geraetestatus.Max_Komptemp = Convert.ToInt32((InputReport[35] << 8) + InputReport[36]);
                            // The six Über_ counters are one byte each, so they range from 0 to
                            // 255.
                            Geraetestatus.Über_60C_Zähler = Convert.ToInt32((InputReport[37]));
                            Geraetestatus.Über_65C_Zähler = Convert.ToInt32((InputReport[38]));
                            Geraetestatus.Über_70C_Zähler = Convert.ToInt32((InputReport[39]));
                            Geraetestatus.Über_75C_Zähler = Convert.ToInt32((InputReport[40]));
                            Geraetestatus.Über_80C_Zähler = Convert.ToInt32((InputReport[41]));
                            Geraetestatus.Über_85C_Zähler = Convert.ToInt32((InputReport[42]));
                            Geraetestatus.Anlauf = Convert.ToInt32((InputReport[43] << 8) + InputReport[44]);
                            Geraetestatus.BetriebsSTD = Convert.ToInt32((InputReport[45] << 8) + InputReport[46]);
                            Geraetestatus.Innentemperatur = Convert.ToInt32((InputReport[50] << 8) + InputReport[51]);
                            Geraetestatus.Max_Innentemperatur = Convert.ToInt32((InputReport[52] << 8) + InputReport[53]);
                            Geraetestatus.EEPROM_Check = Convert.ToInt32((InputReport[54] << 8) + InputReport[55]);
                            Geraetestatus.Speicherauslastung = Convert.ToInt32((InputReport[56] << 8) + InputReport[57]);
                            Geraetestatus.Zeitfaktor = Convert.ToInt32((InputReport[58]));
                            Geraetestatus.Batteriespannung = Convert.ToInt32((InputReport[59]));
                            Geraetestatus.Errorregister = Convert.ToInt32(InputReport[60]);
                            Geraetestatus.Logger_Version = Convert.ToInt32(InputReport[62]);
                            Geraetestatus.Comm_Error = false;
                            //EEPROM_Check berechnen
                            Int32 Checksum = 0;
                            // Plain sum of bytes 17 to 34, the six offset-and-value groups,
                            // compared with the 16-bit EEPROM_Check from bytes 54 and 55. On a
                            // mismatch, control falls through to the error result.
                            for (Int32 j = 17; j <= 34; j++)
                            {
                                Checksum = Checksum + InputReport[j];
                            }
                            //EEPROM_Check valid
                            if (Checksum == Geraetestatus.EEPROM_Check)
                                return Geraetestatus;
                        }
                        else
                        {
                            // A reply without the status acknowledge is retried only when its
                            // bytes 3 and 4 are not both zero; otherwise the method gives up.
                            if (Convert.ToInt32((InputReport[3] << 8) + InputReport[4]) != 0)
                                continue;
                        }
                    }
                }
                // Reached after a failed send, a null read, a checksum mismatch, or a
                // non-acknowledge reply with zero in bytes 3 and 4.
                return new Structs.Status() { Comm_Error = true };
            }
        }

        /// <summary>
        /// Each block arrives in its own reply and carries 30 big-endian 16-bit values in bytes 5
        /// to 64, interleaved by channel, so a block yields 5 rows. After the first block, any
        /// unexpected reply aborts the read with Comm_Error set.
        /// </summary>
        public Structs.Messpunkte Read_Data(UInt16 Blocks_to_Read)
        {
            Structs.Messpunkte Messwerte = new Structs.Messpunkte();

            // 30 values per block over 6 channels gives Blocks_to_Read * 5 rows per channel; 2
            // blocks give arrays of 10.
            Messwerte.Kanal1 = new Double[(Blocks_to_Read * 30) / 6];
            Messwerte.Kanal2 = new Double[(Blocks_to_Read * 30) / 6];
            Messwerte.Kanal3 = new Double[(Blocks_to_Read * 30) / 6];
            Messwerte.Kanal4 = new Double[(Blocks_to_Read * 30) / 6];
            Messwerte.Kanal5 = new Double[(Blocks_to_Read * 30) / 6];
            Messwerte.Kanal6 = new Double[(Blocks_to_Read * 30) / 6];
            // Idx is the next row to fill across all blocks; Idx_letzter is the block of the last
            // progress report.
            Int32 Idx = 0;
            Int32 Idx_letzter = 0;
            for (Int32 i = 0; i < Blocks_to_Read; i++)
            {
                // Blocks 1 to 60 each report progress. After that, a report comes once the index
                // passes the last reported block by more than 60 (121, 182, and so on), and the
                // final block always reports. Block 0 never reports.
                if ((msReader != null) && ((Idx_letzter + 60 < i) || ((i <= 60) && (Idx_letzter + 60 > i)) || (i == Blocks_to_Read - 1)))
                {
                    if (i != 0)
                    {
                        // Invoke runs Set_Value on the form's thread, passing the current block
                        // and the total, and waits for it to finish.
                        main_frm.Invoke(new Action<Int32, Int32>(msReader.Set_Value), i, Blocks_to_Read);
                        Idx_letzter = i;
                    }
                }
                // Loops only for the retry cases that continue below; a matching reply breaks out
                // to the next block.
                while (true)
                {
                    Byte[] OutputReport = new Byte[65];
                    OutputReport[0] = 0;
                    OutputReport[1] = SettingsUsb.QueryAllBlocksCmd; OutputReport[2] = SettingsUsb.QueryAllBlocksCmd;
                    // Each request carries the total block count, high byte in byte 3 and low byte
                    // in byte 4. BitConverter puts the low byte first on little-endian platforms,
                    // hence the swapped indexes.
                    Byte[] WertArr = BitConverter.GetBytes(Blocks_to_Read);
                    OutputReport[3] = WertArr[1]; OutputReport[4] = WertArr[0];
                    if (main_frm.Device.Send_Data(OutputReport, 65u))
                    {
                        Byte[] InputReport = main_frm.Device.Read_Data(65u);
                        if (InputReport != null)
                        {
                            if (InputReport[1] == SettingsUsb.QueryAllBlocksAckCmd && InputReport[2] == SettingsUsb.QueryAllBlocksAckCmd)
                            {
                                // The block number in the reply's bytes 3 and 4 must equal i, the
                                // block expected next.
                                if (Convert.ToInt32((InputReport[3] << 8) + InputReport[4]) == i)
                                {
                                    // adr walks the reply two bytes at a time from byte 5. w
                                    // cycles from 1 to 6 to pick the channel, and after channel 6
                                    // Idx moves to the next row.
                                    Int32 adr = 5;
                                    Int32 w = 0;
                                    for (Int32 j = 30 * i; j < 30 + 30 * i; j++)
                                    {
                                        w++;
                                        switch (w)
                                        {
                                            case 1: Messwerte.Kanal1[Idx] = Convert.ToDouble((InputReport[adr] << 8) + InputReport[adr + 1]); break;
                                            case 2: Messwerte.Kanal2[Idx] = Convert.ToDouble((InputReport[adr] << 8) + InputReport[adr + 1]); break;
                                            case 3: Messwerte.Kanal3[Idx] = Convert.ToDouble((InputReport[adr] << 8) + InputReport[adr + 1]); break;
                                            case 4: Messwerte.Kanal4[Idx] = Convert.ToDouble((InputReport[adr] << 8) + InputReport[adr + 1]); break;
                                            case 5: Messwerte.Kanal5[Idx] = Convert.ToDouble((InputReport[adr] << 8) + InputReport[adr + 1]); break;
                                            case 6: Messwerte.Kanal6[Idx] = Convert.ToDouble((InputReport[adr] << 8) + InputReport[adr + 1]); w = 0; Idx++; break;
                                        }
                                        adr = adr + 2;
                                    }
                                    break;
                                }
                                else
                                {
                                    // A wrong block number is retried only for the first block;
                                    // later it aborts the read.
                                    if (i == 0) continue;
                                    return new Structs.Messpunkte() { Comm_Error = true };
                                }
                            }
                            else if (InputReport[1] == SettingsUsb.QueryStatusAckBase && InputReport[2] == SettingsUsb.QueryStatusAckBase)
                            {
                                // A status acknowledge in place of a block reply is likewise
                                // retried only for block 0.
                                if (i == 0) continue;
                                return new Structs.Messpunkte() { Comm_Error = true };
                            }
                            else
                            {
                                // Any other reply code ends the read with Comm_Error set.
                                return new Structs.Messpunkte() { Comm_Error = true };
                            }
                        }
                        else
                            return new Structs.Messpunkte() { Comm_Error = true };
                    }
                    else
                        return new Structs.Messpunkte() { Comm_Error = true };
                }
            }
            #region Messwerte Trim

            // Removes trailing rows, one per pass, in which channels 1 and 2 read at least 4095
            // and channels 3 to 6 read exactly 4095, stopping at the first row that differs. Each
            // pass drops the last row, so index i is always the current last row. Row 0 is never
            // removed.
            for (Int32 i = Messwerte.Kanal1.Length - 1; i > 0; i--)
            {
                if (Messwerte.Kanal1[i] >= 4095 && Messwerte.Kanal2[i] >= 4095 && Messwerte.Kanal3[i] == 4095 && Messwerte.Kanal4[i] == 4095 && Messwerte.Kanal5[i] == 4095 && Messwerte.Kanal6[i] == 4095)
                {
                    Array.Resize(ref Messwerte.Kanal1, Messwerte.Kanal1.Length - 1);
                    Array.Resize(ref Messwerte.Kanal2, Messwerte.Kanal2.Length - 1);
                    Array.Resize(ref Messwerte.Kanal3, Messwerte.Kanal3.Length - 1);
                    Array.Resize(ref Messwerte.Kanal4, Messwerte.Kanal4.Length - 1);
                    Array.Resize(ref Messwerte.Kanal5, Messwerte.Kanal5.Length - 1);
                    Array.Resize(ref Messwerte.Kanal6, Messwerte.Kanal6.Length - 1);
                }
                else
                    break;
            }
            #endregion
            Messwerte.Comm_Error = false;
            return Messwerte;
        }
    }
}
