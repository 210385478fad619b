/*
 * Builds sample envelopes from EnvelopeDataListSetup and holds one current envelope that Create,
 * Set and Get work on.
 */
using ThermoLogger;
using ThermoLogger.Domain.Setup;

namespace ThermoLogger.Domain.Setup
{
    public class EnvelopeSetup
    {
        private readonly EnvelopeDataListSetup _envelopeDataListSetup = new EnvelopeDataListSetup();

        Envelope _currentEnvelope;

        /// <summary>
        /// Returns this so calls can be chained; Create must run first, because before it
        /// _currentEnvelope is null, Set throws and Get returns null.
        /// </summary>
        public EnvelopeSetup Create()
        {
            _currentEnvelope = GetSample();
            return this;
        }

        public void Set(EnvelopeDataList lowerDataList, 
            EnvelopeDataList upperDataList)
        {
            _currentEnvelope.LowerDataList = lowerDataList;
            _currentEnvelope.UpperDataList = upperDataList;
        }

        public Envelope Get()
        {
            return _currentEnvelope;
        }

        public Envelope GetSample(int yOffsetModifier)
        {
            // Both lists share positions and differ only in offset, so the upper curve lies 30
            // above the lower at every point; a modifier of 5 gives offsets 25 and 55.
            var env = new Envelope()
            {
                LowerDataList = _envelopeDataListSetup.GetSample((20 + yOffsetModifier)),
                UpperDataList = _envelopeDataListSetup.GetSample((50 + yOffsetModifier))
            };

            env.Name = string.Format("Hüllkurve ASDF{0}X2", yOffsetModifier);
            env.Infotext = "Testhüllkurve Nummer 23";

            return env;
        }

        public Envelope GetSample()
        {
            return GetSample(0);
        }
    }
}
