/*
 * Reads named values from the application's appSettings through one shared AppSettingsReader, and
 * holds XML namespace constants for a second document format. Get casts the reader's result to T,
 * and GetValue throws when the key is missing.
 */
using System.Configuration;


namespace ThermoLogger.Configuration
{
	public class Settings
	{
		private static readonly AppSettingsReader _settingReader = new AppSettingsReader();

		public const string XmlNamespacePrefix = "tl5";

		public const string XmlEncodingName = "utf-8";

		public const string XmlNamespace = "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE";

		// App.config

		public static string TestDefaultReadingPath
		{
			get { return Get<string>("testDefaultPathReading"); }
		}

		public static string ClientKey
		{
			get { return Get<string>("clientKey"); }
		}

		private static T Get<T>(string settingKey)
		{
			return (T)_settingReader.GetValue(settingKey, typeof (T));
		}
  }
}
