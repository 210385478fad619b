using System;
using System.Drawing;
using System.Linq;
using Domain.Service.ResoureFiles;

namespace ThermoLogger
{
    /// <summary>
    /// A board with its picture and the names and relative positions (0..1, -1 = unset) of the
    /// sensors placed on it.
    /// </summary>
    public class Board : SerializableBase
    {
        public string Name = "";
        public bool IsNotInMasterData = false;

        public Image Image;
        public string[] SensorNames = new string[0];
        public PointF[] SensorPositions = new PointF[0];

        public bool HasImage()
        {
            return Image != null;
        }

        /// <summary>
        /// IsNotInMasterData is not copied, so a clone shows the plain name.
        /// </summary>
        public override object Clone()
        {
            return new Board()
            {
                Name = Name,
                Infotext = Infotext,
                Image = Image != null ? (Image)Image.Clone() : null,
                SensorNames = (string[])SensorNames.Clone(),
                SensorPositions = (PointF[])SensorPositions.Clone()
            };
        }

        /// <summary>
        /// The picture is left out: it is stored lossy, so a board read back from a file still
        /// equals its master data copy.
        /// </summary>
        public override bool Equals(object obj)
        {
            Board otherBoard = obj as Board;
            if (otherBoard == null) return false;

            return otherBoard.Infotext == Infotext && otherBoard.Name == Name
                && otherBoard.SensorNames.SequenceEqual(SensorNames)
                && otherBoard.SensorPositions.SequenceEqual(SensorPositions);
        }

        public override string ToString()
        {
            return IsNotInMasterData ? String.Format("{0} ({1})", Name, ResxCommon.NotInMasterData) : Name;
        }
    }
}
