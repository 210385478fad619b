/*
 * Holds fixed file names for generated measurement and configuration files.
 */
using ThermoLogger;

namespace ThermoLogger.Domain.Setup
{
    public class TestSettings
    {
        public const string FileNameMeasurement = "_generateddMeasurement.tl5";
        public const string FileNameConfig = "_generatedConfig.xml";

    }
}
