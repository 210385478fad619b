/*
 * Holds layout values, font sizes and colors for the export page. Most are mutable statics with
 * fixed start values, while H1FontSize is read from the application configuration each time
 * through GetSetting.
 */
using System.Drawing;
using System.Configuration;

namespace ThermoLogger
{
    public static class SettingsExport
    {
        /// <summary>
        /// Reads a key from the appSettings section and converts it to T. AppSettingsReader throws
        /// when the key is missing or the value cannot be converted.
        /// </summary>
        public static T GetSetting<T>(string settingName)
        {
            var settingReader = new AppSettingsReader();
            return (T) settingReader.GetValue(settingName, typeof(T));
        }

        public static Color LightGray = Color.FromArgb(231, 231, 231);
        public static Color MediumGray = Color.FromArgb(204, 204, 204);
        public static int PageMargin = 19;
        /// <summary>
        /// Nothing is cached, so each read goes back to the "export_H1FontSize" configuration key.
        /// </summary>
        public static float H1FontSize
        {
            get
            {
                return GetSetting<float>("export_H1FontSize");
            }
        }

        public static float H2FontSize = 17;
        public static float LineWidth = 1.6f;
        public static int SubTitleDistance = 42;
        public static int LineDistance = 30;
        public static int HeaderHeight = 82;
        public static int ContentIndent = 20;
        public static int ElementMargin = 25;
        public static int LineContentMargin = 16;
        public static int BoardImageBorder = 2;
        public static int ChartOffset = -8;
    }
}
