/*
 * A chart that can print itself into a rectangle and exposes its selection and point data.
 */
using System.Drawing;

namespace ThermoLogger
{
    public interface IChart
    {
        void Print(Graphics graphics, Rectangle paintRect);
        Region SelectedRegion { get; }
        decimal MeltingPoint { get; }
        double TickDivisor { get; }
        PointSets PointSets { get; }
    }
}
