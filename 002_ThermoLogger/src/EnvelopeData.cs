/*
 * A position/value pair for the process envelope, with static checks that parse an object's string
 * form. A value is valid when it parses as a non-negative double. A position is valid when it
 * parses as an unsigned integer. Equality compares both fields.
 */
using System;

namespace ThermoLogger
{
	/// <summary>
	/// Daten zur Prozessumhüllenden
	/// </summary>
	public struct EnvelopeData 
	{
		public uint Position;
		public double Value;


        #region validate
        public static bool IsValidValue(object value)
        {
            string valueString = Convert.ToString(value);
            double doubleValue = 0;
            // Parsing follows the current culture's number format.
            if (!double.TryParse(valueString, out doubleValue)) return false;
            // "-1" is rejected, while "0" passes.
            if (doubleValue < 0) return false;
            return true;
        }

        public static bool IsValidPosition(object value)
        {
            string valueString = Convert.ToString(value);
            uint position;
            // Text such as "-1" or "1.5" fails to parse as uint.
            if (!uint.TryParse(valueString, out position)) return false;
            return true;
        }
        #endregion


        public override bool Equals(object obj)
        {
            if (!(obj is EnvelopeData)) return false;

            EnvelopeData actEnvelopeData = (EnvelopeData)obj;
            // Value is compared exactly, with no tolerance.
            return actEnvelopeData.Position == Position && actEnvelopeData.Value == Value;
        }

    } // class

} // namespace ThermoLogger
