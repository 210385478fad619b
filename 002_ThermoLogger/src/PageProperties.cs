/*
 * Carries a page's margin bounds and printable area, taken from a PrintPageEventArgs or left empty
 * by the parameterless constructor.
 */
using System.Drawing;
using System.Drawing.Printing;
using PdfSharp.Drawing;

namespace ThermoLogger
{
    public class PageProperties
    {
        public Rectangle MarginBounds;
        public RectangleF PrintableArea;

        public PageProperties()
        {
     
        }
        public PageProperties(PrintPageEventArgs eventArgs)
        {
            this.MarginBounds = eventArgs.MarginBounds;
            this.PrintableArea = eventArgs.PageSettings.PrintableArea;
        }

        /// <summary>
        /// Copies width and height unchanged, with no unit conversion.
        /// </summary>
        public XSize PrintableArea_ToXSize()
        {
            return new XSize(this.PrintableArea.Width, this.PrintableArea.Height);
        }
    }
}
