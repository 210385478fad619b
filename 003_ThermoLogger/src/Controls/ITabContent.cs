/*
 * Exposes a tab page's own control plus its header and body panels.
 */
using System.Windows.Forms;

namespace ThermoLogger.Controls
{
    public interface ITabContent
    {
        Control Self { get; }
        Panel PnlHeader { get; }
        Panel PnlBody { get; }
    }
}
