using System.Collections.Generic;
using ThermoLogger.Domain;

namespace ThermoLogger
{
    /// <summary>
    /// The logger's raw data blocks of a measurement, kept so that a saved file holds them.
    /// </summary>
    public class LoggerBlockDataList : List<LoggerBlockData>
    {
    }
}
