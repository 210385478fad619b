/*
 * Resolves the application's client profile from a short key. GetForApp reads the key from the
 * configuration settings, and GetByKey maps it to one of two fixed profiles. Each profile is built
 * fresh on every call, with branding images from resources and contact details.
 */
using System;
using Domain.Service.ResoureFiles;

namespace ThermoLogger.Domain
{
    public class ClientService
    {
        public const string _keyEvdanex = "csto";
        public const string _keyGen3Systems = "xgen";

        public Client GetForApp()
        {
            return GetByKey(Configuration.Settings.ClientKey);
        }
        public Client GetByKey(string key)
        {
            // Only the two constant keys match. Any other value, including null, falls through to
            // default and throws.
            switch (key)
            {
                case _keyGen3Systems:
                    return GetGen3Systems();
                case _keyEvdanex:
                    return GetEvdanex();
                default:
                    throw new Exception("invalid key");
            }
        }

        private static Client GetEvdanex()
        {
            // Every call returns a new Client instance, so changes a caller makes are not seen by
            // later calls.
            return new Client
            {
                Key = _keyEvdanex,
                Name = "Evdanex",
                Title = "Thermologger 5000",
                Icon = ResxCommon.EvdanexIcon,
                Logo = ResxCommon.EvdanexLogo,
                CompanyName = "Evdanex",
                Street = "Musterstr. 1",
                Location = "12345 Sampletown",
                Phone = "+49 (0)000 000-0",
                Fax = "+49 (0)000 000-111",
                Email = "service@vendor-a.example",
                Website = "www.vendor-a.example",
            };
        }
        private static Client GetGen3Systems()
        {
            return new Client
            {
                Key = _keyGen3Systems,
                Name = "Gen3systems",
                Title = "delta T",
                Icon = ResxCommon.NorraFenIcon,
                Logo = ResxCommon.NorraFenLogo,
                CompanyName = "Telvabex Systems Limited",
                Street = "1 Sample Road, Example Business Park",
                Location = "Sampleshire, AB1 2CD",
                Phone = "+44 (0)00 0000 0000",
                Fax = "+44 (0)00 0000 0001",
                Email = "techsupport@vendor-b.example",
                Website = "www.vendor-b.example",
            };
        }
    }

}
