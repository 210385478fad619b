/*
 * Exposes a tab header control with its label, combo box, and new and delete buttons.
 */
using System.Windows.Forms;

namespace ThermoLogger.Controls
{
    public interface ITabHeader
    {
        Control Control { get; }
        Label LblComboBox { get; }
        ComboBox ComboBox { get; }
        Button BtnNew { get; }
        Button BtnDelete { get; }
    }
}
