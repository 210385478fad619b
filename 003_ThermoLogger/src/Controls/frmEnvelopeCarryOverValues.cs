/*
 * Modal dialog. The caller shows it, and when it returns OK, reads Value and Type. The value
 * starts at 0 with Kelvin selected and can range from -1000 to 1000 with one decimal place. Cancel
 * carries nothing over.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Asks for the deviation by which the lower envelope's points are carried over to the upper
    /// one: a fixed offset in K or a percentage of the temperature in °C.
    /// </summary>
    public class frmEnvelopeCarryOverValues : Form
    {
        public enum CarryOverType { AbsoluteKelvin, RelativePercentageDegreesCelsius }

        private Label lblDeviation;
        private NumericUpDown nudValue;
        private RadioButton rbKelvin;
        private RadioButton rbPercent;
        private Button btnOk;
        private Button bCancel;

        /// <summary>
        /// Converted from the decimal of the field; an input of -2.5 is returned as -2.5.
        /// </summary>
        public double Value { get { return (double)nudValue.Value; } }

        public CarryOverType Type
        {
            // There are only two radio buttons, so anything other than a checked Kelvin button
            // means percent.
            get { return rbKelvin.Checked ? CarryOverType.AbsoluteKelvin : CarryOverType.RelativePercentageDegreesCelsius; }
        }

        public frmEnvelopeCarryOverValues()
        {
            InitializeComponent();
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDeviation = new Label();
            this.nudValue = new NumericUpDown();
            this.rbKelvin = new RadioButton();
            this.rbPercent = new RadioButton();
            this.btnOk = new Button();
            this.bCancel = new Button();
            ((ISupportInitialize)(this.nudValue)).BeginInit();
            this.SuspendLayout();

            this.lblDeviation.AutoSize = true;
            this.lblDeviation.Location = new System.Drawing.Point(12, 16);
            this.lblDeviation.Name = "lblDeviation";
            this.lblDeviation.Text = ResxFrmMasterData._enve_Abweichung;

            this.nudValue.DecimalPlaces = 1;
            this.nudValue.Location = new System.Drawing.Point(100, 14);
            this.nudValue.Maximum = 1000;
            this.nudValue.Minimum = -1000;
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(80, 20);
            this.nudValue.TabIndex = 0;

            // Unit symbols, the same in every language.
            this.rbKelvin.Checked = true;
            this.rbKelvin.Location = new System.Drawing.Point(194, 14);
            this.rbKelvin.Name = "rbKelvin";
            this.rbKelvin.Size = new System.Drawing.Size(40, 20);
            this.rbKelvin.TabIndex = 1;
            this.rbKelvin.Text = "K";

            this.rbPercent.Location = new System.Drawing.Point(194, 38);
            this.rbPercent.Name = "rbPercent";
            this.rbPercent.Size = new System.Drawing.Size(40, 20);
            this.rbPercent.TabIndex = 2;
            this.rbPercent.Text = "%";

            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(60, 72);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = ResxFrmMasterData._enve_btnWertTransfer;
            this.btnOk.UseVisualStyleBackColor = true;

            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(176, 72);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = ResxFrmMasterData._enve_btnAbbruch;
            this.bCancel.UseVisualStyleBackColor = true;

            this.AcceptButton = btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = bCancel;
            this.ClientSize = new System.Drawing.Size(263, 107);
            this.Controls.Add(this.lblDeviation);
            this.Controls.Add(this.nudValue);
            this.Controls.Add(this.rbKelvin);
            this.Controls.Add(this.rbPercent);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnvelopeCarryOverValues";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = ResxFrmMasterData._enve_CarryOver;
            this.TopMost = true;
            ((ISupportInitialize)(this.nudValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
