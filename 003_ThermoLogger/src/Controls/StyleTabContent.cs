/*
 * Sets a fixed layout on the header panel, the body panel and the overall size of any control
 * exposed through ITabContent. The header docks to the top at 51 pixels high and the body fills
 * the rest from y 51, so 51 plus 654 gives the control's 705 pixel height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ThermoLogger.Controls
{
    public class StyleTabContent
    {
        public static void ApplyTo(ITabContent tabContentControl)
        {
            // 
            // pnlHeader
            // 
            tabContentControl.PnlHeader.BackColor = Color.Transparent;
            tabContentControl.PnlHeader.Dock = DockStyle.Top;
            tabContentControl.PnlHeader.Location = new Point(0, 0);
            tabContentControl.PnlHeader.Name = "pnlHeader";
            tabContentControl.PnlHeader.Size = new Size(724, 51);
            tabContentControl.PnlHeader.TabIndex = 1;
            // 
            // pnlBody
            // 
            tabContentControl.PnlBody.Dock = DockStyle.Fill;
            tabContentControl.PnlBody.Location = new Point(0, 51);
            tabContentControl.PnlBody.Name = "pnlBody";
            tabContentControl.PnlBody.Size = new Size(724, 654);
            tabContentControl.PnlBody.TabIndex = 3;
            // 
            // Self
            // 
            tabContentControl.Self.Size = new Size(724, 705);
        }
    }
}
