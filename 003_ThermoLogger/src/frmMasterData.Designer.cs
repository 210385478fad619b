namespace ThermoLogger
{
    partial class frmMasterData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMasterData));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBoard = new System.Windows.Forms.TabPage();
            this.pnlBoard = new System.Windows.Forms.Panel();
            this.tabEnvelope = new System.Windows.Forms.TabPage();
            this.pnlEnvelope = new System.Windows.Forms.Panel();
            this.tabSolderingMachine = new System.Windows.Forms.TabPage();
            this.pnlSolderingMachine = new System.Windows.Forms.Panel();
            this.tabSolderingPaste = new System.Windows.Forms.TabPage();
            this.pnlSolderingPaste = new System.Windows.Forms.Panel();
            this.tabControl.SuspendLayout();
            this.tabBoard.SuspendLayout();
            this.tabEnvelope.SuspendLayout();
            this.tabSolderingMachine.SuspendLayout();
            this.tabSolderingPaste.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabBoard);
            this.tabControl.Controls.Add(this.tabEnvelope);
            this.tabControl.Controls.Add(this.tabSolderingMachine);
            this.tabControl.Controls.Add(this.tabSolderingPaste);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(574, 597);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabBoard
            // 
            this.tabBoard.Controls.Add(this.pnlBoard);
            this.tabBoard.Location = new System.Drawing.Point(4, 22);
            this.tabBoard.Name = "tabBoard";
            this.tabBoard.Padding = new System.Windows.Forms.Padding(3);
            this.tabBoard.Size = new System.Drawing.Size(566, 571);
            this.tabBoard.TabIndex = 0;
            this.tabBoard.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_tabPlatinen;
            this.tabBoard.UseVisualStyleBackColor = true;
            // 
            // pnlBoard
            // 
            this.pnlBoard.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBoard.Location = new System.Drawing.Point(3, 3);
            this.pnlBoard.Name = "pnlBoard";
            this.pnlBoard.Size = new System.Drawing.Size(560, 565);
            this.pnlBoard.TabIndex = 1;
            // 
            // tabEnvelope
            // 
            this.tabEnvelope.Controls.Add(this.pnlEnvelope);
            this.tabEnvelope.Location = new System.Drawing.Point(4, 22);
            this.tabEnvelope.Name = "tabEnvelope";
            this.tabEnvelope.Padding = new System.Windows.Forms.Padding(3);
            this.tabEnvelope.Size = new System.Drawing.Size(566, 549);
            this.tabEnvelope.TabIndex = 1;
            this.tabEnvelope.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_tabHuellkurven;
            this.tabEnvelope.UseVisualStyleBackColor = true;
            // 
            // pnlEnvelope
            // 
            this.pnlEnvelope.BackColor = System.Drawing.SystemColors.Control;
            this.pnlEnvelope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEnvelope.Location = new System.Drawing.Point(3, 3);
            this.pnlEnvelope.Name = "pnlEnvelope";
            this.pnlEnvelope.Size = new System.Drawing.Size(560, 543);
            this.pnlEnvelope.TabIndex = 0;
            // 
            // tabSolderingMachine
            // 
            this.tabSolderingMachine.Controls.Add(this.pnlSolderingMachine);
            this.tabSolderingMachine.Location = new System.Drawing.Point(4, 22);
            this.tabSolderingMachine.Name = "tabSolderingMachine";
            this.tabSolderingMachine.Padding = new System.Windows.Forms.Padding(3);
            this.tabSolderingMachine.Size = new System.Drawing.Size(566, 549);
            this.tabSolderingMachine.TabIndex = 2;
            this.tabSolderingMachine.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_tabLoetanlagen;
            this.tabSolderingMachine.UseVisualStyleBackColor = true;
            // 
            // pnlSolderingMachine
            // 
            this.pnlSolderingMachine.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSolderingMachine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSolderingMachine.Location = new System.Drawing.Point(3, 3);
            this.pnlSolderingMachine.Name = "pnlSolderingMachine";
            this.pnlSolderingMachine.Size = new System.Drawing.Size(560, 543);
            this.pnlSolderingMachine.TabIndex = 1;
            // 
            // tabSolderingPaste
            // 
            this.tabSolderingPaste.Controls.Add(this.pnlSolderingPaste);
            this.tabSolderingPaste.Location = new System.Drawing.Point(4, 22);
            this.tabSolderingPaste.Name = "tabSolderingPaste";
            this.tabSolderingPaste.Padding = new System.Windows.Forms.Padding(3);
            this.tabSolderingPaste.Size = new System.Drawing.Size(566, 549);
            this.tabSolderingPaste.TabIndex = 3;
            this.tabSolderingPaste.Text = ThermoLogger.ResourceFiles.ResxFrmMasterData._board_tabLoetpaste;
            this.tabSolderingPaste.UseVisualStyleBackColor = true;
            // 
            // pnlSolderingPaste
            // 
            this.pnlSolderingPaste.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSolderingPaste.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSolderingPaste.Location = new System.Drawing.Point(3, 3);
            this.pnlSolderingPaste.Name = "pnlSolderingPaste";
            this.pnlSolderingPaste.Size = new System.Drawing.Size(560, 543);
            this.pnlSolderingPaste.TabIndex = 2;
            // 
            // frmMasterData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 621);
            this.Controls.Add(this.tabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmMasterData";
            this.ShowIcon = false;
            this.Text = "Stammdaten";
            this.Load += new System.EventHandler(this.frmMasterData_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMasterData_FormClosing);
            this.tabControl.ResumeLayout(false);
            this.tabBoard.ResumeLayout(false);
            this.tabEnvelope.ResumeLayout(false);
            this.tabSolderingMachine.ResumeLayout(false);
            this.tabSolderingPaste.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBoard;
        private System.Windows.Forms.TabPage tabEnvelope;
        private System.Windows.Forms.TabPage tabSolderingMachine;
        private System.Windows.Forms.TabPage tabSolderingPaste;
        private System.Windows.Forms.Panel pnlEnvelope;
        private System.Windows.Forms.Panel pnlSolderingMachine;
        private System.Windows.Forms.Panel pnlSolderingPaste;
        private System.Windows.Forms.Panel pnlBoard;
    }
}
