/*
 * Decodes one fixed-size data block read from the logger into temperatures. The block is copied
 * out of a larger buffer, and the sensor-0 NTC reading is converted immediately because
 * GetSensorValue uses it as a correction for the other sensors. Raw 12-bit counts are assembled
 * from byte positions in SettingsUsb.SensorDataPos, then adjusted by per-sensor offsets and
 * optional compensation factors from the UsbDeviceDataService. The offset constructor also
 * verifies a 16-bit checksum and throws on a mismatch.
 */
using System;
using ThermoLogger.Domain.Service;


namespace ThermoLogger.Domain
{
	public class LoggerBlockData
	{
		 private byte[] _blockData;
		 
		 private readonly UsbDeviceDataService _usbDataService;
		 public double m_NTC_SensorValue;

		 public byte[] Data
		 {
				get { return _blockData; }
		 }

		 protected void InitBlockData( byte[] data, uint nOffset )
		 {
			 // Copies DataBlockSize bytes starting at nOffset; Array.Copy throws if the source is
			 // too short for that range. The NTC value must be computed here, before any
			 // GetSensorValue call.
			 _blockData = new byte[SettingsUsb.DataBlockSize];
			 Array.Copy(data, nOffset, _blockData, 0, SettingsUsb.DataBlockSize);
			 InitBlockNTCValue();

		 }

		public LoggerBlockData(UsbDeviceDataService usbDataService, byte[] data, uint nOffset)
		{
			_usbDataService=usbDataService;
			InitBlockData(data, nOffset);
			// The checksum is verified after InitBlockData, so an out-of-range NTC count throws
			// before the checksum is ever checked.
			if (!this.VerifyChecksum())
			{
				throw new Exception();
			}
		}

		 public LoggerBlockData( UsbDeviceDataService usbDataService,byte[] data )
		{
			// This constructor checks the length but does not verify the checksum.
			if (data.LongLength < SettingsUsb.DataBlockSize)
			{
				throw new Exception();
			}
			 _usbDataService = usbDataService;
			 InitBlockData(data, 0);
		}

		public bool VerifyChecksum()
		{
			// The stored checksum is little-endian in bytes 14 and 15 and must equal the plain sum
			// of bytes 2 through 13. For example, bytes summing to 300 need byte 14 = 44 and byte
			// 15 = 1. The sum is at most 12 × 255 = 3060, so it cannot wrap.
			uint chs1 = _blockData[14] + ((uint)_blockData[15] << 8);
			uint chs2 = (uint)(_blockData[2] + _blockData[3] + _blockData[4] + _blockData[5] + _blockData[6] + _blockData[7] + _blockData[8] + _blockData[9] + _blockData[10] + _blockData[11] + _blockData[12] + _blockData[13]);
			return chs1 == chs2;
		}

		 public void InitBlockNTCValue()
		 {
			// Calculates NTC Value in C°
				uint highBits = (uint)(SettingsUsb.SensorDataPos[0,2] == 0 ? (_blockData[SettingsUsb.SensorDataPos[0,1]] << 8) & 0xF00 : (_blockData[SettingsUsb.SensorDataPos[0, 1]] << 4) & 0xF00);
				double NTCResistor = _usbDataService.GetSensorOffset(0) + _blockData[SettingsUsb.SensorDataPos[0,0]] + highBits; //neuer verlauf zusammenrechnen

				if (_usbDataService.SensorHasComp(0))
				{
					NTCResistor = NTCResistor * _usbDataService.SensorComp(0);
				}
			 // The range check keeps the logarithm's argument positive and finite. A boundary
			 // temperature is stored before throwing, and the exception propagates out of the
			 // constructor.
			 if (NTCResistor < 1 || NTCResistor > 4094)
			 {
				 if(NTCResistor > 4094)
				 { 
					 m_NTC_SensorValue = -86.0392309 - 273.15;
				 }
				 else
				 {
					 m_NTC_SensorValue = 484.3285569 - 273.15;
				 }

				 throw new Exception();
			 }
			 // The form 1/(A + B·ln x + C·(ln x)³) gives kelvin, and subtracting 273.15 converts
			 // it to °C.
			 double temp = 1/(8.271111E-4 + 2.08802E-4 * Math.Log(43200 * NTCResistor / 4096 / (1 - NTCResistor / 4096)) + 8.05920E-8 * Math.Pow(Math.Log(43200 * NTCResistor / 4096 / (1 - NTCResistor / 4096)),3)); //Formel von NTC-Spannungswerten auf Grad
			 m_NTC_SensorValue = temp - 273.15;
		 }

		

		 public double GetSensorValue(byte SensorID)
		 {
				// Calculates PT-Value in C°
				if (SensorID == 0) return m_NTC_SensorValue;

				// Uses the same 12-bit assembly as the NTC, taking the row for SensorID; an id
				// beyond the table's rows throws.
				uint highBits = (uint)(SettingsUsb.SensorDataPos[SensorID,2] == 0 ? (_blockData[SettingsUsb.SensorDataPos[SensorID,1]] << 8) & 0xF00 : (_blockData[SettingsUsb.SensorDataPos[SensorID, 1]] << 4) & 0xF00);

				double PtResistor = _usbDataService.GetSensorOffset(SensorID) + _blockData[SettingsUsb.SensorDataPos[SensorID,0]] + highBits; //neuer verlauf zusammenrechnen
				
				if (_usbDataService.SensorHasComp(SensorID))
				{
					PtResistor = PtResistor * _usbDataService.SensorComp(SensorID);
				}
			 // Scales the raw count to microvolts (610.5006 / 154.32). The NTC-dependent correction
			 // is then added before the polynomial.
			 double dPtR = PtResistor * 610.5006105006105/154.3209877 ;
			 // This correction depends on m_NTC_SensorValue, which InitBlockNTCValue has already
			 // set.
			 double t = SettingsUsb.GetNTCmVKomp(m_NTC_SensorValue); // NTC Auswirkung auf PT
			 double dPt = dPtR + t;

				// A ninth-degree polynomial in dPt with no constant term, so dPt = 0 gives 0.
				double y = 0 + 0.025083550000000 * dPt
				+ 0.000000078601060 * Math.Pow(dPt, 2)
				- 2.503131E-10 * Math.Pow(dPt, 3)
				+ 8.31527E-14 * Math.Pow(dPt, 4)
				- 1.228034E-17 * Math.Pow(dPt, 5)
				+ 9.804036E-22 * Math.Pow(dPt, 6)
				- 4.41303E-26 * Math.Pow(dPt, 7)
				+ 1.057734E-30 * Math.Pow(dPt, 8)
				- 1.052755E-35 * Math.Pow(dPt, 9);
			 return y;
		}

		public double[] GetSensorValues()
		{
			// Element i of the result is sensor i, with the NTC at index 0.
			return new double[] { GetSensorValue(0),
				GetSensorValue(1), GetSensorValue(2), GetSensorValue(3), GetSensorValue(4), GetSensorValue(5) };
		}
	}
}
