/*
 * Draws a cellular plot as a horizontal band of a chart and handles mouse editing of that band.
 * SetPlotDimensions lays out the grid, legend, shared X axis strip and measurement cursor area.
 * ErasePlot, DrawGrid and DrawPlotBorder then paint into the band, and DrawGrid calls WriteYScale
 * to label the band's minimum and maximum. The selection button is a rectangle left of the grid,
 * drawn in the border colour when selected and in the background colour otherwise, so highlighting
 * and unhighlighting share one method. DrawGrid, DrawPlotSelectionButton and WriteYScale set the
 * pen back to the foreground colour before returning.
 */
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
        /// Fills the plot's band with the background colour, inset 10 from its top and bottom and
        /// clamped to the canvas. For example, GridTop 1000 and CellularHeight 500 fill rows 1010
        /// to 1490 across the bounding rect's full width.
        /// </summary>
        protected override void ErasePlot(IPlot argPlot, IPainter painter)
        {
            if (argPlot is null)
                return;
            IChart parentChart = argPlot.GetProperty_ParentChart();

            painter.SetBrushColor(parentChart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            // A band that starts below the canvas bottom has nothing visible, so the method
            // returns before building a rectangle whose top lies under its bottom.
            int yTop = Math.Max(0, argPlot.GetProperty_GridTop() + 10);

            if (yTop > painter.GetProperty_CanvasHeight_Mils())
            {
                return;
            }

            int yBot = Math.Min(argPlot.GetProperty_GridTop() + argPlot.GetProperty_CellularHeight() - 10, painter.GetProperty_CanvasHeight_Mils());

            painter.DoFillRect(TRectHelper.Create(argPlot.GetProperty_BoundingRect().Left, yTop, argPlot.GetProperty_BoundingRect().Right, yBot));
        }

        /// <summary>
        /// Stretches the grid vertically over the whole bounding rect and hides the plot title and
        /// selection button. The legend is placed 32 in from the plot's left edge and from the
        /// grid's top, left and bottom.
        /// </summary>
        protected override void SetPlotDimensions(IPlot argPlot, IPainter painter)
        {
            if (argPlot is null)
                return;
            argPlot.SetProperty_GridTop(argPlot.GetProperty_BoundingRect().Top);
            argPlot.SetProperty_GridBottom(argPlot.GetProperty_BoundingRect().Bottom);
            argPlot.GetState_YMinMax();

            argPlot.GetProperty_PlotTitle().SetProperty_Visible(false);

            argPlot.GetProperty_WaveLegend().SetProperty_BoundingRect(TRectHelper.Create(argPlot.GetProperty_BoundingRect().Left + 32,
                                                                                   argPlot.GetProperty_GridTop() + 32,
                                                                                   argPlot.GetProperty_GridLeft() - 32,
                                                                                   argPlot.GetProperty_GridBottom() - 32));

            argPlot.GetProperty_SelectionButton().SetProperty_Visible(false);

            IChart parentChart = argPlot.GetProperty_ParentChart();

            // Every plot's X axis gets the same rect: a strip the full canvas width that ends at
            // the chart's cellular top margin and starts 155 above it.
            argPlot.GetProperty_XAxis().SetProperty_BoundingRect(TRectHelper.Create(0,
                                                                              parentChart.GetCellularTopMargin() - 155, //CellularTopMargin is the height of the scale bar in Cellular Graphs.
                                                                              painter.GetProperty_CanvasWidth_Mils(),
                                                                              parentChart.GetCellularTopMargin()));

            // The measurement cursor area is resized only when the chart returns a string list and
            // at least one measurement is switched on. It starts 75 below the chart title and is
            // one text line tall per three entries, using integer division. Seven entries give 2
            // lines, so the bottom is title bottom + 2 * line height + 75. An empty list, or fewer
            // than three entries, gives a rect of zero height.
            if (parentChart.GetProperty_CursorData(argPlot) is List<string> cursorData)
                if (parentChart.GetProperty_AcRms() || parentChart.GetProperty_Average() || parentChart.GetProperty_BminusA() || parentChart.GetProperty_Frequency() || parentChart.GetProperty_Maximum() || parentChart.GetProperty_Minimum() || parentChart.GetProperty_RMS() || parentChart.GetProperty_XY())
                    argPlot.GetProperty_MeasurementCursorData().SetProperty_BoundingRect(TRectHelper.Create(parentChart.GetProperty_BoundingRect().Left,
                                                                                                                        parentChart.GetProperty_ChartTitle().GetProperty_BoundingRect().Bottom + 75,
                                                                                                                        parentChart.GetProperty_BoundingRect().Right,
                                                                                                                        parentChart.GetProperty_ChartTitle().GetProperty_BoundingRect().Bottom + ((cursorData.Count == 0 ? 0 : cursorData.Count / 3 * painter.GetTextHeight(cursorData[0])) + 75)));
        }

        /// <summary>
        /// Paints plot 0's X axis clipped to this plot's grid, inset by 10 at top and bottom, so
        /// each band shows the shared axis only inside its own area. It then writes the Y scale
        /// labels.
        /// </summary>
        protected override void DrawGrid(IPlot argPlot, IPainter painter)
        {
            if (argPlot is null)
                return;
            IChart parentChart = argPlot.GetProperty_ParentChart();

            painter.SetPenColor(MiscUtils.GetBorderColor(parentChart.GetProperty_DocumentOptions()));


            // SetClipRect returns the previous clip, which is restored right after. Without that,
            // the Y scale text written 20 right of GridRight would fall outside the clip.
            var previousClipRect = painter.SetClipRect(parentChart.GetClipRect(argPlot.GetProperty_GridLeft(), argPlot.GetProperty_GridTop() + 10, argPlot.GetProperty_GridRight(), argPlot.GetProperty_GridBottom() - 10, painter));

            painter.Export_ToScreen_Paint(parentChart.GetProperty_Plot(0).GetProperty_XAxis());

            painter.SetClipRect(previousClipRect);

            painter.SetPenColor((parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor()));

            WriteYScale(argPlot, painter);
        }

        /// <summary>
        /// Skipped when printing or writing a metafile, so the selection mark never reaches that
        /// output. A selected plot draws the rectangle in the border colour; an unselected one
        /// draws it in the background colour, which paints over an earlier highlight.
        /// </summary>
        protected override void DrawPlotSelectionButton(IPlot argPlot, bool selected, IPainter painter)
        {
            if (argPlot is null)
                return;
            IChart parentChart = argPlot.GetProperty_ParentChart();

            if (parentChart.GetProperty_IsPrinting() || parentChart.GetProperty_IsMetafile())
                return;

            if (selected)
                painter.SetPenColor(MiscUtils.GetBorderColor(parentChart.GetProperty_DocumentOptions()));
            else
                painter.SetPenColor((parentChart.GetProperty_DocumentOptions().GetProperty_BackgroundColor()));

            int yTop = Math.Max(0, argPlot.GetProperty_GridTop() + 10);

            if (yTop > painter.GetProperty_CanvasHeight_Mils())
            {
                return;
            }

            int yBot = Math.Min(argPlot.GetProperty_GridTop() + argPlot.GetProperty_CellularHeight() - 10, painter.GetProperty_CanvasHeight_Mils());

            // The rectangle runs from the canvas left edge to 10 short of the grid's left line,
            // over the same inset band that ErasePlot fills.
            painter.DrawRect(TRectHelper.Create(0, yTop, argPlot.GetProperty_GridLeft() - 10, yBot), 0);

            painter.SetPenColor((parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor())); // go back
        }

        /// <summary>
        /// Draws the band's bottom edge across the full canvas width and vertical lines at the
        /// grid's left and right. The pen is left in the border colour.
        /// </summary>
        protected override void DrawPlotBorder(IPlot argPlot, IPainter painter)
        {

            if (argPlot is null)
                return;
            IChart parentChart = argPlot.GetProperty_ParentChart();

            painter.SetPenColor(MiscUtils.GetBorderColor(parentChart.GetProperty_DocumentOptions()));

            painter.DoMoveTo(0, argPlot.GetProperty_BoundingRect().Bottom);
            painter.DoLineTo(painter.GetProperty_CanvasWidth_Mils(), argPlot.GetProperty_BoundingRect().Bottom);

            painter.DoMoveTo(argPlot.GetProperty_GridLeft(), argPlot.GetProperty_BoundingRect().Top);
            painter.DoLineTo(argPlot.GetProperty_GridLeft(), argPlot.GetProperty_BoundingRect().Bottom);

            painter.DoMoveTo(argPlot.GetProperty_GridRight(), argPlot.GetProperty_BoundingRect().Top);
            painter.DoLineTo(argPlot.GetProperty_GridRight(), argPlot.GetProperty_BoundingRect().Bottom);
        }

        /// <summary>
        /// Writes the minimum and maximum Y values beside the cellular plot.
        /// </summary>
        /// <param name="argPlot"></param>
        /// <param name="painter"></param>
        private void WriteYScale(IPlot argPlot, IPainter painter)
        {
            // Returns without drawing when the plot has no first wave, because that wave supplies
            // the unit string below.
            if (argPlot?.GetFirstWave() is not IPlottedWave firstPlot)
                return;
            IChart parentChart = argPlot.GetProperty_ParentChart();

            // Both labels are formatted with the larger of the precisions computed for the minimum
            // and for the maximum, so they share one precision.
            int precision = Math.Max(MiscUtils.GetPrecision(argPlot.GetProperty_CellularYMin(), argPlot.GetProperty_CellularYMin(), argPlot.GetProperty_CellularYMax(), parentChart.GetProperty_YScaleMode(), parentChart.GetProperty_LogScaleBase()), MiscUtils.GetPrecision(argPlot.GetProperty_CellularYMax(), argPlot.GetProperty_CellularYMin(), argPlot.GetProperty_CellularYMax(), parentChart.GetProperty_YScaleMode(), parentChart.GetProperty_LogScaleBase()));
            String yMinStr = MiscUtils.AxisValToEng(argPlot.GetProperty_CellularYMin(), argPlot.GetProperty_CellularYMin(), argPlot.GetProperty_CellularYMax(), parentChart.GetProperty_YScaleMode(), precision, parentChart.GetProperty_LogScaleBase());
            String yMaxStr = MiscUtils.AxisValToEng(argPlot.GetProperty_CellularYMax(), argPlot.GetProperty_CellularYMin(), argPlot.GetProperty_CellularYMax(), parentChart.GetProperty_YScaleMode(), precision, parentChart.GetProperty_LogScaleBase());

            // A unit is appended only when GetState_AllWavesHaveSameUnit is true. The first wave's
            // unit is then used for both labels.
            if (argPlot.GetState_AllWavesHaveSameUnit())
            {
                yMinStr = MiscUtils.AppendUnit(yMinStr, MiscUtils.GetUnitStr(firstPlot.GetProperty_YUnits(), parentChart.GetProperty_PrimaryYDataType()));
                yMaxStr = MiscUtils.AppendUnit(yMaxStr, MiscUtils.GetUnitStr(firstPlot.GetProperty_YUnits(), parentChart.GetProperty_PrimaryYDataType()));
            }

            // The maximum is written 20 right of the grid and 20 below the band top. The minimum
            // sits one text line above the band bottom, at top + CellularHeight minus the height
            // of "1".
            painter.DoTextOut(argPlot.GetProperty_GridRight() + 20, argPlot.GetProperty_BoundingRect().Top + 20, yMaxStr);
            painter.DoTextOut(argPlot.GetProperty_GridRight() + 20, argPlot.GetProperty_BoundingRect().Top + argPlot.GetProperty_CellularHeight() - painter.GetTextHeight("1"), yMinStr);

            painter.SetPenColor((parentChart.GetProperty_DocumentOptions().GetProperty_GridColor()));

            // Ticks 50 units long, in the grid colour, end at the grid's right edge, 21 inside the
            // top and bottom of the bounding rect beside the two labels.
            painter.DoMoveTo(argPlot.GetProperty_GridRight() - 50, argPlot.GetProperty_BoundingRect().Top + 21);
            painter.DoLineTo(argPlot.GetProperty_GridRight(), argPlot.GetProperty_BoundingRect().Top + 21);
            painter.DoMoveTo(argPlot.GetProperty_GridRight() - 50, argPlot.GetProperty_BoundingRect().Bottom - 21);
            painter.DoLineTo(argPlot.GetProperty_GridRight(), argPlot.GetProperty_BoundingRect().Bottom - 21);

            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }

        /// <summary>
        /// When hide is true, the selection rectangle is drawn unselected, in the background
        /// colour, which clears the highlight.
        /// </summary>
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
        /// Hidden plots never hit. A 40-unit band centred on the plot's bottom edge is tested
        /// before the plot body. A point near the edge between two stacked plots therefore reports
        /// eHitTest_PlotXAxis rather than a plain hit.
        /// </summary>
        public override BasicTypes.THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
        {
            if (!argPrimitive.Supports<IPlot>(out var plotInterface))
                return BasicTypes.THitTestResult.eHitTest_Fail;
            if (plotInterface is null || !plotInterface.GetProperty_Visible())
                return BasicTypes.THitTestResult.eHitTest_Fail;
            if (Utils.PtInRect(TRectHelper.Create(plotInterface.GetProperty_BoundingRect().Left, plotInterface.GetProperty_BoundingRect().Bottom - 20, plotInterface.GetProperty_BoundingRect().Right, plotInterface.GetProperty_BoundingRect().Bottom + 20), TPointHelper.Create(x, y)))
                return BasicTypes.THitTestResult.eHitTest_PlotXAxis;
            if (Utils.PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)))
                return BasicTypes.THitTestResult.eHitTest_Hit;
            return BasicTypes.THitTestResult.eHitTest_Fail;
        }

        /// <summary>
        /// Passes the pointer position to MoveZoomDrag to move this plot's boundary; primitives
        /// that are not plots are ignored.
        /// </summary>
        public override void ModifyPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (!argPrimitive.Supports<IPlot>(out var plotInterface))
                return;
            MoveZoomDrag.DoMoveCellularPlotBoundary(plotInterface, x, y, argGraphicalView);
        }

        /// <summary>
        /// Passes the pointer position to MoveZoomDrag to drag this cellular plot; primitives that
        /// are not plots are ignored.
        /// </summary>
        public override void DragPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (!argPrimitive.Supports<IPlot>(out var plotInterface))
                return;
            MoveZoomDrag.DoDragCellularPlot(plotInterface, x, y, argGraphicalView);
        }
    }
}
