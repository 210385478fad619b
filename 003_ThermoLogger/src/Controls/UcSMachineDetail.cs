/*
 * User control that edits one soldering machine from the shared application data. The constructor
 * copies the machine into the text box, the speed field and the zone grid, and only then attaches
 * the change handlers. Each edit marks the shared AppDataState as modified. SaveMachine writes the
 * fields back into the same machine object, rebuilds its zone list from the grid, saves the whole
 * AppData and clears the modified state. Disable turns the view read-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ThermoLogger.Configuration;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Detail body of a soldering machine: info text, conveyor speed in mm/min and one grid row a
    /// zone (width, bottom and top temperature). The machine may be null, then nothing is shown or
    /// saved.
    /// </summary>
    public class UcSMachineDetail : UserControl
    {
        /// <summary>
        /// The machine object is edited in place, so changes land in AppData only through
        /// SaveMachine.
        /// </summary>
        private readonly SolderingMachine _machine;
        private Label lblInfoText;
        private TextBox txtInformation;
        private Label lblSpeed;
        private NumericUpDown nudSpeed;
        private DataGridView dgZones;
        private DataGridViewTextBoxColumn colWidth;
        private DataGridViewTextBoxColumn colTemperatureBottom;
        private DataGridViewTextBoxColumn colTemperatureTop;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// Fetched anew on each access from the application context, so saving always writes the
        /// currently held data.
        /// </summary>
        private AppData AppData { get { return ApplicationContextService.Get().AppData; } }
        private AppDataState appDataState { get { return AppDataState.Instance; } }
        private readonly AppDataService appDataService = new AppDataService();

        public UcSMachineDetail(SolderingMachine machine)
        {
            InitializeComponent();
            _machine = machine;
            // btnSave is handed to the shared state object, which every detail view uses.
            appDataState.AddControl(btnSave);

            if (_machine != null)
            {
                txtInformation.Text = _machine.Infotext;
                // NumericUpDown throws ArgumentOutOfRangeException for speeds outside the range
                // set in InitializeComponent, 0 to 100000.
                nudSpeed.Value = _machine.Speed_mm_min;
                // Cells are added in the column order width, bottom, top, which SaveMachine reads
                // back as indexes 0, 1 and 2.
                foreach (Zone zone in _machine.Zones)
                    dgZones.Rows.Add(zone.Width, zone.TemperatureBottom, zone.TemperatureTop);
            }
            // Attached after the fields are filled, so showing a machine does not mark it modified.
            txtInformation.TextChanged += txtInformation_TextChanged;
            nudSpeed.ValueChanged += onModified;
            dgZones.CellValueChanged += dgZones_CellValueChanged;
            dgZones.UserDeletedRow += dgZones_UserDeletedRow;
        }

        /// <summary>
        /// Writes the fields into the machine, which is the one held in AppData, and saves all
        /// application data.
        /// </summary>
        public void SaveMachine()
        {
            // Without a machine nothing is written, and the modified state is left as it is.
            if (_machine == null) return;

            _machine.Infotext = txtInformation.Text;
            _machine.Speed_mm_min = nudSpeed.Value;
            // The list is replaced instead of updated, so rows the user deleted disappear and the
            // grid order becomes the zone order.
            _machine.Zones = new ZoneList();
            foreach (DataGridViewRow row in dgZones.Rows)
            {
                // Skips the empty row at the end of the grid where new entries are typed.
                if (row.IsNewRow) continue;
                _machine.Zones.Add(new Zone
                {
                    Width = ToNumber(row.Cells[0].Value),
                    TemperatureBottom = ToNumber(row.Cells[1].Value),
                    TemperatureTop = ToNumber(row.Cells[2].Value)
                });
            }

            // The state is cleared only after Save returns, so a failing save leaves the view
            // marked as modified.
            appDataService.Save(AppData);
            appDataState.SetUnmodified();
        }

        /// <summary>
        /// Empty cells, and cells that are no number (Mono does not check the row for new entries
        /// before adding it), count as 0.
        /// </summary>
        private static double ToNumber(object value)
        {
            double number;
            // Parses with the current culture; an empty cell gives Convert.ToString(null) = "",
            // TryParse fails, and the zone gets 0.
            return double.TryParse(Convert.ToString(value), out number) ? number : 0;
        }

        /// <summary>
        /// Read-only mode: inputs locked, save and close buttons hidden.
        /// </summary>
        public void Disable()
        {
            txtInformation.ReadOnly = true;
            nudSpeed.Enabled = false;
            dgZones.ReadOnly = true;
            dgZones.AllowUserToAddRows = false;
            dgZones.AllowUserToDeleteRows = false;
            btnSave.Visible = false;
            btnCancel.Visible = false;
        }

        #region Events

        private void txtInformation_TextChanged(object sender, EventArgs e)
        {
            // With a machine, typing back the stored text leaves the state unchanged; without one,
            // any edit marks it.
            if (_machine == null || _machine.Infotext != txtInformation.Text)
                appDataState.SetModified();
        }

        private void onModified(object sender, EventArgs e)
        {
            appDataState.SetModified();
        }

        /// <summary>
        /// An entry that is no number is reset to 0 with a notice. Writing 0 raises this again, and
        /// 0 passes.
        /// </summary>
        private void dgZones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var cell = dgZones[e.ColumnIndex, e.RowIndex];
            double number;
            // A cleared cell holds null and is left as it is here; SaveMachine later turns it into
            // 0.
            if (cell.Value != null && !double.TryParse(cell.Value.ToString(), out number))
            {
                cell.Value = 0;
                ThermoLoggerStdDialogs.ShowNotice(ResxFrmMasterData._soma_lblSFehler);
            }
            // The state is marked as modified even after a reset to 0, because the cell still
            // changed.
            appDataState.SetModified();
        }

        /// <summary>
        /// Mono raises this also when it drops the row for new entries that was left unedited.
        /// </summary>
        private void dgZones_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (!e.Row.IsNewRow)
                appDataState.SetModified();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveMachine();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the hosting form without saving; unsaved grid edits are not written into the
            // machine.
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
        /// Sorting is turned off because the row order is the zone order that SaveMachine stores;
        /// Fill splits the grid width among the columns.
        /// </summary>
        private static DataGridViewTextBoxColumn NewNumberColumn(string name, string headerText)
        {
            var column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = headerText;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            return column;
        }

        /// <summary>
        /// Must run before the constructor fills anything, since the grid rows need these three
        /// columns and the speed value needs its range set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfoText = new Label();
            this.txtInformation = new TextBox();
            this.lblSpeed = new Label();
            this.nudSpeed = new NumericUpDown();
            this.dgZones = new DataGridView();
            this.colWidth = NewNumberColumn("colWidth", ResxFrmMasterData._soma_LaengeZone);
            this.colTemperatureBottom = NewNumberColumn("colTemperatureBottom", ResxFrmMasterData._soma_TemperaturUnten);
            this.colTemperatureTop = NewNumberColumn("colTemperatureTop", ResxFrmMasterData._soma_TemperaturOben);
            this.btnSave = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.nudSpeed)).BeginInit();
            ((ISupportInitialize)(this.dgZones)).BeginInit();
            this.SuspendLayout();
            // 
            // lblInfoText
            // 
            this.lblInfoText.AutoSize = true;
            this.lblInfoText.Location = new System.Drawing.Point(14, 9);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Text = ResxFrmMasterData._soma_lblInfoText;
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
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(14, 166);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Text = ResxFrmMasterData._soma_Geschwindigkeit;
            // 
            // nudSpeed
            // 
            this.nudSpeed.DecimalPlaces = 1;
            this.nudSpeed.Location = new System.Drawing.Point(14, 185);
            this.nudSpeed.Maximum = 100000;
            this.nudSpeed.Name = "nudSpeed";
            this.nudSpeed.Size = new System.Drawing.Size(120, 20);
            this.nudSpeed.TabIndex = 1;
            // 
            // dgZones
            // 
            this.dgZones.AllowUserToResizeRows = false;
            this.dgZones.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgZones.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgZones.Columns.AddRange(new DataGridViewColumn[] {
            this.colWidth,
            this.colTemperatureBottom,
            this.colTemperatureTop});
            this.dgZones.Location = new System.Drawing.Point(14, 220);
            this.dgZones.Name = "dgZones";
            this.dgZones.Size = new System.Drawing.Size(570, 241);
            this.dgZones.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.Location = new System.Drawing.Point(428, 476);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = ResxFrmMasterData._soma_btnSpeichern;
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
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = ResxFrmMasterData._soma_btnSchliessen;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // UcSMachineDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblInfoText);
            this.Controls.Add(this.txtInformation);
            this.Controls.Add(this.lblSpeed);
            this.Controls.Add(this.nudSpeed);
            this.Controls.Add(this.dgZones);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Name = "UcSMachineDetail";
            this.Size = new System.Drawing.Size(604, 512);
            ((ISupportInitialize)(this.nudSpeed)).EndInit();
            ((ISupportInitialize)(this.dgZones)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
