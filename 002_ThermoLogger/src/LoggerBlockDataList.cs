using System.Collections.Generic;
using ThermoLogger.Domain;

namespace ThermoLogger
{
    /// <summary>
    /// Named list type for logger block rows on printed pages.
    /// </summary>
    public class LoggerBlockDataList : List<LoggerBlockData>
    {
    }
}
