/*
 * A list of zones that can be built from parallel arrays of width, bottom temperature and top
 * temperature, and can return those arrays again. Two lists are equal when they have the same
 * count and equal zones at each position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ThermoLogger
{
    public class ZoneList : List<Zone>
    {
        /// <summary>
        /// Fills both temperature arrays with zeros, so every zone gets 0 for bottom and top.
        /// </summary>
        [Obsolete]
        public ZoneList(double[] widths)
            : this(widths, new double[widths.Length], new double[widths.Length])
        {
        }

        public ZoneList(double[] widths, double[] tempsBottom, double[] tempsTop)
        {
            // The widths array sets the zone count; both temperature arrays must be at least that
            // long.
            for (int i = 0; i <= widths.GetUpperBound(0); i++)
	            Add(new Zone() {
                              Width = widths[i],
                              TemperatureBottom = tempsBottom[i],
                              TemperatureTop = tempsTop[i]
                        });
        }

        public ZoneList(IEnumerable<Zone> zones)
        {
            foreach (var zone in zones)
                Add(zone);
        }
        public ZoneList()
        {
        }

        public double[] GetWidths()
        {
            return ConvertAll(zone => zone.Width).ToArray();
        }

        public double[] GetTempsBottom()
        {
            return ConvertAll(zone => zone.TemperatureBottom).ToArray();
        }

         public double[] GetTempsTop()
        {
            return ConvertAll(zone => zone.TemperatureTop).ToArray();
        }

        /// <summary>
        /// Null or any object that is not a ZoneList gives false. Zones are compared with
        /// Object.Equals, so the result depends on Zone's own equality.
        /// </summary>
        public override bool Equals(Object obj)
        {
            var otherList = obj as ZoneList;
            if (otherList == null)
                return false;
            if (otherList.Count != Count)
                return false;
            for (int i = 0; i < Count; i++)
            {
                if (!Object.Equals(this[i], otherList[i]))
                    return false;
            }
            return true;
        }
    }
}
