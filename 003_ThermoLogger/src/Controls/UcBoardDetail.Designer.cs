using ThermoLogger.ResourceFiles;

namespace ThermoLogger.Controls {
	partial class UcBoardDetail {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.pbImage = new System.Windows.Forms.PictureBox();
			this.tbSensor5 = new System.Windows.Forms.TextBox();
			this.btnSetPos2 = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.lblInfoText = new System.Windows.Forms.Label();
			this.btnSetPos4 = new System.Windows.Forms.Button();
			this.btnSetPos1 = new System.Windows.Forms.Button();
			this.btnResetAll = new System.Windows.Forms.Button();
			this.ofImage = new System.Windows.Forms.OpenFileDialog();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSetPos3 = new System.Windows.Forms.Button();
			this.tbSensor1 = new System.Windows.Forms.TextBox();
			this.btnLoadImage = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tbInfotext = new System.Windows.Forms.TextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.gbImage = new System.Windows.Forms.GroupBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tbSensor4 = new System.Windows.Forms.TextBox();
			this.tbSensor2 = new System.Windows.Forms.TextBox();
			this.btnSetPos5 = new System.Windows.Forms.Button();
			this.tbSensor3 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
			this.panel3.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.gbImage.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbImage
			// 
			this.pbImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pbImage.Location = new System.Drawing.Point(10, 23);
			this.pbImage.Name = "pbImage";
			this.pbImage.Size = new System.Drawing.Size(312, 427);
			this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbImage.TabIndex = 0;
			this.pbImage.TabStop = false;
			this.pbImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbImage_MouseClick);
			this.pbImage.Paint += new System.Windows.Forms.PaintEventHandler(this.pbImage_Paint);
			// 
			// tbSensor5
			// 
			this.tbSensor5.Location = new System.Drawing.Point(38, 122);
			this.tbSensor5.Name = "tbSensor5";
			this.tbSensor5.Size = new System.Drawing.Size(189, 20);
			this.tbSensor5.TabIndex = 9;
			this.tbSensor5.Text = "Sensor 5";
			// 
			// btnSetPos2
			// 
			this.btnSetPos2.BackColor = System.Drawing.Color.DimGray;
			this.btnSetPos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetPos2.ForeColor = System.Drawing.Color.White;
			this.btnSetPos2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSetPos2.Location = new System.Drawing.Point(13, 42);
			this.btnSetPos2.Name = "btnSetPos2";
			this.btnSetPos2.Size = new System.Drawing.Size(17, 23);
			this.btnSetPos2.TabIndex = 2;
			this.btnSetPos2.Tag = "2";
			this.btnSetPos2.Text = "2";
			this.btnSetPos2.UseVisualStyleBackColor = false;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSave.Location = new System.Drawing.Point(428, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 13;
			this.btnSave.Text = ResxFrmMasterData._board_btnSpeichern;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lblInfoText
			// 
			this.lblInfoText.AutoSize = true;
			this.lblInfoText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblInfoText.Location = new System.Drawing.Point(13, 10);
			this.lblInfoText.Name = "lblInfoText";
			this.lblInfoText.Size = new System.Drawing.Size(42, 13);
			this.lblInfoText.TabIndex = 15;
			this.lblInfoText.Text = "Infotext";
			// 
			// btnSetPos4
			// 
			this.btnSetPos4.BackColor = System.Drawing.Color.DimGray;
			this.btnSetPos4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetPos4.ForeColor = System.Drawing.Color.White;
			this.btnSetPos4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSetPos4.Location = new System.Drawing.Point(13, 94);
			this.btnSetPos4.Name = "btnSetPos4";
			this.btnSetPos4.Size = new System.Drawing.Size(17, 23);
			this.btnSetPos4.TabIndex = 6;
			this.btnSetPos4.Tag = "4";
			this.btnSetPos4.Text = "4";
			this.btnSetPos4.UseVisualStyleBackColor = false;
			// 
			// btnSetPos1
			// 
			this.btnSetPos1.BackColor = System.Drawing.Color.DimGray;
			this.btnSetPos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetPos1.ForeColor = System.Drawing.Color.White;
			this.btnSetPos1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSetPos1.Location = new System.Drawing.Point(13, 16);
			this.btnSetPos1.Name = "btnSetPos1";
			this.btnSetPos1.Size = new System.Drawing.Size(17, 23);
			this.btnSetPos1.TabIndex = 0;
			this.btnSetPos1.Tag = "1";
			this.btnSetPos1.Text = "1";
			this.btnSetPos1.UseVisualStyleBackColor = false;
			// 
			// btnResetAll
			// 
			this.btnResetAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnResetAll.Location = new System.Drawing.Point(16, 149);
			this.btnResetAll.Name = "btnResetAll";
			this.btnResetAll.Size = new System.Drawing.Size(98, 23);
			this.btnResetAll.TabIndex = 10;
			this.btnResetAll.Text = ResxFrmMasterData._board_btnZuruecksetzen;
			this.btnResetAll.UseVisualStyleBackColor = true;
			// 
			// ofImage
			// 
			this.ofImage.Filter = "All image files|*.gif;*.jpg;*.jpeg;*.bmp;*.wmf;*.png|Compuserve GIF|*.gif|JPEG|*.jpg;*.jpeg;|Windows Images|*.bmp;*.wmf|Portable Network Graphics|*.png";
			this.ofImage.RestoreDirectory = true;
			this.ofImage.Title = ResxFrmMasterData._board_btnGrafikLaden;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(509, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = ResxFrmMasterData._board_btnSchliessen;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSetPos3
			// 
			this.btnSetPos3.BackColor = System.Drawing.Color.DimGray;
			this.btnSetPos3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetPos3.ForeColor = System.Drawing.Color.White;
			this.btnSetPos3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSetPos3.Location = new System.Drawing.Point(13, 68);
			this.btnSetPos3.Name = "btnSetPos3";
			this.btnSetPos3.Size = new System.Drawing.Size(17, 23);
			this.btnSetPos3.TabIndex = 4;
			this.btnSetPos3.Tag = "3";
			this.btnSetPos3.Text = "3";
			this.btnSetPos3.UseVisualStyleBackColor = false;
			// 
			// tbSensor1
			// 
			this.tbSensor1.Location = new System.Drawing.Point(38, 18);
			this.tbSensor1.Name = "tbSensor1";
			this.tbSensor1.Size = new System.Drawing.Size(189, 20);
			this.tbSensor1.TabIndex = 1;
			this.tbSensor1.Text = "Sensor 1";
			// 
			// btnLoadImage
			// 
			this.btnLoadImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnLoadImage.Location = new System.Drawing.Point(12, 16);
			this.btnLoadImage.Name = "btnLoadImage";
			this.btnLoadImage.Size = new System.Drawing.Size(96, 23);
			this.btnLoadImage.TabIndex = 12;
			this.btnLoadImage.Text = ResxFrmMasterData._board_btnGrafikLaden;
			this.btnLoadImage.UseVisualStyleBackColor = true;
			this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.panel3.Controls.Add(this.tbInfotext);
			this.panel3.Controls.Add(this.lblInfoText);
			this.panel3.Location = new System.Drawing.Point(9, 201);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(10);
			this.panel3.Size = new System.Drawing.Size(239, 248);
			this.panel3.TabIndex = 16;
			// 
			// tbInfotext
			// 
			this.tbInfotext.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbInfotext.BackColor = System.Drawing.Color.White;
			this.tbInfotext.Location = new System.Drawing.Point(16, 27);
			this.tbInfotext.Multiline = true;
			this.tbInfotext.Name = "tbInfotext";
			this.tbInfotext.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbInfotext.Size = new System.Drawing.Size(211, 208);
			this.tbInfotext.TabIndex = 16;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(10);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.AutoScroll = true;
			this.splitContainer1.Panel1.Controls.Add(this.gbImage);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.panel4);
			this.splitContainer1.Panel2.Controls.Add(this.panel3);
			this.splitContainer1.Size = new System.Drawing.Size(604, 460);
			this.splitContainer1.SplitterDistance = 332;
			this.splitContainer1.TabIndex = 18;
			// 
			// gbImage
			// 
			this.gbImage.AutoSize = true;
			this.gbImage.Controls.Add(this.pbImage);
			this.gbImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gbImage.Location = new System.Drawing.Point(0, 0);
			this.gbImage.Margin = new System.Windows.Forms.Padding(10);
			this.gbImage.Name = "gbImage";
			this.gbImage.Padding = new System.Windows.Forms.Padding(10);
			this.gbImage.Size = new System.Drawing.Size(332, 460);
			this.gbImage.TabIndex = 4;
			this.gbImage.TabStop = false;
			this.gbImage.Text = "Platine/Sensoren";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.tbSensor5);
			this.panel4.Controls.Add(this.btnSetPos2);
			this.panel4.Controls.Add(this.btnSetPos4);
			this.panel4.Controls.Add(this.btnSetPos1);
			this.panel4.Controls.Add(this.btnResetAll);
			this.panel4.Controls.Add(this.btnSetPos3);
			this.panel4.Controls.Add(this.tbSensor1);
			this.panel4.Controls.Add(this.tbSensor4);
			this.panel4.Controls.Add(this.tbSensor2);
			this.panel4.Controls.Add(this.btnSetPos5);
			this.panel4.Controls.Add(this.tbSensor3);
			this.panel4.Location = new System.Drawing.Point(9, 7);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(239, 188);
			this.panel4.TabIndex = 17;
			// 
			// tbSensor4
			// 
			this.tbSensor4.Location = new System.Drawing.Point(38, 96);
			this.tbSensor4.Name = "tbSensor4";
			this.tbSensor4.Size = new System.Drawing.Size(189, 20);
			this.tbSensor4.TabIndex = 7;
			this.tbSensor4.Text = "Sensor 4";
			// 
			// tbSensor2
			// 
			this.tbSensor2.Location = new System.Drawing.Point(38, 44);
			this.tbSensor2.Name = "tbSensor2";
			this.tbSensor2.Size = new System.Drawing.Size(189, 20);
			this.tbSensor2.TabIndex = 3;
			this.tbSensor2.Text = "Sensor 2";
			// 
			// btnSetPos5
			// 
			this.btnSetPos5.BackColor = System.Drawing.Color.DimGray;
			this.btnSetPos5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetPos5.ForeColor = System.Drawing.Color.White;
			this.btnSetPos5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSetPos5.Location = new System.Drawing.Point(13, 120);
			this.btnSetPos5.Name = "btnSetPos5";
			this.btnSetPos5.Size = new System.Drawing.Size(17, 23);
			this.btnSetPos5.TabIndex = 8;
			this.btnSetPos5.Tag = "5";
			this.btnSetPos5.Text = "5";
			this.btnSetPos5.UseVisualStyleBackColor = false;
			// 
			// tbSensor3
			// 
			this.tbSensor3.Location = new System.Drawing.Point(38, 70);
			this.tbSensor3.Name = "tbSensor3";
			this.tbSensor3.Size = new System.Drawing.Size(189, 20);
			this.tbSensor3.TabIndex = 5;
			this.tbSensor3.Text = "Sensor 3";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Controls.Add(this.btnLoadImage);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 460);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(604, 52);
			this.panel2.TabIndex = 19;
			// 
			// UcBoardDetail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.panel2);
			this.Name = "UcBoardDetail";
			this.Size = new System.Drawing.Size(604, 512);
			((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.gbImage.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.PictureBox pbImage;
		private System.Windows.Forms.TextBox tbSensor5;
		private System.Windows.Forms.Button btnSetPos2;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label lblInfoText;
		private System.Windows.Forms.Button btnSetPos4;
		private System.Windows.Forms.Button btnSetPos1;
		private System.Windows.Forms.Button btnResetAll;
		private System.Windows.Forms.OpenFileDialog ofImage;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSetPos3;
		private System.Windows.Forms.TextBox tbSensor1;
		private System.Windows.Forms.Button btnLoadImage;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox gbImage;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox tbSensor4;
		private System.Windows.Forms.TextBox tbSensor2;
		private System.Windows.Forms.Button btnSetPos5;
		private System.Windows.Forms.TextBox tbSensor3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox tbInfotext;
	}
}
