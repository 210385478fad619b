/*
 * A fluent builder for sample Measurement objects. Create starts a new empty measurement, the Set
 * and Add calls fill it in and return the builder for chaining, and Get returns the same instance.
 * Create has to come first, because the other calls dereference the current measurement.
 */
using System;
using System.Collections.Generic;
namespace ThermoLogger.Domain.Setup
{
    public class MeasurementSetup
    {
        Measurement _currentMeasurement;
        readonly BoardSetup _boardSetup = new BoardSetup();
        /// <summary>
        /// Each access creates a new PointListSetup, so no state carries over between samples.
        /// </summary>
        PointListSetup _pointListSetup { get { return new PointListSetup(); } }

        int? _numberOfTimeToApply = null;

        #region with

        public MeasurementSetup Create()
        {
            _currentMeasurement = GetSample();
            return this;
        }
        public MeasurementSetup Set(Board board)
        {
            _currentMeasurement.Board = board;
            return this;
        }

        public MeasurementSetup Set(SolderingMachine solderingMachine)
        {
            _currentMeasurement.SolderingMachine = solderingMachine;
            return this;
        }
        public MeasurementSetup Add(IEnumerable<double> points)
        {
            // Every added list gets its own style, set to visible and enabled, and is bound to the
            // current measurement.
            var pointList = new PointList(_currentMeasurement, points);
            pointList.Style = new PointListStyle();
            pointList.Style.Visible = true;
            pointList.Style.Enabled = true;
            _currentMeasurement.PointSets.Add(pointList);
            return this;
        }

        public MeasurementSetup Add(params IEnumerable<double>[] pointLists)
        {
            foreach (var pointList in pointLists)
                Add(pointList);
            return this;
        }

        public MeasurementSetup Set(Envelope envelope)
        {
            _currentMeasurement.Envelope = envelope;
            return this;
        }
        public MeasurementSetup With(int numberOfTimes)
        {
            _numberOfTimeToApply = numberOfTimes;
            return this;
        }

        public MeasurementSetup PointLists()
        {
            if (!_numberOfTimeToApply.HasValue)
                throw new Exception("_numberOfTimeToApply must be set");

            // With has to run first. For example, With(3) adds three lists from GetSample(0),
            // GetSample(10) and GetSample(20), while a count of 0 or less adds nothing.
            for (int i = 0; i < _numberOfTimeToApply; i++)
            {
                Add(_pointListSetup.GetSample(i*10));
            }

            return this;
        }
        #endregion

        #region get
        public Measurement Get()
        {
            // Returns the built object itself, so later builder calls still change it.
            return _currentMeasurement;
        }
        #endregion

        #region sample
        public Measurement GetSample()
        {
            var current = new Measurement();

            return current;
        }
        #endregion

    }
}
