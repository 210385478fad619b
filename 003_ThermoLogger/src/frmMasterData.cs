/*
 * Hosts four master-data editors, for envelope, soldering machine, soldering paste and board, each
 * in its own tab. The parameterless constructor builds all four for editing. The Measurement
 * constructor builds read-only views only for the parts the measurement carries and removes the
 * other tabs. In editable mode, switching tabs or closing the form asks through the shared
 * AppDataState whether to save, saves all editors if confirmed, and after a tab switch reloads
 * them.
 */
using ThermoLogger.Domain;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.Controls;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger
{
    public partial class frmMasterData : Form
    {
        /// <summary>
        /// Shared AppDataState.Instance, so AskSaveChanges and SetUnmodified act on that shared
        /// state rather than on a per-form copy.
        /// </summary>
        private readonly AppDataState appDataState = AppDataState.Instance;
        /// <summary>
        /// Selects the read-only path; when true, both event handlers return before touching the
        /// editors, which may be null in that mode.
        /// </summary>
        private bool isReadonly = false;

        readonly UcEnvelope _ucEnvelope;
        readonly UcSMachine _ucSMachine;
        readonly UcSPaste _ucSPaste;
        readonly UcBoard _ucBoard;

        public frmMasterData()
        {
            InitializeComponent();


            _ucEnvelope = new UcEnvelope();
            _ucSMachine = new UcSMachine();
            _ucSPaste = new UcSPaste();
            _ucBoard = new UcBoard();

            Text = ResxFrmMasterData._frm_Name;

            PopulateTabs();
        }

        public frmMasterData(Measurement measurement)
        {
            // Set before InitializeComponent and before the tab removals below, so any
            // SelectedIndexChanged raised by removing the selected page returns early instead of
            // calling Save on editors that were never created.
            isReadonly = true;
            InitializeComponent();

            if (measurement.Envelope != null)
                _ucEnvelope = new UcEnvelope(measurement);
            else
                tabControl.TabPages.Remove(tabEnvelope);

            if (measurement.SolderingMachine != null)
                _ucSMachine = new UcSMachine(measurement);
            else
                tabControl.TabPages.Remove(tabSolderingMachine);

            if (measurement.SolderingPaste != null)
                _ucSPaste = new UcSPaste(measurement);
            else
                tabControl.TabPages.Remove(tabSolderingPaste);

            if (measurement.Board != null)
                _ucBoard = new UcBoard(measurement);
            else
                tabControl.TabPages.Remove(tabBoard);

            Text = ResxFrmMasterData._frm_AktuelleDaten;

            PopulateTabs();
        }
        /// <summary>
        /// Docks each created editor into its tab's panel; the null checks cover the read-only
        /// case, where some editors are never built.
        /// </summary>
        private void PopulateTabs()
        {
            if (_ucEnvelope != null)
            {
                _ucEnvelope.Dock = DockStyle.Fill;
                pnlEnvelope.Controls.Add(_ucEnvelope);
            }
            if (_ucSMachine != null)
            {
                _ucSMachine.Dock = DockStyle.Fill;
                pnlSolderingMachine.Controls.Add(_ucSMachine);
            }
            if (_ucSPaste != null)
            {
                _ucSPaste.Dock = DockStyle.Fill;
                pnlSolderingPaste.Controls.Add(_ucSPaste);
            }
            if (_ucBoard != null)
            {
                _ucBoard.Dock = DockStyle.Fill;
                pnlBoard.Controls.Add(_ucBoard);
            }
        }

        /// <summary>
        /// Selects the tab first so the modal dialog opens on it; ShowDialog blocks until the form
        /// closes.
        /// </summary>
        public void ShowDialogBoards()
        {
            tabControl.SelectTab(tabBoard);
            ShowDialog();
        }

        public void ShowDialogEnvelopes()
        {
            tabControl.SelectTab(tabEnvelope);
            ShowDialog();
        }

        public void ShowDialogSolderingMachines()
        {
            tabControl.SelectTab(tabSolderingMachine);
            ShowDialog();
        }

        public void ShowDialogSolderingPastes()
        {
            tabControl.SelectTab(tabSolderingPaste);
            ShowDialog();
        }

        /// <summary>
        /// Save is called on all four editors without null checks, which relies on every editor
        /// being present, as in editable mode.
        /// </summary>
        private void frmMasterData_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isReadonly)
                return;

            if (appDataState.AskSaveChanges())
            {
                _ucEnvelope.Save();
                _ucSMachine.Save();
                _ucSPaste.Save();
                _ucBoard.Save();
            }
            // Runs whether or not the user chose to save, so declined changes are no longer
            // flagged as modified.
            appDataState.SetUnmodified();
        }

        private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (isReadonly)
                return;

            if (appDataState.AskSaveChanges())
            {
                _ucEnvelope.Save();
                _ucSMachine.Save();
                _ucSPaste.Save();
                _ucBoard.Save();
            }

            // Reloads run only after any saving has finished, and they also run when saving was
            // declined.
            _ucEnvelope.Reload();
            _ucSMachine.Reload();
            _ucSPaste.Reload();
            _ucBoard.Reload();
        }

        private void frmMasterData_Load(object sender, System.EventArgs e)
        {

        }
    }
}
