/*
 * Shows a label and a progress bar while a long read runs, and exposes a flag that its Cancel
 * button clears so the running loop can stop.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ThermoLogger
{
    /// <summary>
    /// Progress window while the logger is read; Cancel clears fContinue, which the reading loops
    /// poll.
    /// </summary>
    public class frmReadingInfo : Form
    {
        /// <summary>
        /// Starts true and is only ever set to false here, so each read needs a new window.
        /// </summary>
        public bool fContinue = true;

        private readonly Label lblInfo = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Button btnCancel = new Button();

        public frmReadingInfo()
        {
            lblInfo.SetBounds(12, 12, 316, 20);
            progressBar.SetBounds(12, 40, 316, 20);
            btnCancel.SetBounds(253, 72, 75, 23);
            btnCancel.Text = ResourceFiles.ResxFrmMasterData._sepr_Abbrechen;
            // ControlBox is off, so this button is the user's only way to stop a read; it does not
            // close the form.
            btnCancel.Click += delegate { fContinue = false; };
            Controls.AddRange(new Control[] { lblInfo, progressBar, btnCancel });
            ClientSize = new Size(340, 107);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = ApplicationContextService.Get().Client.Title;
        }

        public string InfoText { set { lblInfo.Text = value; } }
        public int ProgressMin { set { progressBar.Minimum = value; } }
        public int ProgressMax { set { progressBar.Maximum = value; } }
        /// <summary>
        /// ProgressBar rejects values outside Minimum..Maximum with ArgumentOutOfRangeException, so
        /// set ProgressMax before raising ProgressValue.
        /// </summary>
        public int ProgressValue { set { progressBar.Value = value; } }
        public ProgressBarStyle ProgressStyle
        {
            get { return progressBar.Style; }
            set { progressBar.Style = value; }
        }
    }
}
