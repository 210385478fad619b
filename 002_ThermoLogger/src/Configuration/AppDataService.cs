/*
 * Persists the application configuration as one XML document. Load reads the root config element
 * in a fixed namespace and fills an AppData with named boards, envelopes, soldering machines and
 * soldering pastes, plus theme colours; Save builds the same structure back. Each named entry is
 * handed to a per-type service's ReadXML or WriteXML together with the shared document, so the
 * element names Save writes must match the names Load queries. The parameterless Load and Save
 * both go through GetConfigPath, which also creates the config folder. A missing file or root
 * element yields a default AppData, and elements without a name or id attribute are skipped.
 */
using System;
using System.Xml;
using ThermoLogger.Domain.Service;
using System.IO;
using ThermoLogger.Domain;


namespace ThermoLogger.Configuration
{
	/// <summary>
	/// Reads and Writes an <see cref="AppData"/> object from an XML file.
	/// </summary>
	public class AppDataService
	{
		/// <summary>
		/// Load registers this prefix with the namespace URI in its namespace manager. Queries
		/// match by URI, so a file can use any prefix for the same URI and still load.
		/// </summary>
		public const string xmlNamespacePrefix = "tl_config";

		public const string xmlEncodingName = "utf-8";

		/// <summary>
		/// Elements are matched by this URI, not by prefix. If it changes, previously saved files
		/// find no root element and load as defaults.
		/// </summary>
		public const string xmlNamespace = "uuid:603B97B6-FB03-42c8-AF35-DAE1E734FAED";

		/// <summary>
		/// One service per entry type, kept as fields so that Load and Save use the same readers
		/// and writers.
		/// </summary>
		private readonly BoardService _boardService = new BoardService();
		private readonly EnvelopeService _envelopeService = new EnvelopeService();
		private readonly SolderingMachineService _solderingMachineService = new SolderingMachineService();
		private readonly SolderingPasteService _solderingPasteService = new SolderingPasteService();

		/// <summary>
		/// Loads the config file in the user directory. If the config file is missing a <see cref="AppData"/> object will be returned, that contains all default settings.
		/// </summary>
		/// <returns></returns>
		public AppData Load()
		{
			// GetConfigPath creates the folder as a side effect, so even a read attempt leaves the
			// config directory in place.
			string strFilename = GetConfigPath();
			if( File.Exists( strFilename ) )
				return Load( strFilename );

			// If the config file is missing load will return default settings
			return new AppData();
		}

		/// <summary>
		/// Loads the config file from the given file path.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public AppData Load(string filePath)
		{
			// Starting from defaults means any section absent from the file keeps its default
			// value. An entry whose name matches an existing key replaces it.
			var appData = new AppData();

			var xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while parsing.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(filePath);

			var nsm = new XmlNamespaceManager(xmlDoc.NameTable);
			nsm.AddNamespace(xmlNamespacePrefix, xmlNamespace);

			// The descendant search finds the config element at any depth. If there is none, the
			// defaults are returned unchanged.
			var rootNode = xmlDoc.SelectSingleNode("//tl_config:config", nsm);

			if (rootNode != null)
			{
				// Only direct children of the root are read, here and for the other three entry
				// types below.
				XmlNodeList boardNodeList = rootNode.SelectNodes("tl_config:Board", nsm);

				foreach (XmlNode boardNode in boardNodeList)
				{
					if (boardNode.Attributes["name"] != null)
					{
						Board board = _boardService.ReadXML(xmlDoc, nsm, boardNode);
						// Names are dictionary keys, so if two elements share a name, the one read
						// last wins.
						appData.Boards[boardNode.Attributes["name"].InnerText] = board;
					}
				}

				XmlNodeList envelopeNodeList = rootNode.SelectNodes("tl_config:Envelope", nsm);

				foreach (XmlNode envelopeNode in envelopeNodeList)
				{
					if (envelopeNode.Attributes["name"] != null)
					{
						Envelope envelope = _envelopeService.ReadXML(xmlDoc, nsm, envelopeNode);
						appData.Envelopes[envelopeNode.Attributes["name"].InnerText] = envelope;
					}
				}

				// Soldering machines use the element name Solder, matching what Save writes.
				XmlNodeList solderingMachineNodeList = rootNode.SelectNodes("tl_config:Solder", nsm);

				foreach (XmlNode solderingMachineNode in solderingMachineNodeList)
				{
					if (solderingMachineNode.Attributes["name"] != null)
					{
						SolderingMachine solderingMachine = _solderingMachineService.ReadXML(xmlDoc, nsm, solderingMachineNode);
						appData.SolderingMachines[solderingMachineNode.Attributes["name"].InnerText] = solderingMachine;
					}
				}

				XmlNodeList solderingPasteNodeList = rootNode.SelectNodes("tl_config:SolderingPaste", nsm);

				foreach (XmlNode solderingPasteNode in solderingPasteNodeList)
				{
					if (solderingPasteNode.Attributes["name"] != null)
					{
						SolderingPaste solderingPaste = _solderingPasteService.ReadXML(xmlDoc, nsm, solderingPasteNode);
						appData.SolderingPastes[solderingPasteNode.Attributes["name"].InnerText] = solderingPaste;
					}
				}

				// Theme is optional, and only the first Theme child is read.
				XmlNode themeNode = rootNode.SelectSingleNode("tl_config:Theme", nsm);

				if (themeNode != null)
				{
					XmlNodeList sensorColorAttributeNodes = themeNode.SelectNodes("tl_config:SensorColor", nsm);

					foreach (XmlNode sensorColorAttributeNode in sensorColorAttributeNodes)
					{
						if (sensorColorAttributeNode.Attributes["id"] != null)
						{
							try {
								// Convert.ToInt16 throws on non-numeric ids or ids outside the
								// short range. The catch wraps that in a NotImplementedException,
								// so such an id aborts the whole load instead of being skipped. An
								// id at or above SensorColors.Count is ignored.
								int index = Convert.ToInt16(sensorColorAttributeNode.Attributes["id"].InnerText);
								if( index >= 0 && index < appData.SensorColors.Count )
									try
									{
										// A parse failure here is wrapped once by the inner catch
										// and then wrapped again by the outer catch around it.
										appData.SensorColors[index] = Domain.Service.ConversionHelper.ColorFromString(sensorColorAttributeNode.InnerText);
									}
									catch( Exception ex )
									{
										throw new NotImplementedException( "Go and find the reason for the Exception (look at InnerException), avoid it, and get rid of the try-catch.", ex );                                
									}
							}
							catch (Exception ex)
							{
								throw new NotImplementedException( "Go and find the reason for the Exception (look at InnerException), avoid it, and get rid of the try-catch.", ex );                                
							}
						}
					}


					// Each of the five theme colours is optional and independent. A parse failure
					// here comes straight from ColorFromString, without wrapping.
					XmlNode themeAttributeNode = themeNode.SelectSingleNode("tl_config:EnvelopeBrushColor", nsm);
					if (themeAttributeNode != null)
						appData.EnvelopeBrushColor = Domain.Service.ConversionHelper.ColorFromString(themeAttributeNode.InnerText);

					themeAttributeNode = themeNode.SelectSingleNode("tl_config:EnvelopePenColor", nsm);
					if (themeAttributeNode != null)
						appData.EnvelopePenColor = Domain.Service.ConversionHelper.ColorFromString(themeAttributeNode.InnerText);

					themeAttributeNode = themeNode.SelectSingleNode("tl_config:SelectionBrushColor", nsm);
					if (themeAttributeNode != null)
						appData.SelectionBrushColor = Domain.Service.ConversionHelper.ColorFromString(themeAttributeNode.InnerText);

					themeAttributeNode = themeNode.SelectSingleNode("tl_config:SelectionPenColor", nsm);
					if (themeAttributeNode != null)
						appData.SelectionPenColor = Domain.Service.ConversionHelper.ColorFromString(themeAttributeNode.InnerText);

					themeAttributeNode = themeNode.SelectSingleNode("tl_config:MeltingPointPenColor", nsm);
					if (themeAttributeNode != null)
						appData.MeltingPointPenColor = Domain.Service.ConversionHelper.ColorFromString(themeAttributeNode.InnerText);
				}
			}
			return appData;
		}

		/// <summary>
		/// Saves the default config path.
		/// </summary>
		/// <param name="appData"></param>
		public void Save(AppData appData)
		{
			Save(GetConfigPath(),appData);
		}

		/// <summary>
		/// Builds the whole document in memory and writes it with one Save call, replacing any
		/// existing file. Load queries each section by name, so it does not rely on the order in
		/// which sections are written.
		/// </summary>
		public void Save(string strFilename, AppData appData)
		{
			var xmlDoc = new XmlDocument();

			// The root carries the namespace, and every child element is created with the same URI
			// so that Load's prefixed queries find it.
			XmlNode rootNode = xmlDoc.CreateElement(xmlNamespacePrefix, "config", xmlNamespace);

			xmlDoc.AppendChild(rootNode);

			foreach (string name in appData.Boards.Keys)
			{
				XmlNode blockNode = xmlDoc.CreateElement(xmlNamespacePrefix, "Board", xmlNamespace);
				// The name attribute is created without a namespace, matching the unqualified
				// Attributes["name"] lookup in Load.
				blockNode.Attributes.Append(xmlDoc.CreateAttribute("name"));
				blockNode.Attributes["name"].InnerText = name;

				// The per-type service appends its content into blockNode before the block is
				// attached to the root.
				_boardService.WriteXML(appData.Boards[name], xmlDoc, blockNode);

				rootNode.AppendChild(blockNode);
			}

			foreach (string name in appData.Envelopes.Keys)
			{
				XmlNode blockNode = xmlDoc.CreateElement(xmlNamespacePrefix, "Envelope", xmlNamespace);
				blockNode.Attributes.Append(xmlDoc.CreateAttribute("name"));
				blockNode.Attributes["name"].InnerText = name;

				_envelopeService.WriteXML(appData.Envelopes[name], xmlDoc, blockNode);

				rootNode.AppendChild(blockNode);
			}

			foreach (string name in appData.SolderingMachines.Keys)
			{
				XmlNode blockNode = xmlDoc.CreateElement(xmlNamespacePrefix, "Solder", xmlNamespace);
				blockNode.Attributes.Append(xmlDoc.CreateAttribute("name"));
				blockNode.Attributes["name"].InnerText = name;

				_solderingMachineService.WriteXML(appData.SolderingMachines[name], xmlDoc, blockNode);

				rootNode.AppendChild(blockNode);
			}

			foreach (string name in appData.SolderingPastes.Keys)
			{
				XmlNode blockNode = xmlDoc.CreateElement(xmlNamespacePrefix, "SolderingPaste", xmlNamespace);
				blockNode.Attributes.Append(xmlDoc.CreateAttribute("name"));
				blockNode.Attributes["name"].InnerText = name;

				_solderingPasteService.WriteXML(appData.SolderingPastes[name], xmlDoc, blockNode);

				rootNode.AppendChild(blockNode);
			}

			// Theme is always written, so a saved file carries every colour even when it equals
			// the default.
			XmlNode themeNode = xmlDoc.CreateElement(xmlNamespacePrefix, "Theme", xmlNamespace);

			for( int i = 0; i < appData.SensorColors.Count; i++ )
			{
				XmlNode themeAttributeNode = xmlDoc.CreateElement( xmlNamespacePrefix, "SensorColor", xmlNamespace );
				themeAttributeNode.Attributes.Append( xmlDoc.CreateAttribute( "id" ) );
				// Ids are list positions, which Load uses as indexes; for example, the third
				// colour is written with id 2.
				themeAttributeNode.Attributes["id"].InnerText = i.ToString( );
				// Colours are written with ToString and read back with
				// ConversionHelper.ColorFromString, so those two formats must stay compatible.
				themeAttributeNode.InnerText = appData.SensorColors[i].ToString( );
				themeNode.AppendChild( themeAttributeNode );
			}

			var colorNode = xmlDoc.CreateElement(xmlNamespacePrefix, "EnvelopeBrushColor", xmlNamespace);
			colorNode.InnerText = appData.EnvelopeBrushColor.ToString();
			themeNode.AppendChild(colorNode);

			colorNode = xmlDoc.CreateElement(xmlNamespacePrefix, "EnvelopePenColor", xmlNamespace);
			colorNode.InnerText = appData.EnvelopePenColor.ToString();
			themeNode.AppendChild(colorNode);

			colorNode = xmlDoc.CreateElement(xmlNamespacePrefix, "SelectionBrushColor", xmlNamespace);
			colorNode.InnerText = appData.SelectionBrushColor.ToString();
			themeNode.AppendChild(colorNode);

			colorNode = xmlDoc.CreateElement(xmlNamespacePrefix, "SelectionPenColor", xmlNamespace);
			colorNode.InnerText = appData.SelectionPenColor.ToString();
			themeNode.AppendChild(colorNode);

			colorNode = xmlDoc.CreateElement(xmlNamespacePrefix, "MeltingPointPenColor", xmlNamespace);
			colorNode.InnerText = appData.MeltingPointPenColor.ToString();
			themeNode.AppendChild(colorNode);

			rootNode.AppendChild(themeNode);

			// The declaration is inserted before the root after the tree is built, because the
			// root was appended first. Standalone is set to yes.
			XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", xmlEncodingName, "yes");
			xmlDoc.InsertBefore(xmldecl, rootNode);

			xmlDoc.Save(strFilename);
		}

		/// <summary>
		/// Return the file path of the Config.
		/// 
		/// Use Personal(User) Folder of Windows
		/// </summary>
		/// <returns></returns>
		private static string GetConfigPath()
		{
			// The path is built with backslashes as <Personal>\config\tl_config.xml.
			// CreateDirectory does nothing if the folder already exists.
			var appPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\config";
			Directory.CreateDirectory(appPath);
			return appPath + @"\tl_config.xml";
		}
  }
}
