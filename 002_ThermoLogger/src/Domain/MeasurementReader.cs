/*
 * Loads a measurement from an XML file in the tl5 namespace. ReadFile first fills the properties
 * from the root's children: speed, user, timestamp, machine, envelope, paste, chart data and
 * board. It then decodes the tlreference section. The base64 status bytes become the context's
 * device data service, and the base64 blocks, ordered by their id attribute, become logger blocks
 * built with that service. The measurement being built is kept in a field so that the point-list
 * reader can reach it, so calls on one instance must not overlap. The user name and device service
 * are written into the passed context.
 */
using System;
using System.Collections;
using System.Xml;
using ThermoLogger.Domain.Service;

namespace ThermoLogger.Domain
{
	public class MeasurementReader
	{
		private Measurement _measurement;
		private readonly BoardService _boardService = new BoardService();
		private readonly EnvelopeService _envelopeService = new EnvelopeService();
		private readonly SolderingMachineService _solderingMachineService = new SolderingMachineService();
		private readonly SolderingPasteService _solderingPasteService = new SolderingPasteService();
		private readonly PointListService _pointListService = new PointListService();


		public Measurement ReadFile(string strFilename, ApplicationContext appContext)
		{
			_measurement = new Measurement();

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(strFilename);

			XmlNamespaceManager nsm = new XmlNamespaceManager(xmlDoc.NameTable);
			// The prefix is bound to the same namespace URI that MeasurementWriter uses, so the
			// queries below match its elements.
			nsm.AddNamespace("tl5", "uuid:AB2249A9-55A9-4b0f-98E2-8D8AA47E9CDE");

			XmlNode RootNode = xmlDoc.SelectSingleNode("//tl5:document", nsm);
			if (RootNode != null) ReadMeasurementPropertiesXml(xmlDoc, nsm, RootNode, appContext, _measurement);

			// The leading // searches the whole document, not just below the root. Without a
			// tlreference element the method returns null, and the properties already read are
			// discarded.
			XmlNode logRefNode = RootNode != null ? RootNode.SelectSingleNode("//tl5:tlreference", nsm) : null;
			if (logRefNode == null)
			{
				_measurement.ProbeDataBlockList.Clear();
				return null;
			}


			// The query uses no prefix, so it matches the un-namespaced status element that the
			// writer creates.
			XmlNode statusNode = logRefNode.SelectSingleNode("status", nsm);
			if (statusNode != null)
			{
				byte[] data = Convert.FromBase64String(statusNode.InnerText);
				appContext.UsbDeviceDataService = new UsbDeviceDataService(data);

				var blockNodeList = logRefNode.SelectNodes("data/block", nsm);
				if (blockNodeList.Count > 0)
				{
					// Keys are integer ids, so the blocks come out in id order. A duplicate id
					// makes Add throw, and a missing or unparsable id counts as 0, so two such
					// blocks collide.
					SortedList list = new SortedList();
					foreach (XmlNode node in blockNodeList)
					{
						int index = 0;
						if (node != null && node.Attributes["id"] != null)
						{
							try
							{
								index = Convert.ToInt32(node.Attributes["id"].InnerText);
							}
							catch
							{ }
						}
						list.Add(index, Convert.FromBase64String(node.InnerText));
					}

					// Blocks are appended in key order: ids 2, 0, 1 end up as blocks 0, 1, 2.
					for (int i = 0; i < list.Count; i++)
					{
						// Every block shares the one device data service created from the status
						// bytes.
						var block = new LoggerBlockData(appContext.UsbDeviceDataService, (Byte[])list.GetByIndex(i));
						_measurement.ProbeDataBlockList.Add(block);
					}
				}
			}

			return _measurement;
		}



		private void ReadMeasurementPropertiesXml(XmlDocument xmlDoc, XmlNamespaceManager nsm, XmlNode rootNode, ApplicationContext appContext, Measurement measurement)
		{
			XmlNode node = null;
			double speed = 0;

			// Speed is read from a root-level speed element; MeasurementWriter never writes one.
			// Unparsable text becomes 10, and a missing element leaves 0, which means not set.
			node = rootNode.SelectSingleNode(rootNode.Prefix + ":speed", nsm);
			if (node != null)
			{
				try
				{
					speed = ConvertInvariant.ToDouble(node.InnerText);
				}
				catch
				{
					speed = 10;
				}
			}


			node = rootNode.SelectSingleNode(rootNode.Prefix + ":user", nsm);
			if (node != null)
			{
				// The user name goes into the application context, not the measurement.
				appContext.DocumentUserName = node.InnerText;
			}


			node = rootNode.SelectSingleNode(rootNode.Prefix + ":timestamp", nsm);
			if (node != null)
			{
				try
				{
					// The text is parsed under the current culture. Unparsable text becomes the
					// current time, and a missing element keeps the constructor's default.
					measurement.ProbeTime = Convert.ToDateTime(node.InnerText);
				}
				catch
				{
					measurement.ProbeTime = DateTime.Now;
				}
			}


			// soldering machine
			node = rootNode.SelectSingleNode(rootNode.Prefix + ":soldering", nsm);
			if (node != null)
			{
				measurement.SolderingMachine = _solderingMachineService.ReadXML(xmlDoc, nsm, node);
				// A nonzero root speed overrides the speed read from the machine element.
				if (speed != 0) measurement.SolderingMachine.Speed = speed;
			}
            else if (speed != 0)
            {
                // Without a machine element, a nonzero speed still yields a machine that carries
                // only that speed.
                measurement.SolderingMachine = new SolderingMachine() { Speed = speed };
            }


			// envelope
			node = rootNode.SelectSingleNode(rootNode.Prefix + ":envelope", nsm);
			if (node != null) measurement.Envelope = _envelopeService.ReadXML(xmlDoc, nsm, node);


			// paste
			node = rootNode.SelectSingleNode(rootNode.Prefix + ":solderingPaste", nsm);
			if (node != null)
			{
				measurement.SolderingPaste = _solderingPasteService.ReadXML(xmlDoc, nsm, node);
			}


			// chart info
			ReadChartInfoXml(nsm, rootNode, measurement);


			// board
			node = rootNode.SelectSingleNode(rootNode.Prefix + ":board", nsm);
			if (node != null) measurement.Board = _boardService.ReadXML(xmlDoc, nsm, node);
		} // ReadMeasurementPropertiesXml()


		private void ReadChartInfoXml(XmlNamespaceManager nsm, XmlNode rootNode, Measurement measurement)
		{
			XmlNode node = rootNode.SelectSingleNode(rootNode.Prefix + ":ecData", nsm);
			if (node != null)
			{
				XmlNode subNode = node.SelectSingleNode(rootNode.Prefix + ":setOfPointsCollection", nsm);
				// The ecData node is passed, not subNode, because the called method looks up
				// setOfPointsCollection itself.
				if (subNode != null) measurement.PointSets = ReadSetOfPointsCollectionXML(nsm, node);

				subNode = node.SelectSingleNode(rootNode.Prefix + ":gridScaleX", nsm);
				// Assigning X in place compiles only because GridScale is a field; as a property,
				// the struct would be a copy.
				if (subNode != null) measurement.GridScale.X = (float)ConvertInvariant.ToDouble(subNode.InnerText);

				subNode = node.SelectSingleNode(rootNode.Prefix + ":gridScaleY", nsm);
				if (subNode != null) measurement.GridScale.Y = (float)ConvertInvariant.ToDouble(subNode.InnerText);

				subNode = node.SelectSingleNode(rootNode.Prefix + ":maxInnerTemp", nsm);
				if (subNode != null) measurement.MaxInnerTemp = (float)ConvertInvariant.ToDouble(subNode.InnerText);

				subNode = node.SelectSingleNode(rootNode.Prefix + ":valuesPerSecond", nsm);
				// Without this element, the measurement keeps its default of 10 values per second.
				if (subNode != null) measurement.ValuesPerSecond = ConvertInvariant.ToDecimal(subNode.InnerText);
			}
		} // ReadChartInfoXml()


		private PointSets ReadSetOfPointsCollectionXML(XmlNamespaceManager nsm, XmlNode rootNode)
		{
			PointSets setColl = new PointSets();
			string nodePath = rootNode.Prefix + ":";

			XmlNode setOfPointsCollectionNode = rootNode.SelectSingleNode(nodePath + "setOfPointsCollection", nsm);
			if (setOfPointsCollectionNode != null)
			{
				XmlNodeList setOfPointsNodeList = setOfPointsCollectionNode.SelectNodes(nodePath + "setOfPoints", nsm);
				if (setOfPointsNodeList.Count > 0)
				{
					// Iterates every child node of the collection, not only setOfPoints elements;
					// null or empty results are skipped.
					foreach (XmlNode setOfPointsNode in setOfPointsCollectionNode)
					{
						// The service receives the measurement under construction, not the
						// collection being built here.
						PointList set = _pointListService.ReadXml(_measurement, nsm, setOfPointsNode);
						if (set != null)
						{
							if (set.Count == 0) continue;
							// Derived values are recomputed before the set is added.
							set.RefreshCalculatedValues();
							setColl.Add(set);
						}
					}

				}
			}
			return setColl;
		} // ReadSetOfPointsCollectionXML()

	} // class

} // namespace
