using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

using ThermoLogger;

namespace Thermologger.Chart
{
    [Localizable(true)]
    public class ExtChart : UserControl, IChart
    {
        #region private parameter

        //private parameter um die Attribute zu setzen, siehe auch später als Property zu finden

        //Chart data is hidden
        protected bool _HideChartData = false;
        //marge von left ChartData
        private int m_MarginLeft = 60;
        //marge von right ChartData
        private int m_MarginRight = 40;
        //marge von top ChartData
        private int m_MarginTop = 40;
        //marge von bottom ChartMarge
        private int m_MarginBottom = 40;
        //sets the grid start value
        protected Point _gridMin = new Point(0, 0);
        //sets Chart grid end value
        protected Point _gridMax = new Point(100, 100);
        protected int _GridStartX = 0;
        protected double _GridStartY = 0;

        //sets the chart background start color
        private Color _backGroundChartStartColor = Color.FromKnownColor(KnownColor.Control);
        //sets the chart background end color
        private Color m_ChartBackgroundEndColor = Color.FromKnownColor(KnownColor.Control);
        //sets the chart background gradient mode
        private LinearGradientMode m_ChartBackgroundGradientMode = LinearGradientMode.ForwardDiagonal;

        //gets or sets the x-caption
        public string _CaptionX = ResourceFiles.ResxChart.CHART_DEFAULT_CAPTION_X;
        // gets or sets the y-caption
        public string _CaptionY = ResourceFiles.ResxChart.CHART_DEFAULT_CAPTION_Y;

        //Envelope
        public Envelope Envelope = new Envelope();

        //TickDivisor is used to override default unit scale division
        private double _tickDivisor = 80;
        //TickDivisorReference is used to override default y unit scale
        private double _tickDivisorReference = 80;

        //Show the envelope
        protected bool _ShowEnvelope = true;

        //Melting point
        protected decimal _meltingPoint = 200.0m;
        //zeigt den Schmelzpunkt im Chart an
        protected bool _ShowMeltingPoint = true;
        //Color of Line for Melting Point
        public Color MeltingPointColor = ExtChartConsts.MeltingPointColor;

        protected ZoneList _Zones = new ZoneList();
        protected decimal[] _ZoneTimes;

        //x-caption offset
        public Point _CaptionXOffset = new Point(0, 0);
        //y-caption offset
        public Point _CaptionYOffset = new Point(0, 0);
        //grid-unit to pixel ratio
        public PointF _GridScale = new PointF(1, 1);
        //sets y-component-scale to scale larger y-values lager than the size of the content area
        protected bool m_UseComponentScaleY = true;
        //selected Region
        protected ThermoLogger.Region _selectedRegion;
        //sets x-component-scale to scale larger x-values lager than the size of the content area
        protected bool m_UseComponentScaleX = false;
        //Punktesets
        private PointSets _pointSets = new PointSets();

        //sets the inner component margin distance
        protected Point InnerComponentMargin = new Point(60, 60);

        //gets or sets the paint info object
        PaintInfoData _paintInfo;

        //sets the font for the captions
        public Font FontType = new Font("Arial", 10);
        //Pen for Axis
        private Pen penAxis = new Pen(Color.FromKnownColor(KnownColor.ControlDarkDark), 1);

        //zeichnet die ausgewählte Region
        private DrawerRegion _drawerRegion;
        //zeichnet die Zonen
        private DrawerZone _drawerZone;
        //zeichnet die Hüllkurve
        private DrawerEnvelope _drawerEnvelope;

        #endregion

        #region Properties

        //gibt an, ob Chartdaten angezeigt werden, oder nicht
        public bool HideData { get { return _HideChartData; } set { _HideChartData = value; } }

        /// <summary>
        /// Envelope control
        /// </summary>
        public bool ShowEnvelope { get { return _ShowEnvelope; } set { _ShowEnvelope = value; } }

        /// <summary>
        /// shows the meltingpoint
        /// </summary>
        public bool ShowMeltingPoint { get { return _ShowMeltingPoint; } set { _ShowMeltingPoint = value; } }

        /// <summary>
        /// sets the x offset for the x caption
        /// </summary>
        public Point CaptionXOffset { get { return _CaptionXOffset; } set { _CaptionXOffset = value; } }

        /// <summary>
        /// sets the x offset for the y caption
        /// </summary>
        public Point CaptionYOffset { get { return _CaptionYOffset; } set { _CaptionYOffset = value; } }

        #endregion Properties

        #region MouseWheel Scroll Event
        protected void ExtChart_MouseWheel(object sender, MouseEventArgs e)
        {
            if (MouseWheelScroll != null)
                MouseWheelScroll(sender, e);
        }

        public event MouseEventHandler MouseWheelScroll;
        #endregion

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ExtChart()
        {
            InitializeComponent();
            this.MouseWheel += new MouseEventHandler(ExtChart_MouseWheel);
            // _paintInfo is used in place (the screen paint writes into it on each paint), so only
            // the printing flag needs to be set once here.
            _paintInfo.IsPrinting = false;
            _drawerRegion = new DrawerRegion(this);
            _drawerZone = new DrawerZone(this);
            _drawerEnvelope = new DrawerEnvelope(this);
            _selectedRegion = new ThermoLogger.Region(this);
            // Opaque and AllPaintingInWmPaint skip the background erase. DoPaint must clear the
            // whole area itself, which it does with graphics.Clear.
            this.SetStyle(ControlStyles.UserPaint // The control paints itself rather than the operating system doing so.
                        | ControlStyles.Opaque // The control does not paint the background of the control.
                        | ControlStyles.AllPaintingInWmPaint, // The control ignores the WM_ERASEBKGND Window message to reduce flicker. UserPaint must also be set to true.
                          true);
        }

        /// <summary>
        /// Als Fallbackfunktion die Ressourcen freigeben
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                penAxis.Dispose();
                FontType.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private VScrollBar vScrollBar;
        private HScrollBar hScrollBar;

        private void InitializeComponent()
        {
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar
            // 
            this.vScrollBar.LargeChange = 1;
            this.vScrollBar.Location = new System.Drawing.Point(266, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(17, 200);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.Value = 100;
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // hScrollBar
            // 
            this.hScrollBar.LargeChange = 1;
            this.hScrollBar.Location = new System.Drawing.Point(0, 199);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(264, 17);
            this.hScrollBar.TabIndex = 2;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // ExtChart
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.hScrollBar);
            this.Controls.Add(this.vScrollBar);
            this.Name = "ExtChart";
            this.Size = new System.Drawing.Size(280, 216);
            this.Resize += new System.EventHandler(this.ExtChart_Resize);
            this.Load += new System.EventHandler(this.ExtChart_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ExtChart_Paint);
            this.ResumeLayout(false);
        }
        #endregion

        //getter und setter um Attribute zu setzen und auszugeben

        #region Chart Background Gradient Colors

        /// <summary>
        /// Start Color
        /// </summary>
        public Color ChartBackgroundStartColor { get { return _backGroundChartStartColor; } set { _backGroundChartStartColor = value; Invalidate(); } }

        /// <summary>
        /// End Color
        /// </summary>
        public Color ChartBackgroundEndColor { get { return m_ChartBackgroundEndColor; } set { m_ChartBackgroundEndColor = value; Invalidate(); } }

        /// <summary>
        /// Color Direction
        /// </summary>
        public LinearGradientMode ChartBackgroundGradientMode { get { return m_ChartBackgroundGradientMode; } set { m_ChartBackgroundGradientMode = value; Invalidate(); } }

        #endregion

        //gets or sets the TickDivisor
        public double TickDivisor { get { return _tickDivisor; } set { _tickDivisor = value; } }
        //gets or sets the TickDivisorReference
        public double TickDivisorReference { get { return _tickDivisorReference; } set { _tickDivisorReference = value; } }

        #region  Doublebuffering
        //setzt die m_DoubleBuffer variable und die zugehörigen Control-Styles
        public bool DoubleBuffer
        {
            get { return m_DoubleBuffer; }
            set
            {
                m_DoubleBuffer = value;
                // Only the double buffer is switched: UserPaint and AllPaintingInWmPaint, which the
                // constructor set together with Opaque, stay on so the chart still paints itself.
                this.SetStyle(ControlStyles.DoubleBuffer, value);
                this.Invalidate();
            }
        }
        protected bool m_DoubleBuffer;
        #endregion

        #region Margin Properties

        //gets or sets the MarginLeft
        public int MarginLeft { get { return m_MarginLeft; } set { m_MarginLeft = value; Invalidate(); } }

        //gets or sets MarginTop
        public int MarginTop { get { return m_MarginTop; } set { m_MarginTop = value; Invalidate(); } }

        //gets or sets MarginRight
        public int MarginRight { get { return m_MarginRight; } set { m_MarginRight = value; Invalidate(); } }

        //gets or sets MarginBottom
        public int MarginBottom { get { return m_MarginBottom; } set { m_MarginBottom = value; Invalidate(); } }

        #endregion

        #region Grid Properties
        //gets or sets the grid start value
        public Point GridMin { get { return _gridMin; } set { _gridMin = value; Invalidate(); } }

        //gets or sets the grid end value
        public Point GridMax { get { return _gridMax; } set { _gridMax = value; Invalidate(); } }

        //gets or sets the MeltingPoint
        public decimal MeltingPoint { get { return _meltingPoint; } set { _meltingPoint = value; } }

        #endregion

        #region Zone Properties

        /// <summary>
        /// gets or sets the ZoneList
        /// </summary>
        public ZoneList Zones
        {
            get { return _Zones; }
            set
            {
                // An empty or null list becomes a fresh empty ZoneList. A non-empty list is
                // copied, so later changes to the caller's list do not affect the chart.
                if (value != null && value.Count > 0)
                    _Zones = new ZoneList(value);
                else
                    _Zones = new ZoneList();
                Invalidate();
            }
        }

        /// <summary>
        /// gets or sets an array of times which are assigned to the zones created with a ZoneProvider
        /// </summary>
        public decimal[] ZoneTimes
        {
            get
            {
                return this._ZoneTimes;
            }
            set
            {
                // The times are copied into a new array. An empty array is stored as null, so
                // readers must handle null.
                if (value != null && value.Length > 0)
                {
                    this._ZoneTimes = new decimal[value.Length];
                    value.CopyTo(this._ZoneTimes, 0);
                }
                else
                {
                    this._ZoneTimes = null;
                }
                Invalidate();
            }
        }

        #endregion

        #region Region Functions
        /// <summary>
        /// Clears the region
        /// </summary>
        public void ClearRegion()
        {
            _selectedRegion.IsSet = false;
            // Start and End are reset together with IsSet, so a later SetSelectedRegion with bad
            // input leaves no stale bounds.
            _selectedRegion.Start = 0;
            _selectedRegion.End = 0;
        }
        #endregion

        #region Component2Grid Value Conversion

        /// <summary>
        /// Konvertiert den X für den Mauszeiger umgerechnet in die Chart Grid Koordinaten
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        public double Component2GridX(int X)
        {
            // This is the inverse of the X mapping, using TotalScale. It does not subtract
            // this.Left the way TranslateGrid2Component adds it.
            return (X - this.MarginLeft) / this.TotalScale.X + this.GridStart.X;
        }

        /// <summary>
        /// Konvertiert den Y für den Mauszeiger umgerechnet in die Chart Grid Koordinaten
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        public double Component2GridY(int Y)
        {
            // TotalScale never returns a value <= 0, so the else branch is only a guard against
            // division by zero.
            if (this.TotalScale.Y > 0)
                //in der Berechnung wird die Höhe der Zonenanzeige und die obere Margin hinzugefügt
                return Math.Round((this.CanvasSize.Height + this.MarginTop + this._drawerZone.ZoneHeight - Y) / this.TotalScale.Y + this.GridStart.Y, 1);
            else
                return 0;
        }

        #endregion

        #region Grid2Component Value Conversion

        /// <summary>
        /// Konvertiert die Grid-Koordinaten für X in die Chart-Koordinaten zurück
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public int Grid2ComponentX(int x)
        {
            return this.TranslateGrid2Component(x, 0).X;
        }

        /// <summary>
        /// Konvertiert die Grid-Koordinaten für Y in die Chart-Koordinaten zurück
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Grid2ComponentY(int y)
        {
            return this.TranslateGrid2Component(0, y).Y;
        }

        /// <summary>
        /// Konvertiert die Grid-Koordinaten für X in die Chart-Koordinaten zurück mit Double-Ergebnis
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public double Grid2ComponentXDouble(double x)
        {
            return this.TranslateGrid2ComponentDouble(x, 0).X;
        }

        /// <summary>
        /// Konvertiert die Grid-Koordinaten für Y in die Chart-Koordinaten zurück mit Double-Ergebnis
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public double Grid2ComponentYDouble(double y)
        {
            return this.TranslateGrid2ComponentDouble(0, y).Y;
        }

        #endregion

        /// <summary>
        /// Setzt die zwei Punkte, die eine Region bilden, die vernebelt werden kann.
        /// Ist Start oder End negativ, dann wird die Region gelöscht.
        /// Ist Start > End werden beide Werte getauscht.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void SetSelectedRegion(int start, int end)
        {
            // If either bound is negative, ClearRegion resets IsSet to false right after it is set
            // here. Otherwise the bounds are ordered so that Start <= End.
            _selectedRegion.IsSet = true;
            if (start < 0 || end < 0)
            {
                this.ClearRegion();
            }
            else
            {
                _selectedRegion.Start = Math.Min(start, end);
                _selectedRegion.End = Math.Max(start, end);
            }
        }

        /// <summary>
        /// gets the selected region
        /// </summary>
        public ThermoLogger.Region SelectedRegion
        {
            get
            {
                return this._selectedRegion;
            }
        }

        /// <summary>
        /// Legt fest, bei welchem X und Y Wert der Ursprung liegen soll
        /// </summary>
        public PointF GridStart
        {
            get
            {
                return new PointF(_GridStartX, (float)_GridStartY);
            }
            set
            {
                // The X start is stored as an int, rounded away from fractions, so horizontal
                // scrolling moves in whole grid units. The Y start keeps its fraction.
                _GridStartX = Convert.ToInt32(Math.Round(value.X));
                _GridStartY = value.Y;
            }
        }

        /// <summary>
        /// Setzt einen neuen GridScale
        ///  - setzt ihn auf 1 wenn Werte kleiner oder gleich 0 definiert sind. Sonst kommt es zu einer Division durch 0
        /// </summary>
        /// <param name="value">X and Y value of the new grid scale, which is set</param>
        /// <returns>the new actually valid grid scale</returns>
        public PointF SetGridScale(PointF value)
        {
            // A non-positive scale is replaced by 1 because later code divides by it. The adjusted
            // value is returned so the caller sees the scale that was actually applied.
            if (value.X <= 0) value.X = 1;
            if (value.Y <= 0) value.Y = 1;

            _GridScale = value;
            return value;
        }

        /// <summary>
        /// Legt das Verhältnis von Grid-Einheit zu Pixel fest
        /// 
        /// Neuer GridScale wird eingesetzt, Scrollbars werden gesetzt und es wird neu gezeichnet
        /// </summary>
        public PointF GridScale
        {
            get { return _GridScale; }
            set
            {
                SetGridScale(value);
                // The scrollbars depend on VisibleCanvasSize, which changes with the scale, so
                // they are recomputed before repainting.
                UpdateScrollBars();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Bestimmt die Anzahl der Grid-Einheiten, die in X bzw. Y sichtbar sind
        /// </summary>
        [Browsable(false)] // Eigenschaft wird im Windows.Forms-Designer nicht angezeigt/editierbar
        public Point GridVisibleUnits
        {
            get
            {
                // Floor is used so only grid units that fit completely are counted. The value uses
                // GridScale alone, without the component scale.
                return new Point((int)Math.Floor(CanvasSize.Width / _GridScale.X), (int)Math.Floor((double)CanvasSize.Height / (double)_GridScale.Y));
            }
        }


        /// <summary>
        /// Sets the x-component-scale to 
        /// true: scale larger x-values lager than the size of the content area 
        /// false: cut off all x-values larger larger than the size of the content area 
        /// </summary>
        public bool UseComponentScaleX
        {
            get { return m_UseComponentScaleX; }
            set { m_UseComponentScaleX = value; Invalidate(); }
        }


        /// <summary>
        /// Sets the y-component-scale to 
        /// true: scale larger y-values lager than the size of the content area 
        /// false: cut off all y-values larger larger than the size of the content area 
        /// </summary>
        public bool UseComponentScaleY
        {
            get { return m_UseComponentScaleY; }
            set { m_UseComponentScaleY = value; Invalidate(); }
        }

        /// <summary>
        /// Sets the PointSet
        /// </summary>
        [Browsable(false)] // Eigenschaft wird im Windows.Forms-Designer nicht angezeigt/editierbar
        public PointSets PointSets
        {
            get { return _pointSets; }
            set { _pointSets = value; }
        }

        /// <summary>
        /// Calculate the component to grid scale by dividing
        /// the component size through the grid size
        /// </summary>
        /// <returns></returns>
        public PointF GetComponentScale(Point maxPoint)
        {
            // When component scaling is on, the whole grid range up to maxPoint is stretched onto
            // the canvas, for example a canvas 500 wide with maxPoint.X 100 gives 5. When it is
            // off, the factor is 1 and only GridScale applies. A maxPoint component of 0 yields
            // infinity.
            return new PointF(m_UseComponentScaleX ? (float)CanvasSize.Width / maxPoint.X : 1f,
                m_UseComponentScaleY ? (float)CanvasSize.Height / maxPoint.Y : 1f);
        }

        /// <summary>  
        /// Depending on its associated boolean, it calculates the gridScale by dividing
        /// the component size through the grid size
        /// </summary>
        /// <returns></returns>
        public PointF GetComponentScale()
        {
            return this.GetComponentScale(_gridMax);
        }

        /// <summary>
        /// product of component scale and grid scale, never smaller than or equal to 0
        /// </summary>
        [Browsable(false)]
        public PointF TotalScale
        {
            get
            {
                PointF compScale = GetComponentScale();

                // Values <= 0 are replaced by 1 so that callers can divide by the total scale. NaN
                // is not caught by these checks.
                PointF totalScale = new PointF(compScale.X * GridScale.X, compScale.Y * GridScale.Y);
                if (totalScale.X <= 0) totalScale.X = 1;
                if (totalScale.Y <= 0) totalScale.Y = 1;
                return totalScale;
            }
        }


        /// <summary>
        /// the scale which fits the whole grid into the canvas size
        /// </summary>
        [Browsable(false)]
        public SizeF BestScaleToFit
        {
            get
            {
                return GetBestScale(new SizeF(_gridMax.X, _gridMax.Y));
            }
        }

        /// <summary>
        /// Calculates the best scale for the given dimensions and the current canvas size
        /// </summary>
        /// <param name="ScaleDimensions"></param>
        /// <returns></returns>
        public SizeF GetBestScale(SizeF ScaleDimensions)
        {
            // A zero grid dimension gives infinity here. This value is not checked.
            return new SizeF(CanvasSize.Width / ScaleDimensions.Width,
                CanvasSize.Height / ScaleDimensions.Height);
        }

        /// <summary>
        /// Calculates the final size for the chart drawing canvas
        /// </summary>
        [Browsable(false)] // Eigenschaft wird im Windows.Forms-Designer nicht angezeigt/editierbar
        public Size CanvasSize
        {
            get
            {
                // The canvas is the control area minus both scrollbars, the four margins and the
                // zone band above the plot. It can become zero or negative on a small control, and
                // DoPaint then skips drawing.
                return new Size(Width - vScrollBar.Width - MarginLeft - MarginRight,
                    Height - hScrollBar.Height - MarginTop - this._drawerZone.ZoneHeight - MarginBottom);
            }
        }

        /// <summary>
        /// Calculates the dimensions of visible grid area that may be shown in the canvas size region
        /// </summary>
        [Browsable(false)] // Eigenschaft wird im Windows.Forms-Designer nicht angezeigt/editierbar
        public Size VisibleCanvasSize
        {
            get
            {
                // Unlike GridVisibleUnits, this uses TotalScale and rounds rather than floors.
                return new Size((int)Math.Round((double)CanvasSize.Width / TotalScale.X), (int)Math.Round(CanvasSize.Height / TotalScale.Y));
            }
        }


        /// <summary>
        /// Translates grid coordinates into on-screen component coordinates
        /// NOTAT: das chart control hat oben links einen 0,0 koordinaten Ursprung.
        /// Y-Koordinaten werden daher von this.Height aus nach oben gerechnet.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public Point TranslateGrid2Component(int x, double y)
        {
            PointF comp = GetComponentScale();
            return new Point()
            {
                X = (Convert.ToInt32(Math.Round((x - _GridStartX) * GridScale.X * comp.X)) + m_MarginLeft + this.Left),
                Y = (int)(this.Height - m_MarginBottom - Math.Round(y * GridScale.Y * comp.Y))
            };
        }

        /// <summary>
        /// Translates grid coordinates into on-screen component coordinates
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>double-value of translated point</returns>
        public PointF TranslateGrid2ComponentDouble(double x, double y)
        {
            PointF comp = GetComponentScale();
            return new PointF()
            {
                X = (float)((x - _GridStartX) * GridScale.X * comp.X + m_MarginLeft + this.Left),
                Y = (float)(this.Height - m_MarginBottom - Math.Round(y * GridScale.Y * comp.Y))
            };
        }

        /// <summary>
        /// Performs different functions depending on whether doubleBuffering is turned on or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtChart_Load(object sender, EventArgs e)
        {
            // The DoubleBuffer value set before Load decides the styles used here. ResizeRedraw is
            // set in both cases so the chart repaints fully on resize.
            if (m_DoubleBuffer)
            {
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true); //set the style control's double buffer to true
            }
            else
            {
                this.SetStyle(ControlStyles.ResizeRedraw, true);
            }
            this.UpdateStyles();
        }

        /// <summary>
        /// Returns the dimension and upper left spot of the drawing area.
        /// </summary>
        /// <param name="PaintRect"></param>
        /// <returns></returns>
        public Rectangle GetDrawingCanvasRect(Rectangle PaintRect)
        {
            return
                new Rectangle(new Point(PaintRect.Left + InnerComponentMargin.X, PaintRect.Top + InnerComponentMargin.Y),
                new Size(PaintRect.Width - 2 * InnerComponentMargin.X, PaintRect.Height - 2 * InnerComponentMargin.Y));
        }

        /// <summary>
        /// Returns the dimension and upper left spot of the drawing area.
        /// </summary>
        /// <returns></returns>
        public Rectangle GetDrawingCanvasRect()
        {
            return GetDrawingCanvasRect(new Rectangle(this.Left, this.Top, this.Width, this.Height));
        }

        /// <summary>
        /// Is called to print the chart data with margins for white spaces around the chart
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="paintRect"></param>
        public void Print(Graphics graphics, Rectangle paintRect)
        {
            PaintInfoData paintInfo = new PaintInfoData();
            paintInfo.IsPrinting = true;
            paintInfo.ChartBackgroundStartColor = Color.White;
            paintInfo.ChartBackgroundEndColor = Color.White;
            paintInfo.ChartBackgroundGradientMode = LinearGradientMode.ForwardDiagonal;
            paintInfo.Background = Color.White;
            paintInfo.ZoneBorderColor = Color.White;
            paintInfo.ZoneInnerColor = Color.White;
            paintInfo.ZoneTextColor = Color.Black;
            paintInfo.ZoneLineColor = Color.Black;
            paintInfo.DrawingRect = paintRect;
            // The print margins are left 60, right 30, top 30 and bottom 40. They leave room for
            // the axis captions and scale labels outside the plotted area.
            System.Drawing.Printing.Margins margin = new System.Drawing.Printing.Margins(60, 30, 30, 40);
            paintInfo.DrawingCanvas =
                new Rectangle(new Point(paintRect.Left + margin.Left, paintRect.Top + margin.Top),
                    new Size(paintRect.Width - margin.Left - margin.Right, paintRect.Height - margin.Top - margin.Bottom));
            paintInfo.DrawingScale = new PointF();
            // The print scale is the screen scale stretched by the ratio of print canvas to screen
            // canvas. For example, a TotalScale.X of 2, a print width of 1000 and a screen width
            // of 500 give a scale of 4. A zero-width screen canvas makes this divide by zero.
            paintInfo.DrawingScale.X = m_UseComponentScaleX ? TotalScale.X * paintInfo.DrawingCanvas.Width / this.CanvasSize.Width :
                _GridScale.X * paintInfo.DrawingCanvas.Width / this.CanvasSize.Width;
            paintInfo.DrawingScale.Y = m_UseComponentScaleY ? TotalScale.Y * paintInfo.DrawingCanvas.Height / this.CanvasSize.Height :
                _GridScale.Y * paintInfo.DrawingCanvas.Height / this.CanvasSize.Height;

            DoPaint(graphics, paintRect, paintInfo);
        }

        /// <summary>
        /// returns the instance of the DrawerRegion which is used to update the screen
        /// </summary>
        public DrawerRegion DrawerRegion { get { return this._drawerRegion; } }

        /// <summary>
        /// returns the instance of the DrawerEnvelope which is used to update the screen
        /// </summary>
        public DrawerEnvelope DrawerEnvelope { get { return this._drawerEnvelope; } }


        /// <summary>
        /// Paint handler: sets the paint info for the screen and repaints the component
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtChart_Paint(object sender, PaintEventArgs e)
        {
            _paintInfo.ChartBackgroundStartColor = _backGroundChartStartColor;
            _paintInfo.ChartBackgroundEndColor = m_ChartBackgroundEndColor;
            _paintInfo.ChartBackgroundGradientMode = m_ChartBackgroundGradientMode;
            _paintInfo.ZoneBorderColor = Color.White;
            _paintInfo.ZoneInnerColor = SystemColors.ControlLight;
            _paintInfo.ZoneLineColor = Color.FromArgb(128, 126, 126, 126);
            _paintInfo.ZoneTextColor = SystemColors.ControlText;
            _paintInfo.DrawingRect = new Rectangle(new Point(0, 0), new Size(this.Width, this.Height));
            _paintInfo.DrawingCanvas = new Rectangle(new Point(this.MarginLeft, MarginTop + this._drawerZone.ZoneHeight), this.CanvasSize);
            _paintInfo.Background = this.BackColor;
            _paintInfo.DrawingScale = this.TotalScale;

            this.DoPaint(e.Graphics, e.ClipRectangle, this._paintInfo);
        }

        /// <summary>
        /// returns the height of the zone paint container
        /// </summary>
        public int ZonePaintHeight
        {
            get
            {
                return this._drawerZone.ZoneHeight;
            }
        }

        /// <summary>
        /// Do the paint
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="PaintClipRect"></param>
        /// <param name="pid"></param>
        public void DoPaint(Graphics graphics, Rectangle PaintClipRect, PaintInfoData pid)
        {
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            Size captionMargin = new Size(5, 5);

            // The caller's clip is restored at the end, because the canvas clip is replaced
            // several times during drawing.
            System.Drawing.Region oldRegion = graphics.Clip.Clone(); // store the current clip region
            graphics.SetClip(PaintClipRect, CombineMode.Replace);

            graphics.Clear(pid.Background);

            // With a non-positive canvas, only the background clear is done. This avoids creating
            // a LinearGradientBrush with an empty rectangle, which would throw.
            if (pid.DrawingCanvas.Width > 0 && pid.DrawingCanvas.Height > 0)
            {
                //nur zeichnen, wenn die Zeichenfläche eine gültige Größe hat
                Rectangle drawingCanvasRect = pid.DrawingCanvas;
                // Curves, envelope, zones and region are clipped to the canvas so data outside the
                // visible grid range does not spill into the margins.
                graphics.SetClip(drawingCanvasRect, CombineMode.Replace);


                Brush chartBackgroundBrush;
                // A gradient brush is only built when the two colours differ. The default start
                // and end colours are equal, so a solid brush is used by default.
                if (pid.ChartBackgroundStartColor == pid.ChartBackgroundEndColor)
                    chartBackgroundBrush = new SolidBrush(pid.ChartBackgroundStartColor);
                else
                    chartBackgroundBrush = new LinearGradientBrush(drawingCanvasRect, pid.ChartBackgroundStartColor, pid.ChartBackgroundEndColor, pid.ChartBackgroundGradientMode);

                //Hintergrund zeichnen
                graphics.FillRectangle(chartBackgroundBrush, drawingCanvasRect);

                Brush whiteBrush = SystemBrushes.ControlLightLight;
                Brush shadowBrush = SystemBrushes.ControlDark;
                Pen graphPen = new Pen(Color.FromArgb(128, 128, 128), 1);

                DrawerScale scaleDrawer = new DrawerScale(graphics, this, pid);
                scaleDrawer.DrawHorizontal();
                scaleDrawer.DrawVertical();

                //zonenummern 
                int[] zonesXY = _drawerZone.DrawBorders(graphics, pid);

                #region Envelope
                if (_ShowEnvelope && this.Envelope != null && this.Envelope.HasData)
                {
                    _drawerEnvelope.Draw(this.Envelope, pid, graphics);
                }
                #endregion

                #region Melting Point
                if (this._meltingPoint > 0.0m && this._ShowMeltingPoint)
                {
                    // The melting point is truncated to an integer before scaling, so the
                    // fractional part is never shown. The line is shifted by GridStart.Y so it
                    // moves with vertical scrolling. For example, a canvas top of 60 and height
                    // 300, GridStart.Y 0, scale 1.5 and melting point 200 put the line at y = 360
                    // - 300 = 60.
                    int y = pid.DrawingCanvas.Height + pid.DrawingCanvas.Top + (int)Math.Round(GridStart.Y * pid.DrawingScale.Y) - (int)Math.Round((int)this._meltingPoint * pid.DrawingScale.Y);
                    Pen meltingPointPen = new Pen(this.MeltingPointColor, 1);
                    graphics.DrawLine(meltingPointPen, pid.DrawingCanvas.Left, y, pid.DrawingCanvas.Right, y);
                    meltingPointPen.Dispose();
                }
                #endregion

                //Der Graph wird nur für den sichtbaren Bereich (VisibleCanvasSize) ab GridStart gezeichnet
                DrawerGraph drawer = new DrawerGraph(this._pointSets, this.VisibleCanvasSize, this.GridStart);
                // The DrawerGraph is still created when data is hidden, but nothing is drawn with
                // it.
                if (! this._HideChartData)
                    drawer.DrawGraph(pid, graphics, graphPen);

                //die rote Markierung
                if (_selectedRegion.IsSet)
                {
                    this._drawerRegion.Draw(this._selectedRegion, pid, graphics);
                }

                // The clip is widened back to the paint rectangle so that zone numbers, axes and
                // captions in the margins can be drawn.
                graphics.SetClip(PaintClipRect, CombineMode.Replace);

                //ab hier kommen Sachen, die außerhalb des Elements liegen (Beschriftungen etc.)
                StringFormat format = new StringFormat();

                //ab hier kommen Zonennummern
                if (zonesXY != null)
                        _drawerZone.DrawZoneContent(graphics, PaintClipRect, pid, zonesXY, this.Zones);



                //die eigentlichen Achsen:

                Point axisOrigo = new Point(pid.DrawingCanvas.Left, pid.DrawingCanvas.Bottom);
                Point endingAxis = new Point(pid.DrawingCanvas.Right, pid.DrawingCanvas.Bottom);
                //die X-Achse am unteren Rand
                graphics.DrawLine(penAxis, axisOrigo, endingAxis);

                endingAxis = new Point(pid.DrawingCanvas.Left, pid.DrawingCanvas.Top);
                //die Y-Achse am linken Rand
                graphics.DrawLine(penAxis, axisOrigo, endingAxis);

                //Beschriftung der X-Achse
                string caption = _CaptionX;

                SizeF captionSize = graphics.MeasureString(caption, FontType, 0, format);
                // Each caption is drawn twice in the highlight colour, offset by one pixel, and
                // then once in the shadow colour. This gives an embossed look, so the order of the
                // three calls matters.
                graphics.DrawString(caption, FontType, whiteBrush,
                    new PointF(pid.DrawingCanvas.Right - captionSize.Width + _CaptionXOffset.X, (pid.DrawingCanvas.Bottom + captionMargin.Height + _CaptionXOffset.Y)), format);
                graphics.DrawString(caption, FontType, whiteBrush,
                    new PointF(pid.DrawingCanvas.Right - captionSize.Width + _CaptionXOffset.X - 1, (pid.DrawingCanvas.Bottom + captionMargin.Height + _CaptionXOffset.Y + 1)), format);
                graphics.DrawString(caption, FontType, shadowBrush,
                    new PointF(pid.DrawingCanvas.Right - captionSize.Width + _CaptionXOffset.X - 1, (pid.DrawingCanvas.Bottom + captionMargin.Height + _CaptionXOffset.Y)), format);

                scaleDrawer.DrawHorizontalMarkers();
                scaleDrawer.DrawVerticalMarkers();

                caption = _CaptionY;

                // Setting the vertical flag after the X caption is drawn keeps the X caption
                // horizontal. The same StringFormat is reused for both.
                format.FormatFlags = StringFormatFlags.DirectionVertical;

                //Beschreibung für die Y-Achse
                captionSize = graphics.MeasureString(caption, FontType, 0, format);
                //die Caption links neben der Y-Achse
                graphics.DrawString(caption, FontType, whiteBrush,
                    new PointF(pid.DrawingCanvas.Left - captionMargin.Width - captionSize.Width + _CaptionYOffset.X - 1, pid.DrawingCanvas.Top + _CaptionYOffset.Y), format);
                graphics.DrawString(caption, FontType, whiteBrush,
                    new PointF(pid.DrawingCanvas.Left - captionMargin.Width - captionSize.Width + _CaptionYOffset.X, pid.DrawingCanvas.Top + _CaptionYOffset.Y), format);
                graphics.DrawString(caption, FontType, shadowBrush,
                    new PointF(pid.DrawingCanvas.Left - captionMargin.Width - captionSize.Width + _CaptionYOffset.X, pid.DrawingCanvas.Top + _CaptionYOffset.Y), format);

                chartBackgroundBrush.Dispose();
                graphPen.Dispose();
                scaleDrawer.Dispose();
                format.Dispose();
            }

            graphics.SetClip(oldRegion, CombineMode.Replace);
            oldRegion.Dispose();
        }


        #region ScrollBar Stuff


        /// <summary>
        /// Aktualisiert den vertikalen Scrollbalken
        /// </summary>
        public void UpdateVScrollBarSlider()
        {
            //der kleinste Wert ist der negative maximale Grid-Y-Wert
            vScrollBar.Minimum = -GridMax.Y;

            vScrollBar.Maximum = 0;

            //Bewegung
            vScrollBar.SmallChange = 1;

            //LargeChange entspricht der sichtbaren Höhe, mindestens 1
            vScrollBar.LargeChange = VisibleCanvasSize.Height > 0 ? VisibleCanvasSize.Height : 1;

            vScrollBar.Enabled = true;
        }

        //Bewegt den Balken auf neue Position
        public void UpdateVScrollBarPos(int nNewPos)
        {
            // The requested position is first limited to the grid's Y range, and then the bar
            // value is kept inside the bar's own range.
            if (nNewPos < GridMin.Y) nNewPos = GridMin.Y;
            if (nNewPos > GridMax.Y) nNewPos = GridMax.Y;

            // The bar value is the negated grid position shifted by the visible height. For
            // example, position 30 with LargeChange 50 gives a bar value of -80, which is then
            // clamped into Minimum..Maximum.
            int newVal = -(nNewPos + vScrollBar.LargeChange);
            if (newVal > vScrollBar.Maximum) newVal = vScrollBar.Maximum;
            if (newVal < vScrollBar.Minimum) newVal = vScrollBar.Minimum;

            vScrollBar.Value = newVal;

            GridStart = new PointF(this.GridStart.X, nNewPos);
        }

        /// <summary>
        /// Aktualisiert den horizontalen Scrollbalken
        /// </summary>
        public void UpdateHScrollBarSlider()
        {
            //macht erst Sinn, wenn die Zeichnung breiter ist als der sichtbare Bereich
            if (VisibleCanvasSize.Width < GridMax.X)
            {
                hScrollBar.Minimum = 0;
                hScrollBar.Maximum = GridMax.X;
                //Bewegung
                hScrollBar.SmallChange = 1;

                //LargeChange entspricht der sichtbaren Breite
                hScrollBar.LargeChange = VisibleCanvasSize.Width;

                hScrollBar.Enabled = true;
            }
            else
            {
                //cancel scrolling
                hScrollBar.Minimum = 0;
                hScrollBar.Maximum = 0;
                hScrollBar.SmallChange = 1;
                hScrollBar.LargeChange = 1;
                hScrollBar.Enabled = false;
            }
        }

        //Setzt die Position des horizontalen Scrollbalkens und den X-Startwert des Grids
        public void UpdateHScrollBarPos(int nNewPos)
        {
            // The position is clamped into Minimum..Maximum before it is assigned, because
            // ScrollBar.Value throws outside that range.
            if (nNewPos > hScrollBar.Maximum) nNewPos = hScrollBar.Maximum;

            hScrollBar.Value = (nNewPos >= hScrollBar.Minimum) ? nNewPos : hScrollBar.Minimum;

            //x-Wert wird als Startwert des Grids eingesetzt
            GridStart = new PointF(hScrollBar.Value, this.GridStart.Y);
        }

        public void ClearVScrollBar()
        {
            GridStart = new PointF(GridStart.X, 0);

            vScrollBar.Minimum = 0;
            vScrollBar.Maximum = 0;
            vScrollBar.Value = 0;
            vScrollBar.Enabled = false;
            vScrollBar.LargeChange = 1;
        }

        public void ClearHScrollBar()
        {
            GridStart = new PointF(0, GridStart.Y);

            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = 0;
            hScrollBar.Value = 0;
            hScrollBar.Enabled = false;
            hScrollBar.LargeChange = 1;
        }


        /// <summary>
        /// aktualisiert die Scrollbalken und setzt optional neue Positionen
        /// </summary>
        /// <param name="newHPos"></param>
        /// <param name="newVPos"></param>
        public void UpdateScrollBars(int? newHPos, int? newVPos)
        {
            AdjustScrollBarObjects(); //nur Positionierung der Scrollbalken

            // Here the horizontal bar stays active even when the visible width equals GridMax.X.
            // The parameterless UpdateScrollBars uses a strict < comparison instead.
            if (VisibleCanvasSize.Width <= GridMax.X && VisibleCanvasSize.Width > 0)
            {

                UpdateHScrollBarSlider();

                //nimm den neuen Wert, wenn definiert
                if (newHPos != null)
                {

                    UpdateHScrollBarPos((int)newHPos);
                }
            }
            else
            {
                ClearHScrollBar();
            }

            // The vertical bar is only used while the grid is taller than the visible area.
            // Otherwise the Y start is reset to 0.
            if (VisibleCanvasSize.Height < GridMax.Y)
            {

                UpdateVScrollBarSlider();

                if (newVPos != null)
                    UpdateVScrollBarPos((int)newVPos);
            }
            else
            {
                ClearVScrollBar();
            }
        }

        /// <summary>
        /// Setzt die Scrollbalken auf ihre richtige Position im Fenster
        /// </summary>
        private void AdjustScrollBarObjects()
        {
            // This only moves and sizes the bars to the bottom and right edges. Their ranges are
            // not changed here.
            hScrollBar.Top = this.Height - hScrollBar.Height;
            vScrollBar.Left = this.Width - vScrollBar.Width;
            hScrollBar.Width = this.Width - vScrollBar.Width;
            vScrollBar.Height = this.Height - hScrollBar.Height;
        }

        public void SetHScrollBarToGridPos()
        {
            int nGridNewPos;
            if (hScrollBar.Maximum <= hScrollBar.Minimum)
            {
                // With an empty bar range, the target is centred: (GridMax - visible) / 2.
                nGridNewPos = (int)Math.Round((GridMax.X - VisibleCanvasSize.Width) / 2.0);
            }
            else
            {
                // The grid start is turned into a fraction of GridMax and mapped to the bar. The
                // centre offset LargeChange / 2 is subtracted here and added back when Value is
                // assigned. A zero GridMax.X gives NaN or infinity.
                double horzRelRatio = GridStart.X / GridMax.X;
                nGridNewPos = (int)Math.Round(horzRelRatio * hScrollBar.Maximum - hScrollBar.LargeChange / 2.0);
            }

            // Out-of-range targets are ignored, so the bar keeps its old value.
            if (nGridNewPos >= hScrollBar.Minimum && nGridNewPos <= hScrollBar.Maximum)
            {
                hScrollBar.Value = nGridNewPos + (int)(hScrollBar.LargeChange / 2.0);
            }
        }

        public void SetVScrollBarToGridPos()
        {
            int nGridNewPos;
            if (vScrollBar.Maximum <= vScrollBar.Minimum)
            {
                nGridNewPos = (int)Math.Round((GridMax.Y - VisibleCanvasSize.Height) / 2.0);
            }
            else
            {
                // The bar runs from -GridMax.Y (Minimum) to 0: its value is the negated grid start
                // less the visible height, as in UpdateVScrollBarPos, here less the centre offset.
                double vertRelRatio = GridStart.Y / GridMax.Y;
                nGridNewPos = (int)Math.Round(vertRelRatio * vScrollBar.Minimum - vScrollBar.LargeChange * 1.5);
            }

            if (nGridNewPos >= vScrollBar.Minimum && nGridNewPos <= vScrollBar.Maximum)
            {
                vScrollBar.Value = nGridNewPos + (int)(vScrollBar.LargeChange / 2.0);
            }
        }

        public void UpdateScrollBars()
        {
            //- hier wird berechnet, wie groß die Balken werden dürfen, wenn das Fenster
            //- kleiner bzw. größer wird

            AdjustScrollBarObjects();

            // relRatio speichert die letzte relative Position 
            double relRatio;
            // nGridNewPos speichert den neuen Wert der Gridposition
            int nGridNewPos;


            if (VisibleCanvasSize.Width < GridMax.X && VisibleCanvasSize.Width > 0)
            {
                //-den letzten Wert des Balken dividiert durch das Maximum
                relRatio = hScrollBar.Maximum > 0 ? ((hScrollBar.LargeChange / 2.0) + hScrollBar.Value) / hScrollBar.Maximum : .5;
                UpdateHScrollBarSlider();

                if (hScrollBar.Maximum <= hScrollBar.Minimum)
                {
                    nGridNewPos = (int)Math.Round((GridMax.X - VisibleCanvasSize.Width) / 2.0);
                }
                else
                {
                    nGridNewPos = (int)Math.Round(relRatio * hScrollBar.Maximum - hScrollBar.LargeChange / 2.0);
                }
                UpdateHScrollBarPos(nGridNewPos);
            }
            else
            {
                ClearHScrollBar();
            }

            if (VisibleCanvasSize.Height < GridMax.Y)
            {
                int nVertRange = vScrollBar.Maximum - vScrollBar.Minimum;

                // The relative vertical position is taken before UpdateVScrollBarSlider changes
                // Minimum and LargeChange. That keeps the view at the same proportional spot when
                // the control is resized. If the range is empty, the ratio falls back to 0.5
                // (centre).
                relRatio = nVertRange > 0 ? (Math.Abs(vScrollBar.Value) - vScrollBar.LargeChange) / (double)(nVertRange - vScrollBar.LargeChange) : .5;

                //refreshes the marker
                UpdateVScrollBarSlider();

                //neue Position des Graphen wird festgelegt

                if (vScrollBar.Maximum <= vScrollBar.Minimum)
                {
                    nGridNewPos = (int)Math.Round((GridMax.Y - VisibleCanvasSize.Height) / 2.0);
                }
                else
                {
                    nVertRange = vScrollBar.Maximum - vScrollBar.Minimum;
                    // The saved ratio is mapped back onto the new range; it is already a grid
                    // position share, and UpdateVScrollBarPos adds LargeChange itself and
                    // clamps the result to GridMin.Y..GridMax.Y.
                    nGridNewPos = (int)Math.Round(relRatio * (nVertRange - vScrollBar.LargeChange));
                }
                UpdateVScrollBarPos(nGridNewPos);
            }
            else
            {
                ClearVScrollBar();
            }
        }
        #endregion

        /// <summary>
        /// Wird aufgerufen, wenn die Größe des Controls geändert wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtChart_Resize(object sender, System.EventArgs e)
        {
            Form p = this.FindForm();
            // While the form is minimized the control size is tiny, so recalculating would
            // collapse the scroll positions. The recalculation is skipped until the form is
            // restored.
            if(p != null && p.WindowState == FormWindowState.Minimized) {
                /*ist das Fenster minimiert, werden die Scrollbalken nicht neu berechnet */
            }
            else
            {
                AdjustScrollBarObjects();
                // The current grid start is passed back so the view position survives the resize.
                // It is clamped to the new ranges.
                UpdateScrollBars(
                    (int)this.GridStart.X,
                    (int)this.GridStart.Y
                    );
            }

        }

        /// <summary>
        /// Das ScrollEvent wird gestartet, falls die Scrollbox bewegt wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            //Set the scroll to the current Position
            GridStart = new Point(e.NewValue, (int)GridStart.Y);

            //und zeichne neu
            this.Invalidate();
        }

        /// <summary>
        /// Das ScrollEvent wird gestartet, falls die Scrollbox bewegt wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // The vertical bar runs from -GridMax.Y up to 0, so the grid start is derived as
            // Maximum - LargeChange + 1 - NewValue. For example, with Maximum 0, LargeChange 50
            // and NewValue -120 the start becomes 71. A negative result falls back to a grid start
            // of 0.
            if (vScrollBar.Maximum - vScrollBar.LargeChange + 1 - e.NewValue >= 0)
            {
                //der Scrollbalken läuft von negativen Werten bis 0, der Grid-Startwert wird daraus umgerechnet
                GridStart = new Point((int)GridStart.X, (int)(vScrollBar.Maximum - vScrollBar.LargeChange + 1 - e.NewValue));
            }
            else
            {
                GridStart = new Point((int)GridStart.X, 0);
            }
            //und zeichne neu
            this.Invalidate();
        }




        /// <summary>
        /// Setzt die Farbe der Axis
        /// </summary>
        public Color AxisColor
        {
            get
            {
                return penAxis.Color;
            }
            set
            {
                float width = penAxis.Width;
                // Pen properties are rebuilt through a new Pen. The old pen is disposed first so
                // GDI handles are not leaked on every change.
                penAxis.Dispose();
                penAxis = new Pen(value, width);
                Invalidate();
            }
        }

        /// <summary>
        /// Setzt die Dicke der Axis
        /// </summary>
        public float AxisLineWidth
        {
            get
            {
                return penAxis.Width;
            }
            set
            {
                Color color = penAxis.Color;
                // The current colour is read before the pen is disposed, so it can be carried over
                // to the new pen.
                penAxis.Dispose();
                penAxis = new Pen(color, value);
                Invalidate();
            }
        }
    }
}
