/*
 * Draws zone separators on the canvas and a zone header strip above it. DrawBorders turns the
 * chart's ZoneTimes into the pixel X of each zone's right edge by accumulating the zone widths,
 * draws dashed lines there, and returns those positions. DrawZoneContent takes that array to lay
 * out the header: a filled, bordered strip ZoneHeight pixels tall above the canvas, a "Zone:"
 * caption, each visible zone's number and, where there is room, its top and bottom temperatures
 * with icons. DrawBorders must therefore run first; a null result from it makes DrawZoneContent
 * draw nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Thermologger.Chart.ResourceFiles;
using ThermoLogger;

namespace Thermologger.Chart
{
	public class DrawerZone
	{
		private readonly ExtChart _extChart;
		/// <summary>
		/// A value of 0 or less turns off both the separators and the header strip.
		/// </summary>
		public int ZoneHeight = 43;

		public DrawerZone(ExtChart extChart)
		{
			_extChart = extChart;
		}

		/// <summary>
		/// Paints the surrounding border for the indiviual zones
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="pid"></param>
		/// <returns>the zone coordinates</returns>
		public int[] DrawBorders(Graphics graphics, PaintInfoData pid)
		{
			//should never happen however
			if (_extChart.Zones.Count == 0)
				return null;

			// These stay null when zones are disabled, so the caller receives null.
			int[] zoneCoordPos = null;
			double[] zoneValues = null;

			if (ZoneHeight > 0 && _extChart.ZoneTimes != null)
			{
				Pen penZone = new Pen(pid.ZoneLineColor, 1);
				zoneCoordPos = new int[_extChart.Zones.Count];
				zoneValues = new double[_extChart.Zones.Count];
				int i = 0;
				double lastPos = 0;
				foreach (decimal zoneTime in _extChart.ZoneTimes)
				{
					// A zone's width in pixels is its time × TickDivisor × horizontal scale. For
					// example, 2.5 × 2 × 3 = 15 px.
					zoneValues[i] = Convert.ToDouble(zoneTime)*_extChart.TickDivisor*pid.DrawingScale.X;
					// The right edge is Left plus the cumulative width minus the scroll offset.
					// With widths 15 and 30, GridStart.X 4 and scale 3 (offset 12), the edges fall
					// at Left+3 and Left+33.
					zoneCoordPos[i] = pid.DrawingCanvas.Left + (int) (zoneValues[i] + lastPos) - (int) (_extChart.GridStart.X*pid.DrawingScale.X);
					lastPos = lastPos + zoneValues[i];
					i++;
				}

				// The dash pattern is 5 units on, 5 off; at pen width 1 this is 5 pixels.
				penZone.DashPattern = new Single[] { 5, 5 };

				i = 0;
				while (i < zoneCoordPos.Length)
				{
					int nPosX = zoneCoordPos[i];
					int nLastPosX = (i > 0)
										? zoneCoordPos[i - 1]
										: pid.DrawingCanvas.Left;

					// A separator is drawn only when its zone reaches past the canvas left edge
					// and starts before the right edge.
					if (nPosX > pid.DrawingCanvas.Left && nLastPosX < pid.DrawingCanvas.Right)
					{
						graphics.DrawLine(penZone, nPosX, pid.DrawingCanvas.Top, nPosX, pid.DrawingCanvas.Bottom);
					}
					i++;
				}
				penZone.Dispose();
			}
			return (zoneCoordPos);
		}

		/// <summary>
		/// Draws the contents of the zone
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="paintClipRect"></param>
		/// <param name="pid"></param>
		/// <param name="zoneCoordPos"></param>
		/// <param name="zones"></param>
		public void DrawZoneContent(Graphics graphics, Rectangle paintClipRect, PaintInfoData pid, int[] zoneCoordPos, ZoneList zones)
		{
			//should never happen however
			if (zones.Count == 0)
				return;

			var drawFormat = new StringFormat();

			int zoneMargin = 5;

			if (ZoneHeight > 0 && _extChart.Zones != null && zoneCoordPos != null)
			{
				Brush zoneTextBrush = new SolidBrush(pid.ZoneTextColor);
				var fontZoneText = new Font("Arial Narrow", 10f);
				var fontZoneNumber = new Font("Arial Narrow", 10f, FontStyle.Bold);
				var fontZoneHeat = new Font("Arial Narrow", 8f);

				// The inner strip spans the canvas width above it, inset 5 px top and bottom. With
				// ZoneHeight 43, its top is Top−38 and its height is 33.
				Rectangle zoneInner = new Rectangle(pid.DrawingCanvas.Left, pid.DrawingCanvas.Top - ZoneHeight + zoneMargin, pid.DrawingCanvas.Width, ZoneHeight - (2 * zoneMargin));
				Brush zoneInnerBrush = new SolidBrush(pid.ZoneInnerColor);
				graphics.FillRectangle(zoneInnerBrush, zoneInner);

				Pen zoneBorderPen = new Pen(pid.ZoneBorderColor, 1);
				graphics.DrawRectangle(zoneBorderPen, zoneInner);

				// The caption sits 42 px left of the strip and is drawn before the clip is set, so
				// clipping does not cut it off.
				graphics.DrawString("Zone:", fontZoneText, zoneTextBrush, zoneInner.Left - 42, zoneInner.Top + 8);
				graphics.SetClip(zoneInner, CombineMode.Replace);

				for (int i = 0; i < zoneCoordPos.Length; i++)
				{
					bool outOfSpace = false;
					// The first zone starts at the canvas left minus the scroll offset, the same
					// origin DrawBorders accumulates from.
					int nLastPosX = (i > 0)
										? zoneCoordPos[i - 1]
										: pid.DrawingCanvas.Left - (int) (_extChart.GridStart.X*pid.DrawingScale.X);
					int nPosX = zoneCoordPos[i];

					if (nPosX > pid.DrawingCanvas.Left && nLastPosX < pid.DrawingCanvas.Right)
					{
						// The edges are clamped to the canvas, so width and centering use only the
						// visible part of the zone.
						if (nLastPosX < pid.DrawingCanvas.Left)
							nLastPosX = pid.DrawingCanvas.Left;

						if (nPosX > pid.DrawingCanvas.Right)
							nPosX = pid.DrawingCanvas.Right;

						int width = nPosX - nLastPosX;

						graphics.DrawLine(zoneBorderPen, nPosX, zoneInner.Top, nPosX, zoneInner.Bottom);

						double[] tempsTop = zones.GetTempsTop();
						double[] tempsBottom = zones.GetTempsBottom();
						//painting capture
						string name = Convert.ToString(i + 1);
						SizeF nameSize = graphics.MeasureString(name, fontZoneNumber, 0, drawFormat);
						SizeF numberSize = new SizeF(0, 0);

						// Temperatures are shown only when both arrays exist and both values for
						// this zone are nonzero; otherwise only the centered number is drawn.
						if (tempsTop != null && tempsBottom != null && tempsTop[i] != 0 && tempsBottom[i] != 0)
						{
							string topLine = tempsTop[i].ToString("0.## °C");
							string botLine = tempsBottom[i].ToString("0.## °C");
							SizeF topSize = graphics.MeasureString(topLine, fontZoneHeat, 0, drawFormat);
							SizeF botSize = graphics.MeasureString(botLine, fontZoneHeat, 0, drawFormat);

							// The wider of the two temperature labels sets the layout width.
							numberSize = topSize.Width > botSize.Width ? topSize : botSize;

							// The zone must fit the label, a 12-px icon, the number and a 5-px
							// margin. For example, a number 10 wide and a label 40 wide need 67
							// px.
							if (width >= numberSize.Width + 12 + nameSize.Width + zoneMargin)
							{
								graphics.DrawImage(ResxChart.top_heat, nLastPosX + width / 2 - (int)(numberSize.Width / 2f) - 12 + (int)(1.5 * zoneMargin) + (int)(nameSize.Width / 2f), zoneInner.Top + 4, 12, 12);
								graphics.DrawString(topLine, fontZoneHeat, zoneTextBrush, nLastPosX + width / 2 - numberSize.Width / 2f + (int)(1.5 * zoneMargin) + nameSize.Width / 2f, zoneInner.Top + 4);

								graphics.DrawImage(ResxChart.bottom_heat, nLastPosX + width / 2 - (int)(numberSize.Width / 2f) - 12 + (int)(1.5 * zoneMargin) + (int)(nameSize.Width / 2f), zoneInner.Bottom - 15, 12, 12);
								graphics.DrawString(botLine, fontZoneHeat, zoneTextBrush, nLastPosX + width / 2 - numberSize.Width / 2f + (int)(1.5 * zoneMargin) + nameSize.Width / 2f, zoneInner.Bottom - 15);
							}
							else
							{
								outOfSpace = true;
							}
						}
						else
						{
							outOfSpace = true;
						}

						// The number is skipped when the zone is narrower than the number itself.
						if (nameSize.Width < width)
						{
							// Without temperatures, the number is centered in the zone; with them,
							// it is shifted left of the icon and label block.
							float center = outOfSpace
											   ? nLastPosX + width / 2f - nameSize.Width / 2f
											   : nLastPosX + width / 2 - numberSize.Width / 2f - 12 - nameSize.Width + zoneMargin + nameSize.Width / 2f;
							graphics.DrawString(name, fontZoneNumber, zoneTextBrush, center, zoneInner.Top + zoneInner.Height / 2f - nameSize.Height / 2f + 1);
						}
					}
				}
				// Reset zone area
				graphics.SetClip(paintClipRect, CombineMode.Replace);
				zoneTextBrush.Dispose();
				fontZoneText.Dispose();
				fontZoneNumber.Dispose();
				fontZoneHeat.Dispose();
				zoneInnerBrush.Dispose();
				zoneBorderPen.Dispose();
			}
			// This is disposed outside the block because it is created even when nothing is drawn.
			drawFormat.Dispose();
		}
	}
}
