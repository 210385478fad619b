/*
 * Draws random JPEG test images. Colors come from a shared counter passed through ColorFromIndex,
 * which spreads the index bits across red, green and blue so neighbouring indices differ clearly.
 * Shapes and points come from one shared Random. Each image uses a fresh color for its background
 * and for every shape drawn on it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;

namespace ThermoLogger.Domain.Setup
{
    public static class TestImageGenerator
    {
        static readonly Random _random = new Random();
        /// <summary>
        /// The color sequence starts at a random index from 0 to 22.
        /// </summary>
        private static int _colorIndexCounter = _random.Next(23);

        /// <summary>
        /// Index bits 0, 3, 6… go to red, bits 1, 4, 7… to green, and bits 2, 5, 8… to blue. Each
        /// group of three bits uses the next lower channel bit, 128 first, then 64, down to 1. For
        /// example, index 5 (bits 0 and 2) gives (128, 0, 128), and index 8 (bit 3) gives (64, 0,
        /// 0). Bits above 23 are ignored.
        /// </summary>
        public static Color ColorFromIndex(int index)
        {
            byte red = 0;
            byte green = 0;
            byte blue = 0;

            int channel = 0;
            int round = 0;
            for (int i = 0; i <= 23; i++)
            {
                channel++;
                if (channel == 4)
                {
                    channel = 1;
                    round++;
                }
                if ((index & (1 << i)) != 0)
                {
                    switch (channel)
                    {
                        case 1:
                            red |= (byte)(128 >> round);
                            break;
                        case 2:
                            green |= (byte)(128 >> round);
                            break;
                        case 3:
                            blue |= (byte)(128 >> round);
                            break;
                    }
                }
            }
            return Color.FromArgb(red, green, blue);
        }

        private static Color GetSomeColor()
        {
            // The post-increment gives each call the next index in the shared sequence.
            return ColorFromIndex(_colorIndexCounter++);
        }
        private static Pen GetSomePen()
        {
            return new Pen(GetSomeColor());
        }
        private static Brush GetSomeBrush()
        {
            return new SolidBrush(GetSomeColor());
        }
        private static Rectangle GetSomeRect(int width, int height)
        {
            // Size is drawn independently of position, so a rectangle can run past the bitmap edge
            // and is clipped when drawn.
            return new Rectangle(_random.Next(width), _random.Next(height), _random.Next(width), _random.Next(height));
        }
        private static Point[] GetSomePoints(int width, int height, int count)
        {
            var list = new List<Point>();
            for (int i = 0; i < count; i++)
                list.Add(new Point(_random.Next(width), _random.Next(height)));
            return list.ToArray();
        }

        /// <summary>
        /// Returns a random JPEG test image; the stream position is at its start, ready to read.
        /// </summary>
        public static Stream GetImageStream(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            var graphics = Graphics.FromImage(bitmap);
            graphics.Clear(GetSomeColor());
            // Five rounds, each drawing a 50-point curve, a filled rectangle and a filled ellipse.
            for (int i = 0; i < 5; i++)
            {
                using (var pen = GetSomePen()) graphics.DrawCurve(pen, GetSomePoints(width, height, 50));
                using (var brush = GetSomeBrush()) graphics.FillRectangle(brush, GetSomeRect(width, height));
                using (var brush = GetSomeBrush()) graphics.FillEllipse(brush, GetSomeRect(width, height));
            }
            // The Graphics and Bitmap are disposed after saving; the returned stream belongs to
            // the caller.
            var stream = new MemoryStream();
            bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            graphics.Dispose();
            bitmap.Dispose();
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }
    }
}
