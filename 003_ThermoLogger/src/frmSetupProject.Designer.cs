namespace ThermoLogger
{
    partial class frmSetupProject
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetupProject));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabNew = new System.Windows.Forms.TabPage();
            this.btnPaste = new System.Windows.Forms.Button();
            this.btnMachine = new System.Windows.Forms.Button();
            this.btnEnvelope = new System.Windows.Forms.Button();
            this.btnBoard = new System.Windows.Forms.Button();
            this.btnBoardDetail = new System.Windows.Forms.Button();
            this.btnEnvelopeDetail = new System.Windows.Forms.Button();
            this.btnSolderingPasteDetail = new System.Windows.Forms.Button();
            this.btnSolderingMachineDetail = new System.Windows.Forms.Button();
            this.lblText = new System.Windows.Forms.Label();
            this.cbSolderingPaste = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbBoard = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbEnvelope = new System.Windows.Forms.ComboBox();
            this.lOven = new System.Windows.Forms.Label();
            this.cbSolderingMachine = new System.Windows.Forms.ComboBox();
            this.tabReadData = new System.Windows.Forms.TabPage();
            this.gpbData = new System.Windows.Forms.GroupBox();
            this.lblThermoStatusText = new System.Windows.Forms.Label();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.lblThermoStatus = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnClearData = new System.Windows.Forms.Button();
            this.btnReadData = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.timerDevice = new System.Windows.Forms.Timer(this.components);
            this.tabMain.SuspendLayout();
            this.tabNew.SuspendLayout();
            this.tabReadData.SuspendLayout();
            this.gpbData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabNew);
            this.tabMain.Controls.Add(this.tabReadData);
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabMain_Selecting);
            // 
            // tabNew
            // 
            this.tabNew.Controls.Add(this.btnPaste);
            this.tabNew.Controls.Add(this.btnMachine);
            this.tabNew.Controls.Add(this.btnEnvelope);
            this.tabNew.Controls.Add(this.btnBoard);
            this.tabNew.Controls.Add(this.btnBoardDetail);
            this.tabNew.Controls.Add(this.btnEnvelopeDetail);
            this.tabNew.Controls.Add(this.btnSolderingPasteDetail);
            this.tabNew.Controls.Add(this.btnSolderingMachineDetail);
            this.tabNew.Controls.Add(this.lblText);
            this.tabNew.Controls.Add(this.cbSolderingPaste);
            this.tabNew.Controls.Add(this.label6);
            this.tabNew.Controls.Add(this.tbUsername);
            this.tabNew.Controls.Add(this.label4);
            this.tabNew.Controls.Add(this.label2);
            this.tabNew.Controls.Add(this.cbBoard);
            this.tabNew.Controls.Add(this.label1);
            this.tabNew.Controls.Add(this.cbEnvelope);
            this.tabNew.Controls.Add(this.lOven);
            this.tabNew.Controls.Add(this.cbSolderingMachine);
            resources.ApplyResources(this.tabNew, "tabNew");
            this.tabNew.Name = "tabNew";
            this.tabNew.UseVisualStyleBackColor = true;
            // 
            // btnPaste
            // 
            resources.ApplyResources(this.btnPaste, "btnPaste");
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnMachine
            // 
            resources.ApplyResources(this.btnMachine, "btnMachine");
            this.btnMachine.Name = "btnMachine";
            this.btnMachine.UseVisualStyleBackColor = true;
            this.btnMachine.Click += new System.EventHandler(this.btnMachine_Click);
            // 
            // btnEnvelope
            // 
            resources.ApplyResources(this.btnEnvelope, "btnEnvelope");
            this.btnEnvelope.Name = "btnEnvelope";
            this.btnEnvelope.UseVisualStyleBackColor = true;
            this.btnEnvelope.Click += new System.EventHandler(this.btnEnvelope_Click);
            // 
            // btnBoard
            // 
            resources.ApplyResources(this.btnBoard, "btnBoard");
            this.btnBoard.Name = "btnBoard";
            this.btnBoard.UseVisualStyleBackColor = true;
            this.btnBoard.Click += new System.EventHandler(this.btnBoard_Click);
            // 
            // btnBoardDetail
            // 
            resources.ApplyResources(this.btnBoardDetail, "btnBoardDetail");
            this.btnBoardDetail.Name = "btnBoardDetail";
            this.btnBoardDetail.UseVisualStyleBackColor = true;
            this.btnBoardDetail.Click += new System.EventHandler(this.btnBoardDetail_Click);
            // 
            // btnEnvelopeDetail
            // 
            resources.ApplyResources(this.btnEnvelopeDetail, "btnEnvelopeDetail");
            this.btnEnvelopeDetail.Name = "btnEnvelopeDetail";
            this.btnEnvelopeDetail.UseVisualStyleBackColor = true;
            this.btnEnvelopeDetail.Click += new System.EventHandler(this.btnEnvelopeDetail_Click);
            // 
            // btnSolderingPasteDetail
            // 
            resources.ApplyResources(this.btnSolderingPasteDetail, "btnSolderingPasteDetail");
            this.btnSolderingPasteDetail.Name = "btnSolderingPasteDetail";
            this.btnSolderingPasteDetail.UseVisualStyleBackColor = true;
            this.btnSolderingPasteDetail.Click += new System.EventHandler(this.btnSolderingPasteDetail_Click);
            // 
            // btnSolderingMachineDetail
            // 
            resources.ApplyResources(this.btnSolderingMachineDetail, "btnSolderingMachineDetail");
            this.btnSolderingMachineDetail.Name = "btnSolderingMachineDetail";
            this.btnSolderingMachineDetail.UseVisualStyleBackColor = true;
            this.btnSolderingMachineDetail.Click += new System.EventHandler(this.btnSolderingMachineDetail_Click);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // cbSolderingPaste
            // 
            this.cbSolderingPaste.DisplayMember = "0";
            this.cbSolderingPaste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSolderingPaste, "cbSolderingPaste");
            this.cbSolderingPaste.Name = "cbSolderingPaste";
            this.cbSolderingPaste.SelectedIndexChanged += new System.EventHandler(this.cbSolderingPaste_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbUsername
            // 
            resources.ApplyResources(this.tbUsername, "tbUsername");
            this.tbUsername.Name = "tbUsername";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbBoard
            // 
            this.cbBoard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBoard, "cbBoard");
            this.cbBoard.Name = "cbBoard";
            this.cbBoard.SelectedIndexChanged += new System.EventHandler(this.cbBoard_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbEnvelope
            // 
            this.cbEnvelope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbEnvelope, "cbEnvelope");
            this.cbEnvelope.Name = "cbEnvelope";
            this.cbEnvelope.SelectedIndexChanged += new System.EventHandler(this.cbEnvelope_SelectedIndexChanged);
            // 
            // lOven
            // 
            resources.ApplyResources(this.lOven, "lOven");
            this.lOven.Name = "lOven";
            // 
            // cbSolderingMachine
            // 
            this.cbSolderingMachine.DisplayMember = "0";
            this.cbSolderingMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSolderingMachine, "cbSolderingMachine");
            this.cbSolderingMachine.Name = "cbSolderingMachine";
            this.cbSolderingMachine.SelectedIndexChanged += new System.EventHandler(this.cbSolderingMachine_SelectedIndexChanged);
            // 
            // tabReadData
            // 
            this.tabReadData.Controls.Add(this.gpbData);
            this.tabReadData.Controls.Add(this.label5);
            this.tabReadData.Controls.Add(this.btnClearData);
            this.tabReadData.Controls.Add(this.btnReadData);
            resources.ApplyResources(this.tabReadData, "tabReadData");
            this.tabReadData.Name = "tabReadData";
            this.tabReadData.UseVisualStyleBackColor = true;
            // 
            // gpbData
            // 
            this.gpbData.Controls.Add(this.lblThermoStatusText);
            this.gpbData.Controls.Add(this.lblStatusText);
            this.gpbData.Controls.Add(this.lblThermoStatus);
            this.gpbData.Controls.Add(this.lblStatus);
            resources.ApplyResources(this.gpbData, "gpbData");
            this.gpbData.Name = "gpbData";
            this.gpbData.TabStop = false;
            // 
            // lblThermoStatusText
            // 
            resources.ApplyResources(this.lblThermoStatusText, "lblThermoStatusText");
            this.lblThermoStatusText.ForeColor = System.Drawing.Color.DarkRed;
            this.lblThermoStatusText.Name = "lblThermoStatusText";
            // 
            // lblStatusText
            // 
            resources.ApplyResources(this.lblStatusText, "lblStatusText");
            this.lblStatusText.ForeColor = System.Drawing.Color.DarkRed;
            this.lblStatusText.Name = "lblStatusText";
            // 
            // lblThermoStatus
            // 
            resources.ApplyResources(this.lblThermoStatus, "lblThermoStatus");
            this.lblThermoStatus.Name = "lblThermoStatus";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnClearData
            // 
            resources.ApplyResources(this.btnClearData, "btnClearData");
            this.btnClearData.Name = "btnClearData";
            this.btnClearData.UseVisualStyleBackColor = true;
            this.btnClearData.Click += new System.EventHandler(this.btnClearData_Click);
            // 
            // btnReadData
            // 
            resources.ApplyResources(this.btnReadData, "btnReadData");
            this.btnReadData.Name = "btnReadData";
            this.btnReadData.UseVisualStyleBackColor = true;
            this.btnReadData.Click += new System.EventHandler(this.btnReadData_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // timerDevice
            // 
            this.timerDevice.Enabled = true;
            this.timerDevice.Interval = 3000;
            this.timerDevice.Tick += new System.EventHandler(this.timerDevice_Tick);
            // 
            // frmSetupProject
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetupProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSetupProject_Load);
            this.tabMain.ResumeLayout(false);
            this.tabNew.ResumeLayout(false);
            this.tabNew.PerformLayout();
            this.tabReadData.ResumeLayout(false);
            this.tabReadData.PerformLayout();
            this.gpbData.ResumeLayout(false);
            this.gpbData.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabNew;
        private System.Windows.Forms.TabPage tabReadData;
        private System.Windows.Forms.Button btnPaste;
        private System.Windows.Forms.Button btnMachine;
        private System.Windows.Forms.Button btnEnvelope;
        private System.Windows.Forms.Button btnBoard;
        private System.Windows.Forms.Button btnBoardDetail;
        private System.Windows.Forms.Button btnEnvelopeDetail;
        private System.Windows.Forms.Button btnSolderingPasteDetail;
        private System.Windows.Forms.Button btnSolderingMachineDetail;
        private System.Windows.Forms.Label lblText;
        public System.Windows.Forms.ComboBox cbSolderingPaste;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cbBoard;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cbEnvelope;
        private System.Windows.Forms.Label lOven;
        public System.Windows.Forms.ComboBox cbSolderingMachine;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.GroupBox gpbData;
        private System.Windows.Forms.Label lblStatusText;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnReadData;
        private System.Windows.Forms.Button btnClearData;
        private System.Windows.Forms.Label lblThermoStatus;
        private System.Windows.Forms.Label lblThermoStatusText;
        private System.Windows.Forms.Timer timerDevice;
    }
}
