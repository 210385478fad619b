/*
 * Saves a measurement as tl5 XML in the form that MeasurementReader loads. WriteFile writes the
 * root with the program version, then chart data (captions, grid scale, maximum inner temperature,
 * sample rate and point sets), the user, the timestamp, and named nodes for the machine, paste,
 * envelope and board. It then writes the tlreference section with the device status and data
 * blocks as base64. Last it adds the declaration and saves. Sub-objects are written by their
 * services. The context's modified flag is cleared only after Save returns.
 */
using System.Xml;
using System.Reflection;

namespace ThermoLogger
{
	public class MeasurementWriter
	{
		private readonly ApplicationContext _context;
		private readonly BoardService _boardService = new BoardService();
		private readonly EnvelopeService _envelopeService = new EnvelopeService();
		private readonly SolderingMachineService _solderingMachineService = new SolderingMachineService();
		private readonly SolderingPasteService _solderingPasteService = new SolderingPasteService();
		private readonly PointListService _pointListService = new PointListService();


		public MeasurementWriter(ApplicationContext context)
		{
			_context = context;
		}


		public void WriteFile(string filePath, Domain.Measurement measurement)
		{
			XmlDocument xmlDoc = new XmlDocument();

			// The namespace URI must equal the one the reader binds to tl5, or none of its queries
			// match.
			XmlNode RootNode = xmlDoc.CreateElement("tl5", "document", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			xmlDoc.AppendChild(RootNode);

			XmlNode versionNode = xmlDoc.CreateElement("tl5", "version", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			// The version text is taken from the executing assembly's version.
			versionNode.InnerText = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			RootNode.AppendChild(versionNode);

			WriteMeasurementProperties(xmlDoc, RootNode, measurement);

			// The tlreference element is always written, even when empty, because the reader
			// returns null for a file without it.
			XmlNode refNode = xmlDoc.CreateElement("tl5", "tlreference", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			RootNode.AppendChild(refNode);

            // Status and data are written only when device data exists. Without status, the reader
            // also skips the blocks.
            if (_context.UsbDeviceDataService != null && _context.UsbDeviceDataService.Data != null)
            {
                string s = System.Convert.ToBase64String(_context.UsbDeviceDataService.Data);

                // Created without a namespace, matching the reader's unprefixed "status" query.
                XmlNode statusNode = refNode.OwnerDocument.CreateElement("status");
                statusNode.InnerText = s;
                refNode.AppendChild(statusNode);


                var dataNode = refNode.OwnerDocument.CreateElement("data");

                for (int i = 0; i < measurement.ProbeDataBlockList.Count; i++)
                {
                    if (measurement.ProbeDataBlockList[i] != null && measurement.ProbeDataBlockList[i].Data != null)
                    {
                        s = System.Convert.ToBase64String(measurement.ProbeDataBlockList[i].Data);
                        statusNode = dataNode.OwnerDocument.CreateElement("block");
                        statusNode.Attributes.Append(dataNode.OwnerDocument.CreateAttribute("id"));
                        // The id is the list index. Skipped null blocks leave gaps, such as 0, 2,
                        // 3, but the reader still restores the order by sorting on id.
                        statusNode.Attributes["id"].InnerText = i.ToString();
                        statusNode.InnerText = s;
                        dataNode.AppendChild(statusNode);
                    }
                }

                refNode.AppendChild(dataNode); 
            }


			// The declaration is inserted before the root only after the root exists as a child of
			// the document.
			XmlDeclaration decl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
			xmlDoc.InsertBefore(decl, RootNode);

			xmlDoc.Save(filePath);
			// Reached only when Save did not throw, so a failed save leaves the document marked
			// modified.
			_context.IsDocumentModified = false;
		}


		private void WriteMeasurementProperties(XmlDocument xmlDoc, XmlNode rootNode, Domain.Measurement measurement)
		{
			// ChartInfo
			WriteChartInfoXml(xmlDoc, rootNode, measurement);

			// Username
			XmlNode node = xmlDoc.CreateElement(rootNode.Prefix, "user", rootNode.NamespaceURI);
			// The user name comes from the context, not from the measurement.
			node.InnerText = _context.DocumentUserName;
			rootNode.AppendChild(node);

			// Time/Date
			node = xmlDoc.CreateElement(rootNode.Prefix, "timestamp", rootNode.NamespaceURI);
			// The timestamp is written in the sortable ISO 8601 form, which the reader parses under
			// every culture; older files in a culture's own format read under that culture.
			node.InnerText = measurement.ProbeTime.ToString("s");
			rootNode.AppendChild(node);


			// soldering machine
			if (measurement.SolderingMachine != null)
			{
				// The element carries the object's name as an attribute, and the service adds the
				// details as children.
				node = CreateNameNode(xmlDoc, rootNode, "soldering", measurement.SolderingMachine.Name);
				_solderingMachineService.WriteXML(measurement.SolderingMachine, xmlDoc, node);
				rootNode.AppendChild(node);
			}


			// soldering paste
			if (measurement.SolderingPaste != null)
			{
				node = CreateNameNode(xmlDoc, rootNode, "solderingPaste", measurement.SolderingPaste.Name);
				_solderingPasteService.WriteXML(measurement.SolderingPaste, xmlDoc, node);
				rootNode.AppendChild(node);
			}


			// envelope
			if (measurement.Envelope != null)
			{
				node = CreateNameNode(xmlDoc, rootNode, "envelope", measurement.Envelope.Name);
				_envelopeService.WriteXML(measurement.Envelope, xmlDoc, node);
				rootNode.AppendChild(node);
			}


			// board
			if (measurement.Board != null)
			{
				node = CreateNameNode(xmlDoc, rootNode, "board", measurement.Board.Name);
				_boardService.WriteXML(measurement.Board, xmlDoc, node);
				rootNode.AppendChild(node);
			}
		} // WriteMeasurementProperties()


		/// <summary>
		/// Creates an element in the root's prefix and namespace with a "name" attribute set to the
		/// given text.
		/// </summary>
		private XmlNode CreateNameNode(XmlDocument xmlDoc, XmlNode rootNode, string localName, string name)
		{
			XmlNode node = xmlDoc.CreateElement(rootNode.Prefix, localName, rootNode.NamespaceURI);
			node.Attributes.Append(xmlDoc.CreateAttribute("name"));
			node.Attributes["name"].InnerText = name;
			return node;
		}


		private void WriteChartInfoXml(XmlDocument xmlDoc, XmlNode rootNode, Domain.Measurement measurement)
		{
			// The prefix and URI are written out here rather than taken from the root, so they
			// must stay in step with the document's root.
			XmlNode node = xmlDoc.CreateElement("tl5", "ecData", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			XmlNode childNode = null;

			childNode = xmlDoc.CreateElement("tl5", "captionX", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			childNode.InnerText = measurement.CaptionX;
			node.AppendChild(childNode);

			childNode = xmlDoc.CreateElement("tl5", "captionY", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			childNode.InnerText = measurement.CaptionY;
			node.AppendChild(childNode);

			childNode = xmlDoc.CreateElement("tl5", "gridScaleX", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			// These numbers are written in the current culture; reading takes a comma or a point
			// as the decimal separator, so they read back the same under either.
			childNode.InnerText = measurement.GridScale.X.ToString();
			node.AppendChild(childNode);

			childNode = xmlDoc.CreateElement("tl5", "gridScaleY", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			childNode.InnerText = measurement.GridScale.Y.ToString();
			node.AppendChild(childNode);

			childNode = xmlDoc.CreateElement("tl5", "maxInnerTemp", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
			// The maximum inner temperature and sample rate use the same current-culture
			// formatting as the grid scale.
			childNode.InnerText = measurement.MaxInnerTemp.ToString();
			node.AppendChild(childNode);

			childNode = xmlDoc.CreateElement("tl5", "valuesPerSecond", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");
            childNode.InnerText = measurement.ValuesPerSecond.ToString();
			node.AppendChild(childNode);


			WriteSetOfPointsXML(xmlDoc, node, measurement);

			rootNode.AppendChild(node);
		} // WriteChartInfoXml()


		private void WriteSetOfPointsXML(XmlDocument xmlDoc, XmlNode rootNode, Domain.Measurement measurement)
		{
			XmlNode node = xmlDoc.CreateElement(rootNode.Prefix, "setOfPointsCollection", rootNode.NamespaceURI);
			
			// Each point list's elements are appended to the collection node by the service.
			foreach (PointList set in measurement.PointSets)
				_pointListService.WriteXML(set, xmlDoc, node);

			// The Count element comes after all sets, so it is the collection's last child.
			XmlNode subNode = xmlDoc.CreateElement(rootNode.Prefix, "Count", rootNode.NamespaceURI);
			subNode.InnerText = measurement.PointSets.Count.ToString();
			node.AppendChild(subNode);

			rootNode.AppendChild(node);
		} // WriteSetOfPointsXML()

	} // class

} // namespace
