/*
 * Reads and writes a Board's XML form. The base service handles the shared fields first. ReadXML
 * then adds the optional name attribute, each named sensor's name and optional position, and an
 * optional base64 image. WriteXML appends one sensor element per name and a JPEG image element,
 * using the root node's prefix and namespace. Sensor names and positions are parallel arrays, so
 * index i in each describes the same sensor.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using ThermoLogger.Domain.Service;

namespace ThermoLogger
{
	class BoardService : BaseSevice<Board>
	{
        public override Board ReadXML(XmlDocument xmlDoc, XmlNamespaceManager nsm, XmlNode rootNode)
		{
            var board = base.ReadXML(xmlDoc, nsm, rootNode);
			if(rootNode.Attributes["name"]!=null)
                board.Name = rootNode.Attributes["name"].InnerText;
				
			//read sensors
			XmlNodeList sensors = rootNode.SelectNodes(rootNode.Prefix+":sensor", nsm);
			// When the query returns a list, both arrays are replaced, even if no sensor had a
			// name.
			if(sensors!=null)
			{
			    var names = new List<string>();
                var positions = new List<PointF>();
				foreach(XmlNode node in sensors)
				{
					// A sensor without a name attribute is skipped as a whole, so names and
					// positions always grow together and keep equal length.
					if(node.Attributes["name"]!=null)
					{
						names.Add(node.Attributes["name"].InnerText);
						//optional
						PointF position = new PointF(-1,-1);
						// Both posX and posY must be present; otherwise the sensor keeps (-1,-1)
						// as its "no position" value.
						if(node.Attributes["posX"]!=null && node.Attributes["posY"]!=null)
						{
							position.X = (float)ConvertInvariant.ToDouble(node.Attributes["posX"].InnerText);
							position.Y = (float)ConvertInvariant.ToDouble(node.Attributes["posY"].InnerText);
						}
						positions.Add(position);
					} 
				}
				board.SensorNames = names.ToArray();
				board.SensorPositions = positions.ToArray();
			}
			
			//bitmap for board view in diagram
            XmlNode bitmapNode = rootNode.SelectSingleNode(rootNode.Prefix + ":bitmap", nsm);
			if(bitmapNode != null)
			{
                using (var stream = new MemoryStream())
				{
                    var bytes = Convert.FromBase64String(bitmapNode.InnerText);
                    stream.Write(bytes, 0, bytes.Length);
					// Write leaves the stream position at the end, so it is rewound before the
					// Bitmap decodes from it.
					stream.Seek(0, SeekOrigin.Begin);
                    var tempBitmap = new Bitmap(stream);
                    // A Bitmap made from a stream needs that stream for its lifetime, so the image
                    // is copied into a new Bitmap before the MemoryStream is disposed.
                    board.Image = new Bitmap(tempBitmap);
                    tempBitmap.Dispose();
				}
			}            

			return board;
		}
		
		public override void WriteXML(Board board, XmlDocument xmlDoc, XmlNode rootNode)
        {
            base.WriteXML(board, xmlDoc, rootNode);
            XmlNode currentNode = null;
			
			//write sensors
			if (board.SensorNames != null)
			{
				// SensorPositions is indexed with the same i, so it must be at least as long as
				// SensorNames.
				for (int i=0;  i<board.SensorNames.Length; i++)
				{
					currentNode = xmlDoc.CreateElement(rootNode.Prefix, "sensor", rootNode.NamespaceURI);
					currentNode.Attributes.Append( xmlDoc.CreateAttribute("name") );
					currentNode.Attributes["name"].InnerText = board.SensorNames[i];
					//optional
					currentNode.Attributes.Append( xmlDoc.CreateAttribute("posX") );
					// Coordinates are written with the current culture; reading takes a comma or a
					// point as the decimal separator, so they read back the same under either.
					currentNode.Attributes["posX"].InnerText = board.SensorPositions[i].X.ToString();
					// Position attributes are written for every sensor, so a (-1,-1) position is
					// written out and reads back as (-1,-1).
					currentNode.Attributes.Append( xmlDoc.CreateAttribute("posY") );
					currentNode.Attributes["posY"].InnerText = board.SensorPositions[i].Y.ToString();
					rootNode.AppendChild(currentNode);
				}
			}
			if(board.Image == null) 
				return;
			//write bitmap data
			var stream = new MemoryStream();
            // JPEG is lossy, so each save and load cycle re-encodes the image and may alter its
            // pixels.
            board.Image.Save(stream, ImageFormat.Jpeg); 
            stream.Seek(0, SeekOrigin.Begin);
            var bytes = stream.ToArray();
            
            var bitmapNode = xmlDoc.CreateElement(rootNode.Prefix, "bitmap", rootNode.NamespaceURI);
            bitmapNode.InnerText = Convert.ToBase64String(bytes);
            rootNode.AppendChild(bitmapNode);
		}
	}
}
