using System.Configuration;

namespace ThermoLogger.Configuration
{
    /// <summary>
    /// Bridge between the saved user settings and the plain settings object the printing and
    /// reading code work with.
    /// </summary>
    public static class SettingsHelper
    {
        /// <summary>
        /// Every setting is marked changed before a save: Mono writes the settings that were not
        /// changed as empty values, which would lose their defaults.
        /// </summary>
        static SettingsHelper()
        {
            var settings = Properties.Settings.Default;
            settings.SettingsSaving += delegate
            {
                foreach (SettingsProperty property in settings.Properties)
                    settings[property.Name] = settings[property.Name];
            };
        }

        public static SettingsMutable GetAppSettings()
        {
            var settings = Properties.Settings.Default;
            return new SettingsMutable
            {
                CompanyContact = settings.CompanyContact,
                CompanyLogoImage = settings.CompanyLogoImage,
                LastUsername = settings.LastUsername,
                UiCulture = settings.UiCulture,
                ExportH1FontSize = SettingsExport.H1FontSize.ToString()
            };
        }

        /// <summary>
        /// Stores the culture ("de-De" or "en-Gb"); the program uses it from the next start on.
        /// </summary>
        public static void SetLanguage(string uiCulture)
        {
            Properties.Settings.Default.UiCulture = uiCulture;
            Properties.Settings.Default.Save();
        }
    }
}
