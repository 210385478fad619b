/*
 * Pairs an unsigned position with a double value as a plain value type.
 */
using System.Security.Policy;

namespace ThermoLogger.Compliance
{
    public struct EnvelopeData
    {
        public uint edPosition;
        public double edValue;
    }
}
