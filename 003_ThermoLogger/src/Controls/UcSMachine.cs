/*
 * Shows soldering-machine master data in a tab, with a header that selects a machine and a body
 * that shows its details. The parameterless constructor builds an editable tab: a combo-box header
 * raises events that rebuild the body and forward save requests. The measurement constructor shows
 * one measurement's machine read-only under a static header. The body panel holds one control at a
 * time, either a machine detail or a placeholder when no machines exist, and _body tracks the
 * detail so Save can reach it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ThermoLogger.Configuration;

namespace ThermoLogger.Controls
{

    public class UcSMachine : UserControl, ITabContent
    {
        private Panel pnlHeader;
        private Panel pnlBody;

        /// <summary>
        /// Either the combo-box header or a static header, depending on which constructor ran.
        /// </summary>
        private HeaderBase<SolderingMachine> _header;
        /// <summary>
        /// Null while the placeholder is shown; Save checks for that.
        /// </summary>
        private UcSMachineDetail _body;

        /// <summary>
        /// Looked up through ApplicationContextService on every access rather than cached.
        /// </summary>
        private AppData AppData { get { return ApplicationContextService.Get().AppData; } }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(724, 85);
            this.pnlHeader.TabIndex = 1;
            //
            // pnlBody
            //
            this.pnlBody.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBody.Location = new System.Drawing.Point(0, 85);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(724, 540);
            this.pnlBody.TabIndex = 3;
            //
            // UcSMachine
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHeader);
            this.Name = "UcSMachine";
            this.Size = new System.Drawing.Size(724, 623);
            this.ResumeLayout(false);

        }

        public Control Self { get { return this; } }
        public Panel PnlHeader { get { return pnlHeader; } }
        public Panel PnlBody { get { return pnlBody; } }




        /// <summary>
        /// Initialize must run first because LoadHeader and LoadBody add controls to the panels it
        /// creates. The first body uses the selection the header's own constructor already made.
        /// </summary>
        public UcSMachine()
        {
            Initialize();
            LoadHeader();
            LoadBody();
            // Handlers are attached only in this constructor, so the read-only variant never
            // reloads its body or saves.
            _header.OnItemAdded += _header_OnSolderingMachineAdded;
            _header.OnItemDeleted += _header_OnSolderingMachineDeleted;
            _header.OnItemChanged += _header_OnSolderingMachineChanged;
            _header.DoSave += _header_DoSave;
            // Refills the list and selects the first name again, this time with the handlers
            // attached.
            _header.Populate();
        }

        /// <summary>
        /// Builds the body from measurement.SolderingMachine rather than from AppData and calls
        /// Disable on it at once.
        /// </summary>
        public UcSMachine(ThermoLogger.Domain.Measurement measurement)
        {
            Initialize();
            LoadHeaderStatic();
            LoadBody(new UcSMachineDetail(measurement.SolderingMachine)); 
            _body.Disable();
            _header.Populate();
        }

        private void Initialize()
        {
            InitializeComponent();
            // Runs after the designer layout so the shared tab styling overrides it.
            StyleTabContent.ApplyTo(this);
        }

        /// <summary>
        /// All three header events rebuild the body from the header's current selection; the
        /// machine argument is not used.
        /// </summary>
        private void _header_OnSolderingMachineChanged(SolderingMachine solderingMachine)
        {
            LoadBody();
        }

        private void _header_OnSolderingMachineAdded(SolderingMachine solderingMachine)
        {
            LoadBody();
        }

        private void _header_OnSolderingMachineDeleted(SolderingMachine solderingMachine)
        {
            LoadBody();
        }

        //from a outside point of view ... the button is on the header
        private void _header_DoSave()
        {
            // The header raises this before the body is replaced, so edits in the detail still
            // shown can be stored.
            Save();
        }

        private void LoadHeader()
        {
            // The combo-box header fills its own list in its constructor.
            _header = new UcSMachineHeaderComboBox();
            pnlHeader.Controls.Add(_header);
        }

        private void LoadHeaderStatic()
        {
            _header = new UcHeaderStatic<SolderingMachine>();
            pnlHeader.Controls.Add(_header);
        }



        /// <summary>
        /// With no machines in AppData a placeholder is shown; otherwise a new detail for the
        /// header's SelectedItem replaces the current body.
        /// </summary>
        private void LoadBody()
        {
            if (AppData.SolderingMachines.Count == 0)
                LoadNoSolderingMachineBody();
            else
                LoadBody(new UcSMachineDetail(_header.SelectedItem));
        }

        /// <summary>
        /// The placeholder is no UcSMachineDetail: with no machine shown there is none to save.
        /// </summary>
        private void LoadNoSolderingMachineBody()
        {
            // Cleared before the placeholder goes in, so a later Save cannot reach the detail that
            // LoadBody disposes.
            _body = null;
            LoadBody(new UcInfoPlaceHolder
                         {
                             Message= ResourceFiles.ResxFrmMasterData._soma_lblFehler
                         });
        }


        /// <summary>
        /// Keeps the detail as _body so Save can reach it, then shows it through the UserControl
        /// overload.
        /// </summary>
        public void LoadBody(UcSMachineDetail body)
        {
            _body = body;
            LoadBody((UserControl)body);
        }

        /// <summary>
        /// Disposing the shown body first (which takes it off the panel) keeps exactly one
        /// control in the body panel.
        /// </summary>
        public void LoadBody(UserControl userControl)
        {
            userControl.Dock = DockStyle.Fill;
            while (pnlBody.Controls.Count > 0) pnlBody.Controls[0].Dispose();
            pnlBody.Controls.Add(userControl);
        }

        /// <summary>
        /// Does nothing while the placeholder is shown.
        /// </summary>
        public void Save()
        {
            if (_body != null)
                _body.SaveMachine();
        }

        /// <summary>
        /// Rebuilds the body from the header's current selection and AppData.
        /// </summary>
        public void Reload()
        {
            LoadBody();
        }
    }
}
