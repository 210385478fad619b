/*
 * Draws a numbered sensor marker on a board picture: a triangle points at the sensor, and a tinted
 * square with the sensor number sits beside it. GetDirectionByRelPos picks a direction from the
 * sensor's relative position on the board. Draw then uses that direction to place the square
 * toward the board's inside, so labels near an edge stay in view.
 */
using System;
using System.Drawing;

namespace ThermoLogger
{
    class DrawerSensor
    {
        // return the best relative position to draw information for a sensor
        public enum SensorDirection
        {
            sdNorth,
            sdWest,
            sdSouth,
            sdEast
        }

        /// <summary>
        /// Expects coordinates relative to the board, from 0 to 1. Sensors in the middle half
        /// vertically and the outer quarter horizontally get West or East; every other sensor gets
        /// North or South. For example, (0.1, 0.5) gives West, (0.5, 0.1) gives North, and (0.9,
        /// 0.9) gives South, because Y lies outside the middle band.
        /// </summary>
        public static SensorDirection GetDirectionByRelPos(PointF sensorPosition)
        {
            SensorDirection direction;
            if ((sensorPosition.Y > 0.25F && sensorPosition.Y < 0.75F) &&
                (sensorPosition.X < 0.25F || sensorPosition.X > 0.75F)) // request x or y for left-right
            {
                direction = (sensorPosition.X <= 0.5F ? SensorDirection.sdWest : SensorDirection.sdEast);
            }
            else // request x or y for up-down
            {
                direction = (sensorPosition.Y <= 0.5F ? SensorDirection.sdNorth : SensorDirection.sdSouth);
            }
            return direction;
        }

        /// <summary>
        /// direction1 is the unit step from the sensor toward the label, and direction2 is half the
        /// triangle base, set across that step. Because GDI+ Y grows downward, North puts the label
        /// below the point. For North at (100, 50), the triangle runs from (100, 50) to a base from
        /// (90, 60) to (110, 60), and the square center is 22 px away at (100, 72).
        /// </summary>
        public static void Draw(Graphics graphics, int sensorNumber, Point point,
            SensorDirection direction, Color color)
        {
                // Alpha value shared by the tinted fill, the white triangle, the white border and
                // the number text.
                int transp = 160;

                int squareSize = 20;
                int distToCenterOfSquare = squareSize / 2;
                int distPointToSquare = 10;

                System.Drawing.Point direction1;
                System.Drawing.Size direction2;

                switch (direction)
                {
                    case SensorDirection.sdSouth:
                        direction1 = new Point(0, -1);
                        direction2 = new Size(distToCenterOfSquare, 0);
                        break;
                    case SensorDirection.sdWest:
                        direction1 = new Point(1, 0);
                        direction2 = new Size(0, distToCenterOfSquare);
                        break;
                    case SensorDirection.sdEast:
                        direction1 = new Point(-1, 0);
                        direction2 = new Size(0, distToCenterOfSquare);
                        break;
                    default: // sdNorth
                        direction1 = new Point(0, 1);
                        direction2 = new Size(distToCenterOfSquare, 0);
                        break;
                }

                System.Drawing.Point square = new Point(
                    point.X + direction1.X * distPointToSquare + (distToCenterOfSquare + 2) * direction1.X,
                    point.Y + direction1.Y * distPointToSquare + (distToCenterOfSquare + 2) * direction1.Y);

                // Only the RGB of the given color is used; its own alpha is replaced by transp.
                System.Drawing.Brush brushColor = new SolidBrush(Color.FromArgb(transp, color.R, color.G, color.B));

                System.Drawing.Brush brushWhite = new SolidBrush(Color.FromArgb(transp, 255, 255, 255));

                // triangle at sensor
                System.Drawing.Point[] ptlist = new System.Drawing.Point[3];
                ptlist[0] = new Point(point.X, point.Y);
                ptlist[1] = new Point(point.X - direction2.Width + direction1.X * distPointToSquare, point.Y + direction1.Y * distPointToSquare - direction2.Height);
                ptlist[2] = new Point(point.X + direction2.Width + direction1.X * distPointToSquare, point.Y + direction1.Y * distPointToSquare + direction2.Height);
                graphics.FillPolygon(brushWhite, ptlist);
                graphics.DrawPolygon(System.Drawing.Pens.Black, ptlist);

                // rectangle color background
                graphics.FillRectangle(brushColor, square.X - distToCenterOfSquare - 2, square.Y - distToCenterOfSquare - 2, squareSize + 4, squareSize + 4);

                // rectangle colorer border
                System.Drawing.Pen penWhite = new System.Drawing.Pen(Color.FromArgb(transp, 255, 255, 255), 2f);

                // The 20 px white border lies 2 px inside the tinted background.
                graphics.DrawRectangle(penWhite, square.X - distToCenterOfSquare, square.Y - distToCenterOfSquare, squareSize, squareSize);

                using (System.Drawing.Font font = new Font("Arial", 10, FontStyle.Regular))
                using (System.Drawing.StringFormat fmtNumber = new StringFormat(StringFormatFlags.NoWrap))
                {
                    // sensor numer
                    int num = sensorNumber + 1;
                    // Shows the one-based number; the text is centered on the square by half its
                    // measured size, rounded.
                    SizeF size = graphics.MeasureString(num.ToString(), font);
                    graphics.DrawString(num.ToString(), font, brushWhite,
                        square.X - (float)Math.Round(size.Width / 2), square.Y - (float)Math.Round(size.Height / 2));
                }
                // The brushes and the pen are disposed by hand, while the font and string format
                // are disposed by their using blocks.
                brushColor.Dispose();
                brushWhite.Dispose();
                penWhite.Dispose();
        }
    }
}
