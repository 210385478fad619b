/*
 * Dialog that sets up a measurement. The first tab picks a soldering machine, paste, envelope and
 * board from master data, plus a user name. The second tab reads a measurement from a device
 * through the main form passed to the constructor. The constructor fills the four combo boxes,
 * each headed by a no-selection item at index 0 that disables its detail button. The add buttons
 * open the master-data editor and then rebuild one combo box, while the detail buttons open it on
 * a copy of the current selection. A three-second timer and the read and clear buttons share
 * _loadedMeasurement and _loading to decide whether Read data and Clear data are enabled.
 */
using System;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.Properties;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger
{
    public partial class frmSetupProject : Form
    {
        #region PRIVATE

        private readonly ApplicationContext _context = ApplicationContextService.Get();
        private AppData AppData { get { return _context.AppData; } }
        private AppDataHistory AppDataHistory { get { return _context.AppDataHistory; } }

        /// <summary>
        /// Chooses between the new and existing population paths, and the caption and user-name
        /// source; the constructor sets it to true before PopulateForm runs.
        /// </summary>
        protected bool _isNewMeasurement = false;
        /// <summary>
        /// Set while a read runs so that timerDevice_Tick leaves the buttons and device label alone
        /// until the read has finished and set them itself.
        /// </summary>
        private bool _loading = false;

        #endregion
        /// <summary>
        /// Holds the last successful read, or null; null is what lets the timer and the clear
        /// handler enable Read data instead of Clear data.
        /// </summary>
        private Measurement _loadedMeasurement;
        private frmZaldavikMain _frmMain;
        public Measurement LoadedMeasurement
        { get { return _loadedMeasurement; } set { _loadedMeasurement = value; } }
        public frmSetupProject(frmZaldavikMain frmMain)
        {
            // This must come first, because it creates the combo boxes and wires their
            // SelectedIndexChanged handlers, which PopulateForm triggers through SelectedIndex =
            // 0.
            InitializeComponent();

            _isNewMeasurement = true;

            PopulateForm();
            this.Shown += frmSetupProject_Shown;
            // PopulateForm does not use _frmMain; its first use is the timer call made from Load,
            // after construction.
            _frmMain = frmMain;
        }

        public void ActivateSecondTab()
        {
            tabMain.SelectTab(tabReadData);
            // Before the dialog is shown the tab control raises no Selecting, so the label is set here.
            btnNext.Text = ResxFrmMain.frmSetupProj_Back;
        }

        private void frmSetupProject_Load(object sender, EventArgs e)
        {
            // Runs one tick at once so the device status and button states are right when the
            // dialog opens, instead of after the first 3000 ms interval.
            timerDevice_Tick(sender,e);
            lblStatusText.Text = ResxFrmMain.frmSetupPro_ReadData_NoData;

        }
        void frmSetupProject_Shown(object sender, EventArgs e)
        {
            // Only a new measurement is checked, and only once the dialog is visible; the notice
            // text comes from the completeness result.
            if (_isNewMeasurement)
            {
                var ms = AppData.MasterDataComplete();
                if (!ms.IsComplete)
                    ThermoLoggerStdDialogs.ShowNotice(ms.GetMessage());
            }
        }

        #region FORM: data setup

        private void PopulateForm()
        {
            if (_isNewMeasurement)
                PopulateForNew();
            else
                PopulateForExisting();
        }

        private void PopulateForExisting()
        {
            btnSave.Text = "OK";
            btnCancel.Text = ResxFrmMasterData._sepr_Abbrechen;
            Text = ResxFrmMasterData._sepr_Eigenschaften;

            var measurement = _context.Measurement;

            // Recent data must be remembered before the items are added, since
            // PopulateComboBoxItemsExisting appends the Recent* entries from this history.
            AppDataHistory.RememberRecentData(measurement);
            PopulateComboBoxItems();

            PopulateComboBoxItemsExisting(measurement);

            PopulateForNew_PopulateUserName();
        }

        void PopulateComboBoxItemsExisting(Measurement measurement)
        {
            // Each recent entry, when present, is appended after the master-data items, and then
            // the measurement's own value is selected.
            if (AppDataHistory.RecentSolderingMachine != null)
                cbSolderingMachine.Items.Add(AppDataHistory.RecentSolderingMachine);

            cbSolderingMachine.SelectedItem = measurement.SolderingMachine;

            if (AppDataHistory.RecentSolderingPaste != null)
                cbSolderingPaste.Items.Add(AppDataHistory.RecentSolderingPaste);

            cbSolderingPaste.SelectedItem = measurement.SolderingPaste;

            if (AppDataHistory.RecentEnvelope != null)
                cbEnvelope.Items.Add(AppDataHistory.RecentEnvelope);

            cbEnvelope.SelectedItem = measurement.Envelope;

            if (AppDataHistory.RecentBoard != null)
                cbBoard.Items.Add(AppDataHistory.RecentBoard);

            cbBoard.SelectedItem = measurement.Board;
        }

        private void PopulateForNew()
        {
            btnSave.Visible = true;

            // Clearing first keeps the no-selection item at index 0, which the
            // SelectedIndexChanged handlers rely on.
            CleanUp();

            PopulateComboBoxItems();

            PopulateForNew_PopulateUserName();
        }

        void CleanUp()
        {
            cbBoard.Items.Clear();
            cbEnvelope.Items.Clear();
            cbSolderingMachine.Items.Clear();
            cbSolderingPaste.Items.Clear();
        }

        private void PopulateComboBoxItems()
        {
            // No-selection items go in before the master-data values so index 0 means no choice; a
            // board list with two boards holds no-selection, board A and board B at indexes 0, 1
            // and 2.
            AddNoSelectionItems(
                cbBoard, cbSolderingMachine, cbSolderingPaste, cbEnvelope);

            PopulateItems_CbSolderingMachine();
            PopulateItems_CbSolderPaste();
            PopulateItems_CbBoard();
            PopulateItems_CbEnvelope();
        }

        private void AddNoSelectionItems(params ComboBox[] comboBoxes)
        {
            foreach (ComboBox cb in comboBoxes)
                AddNoSelectionItem(cb);
        }

        private void AddNoSelectionItem(ComboBox comboBox)
        {
            comboBox.Items.Add(ResxFrmMasterData._sepr_KeineAuswahl);
            // On a freshly cleared box this moves the index from -1 to 0 and raises
            // SelectedIndexChanged, which disables the matching detail button.
            comboBox.SelectedIndex = 0;
        }

        private void PopulateItems_CbEnvelope()
        {
            // The items are the master-data objects themselves, so GetFrmMasterData can cast
            // SelectedItem back to the domain type.
            foreach (var data in AppData.Envelopes.Values)
                cbEnvelope.Items.Add(data);
        }

        private void PopulateItems_CbBoard()
        {
            foreach (var data in AppData.Boards.Values)
                cbBoard.Items.Add(data);
        }

        private void PopulateItems_CbSolderPaste()
        {
            foreach (var data in AppData.SolderingPastes.Values)
                cbSolderingPaste.Items.Add(data);
        }

        private void PopulateItems_CbSolderingMachine()
        {
            foreach (var data in AppData.SolderingMachines.Values)
                cbSolderingMachine.Items.Add(data);
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns timerDevice, so disposing it also disposes the timer.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void PopulateForNew_PopulateUserName()
        {
            // A new measurement takes the user name last stored in the application settings; an
            // existing one shows the document's user name.
            if (_isNewMeasurement)
            {
                tbUsername.Text = Properties.Settings.Default.LastUsername;
                this.Text = ResxCommon.SETUP_DLG_NEW_CAPTION;
            }
            else
            {
                tbUsername.Text = _context.DocumentUserName;
                this.Text = ResxCommon.SETUP_DLG_PROPERTIES_CAPTION;
            }
        }

        private frmMasterData GetFrmMasterData()
        {
            // Builds a separate measurement from the current selections; while a box shows the
            // no-selection string, its as-cast yields null for that field. FilePath and ProbeTime
            // are copied from the context's measurement.
            var measurement = new Measurement {
                FilePath = _context.Measurement.FilePath,
                ProbeTime = _context.Measurement.ProbeTime,
                Board = cbBoard.SelectedItem as Board,
                Envelope = cbEnvelope.SelectedItem as Envelope,
                SolderingMachine = cbSolderingMachine.SelectedItem as SolderingMachine,
                SolderingPaste = cbSolderingPaste.SelectedItem as SolderingPaste
            };

            return new frmMasterData(measurement);
        }

        private void btnEnvelopeDetail_Click(object sender, EventArgs e)
        {
            // The using block disposes the editor once its modal dialog closes.
            using (var masterData = GetFrmMasterData()) masterData.ShowDialogEnvelopes();
        }

        private void btnSolderingMachineDetail_Click(object sender, EventArgs e)
        {
            using (var masterData = GetFrmMasterData()) masterData.ShowDialogSolderingMachines();
        }

        private void btnSolderingPasteDetail_Click(object sender, EventArgs e)
        {
            using (var masterData = GetFrmMasterData()) masterData.ShowDialogSolderingPastes();
        }

        private void btnBoardDetail_Click(object sender, EventArgs e)
        {
            using (var masterData = GetFrmMasterData()) masterData.ShowDialogBoards();
        }

        private void cbSolderingMachine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the no-selection item, so the detail button is enabled only for a real
            // choice; the other three boxes follow the same rule.
            btnSolderingMachineDetail.Enabled = cbSolderingMachine.SelectedIndex != 0;
        }

        private void cbSolderingPaste_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSolderingPasteDetail.Enabled = cbSolderingPaste.SelectedIndex != 0;
        }

        private void cbEnvelope_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnEnvelopeDetail.Enabled = cbEnvelope.SelectedIndex != 0;
        }

        private void cbBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnBoardDetail.Enabled = cbBoard.SelectedIndex != 0;
        }

        private void btnBoard_Click(object sender, EventArgs e)
        {
            // Opens the editor without a measurement, then rebuilds the board list so that added,
            // changed or removed boards appear; the previous selection is lost and no-selection is
            // selected again.
            var masterData = new frmMasterData();
            masterData.ShowDialogBoards();
            masterData.Dispose();

            // reset items
            cbBoard.Items.Clear();
            AddNoSelectionItem(cbBoard);
            PopulateItems_CbBoard();
        }

        private void btnEnvelope_Click(object sender, EventArgs e)
        {
            // Same rebuild as for boards, applied to the envelope list.
            var masterData = new frmMasterData();
            masterData.ShowDialogEnvelopes();
            masterData.Dispose();

            // reset items
            cbEnvelope.Items.Clear();
            AddNoSelectionItem(cbEnvelope);
            PopulateItems_CbEnvelope();
        }

        private void btnMachine_Click(object sender, EventArgs e)
        {
            var masterData = new frmMasterData();
            masterData.ShowDialogSolderingMachines();
            masterData.Dispose();

            // reset items
            cbSolderingMachine.Items.Clear();
            AddNoSelectionItem(cbSolderingMachine);
            PopulateItems_CbSolderingMachine();
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            // Same rebuild as for boards, applied to the soldering paste list.
            var masterData = new frmMasterData();
            masterData.ShowDialogSolderingPastes();
            masterData.Dispose();

            // reset items
            cbSolderingPaste.Items.Clear();
            AddNoSelectionItem(cbSolderingPaste);
            PopulateItems_CbSolderPaste();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Toggles between the two tabs; the button text follows through tabMain_Selecting.
            if (tabMain.SelectedTab == tabReadData)
                tabMain.SelectTab(tabNew);
            else
                tabMain.SelectTab(tabReadData);
        }

        /// <summary>
        /// Entering the read-data tab sets the label to Back, entering the other tab sets it to
        /// Next.
        /// </summary>
        private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // e.TabPage is the tab being entered: SelectedTab is still the old one on .NET, already the new one on Mono.
            if (e.TabPage == tabReadData)
                btnNext.Text = ResxFrmMain.frmSetupProj_Back;
            else
                btnNext.Text = ResxFrmMain.frmSetupProj_Next;
        }

        /// <summary>
        /// Case trace: with load_VCP true, the port closed and no attached device, the ComPort
        /// dialog is shown first. If the port is open afterwards, the second test reads through
        /// Read_comport. With load_VCP false or a device attached, Read is used instead. With
        /// load_VCP true, the port still closed and no device, nothing is read and the buttons stay
        /// as they were.
        /// </summary>
        private void btnReadData_Click(object sender, EventArgs e)
        {
            //************comport***********
            if (_frmMain.load_VCP == true && _frmMain.Port_open==false && !_frmMain.Device.Get_AttachedState())
            {
                // Port_open is tested again after this modal dialog closes, so a port opened there
                // leads straight into the read below.
                ComPort comPort = new ComPort(_frmMain);
                comPort.ShowDialog();
            }
            if (_frmMain.load_VCP == true && _frmMain.Port_open==true && !_frmMain.Device.Get_AttachedState())
            {
                // The buttons are switched before the read so Clear and Save are ready for a
                // result; a null result then goes through btnClearData_Click, which resets them.
                _loading = true;
                btnReadData.Enabled = false;
                btnClearData.Enabled = true;
                btnSave.Enabled = true;
                var read = new MeasurementSensorReading(_context, _frmMain);
                _loadedMeasurement = read.Read_comport();
                if (_loadedMeasurement == null)
                {
                    // The clear writes the no-data text, so the error text has to be set after it;
                    // the dark red colour set by the clear stays.
                    btnClearData_Click(this, new EventArgs());
                    lblStatusText.Text = ResxFrmMain.frmSetupPro_ReadData_Error;
                }
                else
                {
                    lblStatusText.Text = ResxFrmMain.frmSetupPro_ReadData_Succed;
                    lblStatusText.ForeColor = System.Drawing.Color.Green;
                }
                // The timer resumes its updates only once the button states for this result are in
                // place.
                _loading = false;
            }
            else
            {
                if (_frmMain.load_VCP == false || _frmMain.Device.Get_AttachedState())
                {
                    _loading = true;
                    btnReadData.Enabled = false;
                    btnClearData.Enabled = true;
                    btnSave.Enabled = true;
                    var read = new MeasurementSensorReading(_context, _frmMain);
                    // Same flow as the port branch, but reading through Read instead of
                    // Read_comport.
                    _loadedMeasurement = read.Read();
                    if (_loadedMeasurement == null)
                    {
                        btnClearData_Click(this, new EventArgs());
                        lblStatusText.Text = ResxFrmMain.frmSetupPro_ReadData_Error;
                    }
                    else
                    {
                        lblStatusText.Text = ResxFrmMain.frmSetupPro_ReadData_Succed;
                        lblStatusText.ForeColor = System.Drawing.Color.Green;
                    }
                    _loading = false;
                }
            }

        }

        private void btnClearData_Click(object sender, EventArgs e)
        {
            _loadedMeasurement = null;
            // Read data is re-enabled only if the main form still finds a device.
            if (_frmMain.CheckforDevice())
                btnReadData.Enabled = true;
            else
                btnReadData.Enabled = false;
            btnClearData.Enabled = false;
            btnSave.Enabled = false;
            lblStatusText.Text = ResxFrmMain.frmSetupPro_ReadData_NoData;
            lblStatusText.ForeColor = System.Drawing.Color.DarkRed;
        }

        private void timerDevice_Tick(object sender, EventArgs e)
        {
            // Truth table: a device found with nothing loaded enables Read only; a loaded
            // measurement enables Clear only, connected or not; no device and nothing loaded
            // disables both.
            if (!_loading)
            {
                if (_frmMain.CheckforDevice())
                {
                    lblThermoStatusText.Text = ResxFrmMain.frmSetupProj_Connected;
                    lblThermoStatusText.ForeColor = System.Drawing.Color.Green;
                    if (_loadedMeasurement == null)
                    {
                        btnReadData.Enabled = true;
                        btnClearData.Enabled = false;
                    }
                    else
                    {
                        btnReadData.Enabled = false;
                        btnClearData.Enabled = true;
                    }
                }
                else
                {
                    lblThermoStatusText.Text = ResxFrmMain.frmSetupProj_Disconnected;
                    lblThermoStatusText.ForeColor = System.Drawing.Color.DarkRed;
                    if (_loadedMeasurement == null)
                    {
                        btnReadData.Enabled = false;
                        btnClearData.Enabled = false;
                    }
                    else
                    {
                        btnReadData.Enabled = false;
                        btnClearData.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// btnSave carries DialogResult OK, so a click closes the dialog with OK even though this
        /// handler does nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            
        }
    }
}
