/*
 * Paste data holding a name, a melting point and a flag for pastes missing from the master data;
 * ToString appends a localized note when the flag is set. Clone and Equals cover Name,
 * MeltingPoint and Infotext, but not the flag.
 */
using System;
using Domain.Service.ResoureFiles;

namespace ThermoLogger
{
	public class SolderingPaste : SerializableBase
	{
		// member
		public string Name = "";
		public double MeltingPoint = 0;
		public bool IsNotInMasterData = false;


		// constructor
		public SolderingPaste() { }

        public override object Clone()
        {
            // The clone gets a fresh ObjectName from the base constructor, and its flag is reset
            // to false.
            return new SolderingPaste() { Name = Name, MeltingPoint = MeltingPoint, Infotext = Infotext };
        }


        public override bool Equals(object obj)
        {
            SolderingPaste otherSolderingPaste = obj as SolderingPaste;
            if ((Object)otherSolderingPaste == null) return false;
            // MeltingPoint is compared exactly, and IsNotInMasterData and ObjectName are ignored.
            return otherSolderingPaste.Infotext == Infotext && otherSolderingPaste.MeltingPoint == MeltingPoint && otherSolderingPaste.Name == Name;
        }


		public override string ToString()
		{
			return IsNotInMasterData ? String.Format("{0} ({1})", Name, ResxCommon.NotInMasterData) : Name;
		}

	} // class

} // namespace
