/*
 * Draws a printed table of sensor statistics onto a Graphics. DrawGrid lays out a header of
 * thirteen cells, then one row per shown sensor, then a row with the selected time range. The
 * header's cell array is reused and shifted down one line per row, so rows must be drawn in this
 * order. Row values come from the measurement in the current application context and from the
 * chart's selected region, formatted by PointListDisplayHelper.
 */
using System.Drawing;
using Domain.Service.ResoureFiles;
using RKLib.ExportData;

namespace ThermoLogger
{
    public class DrawerGrid
    {
        #region initialisations

        /// <summary>
        /// Used as the height of every cell, the step between rows, and the side of the sensor
        /// icon.
        /// </summary>
        private const int _textLineHeight = 14;

        private readonly Graphics _graphics;
        private readonly DrawerStructure _structure;

        private readonly IChart _chart;
        private readonly PointListDisplayHelper _listDisplayHelper;

        /// <summary>
        /// Fetched again on every use, so drawing always uses the measurement current at that
        /// moment.
        /// </summary>
        private ApplicationContext _appContext
        {
            get { return ApplicationContextService.Get(); }
        }
        private Domain.Measurement _measurement
        {
            get { return _appContext.Measurement; }
        }

        private readonly Font _rowStdFont = new Font("Calibri", 8);
        private readonly Font _rowHeaderFont = new Font("Calibri", 8, FontStyle.Bold);

        /// <summary>
        /// Indexed by the values in _cellAlignment: 0 is left, 1 is right, 2 is centered.
        /// </summary>
        private readonly StringFormat[] _cellFormat = { DrawerVars.LeftAligned,
                                                        DrawerVars.RightAligned,
                                                        DrawerVars.Centered };

        /// <summary>
        /// One entry per column. Column 0 (icon and number) is centered, column 1 (caption or
        /// label) is left-aligned, and all value columns are right-aligned.
        /// </summary>
        private readonly int[] _cellAlignment = { 2, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

        #endregion
        #region constructor

        public DrawerGrid(Graphics graphics, DrawerStructure structureDrawer, IChart chart)
        {
            _graphics = graphics;
            _structure = structureDrawer;
            _chart = chart;
            _listDisplayHelper = new PointListDisplayHelper(_chart);
        }

        #endregion
        #region DrawGrid

        /// <summary>
        /// DrawHeader must run first because it creates the cells; each later row moves them down
        /// one line.
        /// </summary>
        public void DrawGrid(Rectangle rectangle)
        {
            Rectangle[] cells = DrawHeader(rectangle);
            DrawSensorLines(cells);
            DrawTimeLine(cells);
        }

        #endregion
        #region DrawSensorLines

        /// <summary>
        /// Only sensors that are enabled, visible, and neither inner nor reference get a row.
        /// currentLine counts just those rows, giving the icon number and the stripe shade.
        /// </summary>
        private void DrawSensorLines(Rectangle[] cells)
        {
            int currentLine = 0;
            foreach (var pointList in _measurement.PointSets)
            {
                if (!pointList.Style.Enabled || !pointList.Style.Visible
                    || pointList.IsInnerSensor || pointList.IsReference)
                    continue;

                DrawGridRow(cells, currentLine);
                DrawSensorIcon(pointList, cells, currentLine);
                FillGridRow(cells, pointList);
                currentLine++;
            }
        }

        #endregion
        #region DrawTimeLine

        private void DrawTimeLine(Rectangle[] cells)
        {
            // Row placement comes from the shifted cells, so this number only picks the stripe
            // shade. For example, 5 point sets give 6, and (6 + 1) % 2 == 1 selects light gray.
            DrawGridRow(cells, TotalLineCount());

            _graphics.DrawString(ResxCommon._print_zeit, _rowStdFont,
                                 Brushes.Black, cells[1], _cellFormat[_cellAlignment[1]]);

            Region selectedRegion = _chart.SelectedRegion;

            // The start is always written into cell 2. Length and end are written only when the
            // region has an end, into cells 3 and 5; cell 4 stays blank.
            _graphics.DrawString(selectedRegion.StartInSeconds.ToString("0.0") + " [s]", _rowStdFont,
                                 Brushes.Black, cells[2], _cellFormat[_cellAlignment[2]]);
            if (selectedRegion.HasEnd())
            {
                _graphics.DrawString(selectedRegion.LengthInSeconds.ToString("0.0") + " [s]", _rowStdFont,
                                     Brushes.Black, cells[3], _cellFormat[_cellAlignment[3]]);
                _graphics.DrawString(selectedRegion.EndInSeconds.ToString("0.0") + " [s]", _rowStdFont,
                                     Brushes.Black, cells[5], _cellFormat[_cellAlignment[5]]);
            }
        }

        #endregion
        #region Helpers

        private int TotalLineCount()
        {
            return _measurement.PointSets.Count + 1;
        }

        #endregion
        #region Drawing Privates

        /// <summary>
        /// Elements are offset in place in the array, so the caller's cells move down with each
        /// call; a copied Rectangle would not.
        /// </summary>
        private void DrawGridRow(Rectangle[] cells, int currentLine)
        {
            for (int i = 0; i < cells.Length; i++)
                cells[i].Offset(0, _textLineHeight);

            RectangleF fullRect = new RectangleF(cells[0].Left, cells[0].Top,
                cells[cells.Length - 1].Right - cells[0].Left,
                cells[cells.Length - 1].Bottom - cells[0].Top);

            // The gray rectangle is wider by LineWidth on each side and reaches half a line below;
            // filling the row over it leaves gray edges that show as grid lines.
            RectangleF rectShadow = fullRect;
            rectShadow.Inflate(SettingsExport.LineWidth, SettingsExport.LineWidth / 2);
            rectShadow.Offset(0, SettingsExport.LineWidth / 2);

            using (var brush = new SolidBrush(SettingsExport.MediumGray))
                _graphics.FillRectangle(brush, rectShadow);

            // The first shown row (currentLine 0) is light gray, the next white, and so on
            // alternately.
            Color color = (currentLine + 1) % 2 == 1 ? SettingsExport.LightGray : Color.White;
            using (var brush = new SolidBrush(color))
                _graphics.FillRectangle(brush, fullRect);
        }

        /// <summary>
        /// Draws a square in the first cell filled with the sensor's line color. A white outline is
        /// inset 2 pixels inside it, and the 1-based row number is centered on top.
        /// </summary>
        private void DrawSensorIcon(PointList pointList, Rectangle[] cells, int currentLine)
        {
            Rectangle cell = cells[0];
            cell.Width = _textLineHeight;
            cell.Height = _textLineHeight;

            Rectangle rectFull = cell;
            Rectangle rectInner = cell;
            rectInner.Width -= 4;
            rectInner.Height -= 4;
            rectInner.Offset(2, 1);
            rectFull.Offset(0, -1);

            using (var brush = new SolidBrush(pointList.Style.LineColor))
                _graphics.FillRectangle(brush, rectFull);
            _graphics.DrawRectangle(Pens.White, rectInner);

            var textSensor = currentLine + 1 + "";
            _graphics.DrawString(textSensor, _rowStdFont, Brushes.White, cell, DrawerVars.Centered);
        }

        /// <summary>
        /// The header sits 84 + ElementMargin below rectangle.Top. Each cell starts 1 pixel right
        /// of the previous one. For example, cell 0 spans Left to Left+20, cell 1 starts at
        /// Left+21, and cell 2 at Left+97. The total width is 640 + 12 = 652.
        /// </summary>
        private Rectangle[] DrawHeader(Rectangle rectangle)
        {
            var headerTitles = new[]{
                    ResxCommon.PRINT_ROW_HEADER_1,
                    ResxCommon.PRINT_ROW_HEADER_2,
                    ResxCommon.PRINT_ROW_HEADER_3,
                    ResxCommon.PRINT_ROW_HEADER_4,
                    ResxCommon.PRINT_ROW_HEADER_5,
                    ResxCommon.PRINT_ROW_HEADER_6,
                    ResxCommon.PRINT_ROW_HEADER_7,
                    ResxCommon.PRINT_ROW_HEADER_8,
                    ResxCommon.PRINT_ROW_HEADER_9,
                    ResxCommon.PRINT_ROW_HEADER_10,
                    ResxCommon.PRINT_ROW_HEADER_11,
                    ResxCommon.PRINT_ROW_HEADER_12,
                    ResxCommon.PRINT_ROW_HEADER_13,
                };

            int[] headerCellWidths = new[]{20,  75, 50, 50, 50, 50,
                                            50, 50, 50, 50, 50, 50,
                                            45};
            int cellMargin = 1;

            var cells = new Rectangle[headerTitles.Length];
            cells[0] = new Rectangle(rectangle.Left,
                                     rectangle.Top + 84 + SettingsExport.ElementMargin,
                                     headerCellWidths[0], _textLineHeight);

            for (int i = 1; i < cells.Length; i++)
                cells[i] = new Rectangle(cells[i - 1].Left + cells[i - 1].Width + cellMargin,
                                         cells[i - 1].Top, headerCellWidths[i], _textLineHeight);
            RectangleF fullRect = new RectangleF(cells[0].Left, cells[0].Top,
                                                 cells[cells.Length - 1].Right - cells[0].Left,
                                                 cells[cells.Length - 1].Bottom - cells[0].Top);
            // The gray background is inflated by LineWidth on all sides, framing the bold titles.
            fullRect.Inflate(SettingsExport.LineWidth, SettingsExport.LineWidth);
            using (var brush = new SolidBrush(SettingsExport.MediumGray))
                _graphics.FillRectangle(brush, fullRect);

            for (int i = 0; i < headerTitles.Length; i++)
                _graphics.DrawString(headerTitles[i], _rowHeaderFont,
                                     Brushes.Black, cells[i], _cellFormat[_cellAlignment[i]]);
            
            
            return cells;
        }

        /// <summary>
        /// Cell 0 holds the icon, so text starts at cell 1 with the caption. The eleven values that
        /// follow fill cells 2 through 12, the last of the thirteen cells.
        /// </summary>
        private void FillGridRow(Rectangle[] cells, PointList pointList)
        {
            var info = _listDisplayHelper.GetChartInfo(pointList);
            int cellPos = 1;
            
            _graphics.DrawString(pointList.Style.Caption, _rowStdFont,
                Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.Start, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.Delta, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.DeltaT, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.Ende, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.MaxT, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.MaxTPos, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.MaxDeltaT, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.MaxDeltaTPos, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.MinDeltaT, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.MinDeltaTPos, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

            cellPos++;

            _graphics.DrawString(info.tüS, _rowStdFont,
              Brushes.Black, cells[cellPos], _cellFormat[_cellAlignment[cellPos]]);

        }

        #endregion
    }
}
