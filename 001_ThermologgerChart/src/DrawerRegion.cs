/*
 * Draws the selected time region as a translucent band over the full canvas height, with 2-pixel
 * edge lines at its start and end. Region bounds are in grid units and are shifted by the chart's
 * GridStart.X before scaling, so the band scrolls with the grid. Each call is logged through
 * log4net, and the pen and brush are created and disposed per call.
 */
using System.Drawing;
using log4net;
using ThermoLogger;

namespace Thermologger.Chart
{
	public class DrawerRegion
	{
		private readonly ILog _logRegion = LogManager.GetLogger("DrawerRegion");
		private readonly ExtChart _chart;

		/// <summary>
		/// Both colours derive from ExtChartConsts.SelectedRegionColor, read when the drawer is
		/// constructed: alpha 64 for the fill and 240 for the edges.
		/// </summary>
		private Color _SelectionBrushColor = Color.FromArgb(64, ExtChartConsts.SelectedRegionColor);
		private Color _SelectionPenColor = Color.FromArgb(240, ExtChartConsts.SelectedRegionColor);

		public Color SelectionBrushColor
		{
			get { return (Color.FromArgb(255, _SelectionBrushColor)); }
			set { _SelectionBrushColor = Color.FromArgb(_SelectionBrushColor.A, value); }
		}

		public byte SelectionBrushAlpha
		{
			get { return _SelectionBrushColor.A; }
			set { _SelectionBrushColor = Color.FromArgb(value, _SelectionBrushColor); }
		}

		public Color SelectionPenColor
		{
			get { return (Color.FromArgb(255, _SelectionPenColor)); }
			set { _SelectionPenColor = Color.FromArgb(_SelectionPenColor.A, value); }
		}

		public byte SelectionPenAlpha
		{
			get { return _SelectionPenColor.A; }
			set { _SelectionPenColor = Color.FromArgb(value, _SelectionPenColor); }
		}

		public DrawerRegion(ExtChart chart)
		{
			_chart = chart;
			_logRegion.Info("Constructor");
		}

		public void Draw(ThermoLogger.Region selectedRegion, PaintInfoData pid, Graphics graphics)
		{
			_logRegion.Info("Draw Region: Start: " + selectedRegion.Start + " End: " + selectedRegion.End);

			Brush regionBrush = new SolidBrush(_SelectionBrushColor);
			Pen regionPen = new Pen(_SelectionPenColor, 2);

			// The cast truncates instead of rounding. For example, Start 10, GridStart.X 4 and
			// scale 3.5 give 21 px right of Left.
			int x0 = pid.DrawingCanvas.Left + (int) ((selectedRegion.Start - _chart.GridStart.X)*pid.DrawingScale.X);
			int x1 = pid.DrawingCanvas.Left + (int) ((selectedRegion.End - _chart.GridStart.X)*pid.DrawingScale.X);
			graphics.FillRectangle(regionBrush
								   , x0
								   , pid.DrawingCanvas.Top
								   , x1 - x0
								   , pid.DrawingCanvas.Height);
			// The edges are drawn after the fill, so they stay fully visible on top of the
			// translucent band.
			graphics.DrawLine(regionPen, x0, pid.DrawingCanvas.Top, x0, pid.DrawingCanvas.Bottom);
			graphics.DrawLine(regionPen, x1, pid.DrawingCanvas.Top, x1, pid.DrawingCanvas.Bottom);
			regionBrush.Dispose();
			regionPen.Dispose();
		}
	}
}
