using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ThermoLogger.Configuration;


namespace ThermoLogger
{
	public class PdfService
	{
		private readonly DrawerMeasurement _drawerMeasurementGraphics;

		public PdfService( SettingsMutable settingsMutable, IChart chart )
		{
			_drawerMeasurementGraphics = new DrawerMeasurement(settingsMutable, chart);
		}

		public PdfDocument GetDocument()
		{
			var pageProperties = new PageProperties();
			SizeF size = PagePropertiesHelper.A4PaperSize;

			// The bitmap is sized to the area inside a 5 mm margin, while the page margins come
			// from the export settings.
			pageProperties.PrintableArea = PagePropertiesHelper.GetMarginedPaperRectangle( size, 5 );
			pageProperties.MarginBounds = Rectangle.Round( PagePropertiesHelper.GetMarginedPaperRectangle( size, SettingsExport.PageMargin ) );

			return GetDocument( pageProperties );
		}

		public PdfDocument GetDocument( PageProperties pageProperties )
		{
			var document = new PdfDocument();

			// The page is drawn to a bitmap first and then placed as one image at the top-left of
			// a default PDF page, so the PDF holds a raster image rather than vector graphics.
			var bitmap = new Bitmap( (int)pageProperties.PrintableArea.Width, (int)pageProperties.PrintableArea.Height );
			Graphics graphics = Graphics.FromImage( bitmap );

			_drawerMeasurementGraphics.DrawPage( pageProperties, graphics );

			var stream = new System.IO.MemoryStream();
			bitmap.Save( stream, System.Drawing.Imaging.ImageFormat.Png );
			XImage img = XImage.FromStream( stream );
			var page = new PdfPage( );
			document.AddPage( page );
			XGraphics xGraphics = XGraphics.FromPdfPage( page );
			// A PNG stream reads as 72 dpi, one point a pixel, so the page image is sized to the page.
			xGraphics.DrawImage( img, 0, 0, page.Width.Point, page.Height.Point );
			xGraphics.Dispose();
			img.Dispose();
			graphics.Dispose();
			bitmap.Dispose();

			return document;
		}
	}
}
