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
        public bool Enabled = true;
        public bool Visible = true;
        public Color LineColor = Color.Black;
        public string Caption = "";
        public float[] DashPattern;
        public DashStyle DashStyle = DashStyle.Solid;
    }
}
