namespace ThermoLogger
{
    partial class frmZaldavikMain
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZaldavikMain));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemReadLogger = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAddReference = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExportPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainStammdaten = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLoetanlagen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLoetpaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPlatinen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHuellkurve = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGeneral = new System.Windows.Forms.ToolStripMenuItem();
            this.menuComp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuColour = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLoggerStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.extChart = new global::Thermologger.Chart.ExtChart();
            this.gpbData = new System.Windows.Forms.GroupBox();
            this.tlpData = new System.Windows.Forms.TableLayoutPanel();
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblFilenameValue = new System.Windows.Forms.Label();
            this.lblDateOfRecord = new System.Windows.Forms.Label();
            this.lblDateOfRecordValue = new System.Windows.Forms.Label();
            this.lblSampleRate = new System.Windows.Forms.Label();
            this.lblSampleRateValue = new System.Windows.Forms.Label();
            this.lblMaxInTemp = new System.Windows.Forms.Label();
            this.lblMaxInTempValue = new System.Windows.Forms.Label();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.menuMain.SuspendLayout();
            this.gpbData.SuspendLayout();
            this.tlpData.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile, this.menuMainStammdaten, this.menuItemEinstellungen, this.menuExtras, this.menuHelp});
            this.menuMain.Name = "menuMain";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemNew, this.menuItemReadLogger, this.menuItemOpen, this.menuItemSave, this.menuItemSaveAs,
            new System.Windows.Forms.ToolStripSeparator(), this.menuItemAddReference, this.menuItemProperties,
            new System.Windows.Forms.ToolStripSeparator(), this.menuItemPrint, this.menuItemPrintPreview, this.menuItemExport,
            new System.Windows.Forms.ToolStripSeparator(), this.menuItemExit});
            resources.ApplyResources(this.menuFile, "menuFile");
            resources.ApplyResources(this.menuItemNew, "menuItemNew");
            this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
            resources.ApplyResources(this.menuItemReadLogger, "menuItemReadLogger");
            this.menuItemReadLogger.Click += new System.EventHandler(this.menuItemReadLogger_Click);
            resources.ApplyResources(this.menuItemOpen, "menuItemOpen");
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            resources.ApplyResources(this.menuItemSave, "menuItemSave");
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            resources.ApplyResources(this.menuItemSaveAs, "menuItemSaveAs");
            this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            resources.ApplyResources(this.menuItemAddReference, "menuItemAddReference");
            this.menuItemAddReference.Click += new System.EventHandler(this.menuItemAddReference_Click);
            resources.ApplyResources(this.menuItemProperties, "menuItemProperties");
            this.menuItemProperties.Click += new System.EventHandler(this.menuItemProperties_Click);
            resources.ApplyResources(this.menuItemPrint, "menuItemPrint");
            this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
            resources.ApplyResources(this.menuItemPrintPreview, "menuItemPrintPreview");
            this.menuItemPrintPreview.Click += new System.EventHandler(this.menuItemPrintPreview_Click);
            this.menuItemExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemExportPdf, this.menuItemExportExcel});
            resources.ApplyResources(this.menuItemExport, "menuItemExport");
            resources.ApplyResources(this.menuItemExportPdf, "menuItemExportPdf");
            this.menuItemExportPdf.Click += new System.EventHandler(this.menuItemExportPdf_Click);
            resources.ApplyResources(this.menuItemExportExcel, "menuItemExportExcel");
            this.menuItemExportExcel.Click += new System.EventHandler(this.menuItemExportExcel_Click);
            resources.ApplyResources(this.menuItemExit, "menuItemExit");
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuMainStammdaten
            // 
            this.menuMainStammdaten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLoetanlagen, this.menuItemLoetpaste, this.menuItemPlatinen, this.menuItemHuellkurve});
            this.menuItemLoetanlagen.Click += new System.EventHandler(this.menuItemLoetanlagen_Click);
            this.menuItemLoetpaste.Click += new System.EventHandler(this.menuItemLoetpaste_Click);
            this.menuItemPlatinen.Click += new System.EventHandler(this.menuItemPlatinen_Click);
            this.menuItemHuellkurve.Click += new System.EventHandler(this.menuItemHuellkurve_Click);
            // 
            // menuItemEinstellungen
            // 
            this.menuItemEinstellungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGeneral, this.menuComp, this.menuColour});
            this.menuGeneral.Click += new System.EventHandler(this.menuGeneral_Click);
            this.menuComp.Click += new System.EventHandler(this.menuComp_Click);
            this.menuColour.Click += new System.EventHandler(this.menuColour_Click);
            // 
            // menuExtras / menuHelp
            // 
            this.menuExtras.DropDownItems.Add(this.menuItemLoggerStatus);
            resources.ApplyResources(this.menuExtras, "menuExtras");
            resources.ApplyResources(this.menuItemLoggerStatus, "menuItemLoggerStatus");
            this.menuItemLoggerStatus.Click += new System.EventHandler(this.menuItemLoggerStatus_Click);
            this.menuHelp.DropDownItems.Add(this.menuItemHelp);
            resources.ApplyResources(this.menuHelp, "menuHelp");
            resources.ApplyResources(this.menuItemHelp, "menuItemHelp");
            this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
            // 
            // extChart
            // 
            this.extChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extChart.Name = "extChart";
            this.extChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.extChart_MouseDown);
            this.extChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.extChart_MouseMove);
            this.extChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.extChart_MouseUp);
            this.extChart.MouseWheelScroll += new System.Windows.Forms.MouseEventHandler(this.extChart_MouseWheelScroll);
            // 
            // gpbData
            // 
            this.gpbData.Controls.Add(this.tlpData);
            this.gpbData.Controls.Add(this.logoPictureBox);
            this.gpbData.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpbData.Height = 110;
            this.gpbData.Name = "gpbData";
            // 
            // tlpData
            // 
            this.tlpData.ColumnCount = 2;
            this.tlpData.RowCount = 4;
            this.tlpData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpData.Controls.Add(this.lblFilename, 0, 0);
            this.tlpData.Controls.Add(this.lblFilenameValue, 1, 0);
            this.tlpData.Controls.Add(this.lblDateOfRecord, 0, 1);
            this.tlpData.Controls.Add(this.lblDateOfRecordValue, 1, 1);
            this.tlpData.Controls.Add(this.lblSampleRate, 0, 2);
            this.tlpData.Controls.Add(this.lblSampleRateValue, 1, 2);
            this.tlpData.Controls.Add(this.lblMaxInTemp, 0, 3);
            this.tlpData.Controls.Add(this.lblMaxInTempValue, 1, 3);
            this.tlpData.Name = "tlpData";
            this.lblFilename.AutoSize = true;
            this.lblFilenameValue.AutoSize = true;
            this.lblDateOfRecord.AutoSize = true;
            this.lblDateOfRecordValue.AutoSize = true;
            this.lblSampleRate.AutoSize = true;
            this.lblSampleRateValue.AutoSize = true;
            this.lblMaxInTemp.AutoSize = true;
            this.lblMaxInTempValue.AutoSize = true;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.Width = 240;
            // 
            // frmZaldavikMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.extChart);
            this.Controls.Add(this.gpbData);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmZaldavikMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmZaldavikMain_FormClosing);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.tlpData.ResumeLayout(false);
            this.tlpData.PerformLayout();
            this.gpbData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemNew;
        private System.Windows.Forms.ToolStripMenuItem menuItemReadLogger;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem menuItemSave;
        private System.Windows.Forms.ToolStripMenuItem menuItemSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddReference;
        private System.Windows.Forms.ToolStripMenuItem menuItemProperties;
        private System.Windows.Forms.ToolStripMenuItem menuItemPrint;
        private System.Windows.Forms.ToolStripMenuItem menuItemPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem menuItemExport;
        private System.Windows.Forms.ToolStripMenuItem menuItemExportPdf;
        private System.Windows.Forms.ToolStripMenuItem menuItemExportExcel;
        private System.Windows.Forms.ToolStripMenuItem menuItemExit;
        private System.Windows.Forms.ToolStripMenuItem menuMainStammdaten;
        private System.Windows.Forms.ToolStripMenuItem menuItemLoetanlagen;
        private System.Windows.Forms.ToolStripMenuItem menuItemLoetpaste;
        private System.Windows.Forms.ToolStripMenuItem menuItemPlatinen;
        private System.Windows.Forms.ToolStripMenuItem menuItemHuellkurve;
        private System.Windows.Forms.ToolStripMenuItem menuItemEinstellungen;
        private System.Windows.Forms.ToolStripMenuItem menuGeneral;
        private System.Windows.Forms.ToolStripMenuItem menuComp;
        private System.Windows.Forms.ToolStripMenuItem menuColour;
        private System.Windows.Forms.ToolStripMenuItem menuExtras;
        private System.Windows.Forms.ToolStripMenuItem menuItemLoggerStatus;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private global::Thermologger.Chart.ExtChart extChart;
        private System.Windows.Forms.GroupBox gpbData;
        private System.Windows.Forms.TableLayoutPanel tlpData;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblFilenameValue;
        private System.Windows.Forms.Label lblDateOfRecord;
        private System.Windows.Forms.Label lblDateOfRecordValue;
        private System.Windows.Forms.Label lblSampleRate;
        private System.Windows.Forms.Label lblSampleRateValue;
        private System.Windows.Forms.Label lblMaxInTemp;
        private System.Windows.Forms.Label lblMaxInTempValue;
        private System.Windows.Forms.PictureBox logoPictureBox;
        public System.IO.Ports.SerialPort serialPort1;
    }
}
