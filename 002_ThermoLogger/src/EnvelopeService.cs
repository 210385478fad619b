/*
 * Maps an Envelope to and from an XML element. The base service reads or writes the shared fields
 * first; this class then adds the name attribute, the optional tolerance and toleranceAbs child
 * elements, and repeated lower and upper point elements. All child elements are looked up and
 * created with the root element's own prefix and namespace, so nsm must map that prefix when
 * reading. Numbers always go through the invariant culture, so files read the same under any
 * regional setting.
 */
using System.Globalization;
using System.Xml;
using ThermoLogger.Domain.Service;

namespace ThermoLogger
{
    /// <summary>
    /// Reads and writes the envelope's name, tolerances and lower and upper points in addition to
    /// the base fields.
    /// </summary>
    class EnvelopeService : BaseSevice<Envelope>
    {
        public override Envelope ReadXML(XmlDocument xmlDoc, XmlNamespaceManager nsm, XmlNode rootNode)
        {
            var envelope = base.ReadXML(xmlDoc, nsm, rootNode);

            // The name attribute is optional; when it is missing, the envelope keeps whatever
            // base.ReadXML or its defaults gave it.
            if (rootNode.Attributes["name"] != null)
                envelope.Name = rootNode.Attributes["name"].InnerText;

            XmlNode node = rootNode.SelectSingleNode(rootNode.Prefix + ":tolerance", nsm);
            if (node != null)
                envelope.Tolerance = ConvertInvariant.ToDecimal(node.InnerText);

            node = rootNode.SelectSingleNode(rootNode.Prefix + ":toleranceAbs", nsm);
            if (node != null)
                envelope.ToleranceAbs = ConvertInvariant.ToDecimal(node.InnerText);

            // Points are appended in document order to the lists already on the envelope; nothing
            // is cleared first.
            ReadPoints(nsm, rootNode, "lower", envelope.LowerDataList);
            ReadPoints(nsm, rootNode, "upper", envelope.UpperDataList);

            return envelope;
        }

        private static void ReadPoints(XmlNamespaceManager nsm, XmlNode rootNode, string localName, EnvelopeDataList list)
        {
            // Every point element must carry both attributes: a missing one throws
            // NullReferenceException, and a position that is negative or not a whole number makes
            // uint.Parse throw.
            foreach (XmlNode pointNode in rootNode.SelectNodes(rootNode.Prefix + ":" + localName, nsm))
                list.Add(uint.Parse(pointNode.Attributes["position"].InnerText, CultureInfo.InvariantCulture),
                    ConvertInvariant.ToDouble(pointNode.Attributes["value"].InnerText));
        }

        public override void WriteXML(Envelope envelope, XmlDocument xmlDoc, XmlNode rootNode)
        {
            base.WriteXML(envelope, xmlDoc, rootNode);

            // A tolerance without a value writes no element, and ReadXML then leaves it unset, so
            // null survives a save and load.
            if (envelope.Tolerance.HasValue)
                AppendValue(xmlDoc, rootNode, "tolerance", envelope.Tolerance.Value);
            if (envelope.ToleranceAbs.HasValue)
                AppendValue(xmlDoc, rootNode, "toleranceAbs", envelope.ToleranceAbs.Value);

            WritePoints(xmlDoc, rootNode, "lower", envelope.LowerDataList);
            WritePoints(xmlDoc, rootNode, "upper", envelope.UpperDataList);
        }

        private static void AppendValue(XmlDocument xmlDoc, XmlNode rootNode, string localName, decimal value)
        {
            // Created with the root's prefix and namespace so that the prefix-qualified XPath in
            // ReadXML finds it again.
            XmlNode node = xmlDoc.CreateElement(rootNode.Prefix, localName, rootNode.NamespaceURI);
            node.InnerText = value.ToString(CultureInfo.InvariantCulture);
            rootNode.AppendChild(node);
        }

        private static void WritePoints(XmlDocument xmlDoc, XmlNode rootNode, string localName, EnvelopeDataList list)
        {
            foreach (EnvelopeData data in list)
            {
                XmlElement pointNode = xmlDoc.CreateElement(rootNode.Prefix, localName, rootNode.NamespaceURI);
                pointNode.SetAttribute("position", data.Position.ToString(CultureInfo.InvariantCulture));
                // The "R" format writes a double that parses back to exactly the same value, so
                // points do not drift across repeated saves.
                pointNode.SetAttribute("value", data.Value.ToString("R", CultureInfo.InvariantCulture));
                rootNode.AppendChild(pointNode);
            }
        }
    }
}
