/*
 * Bundles per-paint settings: a printing flag, background and zone colours, the drawing
 * rectangles, a gradient mode and two scales.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Thermologger.Chart
{
    public struct PaintInfoData
    {
        public bool IsPrinting;

        // background
        public Color ChartBackgroundStartColor;
        public Color ChartBackgroundEndColor;
        public Color Background;

        // zone
        public Color ZoneBorderColor;
        public Color ZoneInnerColor;
        public Color ZoneLineColor;
        public Color ZoneTextColor;

        public Rectangle DrawingRect;
        public Rectangle DrawingCanvas;
        public LinearGradientMode ChartBackgroundGradientMode;

        /// <summary>
        /// DrawerScale multiplies data distances by X and Y to get pixels.
        /// </summary>
        public PointF DrawingScale;
        public PointF DrawingScaleRef;
    }
}
