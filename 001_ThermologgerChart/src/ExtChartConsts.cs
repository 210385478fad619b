/*
 * Holds shared static defaults for the chart: a minimum grid spacing, per-sensor default
 * descriptions and check states, and two colours. The description and check-state arrays are
 * parallel by sensor index, 20 entries each. These fields are static and not readonly, so
 * reassigning one affects every later reader.
 */
using System.Drawing;
using Thermologger.Chart.ResourceFiles;

namespace Thermologger.Chart
{
	/// <summary>
	/// A support class for the chart.
	/// </summary>
	public class ExtChartConsts
	{
		/// <summary>
		/// Minimum distance between grid units in pixels until grid units will be hidden.
		/// </summary>
		public const double minGridUnits = 5d;

		/// <summary>
		/// The descriptions are looked up once, when the class is first initialized, in the
		/// resource culture in effect at that moment. A later culture change does not update them.
		/// </summary>
		public static string[] DefaultProbeDescription = new string[]
			{
				ResxChart.SENSOR_1
				, ResxChart.SENSOR_2
				, ResxChart.SENSOR_3
				, ResxChart.SENSOR_4
				, ResxChart.SENSOR_5
				, ResxChart.SENSOR_6
				, ResxChart.SENSOR_7
				, ResxChart.SENSOR_8
				, ResxChart.SENSOR_9
				, ResxChart.SENSOR_10
				, ResxChart.SENSOR_11
				, ResxChart.SENSOR_12
				, ResxChart.SENSOR_13
				, ResxChart.SENSOR_14
				, ResxChart.SENSOR_15
				, ResxChart.SENSOR_16
				, ResxChart.SENSOR_17
				, ResxChart.SENSOR_18
				, ResxChart.SENSOR_19
				, ResxChart.SENSOR_20
			};


		/// <summary>
		/// Every sensor defaults to checked except index 5.
		/// </summary>
		public static bool[] DefaultCheckState = new bool[]
			{
				true //0
				, true //1
				, true //2
				, true //3
				, true //4

				, false //5
				, true //6
				, true //7
				, true //8
				, true //9

				, true //10
				, true //11
				, true //12
				, true //13
				, true //14

				, true //15
				, true //16
				, true //17
				, true //18
				, true //19
			};

		/// <summary>
		/// FromArgb with three arguments gives a fully opaque colour (alpha 255).
		/// </summary>
		public static Color MeltingPointColor = Color.FromArgb(240, 0, 0);

		/// <summary>
		/// DrawerRegion re-applies alpha 64 and 240 to this colour for its fill and its edges.
		/// </summary>
		public static Color SelectedRegionColor = Color.FromArgb(255, 255, 192);
	}
}
