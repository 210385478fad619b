/*
 * Writes a PointList into an XML element and reads it back. WriteXML appends a setOfPoints
 * element, in the parent's prefix and namespace, holding count, capacity, X offset and the values;
 * the values are XML-serialized as a double array and Base64-encoded into one text node. ReadXml
 * expects rootNode to be that setOfPoints element, with its prefix resolvable through nsm. It
 * restores capacity and offset, then decodes and deserializes the values into a new PointList. A
 * missing capacity, count or values element gives null, while offsetX is optional.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ThermoLogger.Domain;
using ThermoLogger.Domain.Service;
using System.Text;


namespace ThermoLogger
{
	public class PointListService
	{
		public void WriteXML(PointList points, XmlDocument xmlDoc, XmlNode rootNode)
		{
			XmlNode pointsNode = null;
			XmlNode node = null;

			pointsNode = xmlDoc.CreateElement(rootNode.Prefix, "setOfPoints", rootNode.NamespaceURI);

			node = xmlDoc.CreateElement(rootNode.Prefix, "count", rootNode.NamespaceURI);
			node.InnerText = points.Count.ToString();
			pointsNode.AppendChild(node);

			node = xmlDoc.CreateElement(rootNode.Prefix, "capacity", rootNode.NamespaceURI);
			// Capacity is written as the current count, so a reloaded list is sized for exactly
			// its values.
			node.InnerText = points.Count.ToString();
			pointsNode.AppendChild(node);

			node = xmlDoc.CreateElement(rootNode.Prefix, "offsetX", rootNode.NamespaceURI);
			node.InnerText = points.XOffset.ToString();
			pointsNode.AppendChild(node);
		
			node = xmlDoc.CreateElement(rootNode.Prefix, "values", rootNode.NamespaceURI);
			using (var stmPoints = new MemoryStream())
			{
				var xmlPointSerializer = new XmlSerializer(typeof(double[]));
				var xmlTextWriter = new XmlTextWriter(stmPoints, Encoding.UTF8);
				// Base64 keeps the nested serialized XML as a single text value rather than as
				// child markup.
				xmlPointSerializer.Serialize(xmlTextWriter, points.ToDoubleArray());

				node.InnerText = Convert.ToBase64String(stmPoints.ToArray());
			}
			pointsNode.AppendChild(node);	

			rootNode.AppendChild( pointsNode );
		}

		public PointList ReadXml(Measurement measurement, XmlNamespaceManager nsm, XmlNode rootNode)
		{
			PointList points = new PointList(measurement);

			// Element names are qualified with the root's own prefix, so nsm must map that prefix.
			string ns = rootNode.Prefix + ":";

			XmlNode node = null;

			#region obtain capacity and init the PointList

			node = rootNode.SelectSingleNode(ns + "capacity", nsm);
			if (node == null)
				return null;

			// Setting the capacity before adding pre-sizes the list; a non-numeric value throws
			// from Convert.ToInt32.
			points.Capacity = Convert.ToInt32(node.InnerText);
			#endregion

			#region read count

			node = rootNode.SelectSingleNode(ns + "count", nsm);
			// Count is only checked for presence; the number of points comes from the decoded
			// values.
			if (node == null)
				return null;
			#endregion

			#region read offsetX

			node = rootNode.SelectSingleNode(ns + "offsetX", nsm);
			if (node != null)
				points.XOffset = ConvertInvariant.ToDouble(node.InnerText);
			#endregion

			#region read values

			node = rootNode.SelectSingleNode(ns + "values", nsm);
			if (node == null)
				return null;

			using (var stmPoints = new MemoryStream())
			{
				byte[] buffer = Convert.FromBase64String(node.InnerText);

				stmPoints.Write(buffer, 0, buffer.Length);
				// Rewinds after writing so that the reader starts at the first byte.
				stmPoints.Seek(0, SeekOrigin.Begin);

				var xmlPointSerializer = new XmlSerializer(typeof(double[]));
				var xmlTextReader = new XmlTextReader(stmPoints);
				// With no resolver, the embedded XML cannot pull in external resources.
				xmlTextReader.XmlResolver = null;
				var values = (double[])xmlPointSerializer.Deserialize(xmlTextReader);

				// Values are appended in their stored order.
				foreach (double item in values)
					points.Add(item);
			}
			#endregion

			return points;
		}
	}
}
