/*
 * Maps a SolderingMachine to and from an XML element. After the base service has handled the
 * shared fields, it reads the optional name attribute and machineSpeed element, then one zone
 * element for each zone, each with width, bottom and top attributes. On writing, machineSpeed is
 * always emitted and the zones are appended in list order. Child elements use the root's prefix
 * and namespace, and numbers use the invariant culture.
 */
using System.Globalization;
using System.Xml;
using ThermoLogger.Domain.Service;

namespace ThermoLogger
{
    /// <summary>
    /// Reads and writes the machine's name, speed and zones in addition to the base fields.
    /// </summary>
    class SolderingMachineService : BaseSevice<SolderingMachine>
    {
        public override SolderingMachine ReadXML(XmlDocument xmlDoc, XmlNamespaceManager nsm, XmlNode rootNode)
        {
            var machine = base.ReadXML(xmlDoc, nsm, rootNode);

            if (rootNode.Attributes["name"] != null)
                machine.Name = rootNode.Attributes["name"].InnerText;

            // machineSpeed is optional when reading, so older files without it keep the default
            // speed.
            XmlNode node = rootNode.SelectSingleNode(rootNode.Prefix + ":machineSpeed", nsm);
            if (node != null)
                machine.Speed = ConvertInvariant.ToDouble(node.InnerText);

            // Zones are appended in document order to the list that base.ReadXML returned; a zone
            // missing any of the three attributes throws NullReferenceException.
            foreach (XmlNode zoneNode in rootNode.SelectNodes(rootNode.Prefix + ":zone", nsm))
            {
                machine.Zones.Add(new Zone()
                {
                    Width = ConvertInvariant.ToDouble(zoneNode.Attributes["width"].InnerText),
                    TemperatureBottom = ConvertInvariant.ToDouble(zoneNode.Attributes["bottom"].InnerText),
                    TemperatureTop = ConvertInvariant.ToDouble(zoneNode.Attributes["top"].InnerText)
                });
            }

            return machine;
        }

        public override void WriteXML(SolderingMachine machine, XmlDocument xmlDoc, XmlNode rootNode)
        {
            base.WriteXML(machine, xmlDoc, rootNode);

            XmlNode node = xmlDoc.CreateElement(rootNode.Prefix, "machineSpeed", rootNode.NamespaceURI);
            node.InnerText = machine.Speed.ToString(CultureInfo.InvariantCulture);
            rootNode.AppendChild(node);

            // Element order is zone order, which ReadXML relies on to rebuild the list.
            foreach (Zone zone in machine.Zones)
            {
                XmlElement zoneNode = xmlDoc.CreateElement(rootNode.Prefix, "zone", rootNode.NamespaceURI);
                zoneNode.SetAttribute("width", zone.Width.ToString(CultureInfo.InvariantCulture));
                zoneNode.SetAttribute("bottom", zone.TemperatureBottom.ToString(CultureInfo.InvariantCulture));
                zoneNode.SetAttribute("top", zone.TemperatureTop.ToString(CultureInfo.InvariantCulture));
                rootNode.AppendChild(zoneNode);
            }
        }
    }
}
