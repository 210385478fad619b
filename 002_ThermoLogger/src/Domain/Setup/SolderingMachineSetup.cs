using ThermoLogger.Domain;

namespace ThermoLogger.Domain.Setup
{
	/// <summary>
	/// Builds a sample soldering machine with a fixed name, info text, sample zones from ZoneSetup,
	/// and speed 50.
	/// </summary>
	public class SolderingMachineSetup
	{
        private readonly ZoneSetup _zoneSetup = new ZoneSetup();

		public SolderingMachine Get()
		{
			SolderingMachine m = new SolderingMachine();
			m.Name = "Super Lötanlage 8000+";
			m.Infotext = "Lötanlage für richtige Lötleute.";
			m.Zones = _zoneSetup.GetSample();
			m.Speed = 50;
			return m;
		}

	} // class

} // namespace
