/*
 * Splits a printable area into the regions of an export page and draws into them through the
 * Graphics passed at construction. The constructor clips drawing to the margin bounds and lays out
 * a header, then three stacked bands of equal height. GetContentRectangle derives the inset
 * content area of a region from the SettingsExport spacing values.
 */
using System.Drawing;

namespace ThermoLogger
{
    public class DrawerStructure  
    {
        public Rectangle HeaderRect;
        public Rectangle InfoRect;
        public Rectangle ChartRect;
        public Rectangle ImageRect;
        public Rectangle LogoRect;
        public Rectangle CompanyNameRect;

        Graphics _graphics;

        /// <summary>
        /// The header takes SettingsExport.HeaderHeight, and the rest is split into three by
        /// integer division. With a height of 1001 and a header of 82, each band is 919 / 3 = 306
        /// px, leaving 1 px unused at the bottom.
        /// </summary>
        public DrawerStructure(Graphics graphics, Rectangle marginBounds)
        {
            _graphics = graphics;
            
            var area = marginBounds;
            graphics.SetClip(area);

            HeaderRect = new Rectangle(new Point(area.X, area.Y),
                new Size(area.Width, SettingsExport.HeaderHeight)); //82

            // CompanyNameRect covers the whole header, and LogoRect covers its right half, so the
            // two overlap.
            CompanyNameRect = new Rectangle(HeaderRect.Left, HeaderRect.Top, HeaderRect.Width, HeaderRect.Height); //whole + logo
            LogoRect = new Rectangle(HeaderRect.Left + HeaderRect.Width / 2, HeaderRect.Top, HeaderRect.Width / 2, HeaderRect.Height); //logo

            InfoRect = new Rectangle(new Point(area.X,
                HeaderRect.Bottom), new Size(area.Width, (area.Height - HeaderRect.Height) / 3));
            ChartRect = new Rectangle(new Point(area.X,
                InfoRect.Bottom), new Size(area.Width, (area.Height - HeaderRect.Height) / 3));
            ImageRect = new Rectangle(new Point(area.X,
                ChartRect.Bottom), new Size(area.Width, (area.Height - HeaderRect.Height) / 3));
        }

        /// <summary>
        /// Fills the regions with distinct colors to show the layout; the logo is filled last, so
        /// it shows on top of the company name area.
        /// </summary>
        public void ShowColoredBackgrounds(Graphics graphics)
        {
            graphics.FillRectangle(Brushes.LightGreen, InfoRect);
            graphics.FillRectangle(Brushes.LightYellow, ChartRect);
            graphics.FillRectangle(Brushes.LightPink, ImageRect);
            graphics.FillRectangle(Brushes.Orange, CompanyNameRect);
            graphics.FillRectangle(Brushes.LightSteelBlue, LogoRect);
        }

        /// <summary>
        /// Shifts the left edge right by ContentIndent and the top down by ElementMargin +
        /// LineDistance + LineContentMargin, which is 25 + 30 + 16 = 71 with the current values.
        /// The right and bottom edges stay put, so (0, 100, 500, 300) becomes (20, 171, 480, 229).
        /// </summary>
        public Rectangle GetContentRectangle(Rectangle rect)
        {
            int topIndent = (SettingsExport.ElementMargin + SettingsExport.LineDistance + SettingsExport.LineContentMargin);

            return new Rectangle(rect.X + SettingsExport.ContentIndent, rect.Y + topIndent,
                    rect.Width - SettingsExport.ContentIndent, rect.Height - topIndent);
        }

        /// <summary>
        /// Draws with the Graphics stored by the constructor, so the clip set there still applies.
        /// </summary>
        public void FillBackGround(ThermoLogger.PageProperties pageProperties)
        {
            _graphics.FillRectangle(Brushes.White, pageProperties.PrintableArea);
        }
    }
}
