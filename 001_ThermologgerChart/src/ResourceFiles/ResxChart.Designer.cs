using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Thermologger.Chart.ResourceFiles
{
	/// <summary>
	/// A strongly-typed resource class for looking up localized strings and images of the chart.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	internal class ResxChart
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ResxChart()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					resourceMan = new ResourceManager("ExtChart.ResourceFiles.ResxChart", typeof(ResxChart).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		private static string GetText(string key)
		{
			return ResourceManager.GetString(key, resourceCulture);
		}

		private static Bitmap GetBitmap(string key)
		{
			return (Bitmap) ResourceManager.GetObject(key, resourceCulture);
		}

		internal static Bitmap bottom_heat
		{
			get { return GetBitmap("bottom_heat"); }
		}

		internal static string CHART_DEFAULT_CAPTION_X
		{
			get { return GetText("CHART_DEFAULT_CAPTION_X"); }
		}

		internal static string CHART_DEFAULT_CAPTION_Y
		{
			get { return GetText("CHART_DEFAULT_CAPTION_Y"); }
		}

		internal static string CHART_MAX_INNER_TEMP
		{
			get { return GetText("CHART_MAX_INNER_TEMP"); }
		}

		internal static string CHART_ZONE_CAPTION
		{
			get { return GetText("CHART_ZONE_CAPTION"); }
		}

		internal static string SENSOR_1
		{
			get { return GetText("SENSOR_1"); }
		}

		internal static string SENSOR_10
		{
			get { return GetText("SENSOR_10"); }
		}

		internal static string SENSOR_11
		{
			get { return GetText("SENSOR_11"); }
		}

		internal static string SENSOR_12
		{
			get { return GetText("SENSOR_12"); }
		}

		internal static string SENSOR_13
		{
			get { return GetText("SENSOR_13"); }
		}

		internal static string SENSOR_14
		{
			get { return GetText("SENSOR_14"); }
		}

		internal static string SENSOR_15
		{
			get { return GetText("SENSOR_15"); }
		}

		internal static string SENSOR_16
		{
			get { return GetText("SENSOR_16"); }
		}

		internal static string SENSOR_17
		{
			get { return GetText("SENSOR_17"); }
		}

		internal static string SENSOR_18
		{
			get { return GetText("SENSOR_18"); }
		}

		internal static string SENSOR_19
		{
			get { return GetText("SENSOR_19"); }
		}

		internal static string SENSOR_2
		{
			get { return GetText("SENSOR_2"); }
		}

		internal static string SENSOR_20
		{
			get { return GetText("SENSOR_20"); }
		}

		internal static string SENSOR_3
		{
			get { return GetText("SENSOR_3"); }
		}

		internal static string SENSOR_4
		{
			get { return GetText("SENSOR_4"); }
		}

		internal static string SENSOR_5
		{
			get { return GetText("SENSOR_5"); }
		}

		internal static string SENSOR_6
		{
			get { return GetText("SENSOR_6"); }
		}

		internal static string SENSOR_7
		{
			get { return GetText("SENSOR_7"); }
		}

		internal static string SENSOR_8
		{
			get { return GetText("SENSOR_8"); }
		}

		internal static string SENSOR_9
		{
			get { return GetText("SENSOR_9"); }
		}

		internal static Bitmap top_heat
		{
			get { return GetBitmap("top_heat"); }
		}

		internal static string VENDOR_COMPANY
		{
			get { return GetText("VENDOR_COMPANY"); }
		}

		internal static string VENDOR_HOMEPAGE
		{
			get { return GetText("VENDOR_HOMEPAGE"); }
		}
	}
}
