/*
 * Modal dialog that lets the user pick one of the serial ports the system reports or type any
 * other port name. The OK button hands the trimmed name to the main form, sets its open flag and
 * stores the name in the user settings. Cancel changes nothing.
 */
using System.IO.Ports;
using System.Windows.Forms;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger
{
    /// <summary>
    /// Picks the virtual COM port of the logger: one of the listed ports, or a typed name such as
    /// /dev/ttyUSB0. The choice is kept for the next start.
    /// </summary>
    public class ComPort : Form
    {
        private readonly frmZaldavikMain _mainForm;
        private readonly ComboBox cbPort = new ComboBox();

        public ComPort(frmZaldavikMain mainForm)
        {
            _mainForm = mainForm;

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = ResxFrmMasterData._sepr_Abbrechen, DialogResult = DialogResult.Cancel };
            cbPort.SetBounds(12, 12, 200, 21);
            btnOk.SetBounds(56, 44, 75, 23);
            btnCancel.SetBounds(137, 44, 75, 23);
            // The combo box keeps its default editable style, so a name that is not in the list
            // can still be typed.
            cbPort.Items.AddRange(SerialPort.GetPortNames());
            // The stored name is preselected even when that port is no longer present.
            cbPort.Text = Properties.Settings.Default.Comport;
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { cbPort, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(224, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "COM port";
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The text is trimmed first, so an input of only spaces becomes "", which sets
            // Port_open to false; the empty name is still saved.
            _mainForm.comport = cbPort.Text.Trim();
            _mainForm.Port_open = _mainForm.comport != "";
            Properties.Settings.Default.Comport = _mainForm.comport;
            Properties.Settings.Default.Save();
        }
    }
}
