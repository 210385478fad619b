using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger
{
    /// <summary>
    /// What the whole application shares: master data and theme, the client's branding, the
    /// open measurement with its user and modified flag, and the logger status it was read with.
    /// </summary>
    public class ApplicationContext
    {
        public AppData AppData { get; private set; }
        public AppDataHistory AppDataHistory { get; private set; }
        public Client Client { get; private set; }

        public Measurement Measurement { get; set; }
        public string DocumentUserName { get; set; }
        public bool IsDocumentModified { get; set; }

        public UsbDeviceDataService UsbDeviceDataService { get; set; }

        public ApplicationContext()
        {
            AppData = new AppDataService().Load();
            AppDataHistory = new AppDataHistory();
            Client = new ClientService().GetForApp();
            Measurement = new Measurement();
        }
    }
}
