using rt_basic;
using SDFInterfaces;
using System;
using System.Collections.Generic;
using static SimView.IChartExtensions;

namespace SimView
{
    /// <summary>
    /// Cellular Plot Drawing class.
    /// </summary>
    public class TDrawCellularPlot : TDrawPlot
    {
        /// <summary>
        /// Fills the cell with the background colour, inset 10 units from the top and bottom edges
        /// so the borders between stacked cells survive. The fill is clamped to the canvas height;
        /// a cell starting below the canvas is skipped.
        /// </summary>
        protected override void ErasePlot(IPlot argPlot, IPainter painter)
        {
            if (argPlot is null)
                return;
            IChart parentChart = argPlot.Property_ParentChart;

            painter.SetBrushColor(parentChart.Property_DocumentOptions.Property_BackgroundColor);
            int yTop = Math.Max(0, argPlot.Property_GridTop + 10);

            // A cell whose inset top lies below the canvas has nothing visible, so no fill is
            // issued.
            if (yTop > painter.Property_CanvasHeight_Mils)
            {
                return;
            }

            // Example: GridTop 1000 and CellularHeight 500 give a fill from 1010 to 1490, cut to
            // the canvas height if that is smaller.
            int yBot = Math.Min(argPlot.Property_GridTop + argPlot.Property_CellularHeight - 10, painter.Property_CanvasHeight_Mils);

            painter.DoFillRect(TRectHelper.Create(argPlot.Property_BoundingRect.Left, yTop, argPlot.Property_BoundingRect.Right, yBot));
        }

        /// <summary>
        /// In cellular mode the grid spans the plot's whole bounding rectangle, and the title and
        /// selection button are hidden. All plots share one scale bar above the first cell.
        /// </summary>
        protected override void SetPlotDimensions(IPlot argPlot, IPainter painter)
        {
            if (argPlot is null)
                return;
            argPlot.Property_GridTop = argPlot.Property_BoundingRect.Top;
            argPlot.Property_GridBottom = argPlot.Property_BoundingRect.Bottom;
            // The value is discarded; the property is read only for its side effect on the plot
            // state.
            _ = argPlot.State_YMinMax;

            argPlot.Property_PlotTitle.Property_Visible = false;

            // The legend sits in the strip left of the grid, inset 32 units on every side.
            argPlot.Property_WaveLegend.Property_BoundingRect = TRectHelper.Create(argPlot.Property_BoundingRect.Left + 32,
                                                                                   argPlot.Property_GridTop + 32,
                                                                                   argPlot.Property_GridLeft - 32,
                                                                                   argPlot.Property_GridBottom - 32);

            argPlot.Property_SelectionButton.Property_Visible = false;

            IChart parentChart = argPlot.Property_ParentChart;

            // The X scale bar is the 155 units just above CellularTopMargin and spans the full
            // canvas width.
            argPlot.Property_XAxis.Property_BoundingRect = TRectHelper.Create(0,
                                                                              parentChart.CellularTopMargin - 155, //CellularTopMargin is the height of the scale bar in Cellular Graphs.
                                                                              painter.Property_CanvasWidth_Mils,
                                                                              parentChart.CellularTopMargin);

            // Measurement cursor text is only laid out when at least one measurement is switched
            // on. The line count divided by 3 sets the box height, starting 75 units below the
            // chart title. Example: 6 entries with a text height of 100 give 200 + 75 below the
            // title.
            if (parentChart.GetProperty_CursorData(argPlot) is List<string> cursorData)
                if (parentChart.Property_AcRms || parentChart.Property_Average || parentChart.Property_BminusA || parentChart.Property_Frequency || parentChart.Property_Maximum || parentChart.Property_Minimum || parentChart.Property_RMS || parentChart.Property_XY)
                    argPlot.Property_MeasurementCursorData.Property_BoundingRect = TRectHelper.Create(parentChart.Property_BoundingRect.Left,
                                                                                                                        parentChart.Property_ChartTitle.Property_BoundingRect.Bottom + 75,
                                                                                                                        parentChart.Property_BoundingRect.Right,
                                                                                                                        parentChart.Property_ChartTitle.Property_BoundingRect.Bottom + (cursorData.Count / 3 * painter.GetTextHeight(cursorData[0]) + 75));
        }

        /// <summary>
        /// Draws the X axis of plot 0 clipped to this cell, so every cell repeats the shared
        /// vertical grid. It then writes this cell's Y range.
        /// </summary>
        protected override void DrawGrid(IPlot argPlot, IPainter painter)
        {
            if (argPlot is null)
                return;
            IChart parentChart = argPlot.Property_ParentChart;

            painter.SetPenColor(MiscUtils.GetBorderColor(parentChart.Property_DocumentOptions));


            // The previous clip rectangle is kept and restored afterwards, so later drawing is not
            // limited to this cell.
            var tRect = painter.SetClipRect(parentChart.GetClipRect(argPlot.Property_GridLeft, argPlot.Property_GridTop + 10, argPlot.Property_GridRight, argPlot.Property_GridBottom - 10, painter));

            painter.Export_ToScreen_Paint(parentChart.Property_Plot(0).Property_XAxis);

            painter.SetClipRect(tRect);

            painter.SetPenColor((parentChart.Property_DocumentOptions.Property_ForegroundColor));

            WriteYScale(argPlot, painter);
        }

        /// <summary>
        /// A selected cell gets a border-coloured frame left of the grid. Deselecting redraws the
        /// same frame in the background colour to erase it. Nothing is drawn for printing or
        /// metafile output.
        /// </summary>
        protected override void DrawPlotSelectionButton(IPlot argPlot, bool selected, IPainter painter)
        {
            if (argPlot is null)
                return;
            IChart parentChart = argPlot.Property_ParentChart;

            if (parentChart.Property_IsPrinting || parentChart.Property_IsMetafile)
                return;

            if (selected)
                painter.SetPenColor(MiscUtils.GetBorderColor(parentChart.Property_DocumentOptions));
            else
                painter.SetPenColor((parentChart.Property_DocumentOptions.Property_BackgroundColor));

            // Uses the same inset and clamping as ErasePlot, so the frame matches the filled area.
            int yTop = Math.Max(0, argPlot.Property_GridTop + 10);

            if (yTop > painter.Property_CanvasHeight_Mils)
            {
                return;
            }

            int yBot = Math.Min(argPlot.Property_GridTop + argPlot.Property_CellularHeight - 10, painter.Property_CanvasHeight_Mils);

            painter.DrawRect(TRectHelper.Create(0, yTop, argPlot.Property_GridLeft - 10, yBot));

            painter.SetPenColor((parentChart.Property_DocumentOptions.Property_ForegroundColor)); // go back
        }

        /// <summary>
        /// Draws the cell's bottom separator across the whole canvas, plus the left and right grid
        /// edges.
        /// </summary>
        protected override void DrawPlotBorder(IPlot argPlot, IPainter painter)
        {

            if (argPlot is null)
                return;
            IChart parentChart = argPlot.Property_ParentChart;

            painter.SetPenColor(MiscUtils.GetBorderColor(parentChart.Property_DocumentOptions));

            painter.DoMoveTo(0, argPlot.Property_BoundingRect.Bottom);
            painter.DoLineTo(painter.Property_CanvasWidth_Mils, argPlot.Property_BoundingRect.Bottom);

            painter.DoMoveTo(argPlot.Property_GridLeft, argPlot.Property_BoundingRect.Top);
            painter.DoLineTo(argPlot.Property_GridLeft, argPlot.Property_BoundingRect.Bottom);

            painter.DoMoveTo(argPlot.Property_GridRight, argPlot.Property_BoundingRect.Top);
            painter.DoLineTo(argPlot.Property_GridRight, argPlot.Property_BoundingRect.Bottom);
        }

        /// <summary>
        /// Writes the minimum and maximum Y values beside the cellular plot.
        /// </summary>
        /// <param name="argPlot"></param>
        /// <param name="painter"></param>
        private void WriteYScale(IPlot argPlot, IPainter painter)
        {
            // With no waves there is no unit or scale to show, so nothing is written.
            if (argPlot?.GetFirstWave() is not IPlottedWave firstPlot)
                return;
            IChart parentChart = argPlot.Property_ParentChart;

            // Both labels use the larger of the two precisions, so min and max are formatted
            // alike.
            int precision = Math.Max(MiscUtils.GetPrecision(argPlot.Property_CellularYMin, argPlot.Property_CellularYMin, argPlot.Property_CellularYMax, parentChart.Property_YScaleMode, parentChart.Property_LogScaleBase), MiscUtils.GetPrecision(argPlot.Property_CellularYMax, argPlot.Property_CellularYMin, argPlot.Property_CellularYMax, parentChart.Property_YScaleMode, parentChart.Property_LogScaleBase));
            String yMinStr = MiscUtils.AxisValToEng(argPlot.Property_CellularYMin, argPlot.Property_CellularYMin, argPlot.Property_CellularYMax, parentChart.Property_YScaleMode, precision, parentChart.Property_LogScaleBase);
            String yMaxStr = MiscUtils.AxisValToEng(argPlot.Property_CellularYMax, argPlot.Property_CellularYMin, argPlot.Property_CellularYMax, parentChart.Property_YScaleMode, precision, parentChart.Property_LogScaleBase);

            // A unit is added only when it is the same for every wave; otherwise it would be
            // misleading.
            if (argPlot.State_AllWavesHaveSameUnit)
            {
                yMinStr = MiscUtils.AppendUnit(yMinStr, MiscUtils.GetUnitStr(firstPlot.Property_YUnits, parentChart.Property_PrimaryYDataType));
                yMaxStr = MiscUtils.AppendUnit(yMaxStr, MiscUtils.GetUnitStr(firstPlot.Property_YUnits, parentChart.Property_PrimaryYDataType));
            }

            painter.DoTextOut(argPlot.Property_GridRight + 20, argPlot.Property_BoundingRect.Top + 20, yMaxStr);
            // The minimum label is lifted by one text height so it ends at the bottom of the cell.
            painter.DoTextOut(argPlot.Property_GridRight + 20, argPlot.Property_BoundingRect.Top + argPlot.Property_CellularHeight - painter.GetTextHeight("1"), yMinStr);

            painter.SetPenColor((parentChart.Property_DocumentOptions.Property_GridColor));

            // Short 50-unit ticks mark the max and min levels at the right edge of the grid.
            painter.DoMoveTo(argPlot.Property_GridRight - 50, argPlot.Property_BoundingRect.Top + 21);
            painter.DoLineTo(argPlot.Property_GridRight, argPlot.Property_BoundingRect.Top + 21);
            painter.DoMoveTo(argPlot.Property_GridRight - 50, argPlot.Property_BoundingRect.Bottom - 21);
            painter.DoLineTo(argPlot.Property_GridRight, argPlot.Property_BoundingRect.Bottom - 21);

            painter.SetPenColor(parentChart.Property_DocumentOptions.Property_ForegroundColor);
        }

        public override void Export_ToScreen_HighLight(IPrimitive argPrimitive, bool hide, IPainter painter)
        {
            if (argPrimitive.Supports<IPlot>(out var plotInterface))
                DrawPlotSelectionButton(plotInterface, !hide, painter);
        }
    }

    /// <summary>
    /// Cellular Plot graphics editing class.
    /// </summary>
    public class TGraphicallyEditCellularPlot : TGraphicallyEditPlot
    {
        /// <summary>
        /// The 40-unit band around the bottom edge is tested first, so dragging a cell boundary
        /// takes priority over selecting the plot.
        /// </summary>
        public override BasicTypes.THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
        {
            if (!argPrimitive.Supports<IPlot>(out var plotInterface))
                return BasicTypes.THitTestResult.HT_NONE;
            if (plotInterface is null || !plotInterface.Property_Visible)
                return BasicTypes.THitTestResult.HT_NONE;
            if (Utils.PtInRect(TRectHelper.Create(plotInterface.Property_BoundingRect.Left, plotInterface.Property_BoundingRect.Bottom - 20, plotInterface.Property_BoundingRect.Right, plotInterface.Property_BoundingRect.Bottom + 20), TPointHelper.Create(x, y)))
                return BasicTypes.THitTestResult.HT_PLOT_XAXIS;
            if (Utils.PtInRect(argPrimitive.Property_BoundingRect, TPointHelper.Create(x, y)))
                return BasicTypes.THitTestResult.HT_PLOT;
            return BasicTypes.THitTestResult.HT_NONE;
        }

        public override void ModifyPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (!argPrimitive.Supports<IPlot>(out var plotInterface))
                return;
            MoveZoomDrag.DoMoveCellularPlotBoundary(plotInterface, x, y, argGraphicalView);
        }

        public override void DragPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (!argPrimitive.Supports<IPlot>(out var plotInterface))
                return;
            MoveZoomDrag.DoDragCellularPlot(plotInterface, x, y, argGraphicalView);
        }
    }
}
