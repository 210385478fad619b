namespace ThermoLogger
{
    /// <summary>
    /// One zone of a soldering machine: its width and the bottom and top heater temperatures.
    /// </summary>
    public class Zone
    {
        public double Width { get; set; }
        public double TemperatureBottom { get; set; }
        public double TemperatureTop { get; set; }

        public override bool Equals(object obj)
        {
            var otherZone = obj as Zone;
            if (otherZone == null)
                return false;

            return otherZone.Width == Width
                && otherZone.TemperatureBottom == TemperatureBottom
                && otherZone.TemperatureTop == TemperatureTop;
        }
    }
}
