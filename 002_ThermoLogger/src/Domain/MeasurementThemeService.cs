using System.Drawing.Drawing2D;
using System.IO;
using Thermologger.Chart;

namespace ThermoLogger.Domain
{
    /// <summary>
    /// Gives curves their colour and caption: the sensor colours of the theme, and for a
    /// reference measurement dashed lines with the file name in front of the caption.
    /// </summary>
    public class MeasurementThemeService
    {
        public void SetLineStyles(Measurement measurement)
        {
            var colors = ApplicationContextService.Get().AppData.SensorColors;
            for (int i = 0; i < measurement.PointSets.Count; i++)
            {
                PointListStyle style = measurement.PointSets[i].Style;
                style.LineColor = colors[i % colors.Count];
                style.Caption = ExtChartConsts.DefaultProbeDescription[i % ExtChartConsts.DefaultProbeDescription.Length];
            }
        }

        public void SetLineStylesReference(Measurement reference)
        {
            SetLineStyles(reference);
            string name = Path.GetFileNameWithoutExtension(reference.FilePath);
            foreach (PointList points in reference.PointSets)
            {
                points.IsReference = true;
                points.Style.DashStyle = DashStyle.Dash;
                points.Style.Caption = name + " " + points.Style.Caption;
            }
        }
    }
}
