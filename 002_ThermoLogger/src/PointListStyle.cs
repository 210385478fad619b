using System.Drawing;
using System.Drawing.Drawing2D;

namespace ThermoLogger
{
    /// <summary>
    /// How one curve is drawn and named; a curve is shown only while it is both enabled and
    /// visible.
    /// </summary>
    public class PointListStyle
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public string Caption { get; set; } = "";
        public float[] DashPattern { get; set; }
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
    }
}
