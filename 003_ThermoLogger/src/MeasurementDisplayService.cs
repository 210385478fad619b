using System;
using System.Linq;
using Thermologger.Chart;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger
{
    /// <summary>
    /// Puts the current measurement on the main window: curves (with a reference's beside them),
    /// zones, envelope, melting point and the info panel.
    /// </summary>
    public class MeasurementDisplayService
    {
        private readonly frmZaldavikMain _mainForm;
        private ApplicationContext _appContext { get { return ApplicationContextService.Get(); } }

        public MeasurementDisplayService(frmZaldavikMain mainForm)
        {
            _mainForm = mainForm;
        }

        /// <summary>
        /// Makes the measurement the current one; its last curve is the logger's inner sensor.
        /// </summary>
        public void Open(Measurement measurement)
        {
            _appContext.Measurement = measurement;
            new MeasurementThemeService().SetLineStyles(measurement);
            if (measurement.PointSets.Count > 0)
                measurement.PointSets.Last.IsInnerSensor = true;
            UpdateChart();
        }

        public void UpdateChart()
        {
            Measurement measurement = _appContext.Measurement;
            ExtChart chart = _mainForm.ExtChart;

            var pointSets = new PointSets();
            pointSets.AddRange(measurement.PointSets);
            if (measurement.Reference != null)
                pointSets.AddRange(measurement.Reference.PointSets);
            pointSets.RefreshCalculatedValues();

            chart.PointSets = pointSets;
            chart.TickDivisor = (double)measurement.ValuesPerSecond;
            chart.Envelope = measurement.Envelope;
            chart.MeltingPoint = measurement.MeltingPoint;
            chart.PointSets.CalculateTimeOverMeltingPoint((double)chart.MeltingPoint);
            // The grid covers the curves, the zones, the envelope and the melting point.
            double maxX = pointSets.MaxPointCount, maxY = Math.Max(pointSets.MaxValue, (double)chart.MeltingPoint);
            decimal[] zoneTimes = measurement.GetZoneTimes();
            if (zoneTimes != null)
                maxX = Math.Max(maxX, (double)zoneTimes.Sum() * chart.TickDivisor);
            foreach (EnvelopeData data in measurement.Envelope.UpperDataList)
            {
                maxX = Math.Max(maxX, data.Position / (10d / chart.TickDivisor));
                maxY = Math.Max(maxY, data.Value);
            }
            chart.GridMax = new System.Drawing.Point((int)Math.Max(maxX, 100), (int)Math.Max(maxY, 100) + 20);
            _mainForm.RecalcChartZones();
            float bestScale = chart.BestScaleToFit.Width;
            chart.GridScale = new System.Drawing.PointF(Math.Max(AppData.ScaleMinValue, Math.Min(AppData.ScaleMaxValue, bestScale)), 1);
            _mainForm.ShowMeasurementInfo();
        }
    }
}
