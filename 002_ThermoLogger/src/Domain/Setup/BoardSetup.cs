/*
 * Builds a sample Board with a generated 800×600 image and two sensors, whose names and positions
 * are paired by array index.
 */
using System.Drawing;
using ThermoLogger;
using ThermoLogger.Domain;

namespace ThermoLogger.Domain.Setup
{
    public class BoardSetup
    {
        public Board Get()
        {
            return new Board
            {
                Image = Image.FromStream(TestImageGenerator.GetImageStream(800, 600)),
                SensorNames = new string[] { "sensor1", "sensor2" },
                SensorPositions = new PointF[] { new PointF(22, 20), new PointF(2,10) }
            };

        }
    }
}
