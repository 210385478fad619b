/*
 * Builds sample envelope data lists of ten points that rise with the square root of their index,
 * shifted up by an offset.
 */
using System;
using System.Collections.Generic;
using ThermoLogger;

namespace ThermoLogger.Domain.Setup
{
    public class EnvelopeDataListSetup
    {
        IEnumerable<EnvelopeData> GetSampleValues(double offsetY)
        {
            EnvelopeData[] list = new EnvelopeData[10];

            for (uint i = 0; i <= list.GetUpperBound(0); i++)
            {
                // Positions step by 1000 from 0 to 9000; for i = 4 the value is 2 × 100 + offsetY,
                // so 220 with the default offset of 20.
                list[i].Position = i*1000;
                list[i].Value = Math.Sqrt(i)*100 + offsetY;
            }

            return list;
        }

        public EnvelopeDataList GetSample(double offsetY)
        {
            var env = new EnvelopeDataList();
            env.AddRange(GetSampleValues(offsetY));
            return env;
        }

        public EnvelopeDataList GetSample()
        {
            return GetSample(20);
        }
    }
}
