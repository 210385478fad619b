/*
 * Places and anchors the controls of any ITabHeader. The header fills its parent, the combo box
 * stretches with the width, and the two buttons stay at the right edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ThermoLogger.Controls
{

    public class StyleTabHeaderComboBox
    {

        /// <summary>
        /// At the header's design width of 604 the controls sit 6 pixels apart: the combo box ends
        /// at 422, New spans 428 to 503 and Delete spans 509 to 584.
        /// </summary>
        public static void ApplyTo(ITabHeader tabHeader)
        {
            tabHeader.Control.Dock = DockStyle.Fill;

            tabHeader.LblComboBox.Location = new Point(11, 9);
            tabHeader.LblComboBox.Size = new Size(86, 13);

            tabHeader.ComboBox.Location = new Point(14, 25);
            tabHeader.ComboBox.Size = new Size(408, 21);
            tabHeader.ComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            tabHeader.BtnNew.Location = new Point(428, 24);
            tabHeader.BtnNew.Size = new Size(75, 23);
            tabHeader.BtnNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            tabHeader.BtnDelete.Location = new Point(509, 24);
            tabHeader.BtnDelete.Size = new Size(75, 23);
            tabHeader.BtnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }
        
    }

}
