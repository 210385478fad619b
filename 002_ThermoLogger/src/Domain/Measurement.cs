/*
 * Holds one recorded measurement: its point sets, raw logger blocks, machine, paste, board and
 * envelope settings, and display scaling. Zone times are derived from the machine's zone widths
 * and speed. Attaching a reference measurement strips its all-zero lines, scales each of its lines
 * by the ratio of the two sample rates and flags its last line as the inner sensor. The file-name
 * overload first loads the reference through the measurement service, attaches it, and then styles
 * its lines.
 */
using Domain.Service.ResoureFiles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ThermoLogger.Domain
{
	public class Measurement
	{
		#region Attribute
		private Measurement _reference;
		public PointSets PointSets = new PointSets();

		public LoggerBlockDataList ProbeDataBlockList = new LoggerBlockDataList();
        public Envelope Envelope = new Envelope();

		public SolderingMachine SolderingMachine = new SolderingMachine();
		public SolderingPaste SolderingPaste = new SolderingPaste();
		public Board Board = new Board();


		public double MaxInnerTemp = 0;

		public string CaptionX;
		public string CaptionY;


		public PointF GridScale;

		// Zeit + Datum der Messung
		public DateTime ProbeTime = DateTime.Now;
        public decimal ValuesPerSecond = 10;
        public decimal ValuesPerSecondDisplay = 10;

		// Dateiname/Pfad
		public string FilePath;


		// Schmelzpunkt
		public decimal MeltingPoint
		{
			get
			{
				// Falls back to 0 when no paste is set.
				return SolderingPaste != null ? Convert.ToDecimal(SolderingPaste.MeltingPoint) : 0.0m;
			}
		}


		public Measurement Reference
		{
			get { return _reference; }
		}
		#endregion


		public string DisplayName
		{
			get
			{
				// With no FilePath set, Path.GetFileName returns null and the name part of the
				// result is left empty.
				string fileName = Path.GetFileName(FilePath);
				string day = ProbeTime.ToLongDateString();
				string time = ProbeTime.ToLongTimeString();
				return String.Format("{0} - {1} {2}", fileName, day, time);
			}
		}


		#region Methods
		public decimal[] GetZoneTimes()
		{
			ZoneList zones = SolderingMachine.Zones;

			if (zones != null && zones.Count > 0 && SolderingMachine.Speed > 0)
			{
				List<decimal> zoneTimeList = new List<decimal>();
				foreach (Zone zone in zones)
					zoneTimeList.Add((decimal)(zone.Width / (SolderingMachine.Speed / 10)));
				return zoneTimeList.ToArray();
			}

			// Returns null, not an empty array, when there are no zones or the speed is not
			// positive.
			return null;
		}


		public void AddReference(string fileName)
		{
			MeasurementService cs = new MeasurementService();
			MeasurementThemeService ts = new MeasurementThemeService();

			var reference = cs.Get(fileName, ApplicationContextService.Get());
			AddReference(reference);
			ts.SetLineStylesReference(reference);

			MeasurementNormalizer Normalizer = new MeasurementNormalizer(this, reference);
		}


		public void AddReference(Measurement reference)
		{	
			_reference = reference;
			reference.PointSets.RemoveAllZeroLines();
			foreach (PointList points in reference.PointSets)
				points.RefScale = (double)(ValuesPerSecond / reference.ValuesPerSecond);
			reference.PointSets.Last.IsInnerSensor = true;
		}


		/// <summary>
		/// Returns true when a reference is set.
		/// </summary>
		public bool HasReference()
		{
			return _reference != null;
		}
		#endregion

	} // class

} // namespace
