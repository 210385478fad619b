using System;
using System.Xml;
using ThermoLogger.Domain.Service;

namespace ThermoLogger
{
    /// <summary>
    /// Reads and writes the paste's name and melting temperature in addition to the base fields.
    /// </summary>
    class SolderingPasteService : BaseSevice<SolderingPaste>
    {
        public override SolderingPaste ReadXML(XmlDocument xmlDoc, XmlNamespaceManager nsm, XmlNode rootNode)
        {
            var sp = base.ReadXML(xmlDoc, nsm, rootNode);

            if (rootNode.Attributes["name"] != null)
                sp.Name = rootNode.Attributes["name"].InnerText;

            XmlNode dNode = rootNode.SelectSingleNode(rootNode.Prefix + ":MeltingTemp", nsm);

            if (dNode != null)
            {
                try
                {
                    sp.MeltingPoint = ConvertInvariant.ToDouble(dNode.InnerText);
                }
                catch
                {
                    // Text that cannot be read becomes 0 instead of aborting the load.
                    sp.MeltingPoint = 0;
                }
            }

            return sp;
        }

        public override void WriteXML(SolderingPaste paste, XmlDocument xmlDoc, XmlNode rootNode)
        {
            base.WriteXML(paste, xmlDoc, rootNode);

            XmlNode dNode = xmlDoc.CreateElement(rootNode.Prefix, "MeltingTemp", rootNode.NamespaceURI);
            // ToString uses the current culture; the read above takes a comma or a point as the
            // decimal separator, so the value reads back the same under either.
            dNode.InnerText = paste.MeltingPoint.ToString();
            rootNode.AppendChild(dNode);
        }
    }
}
