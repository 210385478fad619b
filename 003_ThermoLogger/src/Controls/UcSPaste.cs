/*
 * Shows the soldering pastes as a tab page split into a header panel and a body panel. The
 * parameterless constructor builds an editable view: a combo-box header whose add, delete and
 * change events each rebuild the body, and whose save request is forwarded to the shown detail.
 * The measurement constructor builds a read-only view with a static header and a disabled detail
 * for that measurement's paste. The envelope header below keeps its combo box in step with
 * AppData.Envelopes, writes AppData to file on delete and marks it modified on create.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ThermoLogger.Domain;
using ThermoLogger.ResourceFiles;
using ThermoLogger.Configuration;
namespace ThermoLogger.Controls
{
    /// <summary>
    /// User controls that displays the solderingpastes
    /// </summary>

    public class UcSPaste : UserControl, ITabContent
    {
        /// <summary>
        /// Combo-box header in the editable view, static header in the read-only view; LoadBody()
        /// reads its SelectedItem.
        /// </summary>
        private HeaderBase<SolderingPaste> _header;

        /// <summary>
        /// The detail control currently in pnlBody, the only body that Save writes through.
        /// </summary>
        private UcSPasteDetail _body;

        private AppData AppData
        {
            get { return ApplicationContextService.Get().AppData; }
        }

        public Control Self
        {
            get
            {
                return this;
            }
        }

        public Panel PnlHeader
        {
            get
            {
                return pnlHeader;
            }
        }

        public Panel PnlBody
        {
            get
            {
                return pnlBody;
            }
        }

        public UcSPaste()
        {
            Initialize();

            LoadHeader();
            LoadBody();
            // Handlers are attached before Populate, so any item events raised while the header
            // fills itself already rebuild the body.
            _header.OnItemAdded += _header_OnSolderingPasteAdded;
            _header.OnItemDeleted += _header_OnSolderingPasteDeleted;
            _header.OnItemChanged += _header_OnSolderingPasteChanged;
            _header.DoSave += _header_DoSave;
            _header.Populate();
        }

        /// <summary>
        /// Read-only view: no header events are subscribed, and the detail shows the measurement's
        /// own paste rather than one picked from AppData.
        /// </summary>
        public UcSPaste(Measurement measurement)
        {
            Initialize();

            LoadHeaderStatic();
            LoadBody(new UcSPasteDetail(measurement.SolderingPaste));
            _body.Disable();
            _header.Populate();
        }

        private void Initialize()
        {
            InitializeComponent();
            StyleTabContent.ApplyTo(this);
        }

        private void _header_OnSolderingPasteChanged(SolderingPaste SolderingPaste)
        {
            LoadBody();
        }

        private void _header_OnSolderingPasteAdded(SolderingPaste SolderingPaste)
        {
            LoadBody();
        }

        private void _header_OnSolderingPasteDeleted(SolderingPaste SolderingPaste)
        {
            LoadBody();
        }

        private void _header_DoSave()
        {
            Save();
        }

        /// <summary>
        /// Example: with zero pastes the resource message is shown and _body becomes null; with
        /// three pastes and the second selected, a new detail for the second is built and replaces
        /// the previous body.
        /// </summary>
        private void LoadBody()
        {
            if (AppData.SolderingPastes.Count == 0)
                LoadNoSolderingPasteBody();
            else
                LoadBody(new UcSPasteDetail(_header.SelectedItem));
        }

        private void LoadNoSolderingPasteBody()
        {
            // With no paste shown there is none to save.
            _body = null;
            LoadBody(new UcInfoPlaceHolder { Message = ResxFrmMasterData._sopa_lblFehler });
        }

        /// <summary>
        /// Must run before LoadBody(), which reads _header.SelectedItem.
        /// </summary>
        private void LoadHeader()
        {
            _header = new UcSPasteHeaderComboBox();
            pnlHeader.Controls.Add(_header);
        }

        private void LoadHeaderStatic()
        {
            _header = new UcHeaderStatic<SolderingPaste>();
            pnlHeader.Controls.Add(_header);
        }

        /// <summary>
        /// Displays the solderingpaste given by the UcSPasteDetail
        /// </summary>
        /// <param name="body">The solderingpaste</param>
        public void LoadBody(UcSPasteDetail body)
        {
            // Only this overload and the placeholder update _body, which Save and DoSave write
            // through.
            _body = body;
            // The cast sends the call to the overload that docks the control and swaps the panel
            // content, not back to this one.
            LoadBody((UserControl)body);
        }

        private Panel pnlHeader;
        private Panel pnlBody;


        public void LoadBody(UserControl userControl)
        {
            userControl.Dock = DockStyle.Fill;

            // Replaces whatever body was shown before; disposing it takes it off the panel.
            while (pnlBody.Controls.Count > 0) pnlBody.Controls[0].Dispose();
            pnlBody.Controls.Add(userControl);
        }

        public void Save()
        {
            if (_body != null)
                _body.SavePaste();
        }

        public void Reload()
        {
            LoadBody();
        }


        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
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
            this.pnlHeader.TabIndex = 2;
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBody.Location = new System.Drawing.Point(0, 83);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(724, 622);
            this.pnlBody.TabIndex = 3;
            // 
            // UcSPaste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHeader);
            this.Name = "UcSPaste";
            this.Size = new System.Drawing.Size(724, 705);
            this.ResumeLayout(false);

        }


        #endregion


    }
    /// <summary>
    /// Userecontrol that displays an dropdown for choosing an envelope and two buttons for deleting and adding a new envelope
    /// </summary>
    public class UcEnvelopeHeaderComboBox : HeaderBaseEnvelope, ITabHeader
    {
        private System.Windows.Forms.Label lblComboBox;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ComboBox cbEnvelopes;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblComboBox = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.cbEnvelopes = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblComboBox
            // 
            this.lblComboBox.AutoSize = true;
            this.lblComboBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblComboBox.Location = new System.Drawing.Point(11, 9);
            this.lblComboBox.Name = "lblComboBox";
            this.lblComboBox.Size = new System.Drawing.Size(101, 13);
            this.lblComboBox.TabIndex = 3;
            this.lblComboBox.Text = global::ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_lblNameHuellkurve;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDelete.Location = new System.Drawing.Point(509, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = global::ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_btnLoeschen;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNew.Location = new System.Drawing.Point(428, 24);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = global::ThermoLogger.ResourceFiles.ResxFrmMasterData._enve_btnNeu;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // cbEnvelopes
            // 
            this.cbEnvelopes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbEnvelopes.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbEnvelopes.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbEnvelopes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEnvelopes.FormattingEnabled = true;
            this.cbEnvelopes.Location = new System.Drawing.Point(14, 25);
            this.cbEnvelopes.Name = "cbEnvelopes";
            this.cbEnvelopes.Size = new System.Drawing.Size(408, 21);
            this.cbEnvelopes.Sorted = true;
            this.cbEnvelopes.TabIndex = 0;
            this.cbEnvelopes.SelectedIndexChanged += new System.EventHandler(this.cbEnvelopes_SelectedIndexChanged);
            // 
            // UcEnvelopeHeaderComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblComboBox);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.cbEnvelopes);
            this.Name = "UcEnvelopeHeaderComboBox";
            this.Size = new System.Drawing.Size(604, 62);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        public Control Control { get { return this; } }
        public Label LblComboBox { get { return lblComboBox; } }
        public ComboBox ComboBox { get { return cbEnvelopes; } }
        public Button BtnNew { get { return btnNew; } }
        public Button BtnDelete { get { return btnDelete; } }

        private readonly AppDataService appDataService = new AppDataService();
        private AppDataState appDataState { get { return AppDataState.Instance; } }
        private AppData AppData { get { return ApplicationContextService.Get().AppData; } }

        /// <summary>
        /// Maps the combo text back to AppData.Envelopes, which is keyed by name; returns null when
        /// nothing is selected or the name is no longer a key.
        /// </summary>
        public override Envelope SelectedItem
        {
            get
            {
                if (cbEnvelopes.SelectedItem == null)
                    return null;

                if (AppData.Envelopes.ContainsKey(cbEnvelopes.SelectedItem.ToString()))
                    return AppData.Envelopes[cbEnvelopes.SelectedItem.ToString()];
                else
                    return null;
            }
        }

        public UcEnvelopeHeaderComboBox()
        {
            InitializeComponent();
            StyleTabHeaderComboBox.ApplyTo(this);
            Populate();
        }

        /// <summary>
        /// Refills the list from the keys of AppData.Envelopes; because the combo is sorted, index
        /// 0 is the first name alphabetically, so keys Reflow and Lead-free select Lead-free.
        /// </summary>
        public override void Populate()
        {
            cbEnvelopes.Items.Clear();
            foreach (string key in AppData.Envelopes.Keys)
                cbEnvelopes.Items.Add(key);

            if (cbEnvelopes.Items.Count > 0)
                cbEnvelopes.SelectedIndex = 0;
        }

        /// <summary>
        /// Delete the selected envelope and write appdata to file
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (cbEnvelopes.SelectedIndex < 0)
                return;

            if (!ThermoLoggerStdDialogs.AskConfirmDelete())
                return;

            // Removes the name from AppData and from the combo, then saves AppData to file and
            // clears the modified state at once.
            AppData.Envelopes.Remove((string)cbEnvelopes.Items[cbEnvelopes.SelectedIndex]);
            cbEnvelopes.Items.RemoveAt(cbEnvelopes.SelectedIndex);

            appDataService.Save(AppData);
            appDataState.SetUnmodified();

            // Selecting index 0 can raise SelectedIndexChanged, so RaiseItemChanged may run before
            // RaiseItemDeleted; the item passed to RaiseItemDeleted is the new selection, or null
            // when the list is empty.
            if (cbEnvelopes.Items.Count > 0)
                cbEnvelopes.SelectedIndex = 0;

            RaiseItemDeleted(SelectedItem);
        }

        /// <summary>
        /// Create a new envelope after enter its name
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // The dialog gets all existing names, so OK is only possible for a new one; pending
            // edits of the envelope still selected are saved before the new one is added.
            using (frmEnterNameDlg myDlg = new frmEnterNameDlg(AppData.Envelopes.GetAllNames()))
            {
                if (myDlg.ShowDialog() == DialogResult.OK)
                {
                    SaveChangesIfRequired();

                    Envelope newEnv = new Envelope();
                    newEnv.Infotext = "";
                    newEnv.Name = myDlg.tbNewName.Text;
                    AppData.Envelopes.Add(newEnv);
                    cbEnvelopes.Items.Add(newEnv.Name);
                    // IndexOf is needed because the sorted combo inserts the name in alphabetical
                    // order, not at the end; the selection change can run its handler before
                    // RaiseItemAdded.
                    cbEnvelopes.SelectedIndex = cbEnvelopes.Items.IndexOf(newEnv.Name);

                    RaiseItemAdded(newEnv);

                    appDataState.SetModified();
                }
            }
        }

        /// <summary>
        /// Offers to save the previous envelope's changes, then reports the new selection, which is
        /// null if the name is not in AppData.
        /// </summary>
        private void cbEnvelopes_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveChangesIfRequired();

            RaiseItemChanged(SelectedItem);
        }

        /// <summary>
        /// RaiseDoSave is only requested when AskSaveChanges returns true and an envelope is
        /// selected.
        /// </summary>
        private void SaveChangesIfRequired()
        {
            if (appDataState.AskSaveChanges())
                if (SelectedItem != null)
                    RaiseDoSave();
        }
    }
}
