/*
 * Shows a modal options dialog with three tabs: a general tab (VCP flag, UI language), a company
 * tab (contact text, logo) and a colours tab whose chosen colours live only in the public buttons'
 * BackColor next to public opacity spinners. Load reads the VCP flag from the main form, decodes
 * the stored Base64 logo, fills the language list and records the current language index. OK
 * copies the VCP flag back to the main form and writes the flag, contact and logo into Settings,
 * saves them, then calls SetLang, which acts only when the language index changed. bOK_Click
 * stores no colours or opacities; the caller reaches them through the public fields. The
 * ShowDialog helpers pick a tab before showing the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using ThermoLogger.Configuration;
using ThermoLogger.ResourceFiles;
using Convert = System.Convert;

namespace ThermoLogger {
    public class frmOptions : Form {
        /// <summary>
        /// Main form whose load_VCP flag is read on Load and overwritten on OK.
        /// </summary>
        private readonly frmZaldavikMain main_frm;
        private Panel panel1;
        private TabControl setupTabContainer;
        private TabPage tabCompanyInfo;
        private TabPage tabColors;
        private Button bOK;
        private Button bCancel;
        private ColorDialog colorSelectDialog;
        public Button bSelectionBrushColor;
        private GroupBox groupBoxSelectionPen;
        public Button bSelectionPenColor;
        private GroupBox groupBoxSensoren;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        public Button bSensor5Color;
        public Button bSensor4Color;
        public Button bSensor3Color;
        public Button bSensor2Color;
        public Button bSensor1Color;
        private GroupBox groupBoxEnevlopeFill;
        private Label label6;
        public Button bEnvelopeBrushColor;
        public Button bEnvelopePenColor;
        private Label label7;
        private Label label8;
        private Label label9;
        public NumericUpDown nudEnvelopePenOpacity;
        public NumericUpDown nudEnvelopeBrushOpacity;
        public NumericUpDown nudSelectionBrushOpacity;
        public NumericUpDown nudSelectionPenOpacity;
        private OpenFileDialog openFileDialog;
        private GroupBox groupBox1;
        private TextBox CompanyContact;
        private GroupBox groupBoxFirmenlogo;
        private Button bSelectImage;
        private PictureBox CompanyLogo;
        private Button bClearImage;
        private GroupBox groupBoxMeltingPoint;
        private Label label11;
        public Button bMeltingPointPenColor;
        private Label label10;
        private Label labelTransparency1;
        private Label label13;
        private Label label12;
        private Label label15;
        private Label label14;
        private Label label17;
        private Label label16;
        private TabPage tabGeneral;
        private ComboBox cmbLanguage;
        private Label lblLanguage;
        private Label label18;
        private CheckBox ckb_VCP;
        /// <summary>
        /// Combo index of the language found by ReadLang. It stays -1 until Load runs, and SetLang
        /// compares the current selection against it.
        /// </summary>
        private int actLang = -1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmOptions(frmZaldavikMain frm) {
            main_frm = frm;

            InitializeComponent();
        }

        //Load the dialog
        private void frmOptions_Load(object sender, EventArgs e) {
            ckb_VCP.Checked = main_frm.load_VCP;

            var config = SettingsHelper.GetAppSettings();
            // The comparison is exact and case-sensitive, so only "en-Gb" replaces the checkbox
            // caption; any other culture keeps the caption from resources.
            if (config.UiCulture == "en-Gb")
            {
                ckb_VCP.Text = "Load VCP";
            }

            // An empty string means no logo, which is what bOK_Click writes after the picture is
            // cleared.
            if (Properties.Settings.Default.CompanyLogoImage != "")
            {
                using (var ms = new MemoryStream())
                {
                    // Decoding runs before the try, so the catch below covers only building the
                    // bitmap from the bytes.
                    var logo = Convert.FromBase64String(Properties.Settings.Default.CompanyLogoImage);
                    try
                    {
                        ms.Write(logo, 0, logo.Length);
                        ms.Seek(0, SeekOrigin.Begin);
                        // GDI+ needs the source stream for the life of a stream-based Bitmap.
                        // Copying into a second Bitmap lets the first one and the stream be
                        // disposed at the end of the using block.
                        var bitmap = new Bitmap(ms);
                        CompanyLogo.Image = new Bitmap(bitmap);
                        bitmap.Dispose();
                    }
                    catch
                    {
                    }
                }

            }
            // The item order is the contract shared with ReadLang and SetLang: index 0 is "de-De"
            // and index 1 is "en-Gb".
            cmbLanguage.Items.Clear();
            cmbLanguage.Items.Add(ResxFrmMain.langGerman);
            cmbLanguage.Items.Add(ResxFrmMain.langEnglish);
            ReadLang();
        }


        /// <summary>
        /// Maps the saved culture to a combo index and snapshots it. An unknown culture leaves
        /// nothing selected, and actLang becomes -1.
        /// </summary>
        private void ReadLang()
        {
            SettingsMutable config = SettingsHelper.GetAppSettings();
            string lang = config.UiCulture;

            switch (lang)
            {
                case "de-De":

                    cmbLanguage.SelectedIndex = 0;

                    break;

                case "en-Gb":
                    cmbLanguage.SelectedIndex = 1;

                    break;

                default:


                    cmbLanguage.SelectedIndex = -1;

                    break;

            }
            actLang = cmbLanguage.SelectedIndex;
        }


        /// <summary>
        /// Change the language, if the user has selected another language
        /// </summary>
        private void SetLang()
        {
            try
            {
                // Example: the settings say "de-De", so actLang is 0. If the user picks English,
                // the index is 1 and lang becomes "en-Gb"; the notice is shown, then SetLanguage
                // runs. If the index is unchanged, nothing happens.
                if (cmbLanguage.SelectedIndex != actLang)
                {
                    string lang = "";
                    switch (cmbLanguage.SelectedIndex)
                    {
                        case 0:

                            lang = "de-De";

                            break;

                        case 1:

                            lang = "en-Gb";

                            break;

                        default:

                            // An index outside 0..1 that still differs from actLang lands here,
                            // and the catch reports it through the errorLang message.
                            throw new Exception();

                    }

                    // The resource text holds literal backslash sequences, which are turned into
                    // real line breaks here.
                    string text = (ResxFrmMain.msgLangChange).Replace(@"\r\n", Environment.NewLine);
                    MessageBox.Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    SettingsHelper.SetLanguage(lang);
                }
            }
            catch
            {
                MessageBox.Show((ResxFrmMain.errorLang));
            }
        }


        //Shows the colour selection dialog
        private Color OpenColorDialog(Color refColor) {
            colorSelectDialog.Color = refColor;
            if (colorSelectDialog.ShowDialog() == DialogResult.OK) {
                refColor = colorSelectDialog.Color;
            }
            return refColor;
        }

        //Get the colour of the envelope pen

        private void bEnvelopePenColor_Click(object sender, EventArgs e) {
            bEnvelopePenColor.BackColor = OpenColorDialog(bEnvelopePenColor.BackColor);
        }

        //Get the colour of the envelope fill

        private void bEnvelopeBrushColor_Click(object sender, EventArgs e) {
            bEnvelopeBrushColor.BackColor = OpenColorDialog(bEnvelopeBrushColor.BackColor);
        }

        //Get the colour of the selection pen

        private void bSelectionPenColor_Click(object sender, EventArgs e) {
            bSelectionPenColor.BackColor = OpenColorDialog(bSelectionPenColor.BackColor);
        }

        //Get the colour of the selection fill

        private void bSelectionBrushColor_Click(object sender, EventArgs e) {
            bSelectionBrushColor.BackColor = OpenColorDialog(bSelectionBrushColor.BackColor);
        }

        //Get the colour for the specific sensor
        private void bSensorColor_Click(object sender, EventArgs e) {
            // One handler serves all five sensor buttons. Each button's Tag string "1".."5" is
            // converted to a number to find the button to recolour. A numeric Tag outside 1..5
            // does nothing.
            Button btn = sender as Button;
            if (btn == null) return;

            switch (Convert.ToInt16(btn.Tag)) {
                case 1:
                    bSensor1Color.BackColor = OpenColorDialog(bSensor1Color.BackColor);
                    break;
                case 2:
                    bSensor2Color.BackColor = OpenColorDialog(bSensor2Color.BackColor);
                    break;
                case 3:
                    bSensor3Color.BackColor = OpenColorDialog(bSensor3Color.BackColor);
                    break;
                case 4:
                    bSensor4Color.BackColor = OpenColorDialog(bSensor4Color.BackColor);
                    break;
                case 5:
                    bSensor5Color.BackColor = OpenColorDialog(bSensor5Color.BackColor);
                    break;
            }
        }

        //Select the company logo - choose from picture

        private void bSelectImage_Click(object sender, EventArgs e) {
            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                // The picture box loads the image from the chosen path, which gives bOK_Click an
                // Image to encode.
                CompanyLogo.ImageLocation = openFileDialog.FileName;
            }
        }

        //Confirm the selections
        private void bOK_Click(object sender, EventArgs e) {
            // These assignments run before the form closes, because bOK's DialogResult of OK
            // closes the dialog after this handler returns.
            main_frm.load_VCP = ckb_VCP.Checked;
            Properties.Settings.Default.VCP = ckb_VCP.Checked.ToString();
            Properties.Settings.Default.CompanyContact = CompanyContact.Text;
            //Converts the selceted picture for company logo to bit for save them.

            if (CompanyLogo.Image != null) {
                using (var ms = new MemoryStream()) {
                    // Every logo is re-encoded as JPEG, whatever its source format, so any
                    // transparency is lost.
                    CompanyLogo.Image.Save(ms, /*format*/System.Drawing.Imaging.ImageFormat.Jpeg);

                    ms.Seek(0, SeekOrigin.Begin);
                    byte[] bytes = ms.ToArray();

                    // It is stored as Base64 text, the form that frmOptions_Load decodes.
                    Properties.Settings.Default.CompanyLogoImage = Convert.ToBase64String(bytes);
                }
            }
            else {
                // A cleared logo is stored as an empty string, which frmOptions_Load reads as no
                // logo.
                Properties.Settings.Default.CompanyLogoImage = "";
            }

            // Settings are saved before SetLang, so they persist even if the language step ends in
            // its error message.
            Properties.Settings.Default.Save();
            SetLang();
        }

        private void bClearImage_Click(object sender, EventArgs e) {
            // Both the path and the image are cleared, so CompanyLogo.Image is null and OK stores
            // an empty logo.
            CompanyLogo.ImageLocation = "";
            CompanyLogo.Image = null;
        }

        private void bMeltingPointPenColor_Click(object sender, EventArgs e) {
            bMeltingPointPenColor.BackColor = OpenColorDialog(bMeltingPointPenColor.BackColor);
        }

        /// <summary>
        /// Selects the General tab and then shows the dialog modally. The result is OK or Cancel
        /// through the two buttons' DialogResult.
        /// </summary>
        public DialogResult ShowDialogGeneral()
        {
            setupTabContainer.SelectTab(tabGeneral);
            return ShowDialog();
        }

        //Show the dialog with the company info tab selected
        public DialogResult ShowDialogCompInfo() {
            setupTabContainer.SelectTab(tabCompanyInfo);
            return ShowDialog();
        }

        //Show the dialog with the colours tab selected
        public DialogResult ShowDialogColours() {
            setupTabContainer.SelectTab(tabColors);
            return ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.panel1 = new System.Windows.Forms.Panel();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.setupTabContainer = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.tabCompanyInfo = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.CompanyContact = new System.Windows.Forms.TextBox();
            this.groupBoxFirmenlogo = new System.Windows.Forms.GroupBox();
            this.bClearImage = new System.Windows.Forms.Button();
            this.bSelectImage = new System.Windows.Forms.Button();
            this.CompanyLogo = new System.Windows.Forms.PictureBox();
            this.tabColors = new System.Windows.Forms.TabPage();
            this.groupBoxMeltingPoint = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.bMeltingPointPenColor = new System.Windows.Forms.Button();
            this.groupBoxSensoren = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bSensor5Color = new System.Windows.Forms.Button();
            this.bSensor4Color = new System.Windows.Forms.Button();
            this.bSensor3Color = new System.Windows.Forms.Button();
            this.bSensor2Color = new System.Windows.Forms.Button();
            this.bSensor1Color = new System.Windows.Forms.Button();
            this.groupBoxEnevlopeFill = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelTransparency1 = new System.Windows.Forms.Label();
            this.nudEnvelopeBrushOpacity = new System.Windows.Forms.NumericUpDown();
            this.nudEnvelopePenOpacity = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.bEnvelopeBrushColor = new System.Windows.Forms.Button();
            this.bEnvelopePenColor = new System.Windows.Forms.Button();
            this.groupBoxSelectionPen = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.nudSelectionBrushOpacity = new System.Windows.Forms.NumericUpDown();
            this.nudSelectionPenOpacity = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.bSelectionBrushColor = new System.Windows.Forms.Button();
            this.bSelectionPenColor = new System.Windows.Forms.Button();
            this.colorSelectDialog = new System.Windows.Forms.ColorDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.ckb_VCP = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.setupTabContainer.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabCompanyInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxFirmenlogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyLogo)).BeginInit();
            this.tabColors.SuspendLayout();
            this.groupBoxMeltingPoint.SuspendLayout();
            this.groupBoxSensoren.SuspendLayout();
            this.groupBoxEnevlopeFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnvelopeBrushOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnvelopePenOpacity)).BeginInit();
            this.groupBoxSelectionPen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelectionBrushOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelectionPenOpacity)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bOK);
            this.panel1.Controls.Add(this.bCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // bOK
            // 
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOK.Name = "bOK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // setupTabContainer
            // 
            this.setupTabContainer.Controls.Add(this.tabGeneral);
            this.setupTabContainer.Controls.Add(this.tabCompanyInfo);
            this.setupTabContainer.Controls.Add(this.tabColors);
            resources.ApplyResources(this.setupTabContainer, "setupTabContainer");
            this.setupTabContainer.Name = "setupTabContainer";
            this.setupTabContainer.SelectedIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.label18);
            this.tabGeneral.Controls.Add(this.ckb_VCP);
            this.tabGeneral.Controls.Add(this.cmbLanguage);
            this.tabGeneral.Controls.Add(this.lblLanguage);
            resources.ApplyResources(this.tabGeneral, "tabGeneral");
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // tabCompanyInfo
            // 
            this.tabCompanyInfo.Controls.Add(this.groupBox1);
            this.tabCompanyInfo.Controls.Add(this.groupBoxFirmenlogo);
            resources.ApplyResources(this.tabCompanyInfo, "tabCompanyInfo");
            this.tabCompanyInfo.Name = "tabCompanyInfo";
            this.tabCompanyInfo.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CompanyContact);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // CompanyContact
            // 
            resources.ApplyResources(this.CompanyContact, "CompanyContact");
            this.CompanyContact.Name = "CompanyContact";
            this.CompanyContact.Text = global::ThermoLogger.Properties.Settings.Default.CompanyContact;
            // 
            // groupBoxFirmenlogo
            // 
            this.groupBoxFirmenlogo.Controls.Add(this.bClearImage);
            this.groupBoxFirmenlogo.Controls.Add(this.bSelectImage);
            this.groupBoxFirmenlogo.Controls.Add(this.CompanyLogo);
            resources.ApplyResources(this.groupBoxFirmenlogo, "groupBoxFirmenlogo");
            this.groupBoxFirmenlogo.Name = "groupBoxFirmenlogo";
            this.groupBoxFirmenlogo.TabStop = false;
            // 
            // bClearImage
            // 
            resources.ApplyResources(this.bClearImage, "bClearImage");
            this.bClearImage.Name = "bClearImage";
            this.bClearImage.UseVisualStyleBackColor = true;
            this.bClearImage.Click += new System.EventHandler(this.bClearImage_Click);
            // 
            // bSelectImage
            // 
            resources.ApplyResources(this.bSelectImage, "bSelectImage");
            this.bSelectImage.Name = "bSelectImage";
            this.bSelectImage.UseVisualStyleBackColor = true;
            this.bSelectImage.Click += new System.EventHandler(this.bSelectImage_Click);
            // 
            // CompanyLogo
            // 
            resources.ApplyResources(this.CompanyLogo, "CompanyLogo");
            this.CompanyLogo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CompanyLogo.Name = "CompanyLogo";
            this.CompanyLogo.TabStop = false;
            // 
            // tabColors
            // 
            this.tabColors.Controls.Add(this.groupBoxMeltingPoint);
            this.tabColors.Controls.Add(this.groupBoxSensoren);
            this.tabColors.Controls.Add(this.groupBoxEnevlopeFill);
            this.tabColors.Controls.Add(this.groupBoxSelectionPen);
            resources.ApplyResources(this.tabColors, "tabColors");
            this.tabColors.Name = "tabColors";
            this.tabColors.UseVisualStyleBackColor = true;
            // 
            // groupBoxMeltingPoint
            // 
            this.groupBoxMeltingPoint.Controls.Add(this.label11);
            this.groupBoxMeltingPoint.Controls.Add(this.bMeltingPointPenColor);
            resources.ApplyResources(this.groupBoxMeltingPoint, "groupBoxMeltingPoint");
            this.groupBoxMeltingPoint.Name = "groupBoxMeltingPoint";
            this.groupBoxMeltingPoint.TabStop = false;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // bMeltingPointPenColor
            // 
            this.bMeltingPointPenColor.BackColor = System.Drawing.Color.Yellow;
            this.bMeltingPointPenColor.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bMeltingPointPenColor, "bMeltingPointPenColor");
            this.bMeltingPointPenColor.Name = "bMeltingPointPenColor";
            this.bMeltingPointPenColor.UseVisualStyleBackColor = false;
            this.bMeltingPointPenColor.Click += new System.EventHandler(this.bMeltingPointPenColor_Click);
            // 
            // groupBoxSensoren
            // 
            this.groupBoxSensoren.Controls.Add(this.label5);
            this.groupBoxSensoren.Controls.Add(this.label4);
            this.groupBoxSensoren.Controls.Add(this.label3);
            this.groupBoxSensoren.Controls.Add(this.label2);
            this.groupBoxSensoren.Controls.Add(this.label1);
            this.groupBoxSensoren.Controls.Add(this.bSensor5Color);
            this.groupBoxSensoren.Controls.Add(this.bSensor4Color);
            this.groupBoxSensoren.Controls.Add(this.bSensor3Color);
            this.groupBoxSensoren.Controls.Add(this.bSensor2Color);
            this.groupBoxSensoren.Controls.Add(this.bSensor1Color);
            resources.ApplyResources(this.groupBoxSensoren, "groupBoxSensoren");
            this.groupBoxSensoren.Name = "groupBoxSensoren";
            this.groupBoxSensoren.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // bSensor5Color
            // 
            this.bSensor5Color.BackColor = System.Drawing.Color.Yellow;
            this.bSensor5Color.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSensor5Color, "bSensor5Color");
            this.bSensor5Color.Name = "bSensor5Color";
            this.bSensor5Color.Tag = "5";
            this.bSensor5Color.UseVisualStyleBackColor = false;
            this.bSensor5Color.Click += new System.EventHandler(this.bSensorColor_Click);
            // 
            // bSensor4Color
            // 
            this.bSensor4Color.BackColor = System.Drawing.Color.Yellow;
            this.bSensor4Color.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSensor4Color, "bSensor4Color");
            this.bSensor4Color.Name = "bSensor4Color";
            this.bSensor4Color.Tag = "4";
            this.bSensor4Color.UseVisualStyleBackColor = false;
            this.bSensor4Color.Click += new System.EventHandler(this.bSensorColor_Click);
            // 
            // bSensor3Color
            // 
            this.bSensor3Color.BackColor = System.Drawing.Color.Yellow;
            this.bSensor3Color.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSensor3Color, "bSensor3Color");
            this.bSensor3Color.Name = "bSensor3Color";
            this.bSensor3Color.Tag = "3";
            this.bSensor3Color.UseVisualStyleBackColor = false;
            this.bSensor3Color.Click += new System.EventHandler(this.bSensorColor_Click);
            // 
            // bSensor2Color
            // 
            this.bSensor2Color.BackColor = System.Drawing.Color.Yellow;
            this.bSensor2Color.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSensor2Color, "bSensor2Color");
            this.bSensor2Color.Name = "bSensor2Color";
            this.bSensor2Color.Tag = "2";
            this.bSensor2Color.UseVisualStyleBackColor = false;
            this.bSensor2Color.Click += new System.EventHandler(this.bSensorColor_Click);
            // 
            // bSensor1Color
            // 
            this.bSensor1Color.BackColor = System.Drawing.Color.Yellow;
            this.bSensor1Color.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSensor1Color, "bSensor1Color");
            this.bSensor1Color.Name = "bSensor1Color";
            this.bSensor1Color.Tag = "1";
            this.bSensor1Color.UseVisualStyleBackColor = false;
            this.bSensor1Color.Click += new System.EventHandler(this.bSensorColor_Click);
            // 
            // groupBoxEnevlopeFill
            // 
            this.groupBoxEnevlopeFill.Controls.Add(this.label15);
            this.groupBoxEnevlopeFill.Controls.Add(this.label14);
            this.groupBoxEnevlopeFill.Controls.Add(this.label10);
            this.groupBoxEnevlopeFill.Controls.Add(this.labelTransparency1);
            this.groupBoxEnevlopeFill.Controls.Add(this.nudEnvelopeBrushOpacity);
            this.groupBoxEnevlopeFill.Controls.Add(this.nudEnvelopePenOpacity);
            this.groupBoxEnevlopeFill.Controls.Add(this.label7);
            this.groupBoxEnevlopeFill.Controls.Add(this.label6);
            this.groupBoxEnevlopeFill.Controls.Add(this.bEnvelopeBrushColor);
            this.groupBoxEnevlopeFill.Controls.Add(this.bEnvelopePenColor);
            resources.ApplyResources(this.groupBoxEnevlopeFill, "groupBoxEnevlopeFill");
            this.groupBoxEnevlopeFill.Name = "groupBoxEnevlopeFill";
            this.groupBoxEnevlopeFill.TabStop = false;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // labelTransparency1
            // 
            resources.ApplyResources(this.labelTransparency1, "labelTransparency1");
            this.labelTransparency1.Name = "labelTransparency1";
            // 
            // nudEnvelopeBrushOpacity
            // 
            resources.ApplyResources(this.nudEnvelopeBrushOpacity, "nudEnvelopeBrushOpacity");
            this.nudEnvelopeBrushOpacity.Name = "nudEnvelopeBrushOpacity";
            // 
            // nudEnvelopePenOpacity
            // 
            resources.ApplyResources(this.nudEnvelopePenOpacity, "nudEnvelopePenOpacity");
            this.nudEnvelopePenOpacity.Name = "nudEnvelopePenOpacity";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // bEnvelopeBrushColor
            // 
            this.bEnvelopeBrushColor.BackColor = System.Drawing.Color.Yellow;
            this.bEnvelopeBrushColor.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bEnvelopeBrushColor, "bEnvelopeBrushColor");
            this.bEnvelopeBrushColor.Name = "bEnvelopeBrushColor";
            this.bEnvelopeBrushColor.UseVisualStyleBackColor = false;
            this.bEnvelopeBrushColor.Click += new System.EventHandler(this.bEnvelopeBrushColor_Click);
            // 
            // bEnvelopePenColor
            // 
            this.bEnvelopePenColor.BackColor = System.Drawing.Color.Yellow;
            this.bEnvelopePenColor.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bEnvelopePenColor, "bEnvelopePenColor");
            this.bEnvelopePenColor.Name = "bEnvelopePenColor";
            this.bEnvelopePenColor.UseVisualStyleBackColor = false;
            this.bEnvelopePenColor.Click += new System.EventHandler(this.bEnvelopePenColor_Click);
            // 
            // groupBoxSelectionPen
            // 
            this.groupBoxSelectionPen.Controls.Add(this.label17);
            this.groupBoxSelectionPen.Controls.Add(this.label16);
            this.groupBoxSelectionPen.Controls.Add(this.label13);
            this.groupBoxSelectionPen.Controls.Add(this.label12);
            this.groupBoxSelectionPen.Controls.Add(this.nudSelectionBrushOpacity);
            this.groupBoxSelectionPen.Controls.Add(this.nudSelectionPenOpacity);
            this.groupBoxSelectionPen.Controls.Add(this.label8);
            this.groupBoxSelectionPen.Controls.Add(this.label9);
            this.groupBoxSelectionPen.Controls.Add(this.bSelectionBrushColor);
            this.groupBoxSelectionPen.Controls.Add(this.bSelectionPenColor);
            resources.ApplyResources(this.groupBoxSelectionPen, "groupBoxSelectionPen");
            this.groupBoxSelectionPen.Name = "groupBoxSelectionPen";
            this.groupBoxSelectionPen.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // nudSelectionBrushOpacity
            // 
            resources.ApplyResources(this.nudSelectionBrushOpacity, "nudSelectionBrushOpacity");
            this.nudSelectionBrushOpacity.Name = "nudSelectionBrushOpacity";
            // 
            // nudSelectionPenOpacity
            // 
            resources.ApplyResources(this.nudSelectionPenOpacity, "nudSelectionPenOpacity");
            this.nudSelectionPenOpacity.Name = "nudSelectionPenOpacity";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // bSelectionBrushColor
            // 
            this.bSelectionBrushColor.BackColor = System.Drawing.Color.Yellow;
            this.bSelectionBrushColor.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSelectionBrushColor, "bSelectionBrushColor");
            this.bSelectionBrushColor.Name = "bSelectionBrushColor";
            this.bSelectionBrushColor.UseVisualStyleBackColor = false;
            this.bSelectionBrushColor.Click += new System.EventHandler(this.bSelectionBrushColor_Click);
            // 
            // bSelectionPenColor
            // 
            this.bSelectionPenColor.BackColor = System.Drawing.Color.Yellow;
            this.bSelectionPenColor.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bSelectionPenColor, "bSelectionPenColor");
            this.bSelectionPenColor.Name = "bSelectionPenColor";
            this.bSelectionPenColor.UseVisualStyleBackColor = false;
            this.bSelectionPenColor.Click += new System.EventHandler(this.bSelectionPenColor_Click);
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // ckb_VCP
            // 
            resources.ApplyResources(this.ckb_VCP, "ckb_VCP");
            this.ckb_VCP.Name = "ckb_VCP";
            this.ckb_VCP.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.bOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.setupTabContainer);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.panel1.ResumeLayout(false);
            this.setupTabContainer.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabCompanyInfo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxFirmenlogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CompanyLogo)).EndInit();
            this.tabColors.ResumeLayout(false);
            this.groupBoxMeltingPoint.ResumeLayout(false);
            this.groupBoxMeltingPoint.PerformLayout();
            this.groupBoxSensoren.ResumeLayout(false);
            this.groupBoxSensoren.PerformLayout();
            this.groupBoxEnevlopeFill.ResumeLayout(false);
            this.groupBoxEnevlopeFill.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnvelopeBrushOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEnvelopePenOpacity)).EndInit();
            this.groupBoxSelectionPen.ResumeLayout(false);
            this.groupBoxSelectionPen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelectionBrushOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSelectionPenOpacity)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
