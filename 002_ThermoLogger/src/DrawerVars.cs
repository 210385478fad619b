/*
 * Provides ready-made GDI+ string formats for left, right and centered text, all single-line
 * without wrapping. Each property builds a new StringFormat on every read, so callers own the
 * result and can change it without affecting others.
 */
using System.Drawing;

namespace ThermoLogger
{
    public class DrawerVars
    {
        /// <summary>
        /// Text is right-aligned and top-aligned; NoWrap keeps it on one line, and LineLimit drops
        /// lines that do not fit entirely.
        /// </summary>
        public static StringFormat RightAligned
        {
            get
            {
                return new StringFormat()
                {
                    Alignment = StringAlignment.Far,
                    LineAlignment = StringAlignment.Near,
                    FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit
                };
            }
        }

        public static StringFormat LeftAligned
        {
            get
            {
                return new StringFormat()
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Near,
                    FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit
                };
            }
        }

        /// <summary>
        /// Unlike the other two formats, this one centers the text vertically as well as
        /// horizontally.
        /// </summary>
        public static StringFormat Centered
        {
            get
            {
                return new StringFormat()
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit
                };
            }
        }
    }
}
