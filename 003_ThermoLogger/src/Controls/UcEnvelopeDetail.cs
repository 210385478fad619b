/*
 * Edits one envelope: an info text and two grids of position/value pairs, one for the lower curve
 * and one for the upper. Positions are stored as whole numbers scaled by _timeDivisor and shown
 * divided by it. Each cell edit is checked, invalid content becomes 0, and the shared app state is
 * marked modified. SaveEnvelope reads both grids back into sorted lists, saves the whole AppData
 * and marks the state unmodified. The carry-over button copies the lower curve into the upper one,
 * shifted by an absolute amount or scaled by a percentage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ThermoLogger.Configuration;

namespace ThermoLogger.Controls
{
    public class UcEnvelopeDetail : UserControl
    {
        /// <summary>
        /// Scale between stored integer positions and shown positions: a stored 125 appears as
        /// 12.5, and 12.5 typed in is saved as 125.
        /// </summary>
        private const double _timeDivisor = 10.0;
        private readonly Envelope _envelope;
        private Label lblEnvelopeTop;
        private Label lblInfoText;
        private Label lblEnvelopeBottom;
        private TextBox txtInformation;
        private DataGridView dgUpperEnvelope;
        private Button btnSave;
        private Button btnCancel;
        private DataGridView dgLowerEnvelope;
        private Button btnCarryOver;
        private DataGridViewTextBoxColumn colPositionTop;
        private DataGridViewTextBoxColumn colValueTop;
        private DataGridViewTextBoxColumn colPositionBottom;
        private DataGridViewTextBoxColumn colValueBottom;

        private AppData AppData { get { return ApplicationContextService.Get().AppData; } } 
        private AppDataState appDataState { get { return AppDataState.Instance; } }
        /// <summary>
        /// Saves the whole AppData object, not only this envelope.
        /// </summary>
        private readonly AppDataService appDataService = new AppDataService();

        public UcEnvelopeDetail(Envelope envelope)
        {
            InitializeComponent();
            _envelope = envelope;
            appDataState.AddControl(btnSave);

            txtInformation.Text = _envelope.Infotext;
            PopulateEnvelopeGrid();
            // Both grids share one handler, so any edit in either curve is checked and marks the
            // data as modified. Attached after filling them: Mono raises it for added rows too.
            dgLowerEnvelope.CellValueChanged += dg_CellValueChanged;
            dgUpperEnvelope.CellValueChanged += dg_CellValueChanged;

            lblInfoText.Text = ResourceFiles.ResxFrmMasterData._enve_lblInfoText;
            lblEnvelopeBottom.Text = ResourceFiles.ResxFrmMasterData._enve_lblHuellkurveUnten;
            colPositionBottom.HeaderText = ResourceFiles.ResxFrmMasterData._enve_PositionA;
            colPositionBottom.ToolTipText = ResourceFiles.ResxFrmMasterData._enve_PositionB;
            colValueBottom.HeaderText = ResourceFiles.ResxFrmMasterData._enve_ValueAC;
            colValueBottom.ToolTipText = ResourceFiles.ResxFrmMasterData._enve_ValueBC;
            lblEnvelopeTop.Text = ResourceFiles.ResxFrmMasterData._enve_lblHuellkurveOben;
            colPositionTop.HeaderText = ResourceFiles.ResxFrmMasterData._enve_PositionA;
            colPositionTop.ToolTipText = ResourceFiles.ResxFrmMasterData._enve_PositionB;
            colValueTop.HeaderText = ResourceFiles.ResxFrmMasterData._enve_ValueAC;
            colValueTop.ToolTipText = ResourceFiles.ResxFrmMasterData._enve_ValueBC;
            btnSave.Text = ResourceFiles.ResxFrmMasterData._enve_btnSpeichern;
            btnCancel.Text = ResourceFiles.ResxFrmMasterData._enve_btnSchliessen;
        }

        /// <summary>
        /// Used for the read-only measurement view: both grids and the text become read-only and
        /// all three buttons are hidden.
        /// </summary>
        public void Disable()
        {
            dgLowerEnvelope.ReadOnly = true;
            dgUpperEnvelope.ReadOnly = true;
            txtInformation.ReadOnly = true;
            btnCarryOver.Visible = false;
            btnSave.Visible = false;
            btnCancel.Visible = false;
        }

        #region Validierung

        void dg_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var g = (DataGridView)sender;
            ValidateCell(g, e.RowIndex);
        }

        void ValidateCell(DataGridView grid, int rowIndex)
        {
            // Mono raises this for the row for new entries before adding it; writing its cells
            // raises it again without end.
            if (grid.Rows[rowIndex].IsNewRow) return;
            var cPosition = grid[0, rowIndex];
            var cValue = grid[1, rowIndex];

            // Invalid content is replaced by 0 rather than rejected, so the row stays and is saved
            // with 0.
            if (!EnvelopeData.IsValidPosition(cPosition.Value)) cPosition.Value = 0;
            if (!EnvelopeData.IsValidValue(cValue.Value)) cValue.Value = 0;

            appDataState.SetModified();
        }
        #endregion

        #region Speichern

        private void PopulateEnvelopeGrid()
        {
            dgLowerEnvelope.Rows.Clear();
            PopulateGrid(dgUpperEnvelope, _envelope.UpperDataList);
            PopulateGrid(dgLowerEnvelope, _envelope.LowerDataList);
        }

        private void PopulateGrid(DataGridView gridView, IEnumerable<EnvelopeData> envelopeDataList)
        {
            foreach (var envelopeData in envelopeDataList)
            {
                // Example: a stored Position of 37 is shown as 3.7.
                var position = envelopeData.Position / _timeDivisor;
                gridView.Rows.Add(new[] { position.ToString(), envelopeData.Value.ToString() });
            }
        }

        public void SaveEnvelope()
        {
            // The envelope's data is rebuilt entirely from the grids. Rows removed in a grid are
            // therefore dropped from the saved envelope as well.
            _envelope.ClearData();
            _envelope.Infotext = txtInformation.Text;
            _envelope.LowerDataList = GetDataList(dgLowerEnvelope.Rows);
            _envelope.UpperDataList = GetDataList(dgUpperEnvelope.Rows);
            // Sorting lets rows be entered in any order in the grids.
            _envelope.LowerDataList.SortByPosition();
            _envelope.UpperDataList.SortByPosition();

            appDataService.Save(AppData);
            appDataState.SetUnmodified();
        }

        private EnvelopeDataList GetDataList(DataGridViewRowCollection rows)
        {
            var list = new EnvelopeDataList();

            foreach (DataGridViewRow row in rows)
            {
                // Skips the grid's row for new entries, and below, any row where either cell is
                // empty.
                if (row.IsNewRow) continue;

                var positionValue = Convert.ToString(row.Cells[0].Value);
                var tempValue = Convert.ToString(row.Cells[1].Value);
                if (String.IsNullOrEmpty(positionValue) || String.IsNullOrEmpty(tempValue))
                    continue;

                var point = new EnvelopeData();
                var position = Convert.ToDouble(positionValue);
                // Negative positions are stored by their magnitude, and Convert.ToUInt32 rounds to
                // the nearest integer: -1.23 becomes 12.3, then 12.
                point.Position = Convert.ToUInt32(Math.Abs(position * _timeDivisor));
                point.Value = Convert.ToDouble(tempValue);

                list.Add(point);
            }

            return list;
        }

        #endregion

        #region Events

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveEnvelope();
        }

        private  void txtInformation_TextChanged(object sender, EventArgs e)
        {
            // Compares with the stored text so that setting the box to the envelope's own text in
            // the constructor does not mark the data as modified.
            if (_envelope.Infotext != txtInformation.Text)
                appDataState.SetModified();
        }

        private void btnCarryOver_Click(object sender, EventArgs e)
        {
            using (var frmEnvelopeCarryOverValues = new frmEnvelopeCarryOverValues())
            {
                if (DialogResult.OK == frmEnvelopeCarryOverValues.ShowDialog())
                {
                    CarryOver(frmEnvelopeCarryOverValues.Value, frmEnvelopeCarryOverValues.Type);
                }
            }
        }

        /// <summary>
        /// The upper grid gets as many rows as the lower one, replacing its previous contents. The
        /// loop stops before the last row, the lower grid's row for new entries. Each written cell
        /// raises CellValueChanged, so carried values are validated and mark the data as modified.
        /// </summary>
        private void CarryOver(double value, frmEnvelopeCarryOverValues.CarryOverType type)
        {
            int rowCount = dgLowerEnvelope.RowCount;
            dgUpperEnvelope.RowCount = rowCount;
            for (int position = 0; position < (rowCount-1); position++)
            {
                dgUpperEnvelope[0, position].Value = dgLowerEnvelope[0, position].Value;
                CarrySingleTemperatureValue(value, position, type);
            }
        }

        /// <summary>
        /// AbsoluteKelvin adds the entered value: a lower value of 20 with 5 gives 25.
        /// RelativePercentageDegreesCelsius scales by the percentage: 20 with 10 gives 20 × 1.1 =
        /// 22. Any other type leaves the upper value as it was, though its position has already
        /// been copied.
        /// </summary>
        private void CarrySingleTemperatureValue(double value, int position, frmEnvelopeCarryOverValues.CarryOverType type)
        {
            switch (type)
            {
                case frmEnvelopeCarryOverValues.CarryOverType.AbsoluteKelvin:
                    dgUpperEnvelope[1, position].Value = (Convert.ToDouble(dgLowerEnvelope[1, position].Value) + value).ToString();
                    break;
                case frmEnvelopeCarryOverValues.CarryOverType.RelativePercentageDegreesCelsius:
                    dgUpperEnvelope[1, position].Value = (Convert.ToDouble(dgLowerEnvelope[1, position].Value) * (1 + 0.01*value)).ToString();
                    break;
                default:
                    break;
            }
        }

        private void UcEnvelopeDetail_SizeChanged(object sender, EventArgs e)
        {
            // Splits the width between the two grids: at a Width of 604 each grid is 275 wide, and
            // the upper grid starts 20 pixels right of the lower one. The upper label follows the
            // upper grid, and the carry-over button stays aligned to the lower grid's right edge.
            var width = (Width - 54) / 2;
            dgLowerEnvelope.Width = dgUpperEnvelope.Width = width;
            dgUpperEnvelope.Left = dgLowerEnvelope.Right + 20;
            lblEnvelopeTop.Left = dgUpperEnvelope.Left;
            btnCarryOver.Left = dgLowerEnvelope.Right - btnCarryOver.Width;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form that hosts this control, not only the control.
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

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.lblEnvelopeTop = new System.Windows.Forms.Label();
            this.lblInfoText = new System.Windows.Forms.Label();
            this.lblEnvelopeBottom = new System.Windows.Forms.Label();
            this.txtInformation = new System.Windows.Forms.TextBox();
            this.dgUpperEnvelope = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgLowerEnvelope = new System.Windows.Forms.DataGridView();
            this.btnCarryOver = new System.Windows.Forms.Button();
            this.colPositionTop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValueTop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPositionBottom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValueBottom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgUpperEnvelope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgLowerEnvelope)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEnvelopeTop
            // 
            this.lblEnvelopeTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEnvelopeTop.AutoSize = true;
            this.lblEnvelopeTop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblEnvelopeTop.Location = new System.Drawing.Point(308, 166);
            this.lblEnvelopeTop.Name = "lblEnvelopeTop";
            this.lblEnvelopeTop.Size = new System.Drawing.Size(79, 13);
            this.lblEnvelopeTop.TabIndex = 19;
            this.lblEnvelopeTop.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_lblHuellkurveOben;
            // 
            // lblInfoText
            // 
            this.lblInfoText.AutoSize = true;
            this.lblInfoText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInfoText.Location = new System.Drawing.Point(14, 9);
            this.lblInfoText.Name = "lblInfoText";
            this.lblInfoText.Size = new System.Drawing.Size(42, 13);
            this.lblInfoText.TabIndex = 16;
            this.lblInfoText.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_lblInfoText;
            // 
            // lblEnvelopeBottom
            // 
            this.lblEnvelopeBottom.AutoSize = true;
            this.lblEnvelopeBottom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblEnvelopeBottom.Location = new System.Drawing.Point(11, 166);
            this.lblEnvelopeBottom.Name = "lblEnvelopeBottom";
            this.lblEnvelopeBottom.Size = new System.Drawing.Size(82, 13);
            this.lblEnvelopeBottom.TabIndex = 18;
            this.lblEnvelopeBottom.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_lblHuellkurveUnten;
            // 
            // txtInformation
            // 
            this.txtInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInformation.Location = new System.Drawing.Point(14, 31);
            this.txtInformation.Multiline = true;
            this.txtInformation.Name = "txtInformation";
            this.txtInformation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInformation.Size = new System.Drawing.Size(570, 118);
            this.txtInformation.TabIndex = 12;
            this.txtInformation.TextChanged += new System.EventHandler(this.txtInformation_TextChanged);
            // 
            // dgUpperEnvelope
            // 
            this.dgUpperEnvelope.AllowUserToResizeRows = false;
            this.dgUpperEnvelope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.dgUpperEnvelope.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUpperEnvelope.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPositionTop,
            this.colValueTop});
            this.dgUpperEnvelope.Location = new System.Drawing.Point(311, 193);
            this.dgUpperEnvelope.Name = "dgUpperEnvelope";
            dataGridViewCellStyle3.NullValue = null;
            this.dgUpperEnvelope.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgUpperEnvelope.Size = new System.Drawing.Size(273, 268);
            this.dgUpperEnvelope.TabIndex = 17;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSave.Location = new System.Drawing.Point(428, 476);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_btnSpeichern;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(509, 476);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_btnSchliessen;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgLowerEnvelope
            // 
            this.dgLowerEnvelope.AllowUserToResizeRows = false;
            this.dgLowerEnvelope.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgLowerEnvelope.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLowerEnvelope.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPositionBottom,
            this.colValueBottom});
            this.dgLowerEnvelope.Location = new System.Drawing.Point(14, 193);
            this.dgLowerEnvelope.Name = "dgLowerEnvelope";
            dataGridViewCellStyle4.NullValue = null;
            this.dgLowerEnvelope.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgLowerEnvelope.Size = new System.Drawing.Size(278, 268);
            this.dgLowerEnvelope.TabIndex = 11;
            // 
            // btnCarryOver
            // 
            this.btnCarryOver.Font = new System.Drawing.Font("Wingdings", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.btnCarryOver.Location = new System.Drawing.Point(250, 161);
            this.btnCarryOver.Name = "btnCarryOver";
            this.btnCarryOver.Size = new System.Drawing.Size(42, 23);
            this.btnCarryOver.TabIndex = 20;
            this.btnCarryOver.Text = "à";
            this.btnCarryOver.UseVisualStyleBackColor = true;
            this.btnCarryOver.Click += new System.EventHandler(this.btnCarryOver_Click);
            // 
            // colPositionTop
            // 
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = null;
            this.colPositionTop.DefaultCellStyle = dataGridViewCellStyle1;
            this.colPositionTop.HeaderText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_PositionA;
            this.colPositionTop.MaxInputLength = 8;
            this.colPositionTop.Name = "colPositionTop";
            this.colPositionTop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPositionTop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colPositionTop.ToolTipText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_PositionB;
            // 
            // colValueTop
            // 
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = null;
            this.colValueTop.DefaultCellStyle = dataGridViewCellStyle2;
            this.colValueTop.HeaderText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_ValueAC;
            this.colValueTop.MaxInputLength = 8;
            this.colValueTop.Name = "colValueTopValue";
            this.colValueTop.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colValueTop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValueTop.ToolTipText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_ValueBC;
            // 
            // colPositionBottom
            // 
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            this.colPositionBottom.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPositionBottom.HeaderText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_PositionA;
            this.colPositionBottom.MaxInputLength = 8;
            this.colPositionBottom.Name = "colPosition";
            this.colPositionBottom.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPositionBottom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.colPositionBottom.ToolTipText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_PositionB;
            // 
            // colValueBottom
            // 
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = null;
            this.colValueBottom.DefaultCellStyle = dataGridViewCellStyle6;
            this.colValueBottom.HeaderText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_ValueAC;
            this.colValueBottom.MaxInputLength = 8;
            this.colValueBottom.Name = "colValue";
            this.colValueBottom.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colValueBottom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValueBottom.ToolTipText = ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_ValueBC;
            // 
            // UcEnvelopeDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnCarryOver);
            this.Controls.Add(this.lblEnvelopeTop);
            this.Controls.Add(this.lblInfoText);
            this.Controls.Add(this.lblEnvelopeBottom);
            this.Controls.Add(this.txtInformation);
            this.Controls.Add(this.dgUpperEnvelope);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgLowerEnvelope);
            this.Name = "UcEnvelopeDetail";
            this.Size = new System.Drawing.Size(604, 512);
            this.SizeChanged += new System.EventHandler(this.UcEnvelopeDetail_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgUpperEnvelope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgLowerEnvelope)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
