/*
 * Holds user-editable settings as plain string fields. HasImage treats a null logo value the same
 * as an empty one.
 */
using System;

namespace ThermoLogger.Configuration
{
    public class SettingsMutable
    {
        public string CompanyContact;
        public string CompanyLogoImage;
        public string LastUsername;
        public string UiCulture;
        public string ExportH1FontSize;

        public bool HasImage()
        {
            return !String.IsNullOrEmpty(this.CompanyLogoImage);
        }
    }
}
