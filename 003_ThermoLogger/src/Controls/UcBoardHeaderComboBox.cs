/*
 * Shows the boards of the shared AppData by name in a sorted drop-down list and turns user actions
 * into the header events. Every selection change first offers to save the shown board and then
 * raises ItemChanged. Creating a board adds it only in memory and marks the state modified, while
 * deleting one writes AppData to storage at once and marks it unmodified. SelectedItem looks the
 * chosen name up in AppData.Boards on each call, so it follows the stored data rather than the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.Domain;

namespace ThermoLogger.Controls
{
    /// <summary>
    /// Header that lists boards by name and lets the user create, select and delete
    /// them; every change goes through the shared AppData.
    /// </summary>
    public class UcBoardHeaderComboBox : HeaderBaseBoard, ITabHeader
    {

        private Button btnDelete;
        private Label lblComboBox;
        private Button btnNew;
        private ComboBox cbBoards;

        public Control Control { get { return this; } }
        public Label LblComboBox { get { return lblComboBox ;} }
        public ComboBox ComboBox { get { return cbBoards; } }
        public Button BtnNew { get { return btnNew; } }
        public Button BtnDelete { get { return btnDelete; } }

        private readonly AppDataService appDataService = new AppDataService();
        private IContainer components = null;

        private AppData AppData { get { return ApplicationContextService.Get().AppData; } }
        private AppDataState appDataState { get { return AppDataState.Instance; } }

        /// <summary>
        /// Returns null when nothing is selected or when the shown name is no longer a key of
        /// AppData.Boards.
        /// </summary>
        public override Board SelectedItem
        {
            get
            {
                if (cbBoards.SelectedItem == null) return null;
                else
                    if (AppData.Boards.ContainsKey(cbBoards.SelectedItem.ToString()))
                    return AppData.Boards[cbBoards.SelectedItem.ToString()];
                else
                    return null;
            }
        }


        public UcBoardHeaderComboBox()
        {
            InitializeComponent();
            StyleTabHeaderComboBox.ApplyTo(this);
            // This first Populate runs before any handler is attached, which is why UcBoard calls
            // Populate again after wiring the events.
            Populate();
        }

        /// <summary>
        /// Rebuilds the list from the stored keys and selects the first entry; with no boards
        /// nothing is selected and SelectedItem stays null.
        /// </summary>
        public override void Populate()
        {
            // The combo box sorts its items, so the order shown is alphabetical whatever the key
            // order is.
            cbBoards.Items.Clear();
            foreach (String key in AppData.Boards.Keys)
                cbBoards.Items.Add(key);

            if (cbBoards.Items.Count > 0) cbBoards.SelectedIndex = 0;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With nothing selected, or if the user declines the confirmation, nothing changes.
            if (cbBoards.SelectedIndex < 0) return;

            if (!ThermoLoggerStdDialogs.AskConfirmDelete()) return;

            // The stored board must be removed before the list item, because both lookups use
            // the current SelectedIndex.
            AppData.Boards.Remove((String)cbBoards.Items[cbBoards.SelectedIndex]);
            cbBoards.Items.RemoveAt(cbBoards.SelectedIndex);

            // The whole AppData is written, including any other pending edits, and the state is
            // then reset to unmodified.
            appDataService.Save(AppData);
            appDataState.SetUnmodified();

            if (cbBoards.Items.Count > 0) cbBoards.SelectedIndex = 0;

            // Raised after re-selecting, so the argument is the newly selected board or null
            // when the list is empty, not the deleted one.
            RaiseItemDeleted(SelectedItem);
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            using (frmEnterNameDlg dlg = new frmEnterNameDlg(AppData.Boards.GetAllNames()))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Offers to save edits of the current board before selection moves to the
                    // new one.
                    SaveChangesIfRequired();

                    Board board = new Board();
                    board.Infotext = "";
                    board.Name = dlg.tbNewName.Text;
                    // Stored before it is selected, so the selection change names the new board.
                    AppData.Boards.Add(board);

                    cbBoards.Items.Add(board.Name);
                    // The list is sorted, so the new name's index is looked up: adding B to A and
                    // C places it at index 1.
                    cbBoards.SelectedIndex = cbBoards.Items.IndexOf(board.Name);

                    // Listeners have already had ItemChanged from the selection change and now get
                    // ItemAdded for the same board.
                    RaiseItemAdded(board);

                    // The new board exists only in memory until saved, hence the modified flag.
                    appDataState.SetModified();
                }
            }
        }

        private void SaveChangesIfRequired()
        {
            // The save is requested only if the user agrees and a board is selected to save.
            if (appDataState.AskSaveChanges())
                if (SelectedItem != null)
                    RaiseDoSave();
        }

        /// <summary>
        /// Selections set by code in Populate, create and delete also pass through here and may
        /// prompt to save.
        /// </summary>
        private void cbBoards_SelectedIndexChanged(object sender, EventArgs e)
        {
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

        private void InitializeComponent()
        {
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblComboBox = new System.Windows.Forms.Label();
            this.btnNew = new System.Windows.Forms.Button();
            this.cbBoards = new System.Windows.Forms.ComboBox();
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
            this.btnDelete.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_btnLoeschen;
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
            this.lblComboBox.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_Name;
            //
            // btnNew
            //
            this.btnNew.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnNew.Location = new System.Drawing.Point(428, 24);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_btnNeu;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnCreate_Click);
            //
            // cbBoards
            //
            this.cbBoards.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
            this.cbBoards.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbBoards.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbBoards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBoards.FormattingEnabled = true;
            this.cbBoards.Location = new System.Drawing.Point(14, 25);
            this.cbBoards.Name = "cbBoards";
            this.cbBoards.Size = new System.Drawing.Size(408, 21);
            this.cbBoards.Sorted = true;
            this.cbBoards.TabIndex = 4;
            this.cbBoards.SelectedIndexChanged += new System.EventHandler(this.cbBoards_SelectedIndexChanged);
            //
            // UcBoardHeaderComboBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblComboBox);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.cbBoards);
            this.Name = "UcBoardHeaderComboBox";
            this.Size = new System.Drawing.Size(604, 62);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }
}
