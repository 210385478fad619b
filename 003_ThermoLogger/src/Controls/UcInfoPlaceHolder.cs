using System.Drawing;
using System.Windows.Forms;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Body shown instead of a detail view while a list has no items yet.
    /// </summary>
    public class UcInfoPlaceHolder : UserControl
    {
        private Label lblMessage;

        public UcInfoPlaceHolder()
        {
            this.lblMessage = new Label();
            this.SuspendLayout();
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new Point(14, 9);
            this.lblMessage.Name = "lblMessage";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.lblMessage);
            this.Name = "UcInfoPlaceHolder";
            this.Size = new Size(604, 512);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string Message
        {
            // Write-only; the label autosizes on one line, so a long message grows wider instead
            // of wrapping.
            set { lblMessage.Text = value; }
        }
    }
}
