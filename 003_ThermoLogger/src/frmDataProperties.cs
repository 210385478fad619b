/*
 * Shows a dialog for choosing a measurement's soldering machine, soldering paste, envelope and
 * board plus a user name, filling four drop-down lists from the shared application context. The
 * constructor builds the controls, then PopulateForm picks the new or existing-measurement path.
 * Each path first puts a placeholder into every list and adds the master-data values after it, so
 * index 0 always means no selection. Changing a selection enables the matching detail button, and
 * each detail button opens a master-data dialog on a copy of the measurement built from the
 * current selections.
 */
using System;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger
{
    /// <summary>
    /// This form is used to change the master data for measurement files.
    /// The same form is used when a new measurement is started and when the master data of an existing measurement should be changed.
    /// </summary>
    public partial class frmDataProperties : Form
    {
        /// <summary>
        /// The context is fetched once, when the form is created; AppData, AppDataHistory,
        /// Measurement and DocumentUserName are all read through it afterwards.
        /// </summary>
        private readonly ApplicationContext _context = ApplicationContextService.Get();
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Chooses between new-measurement and edit behaviour in PopulateForm,
        /// PopulateForNew_PopulateUserName and the Shown handler.
        /// </summary>
        protected bool _isNewMeasurement = false;
        
        public frmDataProperties()
        {
            InitializeComponent();
            // The flag is cleared before PopulateForm runs, so the population done here follows
            // the existing-measurement branch.
            _isNewMeasurement = false;
            PopulateForm();
            Shown += frmDataProperties_Shown;
        }
        private AppData AppData { get { return _context.AppData; } }
        private AppDataHistory AppDataHistory { get { return _context.AppDataHistory; } }
      
        /// <summary>
        /// Runs after the form is first displayed, so any notice about incomplete master data
        /// appears over the visible dialog; for an existing measurement nothing is checked.
        /// </summary>
        private void frmDataProperties_Shown(object sender, EventArgs e)
        {
            if (_isNewMeasurement)
            {
                var result = AppData.MasterDataComplete();
                if (!result.IsComplete)
                    ThermoLoggerStdDialogs.ShowNotice(result.GetMessage());
            }
        }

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
            btnCancel.Text = ResourceFiles.ResxFrmMasterData._sepr_Abbrechen;
            // This caption is replaced later in this method, when PopulateForNew_PopulateUserName
            // sets Text again.
            Text = ResourceFiles.ResxFrmMasterData._sepr_Eigenschaften;
            
            var measurement = _context.Measurement;
            // Called before the lists are filled, because PopulateComboBoxItemsExisting reads the
            // Recent* values held by AppDataHistory.
            AppDataHistory.RememberRecentData(measurement);
            lblText.Text = string.Format(ResourceFiles.ResxCommon.SETUP_DGL_DESCRIPTION_EDIT, measurement.DisplayName);

            // Order matters: the placeholder and catalogue entries go in first, then the recent
            // entries are appended and the stored selection is applied.
            PopulateComboBoxItems();
            PopulateComboBoxItemsExisting(measurement);
            PopulateForNew_PopulateUserName();
        }

        private void PopulateComboBoxItemsExisting(Measurement measurement)
        {
            if (AppDataHistory.RecentSolderingMachine != null)
                cbSolderingMachine.Items.Add(AppDataHistory.RecentSolderingMachine);
            // If the measurement's machine is not in the list, ComboBox leaves SelectedIndex
            // unchanged, so the placeholder at index 0 stays selected; the same holds for the
            // other three lists below.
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
            lblText.Text = ResourceFiles.ResxCommon.SETUP_DLG_DESCRIPTION_NEW;
            btnSave.Visible = true;

            PopulateComboBoxItems();
            PopulateForNew_PopulateUserName();
        }

        private void PopulateComboBoxItems()
        {
            // Placeholders are added before any values so they sit at index 0, which the
            // SelectedIndexChanged handlers rely on when they enable detail buttons only for an
            // index above 0.
            AddNoSelectionItems(cbBoard, cbSolderingMachine, cbSolderingPaste, cbEnvelope);

            PopulateItems_CbSolderingMachine();
            PopulateItems_CbSolderPaste();
            PopulateItems_CbBoard();
            PopulateItems_CbEnvelope();
        }

        private void AddNoSelectionItems(params ComboBox[] comboBoxes)
        {
            foreach (var comboBox in comboBoxes)
                AddNoSelectionItem(comboBox);
        }

        private void AddNoSelectionItem(ComboBox comboBox)
        {
            comboBox.Items.Add(ResourceFiles.ResxFrmMasterData._sepr_KeineAuswahl);
            // Selecting index 0 raises SelectedIndexChanged, which disables the matching detail
            // button until a real entry is picked.
            comboBox.SelectedIndex = 0;
            }

        /// <summary>
        /// Items are added in the enumeration order of the dictionary's Values; the other three
        /// Populate methods follow the same pattern.
        /// </summary>
        private void PopulateItems_CbEnvelope()
        {
            foreach (var envelope in AppData.Envelopes.Values)
                cbEnvelope.Items.Add(envelope);
        }

        private void PopulateItems_CbBoard()
        {
            foreach (var board in AppData.Boards.Values)
                cbBoard.Items.Add(board);
        }

        private void PopulateItems_CbSolderPaste()
        {
            foreach (var solderingPaste in AppData.SolderingPastes.Values)
                cbSolderingPaste.Items.Add(solderingPaste);
        }

        private void PopulateItems_CbSolderingMachine()
        {
            foreach (var solderingMachine in AppData.SolderingMachines.Values)
                cbSolderingMachine.Items.Add(solderingMachine);
        }

        /// <summary>
        /// Disposes the component container when one exists, then lets Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    
        /// <summary>
        /// For a new measurement the last user name stored in the settings is offered; otherwise
        /// the name from the open document is shown. Both branches also set the window caption.
        /// </summary>
        private void PopulateForNew_PopulateUserName()
        {
            if (_isNewMeasurement)
            {
                tbUsername.Text = Properties.Settings.Default.LastUsername;
                Text = ResourceFiles.ResxCommon.SETUP_DLG_NEW_CAPTION;
            }
            else
            {
                tbUsername.Text = _context.DocumentUserName;
                Text = ResourceFiles.ResxCommon.SETUP_DLG_PROPERTIES_CAPTION;
            }
        }

        /// <summary>
        /// Each detail button opens the master-data dialog modally and disposes it once it is
        /// closed.
        /// </summary>
        private void btnEnvelopeDetail_Click(object sender, EventArgs e)
        {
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

        private frmMasterData GetFrmMasterData()
        {
            // A new Measurement is built so the detail dialog sees the current, unsaved combo
            // selections without changing _context.Measurement. The placeholder string fails the
            // as casts and becomes null.
            var measurement = new Measurement
            {
                FilePath = _context.Measurement.FilePath,
                ProbeTime = _context.Measurement.ProbeTime,
                Board = cbBoard.SelectedItem as Board,
                Envelope = cbEnvelope.SelectedItem as Envelope,
                SolderingMachine = cbSolderingMachine.SelectedItem as SolderingMachine,
                SolderingPaste = cbSolderingPaste.SelectedItem as SolderingPaste
            };
            return new frmMasterData(measurement);
        }

        private void cbSolderingMachine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Example: with the placeholder at 0 and two machines after it, index 1 or 2 enables
            // the button and index 0 disables it.
            btnSolderingMachineDetail.Enabled = cbSolderingMachine.SelectedIndex > 0;
        }

        private void cbSolderingPaste_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnSolderingPasteDetail.Enabled = cbSolderingPaste.SelectedIndex > 0;
        }

        private void cbEnvelope_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnEnvelopeDetail.Enabled = cbEnvelope.SelectedIndex > 0;
        }

        private void cbBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnBoardDetail.Enabled = cbBoard.SelectedIndex > 0;
        }

        private void frmDataProperties_Load(object sender, EventArgs e)
        {
            
        }
    }
}
