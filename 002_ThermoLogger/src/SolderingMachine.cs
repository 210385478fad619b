/*
 * Describes a soldering machine with a name, zones and a speed, and supports cloning, value
 * equality and a display name that marks entries missing from master data.
 */
using Domain.Service.ResoureFiles;


namespace ThermoLogger
{
    public class SolderingMachine : SerializableBase
    {
        public string Name = "";

        public ZoneList Zones = new ZoneList();

        public double Speed;

        public decimal Speed_mm_min
        {
            // Speed times 60, so a Speed of 20 reads as 1200, and setting 1200 stores 20.
            get { return (decimal)(Speed * 60); }
            set { Speed = (double)(value / 60.0M); }
        }

        public bool IsNotInMasterData;

        /// <summary>
        /// IsNotInMasterData is not copied, so a clone always starts unflagged; the zone list is a
        /// new ZoneList built from the original.
        /// </summary>
        public override object Clone()
        {
            var newSolderingMachine = new SolderingMachine();
            newSolderingMachine.Name = this.Name;
            if (this.Zones != null)
                newSolderingMachine.Zones = new ZoneList(this.Zones);
            newSolderingMachine.Infotext = this.Infotext;
            newSolderingMachine.Speed = this.Speed;
            return newSolderingMachine;
        }

        public SolderingMachine GetClone()
        {
            return this.Clone() as SolderingMachine;
        }

        public override bool Equals(object obj)
        {
            var otherSolderingMachine = obj as SolderingMachine;
            if (otherSolderingMachine == null)
                return false;

            // Equality ignores IsNotInMasterData and compares Speed exactly as a double; Zones are
            // compared through ZoneList's own Equals.
            return otherSolderingMachine.Infotext == this.Infotext
                && otherSolderingMachine.Name == this.Name
                && otherSolderingMachine.Speed == this.Speed
                && object.Equals(otherSolderingMachine.Zones, this.Zones);
        }

        public override string ToString()
        {
            return IsNotInMasterData ? Name + " (" + ResxCommon.NotInMasterData + ")" : Name;
        }
    }
}
