/*
 * User control that edits the info text and melting point of one solder paste from the shared
 * application data. The constructor fills the fields and then attaches the change handlers, which
 * mark the shared AppDataState as modified. SavePaste writes both values back into the same paste
 * object, saves the whole AppData and clears the modified state. Disable makes the view read-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ThermoLogger.Configuration;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Detail body of a solder paste: its info text and melting point. The paste may be null, then
    /// the fields stay empty and nothing is saved.
    /// </summary>
    public class UcSPasteDetail : UserControl
    {
        /// <summary>
        /// Edited in place, so the values reach AppData only through SavePaste.
        /// </summary>
        private readonly SolderingPaste _paste;
        private Label lblInfoText;
        private TextBox txtInformation;
        private Label lblMeltingPoint;
        private NumericUpDown nudMeltingPoint;
        private Button btnSave;
        private Button btnCancel;

        private AppData AppData { get { return ApplicationContextService.Get().AppData; } }
        private AppDataState appDataState { get { return AppDataState.Instance; } }
        private readonly AppDataService appDataService = new AppDataService();

        public UcSPasteDetail(SolderingPaste paste)
        {
            InitializeComponent();
            _paste = paste;
            appDataState.AddControl(btnSave);

            if (_paste != null)
            {
                txtInformation.Text = _paste.Infotext;
                // The double is cast to decimal; NaN or infinity throws OverflowException, and
                // values outside 0 to 10000 make NumericUpDown throw ArgumentOutOfRangeException.
                nudMeltingPoint.Value = (decimal)_paste.MeltingPoint;
            }
            // Attached after the fields are filled, so showing a paste does not mark it modified.
            txtInformation.TextChanged += txtInformation_TextChanged;
            nudMeltingPoint.ValueChanged += nudMeltingPoint_ValueChanged;
        }

        /// <summary>
        /// Writes the fields into the paste, which is the one held in AppData, and saves all
        /// application data.
        /// </summary>
        public void SavePaste()
        {
            // Without a paste nothing is written, and the modified state stays as it is.
            if (_paste == null) return;

            _paste.Infotext = txtInformation.Text;
            // The field shows one decimal place, so a value entered as 217.5 is stored as the
            // double 217.5.
            _paste.MeltingPoint = (double)nudMeltingPoint.Value;

            // The state is cleared only after Save returns; if Save throws, the view stays marked
            // as modified.
            appDataService.Save(AppData);
            appDataState.SetUnmodified();
        }

        /// <summary>
        /// Read-only mode: inputs locked, save and close buttons hidden.
        /// </summary>
        public void Disable()
        {
            txtInformation.ReadOnly = true;
            nudMeltingPoint.Enabled = false;
            btnSave.Visible = false;
            btnCancel.Visible = false;
        }

        #region Events

        private void txtInformation_TextChanged(object sender, EventArgs e)
        {
            // With a paste, restoring the stored text does not mark the view; without one, any
            // edit does.
            if (_paste == null || _paste.Infotext != txtInformation.Text)
                appDataState.SetModified();
        }

        private void nudMeltingPoint_ValueChanged(object sender, EventArgs e)
        {
            // Any value change marks the state, even stepping back to the original value.
            appDataState.SetModified();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SavePaste();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the hosting form without writing the fields into the paste.
            ParentForm.Close();
        }

        #endregion

        #region Designer

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run before the constructor sets the melting point, because the 0 to 10000 range is
        /// set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfoText = new Label();
            this.txtInformation = new TextBox();
            this.lblMeltingPoint = new Label();
            this.nudMeltingPoint = new NumericUpDown();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.nudMeltingPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfoText
            // 
            this.lblInfoText.AutoSize = true;
            this.lblInfoText.Location = new System.Drawing.Point(14, 9);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Text = ResxFrmMasterData._sopa_Infotext;
            // 
            // txtInformation
            // 
            this.txtInformation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtInformation.Location = new System.Drawing.Point(14, 31);
            this.txtInformation.Multiline = true;
            this.txtInformation.Name = "txtInformation";
            this.txtInformation.ScrollBars = ScrollBars.Both;
            this.txtInformation.Size = new System.Drawing.Size(570, 118);
            this.txtInformation.TabIndex = 0;
            // 
            // lblMeltingPoint
            // 
            this.lblMeltingPoint.AutoSize = true;
            this.lblMeltingPoint.Location = new System.Drawing.Point(14, 166);
            this.lblMeltingPoint.Name = "lblMeltingPoint";
            this.lblMeltingPoint.Text = ResxFrmMasterData._sopa_Schmelzen;
            // 
            // nudMeltingPoint
            // 
            this.nudMeltingPoint.DecimalPlaces = 1;
            this.nudMeltingPoint.Location = new System.Drawing.Point(14, 185);
            this.nudMeltingPoint.Maximum = 10000;
            this.nudMeltingPoint.Name = "nudMeltingPoint";
            this.nudMeltingPoint.Size = new System.Drawing.Size(120, 20);
            this.nudMeltingPoint.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(428, 476);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = ResxFrmMasterData._sopa_btnSpeichern;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(509, 476);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = ResxFrmMasterData._sopa_btnSchliessen;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // UcSPasteDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblInfoText);
            this.Controls.Add(this.txtInformation);
            this.Controls.Add(this.lblMeltingPoint);
            this.Controls.Add(this.nudMeltingPoint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "UcSPasteDetail";
            this.Size = new System.Drawing.Size(604, 512);
            ((ISupportInitialize)(this.nudMeltingPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
