/*
 * Takes a measurement and a target values-per-second rate; InterpolateTo returns immediately when
 * both rates already match.
 */
namespace ThermoLogger.Domain
{
	public class MeasurementInterpolation
	{
		public void InterpolateTo(decimal toValuesPerSecond, Measurement measurement)
		{
			if (measurement.ValuesPerSecond == toValuesPerSecond) return;

			if (measurement.ValuesPerSecond > toValuesPerSecond)
			{
			}

		}

		public void AddValues(decimal toValuesPerSecond, Measurement measurement)
		{

		}

	} // class

} // namespace
