namespace ThermoLogger.Domain
{
    /// <summary>
    /// Loads and saves measurement files.
    /// </summary>
    public class MeasurementService
    {        
        public Measurement Get(string filePath, ApplicationContext appContext)
        {
            var reader = new MeasurementReader();
            var measurement = reader.ReadFile(filePath, appContext);
            // A document without a tlreference element reads as null: it is no measurement, which
            // the callers report as a file they cannot read.
            if (measurement == null)
                throw new System.IO.InvalidDataException(filePath);
            // The path is stored after reading, so it shows where the measurement came from.
            measurement.FilePath = filePath;
            return measurement;
        }

        /// <summary>
        /// FilePath is not updated on save.
        /// </summary>
        public void Save(string filePath, Measurement measurement, ApplicationContext appContext)
        {
            var writer = new MeasurementWriter(appContext);
            writer.WriteFile(filePath, measurement);
        }
    }
}
