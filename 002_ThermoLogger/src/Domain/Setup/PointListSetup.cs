/*
 * Generates a 7000-sample test curve 0.001·i²/e^(0.0015·i) plus an offset, which rises to a peak
 * near index 1333, about 240.6 above the offset, and then falls.
 */
using System;
using System.Collections.Generic;

namespace ThermoLogger.Domain.Setup
{
    public class PointListSetup
    {
        IList<double> GetSampleValues(double offsetY)
        {
            double[] list = new double[7000];
            

            for (int i = 0; i <= list.GetUpperBound(0); i++)
            {
                list[i] = (0.001 * Math.Pow(i, 2) / Math.Exp(0.0015 * i)) + offsetY;

            }

            return list;
        }

        public IList<double> GetSample(int offsetY)
        {
            return GetSampleValues(offsetY);
        }

        public IList<double> GetSample()
        {
            return GetSample(20);
        }


    }
}
