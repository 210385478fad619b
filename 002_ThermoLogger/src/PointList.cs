/*
 * Holds one temperature series of a measurement and computes its maximum, its smallest and largest
 * change over a ten-sample span, and the number of steps above a threshold. Readings at or above
 * AppData.MaxValidSensorTemperature count as invalid, and every statistic skips them. The
 * statistics are cached: the public properties return what the last RefreshCalculatedValues or
 * RefreshTimeOverValue call stored, so callers must refresh after changing the points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger
{
    public class PointList : List<double>
    {
        private readonly Measurement _Measurement;

        public Measurement Measurement
        {
            get
            {
                return _Measurement;
            }
        }

        protected double _OffsetX = 0;

        public double XOffset
        {
            get { return _OffsetX; }
            set { _OffsetX = value; }
        }

        /// <summary>
        /// Half-width of the window for MinDelta and MaxDelta: each delta is the value five samples
        /// ahead minus the value five samples back.
        /// </summary>
        private readonly int _deltaSampleRange = 5;

        public bool IsInnerSensor = false;
        public bool IsReference = false;

        protected PointListStyle _style = new PointListStyle();

        public PointListStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }


        #region Cached Values
        protected double _MaxValueCached = 0;
        protected double _MinDeltaCached = 0;
        protected double _MaxDeltaCached = 0;

        protected int? _MaxValuePosCached = null;
        protected int?_MinDeltaPosCached = null;
        protected int? _MaxDeltaPosCached = null;

        protected double _TimeOverValueCached = 0;

        #endregion

        #region Cached Values Properties

        public double MaxValue { get { return _MaxValueCached; } }
        public double MinDelta { get { return _MinDeltaCached; } }
        public double MaxDelta { get { return _MaxDeltaCached; } }

        public int? MaxValuePos { get { return _MaxValuePosCached; } }
        public int? MinDeltaPos { get { return _MinDeltaPosCached; } }
        public int? MaxDeltaPos { get { return _MaxDeltaPosCached; } }

        public double TimeOverValue { get { return _TimeOverValueCached; } }

        #endregion

        public PointList(Measurement measurement)
        {
            if (measurement == null) throw new ArgumentNullException("measurement");

            this._Measurement = measurement;
        }

        /// <summary>
        /// Fills through AddRange, so unlike Add below it keeps zero values.
        /// </summary>
        public PointList(Measurement measurement, IEnumerable<double> points)
            : this(measurement)
        {
            this.AddRange(points);
        }

        /// <summary>
        /// Does not update TimeOverValue; that needs RefreshTimeOverValue with its own threshold.
        /// </summary>
        public void RefreshCalculatedValues()
        {
            _MaxValueCached = GetMaxValue();
            _MinDeltaCached = GetMinDelta();
            _MaxDeltaCached = GetMaxDelta();
        }

        public void RefreshTimeOverValue(double value)
        {
            double steps = 0.0D;
            // sum of the steps above value
            for (int i = 0; i < this.Count - 1; i++)
            {
                // A pair counts only when both samples are valid and both lie above value; for
                // [100, 220, 230, 240, 200] and value 217, the pairs (220, 230) and (230, 240)
                // give 2.
                if (this[i] < AppData.MaxValidSensorTemperature && this[i + 1] < AppData.MaxValidSensorTemperature)
                    if ((this[i] > value && i + 1 < this.Count && this[i + 1] > value))
                    {
                        steps++;
                    }
            }

            // The result is a count of sample steps, not a time in any unit.
            _TimeOverValueCached = steps;
        }

        /// <summary>
        /// Hides List.Add rather than overriding it, so zeros are dropped only when called through
        /// a PointList reference; AddRange and calls through List&lt;double&gt; keep them.
        /// </summary>
        public new void Add(double value)
        {
            if (value != 0)
                base.Add(value);
        }

        /// <summary>
        /// Reads the cached MaxValue, so it stays false until RefreshCalculatedValues has run on a
        /// list with a valid positive value.
        /// </summary>
        public bool HasValueOverZero()
        {
            return MaxValue > 0;
        }

        /// <summary>
        /// Also hides the base method; the cached statistics are not reset and keep their old
        /// values until the next refresh.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            _OffsetX = 0;
        }

        public override string ToString()
        {
            // Each value is followed by "; ", including the last, and is formatted in the current
            // culture.
            string ret = "";

            for(int i=0;i<Count;i++)
                ret += this[i] + "; ";

            return ret;
        }

        public bool HasValidValues
        {
            get
            {
                return this.Any(t => t < AppData.MaxValidSensorTemperature);
            }
        }

        public bool HasValues
        {
            get
            {
                return Count > 0;
            }
        }

        public double[] ToDoubleArray()
        {
            double[] ret = new double[Count];

            for (int i = 0; i < Count; i++)
                ret[i] = this[i];

            return ret;
        }

        protected double GetMinDelta()
        {
            _MinDeltaPosCached = null;

            // At least eleven samples are needed for one full window; with exactly eleven only i =
            // 5 is checked, giving this[10] − this[0].
            if (Count < _deltaSampleRange * 2 + 1)
                return 0;

            double? dblMin = null;

            for (int i = _deltaSampleRange; i < Count - _deltaSampleRange; i++)
            {
                if (this[i - _deltaSampleRange] < AppData.MaxValidSensorTemperature && this[i + _deltaSampleRange] < AppData.MaxValidSensorTemperature)
                {
                    // Comparing with a null dblMin yields false, hence the null test for the first
                    // valid window; strict < keeps the earliest centre index on ties.
                    if (this[i + _deltaSampleRange] - this[i - _deltaSampleRange] < dblMin
                        || dblMin == null)
                    {
                        _MinDeltaPosCached = i;
                        dblMin = this[i + _deltaSampleRange] - this[i - _deltaSampleRange];
                    }
                }
            }

            // With no valid window, the result is 0 and MinDeltaPos stays null.
            return dblMin ?? 0;
        }

        protected double GetMaxDelta()
        {
            _MaxDeltaPosCached = null;

            if (Count < _deltaSampleRange * 2 + 1)
                return 0;

            double? dblMax = null;

            for (int i = _deltaSampleRange; i < Count - _deltaSampleRange; i++)
            {
                if (this[i - _deltaSampleRange] < AppData.MaxValidSensorTemperature && this[i + _deltaSampleRange] < AppData.MaxValidSensorTemperature)
                {
                    if (this[i + _deltaSampleRange] - this[i - _deltaSampleRange] > dblMax
                        || dblMax == null)
                    {
                        _MaxDeltaPosCached = i;
                        dblMax = this[i + _deltaSampleRange] - this[i - _deltaSampleRange];
                    }
                }
            }

            return dblMax ?? 0;
        }

        protected double GetMaxValue()
        {
            _MaxValuePosCached = null;

            // Starting at 0 means a list with no valid positive value returns 0 with MaxValuePos
            // null; on ties the first index is kept.
            double dblMax = 0;

            for (int i = 0; i < Count; i++)
                if (this[i] < AppData.MaxValidSensorTemperature)
                    if (this[i] > dblMax)
                    {
                        dblMax = this[i];
                        _MaxValuePosCached = i;
                    }

            return dblMax;
        }

        public bool IsIndexOutOfBound(int index)
        {
            if (Count == 0)
                return true;

            if (index < 0)
                return true;

            if (index >= Count)
                return true;
            return false;
        }

        private double _refScale = 1;
        public double RefScale
        {
            get { return _refScale; }
            set { _refScale = value; }
        }

    }
}
