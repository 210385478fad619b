/*
 * Draws a data envelope as two translucent filled bands on the chart canvas, one bounded by the
 * upper data points and one by the lower. Each sample's position and value are mapped to pixels
 * using the chart's TickDivisor and GridStart and the paint data's scale. Draw creates its own pen
 * and brush on every call and disposes them at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ThermoLogger;

namespace Thermologger.Chart
{
	public class DrawerEnvelope
	{
		private ExtChart _chart;

		/// <summary>
		/// The fill and the outline share one RGB colour: the fill has alpha 80 and the outline
		/// alpha 160, so the fill is the more transparent of the two.
		/// </summary>
		private Color _EnvelopeBrushColor = Color.FromArgb(80, 192, 192, 255);
		private Color _EnvelopeColor = Color.FromArgb(160, 192, 192, 255);

		public Color EnvelopeBrushColor
		{
			// The getter returns the colour fully opaque, and the setter keeps the stored alpha.
			// For example, with alpha 80, setting Color.Red stores (80, 255, 0, 0); any alpha in
			// the value passed in is dropped.
			get { return (Color.FromArgb(255, _EnvelopeBrushColor)); }
			set { _EnvelopeBrushColor = Color.FromArgb(_EnvelopeBrushColor.A, value); }
		}

		public byte EnvelopeBrushAlpha
		{
			get { return _EnvelopeBrushColor.A; }
			set { _EnvelopeBrushColor = Color.FromArgb(value, _EnvelopeBrushColor); }
		}

		public Color EnvelopePenColor
		{
			get { return (Color.FromArgb(255, _EnvelopeColor)); }
			set { _EnvelopeColor = Color.FromArgb(_EnvelopeColor.A, value); }
		}

		public byte EnvelopePenAlpha
		{
			get { return _EnvelopeColor.A; }
			set { _EnvelopeColor = Color.FromArgb(value, _EnvelopeColor); }
		}

		public DrawerEnvelope(ExtChart chart)
		{
			_chart = chart;
		}

		public void Draw(Envelope envelope, PaintInfoData pid, Graphics graphics)
		{
			Brush EnvelopeBrush = new SolidBrush(_EnvelopeBrushColor);
			Pen EnvelopePen = new Pen(_EnvelopeColor);

			if (envelope.HasData)
			{
				List<PointF> ptsUpper = new List<PointF>();
				List<PointF> ptsLower = new List<PointF>();
				foreach (EnvelopeData ed in envelope.LowerDataList)
				{
					// For X, position / (10 / TickDivisor) gives grid units. With TickDivisor 2,
					// Position 50 becomes 10 units; minus GridStart.X 4 and times scale 3, that is
					// 18 px right of Left. For Y, the value is measured up from the canvas bottom,
					// so larger values sit higher.
					ptsLower.Add(new PointF(
						(pid.DrawingCanvas.Left + (int) Math.Round((ed.Position / (10d / _chart.TickDivisor) - _chart.GridStart.X)*pid.DrawingScale.X)),
						(pid.DrawingCanvas.Height + pid.DrawingCanvas.Top + (int) Math.Round(_chart.GridStart.Y*pid.DrawingScale.Y) - (int) Math.Round(ed.Value*pid.DrawingScale.Y))
						));
				}

				foreach (EnvelopeData ed in envelope.UpperDataList)
				{
					ptsUpper.Add(new PointF(
						(pid.DrawingCanvas.Left + (int) Math.Round((ed.Position / (10d / _chart.TickDivisor) - _chart.GridStart.X)*pid.DrawingScale.X)),
						(pid.DrawingCanvas.Height + pid.DrawingCanvas.Top + (int) Math.Round(_chart.GridStart.Y*pid.DrawingScale.Y) - (int) Math.Round(ed.Value*pid.DrawingScale.Y))
						));
				}

				// The upper band is closed by going from the last point straight up to the canvas
				// Top, then across to the first point's X, so the polygon covers the area above
				// the curve.
				ptsUpper.Add(new PointF(ptsUpper[ptsUpper.Count - 1].X, pid.DrawingCanvas.Top));
				ptsLower.Add(new PointF(ptsLower[ptsLower.Count - 1].X, pid.DrawingCanvas.Top + pid.DrawingCanvas.Bottom));
				ptsUpper.Add(new PointF(ptsUpper[0].X, pid.DrawingCanvas.Top));
				ptsLower.Add(new PointF(ptsLower[0].X, pid.DrawingCanvas.Top + pid.DrawingCanvas.Bottom));

				// The first point is repeated so that DrawLines also draws the closing segment.
				// FillPolygon closes the shape on its own.
				ptsUpper.Add(ptsUpper[0]);
				ptsLower.Add(ptsLower[0]);

				// Draw the outline of the envelope
				graphics.DrawLines(EnvelopePen, ptsUpper.ToArray());
				// Fill the envelope
				graphics.FillPolygon(EnvelopeBrush, ptsUpper.ToArray());
				// Draw the Envelope outline
				graphics.DrawLines(EnvelopePen, ptsLower.ToArray());
				graphics.FillPolygon(EnvelopeBrush, ptsLower.ToArray());
			}
			EnvelopeBrush.Dispose();
			EnvelopePen.Dispose();
		}
	}
}
