/*
 * Drives the whole user session from the main window. The current Measurement lives in the shared
 * application context and is read through _measurement on every access, never cached. Loading,
 * reading and property changes all end in MeasurementDisplayService, which redraws the chart and
 * the info panel. Theme colours go from AppData into the chart drawers. The mouse handlers share
 * _regionSelect: MouseDown fills it, MouseMove acts on its flags, and MouseUp resets it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Thermologger.Chart;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;
using ThermoLogger.HID;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger
{
    /// <summary>
    /// The main window: the chart of the current measurement, its info panel, and the menus that
    /// open every other dialog.
    /// </summary>
    public partial class frmZaldavikMain : Form
    {
        private const string FileFilter = "ThermoLogger (*.tl5)|*.tl5";

        private readonly ApplicationContext _appContext = ApplicationContextService.Get();
        /// <summary>
        /// This is a live lookup, so after Open or a new reading every method here works on
        /// whatever measurement the context now holds.
        /// </summary>
        private Measurement _measurement { get { return _appContext.Measurement; } }
        /// <summary>
        /// Drag state for region selection, set on left MouseDown and replaced with a fresh
        /// instance on MouseUp.
        /// </summary>
        private GridRegionSelectInfo _regionSelect;

        public string comport;
        public bool Port_open { get; set; }
        public bool load_VCP { get; set; }

        public HidDevice Device { get; private set; }
        public MeasurementDisplayService MeasurementDisplayService { get; private set; }
        public ExtChart ExtChart { get { return extChart; } }

        public frmZaldavikMain()
        {
            // The saved language applies from the start on, before any text is loaded.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(SettingsHelper.GetAppSettings().UiCulture);
            InitializeComponent();

            // These menu items and labels have no ApplyResources keys in the designer, so their
            // localized text is set here from ResxFrmMain once the culture is in place.
            menuMainStammdaten.Text = ResxFrmMain.menuMainStammdaten;
            menuItemLoetanlagen.Text = ResxFrmMain.menuItemLoetanlagen;
            menuItemLoetpaste.Text = ResxFrmMain.menuItemLoetpaste;
            menuItemPlatinen.Text = ResxFrmMain.menuItemPlatinen;
            menuItemHuellkurve.Text = ResxFrmMain.menuItemHuellkurve;
            menuItemEinstellungen.Text = ResxFrmMain.menuItemEinstellungen;
            menuGeneral.Text = ResxFrmMain.menuGeneral;
            menuComp.Text = ResxFrmMain.menuComp;
            menuColour.Text = ResxFrmMain.menuColour;
            gpbData.Text = ResxFrmMain.gpbData;
            lblFilename.Text = ResxFrmMain.lblFilename;
            lblDateOfRecord.Text = ResxFrmMain.lblDateOfRecord;
            lblSampleRate.Text = ResxFrmMain.lblSampleRate;
            lblMaxInTemp.Text = ResxFrmMain.lblMaxInTemp;

            Text = _appContext.Client.Title;
            Icon = _appContext.Client.Icon;
            logoPictureBox.Image = _appContext.Client.Logo;

            // The COM port name and the VCP switch come from user settings; with load_VCP on,
            // reading goes through serialPort1 instead of the D2XX driver.
            comport = Properties.Settings.Default.Comport;
            load_VCP = Convert.ToBoolean(Properties.Settings.Default.VCP);
            Device = new HidDevice();
            // The display service gets this form, so it must be created after InitializeComponent,
            // once the chart and labels exist.
            MeasurementDisplayService = new MeasurementDisplayService(this);

            // The theme is applied before anything is drawn, and the info panel starts in its
            // empty state because no measurement has points yet.
            ApplyTheme();
            ShowMeasurementInfo();
        }

        #region members the dialogs use

        /// <summary>
        /// Offers to save unsaved changes; false when the user started a save and cancelled it.
        /// </summary>
        public bool CheckModifiedConfirmClose()
        {
            // Returns true straight away when nothing changed or the user declines to save; it
            // runs Save only when the user agrees.
            if (!_appContext.IsDocumentModified || !ThermoLoggerStdDialogs.AskSaveChanges())
                return true;
            // Save(false) asks for a file name only when the measurement has none yet.
            return Save(false);
        }

        /// <summary>
        /// A logger can be read when one is attached over HID or FTDI; with VCP on, the COM port
        /// dialog decides when reading.
        /// </summary>
        public bool CheckforDevice()
        {
            // Short-circuit order matters: the FTDI device list is enumerated only when no HID
            // logger is attached and VCP is off.
            return Device.Get_AttachedState() || load_VCP || new D2XXComm().ListDeviceCount() > 0;
        }

        public string Get_Device_Art()
        {
            // An attached HID logger takes precedence over the VCP setting.
            if (Device.Get_AttachedState())
                return "HID";
            return load_VCP ? "VCP" : "FTDI";
        }

        public void ClearMeasurementData()
        {
            // An empty PointSets removes every curve, while envelope, zones and melting point stay
            // on the chart.
            extChart.PointSets = new PointSets();
            extChart.ClearRegion();
            extChart.Invalidate();
        }

        public void ClearAll()
        {
            // ClearAll also drops the envelope, zones, zone times and melting point, leaving a
            // blank chart before a different measurement is shown.
            ClearMeasurementData();
            extChart.Envelope = new Envelope();
            extChart.Zones = null;
            extChart.ZoneTimes = null;
            extChart.MeltingPoint = 0;
        }

        /// <summary>
        /// The info panel follows in MeasurementDisplayService.UpdateChart, which every opening
        /// and new measurement runs through.
        /// </summary>
        public void OnMeasurement_OpenedOrCreated()
        {
            extChart.ClearRegion();
        }

        public void RecalcChartZones()
        {
            // Needs a SolderingMachine on the measurement; zone times are computed from the
            // current curves, so call this again after either one changes.
            extChart.Zones = _measurement.SolderingMachine.Zones;
            extChart.ZoneTimes = _measurement.GetZoneTimes();
        }

        public void SetActiveBoard(Board board)
        {
            _measurement.Board = board;
        }

        public void SetActiveEnvelope(Envelope envelope)
        {
            // The envelope is stored on the measurement so it is saved with it, and set on the
            // chart so it shows at once.
            _measurement.Envelope = envelope;
            extChart.Envelope = envelope;
            extChart.Invalidate();
        }

        public void SetActiveSolder(SolderingMachine machine)
        {
            _measurement.SolderingMachine = machine;
            RecalcChartZones();
        }

        public void SetActiveSolderPaste(SolderingPaste paste)
        {
            _measurement.SolderingPaste = paste;
        }

        public void ShowMeasurementInfo()
        {
            // Points decide whether there is a record: a measurement with only a file path still
            // shows the empty text.
            bool hasData = _measurement.PointSets.Count > 0;
            lblFilenameValue.Text = hasData ? Path.GetFileName(_measurement.FilePath) : ResxFrmMain.lblEmptyRecord;
            lblDateOfRecordValue.Text = hasData ? _measurement.ProbeTime.ToString() : "";
            // "0.##" drops trailing zeros, so 2.5 shows as "2.5 1/s" and 10 as "10 1/s"; the
            // decimal separator follows the current culture.
            lblSampleRateValue.Text = hasData ? _measurement.ValuesPerSecond.ToString("0.##") + " 1/s" : "";
            // One decimal place: 245.37 shows as "245.4 °C".
            lblMaxInTempValue.Text = hasData ? _measurement.MaxInnerTemp.ToString("0.0") + " °C" : "";
        }

        #endregion

        /// <summary>
        /// Colours of the envelope, the selection and the melting point come from the saved theme.
        /// </summary>
        private void ApplyTheme()
        {
            AppData appData = _appContext.AppData;
            // Drawers read these colours when they paint, so callers redraw after this.
            extChart.DrawerEnvelope.EnvelopeBrushColor = appData.EnvelopeBrushColor;
            extChart.DrawerEnvelope.EnvelopePenColor = appData.EnvelopePenColor;
            extChart.DrawerRegion.SelectionBrushColor = appData.SelectionBrushColor;
            extChart.DrawerRegion.SelectionPenColor = appData.SelectionPenColor;
            extChart.MeltingPointColor = appData.MeltingPointPenColor;
        }

        #region File menu

        private void menuItemNew_Click(object sender, EventArgs e)
        {
            // The setup dialog opens on its first tab for a new project; Read Logger opens the
            // same dialog on its second tab.
            new frmSetupProjectOpener(this).ShowSetupDlg();
        }

        private void menuItemReadLogger_Click(object sender, EventArgs e)
        {
            new frmSetupProjectOpener(this).ShowSetupDlgSecondTab();
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            // Unsaved changes are handled before the file dialog, so cancelling that prompt leaves
            // the current document as it is.
            if (!CheckModifiedConfirmClose())
                return;
            using (var dialog = new OpenFileDialog { Filter = FileFilter })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Open(dialog.FileName);
            }
        }

        public void Open(string filePath)
        {
            Measurement measurement;
            try
            {
                // The file is parsed completely before anything on screen changes, so a file that
                // fails to load leaves the current measurement shown.
                measurement = new MeasurementService().Get(filePath, _appContext);
            }
            catch (Exception)
            {
                MessageBox.Show(UsbDeviceMessages.ERROR_READING_FILE, UsbDeviceMessages.ERROR_DIALOG_CAPTION);
                return;
            }
            // The old chart is cleared only after a successful load; the modified flag is reset
            // last, after display, so a freshly opened file counts as unchanged.
            ClearAll();
            MeasurementDisplayService.Open(measurement);
            _appContext.IsDocumentModified = false;
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            Save(false);
        }

        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            Save(true);
        }

        /// <summary>
        /// Asks for a file name for a new measurement or when asked to; false when cancelled.
        /// </summary>
        private bool Save(bool askFileName)
        {
            string filePath = _measurement.FilePath;
            // Example: Save on a measurement read from the logger has no path yet, so it shows the
            // dialog like Save As; once saved, it writes straight to that path.
            if (askFileName || string.IsNullOrEmpty(filePath))
            {
                using (var dialog = new SaveFileDialog { Filter = FileFilter })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return false;
                    filePath = dialog.FileName;
                }
            }
            Save(filePath);
            return true;
        }

        public void Save(string filePath)
        {
            // The file is written first; FilePath and the filename label are updated only if
            // writing did not throw.
            new MeasurementService().Save(filePath, _measurement, _appContext);
            _measurement.FilePath = filePath;
            ShowMeasurementInfo();
        }

        private void menuItemAddReference_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = FileFilter })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // A reference file that fails to load shows the error and leaves the chart
                    // untouched.
                    _measurement.AddReference(dialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show(UsbDeviceMessages.ERROR_READING_FILE, UsbDeviceMessages.ERROR_DIALOG_CAPTION);
                    return;
                }
                MeasurementDisplayService.UpdateChart();
            }
        }

        private void menuItemProperties_Click(object sender, EventArgs e)
        {
            // The chart is redrawn only when the properties dialog reports a change.
            if (new frmSetupProjectOpener(this).ShowDataPropDlg())
                MeasurementDisplayService.UpdateChart();
        }

        private void menuItemPrint_Click(object sender, EventArgs e)
        {
            // The document is built before the dialog opens, so the printer chosen in the dialog
            // applies to this document.
            using (var dialog = new PrintDialog { Document = new MeasurementPrint(this).GetDocument(), UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    dialog.Document.Print();
            }
        }

        private void menuItemPrintPreview_Click(object sender, EventArgs e)
        {
            using (var dialog = new PrintPreviewDialog { Document = new MeasurementPrint(this).GetDocument(), Width = 800, Height = 900 })
                dialog.ShowDialog(this);
        }

        private void menuItemExportPdf_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // The PDF is built from the chart as it stands, including the current zoom and
                // selection.
                new PdfService(SettingsHelper.GetAppSettings(), extChart).GetDocument().Save(dialog.FileName);
                MessageBox.Show(ResxFrmMain.ExportSucceded);
            }
        }

        private void menuItemExportExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel (*.xls)|*.xls" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                global::Export.ExcelExport.DoExport(_measurement, dialog.FileName);
                MessageBox.Show(ResxFrmMain.ExportSucceded);
            }
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmZaldavikMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when the user chose to save and then cancelled the file
            // dialog.
            e.Cancel = !CheckModifiedConfirmClose();
        }

        #endregion

        #region Master data, settings, extras and help menus

        private void menuItemLoetanlagen_Click(object sender, EventArgs e)
        {
            // Each master-data menu opens a fresh frmMasterData on its own list and disposes it on
            // return.
            using (var masterData = new frmMasterData())
                masterData.ShowDialogSolderingMachines();
        }

        private void menuItemLoetpaste_Click(object sender, EventArgs e)
        {
            using (var masterData = new frmMasterData())
                masterData.ShowDialogSolderingPastes();
        }

        private void menuItemPlatinen_Click(object sender, EventArgs e)
        {
            using (var masterData = new frmMasterData())
                masterData.ShowDialogBoards();
        }

        private void menuItemHuellkurve_Click(object sender, EventArgs e)
        {
            using (var masterData = new frmMasterData())
                masterData.ShowDialogEnvelopes();
        }

        private void menuGeneral_Click(object sender, EventArgs e)
        {
            using (var options = new frmOptions(this))
                options.ShowDialogGeneral();
        }

        private void menuComp_Click(object sender, EventArgs e)
        {
            using (var options = new frmOptions(this))
                options.ShowDialogCompInfo();
        }

        /// <summary>
        /// The colour buttons show the theme; on OK the theme is saved and the chart redrawn.
        /// </summary>
        private void menuColour_Click(object sender, EventArgs e)
        {
            AppData appData = _appContext.AppData;
            using (var options = new frmOptions(this))
            {
                // The five sensor buttons map in order to SensorColors[0] through SensorColors[4].
                Button[] sensorButtons = { options.bSensor1Color, options.bSensor2Color, options.bSensor3Color, options.bSensor4Color, options.bSensor5Color };
                for (int i = 0; i < sensorButtons.Length; i++)
                    sensorButtons[i].BackColor = appData.SensorColors[i];
                // Each colour is shown split into an opaque button colour and its alpha in the
                // spin box.
                SetColor(options.bEnvelopePenColor, options.nudEnvelopePenOpacity, appData.EnvelopePenColor);
                SetColor(options.bEnvelopeBrushColor, options.nudEnvelopeBrushOpacity, appData.EnvelopeBrushColor);
                SetColor(options.bSelectionPenColor, options.nudSelectionPenOpacity, appData.SelectionPenColor);
                SetColor(options.bSelectionBrushColor, options.nudSelectionBrushOpacity, appData.SelectionBrushColor);
                options.bMeltingPointPenColor.BackColor = appData.MeltingPointPenColor;

                // Cancel returns inside the using block, so AppData is left unchanged and nothing
                // is saved or redrawn.
                if (options.ShowDialogColours() != DialogResult.OK)
                    return;

                for (int i = 0; i < sensorButtons.Length; i++)
                    appData.SensorColors[i] = sensorButtons[i].BackColor;
                appData.EnvelopePenColor = GetColor(options.bEnvelopePenColor, options.nudEnvelopePenOpacity);
                appData.EnvelopeBrushColor = GetColor(options.bEnvelopeBrushColor, options.nudEnvelopeBrushOpacity);
                appData.SelectionPenColor = GetColor(options.bSelectionPenColor, options.nudSelectionPenOpacity);
                appData.SelectionBrushColor = GetColor(options.bSelectionBrushColor, options.nudSelectionBrushOpacity);
                appData.MeltingPointPenColor = options.bMeltingPointPenColor.BackColor;
            }
            // Order: save the theme, push it to the chart drawers, restyle the curves from the new
            // sensor colours, then redraw.
            new AppDataService().Save(appData);
            ApplyTheme();
            new MeasurementThemeService().SetLineStyles(_measurement);
            MeasurementDisplayService.UpdateChart();
        }

        private static void SetColor(Button button, NumericUpDown opacity, Color color)
        {
            // Example: ARGB (128, 255, 0, 0) shows as an opaque red button with 128 in the spin
            // box; GetColor joins them back into (128, 255, 0, 0).
            button.BackColor = Color.FromArgb(255, color);
            opacity.Value = color.A;
        }

        private static Color GetColor(Button button, NumericUpDown opacity)
        {
            // The spin box value becomes the alpha, so it must stay within 0..255 or FromArgb
            // throws.
            return Color.FromArgb((int)opacity.Value, button.BackColor);
        }

        private void menuItemLoggerStatus_Click(object sender, EventArgs e)
        {
            using (var status = new frmLoggerStatus(this))
            {
                // The status dialog opens only when device 0 can be enabled; otherwise the user
                // sees the open error.
                if (status.EnableDevice(0))
                    status.ShowDialog(this);
                else
                    MessageBox.Show(UsbDeviceMessages.ERROR_DEVICE_OPEN, UsbDeviceMessages.ERROR_DIALOG_CAPTION);
            }
        }

        private void menuItemHelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up next to the executable.
            string helpFile = Path.Combine(Application.StartupPath, "ThermoLogger.chm");
            if (File.Exists(helpFile))
                Help.ShowHelp(this, helpFile);
            else
                MessageBox.Show(ResxFrmMain.HelpNotFound);
        }

        #endregion

        #region Chart work

        /// <summary>
        /// The wheel zooms the time axis by ScaleIncrementFactor a notch, within the AppData
        /// limits.
        /// </summary>
        private void extChart_MouseWheelScroll(object sender, MouseEventArgs e)
        {
            // Delta is 120 per wheel notch. If ScaleIncrementFactor were 0.1, one notch gives a
            // factor of 1.1, so scale 2 becomes 2.2 scrolling up or about 1.82 scrolling down; two
            // notches at once give 1.2.
            float factor = 1 + AppData.ScaleIncrementFactor * Math.Abs(e.Delta) / 120;
            float scale = e.Delta > 0 ? extChart.GridScale.X * factor : extChart.GridScale.X / factor;
            // The result is clamped to the AppData limits, so repeated scrolling stops at
            // ScaleMinValue or ScaleMaxValue.
            scale = Math.Max(AppData.ScaleMinValue, Math.Min(AppData.ScaleMaxValue, scale));
            extChart.GridScale = new PointF(scale, extChart.GridScale.Y);
        }

        /// <summary>
        /// A left drag inside the selected region moves it, anywhere else selects a new region; a
        /// click without dragging clears it.
        /// </summary>
        private void extChart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // The pixel position is converted to grid units and truncated to an integer, the units
            // in which the region's Start and End are compared.
            int x = (int)extChart.Component2GridX(e.X);
            Region region = extChart.SelectedRegion;
            // Both ends are inclusive: pressing exactly on Start or End moves the region rather
            // than starting a new one.
            _regionSelect = new GridRegionSelectInfo
            {
                IsRegionMove = region.IsSet && x >= region.Start && x <= region.End,
                MovementStart = x,
                SelectedRegionStart = region.Start,
                SelectedRegionEnd = region.End
            };
            _regionSelect.IsSetRegion = !_regionSelect.IsRegionMove;
        }

        private void extChart_MouseMove(object sender, MouseEventArgs e)
        {
            int x = (int)extChart.Component2GridX(e.X);
            // HasSetRegion records that the mouse actually moved during a new selection, which
            // MouseUp uses to tell a click from a drag.
            if (_regionSelect.IsSetRegion)
            {
                _regionSelect.HasSetRegion = true;
                // The anchor stays where the button went down; x may lie left of it when dragging
                // backwards.
                extChart.SetSelectedRegion(_regionSelect.MovementStart, x);
            }
            else if (_regionSelect.IsRegionMove)
            {
                // The offset is floored at minus the region start, so the region cannot move past
                // grid 0. Example: region 100..200 grabbed at 150 and dragged to 20 gives
                // max(-130, -100) = -100, so it becomes 0..100.
                int offset = Math.Max(x - _regionSelect.MovementStart, -_regionSelect.SelectedRegionStart);
                extChart.SetSelectedRegion(_regionSelect.SelectedRegionStart + offset, _regionSelect.SelectedRegionEnd + offset);
            }
            else
                return;
            extChart.Invalidate();
        }

        private void extChart_MouseUp(object sender, MouseEventArgs e)
        {
            // A press with no movement outside the region clears the selection; a click inside the
            // region keeps it.
            if (_regionSelect.IsSetRegion && !_regionSelect.HasSetRegion)
                extChart.ClearRegion();
            // A fresh GridRegionSelectInfo replaces the drag state, so mouse moves after release
            // have no effect.
            _regionSelect = new GridRegionSelectInfo();
            extChart.Invalidate();
        }

        #endregion
    }
}
