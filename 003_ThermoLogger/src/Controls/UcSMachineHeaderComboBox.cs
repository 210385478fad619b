/*
 * Header for the soldering-machine tab: a sorted drop-down of machine names with buttons to add
 * and delete machines. The names are the keys of AppData.SolderingMachines, and SelectedItem maps
 * the chosen name back to its machine. Creating, deleting and switching machines notify the owner
 * through the base class Raise methods. Before switching, the header can ask the owner to save
 * pending edits through DoSave. Deleting writes AppData to storage at once, while creating only
 * marks it modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger.Controls
{
    public class UcSMachineHeaderComboBox : HeaderBaseSMachine, ITabHeader
    {

        private Button btnDelete;
        private Label lblComboBox;
        private Button btnNew;
        private ComboBox cbSolderingMachines;

        public Control Control { get { return this; } }
        public Label LblComboBox { get { return lblComboBox ;} }
        public ComboBox ComboBox { get { return cbSolderingMachines; } }
        public Button BtnNew { get { return btnNew; } }
        public Button BtnDelete { get { return btnDelete; } }

        /// <summary>
        /// Used only by delete, which writes AppData straight away.
        /// </summary>
        private readonly AppDataService appDataService = new AppDataService();
        private IContainer components = null;

        private AppData AppData { get { return ApplicationContextService.Get().AppData; } }
        /// <summary>
        /// Shared modified flag: cleared after a delete, set after a create.
        /// </summary>
        private AppDataState appDataState { get { return AppDataState.Instance; } }

        public override SolderingMachine SelectedItem
        {
            get
            {
                // Null when nothing is selected or when the selected name is no longer a key in
                // AppData, as between removing a machine from AppData and removing it from the
                // list.
                if (cbSolderingMachines.SelectedItem == null) return null;
                else
                    if (AppData.SolderingMachines.ContainsKey(cbSolderingMachines.SelectedItem.ToString()))
                    return AppData.SolderingMachines[cbSolderingMachines.SelectedItem.ToString()];
                else
                    return null;
            }
        }


        public UcSMachineHeaderComboBox()
        {
            InitializeComponent();
            StyleTabHeaderComboBox.ApplyTo(this);
            // Fills the list here, so SelectedItem is already set when the owning tab builds its
            // first body.
            Populate();
        }

        /// <summary>
        /// Clearing first keeps the list in step with AppData without duplicates. With Sorted on,
        /// index 0 is the alphabetically first name, and an empty AppData leaves nothing selected.
        /// </summary>
        public override void Populate()
        {
            cbSolderingMachines.Items.Clear();
            foreach (String key in AppData.SolderingMachines.Keys)
                cbSolderingMachines.Items.Add(key);

            if (cbSolderingMachines.Items.Count > 0) cbSolderingMachines.SelectedIndex = 0;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Nothing selected means there is nothing to delete.
            if (cbSolderingMachines.SelectedIndex < 0) return;

            if (!ThermoLoggerStdDialogs.AskConfirmDelete()) return;

            // The name is read from the list before RemoveAt, because removing the entry changes
            // SelectedIndex.
            AppData.SolderingMachines.Remove((String)cbSolderingMachines.Items[cbSolderingMachines.SelectedIndex]);
            cbSolderingMachines.Items.RemoveAt(cbSolderingMachines.SelectedIndex);

            // The deletion is written out at once and AppData is marked unmodified, so no save
            // prompt follows for it.
            appDataService.Save(AppData);
            appDataState.SetUnmodified();

            // Falls back to the first remaining name.
            if (cbSolderingMachines.Items.Count > 0) cbSolderingMachines.SelectedIndex = 0;

            // Passes the new selection, not the deleted machine; it is null when the last machine
            // was deleted.
            RaiseItemDeleted(SelectedItem);
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // The dialog receives all existing names, and a machine is created only when the
            // dialog closes with OK.
            using (frmEnterNameDlg dlg = new frmEnterNameDlg(AppData.SolderingMachines.GetAllNames()))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Offers to save the machine shown now, while it is still selected, before the
                    // new one takes over.
                    SaveChangesIfRequired();

                    SolderingMachine solderingMachine = new SolderingMachine();
                    solderingMachine.Infotext = "";
                    solderingMachine.Name = dlg.tbNewName.Text;
                    // Stored before it is selected, so the selection change names the new machine.
                    AppData.SolderingMachines.Add(solderingMachine);

                    cbSolderingMachines.Items.Add(solderingMachine.Name);
                    // The list is sorted, so the new name's index is looked up rather than assumed
                    // to be last; setting it fires the selection handler.
                    cbSolderingMachines.SelectedIndex = cbSolderingMachines.Items.IndexOf(solderingMachine.Name);

                    RaiseItemAdded(solderingMachine);

                    // The new machine exists only in memory, so AppData is flagged modified
                    // instead of saved.
                    appDataState.SetModified();
                }
            }
        }

        /// <summary>
        /// Asks the owner to save only when the user agrees and the selected name still resolves to
        /// a machine; the DoSave handler does the saving.
        /// </summary>
        private void SaveChangesIfRequired()
        {
            if (appDataState.AskSaveChanges())
                if (SelectedItem != null)
                    RaiseDoSave();
        }

        private void cbSolderingMachines_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs before RaiseItemChanged, so the owner can save the body still showing the
            // previous machine before it is replaced.
            SaveChangesIfRequired();

            RaiseItemChanged(SelectedItem);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a non-editable, sorted DropDownList. StyleTabHeaderComboBox.ApplyTo
        /// later sets the same positions, sizes and anchors again.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblComboBox = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.cbSolderingMachines = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // btnDelete
            //
            this.btnDelete.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnDelete.Location = new System.Drawing.Point(509, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._soma_Loeschen;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // lblComboBox
            //
            this.lblComboBox.AutoSize = true;
            this.lblComboBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblComboBox.Location = new System.Drawing.Point(11, 9);
            this.lblComboBox.Name = "lblComboBox";
            this.lblComboBox.Size = new System.Drawing.Size(103, 13);
            this.lblComboBox.TabIndex = 7;
            this.lblComboBox.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._soma_NameLoetanlage;
            //
            // btnNew
            //
            this.btnNew.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNew.Location = new System.Drawing.Point(428, 24);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._soma_Neu;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnCreate_Click);
            //
            // cbSolderingMachines
            //
            this.cbSolderingMachines.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.cbSolderingMachines.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbSolderingMachines.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbSolderingMachines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSolderingMachines.FormattingEnabled = true;
            this.cbSolderingMachines.Location = new System.Drawing.Point(14, 25);
            this.cbSolderingMachines.Name = "cbSolderingMachines";
            this.cbSolderingMachines.Size = new System.Drawing.Size(408, 21);
            this.cbSolderingMachines.Sorted = true;
            this.cbSolderingMachines.TabIndex = 4;
            this.cbSolderingMachines.SelectedIndexChanged += new System.EventHandler(this.cbSolderingMachines_SelectedIndexChanged);
            //
            // UcSMachineHeaderComboBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblComboBox);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.cbSolderingMachines);
            this.Name = "UcSMachineHeaderComboBox";
            this.Size = new System.Drawing.Size(604, 62);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
