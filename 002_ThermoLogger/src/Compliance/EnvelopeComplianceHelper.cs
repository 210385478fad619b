namespace ThermoLogger.Compliance
{
    /// <summary>
    /// Converts between envelope points and the compliance representation.
    /// </summary>
    public static class EnvelopeComplianceHelper
    {
        public static EnvelopeData[] ConvertToCompliance(ThermoLogger.EnvelopeData[] data)
        {
            EnvelopeData[] complianceData = new EnvelopeData[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                complianceData[i] = new EnvelopeData();
                complianceData[i].edPosition = data[i].Position;
                complianceData[i].edValue = data[i].Value;  
            }

            return complianceData;
        }

        /// <summary>
        /// Adds a lower and an upper point for each item at the same position. A relative Tolerance,
        /// in percent of the value as in the envelope's carry-over, takes precedence; otherwise
        /// ToleranceAbs must have a value or .Value throws. For example, 240 with a relative
        /// tolerance of 5 gives 228 and 252, with an absolute one of 5 gives 235 and 245.
        /// </summary>
        public static ThermoLogger.Envelope ApplyCompliantData(ThermoLogger.Envelope envelope, EnvelopeData[] data)
        {
            foreach (var item in data)
            {
                ThermoLogger.EnvelopeData lower = new ThermoLogger.EnvelopeData();
                ThermoLogger.EnvelopeData upper = new ThermoLogger.EnvelopeData();

                lower.Position = item.edPosition;
                upper.Position = item.edPosition;

                if (envelope.Tolerance.HasValue)
                {
                    lower.Value = item.edValue * (1 - 0.01 * (double)envelope.Tolerance.Value);
                    upper.Value = item.edValue * (1 + 0.01 * (double)envelope.Tolerance.Value);
                }
                else
                {
                    lower.Value = item.edValue - (double)envelope.ToleranceAbs.Value;
                    upper.Value = item.edValue + (double)envelope.ToleranceAbs.Value;
                }

                envelope.Add(lower, ThermoLogger.Envelope.Part.Lower);
                envelope.Add(upper, ThermoLogger.Envelope.Part.Upper);
            }

            return envelope;
        }
    }
}
