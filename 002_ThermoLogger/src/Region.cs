/*
 * Holds a selected range of chart ticks. The seconds properties divide Start and End by the
 * chart's TickDivisor and round to one decimal, and the length is absolute, so End may come before
 * Start.
 */
using System;

namespace ThermoLogger
{
    public class Region
    {
        private readonly IChart _chart;
        public bool IsSet;
        public int Start;
        public int End;
        public double StartInSeconds { get { return Math.Round(Start / _chart.TickDivisor, 1); } }
        public double EndInSeconds { get { return Math.Round(End / _chart.TickDivisor, 1); } }
        public double LengthInSeconds { get { return Math.Abs(EndInSeconds - StartInSeconds); } }

        public Region(IChart chart)
        {
            _chart = chart;
        }
        public bool HasEnd()
        {
            return Start != End;
        }
    }
}
