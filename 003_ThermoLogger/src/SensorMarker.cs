/*
 * Draws a numbered sensor marker on a GDI+ surface and chooses which way it faces.
 * GetDirectionByRelPos maps a relative position, with thresholds that assume 0 to 1 on each axis,
 * to one of four directions. DoPaint then uses that direction to draw a triangle whose tip touches
 * the point, with a colored, numbered square beyond its base.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ThermoLogger
{
    internal class SensorMarker
    {
        /// <summary>
        /// Points in the left or right quarter of the middle vertical band get west or east by X,
        /// and all others get north or south by Y. (0.1, 0.5) gives sdWest and (0.9, 0.6) gives
        /// sdEast, while (0.1, 0.1) and the center (0.5, 0.5) give sdNorth.
        /// </summary>
        public static SensorDirection GetDirectionByRelPos(PointF SensorPosition)
        {
            if (SensorPosition.Y > 0.25f && SensorPosition.Y < 0.75f && (SensorPosition.X < 0.25f || SensorPosition.X > 0.75f))
            {
                //west/east
                return SensorPosition.X <= 0.5 ? SensorDirection.sdWest : SensorDirection.sdEast;
            }
            else
            {
                //north/south
                return SensorPosition.Y <= 0.5 ? SensorDirection.sdNorth : SensorDirection.sdSouth;
            }
        }

        public static void DoPaint(Graphics g, int i, Point pos, SensorDirection direction, Color color)
        {
            int intTransparency = 160;
            int markerSize = 20;
            int markerSizeHalf = markerSize/2;
            int triangleOffset = 10;

            // vector points from pos toward the marker, away from the named side: sdWest moves
            // right, sdEast left, sdSouth up, and sdNorth or any other value down. triangleYOffset
            // is half the triangle base, perpendicular to vector.
            Point vector;
            Size triangleYOffset;
            if (direction == SensorDirection.sdSouth)
            {
                vector = new Point(0, -1);
                triangleYOffset = new Size(markerSizeHalf, 0);
            }
            else if (direction == SensorDirection.sdWest)
            {
                vector = new Point(1, 0);
                triangleYOffset = new Size(0, markerSizeHalf);
            }
            else if (direction == SensorDirection.sdEast)
            {
                vector = new Point(-1, 0);
                triangleYOffset = new Size(0, markerSizeHalf);
            }
            else
            {
                vector = new Point(0, 1);
                triangleYOffset = new Size(markerSizeHalf, 0);
            }

            // The marker center lies 22 pixels from pos along vector: 10 for the triangle plus 12
            // for half the 24-pixel colored square, so sdNorth at (100, 50) gives (100, 72).
            Point pMarkerCenter = new Point(pos.X + vector.X * triangleOffset + (markerSizeHalf + 2) * vector.X,
                                            pos.Y + vector.Y * triangleOffset + (markerSizeHalf + 2) * vector.Y);

            //setup brushes with transparency
            Brush brColorBrush = new SolidBrush(Color.FromArgb(intTransparency, color));
            Brush brWhiteBrush = new SolidBrush(Color.FromArgb(intTransparency, Color.White));

            //draw triangle
            Point[] triangle = new Point[3];
            // Tip at pos; the base sits 10 pixels out along vector and is 20 pixels wide.
            triangle[0] = new Point(pos.X, pos.Y);
            triangle[1] = new Point(pos.X - triangleYOffset.Width + vector.X * triangleOffset, pos.Y + vector.Y * triangleOffset - triangleYOffset.Height);
            triangle[2] = new Point(pos.X + triangleYOffset.Width + vector.X * triangleOffset, pos.Y + vector.Y * triangleOffset + triangleYOffset.Height);
            g.FillPolygon(brWhiteBrush, triangle);
            g.DrawPolygon(Pens.Black, triangle);

            //draw color area (border)
            g.FillRectangle(brColorBrush, pMarkerCenter.X - markerSizeHalf - 2, pMarkerCenter.Y - markerSizeHalf - 2, markerSize + 4, markerSize + 4);

            //draw outer thick white border
            Pen wp = new Pen(Color.FromArgb(intTransparency, Color.White), 2);
            g.DrawRectangle(wp, pMarkerCenter.X - markerSizeHalf, pMarkerCenter.Y - markerSizeHalf, markerSize, markerSize);

            //and finally: mark with number
            using (Font fnt = new Font("Arial", 10))
            {
                using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
                {
                    // Labels are one-based, so sensor index 0 shows as 1, and the text is centered
                    // on the marker by subtracting half its rounded measured size.
                    int j = i + 1;
                    SizeF textsize = g.MeasureString(j.ToString(), fnt);
                    g.DrawString(j.ToString(),
                        fnt,
                        brWhiteBrush,
                        (float)(pMarkerCenter.X - Math.Round(textsize.Width / 2f)),
                        (float)(pMarkerCenter.Y - Math.Round(textsize.Height / 2f)));
                }
            }
            // Brushes and the pen are created on every call and released here, while the font and
            // string format are released by their using blocks.
            brColorBrush.Dispose();
            brWhiteBrush.Dispose();
            wp.Dispose();
        }


        public static void DoPaint(Graphics g, int i, PointF pos, SensorDirection direction, Color color)
        {
            // Casting to int truncates toward zero, so 10.9 becomes 10 and −0.5 becomes 0.
            DoPaint(g, i, new Point((int)pos.X, (int)pos.Y), direction, color);
        }

        public enum SensorDirection
        {
            sdNorth,
            sdWest,
            sdSouth,
            sdEast
        }
    }
}
