using System.Xml;

namespace ThermoLogger
{
    /// <summary>
    /// Reads and writes the fields every master data item shares; the services of the single
    /// kinds add their own.
    /// </summary>
    public class BaseSevice<T> where T : SerializableBase, new()
    {
        public virtual T ReadXML(XmlDocument xmlDoc, XmlNamespaceManager nsm, XmlNode rootNode)
        {
            var item = new T();

            XmlNode node = rootNode.SelectSingleNode(rootNode.Prefix + ":infotext", nsm);
            if (node != null)
                item.Infotext = node.InnerText;

            return item;
        }

        public virtual void WriteXML(T item, XmlDocument xmlDoc, XmlNode rootNode)
        {
            XmlNode node = xmlDoc.CreateElement(rootNode.Prefix, "infotext", rootNode.NamespaceURI);
            node.InnerText = item.Infotext;
            rootNode.AppendChild(node);
        }
    }
}
