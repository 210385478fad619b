/*
 * Modal name prompt whose OK button is enabled only for a name that is not blank and not already
 * in the list given to the constructor; callers read tbNewName directly after OK.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ThermoLogger.ResourceFiles;

namespace ThermoLogger
{
    /// <summary>
    /// User component to enter the name for envelopes, boards or soldering pastes.
    /// </summary>
    public class frmEnterNameDlg : Form
    {
        private Label label1;
        private Button btnOk;
        private Button bCancel;
        public TextBox tbNewName;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEnterNameDlg));
            this.label1 = new Label();
            this.btnOk = new Button();
            this.bCancel = new Button();
            this.tbNewName = new TextBox();
            this.SuspendLayout();

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            this.btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOk, "bOK");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;

            this.bCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.tbNewName, "tbNewName");
            this.tbNewName.Name = "tbNewName";
            this.tbNewName.TextChanged += new System.EventHandler(this.tbNewName_TextChanged);

            this.AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = bCancel;
            this.Controls.Add(this.tbNewName);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnterNameDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected List<string> _disallowedNames;

        public frmEnterNameDlg(List<string> disallowedNames)
        {
            InitializeComponent();
            _disallowedNames = disallowedNames;
        }

        /// <summary>
        /// Runs on each text change; a name of only spaces trims to empty and keeps OK disabled.
        /// </summary>
        private void tbNewName_TextChanged(object sender, System.EventArgs e)
        {
            string name = tbNewName.Text.Trim();
            bool nameAllowed = (name != "");

            if (nameAllowed)
                nameAllowed = !IsDisallowedName(name);
            
            btnOk.Enabled = nameAllowed;
        }

        /// <summary>
        /// Compares trimmed, lower-cased forms, so with an existing "Board 1" the input " board 1 "
        /// is rejected.
        /// </summary>
        public bool IsDisallowedName(string newName)
        {
            foreach (string key in _disallowedNames)
                if (key.Trim().ToLower() == newName.Trim().ToLower())
                    return true;

            return false;
        }
    }
}
