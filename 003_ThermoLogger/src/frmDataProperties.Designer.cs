using System.Windows.Forms;

namespace ThermoLogger
{
    partial class frmDataProperties
    {
        public ComboBox cbSolderingMachine;
        private Label lOven;
        private Label label1;
        public ComboBox cbEnvelope;
        private Label label2;
        public ComboBox cbBoard;
        private Label label4;
        private Button btnSave;
        private Button btnCancel;
        public TextBox tbUsername;
        private Label label6;
        public ComboBox cbSolderingPaste;
        private Label lblText;
        private Button btnSolderingMachineDetail;
        private Button btnSolderingPasteDetail;
        private Button btnEnvelopeDetail;
        private Button btnBoardDetail;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataProperties));
            this.cbSolderingMachine = new System.Windows.Forms.ComboBox();
            this.lOven = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbEnvelope = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbBoard = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSolderingPaste = new System.Windows.Forms.ComboBox();
            this.lblText = new System.Windows.Forms.Label();
            this.btnSolderingMachineDetail = new System.Windows.Forms.Button();
            this.btnSolderingPasteDetail = new System.Windows.Forms.Button();
            this.btnEnvelopeDetail = new System.Windows.Forms.Button();
            this.btnBoardDetail = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbSolderingMachine
            // 
            this.cbSolderingMachine.DisplayMember = "0";
            this.cbSolderingMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSolderingMachine, "cbSolderingMachine");
            this.cbSolderingMachine.Name = "cbSolderingMachine";
            this.cbSolderingMachine.SelectedIndexChanged += new System.EventHandler(this.cbSolderingMachine_SelectedIndexChanged);
            // 
            // lOven
            // 
            resources.ApplyResources(this.lOven, "lOven");
            this.lOven.Name = "lOven";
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // tbUsername
            // 
            resources.ApplyResources(this.tbUsername, "tbUsername");
            this.tbUsername.Name = "tbUsername";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbSolderingPaste
            // 
            this.cbSolderingPaste.DisplayMember = "0";
            this.cbSolderingPaste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSolderingPaste, "cbSolderingPaste");
            this.cbSolderingPaste.Name = "cbSolderingPaste";
            this.cbSolderingPaste.SelectedIndexChanged += new System.EventHandler(this.cbSolderingPaste_SelectedIndexChanged);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // btnSolderingMachineDetail
            // 
            resources.ApplyResources(this.btnSolderingMachineDetail, "btnSolderingMachineDetail");
            this.btnSolderingMachineDetail.Name = "btnSolderingMachineDetail";
            this.btnSolderingMachineDetail.UseVisualStyleBackColor = true;
            this.btnSolderingMachineDetail.Click += new System.EventHandler(this.btnSolderingMachineDetail_Click);
            // 
            // btnSolderingPasteDetail
            // 
            resources.ApplyResources(this.btnSolderingPasteDetail, "btnSolderingPasteDetail");
            this.btnSolderingPasteDetail.Name = "btnSolderingPasteDetail";
            this.btnSolderingPasteDetail.UseVisualStyleBackColor = true;
            this.btnSolderingPasteDetail.Click += new System.EventHandler(this.btnSolderingPasteDetail_Click);
            // 
            // btnEnvelopeDetail
            // 
            resources.ApplyResources(this.btnEnvelopeDetail, "btnEnvelopeDetail");
            this.btnEnvelopeDetail.Name = "btnEnvelopeDetail";
            this.btnEnvelopeDetail.UseVisualStyleBackColor = true;
            this.btnEnvelopeDetail.Click += new System.EventHandler(this.btnEnvelopeDetail_Click);
            // 
            // btnBoardDetail
            // 
            resources.ApplyResources(this.btnBoardDetail, "btnBoardDetail");
            this.btnBoardDetail.Name = "btnBoardDetail";
            this.btnBoardDetail.UseVisualStyleBackColor = true;
            this.btnBoardDetail.Click += new System.EventHandler(this.btnBoardDetail_Click);
            // 
            // frmDataProperties
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnBoardDetail);
            this.Controls.Add(this.btnEnvelopeDetail);
            this.Controls.Add(this.btnSolderingPasteDetail);
            this.Controls.Add(this.btnSolderingMachineDetail);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.cbSolderingPaste);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbUsername);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbBoard);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbEnvelope);
            this.Controls.Add(this.lOven);
            this.Controls.Add(this.cbSolderingMachine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmDataProperties_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
