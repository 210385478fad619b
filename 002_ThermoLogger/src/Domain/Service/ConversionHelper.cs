/*
 * Converts text to numbers and colors independently of the current culture. ConvertInvariant
 * accepts either a comma or a dot as the decimal separator. ColorFromString parses the text form
 * that System.Drawing.Color produces, either with ARGB components or with a color name, and throws
 * ArgumentException for anything else.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Globalization;

namespace ThermoLogger.Domain.Service
{
    public static class ConvertInvariant
    {
        public static double ToDouble(string value)
        {
            // Turning commas into dots lets "3,5" and "3.5" both parse as 3.5 under the invariant
            // culture.
            value = value.Replace(',', '.');
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public static decimal ToDecimal(string value)
        {
            value = value.Replace(',', '.');
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
        }
    }

    public static class ConversionHelper
    {
        public static Color ColorFromString(string strColor)
        {
            // Matches the ARGB form, for example "Color [A=255, R=10, G=20, B=30]", which gives
            // FromArgb(255, 10, 20, 30).
            Regex regex = new Regex("Color \\[A=(?<A>(\\d)+), R=(?<R>(\\d)+), G=(?<G>(\\d)+), B=(?<B>(\\d)+)\\]");

            Match m = regex.Match(strColor);
            if (m.Success)
            {
                try
                {
                    // A component above 255 makes FromArgb throw, and a digit run too long for
                    // Int32 makes Convert throw. Both cases are caught and rethrown as the
                    // method's own ArgumentException.
                    return Color.FromArgb(
                        Convert.ToInt32(m.Groups["A"].Captures[0].ToString()),
                        Convert.ToInt32(m.Groups["R"].Captures[0].ToString()),
                        Convert.ToInt32(m.Groups["G"].Captures[0].ToString()),
                        Convert.ToInt32(m.Groups["B"].Captures[0].ToString()));
                }
                catch
                {
                    throw new ArgumentException(strColor + " is not a valid argument for ColorFromString().");
                }
            }
            else
            {
                // The fallback matches the named form, for example "Color [Red]", and captures
                // everything up to the closing bracket as the name.
                regex = new Regex("Color \\[(?<name>([^\\]])+)\\]");
                m = regex.Match(strColor);
                if (m.Success)
                {
                    try
                    {
                        return Color.FromName(m.Groups["name"].Captures[0].ToString());
                    }
                    catch
                    {
                        throw new ArgumentException(strColor + " is not a valid argument for ColorFromString().");
                    }
                }
                else
                {
                    throw new ArgumentException(strColor + " is not a valid argument for ColorFromString().");
                }
            }
        }
    }
}
