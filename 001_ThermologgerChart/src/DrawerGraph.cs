using System;
using System.Collections.Generic;
using System.Drawing;
using ThermoLogger;

namespace Thermologger.Chart
{
	/// <summary>
	/// A <see cref="List{T}">List&lt;<see cref="Point">Point</see>&gt;</see> of graph points.
	/// </summary>
	public class GraphPointList : List<System.Drawing.Point>
	{
	}

	/// <summary>
	/// Handles the drawing of the graph points.
	/// </summary>
	public class DrawerGraph
	{
		private readonly PointSets _pointSet;
		private readonly Size _visibleCanvasSize;
		private readonly PointF _gridStart;

		/// <summary>
		/// The canvas size and grid start are captured at construction, so a new instance is needed
		/// after scrolling or resizing.
		/// </summary>
		public DrawerGraph(PointSets pointSets, Size visibleCanvasSize, PointF gridStart)
		{
			_pointSet = pointSets;
			_visibleCanvasSize = visibleCanvasSize;
			_gridStart = gridStart;
		}

		public void DrawGraph(PaintInfoData pid, System.Drawing.Graphics g, System.Drawing.Pen penData)
		{
			foreach (PointList pl in _pointSet)
			{
				// Inner sensor curves are never drawn here.
				if (pl.IsInnerSensor)
				{
				}
				else
				{
					double drawingScaleX;
					double drawingScaleY = pid.DrawingScale.Y;
					if (pl.IsReference)
					{
						// Reference curves are stretched horizontally by their own RefScale
						// factor.
						drawingScaleX = (pid.DrawingScale.X*pl.RefScale);
					}
					else
					{
						drawingScaleX = pid.DrawingScale.X;
					}

					if (pl.HasValues && pl.Style.Enabled && pl.Style.Visible)
					{
						// The first sample index is the grid start plus the curve's own offset; a
						// negative value means the curve begins to the right of the canvas left
						// edge.
						// Start and width are counted in the curve's own samples: RefScale converts a reference's (1 elsewhere).
						int sopStart = (int) ((_gridStart.X + pl.XOffset) / pl.RefScale);
						// At most one sample per visible pixel column plus one is taken, so the
						// line reaches the right edge.
						int sopEnd = Math.Min(pl.Count, (int) (_visibleCanvasSize.Width / pl.RefScale) + sopStart + 1);
						int sopCount = sopStart > 0 ? sopEnd - sopStart : sopEnd;
						DrawCurve(pid, pl, sopStart, sopEnd, sopCount, drawingScaleX, drawingScaleY, penData, g);
					}
				}
			}
		}

		private void DrawCurve(PaintInfoData pid, PointList points, int sopStart, int sopEnd, int sopCount, double pScaleX, double pScaleY, Pen penData, Graphics graphicSurface)
		{
			if (sopCount > 1)
			{
				Point[] drawPoints = new System.Drawing.Point[sopCount];
				var start = Math.Max(sopStart, 0);

				for (int sop1 = start; sop1 < sopEnd; sop1++)
				{
					// X is measured from sopStart, not start, so a curve with a negative start is
					// shifted right by that many samples.
					drawPoints[sop1 - start].X = pid.DrawingCanvas.Left + (int) Math.Round((sop1 - sopStart)*pScaleX);
					drawPoints[sop1 - start].Y = pid.DrawingCanvas.Height + pid.DrawingCanvas.Top + (int) Math.Round(_gridStart.Y*pScaleY)
												 - (int) Math.Round(points[sop1]*pScaleY);
				}

				penData.Color = points.Style.LineColor;
				if (points.Style.DashPattern != null)
					penData.DashPattern = points.Style.DashPattern;
				else
					penData.DashStyle = points.Style.DashStyle;

				// DrawLines needs at least two points; the guard above skips fewer.
				graphicSurface.DrawLines(penData, drawPoints);
			}
		}
	}
}
