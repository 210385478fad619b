using System.Collections.Generic;


namespace ThermoLogger.Domain
{
	/// <summary>
	/// Normalizes two Measurements for text or csv export.
	/// </summary>
	/// <remarks>
	/// Normalizes two Measurements for text or csv export.
	/// ThermoDetect and the ThermoBoard PC-Software must sometimes be used to produce two measurements with different formats. For example the normal measurement (seconds) and the fast measurement (milliseconds).
	/// If this is the case a normalizer must be used to transform the measurements into thesame format. The normalizer is transforms the datasource with the lower number of values to the higher number of values.
	/// </remarks>
	public class MeasurementNormalizer
	{
		private readonly decimal _ValuePerSecondDifference;
		private readonly int _ValuePerSecondToAdd;
		private readonly decimal _HangOverPerIteration;
		private Measurement _measurementHigh = null;
		private readonly Measurement _measurementLow = null;

		public decimal ValuesPerSecondDifference
		{
			get
			{
				return _ValuePerSecondDifference;
			}
		}

		public int ValuesPerSecondToAdd
		{
			get
			{
				return _ValuePerSecondToAdd;
			}
		}

		public decimal HangOverPerIteration
		{
			get
			{
				return _HangOverPerIteration;
			}
		}

		public MeasurementNormalizer( Measurement measurement1, Measurement measurement2 )
		{
			// The difference is kept as an absolute value, and the lower-rate measurement is the
			// one filled up. Example: 10 and 1 values per second give a difference of 9.
			_ValuePerSecondDifference = measurement1.ValuesPerSecond - measurement2.ValuesPerSecond;
			
			if( _ValuePerSecondDifference < 0 )
				_ValuePerSecondDifference = -_ValuePerSecondDifference;

			if( measurement1.ValuesPerSecond < measurement2.ValuesPerSecond )
			{
				_measurementLow = measurement1;
				_measurementHigh = measurement2;
			}
			else
			{
				_measurementLow = measurement2;
				_measurementHigh = measurement1;
			}

			// The points to add between every pair are the rate ratio less one, split into a whole
			// part and a fraction carried forward. For example, 2 and 10 values per second give 4
			// each time; 2 and 5 give 1 plus 0.5 hang-over.
			decimal pointsPerPair = _measurementHigh.ValuesPerSecond / _measurementLow.ValuesPerSecond - 1;
			_ValuePerSecondToAdd = (int)System.Math.Floor(pointsPerPair);
			_HangOverPerIteration = pointsPerPair - _ValuePerSecondToAdd;
		}

		public void Start()
		{
			foreach( PointList set in _measurementLow.PointSets )
				InterpolatePoints( set );
		}

		private void InterpolatePoints( IList<double> points )
		{
			decimal remainingHangOver = 0;

			for( int i = 0; i < points.Count; i++ )
			{
				// The fraction builds up on each step. Once it reaches 1 or more, its whole part
				// is added as extra points and taken off the running total, so no fraction is lost
				// over the run.
				remainingHangOver += HangOverPerIteration;

				// The last point has no successor, so nothing is inserted after it.
				if( ( i + 1 ) == points.Count )
					break;

				double pointA = points[i];
				int amountToAdd = 0;

				if( remainingHangOver >= 1 )
				{
					amountToAdd = (int)System.Math.Floor( remainingHangOver );
					remainingHangOver -= amountToAdd;
				}

				double pointB = points[i + 1];

				GetInterpolatedPoints( pointA, pointB, ( ValuesPerSecondToAdd + amountToAdd ) );
			}
		}

		public void GetInterpolatedPoints( double pointA, double pointB, int pointsToAdd )
		{

		}
	}
}
