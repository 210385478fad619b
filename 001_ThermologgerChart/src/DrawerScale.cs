/*
 * Draws a chart's dashed inner grid, its axis ticks and its numeric labels onto a supplied
 * Graphics. It takes the canvas rectangle and the per-axis pixels-per-unit scale from
 * PaintInfoData, and the grid origin, tick divisor and font from ExtChart. For each axis it picks
 * a major step from a fixed table by scale, then draws one line per step multiple that falls on
 * the canvas. DrawHorizontal must precede DrawHorizontalMarkers, and DrawVertical must precede
 * DrawVerticalMarkers, because the marker methods reuse the step, count and offset fields that the
 * grid methods store. Dispose releases the pen but not the Graphics.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Thermologger.Chart
{
    public class DrawerScale : IDisposable
    {
        readonly ExtChart _chart;
        readonly PaintInfoData _pid;
        /// <summary>
        /// Dashed pen (5 px on, 5 px off) for the inner grid lines, created in the constructor and
        /// released in Dispose.
        /// </summary>
        readonly Pen _innerScalePen;
        readonly Graphics _graphics;

        /// <summary>
        /// These hold the major X step in data units, the number of steps spanning the canvas, and
        /// the first step index (the ceiling of GridStart.X over the step). DrawHorizontal sets
        /// them and DrawHorizontalMarkers reads them.
        /// </summary>
        int XScaleCount;
        int XScaleCountOffset;
        int MinXScaleUnit;

        /// <summary>
        /// Y counterparts set by DrawVertical; _minYScaleTicks is the minor step, a tenth of the
        /// major step rounded up.
        /// </summary>
        int _minYScaleUnit;
        int _minYScaleTicks;
        int _yScaleCount;
        int _yScaleCountOffset;

        public DrawerScale(Graphics graphics, ExtChart chart, PaintInfoData pid)
        {
            _graphics = graphics;
            _chart = chart;
            _pid = pid;

            _innerScalePen = new Pen(SystemColors.ControlLightLight, 1);
            _innerScalePen.DashStyle = DashStyle.Custom;
            _innerScalePen.DashPattern = new float[] { 5, 5 };
        }

        public void Dispose()
        {
            _innerScalePen.Dispose();
        }

        public void DrawHorizontal()
        {
            // The loop stops at the first threshold the scale does not exceed, so more pixels per
            // unit picks a smaller step. scaleUnits has one more entry than minUnits, so a scale
            // above 40 lands on its last step, 1. Example: a scale of 0.2 exceeds 0.05 and 0.1 but
            // not 0.3, so scaleNr is 2 and the step is 1000 units, 200 px apart.
            double[] minUnits = new double[]{0.05,0.1, 0.3, 0.5, 1, 2, 5, 15, 40};
            int[] scaleUnits = new int[] { 3000,2000,1000, 500, 250, 100, 50, 10, 5, 1 };

            int scaleNr = 0;

            while (scaleNr < minUnits.Length && scaleNr < scaleUnits.Length && _pid.DrawingScale.X > minUnits[scaleNr])
                scaleNr++;

            MinXScaleUnit = scaleUnits[scaleNr];

            // The count is rounded up, so the last step may pass the right edge; the Width check
            // below drops those lines. Example: width 800 at 200 px per step gives 4, and
            // GridStart.X 2000 gives offset 2, so lines fall at x 0, 200, 400 and 600.
            XScaleCount = (int)Math.Ceiling(_pid.DrawingCanvas.Width / (MinXScaleUnit * _pid.DrawingScale.X));
            XScaleCountOffset = (int)Math.Ceiling(_chart.GridStart.X / MinXScaleUnit);

            for (int i = XScaleCountOffset; i < XScaleCount + XScaleCountOffset; i++)
            {
                // Pixel offset from the left canvas edge: the step value's distance from
                // GridStart.X times the scale.
                double x = Math.Round((double)(i * MinXScaleUnit - _chart.GridStart.X) * _pid.DrawingScale.X);
                if (x <= _pid.DrawingCanvas.Width)
                    _graphics.DrawLine(_innerScalePen, (int)(x + _pid.DrawingCanvas.X), _pid.DrawingCanvas.Y, (int)(x + _pid.DrawingCanvas.X), _pid.DrawingCanvas.Y + _pid.DrawingCanvas.Height);
            }
        }


        public void DrawHorizontalMarkers()
        {
            StringFormat format = new StringFormat();
            for (int i = XScaleCountOffset; i < XScaleCount + XScaleCountOffset ; i++)
            {
                format.Alignment = StringAlignment.Center;
                double x = Math.Round(((double)i * MinXScaleUnit - _chart.GridStart.X) * _pid.DrawingScale.X);

                if (x <= _pid.DrawingCanvas.Width)
                {
                    _graphics.DrawLine(Pens.Black, (int)(x + _pid.DrawingCanvas.Left), _pid.DrawingCanvas.Bottom, (int)(x + _pid.DrawingCanvas.Left), _pid.DrawingCanvas.Bottom + 10);

                    // The label is the step value divided by TickDivisor; for example, step index
                    // 3 of 1000 with divisor 100 reads 30.
                    double sTick = (double)i * MinXScaleUnit / _chart.TickDivisor;
                    _graphics.DrawString(sTick.ToString(), _chart.FontType, SystemBrushes.ControlText, new PointF((float)(x + _pid.DrawingCanvas.Left), _pid.DrawingCanvas.Bottom + 12), format);
                }
            }


            // Minor ticks fall every tenth of a major step, rounded up (step 5 gives 1), and are
            // skipped when they would be closer than 3 px apart.
            int minXScaleTick = (int)Math.Ceiling((double)MinXScaleUnit / 10);

            if (minXScaleTick * _pid.DrawingScale.X < 3)
                minXScaleTick = 0;

            if(minXScaleTick > 0)
            {
                int xScaleTickCount = (int)Math.Ceiling(_pid.DrawingCanvas.Width / (minXScaleTick * _pid.DrawingScale.X));
                // This overwrites the major X offset with the minor one, so DrawHorizontal must
                // run again before this method is called again.
                XScaleCountOffset = (int)Math.Ceiling(_chart.GridStart.X / minXScaleTick);

                for (int i = XScaleCountOffset; i < xScaleTickCount + XScaleCountOffset; i++)
                {
                    double x = Math.Round(((double)i * minXScaleTick - _chart.GridStart.X) * _pid.DrawingScale.X);

                    if (x <= _pid.DrawingCanvas.Width)
                        _graphics.DrawLine(Pens.Black, (int)(x + _pid.DrawingCanvas.Left), _pid.DrawingCanvas.Bottom, (int)(x + _pid.DrawingCanvas.Left), _pid.DrawingCanvas.Bottom + 5);
                }
            }  
            format.Dispose();
        }


        public void DrawVertical()
        {
            double[] minUnits = new double[] { 0.1, 0.3, 0.5, 1, 2, 5, 15 };
            int[] scaleUnits = new int[] { 1000, 500, 250, 100, 50, 10, 5, 1 };

            int scaleNr = 0;

            // Same threshold selection as DrawHorizontal with a shorter table; a Y scale above 15
            // selects step 1.
            while (scaleNr < minUnits.Length && scaleNr < scaleUnits.Length && _pid.DrawingScale.Y > minUnits[scaleNr])
                scaleNr++;

            _minYScaleUnit = scaleUnits[scaleNr];
            _minYScaleTicks = (int)Math.Ceiling(_minYScaleUnit / 10.0);

            _yScaleCount = (int)Math.Ceiling(_pid.DrawingCanvas.Height / (_minYScaleUnit * _pid.DrawingScale.Y));
            _yScaleCountOffset = (int)Math.Ceiling(_chart.GridStart.Y / _minYScaleUnit);

            for (int i = _yScaleCountOffset; i < _yScaleCount + _yScaleCountOffset; i++)
            {
                // y is measured upward from the canvas bottom, so the line is drawn at Y + Height
                // - y.
                double y = Math.Round(((double)i * _minYScaleUnit - _chart.GridStart.Y) * _pid.DrawingScale.Y);

                if (y <= _pid.DrawingCanvas.Height)
                    _graphics.DrawLine(_innerScalePen, _pid.DrawingCanvas.X, _pid.DrawingCanvas.Y + _pid.DrawingCanvas.Height - (int)y, _pid.DrawingCanvas.X + _pid.DrawingCanvas.Width, _pid.DrawingCanvas.Y + _pid.DrawingCanvas.Height - (int)y);
            }
        }

        /// <summary>
        /// Relies on the _minYScale*, _yScaleCount and _yScaleCountOffset fields set by
        /// DrawVertical.
        /// </summary>
        public void DrawVerticalMarkers()
        {
            // The zero set here persists until DrawVertical recomputes the minor step.
            if (_minYScaleTicks * _pid.DrawingScale.Y < 3)
                _minYScaleTicks = 0;

            StringFormat format = new StringFormat();

            Pen pen = new Pen(Color.Black, 1);

            for (int i = _yScaleCountOffset; i < _yScaleCount + _yScaleCountOffset; i++)
            {
                format.LineAlignment = StringAlignment.Center;
                double y = Math.Round(((double)i * _minYScaleUnit - _chart.GridStart.Y) * _pid.DrawingScale.Y);

                if (y <= _pid.DrawingCanvas.Height)
                {
                    _graphics.DrawLine(pen, _pid.DrawingCanvas.Left, (int)(_pid.DrawingCanvas.Bottom - y), _pid.DrawingCanvas.Left - 10, (int)(_pid.DrawingCanvas.Bottom - y));

                    int s = i * _minYScaleUnit;
                    SizeF textSize = _graphics.MeasureString(s.ToString(), _chart.FontType, 0, format);
                    // The text's right edge sits 12 px left of the canvas, 2 px past the end of
                    // the 10 px major tick, and LineAlignment centres it vertically on the tick.
                    _graphics.DrawString(s.ToString(), _chart.FontType, SystemBrushes.ControlText, new PointF(_pid.DrawingCanvas.Left - textSize.Width - 12, (float)(_pid.DrawingCanvas.Bottom - y)), format);
                }
            }

            if(_minYScaleTicks > 0)
            {
                int yScaleTickCount = (int)Math.Ceiling(_pid.DrawingCanvas.Height / (_minYScaleTicks * _pid.DrawingScale.Y));
                // This overwrites the major Y offset, so DrawVertical must run again before this
                // method is called again.
                _yScaleCountOffset = (int)Math.Ceiling(_chart.GridStart.Y / _minYScaleTicks);

                for (int i = _yScaleCountOffset; i < yScaleTickCount + _yScaleCountOffset; i++)
                {
                    double y = Math.Round(((double)i * _minYScaleTicks - _chart.GridStart.Y) * _pid.DrawingScale.Y);

                    if (y <= _pid.DrawingCanvas.Height)
                        _graphics.DrawLine(pen, _pid.DrawingCanvas.Left, (int)(_pid.DrawingCanvas.Bottom - y), _pid.DrawingCanvas.Left - 5, (int)(_pid.DrawingCanvas.Bottom - y));
                }
            }
            pen.Dispose();
            format.Dispose();
        }
    }
}
