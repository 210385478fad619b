/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Thermologger.Chart
{
    public class DrawerGraphInfo
    {
        public DrawerGraphInfo()
        {
        }
        
    }
}
