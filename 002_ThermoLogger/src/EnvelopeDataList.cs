/*
 * A list of envelope points with a position-and-value Add, sorting by position, cloning into a new
 * list, and element-wise equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ThermoLogger
{
    public class EnvelopeDataList : List<EnvelopeData>
    {
        public void Add(uint position, Double value)
        {
            EnvelopeData d = new EnvelopeData();
            d.Position = position;
            d.Value = value;
            this.Add(d);
        }

        public void SortByPosition()
        {
            // List.Sort is not stable, so points with equal positions may end up in either order.
            this.Sort(delegate(EnvelopeData data1, EnvelopeData data2)
            {
                return data1.Position.CompareTo(data2.Position);
            });
        }

        public EnvelopeDataList Clone()
        {
            EnvelopeDataList clone = new EnvelopeDataList();
            EnvelopeData[] data = new EnvelopeData[this.Count];
            this.ToArray().CopyTo(data, 0);
            clone.Clear();
            clone.AddRange(data);
            return clone;
        }

        /// <summary>
        /// Compares element by element in order, so two lists holding the same points in a
        /// different order are unequal; sort both by position first when order should not matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            EnvelopeDataList other = obj as EnvelopeDataList;

            if (other == null)
                return false;

            if (other.Count != this.Count)
                return false;

            for (int i = 0; i < Count; i++)
                if (!object.Equals(this[i], other[i]))
                    return false;

            return true;
        }
    }
}
