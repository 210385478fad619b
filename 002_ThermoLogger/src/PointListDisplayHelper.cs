/*
 * Formats a PointList's statistics as strings for the chart's info display. GetChartInfo fills the
 * maximum, the delta extremes and the time over the melting point, converting sample positions
 * into seconds by subtracting the list's XOffset and dividing by the measurement's values per
 * second. When the chart has a selected region, it also fills the region's start, end, delta and
 * rate through SetRegionValues. GetChartInfoRegion fills only the region fields, starting from
 * empty strings. A hidden or disabled list gets a result with nothing filled.
 */
using System;
using ThermoLogger.Configuration;


namespace ThermoLogger
{
	public class PointListDisplayHelper
	{
		public DateTime ProbeTime;
		public double ZoneSpeed;

		private readonly IChart _chart;

		public ApplicationContext _context
		{
			get { return ApplicationContextService.Get(); }
		}
		
		public PointListDisplayHelper( IChart chart )
		{
			_chart = chart;
		}

		public PointsDisplayInfo GetChartInfoRegion( PointList points )
		{
			var retVal = new PointsDisplayInfo();

			// Starting with empty strings means any field SetRegionValues skips, because it is out
			// of range or invalid, shows as blank.
			retVal.Start = "";
			retVal.Delta = "";
			retVal.DeltaT = "";
			retVal.Ende = "";

			SetRegionValues( points, retVal );

			return retVal;			
		}

		public PointsDisplayInfo GetChartInfo(PointList points)
		{
			var retVal = new PointsDisplayInfo();
			
			// A disabled or hidden list returns a result with nothing set.
			if( !points.Style.Enabled || !points.Style.Visible )
				return retVal;

			if( _chart.SelectedRegion.IsSet )
				SetRegionValues(points, retVal);

			double value;

			if( points.MaxValuePos != null )
			{
				value = Math.Round( points.MaxValue, 2 );
				retVal.MaxT = value.ToString( "0.00" );

				// The position becomes seconds; for example, a maximum at index 250 with XOffset
				// 50 at 10 values per second gives 20.00.
				double? pos = ( points.MaxValuePos - points.XOffset );
				value = Math.Round( (double)pos / (double)points.Measurement.ValuesPerSecond, 2 );
				retVal.MaxTPos = value.ToString( "0.00" );
			}

			if( points.MaxDeltaPos != null )
			{
				value = Math.Round(points.MaxDelta, 2);
				retVal.MaxDeltaT = value.ToString( "0.00" );

				double? pos = (points.MaxDeltaPos - points.XOffset);
				value = Math.Round( (double)pos / (double)points.Measurement.ValuesPerSecond, 2 );
				retVal.MaxDeltaTPos = value.ToString( "0.00" );				
			}

			if (points.MinDeltaPos != null)
			{
				value = Math.Round(points.MinDelta, 2);
				retVal.MinDeltaT = value.ToString("0.00");

				double? pos = (points.MinDeltaPos - points.XOffset);
				value = Math.Round( (double)pos / (double)points.Measurement.ValuesPerSecond, 2 );
				retVal.MinDeltaTPos = value.ToString("0.00");
			}

			// Shown only when a melting point is set and the list has values. TimeOverValue is a
			// sample count, which the division turns into seconds.
			if( _chart.MeltingPoint > 0.0M && points.HasValues)
			{
				value = Math.Round( points.TimeOverValue / (double)points.Measurement.ValuesPerSecond, 2 );
				retVal.tüS = value.ToString("0.00");
			}

			return retVal;
		}

		private void SetRegionValues( PointList points, PointsDisplayInfo displayInfo )
		{
			// Region bounds are chart positions; adding XOffset maps them to indexes into this
			// list, the inverse of the subtraction in GetChartInfo. The cast to int truncates any
			// fraction.
			int posStartRegion = (int)(_chart.SelectedRegion.Start + points.XOffset);
			int posEndRegion = (int)(_chart.SelectedRegion.End + points.XOffset);

			if( points.IsIndexOutOfBound( posStartRegion ) )
				return;

			double startValue = Math.Round( points[posStartRegion], 1 );
			
			// Values at or above MaxValidSensorTemperature count as invalid and are left blank.
			if( startValue < AppData.MaxValidSensorTemperature )
				displayInfo.Start = startValue.ToString( "0.0" );

			// The end must differ from the start, which prevents a division by zero below, and
			// must lie inside the list.
			if( posStartRegion != posEndRegion && points.Count > posEndRegion && posEndRegion >= 0 )
			{
				double endValue = Math.Round( points[posEndRegion], 1 );
				double dTemp = endValue - startValue;
				// The rate is the change per TickDivisor positions; for example, 20.0 to 30.0 over
				// 100 positions with TickDivisor 10 gives 1.0.
				double dT = (_chart.TickDivisor * dTemp) / (posEndRegion - posStartRegion);

				if( endValue < AppData.MaxValidSensorTemperature )
					displayInfo.Ende = endValue.ToString( "0.0" );

				// Delta and rate are shown only when both ends are valid.
				if( startValue < AppData.MaxValidSensorTemperature && endValue < AppData.MaxValidSensorTemperature )
				{
					displayInfo.Delta = dTemp.ToString( "0.0" );
					displayInfo.DeltaT = dT.ToString( "0.0" );
				}
			}
		}
	}
}
