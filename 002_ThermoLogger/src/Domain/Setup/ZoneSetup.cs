namespace ThermoLogger.Domain.Setup
{
    /// <summary>
    /// Builds demo zones: five zones of 500 mm, heated from 150 to 250 degrees.
    /// </summary>
    public class ZoneSetup
    {
        public ZoneList GetSample()
        {
            return new ZoneList(
                new double[] { 500, 500, 500, 500, 500 },
                new double[] { 150, 180, 200, 230, 250 },
                new double[] { 160, 190, 210, 240, 260 });
        }
    }
}
