/*
 * Edits one board's picture, five sensor names, five marker positions and an info text, working on
 * copies until SaveBoard writes them back. The constructor fills the controls and a local position
 * array from the board; a numbered button arms placement mode, and the next click on the picture
 * stores that sensor's position, which Paint then draws. Positions are kept relative to the image,
 * from 0 to 1 on each axis, with -1 meaning not placed, so they stay correct when the zoomed image
 * is resized. Each edit marks the shared AppDataState as modified; saving clears that flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Thermologger.Chart;
using ThermoLogger.ResourceFiles;
using ThermoLogger.Configuration;

namespace ThermoLogger.Controls {
	public partial class UcBoardDetail : UserControl {
		#region constructor and init methods
		/// <summary>
		/// Only used to fill the controls and to find, by its Name, the board in AppData that
		/// SaveBoard updates.
		/// </summary>
		private readonly Board _board;
		public UcBoardDetail(Board board) {
			InitializeComponent();
			_board = board;
			// Populate runs before the TextChanged handlers are attached, so filling in the stored
			// sensor names does not mark the data as modified.
			Populate();
			appDataState.AddControl(btnSave);

			// aus Designer entnommen und ersetzt Designer- Code
			btnSetPos1.Click += onChangeActiveSetIndex_Click;
			btnSetPos2.Click += onChangeActiveSetIndex_Click;
			btnSetPos3.Click += onChangeActiveSetIndex_Click;
			btnSetPos4.Click += onChangeActiveSetIndex_Click;
			btnSetPos5.Click += onChangeActiveSetIndex_Click;
			btnResetAll.Click += btnResetAll_Click;

			tbSensor1.TextChanged += tbSensorTextChanged;
			tbSensor2.TextChanged += tbSensorTextChanged;
			tbSensor3.TextChanged += tbSensorTextChanged;
			tbSensor4.TextChanged += tbSensorTextChanged;
			tbSensor5.TextChanged += tbSensorTextChanged;

			// Button colours match the colours Paint uses for the markers, so AppData.SensorColors
			// needs at least five entries.
			btnSetPos1.BackColor = AppData.SensorColors[0];
			btnSetPos2.BackColor = AppData.SensorColors[1];
			btnSetPos3.BackColor = AppData.SensorColors[2];
			btnSetPos4.BackColor = AppData.SensorColors[3];
			btnSetPos5.BackColor = AppData.SensorColors[4];

			gbImage.Text = ResxFrmMasterData._board_groupBoxImage;
			btnLoadImage.Text = ResxFrmMasterData._board_btnGrafikLaden;
			btnSave.Text = ResxFrmMasterData._board_btnSpeichern;
			btnCancel.Text = ResxFrmMasterData._board_btnSchliessen;
			btnResetAll.Text = ResxFrmMasterData._board_btnZuruecksetzen;
			lblInfoText.Text = ResxFrmMasterData._board_btnInfoText;
		}
		#endregion

		#region file and image methods
		private void btnLoadImage_Click(object sender, EventArgs e) {
			if (ofImage.ShowDialog() == DialogResult.OK) {
				// The picture is only replaced here; it reaches the board only when SaveBoard
				// copies it.
				pbImage.Load(ofImage.FileName);
				appDataState.SetModified();
			}
		}

		private void btnSave_Click(object sender, EventArgs e) {
			SaveBoard();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			ParentForm.Close();
		}
		#endregion

		#region diverse properties
		private AppData AppData {
			get { return ApplicationContextService.Get().AppData; }
		}

		private AppDataState appDataState { get { return AppDataState.Instance; } }

		/// <summary>
		/// Matches the Zoom size mode: the smaller of the two scale factors fits the whole image
		/// into the box. Example: a 200x100 image in a 312x427 box gives 1.56 and 4.27, so 1.56.
		/// Without an image it returns 1.
		/// </summary>
		protected double ImageZoomSize {
			get {
				if (pbImage.Image != null && pbImage.Image.Width > 0 && pbImage.Image.Height > 0) {
					var xScale = (double) pbImage.Width / pbImage.Image.Width;
					var yScale = (double) pbImage.Height / pbImage.Image.Height;
					return xScale < yScale ? xScale : yScale;
				}
				return 1;
			}
		}

		/// <summary>
		/// Centres the zoomed image. In the example above the zoomed size is 312x156, so the offset
		/// is (0, 135.5).
		/// </summary>
		protected PointF ImageZoomedOffset {
			get {
				if (pbImage.Image != null && pbImage.Image.Width > 0 && pbImage.Image.Height > 0) {
					double zoomedWidth = pbImage.Image.Width * ImageZoomSize;
					double zoomedHeight = pbImage.Image.Height * ImageZoomSize;
					return new PointF((float) ((pbImage.Width - zoomedWidth) / 2), (float) ((pbImage.Height - zoomedHeight) / 2));
				}
				return new PointF(0, 0);
			}
		}
		/// <summary>
		/// Five relative positions, one per sensor; -1 on an axis means the sensor is not placed.
		/// </summary>
		protected PointF[] SensorPosition;
		#endregion

		/// <summary>
		/// Holds a 1-based sensor number while placement mode is armed, and -1 otherwise.
		/// </summary>
		protected int _activeSetIndex = -1;

		private void pbImage_Paint(object sender, PaintEventArgs e) {
			if (SensorPosition != null && pbImage.Image != null && pbImage.Image.Width > 0 && pbImage.Image.Height > 0) {
				for (int i = 0; i < SensorPosition.Length; i++)
					if (SensorPosition[i].X >= 0 && SensorPosition[i].Y >= 0 && SensorPosition[i].X <= 1 && SensorPosition[i].Y <= 1) {
						SensorMarker.SensorDirection direction = SensorMarker.GetDirectionByRelPos(SensorPosition[i]);
						// Relative position times image size times zoom, plus the offset. In the
						// example, (0.5, 0.5) maps to (156, 78 + 135) = (156, 213).
						var position = new Point((int) Math.Round(SensorPosition[i].X * pbImage.Image.Width * ImageZoomSize) + (int) ImageZoomedOffset.X,
							(int) Math.Round(SensorPosition[i].Y * pbImage.Image.Height * ImageZoomSize) + (int) ImageZoomedOffset.Y);
						SensorMarker.DoPaint(e.Graphics, i, position, direction, AppData.SensorColors[i]);
					}
			}
		}

		private void pbImage_MouseClick(object sender, MouseEventArgs e) {
			// Clicks do nothing unless a position button has armed placement mode.
			if (_activeSetIndex > 0) {
				pbImage.Cursor = Cursors.Default;
				if (pbImage.Image != null && pbImage.Image.Width > 0 && pbImage.Image.Height > 0 && pbImage.Image.Width * ImageZoomSize > 0 &&
					pbImage.Image.Height * ImageZoomSize > 0) {
					int x = e.X - (int) ImageZoomedOffset.X;
					int y = e.Y - (int) ImageZoomedOffset.Y;
					// Reverses the Paint mapping. Clicks in the margins are clamped to 0 or 1, so
					// a stored position always lies on the image.
					SensorPosition[_activeSetIndex - 1].X = x < 0 ? 0 : x > pbImage.Image.Width * ImageZoomSize ? 1 : (float) (x / (pbImage.Image.Width * ImageZoomSize));
					SensorPosition[_activeSetIndex - 1].Y = y < 0 ? 0 : y > pbImage.Image.Height * ImageZoomSize ? 1 : (float) (y / (pbImage.Image.Height * ImageZoomSize));
					// Placement ends after one click; the button must be pressed again to move the
					// marker.
					_activeSetIndex = -1;
					pbImage.Refresh();

					appDataState.SetModified();
				}
			}
		}

		private void onChangeActiveSetIndex_Click(object sender, EventArgs e) {
			Button b = sender as Button;
			if (b != null) {
				try {
					// The Tag holds the sensor number 1 to 5. If the Tag is not a number, the
					// catch block leaves placement mode.
					if (Convert.ToInt32(b.Tag) > 0 && Convert.ToInt32(b.Tag) <= 5) {
						_activeSetIndex = Convert.ToInt32(b.Tag);
						// Clears the old position so the marker disappears until the next click
						// places it.
						SensorPosition[_activeSetIndex - 1].X = -1;
						SensorPosition[_activeSetIndex - 1].Y = -1;
						pbImage.Cursor = Cursors.Cross;
						pbImage.Refresh();
					}
				} catch {
					pbImage.Cursor = Cursors.Default;
					_activeSetIndex = -1;
				}
				// Runs even when the Tag is out of range or cannot be parsed.
				appDataState.SetModified();
			}
		}

		private void btnResetAll_Click(object sender, EventArgs e) {
			for (int i = 0; i < 5; i++) {
				SensorPosition[i] = new PointF(-1, -1);
			}

			// Setting these texts also raises tbSensorTextChanged.
			tbSensor1.Text = ExtChartConsts.DefaultProbeDescription[0];
			tbSensor2.Text = ExtChartConsts.DefaultProbeDescription[1];
			tbSensor3.Text = ExtChartConsts.DefaultProbeDescription[2];
			tbSensor4.Text = ExtChartConsts.DefaultProbeDescription[3];
			tbSensor5.Text = ExtChartConsts.DefaultProbeDescription[4];

			appDataState.SetModified();
			Refresh();
		}

		private void tbSensorTextChanged(object sender, EventArgs e) {
			appDataState.SetModified();
		}

		#region Methods related to populate form
		/// <summary>
		///     data are populated to a component
		/// </summary>
		private void Populate() {
			if (_board == null) return;

			// The array is cloned so that edits stay local until SaveBoard; any other length is
			// replaced by five unplaced positions.
			if (_board.SensorPositions != null && _board.SensorPositions.Length == 5)
				SensorPosition = (PointF[]) _board.SensorPositions.Clone();
			else
			{
				SensorPosition = new PointF[5];
				for (int i = 0; i < SensorPosition.Length; i++) SensorPosition[i] = new PointF(-1, -1);
			}
			tbInfotext.Text = _board.Infotext;

			if (_board.Image != null)
				pbImage.Image = new Bitmap(_board.Image);
			else
				pbImage.Image = null;

			// Names are only taken over when there are exactly five, and null entries keep the
			// text already in the box.
			if (_board.SensorNames.Length == 5) {
				if (_board.SensorNames[0] != null)
					tbSensor1.Text = _board.SensorNames[0];

				if (_board.SensorNames[1] != null)
					tbSensor2.Text = _board.SensorNames[1];

				if (_board.SensorNames[2] != null)
					tbSensor3.Text = _board.SensorNames[2];

				if (_board.SensorNames[3] != null)
					tbSensor4.Text = _board.SensorNames[3];

				if (_board.SensorNames[4] != null)
					tbSensor5.Text = _board.SensorNames[4];
			}
		}
		#endregion

		#region save and disabled methods
		public void SaveBoard() {
			// Looks up the stored board by name instead of writing to _board, then stores copies
			// of the array and the image.
			Board boardUpdate = AppData.Boards[_board.Name];

			// persist board member values....
			boardUpdate.SensorNames = new string[5];
			boardUpdate.SensorNames[0] = tbSensor1.Text;
			boardUpdate.SensorNames[1] = tbSensor2.Text;
			boardUpdate.SensorNames[2] = tbSensor3.Text;
			boardUpdate.SensorNames[3] = tbSensor4.Text;
			boardUpdate.SensorNames[4] = tbSensor5.Text;
			boardUpdate.SensorPositions = (PointF[]) SensorPosition.Clone();
			boardUpdate.Infotext = tbInfotext.Text;
			if (pbImage.Image != null) boardUpdate.Image = new Bitmap(pbImage.Image); else boardUpdate.Image = null;
			
			// Saves the whole AppData, not just this board.
			new AppDataService().Save(AppData);
			appDataState.SetUnmodified();
		}

		/// <summary>
		/// Turns the control into a read-only view: the action buttons are hidden and all inputs
		/// are disabled.
		/// </summary>
		public void Disable() {
			btnCancel.Visible = false;
			btnLoadImage.Visible = false;
			btnSave.Visible = false;
			btnResetAll.Visible = false;
			tbInfotext.Enabled = false;
			btnSetPos1.Enabled = false;
			btnSetPos2.Enabled = false;
			btnSetPos3.Enabled = false;
			btnSetPos4.Enabled = false;
			btnSetPos5.Enabled = false;
			tbSensor1.Enabled = false;
			tbSensor2.Enabled = false;
			tbSensor3.Enabled = false;
			tbSensor4.Enabled = false;
			tbSensor5.Enabled = false;
		}
		#endregion
	}
}
