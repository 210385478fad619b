/*
 * Holds a list of measured point series, some marked as reference series, with aggregate queries
 * across all of them. It can filter or remove the reference series, drop series that never rise
 * above zero, and pass recalculation requests on to each series.
 */
using System.Collections.Generic;

namespace ThermoLogger
{
    public class PointSets : System.Collections.Generic.List<PointList>
    {
        /// <summary>
        /// Returns null instead of throwing when there are no series.
        /// </summary>
        public PointList Last
        {
            get
            {
                if (Count == 0)
                    return null;
                else
                    return this[Count - 1];
            }
        }

        public int CountNoReference()
        {
            int c = 0;
            foreach (PointList ps in this)
                if (!ps.IsReference)
                    c++;

            return c;
        }

        /// <summary>
        /// Gives the length of the longest series, or 0 when there are none.
        /// </summary>
        public int MaxPointCount
        {
            get
            {
                int c = 0;
                foreach (PointList ps in this)
                    if (ps.Count > c)
                        c = ps.Count;

                return c;
            }
        }

        /// <summary>
        /// Considers only series whose style is enabled. The result never goes below 0, so if every
        /// enabled series is negative or none is enabled, it returns 0.
        /// </summary>
        public double MaxValue
        {
            get
            {
                double dRes = 0.0;
                foreach (PointList set in this)
                {
                    if (set.MaxValue > dRes && set.Style.Enabled)
                        dRes = set.MaxValue;
                }
                return dRes;
            }
        }

        public void RefreshCalculatedValues()
        {
            foreach (PointList set in this)
                set.RefreshCalculatedValues();
        }

        public void CalculateTimeOverMeltingPoint(double value)
        {
            foreach (PointList ps in this)
                ps.RefreshTimeOverValue(value);
        }

        /// <summary>
        /// Reference series are collected into a separate list first, because removing items from
        /// this list while iterating over it would throw.
        /// </summary>
        public void RemoveReferencePoints()
        {
            PointSets referenceSets = GetReferenceSets();

            foreach (PointList ps in referenceSets)
                this.Remove(ps);
        }

        /// <summary>
        /// Builds a new PointSets holding the same series objects, not copies, so changes to a
        /// series show in both lists.
        /// </summary>
        public PointSets GetReferenceSets()
        {
            PointSets pointSets = new PointSets();
            foreach (PointList ps in this)
                if (ps.IsReference)
                    pointSets.Add(ps);

            return pointSets;
        }

        public PointSets GetNonReferenceSets()
        {
            PointSets pointSets = new PointSets();

            foreach (PointList ps in this)
                if (!ps.IsReference)
                    pointSets.Add(ps);

            return pointSets;
        }

        /// <summary>
        /// A series counts as all zero when none of its values is above 0. {0, -1, 0} is removed,
        /// {0, 0.5} is kept, and an empty series is kept because of the Count check. Removal
        /// happens in a second pass, for the same reason as in RemoveReferencePoints.
        /// </summary>
        public void RemoveAllZeroLines()
        {
            PointSets pointSets = new PointSets();
           
            foreach (PointList ps in this)
            {
                bool allZero = true;
                foreach (double value in ps)
                {
                    if (value > 0.0)
                    {
                        //this set should not be removed because it cotains values other than 0.0
                        allZero = false;
                        break;
                    }
                }
                if (allZero && ps.Count > 0)
                    pointSets.Add(ps);
            }

            foreach (PointList ps in pointSets)
            {
                this.Remove(ps);
            }
        }
    }
}
