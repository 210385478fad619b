/*
 * Holds a point series' display statistics as ready-made strings that callers fill in; nothing
 * here computes them.
 */
namespace ThermoLogger
{
    public class PointsDisplayInfo
    {
        /// <summary>
        /// Never set, so Points stays null.
        /// </summary>
        private PointList _points;

        public PointList Points
        {
            get { return _points; }
        }

        /// <summary>
        /// Each field starts as an empty string, so an unfilled one displays as blank instead of
        /// null.
        /// </summary>
        public string Start = "";
        public string Delta = "";
        public string DeltaT = "";
        public string Ende = "";
        public string MaxT = "";
        public string MaxTPos = "";
        public string MaxDeltaT = "";
        public string MaxDeltaTPos = "";
        public string MinDeltaT = "";
        public string MinDeltaTPos = "";
        public string tüS = "";
    }
}
