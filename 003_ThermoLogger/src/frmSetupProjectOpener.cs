/*
 * Drives the two setup dialogs and copies their choices into the open document. ShowSetupDlg first
 * asks the main form whether unsaved work may be dropped, shows frmSetupProject, and on OK starts
 * a fresh measurement, optionally opens a measurement loaded by the dialog, then applies the
 * chosen envelope, board, soldering machine and paste and recalculates the time over the melting
 * point. ShowDataPropDlg shows frmDataProperties and applies the same choices to the current
 * measurement without clearing it. All state is read through one ApplicationContext taken at
 * construction.
 */
using System;
using System.Windows.Forms;
using ThermoLogger.Configuration;

namespace ThermoLogger
{
    /// <summary>
    /// Opens the setup dialog for an meaurement or for statistic documents.
    /// 
    /// This operation is splitted at the end in a ProcessUserInput for measurements (frmSetupProject) and a ProcessUserInput for statistic documents (frmDataProperties).
    /// </summary>
    public class frmSetupProjectOpener
    {
        private readonly frmZaldavikMain _mainForm;
        private AppData AppData { get { return _appContext.AppData; } }
        /// <summary>
        /// Read through the context on each access, so after ProcessUserInput replaces the
        /// measurement it returns the new one.
        /// </summary>
        private Domain.Measurement _measurement { get { return _appContext.Measurement; } }
        private readonly ApplicationContext _appContext = ApplicationContextService.Get();//Note: The form has to use the same service instance because services are initialized only once

        public frmSetupProjectOpener(frmZaldavikMain mainForm) {
            _mainForm = mainForm;
        }

        /// <summary>
        /// Set only for the duration of one ShowSetupDlg call from ShowSetupDlgSecondTab.
        /// </summary>
        private bool openSecondTabFirst = false;

        public void ShowSetupDlgSecondTab(){
            openSecondTabFirst = true;
            ShowSetupDlg();
            openSecondTabFirst = false;
        }


        /// <summary>
        /// Opens the frmSetupProjet and evaluate the result to
        /// set the data about the used envelope, board, soldering machine and soldering pasteplus meltingpoint.
        /// Clear the old measurements but keeps the old metadata.
        /// </summary>
        public bool ShowSetupDlg() {
            // Returns false without showing the dialog when the main form's check declines.
            if (!_mainForm.CheckModifiedConfirmClose())
                return false;

            DialogResult dlgResult = DialogResult.Cancel;
            

            using (frmSetupProject frmSetupPro = new frmSetupProject(_mainForm))
            {
                if (openSecondTabFirst)
                {
                    frmSetupPro.ActivateSecondTab();
                }
                // If the form is already disposed the dialog is skipped and the result stays
                // Cancel.
                if (!frmSetupPro.IsDisposed)
                    dlgResult = frmSetupPro.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    // The static type frmSetupProject selects the overload that starts a new
                    // measurement.
                    ProcessUserInput(frmSetupPro);
                }   
            }

            bool dialogResultOk = dlgResult == DialogResult.OK;

            // Runs after the dialog is disposed and on every OK, in addition to the call made
            // while a loaded measurement is opened.
            if (dialogResultOk) _mainForm.OnMeasurement_OpenedOrCreated();

            return dialogResultOk;
        }

        

        /// <summary>
        /// Applies the dialog's choices to the current measurement. For each combo box index 0
        /// counts as no choice and an empty new object is set; a higher index sets the object
        /// returned by Clone or GetClone of the selected entry and marks the document modified. The
        /// paste step marks it modified either way, and the chart's melting point is read back from
        /// the measurement after the paste is set.
        /// </summary>
        private void ProcessUserInput(frmDataProperties setupDlg)
        {
            //Editor setzen
            _appContext.DocumentUserName = setupDlg.tbUsername.Text;

            // The user name is persisted to the settings on every accepted dialog.
            Properties.Settings.Default.LastUsername = _appContext.DocumentUserName;
            Properties.Settings.Default.Save();

            if (setupDlg.cbEnvelope.SelectedIndex > 0)
            {
                _mainForm.SetActiveEnvelope((Envelope)((ICloneable)setupDlg.cbEnvelope.SelectedItem).Clone());

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveEnvelope(new Envelope());  
            }

            //Leiterplatte setzen
            if (setupDlg.cbBoard.SelectedIndex > 0)
            {
                _mainForm.SetActiveBoard((Board)((ICloneable)setupDlg.cbBoard.SelectedItem).Clone());

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveBoard(new Board());
            }


            //Lötanlage Setzen
            if (setupDlg.cbSolderingMachine.SelectedIndex > 0)
            {
                _mainForm.SetActiveSolder(((SolderingMachine)setupDlg.cbSolderingMachine.SelectedItem).GetClone());

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveSolder(new SolderingMachine());
            }


            //Lötpaste Setzen
            if (setupDlg.cbSolderingPaste.SelectedIndex > 0)
            {
                _mainForm.SetActiveSolderPaste((SolderingPaste)((ICloneable)setupDlg.cbSolderingPaste.SelectedItem).Clone());
                _mainForm.ExtChart.MeltingPoint = _measurement.MeltingPoint;

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveSolderPaste(new SolderingPaste());
                _mainForm.ExtChart.MeltingPoint = _measurement.MeltingPoint;
                _appContext.IsDocumentModified = true;
            }

            // Recomputes the time over the melting point for the point sets with the new value,
            // then repaints.
            _mainForm.ExtChart.PointSets.CalculateTimeOverMeltingPoint((double)_mainForm.ExtChart.MeltingPoint);
            _mainForm.ExtChart.Invalidate();
        }

        /// <summary>
        /// Resets the document before loading: ClearAll, a new Measurement, recalculated chart
        /// zones and the modified flag cleared; the flag ends up true again because the paste step
        /// sets it in both branches.
        /// </summary>
        private void ProcessUserInput(frmSetupProject setupDlg)
        {
            //Neue Messung beginnen
            _mainForm.ClearAll();
            _appContext.Measurement = new Domain.Measurement();
            _mainForm.RecalcChartZones();
            _appContext.IsDocumentModified = false;

            _mainForm.ExtChart.TickDivisor = 10;

            //Wenn man sich für laden entschieden hat wird das Dokument geladen
            if (setupDlg.LoadedMeasurement != null && setupDlg.LoadedMeasurement.PointSets.Count > 0)
            {
                // An exception while opening is reported, and the selections below are still
                // applied to the new measurement.
                try
                {
                    // Only reached when the dialog returned a measurement with at least one point
                    // set; an empty one is ignored and the fresh measurement stays.
                    _mainForm.OnMeasurement_OpenedOrCreated();
                    _mainForm.MeasurementDisplayService.Open(setupDlg.LoadedMeasurement);
                }
                catch
                {
                    MessageBox.Show(ResourceFiles.ResxCommon.ERROR_DATA_READING);
                }
            }

            //Editor setzen
            _appContext.DocumentUserName = setupDlg.tbUsername.Text;
           
            Properties.Settings.Default.LastUsername = _appContext.DocumentUserName;
            Properties.Settings.Default.Save();

            if (setupDlg.cbEnvelope.SelectedIndex > 0)
            {
                _mainForm.SetActiveEnvelope((Envelope)((ICloneable)setupDlg.cbEnvelope.SelectedItem).Clone());

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveEnvelope(new Envelope());
            }

            //Leiterplatte setzen
            if (setupDlg.cbBoard.SelectedIndex > 0)
            {
                _mainForm.SetActiveBoard((Board)((ICloneable)setupDlg.cbBoard.SelectedItem).Clone());

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveBoard(new Board());
            }


            //Lötanlage Setzen
            if (setupDlg.cbSolderingMachine.SelectedIndex > 0)
            {
                _mainForm.SetActiveSolder(((SolderingMachine)setupDlg.cbSolderingMachine.SelectedItem).GetClone());

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveSolder(new SolderingMachine());
            }


            //Lötpaste Setzen
            if (setupDlg.cbSolderingPaste.SelectedIndex > 0)
            {
                _mainForm.SetActiveSolderPaste((SolderingPaste)((ICloneable)setupDlg.cbSolderingPaste.SelectedItem).Clone());
                _mainForm.ExtChart.MeltingPoint = _measurement.MeltingPoint;

                _appContext.IsDocumentModified = true;
            }

            else
            {
                _mainForm.SetActiveSolderPaste(new SolderingPaste());
                _mainForm.ExtChart.MeltingPoint = _measurement.MeltingPoint;
                _appContext.IsDocumentModified = true;
            }


            //Nötig wenn eine alte Temperaturkurve geladen wird, die Zeit über Schmelztemperaturr wurd vorher nicht berechnet, da noch gar kein schmelztemperaturpunkt eingetragen war
            _mainForm.ExtChart.PointSets.CalculateTimeOverMeltingPoint((double)_mainForm.ExtChart.MeltingPoint);
            _mainForm.ExtChart.Invalidate();
            // Called last, after the chart's melting point and point sets are updated.
            _mainForm.MeasurementDisplayService.UpdateChart();
        }


        /// <summary>
        /// Unlike ShowSetupDlg this neither asks about unsaved changes nor calls
        /// OnMeasurement_OpenedOrCreated; only an OK result changes the document.
        /// </summary>
        public bool ShowDataPropDlg()
        {
            DialogResult dlgResult = DialogResult.Cancel;
            using (frmDataProperties frmDataPro = new frmDataProperties())
            {
                if (!frmDataPro.IsDisposed)
                    dlgResult = frmDataPro.ShowDialog();

                if (dlgResult == DialogResult.OK)
                    ProcessUserInput(frmDataPro);
            }
            return dlgResult == DialogResult.OK;
        }
    }
}
