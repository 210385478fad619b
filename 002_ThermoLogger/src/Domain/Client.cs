/*
 * Plain data holder for a client's contact details, icon and logo, all public fields with no
 * logic.
 */
using System.Drawing;

namespace ThermoLogger.Domain
{
	public class Client
	{
		public string Key;
		public string Name;
		public Icon Icon;
		public Image Logo;
		public string CompanyName;
		public string Street;
		public string Location;
		public string Phone;
		public string Fax;
		public string Email;
		public string Website;
		public string Title;
	}
}
