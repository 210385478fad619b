/*
 * Shows one envelope as tab content, with a selector or fixed header on top and a detail editor or
 * placeholder below. The parameterless constructor uses a combo-box header whose add, delete and
 * change events rebuild the body and whose save request reaches the shown detail. The measurement
 * constructor uses a static header and a read-only detail of that measurement's envelope. The
 * panels must exist before a header or body is placed in them, so Initialize runs first in both
 * constructors. _body holds the detail only while an editable envelope is shown.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger.Controls
{
    public class UcEnvelope : UserControl, ITabContent
    {
        private Panel pnlHeader;
        private Panel pnlBody;

        private HeaderBase<Envelope> _header;
        private UcEnvelopeDetail _body;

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
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(724, 51);
            this.pnlHeader.TabIndex = 1;
            // 
            // pnlBody
            // 
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 51);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(724, 654);
            this.pnlBody.TabIndex = 3;
            // 
            // UcEnvelope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHeader);
            this.Name = "UcEnvelope";
            this.Size = new System.Drawing.Size(724, 705);
            this.ResumeLayout(false);
        }

        public Control Self { get { return this; } }
        public Panel PnlHeader { get { return pnlHeader; } }
        public Panel PnlBody { get { return pnlBody; } }

        /// <summary>
        /// Read from the application context on every access, so LoadBody checks the current
        /// envelope list rather than a copy taken at construction.
        /// </summary>
        private AppData AppData
        {
            get { return ApplicationContextService.Get().AppData; }
        }

        private IContainer components = null;

        public UcEnvelope()
        {
            Initialize();            
            LoadHeader();
            // The header has not been populated yet, so it may have no selection and LoadBody can
            // show the placeholder here.
            LoadBody();
            _header.OnItemAdded += _header_OnEnvelopeAdded;
            _header.OnItemDeleted += _header_OnEnvelopeDeleted;
            _header.OnItemChanged += _header_OnEnvelopeChanged;
            _header.DoSave += _header_DoSave;
            // Handlers are attached before Populate, so any item event it raises already rebuilds
            // the body.
            _header.Populate();
        }

        public UcEnvelope(Measurement measurement) 
        {
            Initialize();
            LoadHeaderStatic();
            LoadBody(new UcEnvelopeDetail(measurement.Envelope));
            // Disabling after the body is placed makes the grids and info text read-only and hides
            // the buttons, so the measurement's envelope is shown but not edited.
            _body.Disable();
            _header.Populate();
        }

        private void Initialize()
        {
            InitializeComponent();
            StyleTabContent.ApplyTo(this);
        }

        void _header_OnEnvelopeChanged(Envelope envelope)
        {
            LoadBody();
        }

        void _header_OnEnvelopeAdded(Envelope envelope)
        {
            LoadBody();
        }

        void _header_OnEnvelopeDeleted(Envelope envelope)
        {
            LoadBody();
        }

        void _header_DoSave()
        {
            Save();
        }

        private void LoadBody()
        {
            // Mono raises SelectedIndexChanged with nothing selected while a band is removed.
            if (AppData.Envelopes.Count == 0 || _header.SelectedItem == null)
                LoadNoEnvelopeBody();
            else
                LoadBody(new UcEnvelopeDetail(_header.SelectedItem));
        }

        private void LoadNoEnvelopeBody()
        {
            // With no band shown there is none to save.
            _body = null;
            LoadBody(new UcInfoPlaceHolder{ Message = ResourceFiles.ResxFrmMasterData._enve_lblFehler });
        }

        private void LoadHeader()
        {
            _header = new UcEnvelopeHeaderComboBox();
            pnlHeader.Controls.Add(_header);
            
        }

        private void LoadHeaderStatic()
        {
            _header = new UcHeaderStatic<Envelope>();
            pnlHeader.Controls.Add(_header);

        }

        public void LoadBody(UcEnvelopeDetail body)
        {
            _body = body;
            // The cast selects the UserControl overload, which docks and shows the body, instead
            // of calling this method again.
            LoadBody((UserControl) body);
        }

        public void LoadBody(UserControl userControl)
        {
            userControl.Dock = DockStyle.Fill;
            // Disposes the shown body first, which takes it off the panel, so only one body is
            // shown at a time.
            while (pnlBody.Controls.Count > 0) pnlBody.Controls[0].Dispose();
            pnlBody.Controls.Add(userControl);
        }

        /// <summary>
        /// Does nothing while the placeholder is shown, because LoadNoEnvelopeBody clears _body.
        /// </summary>
        public void Save()
        {
            if (_body != null)
                _body.SaveEnvelope();
        }
        public void Reload()
        {
            LoadBody();            
        }
    }
}
