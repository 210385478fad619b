/*
 * Keeps a named process envelope as two point lists that Add fills one point at a time and
 * ClearData empties together. Clone and Equals both cover the name, info text, the two tolerances
 * and both lists, while the master data marker takes part in neither.
 */
using System;
using Domain.Service.ResoureFiles;

namespace ThermoLogger
{
    /// <summary>
    /// Process envelope: a lower and an upper curve of points; IsNotInMasterData only marks it in
    /// the display text.
    /// </summary>
    public class Envelope : SerializableBase
    {
        public enum Part { Lower, Upper }

        public string Name = "";
        public bool IsNotInMasterData = false;

        public EnvelopeDataList LowerDataList = new EnvelopeDataList();
        public EnvelopeDataList UpperDataList = new EnvelopeDataList();

        /// <summary>
        /// Either tolerance may be null; Equals treats two nulls as equal and a null against a
        /// value as different.
        /// </summary>
        public decimal? Tolerance;
        public decimal? ToleranceAbs;

        /// <summary>
        /// Both curves need at least one point to be drawn.
        /// </summary>
        public bool HasData
        {
            get { return LowerDataList.Count > 0 && UpperDataList.Count > 0; }
        }

        public void Add(EnvelopeData data, Part part)
        {
            // Any part other than Lower goes to the upper curve.
            if (part == Part.Lower)
                LowerDataList.Add(data);
            else
                UpperDataList.Add(data);
        }

        public void ClearData()
        {
            LowerDataList.Clear();
            UpperDataList.Clear();
        }

        public override object Clone()
        {
            // The lists are copied through their own Clone; IsNotInMasterData is not copied, so
            // the copy starts with it false.
            return new Envelope()
            {
                Name = Name,
                Infotext = Infotext,
                LowerDataList = LowerDataList.Clone(),
                UpperDataList = UpperDataList.Clone(),
                Tolerance = Tolerance,
                ToleranceAbs = ToleranceAbs
            };
        }

        public override bool Equals(object obj)
        {
            Envelope otherEnvelope = obj as Envelope;
            if (otherEnvelope == null) return false;

            // The lists are compared with object.Equals, so the result depends on how
            // EnvelopeDataList defines equality.
            return otherEnvelope.Infotext == Infotext && otherEnvelope.Name == Name
                && otherEnvelope.Tolerance == Tolerance && otherEnvelope.ToleranceAbs == ToleranceAbs
                && object.Equals(otherEnvelope.LowerDataList, LowerDataList)
                && object.Equals(otherEnvelope.UpperDataList, UpperDataList);
        }

        public override string ToString()
        {
            return IsNotInMasterData ? String.Format("{0} ({1})", Name, ResxCommon.NotInMasterData) : Name;
        }
    }
}
