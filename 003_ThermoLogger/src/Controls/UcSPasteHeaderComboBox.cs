/*
 * A tab-header control that lists soldering paste names from the application data in a sorted
 * drop-down and lets the user add or delete pastes. Selection changes and creation first offer to
 * save pending edits through the shared AppDataState, then raise the base class's item events so
 * other views can follow the selected paste. Deletion saves the data at once and marks it
 * unmodified, while creation only marks it modified.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger.Controls
{
    public class UcSPasteHeaderComboBox : HeaderBaseSPaste, ITabHeader
    {
        private System.ComponentModel.IContainer components = null;

		private Button btnDelete;
		private Label lblComboBox;
		private Button btnNew;
		private ComboBox cbSolderingPastes;
		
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
			this.btnDelete = new Button();
			this.lblComboBox = new Label();
			this.btnNew = new Button();
			this.cbSolderingPastes = new ComboBox();
			this.SuspendLayout();
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnDelete.ImeMode = ImeMode.NoControl;
			this.btnDelete.Location = new System.Drawing.Point(509, 24);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 10;
			this.btnDelete.Text = ResxFrmMasterData._sopa_btnLoeschen;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			// 
			// lblComboBox
			// 
			this.lblComboBox.AutoSize = true;
			this.lblComboBox.ImeMode = ImeMode.NoControl;
			this.lblComboBox.Location = new System.Drawing.Point(11, 9);
			this.lblComboBox.Name = "lblComboBox";
			this.lblComboBox.Size = new System.Drawing.Size(97, 13);
			this.lblComboBox.TabIndex = 11;
			this.lblComboBox.Text = ResxFrmMasterData._sopa_NameLoetpaste;
			// 
			// btnNew
			// 
			this.btnNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnNew.ImeMode = ImeMode.NoControl;
			this.btnNew.Location = new System.Drawing.Point(428, 24);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(75, 23);
			this.btnNew.TabIndex = 9;
			this.btnNew.Text = ResxFrmMasterData._sopa_btnNeu;
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new EventHandler(this.btnCreate_Click);
			// 
			// cbSolderingPastes
			// 
			this.cbSolderingPastes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cbSolderingPastes.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.cbSolderingPastes.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.cbSolderingPastes.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbSolderingPastes.FormattingEnabled = true;
			this.cbSolderingPastes.Location = new System.Drawing.Point(14, 25);
			this.cbSolderingPastes.Name = "cbSolderingPastes";
			this.cbSolderingPastes.Size = new System.Drawing.Size(408, 21);
			this.cbSolderingPastes.Sorted = true;
			this.cbSolderingPastes.TabIndex = 8;
			this.cbSolderingPastes.SelectedIndexChanged += new EventHandler(this.cbSolderingPastes_SelectedIndexChanged);
			// 
			// UcSPasteHeaderComboBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.lblComboBox);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.cbSolderingPastes);
			this.Name = "UcSPasteHeaderComboBox";
			this.Size = new System.Drawing.Size(604, 62);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		readonly AppDataService appDataService = new AppDataService();

        public UcSPasteHeaderComboBox()
        {
            InitializeComponent();
            StyleTabHeaderComboBox.ApplyTo(this);
            Populate();
        }

		public Control Control { get{ return this; } }
		public Label LblComboBox { get { return lblComboBox; } }
		public ComboBox ComboBox { get { return cbSolderingPastes; } }
		public Button BtnNew { get { return btnNew; } }
		public Button BtnDelete { get { return btnDelete; } }

		public override void Populate()
		{
			cbSolderingPastes.Items.Clear();
			// The combo box is Sorted, so index 0 is the alphabetically first name, not the first
			// key.
			foreach (string s in AppData.SolderingPastes.Keys)
				cbSolderingPastes.Items.Add(s);

			if (cbSolderingPastes.Items.Count > 0)
				cbSolderingPastes.SelectedIndex = 0;
		}

		Configuration.AppData AppData { get { return ApplicationContextService.Get().AppData; } }
		AppDataState appDataState { get { return AppDataState.Instance; } }

		void btnDelete_Click(object sender, EventArgs e)
		{
			if (cbSolderingPastes.SelectedIndex < 0)
				return;

			if (!ThermoLoggerStdDialogs.AskConfirmDelete())
				return;

			// The name is read at the selected index before RemoveAt, because removing the item
			// changes the selection.
			AppData.SolderingPastes.Remove((string)cbSolderingPastes.Items[cbSolderingPastes.SelectedIndex]);
			cbSolderingPastes.Items.RemoveAt(cbSolderingPastes.SelectedIndex);
			appDataService.Save(AppData);
			appDataState.SetUnmodified();
			if (cbSolderingPastes.Items.Count > 0)
				cbSolderingPastes.SelectedIndex = 0;

			// SelectedItem is read after the reselect, so the event carries the newly selected
			// paste, or null when the list is empty, not the deleted one.
			RaiseItemDeleted(SelectedItem);
		}

		void btnCreate_Click(object sender, EventArgs e)
		{
			using(frmEnterNameDlg dlg = new frmEnterNameDlg(AppData.SolderingPastes.GetAllNames()) )
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// Offers to save edits to the current paste before the new one is selected.
					SaveChangesIfRequired();
					SolderingPaste SPaste = new SolderingPaste();
					SPaste.Infotext = "";
					SPaste.Name = dlg.tbNewName.Text;
					AppData.SolderingPastes.Add(SPaste);

					cbSolderingPastes.Items.Add(SPaste.Name);
					cbSolderingPastes.SelectedItem = SPaste.Name;

					RaiseItemAdded(SPaste);
					appDataState.SetModified();
				}
			}
		}

		public override SolderingPaste SelectedItem
		{
			get
			{
				// Yields null when nothing is selected or the shown name is no longer a key in
				// SolderingPastes.
				if (cbSolderingPastes.SelectedItem == null)
					return null;
				
				else if (AppData.SolderingPastes.ContainsKey( cbSolderingPastes.SelectedItem.ToString() ))
					return AppData.SolderingPastes[ cbSolderingPastes.SelectedItem.ToString() ];
				
				else
					return null;
			}
		}

		void cbSolderingPastes_SelectedIndexChanged(object sender, EventArgs e)
		{
			SaveChangesIfRequired();
			RaiseItemChanged(SelectedItem);
		}

		void SaveChangesIfRequired()
		{
			// A save is raised only if the user agrees and a paste is selected.
			if (appDataState.AskSaveChanges())
				if (SelectedItem != null)
					RaiseDoSave();
		}
	}
}
