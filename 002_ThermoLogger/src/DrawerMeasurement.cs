/*
 * Renders one print page for the current measurement. It builds the layout from the margin bounds
 * and fills the background, then draws the title, logo and three section titles. The summary and
 * grid share the info area, and the chart is drawn shifted right in its area. Last comes the board
 * image with numbered sensor markers whose colors follow the chart's line styles, so each marker
 * matches its curve.
 */
using System;
using System.Drawing;
using Domain.Service.ResoureFiles;
using ThermoLogger.Configuration;

namespace ThermoLogger
{
	public class DrawerMeasurement
	{
		SettingsMutable _settingsMutable;
		IChart _chart;

		ApplicationContext _appContext { get { return ApplicationContextService.Get(); } }
		Domain.Measurement _measurement { get { return _appContext.Measurement; } }


		public DrawerMeasurement(SettingsMutable settingsMutable, IChart chart)
		{
			_settingsMutable = settingsMutable;
			_chart = chart;
		}


		public void DrawPage(PageProperties pageProperties, Graphics graphics)
		{
			DrawerStructure pageStructure = new DrawerStructure(graphics, pageProperties.MarginBounds);
			DrawerHeader headerDrawer = new DrawerHeader(graphics, pageStructure, _settingsMutable);
			DrawerGrid gridDrawer = new DrawerGrid(graphics, pageStructure, _chart);

			pageStructure.FillBackGround(pageProperties);
			headerDrawer.DrawTitle();
			headerDrawer.DrawLogo();

			headerDrawer.DrawContentTitle(pageStructure.InfoRect, ResxCommon._print_usicht);
			headerDrawer.DrawContentTitle(pageStructure.ChartRect, ResxCommon._print_tempverlauf);
			headerDrawer.DrawContentTitle(pageStructure.ImageRect, ResxCommon._print_anordnung);

			// The summary and the grid both draw into the same content rectangle of the info area.
			headerDrawer.DrawSummary(pageStructure.GetContentRectangle(pageStructure.InfoRect));

			gridDrawer.DrawGrid(pageStructure.GetContentRectangle(pageStructure.InfoRect));

			Rectangle chartRect = pageStructure.GetContentRectangle(pageStructure.ChartRect);
			chartRect.Offset(SettingsExport.ChartOffset, 0);
			_chart.Print(graphics, chartRect);

			DrawBoardImage(graphics, pageStructure.GetContentRectangle(pageStructure.ImageRect));
		}


		private void DrawBoardImage(Graphics graphics, Rectangle imageRect)
		{
			if (_measurement.Board.HasImage())
			{
				// Uses the smaller of the width and height ratios so the whole board image fits
				// its area with its aspect kept.
				double scale = (double)imageRect.Width / (double)_measurement.Board.Image.Width < (double)imageRect.Height / (double)_measurement.Board.Image.Height ? (double)imageRect.Width / (double)_measurement.Board.Image.Width : (double)imageRect.Height / (double)_measurement.Board.Image.Height;
				RectangleF scaledRec = new RectangleF(imageRect.Left, imageRect.Top, (float)(_measurement.Board.Image.Width * scale), (float)(_measurement.Board.Image.Height * scale));
				// The gray fill at full scaled size stays visible as a frame once the image is
				// drawn inside the shrunken rectangle.
				using (var brush = new SolidBrush(SettingsExport.MediumGray))
					graphics.FillRectangle(brush, scaledRec);

				scaledRec.Inflate(-SettingsExport.BoardImageBorder, -SettingsExport.BoardImageBorder);
				// The scale is recomputed from the shrunken width: a 400-wide image scaled to 200
				// with a border of 5 gives 190 / 400 = 0.475.
				scale = (double)scaledRec.Width / (double)_measurement.Board.Image.Width;

				Rectangle srcRec = new Rectangle(new Point(0, 0), _measurement.Board.Image.Size);
				graphics.DrawImage(_measurement.Board.Image, Rectangle.Round(scaledRec), srcRec, GraphicsUnit.Pixel);

				PointF[] Positions = _measurement.Board.SensorPositions;
				if (Positions != null)
				{
					for (int i = 0; i < Positions.Length; i++)
					{
						// Positions are relative, from 0 to 1. Others are skipped, but i still
						// advances, so sensor numbers stay tied to their index.
						if (Positions[i].X >= 0 && Positions[i].Y >= 0 && Positions[i].X <= 1 && Positions[i].Y <= 1)
						{
							DrawerSensor.SensorDirection dir = DrawerSensor.GetDirectionByRelPos(Positions[i]);
							// The pixel position is the relative position times the image size
							// times the scale, plus the frame origin: X 0.5 on a 400-wide image at
							// 0.475 lands 95 right of the left edge.
							Point point = new Point((int)(Math.Round(Positions[i].X * _measurement.Board.Image.Width * scale) + (int)scaledRec.Left),
													(int)(Math.Round(Positions[i].Y * _measurement.Board.Image.Height * scale) + (int)scaledRec.Top));

							// When the chart has fewer lines than positions, the default color for
							// that index is used.
							Color color = _chart.PointSets.Count > i ? _chart.PointSets[i].Style.LineColor : AppData.DefaultColorList[i];
							DrawerSensor.Draw(graphics, i, point, dir, color);
						}
					}
				}
			}
		} // DrawBoardImage()

	} // class

} // namespace
