/*
 * Draws the header parts of a printed page into the given Graphics: the company title and
 * subtitle, underlined section titles, an eight-row summary of the current measurement in two
 * columns, and the company logo. Layout rectangles come from DrawerStructure, and fonts and
 * spacing come from SettingsExport. The measurement is fetched from the application context on
 * every access, so it is whatever is current at draw time. Fonts and string formats are created
 * per call and disposed before returning.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using Domain.Service.ResoureFiles;
using ThermoLogger.Configuration;

namespace ThermoLogger
{
	public class DrawerHeader
	{
		private readonly Graphics _graphics;
		private readonly DrawerStructure structure;
		private readonly SettingsMutable settingsMutable;
		/// <summary>
		/// The context is re-read on each access rather than cached.
		/// </summary>
		ApplicationContext _appContext { get { return ApplicationContextService.Get(); } }
		Domain.Measurement _measurement { get { return _appContext.Measurement; } }


		public DrawerHeader(Graphics graphics, DrawerStructure structureDrawer, SettingsMutable setting)
		{
			_graphics = graphics;
			structure = structureDrawer;
			settingsMutable = setting;
		}


		public void DrawTitle()
		{
			StringFormat formatLeft = new StringFormat();
			formatLeft.Alignment = StringAlignment.Near;
			formatLeft.LineAlignment = StringAlignment.Near;


			Font h1 = new Font("Calibri", SettingsExport.H1FontSize);
			Font h2 = new Font("Calibri", SettingsExport.H2FontSize);


			// Firmenname und Adresse:
			_graphics.DrawString(settingsMutable.CompanyContact, h1, Brushes.Black, structure.CompanyNameRect, formatLeft);

			// Rectangle is a struct, so this copy can shrink without changing the layout's
			// rectangle.
			Rectangle smallerRect = structure.CompanyNameRect;
			// Moving X right by the indent and narrowing Width by the same amount keeps the right
			// edge fixed; an indent of 20 turns 0..400 into 20..400.
			smallerRect.X += SettingsExport.ContentIndent;
			smallerRect.Width -= SettingsExport.ContentIndent;
			smallerRect.Y += SettingsExport.SubTitleDistance;
			smallerRect.Height -= SettingsExport.SubTitleDistance;
			_graphics.DrawString(ResxCommon._print_Title, h2, Brushes.Black, smallerRect, formatLeft);
			h1.Dispose();
			h2.Dispose();
			formatLeft.Dispose();

		} // DrawTitle()


		public void DrawContentTitle(Rectangle rectangle, string title)
		{
			StringFormat formatLeft = new StringFormat();
			formatLeft.Alignment = StringAlignment.Near;
			formatLeft.LineAlignment = StringAlignment.Near;

			Font h2 = new Font("Calibri", SettingsExport.H2FontSize);

			Rectangle smallerRect = rectangle;
			smallerRect.Y += SettingsExport.ElementMargin;
			_graphics.DrawString(title, h2, Brushes.Black, smallerRect, formatLeft);

			// The underline sits LineDistance below the title's top edge and spans the full
			// rectangle width.
			int bottom = smallerRect.Y + SettingsExport.LineDistance;
			using (var pen = new Pen(SettingsExport.LightGray, SettingsExport.LineWidth))
				_graphics.DrawLine(pen, smallerRect.Left, bottom, smallerRect.Right, bottom);
			h2.Dispose();
			formatLeft.Dispose();

		} // DrawContentTitle()


		public void DrawSummary(Rectangle rectangle)
		{
			// Rows are 18 apart but each row rectangle is 30 high, so the rectangles overlap.
			int stepY = 18;
			int columnDistance = 30;

			Font bold = new Font("Calibri", 8.0f, FontStyle.Bold);
			Font normal = new Font("Calibri", 8.0f);

			// Captions and captionValues are indexed together by i, so both arrays must keep the
			// same length and order.
			string[] captions = {
					ResxCommon.PRINT_ROW_DESCRIPTION_1,
					ResxCommon.PRINT_ROW_DESCRIPTION_2,
					ResxCommon.PRINT_ROW_DESCRIPTION_3,
					ResxCommon.PRINT_ROW_DESCRIPTION_4,
					ResxCommon.PRINT_ROW_DESCRIPTION_5,
					ResxCommon.PRINT_ROW_DESCRIPTION_6,
					ResxCommon.PRINT_ROW_DESCRIPTION_7,
					ResxCommon.PRINT_ROW_DESCRIPTION_8
			};

			string day = _appContext.Measurement.ProbeTime.ToLongDateString();
			string time = _appContext.Measurement.ProbeTime.ToLongTimeString();
			string file = System.IO.Path.GetFileName(_appContext.Measurement.FilePath);
			// Drops the last four characters, so "probe.abc" becomes "probe"; a name shorter than
			// four characters makes Substring throw.
			if (file != null) file = file.Substring(0, file.Length - 4);

			string[] captionValues = new string[]
			{
				_appContext.Measurement.SolderingMachine.Name,
				Math.Round(_appContext.Measurement.SolderingMachine.Speed_mm_min, 1).ToString("0.0") + " mm/min",
                _measurement.SolderingPaste.Name,
				_measurement.Envelope.Name,
				_measurement.Board.Name,
				day + " " + time,
				_appContext.DocumentUserName,
				file
			};


			// maximum width for Titles and Values
			SizeF[] textSizes = new SizeF[captions.Length];
			// Starts at 10 and grows to the widest bold caption, rounded up.
			float maximumWidthTitle = 10;
			float rowHeight = 30;
			for (int i = 0; i < captions.Length; i++)
			{
				textSizes[i] = _graphics.MeasureString(captions[i], bold);
				maximumWidthTitle = (float)Math.Max(Math.Ceiling(textSizes[i].Width), maximumWidthTitle);
			}

			// Turn position
			Rectangle rowTextRect = new Rectangle(rectangle.Left, rectangle.Top, (int)maximumWidthTitle, (int)rowHeight);
			// The value column begins columnDistance to the right of the caption column and takes
			// the remaining width.
			Rectangle rowValueRect = new Rectangle(rowTextRect.Right + columnDistance, rowTextRect.Top, (int)(rectangle.Width - maximumWidthTitle - columnDistance), (int)rowHeight);



			// Reused to track the widest value seen so far, measured in the bold font, for placing
			// the second column.
			maximumWidthTitle = 10;
			for (int i = 0; i < captions.Length; i++)
			{
				_graphics.DrawString(captions[i], bold, Brushes.Black, rowTextRect, DrawerVars.LeftAligned);
				_graphics.DrawString(captionValues[i], normal, Brushes.Black, rowValueRect, DrawerVars.LeftAligned);

				maximumWidthTitle = (float)Math.Max(Math.Ceiling(_graphics.MeasureString(captionValues[i], bold).Width), maximumWidthTitle);

				// After the fifth row, both rectangles jump to the second column. With captions
				// 100 wide and the widest value 150, they move right by 100 + 60 + 150 = 310 and
				// up 72, so row six lines up with row one.
				if (i == 4)
				{
					int relationOffset = (int)(rowTextRect.Width + 2 * columnDistance + maximumWidthTitle);
					rowTextRect.Offset(relationOffset, -(4 * stepY));
					rowValueRect.Offset(relationOffset, -(4 * stepY));
				}
				else
				{
					rowTextRect.Offset(0, stepY);
					rowValueRect.Offset(0, stepY);
				}
			}
			bold.Dispose();
			normal.Dispose();

		} // DrawSummary()


		public void DrawLogo()
		{
			if (!settingsMutable.HasImage()) return;
			Rectangle rect = structure.LogoRect;

			using (MemoryStream stream = new MemoryStream())
			{
				// The logo is stored in the settings as base64 text.
				byte[] buffer = Convert.FromBase64String(settingsMutable.CompanyLogoImage);
				stream.Write(buffer, 0, buffer.Length);
				stream.Seek(0, SeekOrigin.Begin);
				// GDI+ needs the stream open for the bitmap's lifetime, so the bitmap is disposed
				// inside the using block.
				Bitmap image = new Bitmap(stream);


				// Takes the smaller of the two ratios so the logo fits while keeping its aspect:
				// for a 200x100 rectangle and a 400x100 image the ratios are 0.5 and 1, so the
				// drawn size is 200x50.
				double scale = (double)rect.Width / (double)image.Width < (double)rect.Height / (double)image.Height ? (double)rect.Width / (double)image.Width : (double)rect.Height / (double)image.Height;
				RectangleF scaledRec = new RectangleF(rect.Left, rect.Top, (float)(image.Width * scale), (float)(image.Height * scale));

				// Shifting by the unused width right-aligns the logo: a 100-wide result in a
				// 200-wide rectangle moves right by 100.
				float xOffset = rect.Width - scaledRec.Width;
				scaledRec.Offset(xOffset, 0);

				Rectangle srcRec = new Rectangle(new Point(0, 0), image.Size);
				_graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				_graphics.DrawImage(image, Rectangle.Round(scaledRec), srcRec, GraphicsUnit.Pixel);
				image.Dispose();
			}
		} // DrawLogo()


	} // class

} // namespace
