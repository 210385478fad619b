/*
 * Converts millimetre page measures into hundredths of an inch, the unit of System.Drawing
 * printing, for A4 paper and for margined drawing areas.
 */
using System.Drawing;

namespace ThermoLogger
{
    public class PagePropertiesHelper
    {
        /// <summary>
        /// 25.4 mm per inch divided by 100, so one unit is a hundredth of an inch.
        /// </summary>
        public static readonly float MillimetersPerDrawUnit = 0.254f;

        public static SizeF A4PaperSize
        {
            get {
                var printSize = new SizeF();
                // 297 / 0.254 ≈ 1169.3 and 210 / 0.254 ≈ 826.8 units.
                printSize.Height = 297f/MillimetersPerDrawUnit;
                printSize.Width = 210f/MillimetersPerDrawUnit;


                return printSize;
            }
        }

        public static RectangleF GetMarginedPaperRectangle(SizeF paperSize,
            float marginMillimetersLeft, float marginMillimetersRight,
            float marginMillimetersTop, float marginMillimetersBottom)
        {
            float mleft = marginMillimetersLeft / MillimetersPerDrawUnit;
            float mright = marginMillimetersRight / MillimetersPerDrawUnit;
            float mtop = marginMillimetersTop / MillimetersPerDrawUnit;
            float mbottom = marginMillimetersBottom / MillimetersPerDrawUnit;
            // For A4 with 10 mm on every side, each margin is about 39.4 units, giving a rectangle
            // at (39.4, 39.4) of about 748.0 by 1090.6; margins wider than the paper give a
            // negative size.
            var r = new RectangleF(
                mleft,
                mtop,
                paperSize.Width - (mleft + mright),
                paperSize.Height - (mtop + mbottom));

            return r;

        }

        public static RectangleF GetMarginedPaperRectangle(SizeF paperSize, 
            float marginMillimeters)
        {
            return GetMarginedPaperRectangle(paperSize, marginMillimeters, marginMillimeters,
                marginMillimeters, marginMillimeters);
        }
    }
}
